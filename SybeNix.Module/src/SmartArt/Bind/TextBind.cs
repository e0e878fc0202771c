/*
 * Writes the group's PercentText() into every bound shape, with word wrap turned off. Each shape
 * is added by name only once, and the bind round-trips through JSON like the other ShapesBind
 * types.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SybeNix.Module.SmartArt.Bind
{
    internal class TextBind : ShapesBind
    {
        internal static TextBind FromJson(JToken jToken)
        {
            TextBind result = jToken.ToObject<TextBind>();
            return result;
        }

        internal override JToken ToJson()
        {
            JToken result = JToken.FromObject(this);
            return result;
        }

        [JsonConstructor]
        protected TextBind()
        {
        }

        internal TextBind(SmartArtGroup group) : base(group)
        {
        }

        protected override bool ApplyShapes(List<Shape> shapes)
        {
            // Any exception makes the apply return false, but shapes already written keep their
            // new text.
            try
            {
                string percentText = _Group.PercentText();
                foreach (Shape shape in shapes)
                {
                    shape.TextFrame2.WordWrap = MsoTriState.msoFalse;
                    shape.TextFrame.TextRange.Text = percentText;
                }

                return true;
            }
            catch
            {
                //ignore
                return false;
            }
        }

        /// <summary>
        /// Duplicates are skipped; the result is true either way.
        /// </summary>
        internal virtual bool AddShape(Shape shape)
        {
            string shapeName = _Group.ForceShapeName(shape);

            if (ShapeNames.Contains(shapeName)) return true;

            ShapeNames.Add(shapeName);
            return true;
        }

        internal override ShapesBindType GetBindType()
        {
            return ShapesBindType.TextBind;
        }
    }
}
