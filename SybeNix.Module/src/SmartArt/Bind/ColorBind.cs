/*
 * Holds one colour choice and paints it onto the fill, line or text of named shapes. The choice is
 * a theme colour with brightness, a recent colour or a standard RGB colour. Setting any colour
 * property, including during JSON loading, marks the bind dirty. While it is dirty, Apply and the
 * colour getters rebuild the OfficeColorModel through updateOfficeColor, which needs the group's
 * bound shape to reach the presentation theme. ShapeNames maps each forced shape name to the part
 * it colours, and Apply matches the group's shape list against it by name.
 */
using ColorMine.ColorSpaces;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SybeNix.Module.Enum;
using SybeNix.Module.Model;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SybeNix.Module.SmartArt.Bind
{
    /// <summary>
    /// 颜色绑定
    /// </summary>
    class ColorBind
    {
        #region Save & Load

        /// <summary>
        /// Drawn from the model's counter by the group constructor so GetColorById can find this
        /// bind; a loaded bind keeps its saved value.
        /// </summary>
        [JsonProperty(PropertyName = "Id", Required = Required.Always)]
        internal int Id { get; set; } = 0;

        /// <summary>
        /// Keys are forced shape names; AddShape uses Dictionary.Add, so adding the same shape
        /// twice throws.
        /// </summary>
        [JsonProperty(PropertyName = "ShapeNames", Required = Required.Always)]
        internal Dictionary<string, ColorFormatKind> ShapeNames = new Dictionary<string, ColorFormatKind>();

        protected SmartArtGroup _Group;

        //是否需要更新颜色模型
        private bool _BNeedUpdate = false;

        //主题色下标
        private Microsoft.Office.Core.MsoThemeColorSchemeIndex _ThemeIndex;
        //明亮度下标
        private ColorBrightnessKind _BrightnessIndex;
        //颜色(0x00BBGGRR)
        private int _ColorRgb;

        private OfficeColorEnum _ColorType;

        private OfficeColorModel _OfficeColor; //主题颜色

        [JsonConstructor]
        protected ColorBind()
        {
        }

        /// <summary>
        /// The group must already belong to a model, because the new id comes from the model's
        /// counter.
        /// </summary>
        internal ColorBind(SmartArtGroup group)
        {
            _Group = group;
            Id = group.GetNewId();
        }

        /// <summary>
        /// Deserialising runs the property setters, which mark the bind dirty, so the colour is
        /// checked at once. If the colour cannot be built or the group has no bound shape, the
        /// result is null and SmartArtGroup.FromJson skips it.
        /// </summary>
        internal static ColorBind FromJson(SmartArtGroup group, JToken jToken)
        {
            var bind = jToken.ToObject<ColorBind>();

            bind._Group = group;

            //如果无效，不添加入组
            if (!bind.updateOfficeColor())
            {
                return null;
            }
            return bind;
        }

        /// <summary>
        /// BindType is get-only, so it is written for SmartArtGroup.FromJson to choose the class
        /// but is never read back.
        /// </summary>
        internal virtual JToken ToJson()
        {
            var jBind = JToken.FromObject(this);

            return jBind;
        }

        #endregion

        #region Method

        internal void SetGroup(SmartArtGroup group)
        {
            _Group = group;
        }

        internal SmartArtGroup GetGroup()
        {
            return _Group;
        }

        internal void FromColor(Color color)
        {
            // Packs the colour into the 0x00BBGGRR layout: red 0x12, green 0x34 and blue 0x56 give
            // 0x563412.
            ColorRgb = color.R + (color.G << 8) + (color.B << 16);
            ColorType = OfficeColorEnum.StandardColor;
        }

        internal void AddShape(Microsoft.Office.Interop.PowerPoint.Shape shape, ColorFormatKind kind)
        {
            string strName = "";

            if (shape != null)
            {
                strName = _Group.ForceShapeName(shape);
            }

            // A null shape is stored under the empty name, which Apply never matches because it
            // skips blank names.
            ShapeNames.Add(strName, kind);
        }

        internal bool ShapeExist(Shape shape)
        {
            if (shape == null || shape.Name == "")
                return false;

            return ShapeExist(shape.Name);
        }

        internal bool ShapeExist(string shapeName)
        {
            return ShapeNames.ContainsKey(shapeName);
        }

        /// <summary>
        /// If no colour property has ever been set, nothing is painted and true is still returned.
        /// </summary>
        internal virtual bool Apply(List<Shape> shapes)
        {
            //如果当前未变更
            if (!_BNeedUpdate)
            {
                return true;
            }
            //如果当前更新的颜色无效返回
            if (!updateOfficeColor())
            {
                return false;
            }

            // An empty name map counts as failure even though the colour itself was built.
            if (ShapeNames.Count <= 0)
            {
                return false;
            }

            foreach (Shape shape in shapes)
            {
                string strName = shape.Name;

                if (string.IsNullOrWhiteSpace(strName))
                {
                    continue;
                }

                // Shapes outside the map are left alone, so several colour binds can share one
                // shape list.
                if (!ShapeNames.ContainsKey(strName))
                {
                    continue;
                }

                ApplyShapes(shape, ShapeNames[strName]);
            }

            return true;
        }

        /// <summary>
        /// Kinds other than Fill, Line and Text fall through without painting; Text sets the font
        /// fill of the whole TextFrame2 range.
        /// </summary>
        protected virtual void ApplyShapes(Shape shape, ColorFormatKind kind)
        {
            switch (kind)
            {
                case ColorFormatKind.Fill:
                    _OfficeColor.ApplyTo(shape.Fill.ForeColor);
                    break;
                case ColorFormatKind.Line:
                    _OfficeColor.ApplyTo(shape.Line.ForeColor);
                    break;
                case ColorFormatKind.Text:
                    _OfficeColor.ApplyTo(shape.TextFrame2.TextRange.Font.Fill.ForeColor);
                    break;
            }
        }

        internal bool GetRgbColor(ref int rgb)
        {
            if (_BNeedUpdate && !updateOfficeColor())
            {
                return false;
            }

            // A bind that was never dirty has never built a colour model, so it reports failure
            // here.
            if (_OfficeColor == default(OfficeColorModel))
            {
                return false;
            }

            rgb = _OfficeColor.ToRgbLong();

            return true;
        }

        internal bool GetBrush(ref SolidBrush brush)
        {
            if (_BNeedUpdate && !updateOfficeColor())
            {
                return false;
            }

            if (_OfficeColor == default(OfficeColorModel))
            {
                return false;
            }

            brush = _OfficeColor.Brush;
            return true;
        }

        internal OfficeColorModel GetOfficeColor()
        {
            if (_BNeedUpdate && !updateOfficeColor())
            {
                // Returns null both when rebuilding fails and when no colour model was ever built.
                return null;
            }

            return _OfficeColor;
        }

        private bool updateOfficeColor()
        {
            var shape = _Group.GetBindShape();
            if (shape == default(Shape))
            {
                return false;
            }

            // Cleared first, so an unknown ColorType leaves null and the method reports failure
            // instead of keeping the old colour.
            _OfficeColor = null;
            if (_ColorType == OfficeColorEnum.ThemeColor)
            {
                var app = shape.Application as Microsoft.Office.Interop.PowerPoint.Application;
                var themeColorScheme = app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
                // Theme colours are read from the active presentation's slide master at each
                // rebuild, so the result follows the current theme.
                var themeColor = themeColorScheme.Colors(_ThemeIndex);

                _OfficeColor = new OfficeThemeColorModel(themeColor, (int)_BrightnessIndex);
            }
            else if (_ColorType == OfficeColorEnum.RecentColor)
            {
                _OfficeColor = new OfficeRecentColorModel(_ColorRgb);
            }
            else if (_ColorType == OfficeColorEnum.StandardColor)
            {
                _OfficeColor = new OfficeStandardColorModel(_ColorRgb);
            }

            return _OfficeColor != default(OfficeColorModel);
        }

        internal virtual ColorBindType GetBindType()
        {
            return ColorBindType.ColorBind;
        }

        #endregion

        /// <summary>
        /// Computed from the virtual GetBindType so a subclass writes its own type tag.
        /// </summary>
        [JsonProperty(PropertyName = "BindType", Required = Required.Always)]
        internal ColorBindType BindType
        {
            get
            {
                return GetBindType();
            }
        }
        [JsonProperty(PropertyName = "ColorType", Required = Required.Always)]
        internal OfficeColorEnum ColorType
        {
            get
            {
                return _ColorType;
            }
            set
            {
                // Every setter marks the bind dirty, even when the value is unchanged.
                _BNeedUpdate = true;
                _ColorType = value;
            }
        }

        [JsonProperty(PropertyName = "ThemeIndex", Required = Required.Always)]
        internal Microsoft.Office.Core.MsoThemeColorSchemeIndex ThemeIndex
        {
            get
            {
                return _ThemeIndex;
            }
            set
            {
                _BNeedUpdate = true;
                _ThemeIndex = value;
            }
        }

        [JsonProperty(PropertyName = "Brightness", Required = Required.Always)]
        internal ColorBrightnessKind BrightnessIndex
        {
            get
            {
                return _BrightnessIndex;
            }
            set
            {
                _BNeedUpdate = true;
                _BrightnessIndex = value;
            }
        }

        [JsonProperty(PropertyName = "ColorRgb", Required = Required.Always)]
        internal int ColorRgb
        {
            get
            {
                return _ColorRgb;
            }
            set
            {
                _BNeedUpdate = true;
                _ColorRgb = value;
            }
        }
    }
}
