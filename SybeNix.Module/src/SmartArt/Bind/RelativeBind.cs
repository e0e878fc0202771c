/*
 * Base for binds that move one named shape, the value shape, against another, the relative shape.
 * The names are recorded through the group's ForceShapeName and saved in JSON. At apply time both
 * shapes are looked up by name in the list, and then the subclass's two-shape ApplyShapes runs.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SybeNix.Module.SmartArt.Bind
{
    internal abstract class RelativeBind : ShapesBind
    {
        #region JsonProperty

        [JsonProperty(PropertyName = "ValueShape", Required = Required.Always)]
        internal string ValueShapeName { get; set; }

        [JsonProperty(PropertyName = "RelativeShape", Required = Required.Always)]
        internal string RelativeShapeName { get; set; }

        #endregion

        [JsonConstructor]
        protected RelativeBind()
        {
        }

        internal RelativeBind(SmartArtGroup group) : base(group)
        {
        }

        #region Functions

        internal virtual void BindValueShape(Shape shape)
        {
            ValueShapeName = _Group.ForceShapeName(shape);
        }

        internal virtual void BindRelativeShape(Shape shape)
        {
            RelativeShapeName = _Group.ForceShapeName(shape);
        }

        #endregion

        #region private Function

        protected abstract bool ApplyShapes(Shape valueShape, Shape relativeShape);

        internal override bool Apply(List<Shape> shapes)
        {
            // If either name is unset, as after binding only one side, nothing is applied.
            if (ValueShapeName == null || RelativeShapeName == null) return false;

            Shape valueShape = null, relativeShape = null;
            foreach (Shape shape in shapes)
            {
                // If both names are the same, only the value shape matches and the apply fails;
                // with duplicate shape names, the last match wins.
                if (shape.Name == ValueShapeName)
                    valueShape = shape;
                else if (shape.Name == RelativeShapeName)
                    relativeShape = shape;
            }

            if (valueShape == null || relativeShape == null) return false;

            return ApplyShapes(valueShape, relativeShape);
        }

        /// <summary>
        /// The list-based form from ShapesBind is not reached, since Apply above calls the
        /// two-shape form instead.
        /// </summary>
        protected override bool ApplyShapes(List<Shape> shapes)
        {
            return false;
        }

        #endregion
    }
}
