/*
 * Base for all shape binds of a SmartArtGroup. It holds the bound shape names and an id, and
 * serializes them with BindType through Json.NET. Its Apply filters the given shapes to those
 * names, keeping the list's order, before calling the subclass's ApplyShapes. The group is not
 * part of the JSON, so a bind read with FromJson needs SetGroup before it is applied.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SybeNix.Module.SmartArt.Bind
{
    internal abstract class ShapesBind
    {
        #region Properties

        /// <summary>
        /// Required.Always makes reading JSON without this property throw.
        /// </summary>
        [JsonProperty(PropertyName = "ShapeNames", Required = Required.Always)]
        internal List<string> ShapeNames { get; set; } = new List<string>();
        [JsonProperty(PropertyName = "Id", Required = Required.Always)]
        internal int Id { get; set; } = 0;
        protected SmartArtGroup _Group;

        #endregion

        #region Constructors

        [JsonConstructor]
        protected ShapesBind()
        {
        }

        internal ShapesBind(SmartArtGroup group)
        {
            _Group = group;
            Id = group.GetNewId();
        }

        #endregion

        internal void SetGroup(SmartArtGroup group)
        {
            _Group = group;
        }

        internal SmartArtGroup GetGroup()
        {
            return _Group;
        }

        internal virtual JToken ToJson()
        {
            JToken result = JToken.FromObject(this);
            return result;
        }

        internal virtual bool Apply(List<Shape> shapes)
        {
            if (ShapeNames == null || ShapeNames.Count == 0) return false;

            // Shapes keep the order of the incoming list; GradientBind's split depends on that
            // order.
            List<Shape> shapeList = shapes.Where(checkShapeName).ToList();
            if (shapeList.Count == 0) return false;
            return ApplyShapes(shapeList);
        }

        internal virtual void ClearShapes()
        {
            ShapeNames.Clear();
        }

        internal virtual List<string> GetShapes()
        {
            return ShapeNames;
        }

        #region private function

        private bool checkShapeName(Shape shape)
        {
            // Unnamed shapes never match, even if an empty name was stored.
            if (shape.Name == "") return false;
            return ShapeNames.Contains(shape.Name);
        }

        protected abstract bool ApplyShapes(List<Shape> shapes);

        internal abstract ShapesBindType GetBindType();

        /// <summary>
        /// Written from GetBindType() as a number, so the ShapesBindType values below must not
        /// change.
        /// </summary>
        [JsonProperty(PropertyName = "BindType", Required = Required.Always)]
        internal ShapesBindType BindType => GetBindType();
        #endregion
    }

    internal enum ShapesBindType
    {
        AdjustmentBind = 1,
        GradientBind = 2,
        PositionBind = 3,
        RelativePositionBind = 4,
        TextBind = 5,
    }
}
