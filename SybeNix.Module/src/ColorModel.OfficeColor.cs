/*
 * Models a colour as it applies to Office ColorFormat objects. The abstract base holds a type tag
 * and a SolidBrush, and gives equality, cloning and conversion to an RGB int or a hex string.
 * Subclasses write themselves onto a PowerPoint or an Office core ColorFormat. The theme subclass
 * is built from a live ThemeColor or from an Open XML colour element and resolves its scheme slot.
 * It turns the source into a colour space, and copyColorToBrush then picks a preset brightness
 * step and fills Brush, Brightness and TintAndShade, which ApplyTo later writes back.
 */
using System;
using ColorMine.ColorSpaces;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using DocumentFormat.OpenXml.Drawing;
using Hsl = ColorMine.ColorSpaces.Hsl;
using SybeNix.Common;
using SybeNix.Common.ColorSpaces;

namespace SybeNix.Module
{
    internal abstract class OfficeColorModel : ICloneable
    {
        /// <summary>
        /// Type is get-only and is set only here, so an object built through the brush constructor
        /// keeps the enum's default value for Type.
        /// </summary>
        protected OfficeColorModel(Enum.OfficeColorEnum type)
        {
            Type = type;
        }

        protected OfficeColorModel(System.Drawing.SolidBrush brush)
        {
            Brush = brush;
        }

        internal Enum.OfficeColorEnum Type { get; }
        internal abstract void ApplyTo(Microsoft.Office.Interop.PowerPoint.ColorFormat colorFormat);
        internal abstract void ApplyTo(Microsoft.Office.Core.ColorFormat colorFormat);
        internal System.Drawing.SolidBrush Brush { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the same SolidBrush object
        /// with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }


        /// <summary>
        /// Objects of different runtime types never compare equal, even when their colours match;
        /// objects of the same type pass on to the protected Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((OfficeColorModel) obj);
        }

        public override int GetHashCode()
        {
            // A null Brush hashes as 0 so hashing never throws. Theme colors compare without their
            // brush, so they hash without it too.
            return ((Brush != null && Type != Enum.OfficeColorEnum.ThemeColor ? Brush.Color.GetHashCode() : 0)*397) ^ (int) Type;
        }

        protected bool Equals(OfficeColorModel other)
        {
            if (Type != other.Type) return false;

            // Theme colours compare by scheme slot, Brightness and TintAndShade only, so two theme
            // colours with different brushes still match. Every other type compares its brush
            // colours.
            if (Type == Enum.OfficeColorEnum.ThemeColor)
            {
                var otherTheme = other as OfficeThemeColorModel;
                var thisTheme = this as OfficeThemeColorModel;

                return thisTheme != null && otherTheme != null && otherTheme.ObjectThemeColor == thisTheme.ObjectThemeColor
                       && Equals(otherTheme.Brightness, thisTheme.Brightness)
                       && Equals(otherTheme.TintAndShade, thisTheme.TintAndShade);
            }

            return Type == other.Type && Equals(Brush.Color, other.Brush.Color);
        }

        /// <summary>
        /// Converts the brush through the long colour space and narrows the result to int.
        /// </summary>
        internal int ToRgbLong()
        {
            return (int)new ColorSpaceBrush(Brush).To<ColorSpaceLong>().Long;
        }

        internal string ToHexString()
        {
            return new ColorSpaceBrush(Brush).To<ColorSpaceHex>().Hex;
        }

        /// <summary>
        /// The static object.Equals used here returns true for two nulls and false for one null;
        /// otherwise it calls the overridden Equals(object).
        /// </summary>
        public static bool operator ==(OfficeColorModel left, OfficeColorModel right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(OfficeColorModel left, OfficeColorModel right)
        {
            return !Equals(left, right);
        }
    }

    internal class OfficeThemeColorModel : OfficeColorModel
    {
        /// <summary>
        /// Preset brightness offsets for each scheme group, indexed by brightnessIndex 0 to 5.
        /// Entry 0 is zero in every table, which keeps the source colour unchanged. Any index
        /// outside 0 to 5 throws IndexOutOfRangeException.
        /// </summary>
        private static readonly double[] dbThemeDark = new[] { 0, 0.5, 0.35, 0.25, 0.15, 0.05 };
        private static readonly double[] dbThemeLinght = new[] { 0, -0.05, -0.15, -0.25, -0.35, -0.5 };
        private static readonly double[] dbThemeDefault = new[] { 0, 0.8, 0.6, 0.4, -0.25, -0.5 };
        private double brightness;
        private MsoThemeColorSchemeIndex objectThemeColor;

        private double tintAndShade;

        internal OfficeThemeColorModel() : base(Enum.OfficeColorEnum.ThemeColor)
        {
        }

        /// <summary>
        /// Reads the scheme slot and the RGB value from a live ThemeColor, then builds the brush
        /// for the requested brightness step.
        /// </summary>
        internal OfficeThemeColorModel(Microsoft.Office.Core.ThemeColor themeColor, int brightnessIndex = 0)
            : this()
        {
            var index = themeColor.ThemeColorSchemeIndex;
            ObjectThemeColor = index;
            var brush = new ColorSpaceLong(themeColor.RGB);

            copyColorToBrush(brush, index, brightnessIndex);
        }

        /// <summary>
        /// The element's LocalName must be a key in dic, or the lookup throws KeyNotFoundException.
        /// The colour comes from the first child present, checked in this order: HSL, RGB hex, RGB
        /// percentage, system colour.
        /// </summary>
        internal OfficeThemeColorModel(Color2Type color, int brightnessIndex = 0)
            : this()
        {
            var index = dic[color.LocalName];
            ObjectThemeColor = index;

            IColorSpace brush = null;
            if (color.HslColor != null)
            {
                var hslColor = color.HslColor;
                // Open XML hue is stored in 60000ths of a degree.
                var h = hslColor.HueValue.Value/60000.0;
                double s;
                double l;
                // Trailing percent signs are trimmed before parsing. If either value fails to
                // parse, brush stays null.
                if (double.TryParse(hslColor.SatValue.InnerText.TrimEnd('%'), out s) &&
                    double.TryParse(hslColor.LumValue.InnerText.TrimEnd('%'), out l))
                    brush = new Hsl {H = h, S = s/1000.0, L = l/1000.0}; // sat and lum are in 1000ths of a percent
            }
            else if (color.RgbColorModelHex != null)
            {
                brush = new ColorSpaceHex(color.RgbColorModelHex.Val.Value).To<Hsl>();
            }
            else if (color.RgbColorModelPercentage != null)
            {
                var rgbColor = color.RgbColorModelPercentage;
                // Each portion is taken as 0 to 100 and scaled to 0 to 255, so 50 gives 127.5.
                var red = rgbColor.RedPortion.Value/100.0*255;
                var green = rgbColor.GreenPortion.Value/100.0*255;
                var blue = rgbColor.BluePortion.Value/100.0*255;
                brush = new Rgb {R = red, G = green, B = blue}.To<Hsl>();
            }
            else if (color.SystemColor != null)
            {
                brush = new ColorSpaceHex(color.SystemColor.LastColor.Value).To<Hsl>();
            }


            copyColorToBrush(brush, index, brightnessIndex);
        }

        /// <summary>
        /// Maps Open XML scheme colour names to scheme slots. The lookup uses the default comparer,
        /// so it is case-sensitive.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, MsoThemeColorSchemeIndex> dic = new System.Collections.Generic.Dictionary<string, MsoThemeColorSchemeIndex>
        {
            {"accent1", MsoThemeColorSchemeIndex.msoThemeAccent1},
            {"accent2", MsoThemeColorSchemeIndex.msoThemeAccent2},
            {"accent3", MsoThemeColorSchemeIndex.msoThemeAccent3},
            {"accent4", MsoThemeColorSchemeIndex.msoThemeAccent4},
            {"accent5", MsoThemeColorSchemeIndex.msoThemeAccent5},
            {"accent6", MsoThemeColorSchemeIndex.msoThemeAccent6},
            {"dk1", MsoThemeColorSchemeIndex.msoThemeDark1},
            {"dk2", MsoThemeColorSchemeIndex.msoThemeDark2},
            {"lt1", MsoThemeColorSchemeIndex.msoThemeLight1},
            {"lt2", MsoThemeColorSchemeIndex.msoThemeLight2},
            {"folHlink", MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink},
            {"hlink", MsoThemeColorSchemeIndex.msoThemeHyperlink},
        };

        internal double TintAndShade
        {
            get { return tintAndShade; }
            set { tintAndShade = value; }
        }

        internal double Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }

        internal MsoThemeColorSchemeIndex ObjectThemeColor
        {
            get { return objectThemeColor; }
            set { objectThemeColor = value; }
        }

        /// <summary>
        /// Takes the offset originBright from the group's table at step i and maps it to an
        /// absolute lightness, bright, between 0 and 1.
        /// </summary>
        private void copyColorToBrush(IColorSpace ico, MsoThemeColorSchemeIndex mso, int i)
        {
            double originBright;
            double bright;
            switch (mso)
            {
                case MsoThemeColorSchemeIndex.msoThemeDark1:
                case MsoThemeColorSchemeIndex.msoThemeDark2:
                    originBright = dbThemeDark[i];
                    // Dark slots use a positive offset directly as the lightness, so 0.5 gives
                    // 0.5.
                    bright = originBright <= 0 ? 0 : originBright;
                    break;
                case MsoThemeColorSchemeIndex.msoThemeLight1:
                case MsoThemeColorSchemeIndex.msoThemeLight2:
                    originBright = dbThemeLinght[i];
                    // Light slots add a negative offset to 1, so -0.05 gives 0.95.
                    bright = originBright >= 0 ? 1 : originBright + 1;
                    break;
                default:
                    originBright = dbThemeDefault[i];
                    // Other slots lighten from 0.6 toward 1 or darken from 0.6 toward 0. For
                    // example, 0.8 gives 0.6 + 0.32 = 0.92, and -0.25 gives 0.6 * 0.75 = 0.45.
                    bright = originBright <= 0 ? 0.6*(originBright + 1) : 0.6 + 0.4*originBright;
                    break;
            }

            System.Drawing.SolidBrush brush;
            // A zero offset keeps the source colour as it is. Any other offset replaces the
            // lightness outright instead of shifting it, so bright 0.92 becomes L = 92 whatever
            // the source lightness was.
            if (originBright.Equals(0.0))
            {
                brush = ico.To<ColorSpaceBrush>().SolidBrush;
            }
            else
            {
                var hsl = ico.To<Hsl>();
                hsl.L = bright*100.0;
                brush = hsl.To<ColorSpaceBrush>().SolidBrush;
            }

            // Brightness stores the table offset, not the computed lightness, and TintAndShade is
            // reset to 0. ApplyTo later writes exactly these two values.
            Brush = brush;
            Brightness = originBright;
            TintAndShade = 0;
        }

        internal override void ApplyTo(Microsoft.Office.Interop.PowerPoint.ColorFormat colorFormat)
        {
            // The enum cast carries the numeric slot value from the scheme-index enum into the
            // colour-index enum. Brush is not written here; only the theme slot and its two
            // adjustments are.
            colorFormat.ObjectThemeColor = (MsoThemeColorIndex)ObjectThemeColor;
            colorFormat.Brightness = (float) Brightness;
            colorFormat.TintAndShade = (float) TintAndShade;
        }

        internal override void ApplyTo(Microsoft.Office.Core.ColorFormat colorFormat)
        {
            // Makes the same three writes as the PowerPoint overload, this time against the Office
            // core ColorFormat.
            colorFormat.ObjectThemeColor = (MsoThemeColorIndex)ObjectThemeColor;
            colorFormat.Brightness = (float) Brightness;
            colorFormat.TintAndShade = (float) TintAndShade;
        }
    }
}
