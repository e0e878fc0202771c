/*
 * Animates the numeric adjustment handles of named shapes between saved start and end values. The
 * three parallel lists are saved to JSON and read back as a unit. ApplyShapes is reached through
 * the ShapesBind base with the group's shape list. It blends each start/end pair by the owning
 * group's clamped percentage and writes the result into each shape's adjustment at the matching
 * index. AddShape records a shape's forced name so the shape joins the bind without duplicates.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SybeNix.Module.SmartArt.Bind
{
    /// <summary>
    /// 调整点绑定
    /// </summary>
    class AdjustmentBind : ShapesBind
    {
        #region Save & Load

        /// <summary>
        /// 调整的下标
        /// </summary>
        [JsonProperty(PropertyName = "Index", Required = Required.Always)]
        internal List<int> Index { get; set; } = new List<int>();

        /// <summary>
        /// 起始数据
        /// </summary>
        [JsonProperty(PropertyName = "Start", Required = Required.Always)]
        internal List<double> StartValue { get; set; } = new List<double>();

        /// <summary>
        /// 结束数据
        /// </summary>
        [JsonProperty(PropertyName = "End", Required = Required.Always)]
        internal List<double> EndValue { get; set; } = new List<double>();

        /// <summary>
        /// Used by Json.NET when loading a saved bind; the bind has no group until
        /// SmartArtGroup.AddBind calls SetGroup on it.
        /// </summary>
        [JsonConstructor]
        private AdjustmentBind()
        {
        }

        internal AdjustmentBind(SmartArtGroup group) : base(group)
        {
            _Group = group;
        }

        internal static AdjustmentBind FromJson(JToken jToken)
        {
            var bind = jToken.ToObject<AdjustmentBind>();

            return bind;
        }

        internal override JToken ToJson()
        {
            var jBind = JToken.FromObject(this);

            return jBind;
        }

        #endregion

        #region Method

        protected override bool ApplyShapes(List<Shape> shapes)
        {
            // Percent is clamped to 0..1, so every blended value stays between its start and end
            // value.
            double fPercent = _Group.Percent();

            //注意，如果为0值 高度和上对齐方式会有位置偏差
            fPercent = fPercent == 0 ? 0.001 : fPercent;

            if (Index == null || StartValue == null || EndValue == null)
            {
                return false;
            }
            // Entry i of Index, Start and End together describe one adjustment, so any length
            // mismatch rejects the whole bind before any shape is touched.
            if (Index.Count != StartValue.Count || Index.Count != EndValue.Count)
            {
                return false;
            }

            for (int i = 0; i < Index.Count; i++)
            {
                if (StartValue[i] == EndValue[i])
                {
                    //啥都不变
                    continue;
                }

                // Linear blend: start 0.2, end 0.8 and percent 0.5 give 0.2 + 0.6 * 0.5 = 0.5.
                double fValue = StartValue[i] + (EndValue[i] - StartValue[i]) * fPercent;

                int index = Index[i];

                //应用到所有形状
                foreach (var shape in shapes)
                {
                    int nCountAd = shape.Adjustments.Count;
                    // Office adjustment indexes are 1-based, so the index must lie in 1..Count;
                    // shapes with fewer handles are skipped instead of raising an error.
                    if (nCountAd > 0 && index > 0 && index <= nCountAd)
                    {
                        shape.Adjustments[index] = (float)fValue;
                    }
                }
            }

            return true;
        }

        internal bool AddShape(Shape shape)
        {
            // This renames the shape to the "sybenix_N" form if needed, so later lookups by name
            // find it.
            var strName = _Group.ForceShapeName(shape);
            // A name already in the list still reports success, so adding the same shape twice
            // does no harm.
            if (ShapeNames.Contains(strName))
            {
                return true;
            }
            ShapeNames.Add(strName);
            return true;
        }

        internal override ShapesBindType GetBindType()
        {
            return ShapesBindType.AdjustmentBind;
        }
        #endregion
    }
}
