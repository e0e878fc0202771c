/*
 * Holds the twelve theme colors of an Office color scheme and moves them between three forms:
 * DrawingML color-scheme XML read from a file or string, an XML file written back out, and a live
 * Office ThemeColorScheme object. Instances come only from FromString, because the constructor is
 * private; FromFilePath loads the file and hands the markup of its last top-level node to
 * FromString. Save rebuilds a ColorScheme element with each color as a hex value. Apply pushes
 * each color into the Office object as an integer RGB. The conversions go through color2Hex and
 * color2Rgb, which delegate to OfficeThemeColorModel.
 */
using System.IO;
using System.Xml;

namespace SybeNix.Module
{
    /// <summary>
    /// Each color property maps onto one DrawingML scheme slot in FromString and Save, and onto one
    /// MsoThemeColorSchemeIndex entry in Apply, so a new slot must be added in all three places.
    /// </summary>
    internal class OfficeColorSchemeModel
    {
        #region 属性

        /// <summary>
        /// Copied from the scheme element's name attribute in FromString and written back out by
        /// Save.
        /// </summary>
        internal string Name { get; set; }

        // 强调色 1
        internal OfficeThemeColorModel Accent1Color { get; set; }

        // 强调色 2
        internal OfficeThemeColorModel Accent2Color { get; set; }

        // 强调色 3
        internal OfficeThemeColorModel Accent3Color { get; set; }

        // 强调色 4
        internal OfficeThemeColorModel Accent4Color { get; set; }

        // 强调色 5
        internal OfficeThemeColorModel Accent5Color { get; set; }
         
        // 强调色 6
        internal OfficeThemeColorModel Accent6Color { get; set; }

        // 背景 1
        internal OfficeThemeColorModel msoThemeLight1 { get; set; }

        // 背景 2
        internal OfficeThemeColorModel msoThemeLight2 { get; set; }

        // 文本 1
        internal OfficeThemeColorModel msoThemeDark1 { get; set; }

        // 文本 2
        internal OfficeThemeColorModel msoThemeDark2 { get; set; }

        // 超链接
        internal OfficeThemeColorModel HyperlinkColor { get; set; }

        // 已访问的超链接
        internal OfficeThemeColorModel FollowedHyperlinkColor { get; set; }

        #endregion

        #region 方法

        #region 构造函数

        /// <summary>
        /// Private so that instances are made only through FromString, which fills every color
        /// property.
        /// </summary>
        private OfficeColorSchemeModel()
        {
        }

        #endregion

        /// <summary>
        /// 从xml文件创建OfficeColorSchemeModel
        /// </summary>        
        internal static OfficeColorSchemeModel FromFilePath(string filePath)
        {
            // A missing file gives null instead of an exception, so callers must check the result.
            if (!File.Exists(filePath))
                return null;
            var document = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities while parsing
            // the file.
            document.XmlResolver = null;
            document.LoadXml(File.ReadAllText(filePath));
            // LastChild is the final top-level node, normally the root element after any XML
            // declaration, and its outer markup is parsed again by FromString.
            return FromString(document.LastChild.OuterXml);
        }

        /// <summary>
        /// 从xml字符串创建OfficeColorSchemeModel
        /// </summary>        
        internal static OfficeColorSchemeModel FromString(string xmlString)
        {
            // The OpenXml constructor parses the given outer XML as a color scheme element.
            var colorScheme = new DocumentFormat.OpenXml.Drawing.ColorScheme(xmlString);
            // Each scheme child is passed to OfficeThemeColorModel with the same second argument
            // of 0 for all twelve slots.
            return new OfficeColorSchemeModel
            {
                Name = colorScheme.Name,
                Accent1Color = new OfficeThemeColorModel(colorScheme.Accent1Color, 0),
                Accent2Color = new OfficeThemeColorModel(colorScheme.Accent2Color, 0),
                Accent3Color = new OfficeThemeColorModel(colorScheme.Accent3Color, 0),
                Accent4Color = new OfficeThemeColorModel(colorScheme.Accent4Color, 0),
                Accent5Color = new OfficeThemeColorModel(colorScheme.Accent5Color, 0),
                Accent6Color = new OfficeThemeColorModel(colorScheme.Accent6Color, 0),
                msoThemeLight1 = new OfficeThemeColorModel(colorScheme.Light1Color, 0),
                msoThemeLight2 = new OfficeThemeColorModel(colorScheme.Light2Color, 0),
                msoThemeDark1 = new OfficeThemeColorModel(colorScheme.Dark1Color, 0),
                msoThemeDark2 = new OfficeThemeColorModel(colorScheme.Dark2Color, 0),
                HyperlinkColor = new OfficeThemeColorModel(colorScheme.Hyperlink, 0),
                FollowedHyperlinkColor = new OfficeThemeColorModel(colorScheme.FollowedHyperlinkColor, 0)
            };
        }

        /// <summary>
        /// Writes only the element's outer XML, with no XML declaration, and overwrites any
        /// existing file. FromFilePath can still read the file back, because the element is then
        /// the document's last child.
        /// </summary>
        internal void Save(string xmlFilePath, string name)
        {
            // Every slot gets an RgbColorModelHex child, so a color that was read in another form
            // is saved as a plain RGB hex value.
            var colorScheme = new DocumentFormat.OpenXml.Drawing.ColorScheme
            {
                Name = Name,
                Accent1Color = new DocumentFormat.OpenXml.Drawing.Accent1Color { RgbColorModelHex = color2Hex(Accent1Color) },
                Accent2Color = new DocumentFormat.OpenXml.Drawing.Accent2Color { RgbColorModelHex = color2Hex(Accent2Color) },
                Accent3Color = new DocumentFormat.OpenXml.Drawing.Accent3Color { RgbColorModelHex = color2Hex(Accent3Color) },
                Accent4Color = new DocumentFormat.OpenXml.Drawing.Accent4Color { RgbColorModelHex = color2Hex(Accent4Color) },
                Accent5Color = new DocumentFormat.OpenXml.Drawing.Accent5Color { RgbColorModelHex = color2Hex(Accent5Color) },
                Accent6Color = new DocumentFormat.OpenXml.Drawing.Accent6Color { RgbColorModelHex = color2Hex(Accent6Color) },
                Light1Color = new DocumentFormat.OpenXml.Drawing.Light1Color { RgbColorModelHex = color2Hex(msoThemeLight1) },
                Light2Color = new DocumentFormat.OpenXml.Drawing.Light2Color { RgbColorModelHex = color2Hex(msoThemeLight2) },
                Dark1Color = new DocumentFormat.OpenXml.Drawing.Dark1Color { RgbColorModelHex = color2Hex(msoThemeDark1) },
                Dark2Color = new DocumentFormat.OpenXml.Drawing.Dark2Color { RgbColorModelHex = color2Hex(msoThemeDark2) },
                Hyperlink = new DocumentFormat.OpenXml.Drawing.Hyperlink { RgbColorModelHex = color2Hex(HyperlinkColor) },
                FollowedHyperlinkColor = new DocumentFormat.OpenXml.Drawing.FollowedHyperlinkColor { RgbColorModelHex = color2Hex(FollowedHyperlinkColor) }
            };
            File.WriteAllText(xmlFilePath, colorScheme.OuterXml);
        }

        /// <summary>
        /// Colors(index) returns the Office entry for a slot, and setting RGB changes the theme in
        /// place. The slots are assigned one by one, so an exception partway through leaves the
        /// earlier slots already changed.
        /// </summary>
        internal void Apply(Microsoft.Office.Core.ThemeColorScheme themeColorScheme)
        {
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent1).RGB =
                color2Rgb(Accent1Color);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent2).RGB =
                color2Rgb(Accent2Color);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent3).RGB =
                color2Rgb(Accent3Color);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent4).RGB =
                color2Rgb(Accent4Color);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent5).RGB =
                color2Rgb(Accent5Color);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent6).RGB =
                color2Rgb(Accent6Color);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight1).RGB =
                color2Rgb(msoThemeLight1);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight2).RGB =
                color2Rgb(msoThemeLight2);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark1).RGB =
                color2Rgb(msoThemeDark1);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark2).RGB =
                color2Rgb(msoThemeDark2);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB =
                color2Rgb(HyperlinkColor);
            themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB =
                color2Rgb(FollowedHyperlinkColor);
        }

        /// <summary>
        /// Office expects the RGB value as an integer, produced here by
        /// OfficeThemeColorModel.ToRgbLong.
        /// </summary>
        private static int color2Rgb(OfficeThemeColorModel color)
        {
            return color.ToRgbLong();
        }

        /// <summary>
        /// Puts ToHexString's output into the val attribute of the hex color element used by Save.
        /// </summary>
        private static DocumentFormat.OpenXml.Drawing.RgbColorModelHex color2Hex(OfficeThemeColorModel color)
        {
            return new DocumentFormat.OpenXml.Drawing.RgbColorModelHex { Val = color.ToHexString() };
        }

        #endregion
    }
}
