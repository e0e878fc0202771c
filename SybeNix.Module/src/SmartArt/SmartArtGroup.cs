/*
 * Groups the bindings that are driven by one value. Value is mapped through the owning model's
 * MinValue and MaxValue to a 0..1 percentage. The ShapesBind and ColorBind lists in the group then
 * act on the model's grouped shapes. A group is saved as its own JSON properties plus "colors" and
 * "binds" arrays, and each entry is tagged with BindType so FromJson can rebuild the right class.
 * Most helpers forward to the SmartArtModel, so a group must be created with a model, or loaded
 * into one, before use.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SybeNix.Module.SmartArt.Bind;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace SybeNix.Module.SmartArt
{
    class SmartArtGroup
    {
        /// <summary>
        /// Written as the "type" tag of each saved group.
        /// </summary>
        static readonly string _TypeName = "SmartArtGroup";

        #region Save & Load

        [JsonProperty(PropertyName = "Id", Required = Required.Always)]
        internal int Id { get; set; } = 0;

        [JsonProperty(PropertyName = "Value", Required = Required.Always)]
        internal double Value { get; set; } = 0;

        /// <summary>
        /// Set by the model constructor or by FromJson; Percent, Apply, ForceShapeName and the id
        /// helpers all dereference it.
        /// </summary>
        SmartArtModel _Model = null;

        List<ShapesBind> _Binds = new List<ShapesBind>();
        List<ColorBind> _Colors = new List<ColorBind>();

        /// <summary>
        /// Json.NET fills only Id and Value; FromJson then attaches the model and rebuilds both
        /// bind lists.
        /// </summary>
        [JsonConstructor]
        private SmartArtGroup()
        {
        }

        internal SmartArtGroup(SmartArtModel model)
        {
            _Model = model;
            Id = GetNewId();
        }

        /// <summary>
        /// Expects both a "colors" and a "binds" array in the token.
        /// </summary>
        internal static SmartArtGroup FromJson(JToken jToken, SmartArtModel model)
        {
            var group = jToken.ToObject<SmartArtGroup>();
            // Must be set before the colour binds are restored, because ColorBind.FromJson reaches
            // the bound shape through this model.
            group._Model = model;

            //颜色绑定
            var xColorBindsJToken = jToken["colors"];
            // Each entry is restored inside its own try block, so an unreadable entry is logged
            // and dropped while the rest still load.
            foreach (JToken jColor in xColorBindsJToken)
            {
                try
                {
                    ColorBind colorBind = null;

                    var eColorBindType = jColor["BindType"].ToObject<ColorBindType>();
                    // Only the plain ColorBind tag is handled; any other tag leaves colorBind null
                    // and the entry is skipped.
                    switch (eColorBindType)
                    {
                        case ColorBindType.ColorBind:
                            colorBind = ColorBind.FromJson(group, jColor);
                            break;
                    }
                    if (colorBind != null)
                    {
                        group.AddColor(colorBind);
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine("恢复颜色绑定失败:" + e);
                }
            }

            //形状绑定
            var xShapeBindsJToken = jToken["binds"];
            foreach (JToken jBind in xShapeBindsJToken)
            {
                try
                {
                    ShapesBind shapesBind = null;

                    var eBindType = jBind["BindType"].ToObject<ShapesBindType>();
                    // The shape binds are built without a group; AddBind supplies it through
                    // SetGroup.
                    switch (eBindType)
                    {
                        case ShapesBindType.AdjustmentBind:
                            shapesBind = AdjustmentBind.FromJson(jBind);
                            break;
                        case ShapesBindType.PositionBind:
                            shapesBind = PositionBind.FromJson(jBind);
                            break;
                        case ShapesBindType.RelativePositionBind:
                            shapesBind = RelativePositionBind.FromJson(jBind);
                            break;
                        case ShapesBindType.TextBind:
                            shapesBind = TextBind.FromJson(jBind);
                            break;
                        case ShapesBindType.GradientBind:
                            shapesBind = GradientBind.FromJson(jBind);
                            break;
                    }
                    if (shapesBind != null)
                    {
                        group.AddBind(shapesBind);
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine("恢复形状模型绑定失败:" + e);
                }
            }

            return group;
        }

        internal JToken ToJson()
        {
            // FromObject writes only the JsonProperty members Id and Value; the bind arrays are
            // added by hand below.
            var jGroup = JToken.FromObject(this);
            //必须先修改，PropertyName=type此属性会屏蔽 TypeName 属性

            jGroup["type"] = _TypeName;

            // A bind whose serialisation throws is logged and left out, so a single bind cannot
            // make the whole save fail.
            JArray jColorBindArray = new JArray();
            foreach (ColorBind colorBind in _Colors)
            {
                try
                {
                    var jColorBind = colorBind.ToJson();
                    if (jColorBind != null)
                    {
                        jColorBindArray.Add(jColorBind);
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine("保存颜色绑定失败:" + e);
                }
            }

            jGroup["colors"] = jColorBindArray;

            JArray jShapesBindArray = new JArray();
            foreach (ShapesBind bind in _Binds)
            {
                try
                {
                    var jBind = bind.ToJson();
                    if (jBind != null)
                    {
                        jShapesBindArray.Add(jBind);
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine("保存形状模型绑定失败:" + e);
                }
            }

            jGroup["binds"] = jShapesBindArray;

            return jGroup;
        }

        #endregion

        #region Method

        internal bool AddBind(ShapesBind bind)
        {
            if (bind == null)
            {
                return false;
            }

            // Binds loaded from JSON have no group until this call, so a bind must pass through
            // AddBind before it is applied.
            bind.SetGroup(this);

            _Binds.Add(bind);

            return true;
        }

        internal bool RemoveBind(ShapesBind bind)
        {
            return _Binds.Remove(bind);
        }

        /// <summary>
        /// An out-of-range index makes RemoveAt throw, and that is turned into false.
        /// </summary>
        internal bool RemoveBind(int nIndex)
        {
            try
            {
                _Binds.RemoveAt(nIndex);

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        internal bool AddColor(ColorBind bind)
        {
            if (bind == null)
            {
                return false;
            }

            bind.SetGroup(this);

            _Colors.Add(bind);

            return true;
        }

        internal bool RemoveColor(ColorBind bind)
        {
            return _Colors.Remove(bind);
        }

        internal bool RemoveColor(int nIndex)
        {
            try
            {
                _Colors.RemoveAt(nIndex);

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// The model leaves empty groups out when it saves.
        /// </summary>
        internal bool IsEmpty()
        {
            return _Binds.Count == 0 && _Colors.Count == 0;
        }

        internal string ForceShapeName(Shape shape)
        {
            return _Model.ForceShapeName(shape);
        }

        internal bool Apply()
        {
            return _Model.ApplyGroup(this);
        }

        /// <summary>
        /// Both parts always run before the results are combined; an empty colour list or an empty
        /// bind list alone makes the result false.
        /// </summary>
        internal bool Apply(List<Shape> shapes)
        {
            bool bColor = applyColor(shapes);
            bool bBind = applyBind(shapes);

            return bColor && bBind;
        }

        private bool applyColor(List<Shape> shapes)
        {
            if (_Colors == null || _Colors.Count == 0)
            {
                return false;
            }

            // The results of the individual colour binds are ignored; only a non-empty list
            // counts.
            foreach (ColorBind colorBind in _Colors)
            {
                colorBind.Apply(shapes);
            }

            return true;
        }

        /// <summary>
        /// 应用形状模型绑定
        /// </summary>
        /// <param name="shapes"></param>
        /// <returns></returns>
        private bool applyBind(List<Shape> shapes)
        {
            if (_Binds == null || _Binds.Count == 0)
            {
                return false;
            }

            //形状模型绑定 先应用位置
            foreach (ShapesBind bind in _Binds)
            {
                if (bind.BindType == ShapesBindType.PositionBind)
                {
                    bind.Apply(shapes);
                }
            }

            //形状模型绑定 处理非位置
            foreach (ShapesBind bind in _Binds)
            {
                if (bind.BindType != ShapesBindType.PositionBind)
                {
                    bind.Apply(shapes);
                }
            }

            // The per-bind results are ignored; true only means the list was non-empty.
            return true;
        }

        /// <summary>
        /// Divides the offset of Value from MinValue by the range width, then clamps to 0..1. With
        /// a range of 0..200 and Value 50 the result is 0.25. A zero-width range gives a division
        /// by zero, which either clamps to 1 or, for 0/0, stays NaN.
        /// </summary>
        internal double Percent()
        {
            //这里处理百分比，同时进行限制
            double value = (Value - _Model.MinValue) / Math.Abs(_Model.MaxValue - _Model.MinValue);
            value = Math.Min(1, value);
            value = Math.Max(0, value);
            return value;
        }

        internal string PercentText()
        {
            if (!_Model.ShowValue)
            {
                return "";
            }

            var numInfo = new System.Globalization.NumberFormatInfo()
            {
                NumberDecimalDigits = _Model.DigitValue,
            };

            // Both branches use DigitValue decimals and the default group separator. With range
            // 0..200, Value 50 and two digits, the output is "25.00%" with ShowPercent and "50.00"
            // without it.
            var PercentText = (Percent() * 100).ToString("N", numInfo);

            if (_Model.ShowPercent)
            {
                PercentText += "%";
            }
            else
            {
                PercentText = Value.ToString("N", numInfo);
            }

            return PercentText;
        }

        internal Shape GetBindShape()
        {
            return _Model.GetBindShape();
        }

        internal int GetNewId()
        {
            return _Model.GetNewId();
        }

        #endregion

        #region Geter & Seter

        internal int GetBindCount()
        {
            return _Binds.Count;
        }

        internal int GetColorCount()
        {
            return _Colors.Count;
        }

        internal ShapesBind GetBind(int nIndex)
        {
            if (nIndex < 0 || nIndex >= _Binds.Count)
            {
                return null;
            }

            return _Binds[nIndex];
        }

        internal ShapesBind GetBindById(int nId)
        {
            // FindIndex returns -1 when no id matches, and GetBind's range check turns that into
            // null.
            int index = _Binds.FindIndex(v => v.Id == nId);
            return GetBind(index);
        }

        internal ColorBind GetColor(int nIndex)
        {
            if (nIndex < 0 || nIndex >= _Colors.Count)
            {
                return null;
            }

            return _Colors[nIndex];
        }

        internal ColorBind GetColorById(int nId)
        {
            int index = _Colors.FindIndex(v => v.Id == nId);
            return GetColor(index);
        }

        internal SmartArtModel GetModel()
        {
            return _Model;
        }

        /// <summary>
        /// Returns -1 when the model no longer holds this group.
        /// </summary>
        internal int GetIndex()
        {
            return _Model.GetGroupIndex(this);
        }

        #endregion
    }
}
