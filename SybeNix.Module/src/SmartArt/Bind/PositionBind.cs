/*
 * Sizes and places the value shape inside the relative shape by the group's Percent(). Each axis
 * is handled the same way. The new size is the relative size scaled by Percent, or by 1 for
 * Stretch, optionally starting from the relative shape's smaller side. The alignment then picks
 * the offset from the relative shape's left or top edge. The alignments and the min-size switch
 * are read from JSON, and the shape names come from RelativeBind.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace SybeNix.Module.SmartArt.Bind
{
    internal class PositionBind : RelativeBind
    {
        internal static PositionBind FromJson(JToken jToken)
        {
            PositionBind result = jToken.ToObject<PositionBind>();
            return result;
        }

        internal override JToken ToJson()
        {
            JToken result = JToken.FromObject(this);
            return result;
        }

        #region Json Property

        [JsonProperty(PropertyName = "Horizontal", Required = Required.Always)]
        internal HorizontalAlignmentKind HorizontalAlignment { get; set; }

        [JsonProperty(PropertyName = "Vertical", Required = Required.Always)]
        internal VerticalAlignmentKind VerticalAlignment { get; set; }

        /// <summary>
        /// When true, the size grows from the smaller side of the relative shape instead of from
        /// zero.
        /// </summary>
        [JsonProperty(PropertyName = "IsMinSize", Required = Required.Always)]
        internal bool IsMinimumSizeReserved { get; set; }

        #endregion

        [JsonConstructor]
        protected PositionBind()
        {
        }

        internal PositionBind(SmartArtGroup group) : base(group)
        {
        }

        protected override bool ApplyShapes(Shape valueShape, Shape relativeShape)
        {
            double percent = _Group.Percent();
            float relativeWidth = relativeShape.Width;
            float relativeHeight = relativeShape.Height;
            // Taken once from both sides, so the same floor applies to width and height.
            float minSize = Math.Min(relativeShape.Width, relativeShape.Height);

            //set left and width
            HorizontalAlignmentKind horizontal = this.HorizontalAlignment;
            double scale = horizontal == HorizontalAlignmentKind.Stretch ? 1d : percent;
            // Example: with a relative shape of 200×50, Percent 0.5 and a min size of 50, reserved
            // gives 50 + 150*0.5 = 125; otherwise the width is 100.
            double newWidth = this.IsMinimumSizeReserved ? minSize + (relativeWidth - minSize) * scale : relativeWidth * scale;
            valueShape.Width = (float)newWidth;
            double offsetX = 0d;
            switch (horizontal)
            {
                case HorizontalAlignmentKind.Left:
                case HorizontalAlignmentKind.Stretch:
                    offsetX = 0;
                    break;
                case HorizontalAlignmentKind.Center:
                    // With the width of 125 above, Center offsets by (200-125)/2 = 37.5, and Right
                    // offsets by 75.
                    offsetX = (relativeWidth - newWidth) / 2d;
                    break;
                case HorizontalAlignmentKind.Right:
                    offsetX = relativeWidth - newWidth;
                    break;
            }
            valueShape.Left = (float)(relativeShape.Left + offsetX);

            //set top and height
            VerticalAlignmentKind vertical = this.VerticalAlignment;
            // scale is reused for the vertical pass, so it must be recomputed here from the
            // vertical alignment.
            scale = vertical == VerticalAlignmentKind.Stretch ? 1d : percent;
            // In the same example, the reserved height is 50 + 0*0.5 = 50, so the shape keeps the
            // full height of a short relative shape.
            double newHeight = this.IsMinimumSizeReserved ? minSize + (relativeHeight - minSize) * scale : relativeHeight * scale;
            valueShape.Height = (float)newHeight;
            double offsetY = 0d;
            switch (vertical)
            {
                case VerticalAlignmentKind.Top:
                case VerticalAlignmentKind.Stretch:
                    offsetY = 0;
                    break;
                case VerticalAlignmentKind.Middle:
                    offsetY = (relativeHeight - newHeight) / 2d;
                    break;
                case VerticalAlignmentKind.Bottom:
                    offsetY = relativeHeight - newHeight;
                    break;
            }
            // Left and Top are set after the size, so the offsets use the new width and height.
            valueShape.Top = (float)(relativeShape.Top + offsetY);

            return true;
        }

        internal override ShapesBindType GetBindType()
        {
            return ShapesBindType.PositionBind;
        }
    }

    /// <summary>
    /// Values 0 to 3 as read from JSON; Stretch ignores Percent.
    /// </summary>
    internal enum HorizontalAlignmentKind
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Stretch = 3,
    }

    internal enum VerticalAlignmentKind
    {
        Top = 0,
        Middle = 1,
        Bottom = 2,
        Stretch = 3,
    }
}
