/*
 * Splits a freeform's custom geometry into one shape per closed sub-path and puts the result back
 * on the slide. The shape is copied to the clipboard as GVML XML, and DealXML.CompositeXML
 * rewrites that XML. The rewritten stream goes back onto the clipboard, is pasted into the same
 * Shapes collection, and is grouped when more than one shape results. That group or shape is then
 * given the original bounds, and the original is deleted. Any failure along the way is logged and
 * leaves the original shape in place.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using MoreLinq;
using SybeNix.Common;
using System;
using System.Linq;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Shapes = Microsoft.Office.Interop.PowerPoint.Shapes;

namespace SybeNix.Component
{
    /// <summary>
    /// 合并形状 扩展
    /// </summary>
    internal static class MergeShapesExtend
    {
        /// <summary>
        /// 释放一个Shape的Path
        /// </summary>
        /// <param name="shape">Shape</param>
        internal static void ReleasePathInShape(this Shape shape)
        {
            try
            {
                // The parent's Shapes collection is read by reflection because Parent may be a
                // slide or another container, and the paste must land in the same one.
                var shapes = ((object)shape.Parent).InvokeGetProperty<Shapes>("Shapes");

                if (shape.Type == MsoShapeType.msoAutoShape)
                {
                    // Adding a line node at the end and deleting it again leaves the outline as it
                    // was but edits the nodes. The freeform check below then decides whether the
                    // shape goes on; anything that is still not a freeform is left alone.
                    shape.Nodes.Insert(shape.Nodes.Count, MsoSegmentType.msoSegmentLine,
                        MsoEditingType.msoEditingAuto, 0, 0, 0, 0, 0, 0);
                    shape.Nodes.Delete(shape.Nodes.Count);
                }

                if (shape.Type != MsoShapeType.msoFreeform)
                {
                    return;
                }

                // The bounds are saved before the copy so the pasted replacement can be put back
                // exactly where the original sat.
                var position = shape.GetRectInShape();

                using (var ms = shape.GetIDataObjectInShape().GetMemoryStreamInIDataObject())
                {
                    using (var result = ms.ReplaceDrawingStream(DealXML.deal.CompositeXML))
                    {
                        ClipboardGeneralExtend.SetClipboardData("Art::GVML ClipFormat", result);

                        // The replacement is pasted before the original is deleted, so an
                        // exception up to here keeps the original.
                        var shapeRange = shapes.TryShapesPaste();

                        (shapeRange.Count > 1 ? shapeRange.Group() : shapeRange[1]).RestoreRectInShape(position);

                        shape.Delete();
                    }
                }
            }
            catch (System.Exception e)
            {
                LoggerCommon.Instance.Error(e, "ReleasePathInShape 异常");
            }
        }

        class DealXML
        {
            /// <summary>
            /// Rewrites the first drawing shape in the composite into one shape per sub-path. The
            /// sub-paths are the runs of path commands that lie between CloseShapePath elements. A
            /// shape without custom geometry is left untouched.
            /// </summary>
            internal void CompositeXML(OpenXmlCompositeElement openXmlComposite)
            {
                var shape = openXmlComposite.GetFirstChild<DocumentFormat.OpenXml.Drawing.Shape>();
                var spPr = shape.ShapeProperties;
                var xfrm = spPr.Transform2D;

                var offsetX = xfrm.Offset.X.Value;
                var offsetY = xfrm.Offset.Y.Value;
                var extentC = xfrm.Extents.Cx.Value;
                var extentCy = xfrm.Extents.Cy.Value;

                var custGeom = spPr.GetFirstChild<CustomGeometry>();

                if (custGeom == null)
                {
                    return;
                }

                foreach (var path in custGeom.PathList.Descendants<DocumentFormat.OpenXml.Drawing.Path>())
                {
                    var pathWidth = path.Width.Value;

                    // The rates convert path units to EMU. Example: a width of 2,000,000 EMU over
                    // a path width of 200 gives rate = 10,000.
                    var rate = (double)extentC / pathWidth;
                    var rateY = (double)extentCy / path.Height.Value;

                    var pathChildGroups = path.ChildElements
                        .Split(x => x is CloseShapePath)
                        .Select(xl => xl.ToList()).ToList();

                    // This template copies every property of the source but has an empty path list
                    // and fresh locks, and each sub-path shape is cloned from it.
                    var sourceShape = (DocumentFormat.OpenXml.Drawing.Shape)shape.CloneNode(true);

                    sourceShape.ShapeProperties.GetFirstChild<CustomGeometry>().PathList.RemoveAllChildren();

                    sourceShape.NonVisualShapeProperties.NonVisualShapeDrawingProperties.ShapeLocks = new ShapeLocks();

                    foreach (var pathChildGroup in pathChildGroups)
                    {
                        var pts = pathChildGroup.SelectMany(x => x.Descendants<Point>()).ToList();

                        var xs = pts.Select(x => Convert.ToInt32(x.X.Value)).ToList();
                        var ys = pts.Select(x => Convert.ToInt32(x.Y.Value)).ToList();

                        var xMin = xs.Min();
                        var xMax = xs.Max();
                        var yMax = ys.Max();
                        var yMin = ys.Min();

                        var groupWidth = xMax - xMin;
                        var groupHeight = yMax - yMin;

                        foreach (var pt in pts)
                        {
                            // Points are shifted in place so the group's top-left becomes 0,0; the
                            // clone below copies these shifted points.
                            pt.X.Value = ((int)(Convert.ToDouble(pt.X.Value) - xMin)).ToString();
                            pt.Y.Value = ((int)(Convert.ToDouble(pt.Y.Value) - yMin)).ToString();
                        }

                        var sourcePathGroupShape = (DocumentFormat.OpenXml.Drawing.Shape)sourceShape.CloneNode(true);
                        var pr = sourcePathGroupShape.ShapeProperties;

                        // Continuing the example, at offset X 1,000,000 a group spanning x =
                        // 50..150 gets X = 1,000,000 + 50 × 10,000 = 1,500,000 and a width of 100
                        // × 10,000 = 1,000,000.
                        pr.Transform2D.Offset.X.Value = (long)(offsetX + xMin * rate);
                        pr.Transform2D.Offset.Y.Value = (long)(offsetY + yMin * rateY);

                        pr.Transform2D.Extents.Cx.Value = (long)(groupWidth * rate);
                        pr.Transform2D.Extents.Cy.Value = (long)(groupHeight * rateY);

                        var pathGroup = pr.GetFirstChild<CustomGeometry>().PathList.AppendChild(new DocumentFormat.OpenXml.Drawing.Path());

                        // The path's own coordinate size equals the group's span, so the shifted
                        // points fill the new shape exactly.
                        pathGroup.Width = groupWidth;
                        pathGroup.Height = groupHeight;

                        foreach (var pathGeom in pathChildGroup)
                        {
                            pathGroup.AppendChild(pathGeom.CloneNode(true));
                        }

                        openXmlComposite.AppendChild(sourcePathGroupShape);
                    }
                }

                // The source shape is removed only after every sub-path shape has been appended.
                openXmlComposite.RemoveChild(shape);
            }

            /// <summary>
            /// CompositeXML is passed as a method group, and a single shared instance supplies that
            /// delegate.
            /// </summary>
            internal static readonly DealXML deal = new DealXML();
        }
    }
}
