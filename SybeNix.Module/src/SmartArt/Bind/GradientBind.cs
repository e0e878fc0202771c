/*
 * Colors a set of bound shapes by the group's Percent(). The shapes are split in list order: those
 * wholly inside the filled share get the fore color, those outside it get the back color, and the
 * one shape that straddles the boundary gets a gradient with a sharp edge at the fractional point.
 * The two colors are looked up by id in the owning SmartArtGroup, and Angle sets the gradient
 * angle of that edge shape. Shape membership and settings round-trip through JSON together with
 * the other ShapesBind fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ColorMine.ColorSpaces;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SybeNix.Common;
using SybeNix.Common.ColorSpaces;
using SybeNix.Module.Enum;
using SybeNix.Module.Model;
using SybeNix.Module.SmartArt.Bind;

namespace SybeNix.Module.SmartArt.Bind
{
    internal class GradientBind : ShapesBind
    {
        internal static GradientBind FromJson(JToken jToken)
        {
            var result = jToken.ToObject<GradientBind>();
            return result;
        }

        internal override JToken ToJson()
        {
            var result = JToken.FromObject(this);
            return result;
        }

        #region Json Property

        /// <summary>
        /// Gradient angle for the boundary shape only; shapes with a solid fill ignore it.
        /// </summary>
        [JsonProperty(PropertyName = "Angle", Required = Required.Always)]
        internal double Angle { get; set; }

        /// <summary>
        /// These ids are resolved through _Group.GetColorById each time ApplyShapes runs.
        /// </summary>
        [JsonProperty(PropertyName = "ForeColorId", Required = Required.Always)]
        internal int ForeColorId { get; set; }

        [JsonProperty(PropertyName = "BackColorId", Required = Required.Always)]
        internal int BackColorId { get; set; }

        #endregion


        #region Constructors

        [JsonConstructor]
        private GradientBind()
        {
        }

        internal GradientBind(SmartArtGroup group) : base(group)
        {
        }

        #endregion

        /// <summary>
        /// Adds the shape's name once; duplicates are skipped, and the result is true in both
        /// cases.
        /// </summary>
        internal bool AddShape(Shape shape)
        {
            string shapeName = _Group.ForceShapeName(shape);

            if (ShapeNames.Contains(shapeName)) return true;

            ShapeNames.Add(shapeName);
            return true;
        }

        protected override bool ApplyShapes(List<Shape> shapes)
        {
            ColorBind foreColor = _Group.GetColorById(ForeColorId);
            ColorBind backColor = _Group.GetColorById(BackColorId);
            // A missing color or model stops the whole apply before any shape is changed.
            if (foreColor == null || backColor == null) return false;

            OfficeColorModel foreModel = foreColor.GetOfficeColor();
            OfficeColorModel backModel = backColor.GetOfficeColor();
            if (foreModel == null || backModel == null) return false;

            int shapeCount = shapes.Count;
            // Example: 4 shapes at Percent 0.6 give 2.4, so start is 1 and end is 2; shapes 0 and
            // 1 get the fore color, shape 2 gets the edge gradient and shape 3 gets the back
            // color.
            double percent = _Group.Percent() * shapeCount;
            int startIndex = (int)Math.Floor(percent) - 1;
            // When percent is whole, e.g. 2.0, start and end are both 1, the middle loop is
            // skipped and the split falls exactly between shapes; at 0, every shape gets the back
            // color.
            int endIndex = (int)Math.Ceiling(percent) - 1;
            double angle = Angle;

            for (int i = 0; i <= startIndex; i++)
            {
                applyColor(shapes[i], foreModel);
            }

            for (int i = startIndex + 1; i <= endIndex; i++)
            {
                Microsoft.Office.Interop.PowerPoint.FillFormat fillFormat = shapes[i].Fill;
                // Since endIndex is the ceiling minus one, this is the fractional part of percent,
                // 0.4 in the example above.
                double perc = percent - endIndex;
                foreModel.ApplyTo(fillFormat.ForeColor);
                backModel.ApplyTo(fillFormat.BackColor);
                // Starts from a plain two-stop gradient; the angle is then overwritten and the
                // stop colors are replaced below.
                fillFormat.OneColorGradient(MsoGradientStyle.msoGradientVertical, 1, 1f);
                fillFormat.GradientAngle = (float)angle;
                // Adds two placeholder stops with RGB 0, one at perc and one 0.001 past it, giving
                // four stops in all.
                fillFormat.GradientStops.Insert(0, (float)perc, 0, -1);
                fillFormat.GradientStops.Insert(0, (float)(perc + 0.001), 0, -1);
                // With the stops in position order, the first two take the fore color and the last
                // two the back color, so the fill changes almost at once at perc.
                foreModel.ApplyTo(fillFormat.GradientStops[1].Color);
                foreModel.ApplyTo(fillFormat.GradientStops[2].Color);
                backModel.ApplyTo(fillFormat.GradientStops[3].Color);
                backModel.ApplyTo(fillFormat.GradientStops[4].Color);
            }

            for (int i = endIndex + 1; i < shapeCount; i++)
            {
                applyColor(shapes[i], backModel);
            }
            return true;
        }

        /// <summary>
        /// Sets the fore color when one is given, then makes the fill solid, which replaces any
        /// gradient left by an earlier apply.
        /// </summary>
        private void applyColor(Shape shape, OfficeColorModel color)
        {
            if (color != null)
            {
                color.ApplyTo(shape.Fill.ForeColor);
            }

            shape.Fill.Solid();
        }

        internal override ShapesBindType GetBindType()
        {
            return ShapesBindType.GradientBind;
        }
    }
}
