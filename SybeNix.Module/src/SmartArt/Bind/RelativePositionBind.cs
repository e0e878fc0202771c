/*
 * Places the value shape at a fixed plus proportional offset from the relative shape, without
 * resizing it. For each axis, the new Left or Top is the relative shape's Left or Top plus a
 * constant offset, a fraction of the relative shape's size and a fraction of the value shape's own
 * size.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SybeNix.Module.SmartArt.Bind
{
    internal class RelativePositionBind : RelativeBind
    {
        #region Json property

        [JsonProperty(PropertyName = "OffsetX", Required = Required.Always)]
        internal double OffsetX { get; set; }
        [JsonProperty(PropertyName = "OffsetY", Required = Required.Always)]
        internal double OffsetY { get; set; }
        [JsonProperty(PropertyName = "OffsetRelativeX", Required = Required.Always)]
        internal double OffsetRelativeX { get; set; }
        [JsonProperty(PropertyName = "OffsetRelativeY", Required = Required.Always)]
        internal double OffsetRelativeY { get; set; }
        [JsonProperty(PropertyName = "OffsetValueX", Required = Required.Always)]
        internal double OffsetValueX { get; set; }
        [JsonProperty(PropertyName = "OffsetValueY", Required = Required.Always)]
        internal double OffsetValueY { get; set; }

        #endregion

        internal static RelativePositionBind FromJson(JToken jToken)
        {
            var result = jToken.ToObject<RelativePositionBind>();
            return result;
        }

        internal override JToken ToJson()
        {
            var result = JToken.FromObject(this);
            return result;
        }

        [JsonConstructor]
        protected RelativePositionBind()
        {
        }

        internal RelativePositionBind(SmartArtGroup group) : base(group)
        {
        }

        protected override bool ApplyShapes(Shape valueShape, Shape relativeShape)
        {
            // Example: relative Left 100 and Width 200, OffsetX 10, OffsetRelativeX 1, and a value
            // Width of 40 with OffsetValueX -0.5 give 100+10+200-20 = 290, which centres the value
            // shape 10 past the relative shape's right edge.
            valueShape.Left = relativeShape.Left + (float)OffsetX
                                        + relativeShape.Width * (float)OffsetRelativeX
                                        + valueShape.Width * (float)OffsetValueX;
            // Top uses the same sum with heights; only the position changes, so the value shape's
            // own height stays the same.
            valueShape.Top = relativeShape.Top + (float)OffsetY
                                        + relativeShape.Height * (float)OffsetRelativeY
                                        + valueShape.Height * (float)OffsetValueY;
            return true;
        }

        internal override ShapesBindType GetBindType()
        {
            return ShapesBindType.RelativePositionBind;
        }
    }
}
