/*
 * Rewrites the drawing part of a zip package held in a stream. It chooses drawingEx.xml when
 * present and drawing1.xml otherwise, parses the root as either a PresentationML Slide or a
 * DrawingML Graphic, and passes the caller's action the shape tree or locked canvas. It then
 * copies the edited content back into the XML node, strips every nvPr element, replaces the zip
 * entry, and returns a new stream rewound to position 0.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.LockedCanvas;
using DocumentFormat.OpenXml.Presentation;

using Ionic.Zip;

using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace SybeNix.Component
{
    internal static class ShapeXmlFormatExtend
    {
		internal static MemoryStream ReplaceDrawingStream(this MemoryStream stream, Action<OpenXmlCompositeElement> action)
		{
			MemoryStream memoryStream_0;
			using (var zipFile3 = ZipFile.Read(stream))
			{
				var str1 = zipFile3.ContainsEntry("clipboard/drawings/drawingEx.xml") ? "clipboard/drawings/drawingEx.xml" : @"clipboard/drawings/drawing1.xml";
				MemoryStream memoryStream;
				using (var reader = zipFile3[str1].OpenReader())
				{
					var xmlDocument = new XmlDocument();
					xmlDocument.Load(reader);

					// LastChild is used so that the root element is reached past any XML
					// declaration.
					var xmlNode = xmlDocument.LastChild;
					OpenXmlCompositeElement openXmlCompositeElement;
					OpenXmlCompositeElement openXmlCompositeElement2;
					if (xmlNode.LocalName == @"sld")
					{
						var slide = new Slide(xmlNode.OuterXml);

						openXmlCompositeElement2 = slide.CommonSlideData.ShapeTree;
						openXmlCompositeElement = slide;
					}
					else
					{
						var graphic = new Graphic(xmlNode.OuterXml);
						// If the graphic has no LockedCanvas child, the action receives null.
						openXmlCompositeElement2 = graphic.GraphicData.GetFirstChild<LockedCanvas>();
						openXmlCompositeElement = graphic;
					}



					action(openXmlCompositeElement2);



					// Only the inner XML is replaced, which keeps the root node's own name and
					// attributes.
					xmlNode.InnerXml = openXmlCompositeElement.InnerXml;
					// An XPath starting with // searches the whole document, not just this node,
					// for nvPr elements.
					var xmlNodeList = xmlNode.SelectNodes("//*[local-name()='nvPr']");
					var enumerable = xmlNodeList?.OfType<XmlNode>();
					if (enumerable != null)
						foreach (var obj in enumerable)
						{
							var parentNode = obj.ParentNode;
							parentNode?.RemoveChild(obj);
						}

					// The old entry is removed first because the zip file already holds an entry
					// with that name.
					zipFile3.RemoveEntry(str1);
					zipFile3.AddEntry(str1, xmlDocument.OuterXml, Encoding.UTF8);
				}

				var memoryStream2 = new MemoryStream();
				zipFile3.Save(memoryStream2);
				// Rewound so that callers can read the package from the beginning.
				memoryStream2.Seek(0L, SeekOrigin.Begin);
				memoryStream2.Flush();
				memoryStream = memoryStream2;
				memoryStream_0 = memoryStream;
			}

			return memoryStream_0;
		}
    }
}
