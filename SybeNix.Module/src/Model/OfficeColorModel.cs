/*
 * RGB-based Office color models. OfficeRgbColorModel keeps Rgb and Brush in step by converting
 * whichever one it is given through ColorSpaceLong or ColorSpaceBrush, and ApplyTo writes Rgb into
 * a PowerPoint or Office core ColorFormat. The standard and recent subclasses only fix the
 * OfficeColorEnum type that is passed to the base.
 */
using System.Drawing;
using ColorMine.ColorSpaces;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common.ColorSpaces;
using SybeNix.Module.Enum;

namespace SybeNix.Module.Model
{
    internal class OfficeStandardColorModel : OfficeRgbColorModel
    {
        internal OfficeStandardColorModel(int rgb) : base(rgb, OfficeColorEnum.StandardColor)
        {

        }
        internal OfficeStandardColorModel(SolidBrush brush) : base(brush, OfficeColorEnum.StandardColor)
        {

        }
    }

    internal class OfficeRecentColorModel : OfficeRgbColorModel
    {
        public OfficeRecentColorModel(int rgb) : base(rgb, OfficeColorEnum.RecentColor)
        {

        }
        public OfficeRecentColorModel(SolidBrush brush) : base(brush, OfficeColorEnum.RecentColor)
        {

        }
    }

    internal class OfficeRgbColorModel : OfficeColorModel
    {
        internal int Rgb
        {
            get;
        }

        internal OfficeRgbColorModel(int rgb, OfficeColorEnum type) : this(type)
        {
            Rgb = rgb;
            Brush = new ColorSpaceLong(rgb).To<ColorSpaceBrush>().SolidBrush;
        }

        internal OfficeRgbColorModel(SolidBrush brush, OfficeColorEnum type) : this(type)
        {
            Brush = brush;
            Rgb = (int)new ColorSpaceBrush(brush).To<ColorSpaceLong>().Long;
        }

        /// <summary>
        /// Type-only constructor used by the two above; on its own it leaves Rgb at 0.
        /// </summary>
        internal OfficeRgbColorModel(OfficeColorEnum type) : base(type)
        {

        }

        /// <summary>
        /// Only RGB is written here; the target's theme color and brightness are not set.
        /// </summary>
        internal override void ApplyTo(ColorFormat colorFormat)
        {
            colorFormat.RGB = Rgb;
        }

        internal override void ApplyTo(Microsoft.Office.Core.ColorFormat colorFormat)
        {
            colorFormat.RGB = Rgb;
        }
    }
}
