/*
 * Takes a one-time snapshot of an Office color. Each constructor accepts either the PowerPoint
 * interop or the Office core ColorFormat, keeps that COM object for Instance, and copies its type,
 * theme index, brightness, tint/shade and RGB into read-only fields. A theme index above 12 is
 * lowered by 12 before it is cast to MsoThemeColorSchemeIndex. Later changes to the source color
 * are not seen through these getters. The two mutable fields, fTransparency and nGradient, carry
 * fill data alongside the color; they are set by the three-argument constructors or assigned by
 * the owner afterwards.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using System;

namespace SybeNix.Module.Format
{
    public class ColorFormat
    {
        /// <summary>
        /// Fill transparency that travels with the color; it stays 0 unless a three-argument
        /// constructor or the owner sets it.
        /// </summary>
        internal float fTransparency = 0.0f;
        /// <summary>
        /// Gradient style as an int; -1 means none was given, as with the single-argument
        /// constructors.
        /// </summary>
        internal int nGradient = -1;
        /// <summary>
        /// Every property is read once here, so the getters below return these values, not the
        /// current state of the COM color.
        /// </summary>
        internal ColorFormat(Microsoft.Office.Interop.PowerPoint.ColorFormat colorFormat)
        {
            _colorFormat = colorFormat;
            _Tpye = colorFormat.Type;
            int themeIndex = ((int)colorFormat.ObjectThemeColor);
            //大于ms的
            if (themeIndex > 12)
            {
                // Example: 14 becomes 2; values of 12 and below are kept as they are.
                themeIndex -= 12;
            }
            _msoThemeColorSchemeIndex = (MsoThemeColorSchemeIndex)themeIndex;
            _brightness = colorFormat.Brightness;
            _tintAndShade = colorFormat.TintAndShade;
            _rgb = colorFormat.RGB;
        }
        /// <summary>
        /// Takes the same snapshot as the constructor above, plus the fill transparency and
        /// gradient style passed in.
        /// </summary>
        internal ColorFormat(Microsoft.Office.Interop.PowerPoint.ColorFormat colorFormat, float fTrans, int Gradi)
        {
            _colorFormat = colorFormat;
            _Tpye = colorFormat.Type;
            int themeIndex = ((int)colorFormat.ObjectThemeColor);
            //大于ms的
            if (themeIndex > 12)
            {
                themeIndex -= 12;
            }
            _msoThemeColorSchemeIndex = (MsoThemeColorSchemeIndex)themeIndex;
            _brightness = colorFormat.Brightness;
            _tintAndShade = colorFormat.TintAndShade;
            _rgb = colorFormat.RGB;
            fTransparency = fTrans;
            nGradient = Gradi;
        }
        /// <summary>
        /// Office core variant; its steps are the same as for the PowerPoint interop type.
        /// </summary>
        internal ColorFormat(Microsoft.Office.Core.ColorFormat colorFormat)
        {
            _colorFormat = colorFormat;
            _Tpye = colorFormat.Type;
            int themeIndex = ((int)colorFormat.ObjectThemeColor);
            //大于ms的
            if (themeIndex > 12)
            {
                themeIndex -= 12;
            }
            _msoThemeColorSchemeIndex = (MsoThemeColorSchemeIndex)themeIndex;
            _brightness = colorFormat.Brightness;
            _tintAndShade = colorFormat.TintAndShade;
            _rgb = colorFormat.RGB;
        }

        internal ColorFormat(Microsoft.Office.Core.ColorFormat colorFormat, float fTrans, int Gradi)
        {
            _colorFormat = colorFormat;
            _Tpye = colorFormat.Type;
            int themeIndex = ((int)colorFormat.ObjectThemeColor);
            //大于ms的
            if (themeIndex > 12)
            {
                themeIndex -= 12;
            }
            _msoThemeColorSchemeIndex = (MsoThemeColorSchemeIndex)themeIndex;
            _brightness = colorFormat.Brightness;
            _tintAndShade = colorFormat.TintAndShade;
            _rgb = colorFormat.RGB;
            fTransparency = fTrans;
            nGradient = Gradi;
        }
        /// <summary>
        /// Returns the wrapped COM object typed as object; it may be either ColorFormat type, so
        /// callers must cast it to the right one.
        /// </summary>
        internal object Instance
        {
            get
            {
                return _colorFormat;
            }
        }

        internal MsoColorType Type
        {
            get
            {
                return _Tpye;
            }
        }


        /// <summary>
        /// Returns the index after the constructor has lowered it, not the raw ObjectThemeColor.
        /// </summary>
        internal MsoThemeColorSchemeIndex ObjectThemeColor
        {
            get
            {
                return _msoThemeColorSchemeIndex;
            }
        }

        internal float Brightness
        {
            get
            {
                return _brightness;
            }
        }

        internal float TintAndShade
        {
            get
            {
                return _tintAndShade;
            }
        }

        internal int Rgb
        {
            get
            {
                return _rgb;
            }
        }

        private readonly object _colorFormat;
        private readonly MsoColorType _Tpye;
        private readonly MsoThemeColorSchemeIndex _msoThemeColorSchemeIndex;
        private readonly float _brightness;
        private readonly float _tintAndShade;
        private readonly int _rgb;
    }
}
