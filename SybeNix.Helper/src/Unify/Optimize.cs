/*
 * Inspects and rewrites the active PowerPoint presentation so that its fonts, paragraph spacing
 * and colors follow its theme. The constructor captures the reference values: the theme colors are
 * saved to a temporary XML file and read into a twelve-entry list, and the major theme fonts are
 * read. Each Check method walks the slides, collects text shapes, table cells or off-theme color
 * formats, and returns per-slide SlideObject results, optionally with exported PNG previews,
 * stopping between slides when QuitCheck is set. Each Optimize method applies the target font,
 * spacing or theme color to the chosen slides and stores a score rounded up. Color matching goes
 * through GetThemeSame, which maps an RGB value to the nearest theme slot by a 1-based index.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Helper.Format;
using SybeNix.Module;
using SybeNix.Module.Enum;
using SybeNix.Module.Format;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Font = Microsoft.Office.Interop.PowerPoint.Font;
using FillFormat = SybeNix.Module.Format.FillFormat;
using LineFormat = SybeNix.Module.Format.LineFormat;
using ColorMine.ColorSpaces;
using ColorMine.ColorSpaces.Comparisons;


namespace SybeNix.Helper.Unify
{
    /// <summary>
    /// Holds one PowerPoint Application together with the reference theme values gathered at
    /// construction. Most methods that touch slides first check that a presentation is open, and
    /// otherwise do nothing.
    /// </summary>
    public class Optimize
    {
        /// <summary>
        /// Switches read by ColorFormatModelList. BText, BShadow and BThreeD decide whether text,
        /// shadow and 3-D contour colors are collected. The constructor turns all five switches on.
        /// </summary>
        private UnifyColorModel m_unifyColorPara;

        /// <summary>
        /// Folder for the slide and preview PNGs. It ends with a backslash because file names are
        /// appended by plain string concatenation, as in m_path + "font" + guid + id + ".png".
        /// </summary>
        public string m_path;

        /// <summary>
        /// Uses the TEMP environment variable when it is set, and otherwise the framework temp
        /// path. The theme XML files and both working folders sit under it.
        /// </summary>
        public readonly string TempPath = System.Environment.GetEnvironmentVariable("TEMP") ?? Path.GetTempPath();
        /// <summary>
        /// Automation object for the running PowerPoint. It is set once in the constructor and used
        /// for every access to a presentation.
        /// </summary>
        private Application m_app = null;

        /// <summary>
        /// When true, the Check methods export slide PNGs, and CheckPressentationColor also builds
        /// a recolored copy for an after-image. When false, only the counts and slide identifiers
        /// are filled in.
        /// </summary>
        public bool Enable { get; set; }

        /// <summary>
        /// Polled at the start of each slide iteration in the three Check methods, so a long check
        /// can be stopped from outside between slides.
        /// </summary>
        public bool QuitCheck { get; set; } = false;

        /// <summary>
        /// Target fonts: ThemeFont is the East Asian name and EnThemeFont the Latin one. The
        /// constructor fills them from the theme, and SetThemeFont, FontApply and DealShape read
        /// them.
        /// </summary>
        public TextFont _TextFont { get; set; }

        /// <summary>
        /// Target paragraph spacing. ApplyGaragraph writes it to shapes, and DealShape copies it
        /// into each per-shape result. The constructor creates it with TextGaragraph's own
        /// defaults.
        /// </summary>
        public TextGaragraph _TextGaragraph { get; set; }

        private List<ColorInfoModel> colorInfoList = new List<ColorInfoModel>();

        /// <summary>
        /// 主题颜色结果
        /// </summary>
        private List<int> m_themeColors;

        /// <summary>
        /// 文件主题颜色保存目录
        /// </summary>
        public string m_tempFile;

        /// <summary>
        /// 文件中主题颜色xml
        /// </summary>
        public string ColorPath { get; set; }

        /// <summary>
        /// 优化字体数量
        /// </summary>
        public int OptimizeFontScore { get; set; }

        /// <summary>
        /// 优化段落数量
        /// </summary>
        public int OptimizeGaragraphScore { get; set; }

        /// <summary>
        /// 优化色彩数量
        /// </summary>
        public int OptimizeColorScore { get; set; }
        /// <summary>
        /// 主题文件
        /// </summary>
        public string m_themePath;

        /// <summary>
        /// ppt 页数
        /// </summary>
        public int SlideCount { get; set; }

        /// <summary>
        /// Creates the working folders and captures the theme colors, then reads the major theme
        /// fonts when a presentation is open.
        /// </summary>
        internal Optimize(Application app)
        {
            m_app = app;
            //建立相应文件夹
            m_path = Path.Combine(TempPath, @"SybeNix\optimizethumb\");
            // Holds the temporary presentation copy made by CheckPressentationColor.
            m_tempFile = Path.Combine(TempPath, @"SybeNix\TempFile\");
            // Both folders are created up front because slide export and SaveCopyAs later write
            // into them without checking that they exist.
            if (!Directory.Exists(m_path))
            {
                Directory.CreateDirectory(m_path);
            }
            if (!Directory.Exists(m_tempFile))
            {
                Directory.CreateDirectory(m_tempFile);
            }
            m_unifyColorPara = new UnifyColorModel();
            m_unifyColorPara.BFill = true;
            m_unifyColorPara.BLine = true;
            m_unifyColorPara.BShadow = true;
            m_unifyColorPara.BText = true;
            m_unifyColorPara.BThreeD = true;
            // A failure while saving or reading the theme colors is only logged and leaves
            // m_themeColors unassigned. The font setup below still runs.
            try
            {
                //获取当前主题颜色
                if (string.IsNullOrEmpty(ColorPath))
                {
                    string colorXml = "";
                    GetThemeColorXml(ref colorXml);
                    ColorPath = colorXml;
                    // Must follow GetThemeColorXml, because it reads the file whose path was just
                    // stored in ColorPath.
                    GetThemeColors();
                }
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "Optimize GetTheme is Falid!");
            }
            // Font setup needs an open presentation. Without one, the constructor finishes with
            // SlideCount at 0 and _TextFont and _TextGaragraph still null.
            if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
            {
                // Only the major (heading) font scheme is read here. SetThemeFont later writes the
                // same two names into both the major and minor schemes.
                ThemeFontScheme themeFont = m_app.ActivePresentation.SlideMaster.Theme.ThemeFontScheme;
                ThemeFonts themes = themeFont.MajorFont;
                // Matches runs of characters in the CJK ideograph range 一 to 龥. A font name
                // containing any such character is taken as the East Asian font.
                Regex regex = new Regex("[一-龥]+");
                if (m_app.ActivePresentation != null)
                    SlideCount = m_app.ActivePresentation.Slides.Count;
                _TextFont = new TextFont();
                // Every entry is visited in order, and a later matching name overwrites an earlier
                // one. The last CJK name becomes ThemeFont and the last non-empty other name
                // becomes EnThemeFont. Entries "Sans" and "中文" give EnThemeFont "Sans" and
                // ThemeFont "中文".
                foreach (ThemeFont item in themes)
                {
                    if (regex.IsMatch(item.Name))
                        _TextFont.ThemeFont = item.Name;
                    else
                    {
                        if (string.IsNullOrEmpty(item.Name))
                            continue;
                        else
                        {
                            _TextFont.EnThemeFont = item.Name;
                        }
                    }
                }
                // When no entry contains CJK characters, the Latin name also serves as the East
                // Asian target, so both targets hold the same font.
                if (string.IsNullOrEmpty(_TextFont.ThemeFont))
                    _TextFont.ThemeFont = _TextFont.EnThemeFont;
                _TextGaragraph = new TextGaragraph();
                return;
            }
        }

        /// <summary>
        /// 返回属性名
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="expr"></param>
        /// <returns></returns>
        public static string GetPropertyName<T>(Expression<Func<T, string>> expr)
        {
            // Works only for a lambda whose body is a direct member access. x => x.Name yields
            // "Name", while x => x.Name + "" has a binary body and the cast throws
            // InvalidCastException.
            string propertyName = ((MemberExpression)expr.Body).Member.Name;
            return propertyName;
        }
        /// <summary>
        /// 取当前主题颜色方案
        /// </summary>
        /// <returns></returns>
        internal void GetThemeColorXml(ref string xml)
        {
            // Nothing is written when no presentation is open. The ref argument then keeps its
            // incoming value.
            if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
            {
                Presentation app = m_app.ActivePresentation;
                //当前主题颜色
                try
                {

                    Microsoft.Office.Interop.PowerPoint.Master themeMaster;
                    // If reading SlideMaster throws, the presentation is treated as having no
                    // master instead of the whole method failing.
                    try
                    {
                        themeMaster = app.SlideMaster;
                    }
                    catch (Exception ex)
                    {
                        themeMaster = null;
                    }
                    //判断是否包含母版
                    if (themeMaster != null)
                    {
                        if (themeMaster.Theme != null)
                        {
                            Microsoft.Office.Core.ThemeColorScheme themeColor = themeMaster.Theme.ThemeColorScheme;
                            // The file name in TempPath is fixed, so each call overwrites the
                            // previous export. Both the ref argument and ColorPath receive the
                            // path.
                            xml = Path.Combine(TempPath, "Themecolor.xml");
                            this.ColorPath = xml;
                            themeColor.Save(xml);
                        }

                    }
                }
                catch (Exception ex)
                {
                    LoggerCommon.Instance.Error(ex, "GetThemeColorXml");
                }
            }
        }

        /// <summary>
        /// Writes the target fonts into the active theme's font scheme and strips its per-script
        /// entries through an XML round-trip. It then loads the result into the master of every
        /// design.
        /// </summary>
        internal void SetThemeFont()
        {
            if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
            {
                string savePath = Path.Combine(TempPath, "officeFont.xml");
                ThemeFontScheme themeFont = m_app.ActivePresentation.SlideMaster.Theme.ThemeFontScheme;
                // An empty name leaves that script's font as it is. When a name is given, the
                // major and minor schemes both receive the same face.
                if (this._TextFont.ThemeFont != "")
                {
                    themeFont.MajorFont.Item(MsoFontLanguageIndex.msoThemeEastAsian).Name = this._TextFont.ThemeFont;
                    themeFont.MinorFont.Item(MsoFontLanguageIndex.msoThemeEastAsian).Name = this._TextFont.ThemeFont;
                }
                if (this._TextFont.EnThemeFont != "")
                {
                    themeFont.MajorFont.Item(MsoFontLanguageIndex.msoThemeLatin).Name = this._TextFont.EnThemeFont;
                    themeFont.MinorFont.Item(MsoFontLanguageIndex.msoThemeLatin).Name = this._TextFont.EnThemeFont;
                }
                // The complex-script face is always blanked in both schemes.
                themeFont.MajorFont.Item(MsoFontLanguageIndex.msoThemeComplexScript).Name = "";
                themeFont.MinorFont.Item(MsoFontLanguageIndex.msoThemeComplexScript).Name = "";
                // The scheme is saved so that its XML can be edited. ThemeFontScheme is then
                // reloaded from the edited file.
                themeFont.Save(savePath);
                //清除复杂脚本
                XmlDocument xml = new XmlDocument();
                // Setting XmlResolver to null stops the loader from resolving external DTDs or
                // entities while it reads the saved file.
                xml.XmlResolver = null;
                xml.Load(savePath);
                XmlNamespaceManager xmlnsManager = new XmlNamespaceManager(xml.NameTable);
                xmlnsManager.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // DrawingML font schemes list per-script overrides as a:font elements next to
                // a:latin, a:ea and a:cs. Removing every a:font leaves only those three, which
                // were set above.
                XmlNodeList fontlist = xml.SelectNodes("//a:font", xmlnsManager);
                if (fontlist != null)
                {
                    // Walks backwards so that the removals don't shift the indexes still to be
                    // visited.
                    for (int i = fontlist.Count - 1; i >= 0; i--)
                    {
                        XmlNode fontNode = fontlist[i].ParentNode;
                        if (fontNode != null)
                        {
                            fontNode.RemoveChild(fontlist[i]);
                        }
                    }
                }
                xml.Save(savePath);
                // Every design gets the edited scheme, not only the active master, so slides on
                // other masters change too.
                foreach (Design design in m_app.ActivePresentation.Designs.OfType<Design>())
                {
                    design.SlideMaster.Theme.ThemeFontScheme.Load(savePath);
                }
                // A failed deletion is only logged. The next call writes to the same file name
                // anyway.
                try
                {
                    File.Delete(savePath);
                }
                catch (Exception ex)
                {
                    LoggerCommon.Instance.Error(ex, "文件删除失败");
                }
            }
        }

        /// <summary>
        /// Replaces the theme colors with the scheme in xmlPath, then snaps each literal RGB color
        /// on the listed slides to the nearest theme slot. The values in slideId are matched
        /// against SlideIndex (the slide's position), not SlideID.
        /// </summary>
        internal void OptimizeColors(List<int> slideId, string xmlPath)
        {
            if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
            {
                try
                {
                    Presentation pre = m_app.ActivePresentation;
                    string filePath = pre.Name;
                    Slides slide = pre.Slides;
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    SlideRange slideRange = slide.Range(Type.Missing);
                    IEnumerable<Slide> slideItem = slideRange.OfType<Slide>();
                    //获得数据
                    OfficeColorSchemeModel colorScheme = OfficeColorSchemeModel.FromFilePath(xmlPath);
                    //主题颜色方案
                    ThemeColorScheme themeColor = m_app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
                    // Slide recoloring below matches colors against m_themeColors as loaded by
                    // GetThemeColors. The scheme applied here decides what each theme slot looks
                    // like afterwards.
                    colorScheme.Apply(themeColor);
                    foreach (Slide sl in slideItem)
                    {
                        if (slideId.Contains(sl.SlideIndex))
                        {
                            this.SlideOptimizeColor(sl);
                        }
                    }
                    // The score ranges from 13 to 28: a base of 13 plus 15 points scaled by the
                    // share of listed slides. With 10 slides and 3 listed, 0.3 * 15 + 13 = 17.5.
                    // The list length is used as is, so duplicates or indexes past the last slide
                    // still add to it.
                    float allScore = ((float)slideId.Count / (float)slideItem.Count()) * 15 + 13;
                    // Rounds up. Convert.ToInt32 rounds to the nearest integer with ties to even,
                    // and one is added whenever that rounding went down. 17.5 → 18 stays 18, 15.14
                    // → 15 becomes 16, and 16.5 → 16 becomes 17. With no slides the ratio is
                    // infinite or NaN, the conversion throws, and the catch sets 0.
                    OptimizeColorScore = (allScore - Convert.ToInt32(allScore)) > 0 ? Convert.ToInt32(allScore) + 1 : Convert.ToInt32(allScore);
                }
                catch (Exception ex)
                {
                    OptimizeColorScore = 0;
                    LoggerCommon.Instance.Error(ex, "SetColor Is Fail!");
                }
            }
        }

        /// <summary>
        /// Keys of dicList choose which slides are rewritten, by slide index. The lengths of the
        /// lists only feed the score.
        /// </summary>
        internal void OptimizeFont(Dictionary<int, List<int>> dicList)
        {
            if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
            {
                try
                {
                    Presentation pre = m_app.ActivePresentation;
                    string filePath = pre.Name;
                    Slides slide = pre.Slides;
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    SlideRange slideRange = slide.Range(Type.Missing);
                    IEnumerable<Slide> slideItem = slideRange.OfType<Slide>();
                    //优化总页数
                    int allPage = slideItem.Count();
                    //优化字体成功的页数
                    int pFont = dicList.Count();
                    int allShape = 0;
                    int allFontFrame = 0;
                    //优化主题字体
                    SetThemeFont();
                    foreach (Slide sl in slideItem)
                    {
                        Dictionary<string, Shape> dicShape = new Dictionary<string, Shape>();
                        if (dicList.ContainsKey(sl.SlideIndex))
                        {
                            // Collects text boxes, WordArt, text placeholders and table cells,
                            // then forces the target fonts onto all of them.
                            this.DealSlideFont(sl, ref dicShape);
                            this.FontApply(dicShape, dicList[sl.SlideIndex]);
                            // The denominator counts top-level shapes on the slide, while the
                            // numerator adds the listed entry counts. The ratio can therefore
                            // exceed 1 when the lists are longer than the shape count.
                            allShape += sl.Shapes.Count;
                            allFontFrame += dicList[sl.SlideIndex].Count();
                        }
                    }
                    float allScore = 0;
                    if (allPage > 0)
                    {
                        // Gives up to 15 points for the share of slides plus the entry/shape ratio
                        // times 13. For 10 slides with 4 listed, the first part is 6. With 20
                        // shapes on those slides and 10 entries, the second part is 6.5. The total
                        // of 12.5 rounds up to 13.
                        allScore = (float)pFont / (float)allPage * 15;
                    }
                    if (allShape > 0)
                    {
                        allScore = (float)allFontFrame / (float)allShape * 13 + allScore;
                    }
                    OptimizeFontScore = (allScore - Convert.ToInt32(allScore)) > 0 ? Convert.ToInt32(allScore) + 1 : Convert.ToInt32(allScore);
                }
                catch (Exception ex)
                {
                    // Any failure, including a COM error after some slides were already changed,
                    // resets the score to 0 without logging.
                    OptimizeFontScore = 0;
                }
            }
        }

        /// <summary>
        /// Applies the _TextGaragraph spacing to text boxes and table cells on the listed slide
        /// indexes. It scores up to 28 points by the share of listed slides.
        /// </summary>
        internal void OptimizeGaragraph(List<int> slide)
        {
            if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
            {
                try
                {
                    Presentation pre = m_app.ActivePresentation;
                    string filePath = pre.Name;
                    Slides slides = pre.Slides;
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    SlideRange slideRange = slides.Range(Type.Missing);
                    IEnumerable<Slide> slideItem = slideRange.OfType<Slide>();
                    //页数
                    int allPage = slideItem.Count();
                    //优化段落页数
                    int pGaragraph = slide.Count;
                    int allShape = 0;
                    foreach (Slide sl in slideItem)
                    {
                        if (slide.Contains(sl.SlideIndex))
                        {
                            Dictionary<string, Shape> dicShape = new Dictionary<string, Shape>();
                            this.DealSlideGaragraph(sl, ref dicShape);
                            allShape += dicShape.Count;
                            this.ApplyGaragraph(dicShape, _TextGaragraph);
                        }
                    }
                    // 3 of 8 slides gives 10.5, rounded up to 11, and listing all slides gives 28.
                    // With zero slides the division is not finite, the conversion throws into the
                    // catch, and the score is 0.
                    float allScore = (float)pGaragraph / (float)allPage * 28;
                    OptimizeGaragraphScore = (allScore - Convert.ToInt32(allScore)) > 0 ? Convert.ToInt32(allScore) + 1 : Convert.ToInt32(allScore);
                }
                catch (Exception ex)
                {
                    OptimizeGaragraphScore = 0;
                }
            }
        }

        internal List<string> GetFontsName()
        {
            List<string> lstFontName = new List<string>();
            // Lists the font families installed on the machine through System.Drawing, skipping
            // empty names. The presentation is not consulted.
            lstFontName.AddRange(FontFamily.Families.Select(x => x.Name).Where(x => x.Length > 0));
            return lstFontName;
        }
        #region 优化结果集
        /// <summary>
        /// Builds one SlideObject per slide that has font findings, grouping the fonts used by each
        /// text shape or table. The ref list is replaced after every slide, so a QuitCheck stop
        /// leaves the caller with the slides handled so far. Any exception is swallowed and the
        /// last assigned list remains.
        /// </summary>
        internal void CheckPressentationFont(ref List<SlideObject> slideObjects)
        {
            if (m_app != null)
            {
                if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
                {
                    try
                    {
                        Presentation pre = m_app.ActivePresentation;
                        Slides slide = pre.Slides;
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        SlideRange slideRange = slide.Range(Type.Missing);
                        IEnumerable<Slide> slideItem = slideRange.OfType<Slide>();
                        StringBuilder sbr = new StringBuilder();
                        Dictionary<string, string> dicShapeFont = new Dictionary<string, string>();
                        List<SlideObject> slidObjectList = new List<SlideObject>();
                        foreach (Slide sl in slideItem)
                        {
                            if (QuitCheck)
                            {
                                break;
                            }
                            SlideObject slideObject = new SlideObject();
                            Dictionary<string, Shape> dicShape = new Dictionary<string, Shape>();
                            StringBuilder sb = new StringBuilder();
                            // Uses the same collection as OptimizeFont, so the check and the fix
                            // cover the same shapes.
                            this.DealSlideFont(sl, ref dicShape);
                            slideObject.ShapeFontCount = dicShape.Count;
                            slideObject.ShapeGaragraphCount = dicShape.Count;
                            Dictionary<string, string> dicShapeFonts = new Dictionary<string, string>();
                            // sb receives a summary such as "Font-2,Garagraph-1,". dicShapeFonts
                            // maps shape keys to font lists such as "A,B,".
                            DealData(dicShape, _TextFont, _TextGaragraph, ref sb, ref dicShapeFonts);
                            foreach (KeyValuePair<string, string> kv in dicShapeFonts)
                            {
                                // Table keys look like msoTable-7-2-3, where element 1 is the
                                // table shape's Id. All cells of one table therefore merge under
                                // "表格,7", with their font lists appended one after another.
                                if (kv.Key.Contains("msoTable"))
                                {
                                    string name = kv.Key;
                                    string[] arrString = name.Split(new char[] { '-' });
                                    if (arrString.Count() > 1)
                                    {
                                        if (!slideObject.dicTypeFonts.ContainsKey("表格," + arrString[1]))
                                        {
                                            slideObject.dicTypeFonts.Add("表格," + arrString[1], kv.Value);
                                        }
                                        else
                                        {
                                            string nameValue = slideObject.dicTypeFonts["表格," + arrString[1]];
                                            slideObject.dicTypeFonts["表格," + arrString[1]] = nameValue + kv.Value;
                                        }
                                    }
                                }
                                // Text box keys look like msoTextBox-12 and become "文本,12".
                                // Placeholders and WordArt use the same prefix, so they are
                                // grouped here too.
                                if (kv.Key.Contains("msoTextBox"))
                                {
                                    string name = kv.Key;
                                    string[] arrString = name.Split(new char[] { '-' });
                                    if (arrString.Count() > 1)
                                    {
                                        if (!slideObject.dicTypeFonts.ContainsKey("文本," + arrString[1]))
                                        {
                                            slideObject.dicTypeFonts.Add("文本," + arrString[1], kv.Value);
                                        }
                                        else
                                        {
                                            string nameValue = slideObject.dicTypeFonts["文本," + arrString[1]];
                                            slideObject.dicTypeFonts["文本," + arrString[1]] = nameValue + kv.Value;
                                        }
                                    }
                                }
                            }
                            // There are font findings only when DealData appended a Font-n entry.
                            if (sb.ToString().Contains("Font"))
                            {
                                if (this.Enable)
                                {
                                    // Each file name combines a prefix, a fresh GUID and the
                                    // SlideID, so repeated checks never overwrite earlier images.
                                    string imagePath = m_path + "font" + Guid.NewGuid().ToString() + sl.SlideID + ".png";
                                    sl.Export(imagePath, ".png");
                                    slideObject.FontImagePath = imagePath;
                                }

                                // DealData appends the Font entry before any Garagraph entry. The
                                // first comma field is therefore "Font-n", and element 1 after
                                // splitting on '-' is n.
                                string valueStr = sb.ToString().Split(new char[] { ',' })[0];
                                slideObject.FontCount = valueStr.Split(new char[] { '-' })[1];
                                slideObject.SlideId = sl.SlideID.ToString();
                                slideObject.Index = sl.SlideIndex.ToString();
                                slideObject.Number = sl.SlideNumber.ToString();
                            }
                            // Count, ShapeFontCount and ShapeGaragraphCount all carry the number
                            // of collected text shapes and cells, whether or not the slide has
                            // findings.
                            slideObject.Count = dicShape.Count;
                            // The identifiers are set only inside the Font branch, so slides
                            // without font findings are left out of the result.
                            if ((!string.IsNullOrEmpty(slideObject.SlideId) || !string.IsNullOrEmpty(slideObject.Index)) || !string.IsNullOrEmpty(slideObject.Number))
                            {
                                slidObjectList.Add(slideObject);
                            }
                            slideObjects = slidObjectList;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// 检查段落结果集
        /// </summary>
        /// <param name="slideObjects"></param>
        public void CheckPressentationGaragraph(ref List<SlideObject> slideObjects)
        {
            // A QuitCheck stop returns before slideObjects is assigned, so the caller's list stays
            // as it was. The same holds when an exception is swallowed.
            if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
            {
                try
                {
                    Presentation pre = m_app.ActivePresentation;
                    Slides slide = pre.Slides;
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    SlideRange slideRange = slide.Range(Type.Missing);
                    IEnumerable<Slide> slideItem = slideRange.OfType<Slide>();
                    StringBuilder sbr = new StringBuilder();
                    Dictionary<string, string> dicShapeFont = new Dictionary<string, string>();
                    List<SlideObject> slidObjectList = new List<SlideObject>();
                    foreach (Slide sl in slideItem)
                    {
                        if (QuitCheck)
                        {
                            return;
                        }
                        SlideObject slideObject = new SlideObject();
                        Dictionary<string, Shape> dicShape = new Dictionary<string, Shape>();
                        StringBuilder sb = new StringBuilder();
                        // Gathers only text boxes and table cells. Unlike the font check, it skips
                        // placeholders and WordArt.
                        this.DealSlideGaragraph(sl, ref dicShape);
                        slideObject.ShapeFontCount = dicShape.Count;
                        slideObject.ShapeGaragraphCount = dicShape.Count;
                        Dictionary<string, string> dicShapeFonts = new Dictionary<string, string>();
                        DealData(dicShape, _TextFont, _TextGaragraph, ref sb, ref dicShapeFonts);
                        if (sb.ToString().Contains("Garagraph"))
                        {
                            if (this.Enable)
                            {
                                string imagePath = m_path + "garagraph" + Guid.NewGuid().ToString() + sl.SlideID + ".png";
                                sl.Export(imagePath, ".png");
                                slideObject.GaragraphImagePath = imagePath;
                            }
                            // Takes the count from the Garagraph field. "Font-3,Garagraph-2,"
                            // splits into three parts (the last one empty), so xb[1] gives 2.
                            // "Garagraph-2," splits into two parts, so xb[0] gives 2.
                            string[] xb = sb.ToString().Split(new char[] { ',' });
                            if (xb.Count() > 2)
                            {
                                slideObject.GaragraphCount = xb[1].Split(new char[] { '-' })[1];
                            }
                            else
                            {
                                slideObject.GaragraphCount = xb[0].Split(new char[] { '-' })[1];
                            }
                            slideObject.SlideId = sl.SlideID.ToString();
                            slideObject.Index = sl.SlideIndex.ToString();
                            slideObject.Number = sl.SlideNumber.ToString();
                        }
                        if ((!string.IsNullOrEmpty(slideObject.SlideId) || !string.IsNullOrEmpty(slideObject.Index)) || !string.IsNullOrEmpty(slideObject.Number))
                        {
                            slidObjectList.Add(slideObject);
                        }
                    }
                    slideObjects = slidObjectList;
                }
                catch (Exception ex)
                {
                }
            }
        }
        /// <summary>
        /// 检查颜色
        /// </summary>
        /// <param name="slideObjects">幻灯片中的容器</param>
        internal void CheckPressentationColor(ref List<SlideObject> slideObjects)
        {
            // Lists the slides that contain off-theme colors. With Enable set, it also renders a
            // before image and an after image taken from a recolored copy, leaving the open
            // presentation itself unchanged.
            if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
            {
                try
                {
                    Presentation pre = m_app.ActivePresentation;
                    // The copy gets a GUID name in m_tempFile so that repeated checks don't
                    // collide. It is closed and deleted after the loop.
                    string copyFilePath = m_tempFile + Guid.NewGuid() + "colorcopy.ppt";
                    Presentation copyfile = null;
                    if (this.Enable)
                    {
                        m_app.ActivePresentation.SaveCopyAs(copyFilePath, PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoFalse);
                        // Opened with ReadOnly, Untitled and WithWindow all false, so it stays out
                        // of view while its slides are recolored and exported.
                        copyfile = m_app.Presentations.Open(copyFilePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                    }
                    Slides slides = pre.Slides;
                    SlideRange slideRange = slides.Range(Type.Missing);
                    IEnumerable<Slide> slideItems = slideRange.OfType<Slide>();
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    List<SlideObject> slidObjectList = new List<SlideObject>();
                    bool quit = false;
                    foreach (Slide slide in slideItems)
                    {
                        if (QuitCheck)
                        {
                            quit = true;
                            break;
                        }
                        SlideObject slideobj = new SlideObject();
                        Dictionary<string, List<string>> dicShape = new Dictionary<string, List<string>>();
                        // Adds at most one entry, keyed by this slide's SlideID, holding the names
                        // of shapes with off-theme colors.
                        this.DealSlideColor(slide, ref dicShape);
                        if (dicShape.Count > 0)
                        {
                            if (this.Enable)
                            {
                                string imagePath = m_path + "color" + Guid.NewGuid() + slide.SlideID.ToString() + ".png";
                                slide.Export(imagePath, ".png");
                                string newImagePath = m_path + "newcolor" + Guid.NewGuid() + slide.SlideID.ToString() + ".png";

                                try
                                {
                                    SlideRange copySlides = copyfile.Slides.Range(Type.Missing);
                                    IEnumerable<Slide> copySlideItems = copySlides.OfType<Slide>();
                                    // Slides are matched by SlideID between the original and the
                                    // copy. If none matches, copySlide is null, the next call
                                    // throws, the error is logged, and no after-image is recorded.
                                    Slide copySlide = copySlideItems.Where(x => x.SlideID == slide.SlideID).FirstOrDefault();

                                    SlideOptimizeColor(copySlide);
                                    copySlide.Export(newImagePath, ".png");
                                }
                                catch (Exception ex_)
                                {
                                    LoggerCommon.Instance.Error(ex_, "fail export image");
                                }

                                // The after-image path is set only when the export actually
                                // produced the file.
                                if (File.Exists(newImagePath)) slideobj.NewColorImagePath = newImagePath;
                                slideobj.ColorImagePath = imagePath;
                            }
                            // ColorCount is the number of distinct offending shape names.
                            // ShapeColorCount is the dictionary size, which is 1 whenever this
                            // branch runs.
                            slideobj.ColorCount = dicShape[slide.SlideID.ToString()].Count;
                            slideobj.SlideId = slide.SlideID.ToString();
                            slideobj.Index = slide.SlideIndex.ToString();
                            slideobj.Number = slide.SlideNumber.ToString();
                            slideobj.ShapeColorCount = dicShape.Count;
                        }
                        if ((!string.IsNullOrEmpty(slideobj.SlideId) || !string.IsNullOrEmpty(slideobj.Index)) || !string.IsNullOrEmpty(slideobj.Number))
                        {
                            slidObjectList.Add(slideobj);
                        }
                    }
                    // A QuitCheck stop keeps the caller's previous list, but the copy is still
                    // closed and deleted below.
                    if (!quit)
                    {
                        slideObjects = slidObjectList;
                    }
                    if (copyfile != null)
                    {
                        try
                        {
                            copyfile.Close();
                            if (File.Exists(copyFilePath))
                            {
                                File.Delete(copyFilePath);
                            }
                        }
                        catch (Exception ex)
                        {
                            LoggerCommon.Instance.Error(ex, "Close File Fail!");
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Failures in the copy or the loop end here, so the caller's list may be left
                    // unchanged and a copy may stay open.
                    LoggerCommon.Instance.Error(ex, "Check File Fail!");
                }
            }
        }
        /// <summary>
        /// Renders the six accent colors of the active theme into a new PNG in m_path and returns
        /// its path. With no presentation open, the ref argument is left unchanged.
        /// </summary>
        public void GetThemeColorImage(ref string themeColorImagePath)
        {
            if (m_app.Presentations.Count > 0 && m_app.ActivePresentation != null)
            {
                themeColorImagePath = Path.Combine(m_path, "themecolor" + Guid.NewGuid() + ".png");
                ThemeColorScheme themeColor = m_app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
                this.ThemeColorToPic(themeColor, themeColorImagePath);
            }
        }

        /// <summary>
        /// 读取主题颜色
        /// </summary>
        public void GetThemeColors()
        {
            // Reads the XML at ColorPath and stores its twelve colors in a fixed order: dark 1,
            // light 1, dark 2, light 2, accents 1–6, hyperlink, followed hyperlink. The order
            // matters because list position + 1 is written as an MsoThemeColorSchemeIndex value in
            // SetThemeColor (msoThemeDark1 = 1 through msoThemeFollowedHyperlink = 12).
            OfficeColorSchemeModel colorScheme = OfficeColorSchemeModel.FromFilePath(ColorPath);
            List<int> themeColors = new List<int>();
            themeColors.Add(((OfficeColorModel)colorScheme.msoThemeDark1).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.msoThemeLight1).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.msoThemeDark2).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.msoThemeLight2).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.Accent1Color).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.Accent2Color).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.Accent3Color).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.Accent4Color).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.Accent5Color).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.Accent6Color).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.HyperlinkColor).ToRgbLong());
            themeColors.Add(((OfficeColorModel)colorScheme.FollowedHyperlinkColor).ToRgbLong());
            // Assigned only after all twelve reads succeed, so a failure leaves the previous list
            // in place.
            m_themeColors = themeColors;
        }
        #endregion
        #region 私有方法
        /// <summary>
        /// 查找单页中与主题颜色不一致的形状
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="dic"></param>
        private void DealSlideColor(Slide slide, ref Dictionary<string, List<string>> dic)
        {
            // Any failure drops the whole slide's result silently. dic.Add is the last step, so
            // the dictionary either gets a complete entry or stays unchanged.
            try
            {
                List<ShapeModel> allShapes = new List<ShapeModel>();
                List<ColorFormatModel> allColorFormatModels = new List<ColorFormatModel>();
                // Each top-level shape is wrapped with the slide, its index and the slide's name.
                // ColorFormatModels then expands group members.
                allShapes.AddRange(slide.Shapes.OfType<Shape>().Select(x => new ShapeModel(x, slide, slide.SlideIndex, slide.Name)));
                allColorFormatModels = allShapes.SelectMany(ColorFormatModels).ToList();
                List<string> shapeNames = new List<string>();
                DealColor(allColorFormatModels, ref shapeNames);
                if (shapeNames.Count > 0)
                {
                    dic.Add(slide.SlideID.ToString(), shapeNames);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns true when a color is off-theme. It finds the nearest theme slot with the CIE76
        /// distance, then measures the CIEDE2000 distance to that slot. m_themeColors must be
        /// loaded and non-empty; otherwise index stays 0 and the lookup at -1 throws.
        /// </summary>
        private bool CheckColor(int nColorValue)
        {
            int index = 0;
            GetThemeSame(nColorValue, ref index);
            // GetThemeSame returns a 1-based slot number, hence the -1.
            int themeColor = m_themeColors[index - 1];
            // Both values hold red in the low byte, which Color.FromArgb reads as blue, so R and B
            // are swapped back before comparing.
            Color color = Color.FromArgb(nColorValue);
            Rgb rgb = new Rgb() { B = color.R, R = color.B, G = color.G };
            Color color1 = Color.FromArgb(themeColor);
            Rgb rgb1 = new Rgb();
            rgb1.R = color1.B;
            rgb1.G = color1.G;
            rgb1.B = color1.R;
            // Only the slot picked by CIE76 is measured, even if a different slot would be closer
            // under CIEDE2000.
            double compared = rgb1.Compare(rgb, new CieDe2000Comparison());
            //色差大于15视为不同颜色
            if (compared > 15)
                return true;
            return false;
        }

        /// <summary>
        /// 去除不重要的颜色色彩值
        /// </summary>
        /// <param name="colorFormats"></param>
        /// <param name="lst"></param>
        private void DealColor(List<ColorFormatModel> colorFormats, ref List<string> lst)
        {
            //获得处理颜色数据的合集
            //处理颜色类型相同的项
            List<ColorItemModel> collectColor = new List<ColorItemModel>();
            // Step one keeps only formats whose color is a literal RGB value, since scheme colors
            // already follow the theme. Duplicates are dropped through List.Contains, which
            // compares items with ColorItemModel's Equals.
            foreach (ColorFormatModel item in colorFormats)
            {
                ColorItemModel data = new ColorItemModel();
                data.StrName = item.ShapeModel.InstanceName;
                data.StrParentName = item.ShapeModel.ParentName;
                data.ColorKindType = item.ClrKind;
                data.IntSlideIndex = item.ShapeModel.SlideIndex;
                if (item.ColorFormat.Type != MsoColorType.msoColorTypeScheme)
                {
                    data.IntColorValue = item.ColorFormat.Rgb;
                    if (!collectColor.Contains(data)) collectColor.Add(data);
                }
            }
            if (collectColor.Count > 0)
            {
                Dictionary<string, string> dicCollect = new Dictionary<string, string>();
                List<SlideColorModel> sideObjects = new List<SlideColorModel>();
                string colorString = "";
                // Step two keeps the colors that CheckColor marks off-theme. They are keyed by
                // kind, value, slide index, name and parent name, so repeats collapse into one
                // entry.
                foreach (ColorItemModel color in collectColor)
                {
                    if (this.CheckColor(color.IntColorValue))
                    {
                        colorString = color.ColorKindType + "," + color.IntColorValue + "," + color.IntSlideIndex + "," + color.StrName + "," + color.StrParentName;
                        if (!dicCollect.ContainsKey(colorString))
                        {
                            dicCollect.Add(colorString, color.IntColorValue.ToString());
                        }
                    }
                }
                foreach (KeyValuePair<string, string> kv in dicCollect)
                {
                    SlideColorModel slideObject = new SlideColorModel();
                    // Splitting the key back into fields relies on none of the five fields
                    // containing a comma.
                    string[] vs = kv.Key.Split(new char[] { ',' });
                    slideObject.ColorKindType = vs[0];
                    slideObject.SlideIndex = int.Parse(vs[2]);
                    slideObject.ShapeName = vs[3];
                    slideObject.SlideName = vs[4];
                    slideObject.ColorValue = int.Parse(kv.Value);
                    sideObjects.Add(slideObject);
                }
                // Step three reports each offending shape name once, appending to whatever lst
                // already holds.
                foreach (SlideColorModel obj in sideObjects)
                {
                    if (!lst.Contains(obj.ShapeName))
                    {
                        lst.Add(obj.ShapeName);
                    }
                }


            }
        }

        /// <summary>
        /// 将单张幻灯片的颜色替换为最近的主题颜色
        /// </summary>
        /// <param name="slide"></param>
        private void SlideOptimizeColor(Slide slide)
        {
            // If gathering the formats throws, the error is logged and no color on the slide
            // changes. Otherwise each format is handled in its own try, so one failing color
            // doesn't stop the rest.
            List<ShapeModel> allShapes = new List<ShapeModel>();
            List<ColorFormatModel> allColorFormatModels = new List<ColorFormatModel>();
            allShapes.AddRange(slide.Shapes.OfType<Shape>().Select(x => new ShapeModel(x, slide, slide.SlideIndex, slide.Name)));
            try
            {
                allColorFormatModels = allShapes.SelectMany(ColorFormatModels).ToList();
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "Fail Color Optimization!");
            }
            foreach (ColorFormatModel colorFormatModel in allColorFormatModels)
            {
                try
                {
                    // Scheme-based colors are left as they are; only literal RGB colors are
                    // snapped to the theme.
                    if (colorFormatModel.ColorFormat.Type != MsoColorType.msoColorTypeScheme)
                    {
                        // Rgb is Office's value with red in the low byte. It is passed on
                        // unchanged, and GetThemeSame undoes the channel order.
                        Color color = Color.FromArgb(colorFormatModel.ColorFormat.Rgb);
                        this.SetThemeColor(colorFormatModel, color);
                    }
                }
                catch (Exception ex)
                {
                    LoggerCommon.Instance.Error(ex, "Fail Slide Color Optimization!");
                }
            }
        }

        /// <summary>
        /// Points the color at the nearest theme slot by writing ObjectThemeColor through
        /// reflection on the underlying Office object.
        /// </summary>
        private void SetThemeColor(ColorFormatModel colorFormatModel, Color color)
        {
            int thisIndex = 0;
            GetThemeSame(color.ToArgb(), ref thisIndex);
            if (color.ToArgb() == colorFormatModel.ColorFormat.Rgb)
            {
                if (colorFormatModel.ClrKind == ColorKindEnum.Colors)
                {
                    if (colorFormatModel.ColorFormat.fTransparency > 0)
                    {
                    }
                    if (colorFormatModel.ColorFormat.nGradient > 0)
                    {
                    }
                }

                object obj1 = colorFormatModel.ColorFormat.Instance;
                // thisIndex is GetThemeSame's 1-based slot. It lines up with the
                // MsoThemeColorSchemeIndex values because of the order used in GetThemeColors.
                ReflexExt.SetProperty(obj1, "ObjectThemeColor", thisIndex, true);
                // When the wrapper reports light 1, any brightness or tint adjustment is reset to
                // 0, so the color shows as the plain light 1 value.
                if (colorFormatModel.ColorFormat.ObjectThemeColor == MsoThemeColorSchemeIndex.msoThemeLight1)
                {
                    ReflexExt.SetProperty(obj1, "Brightness", 0, true);
                    ReflexExt.SetProperty(obj1, "TintAndShade", 0, true);
                }
            }
        }
        /// <summary>
        /// 设置主题色彩在图片上
        /// </summary>
        /// <param name="themeColor"></param>
        /// <param name="picPath"></param>
        private void ThemeColorToPic(ThemeColorScheme themeColor, string picPath)
        {
            //设置圆的大小
            int wh = 25, x = 2, y = 2;
            // A 164×30 canvas holds six 25-pixel circles. x is the vertical offset (2) and y the
            // horizontal gap (2). The circles start at 2, 29, 56, 83, 110 and 137, and the last
            // one ends at pixel 162.
            Bitmap bitmap = new Bitmap(164, 30);
            Graphics g = Graphics.FromImage(bitmap);
            g.Clear(Color.Transparent); //设置透明背景色 
            //抗锯齿上色
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // This assignment replaces the AntiAlias value set on the line before.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            int startx = 0;
            startx = y;
            // Office RGB values keep red in the low byte. ToColorA swaps R and B and forces full
            // opacity before drawing.
            g.FillEllipse(new SolidBrush(ColorConverter.ToColorA(themeColor.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB)), startx, x, wh, wh);
            startx = startx + wh + y;
            g.FillEllipse(new SolidBrush(ColorConverter.ToColorA(themeColor.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB)), startx, x, wh, wh);
            startx = startx + wh + y;
            g.FillEllipse(new SolidBrush(ColorConverter.ToColorA(themeColor.Colors(MsoThemeColorSchemeIndex.msoThemeAccent3).RGB)), startx, x, wh, wh);
            startx = startx + wh + y;
            g.FillEllipse(new SolidBrush(ColorConverter.ToColorA(themeColor.Colors(MsoThemeColorSchemeIndex.msoThemeAccent4).RGB)), startx, x, wh, wh);
            startx = startx + wh + y;
            g.FillEllipse(new SolidBrush(ColorConverter.ToColorA(themeColor.Colors(MsoThemeColorSchemeIndex.msoThemeAccent5).RGB)), startx, x, wh, wh);
            startx = startx + wh + y;
            g.FillEllipse(new SolidBrush(ColorConverter.ToColorA(themeColor.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB)), startx, x, wh, wh);
            bitmap.Save(picPath);
            return;
        }
        /// <summary>
        /// 获取最近的主题颜色
        /// </summary>
        /// <param name="nCValue">色彩的颜色值</param>
        /// <param name="nIndexValue">返回主题颜色位置</param>
        private void GetThemeSame(int nCValue, ref int nIndexValue)
        {
            // Scans all theme colors with the CIE76 distance, after the same R/B swap as
            // CheckColor. The comparison is strict, so on a tie the earlier slot wins. The result
            // is 1-based: an exact match with the fifth entry (accent 1) gives 5. With an empty
            // list, nIndexValue keeps the caller's value.
            Color color = Color.FromArgb(nCValue);
            Rgb rgb = new Rgb() { B = color.R, R = color.B, G = color.G };
            double min = double.MaxValue;
            for (int i = 0; i < m_themeColors.Count; i++)
            {
                Color color1 = Color.FromArgb(m_themeColors[i]);
                Rgb rgb1 = new Rgb();
                rgb1.R = color1.B;
                rgb1.G = color1.G;
                rgb1.B = color1.R;
                double compared = rgb1.Compare(rgb, new Cie1976Comparison());
                if (compared < min)
                {
                    nIndexValue = i + 1;
                    min = compared;
                }
            }
        }
        /// <summary>
        /// 获取颜色模型
        /// </summary>
        /// <param name="shapeModel"></param>
        /// <returns></returns>
        private List<ColorFormatModel> ColorFormatModels(ShapeModel shapeModel)
        {
            // Expands groups one level. Each member is wrapped with the group's Parent, SlideIndex
            // and ParentName and read on its own, while the group's own formats are not read. A
            // member that is itself a group goes straight to ColorFormatModelList without further
            // expansion, and a member that throws is skipped.
            List<ColorFormatModel> colorFormatModels = new List<ColorFormatModel>();
            string parentStr = shapeModel.ParentName;
            if (shapeModel.Instance.Type == MsoShapeType.msoGroup)
            {
                foreach (Shape shape in shapeModel.Instance.GroupItems.OfType<Shape>())
                {
                    try
                    {
                        Shape shape1 = shape;
                        ShapeModel shape1Model = new ShapeModel(shape1, shapeModel.Parent, shapeModel.SlideIndex, parentStr);
                        colorFormatModels.AddRange(ColorFormatModelList(shape1Model));
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return colorFormatModels;
            }
            colorFormatModels.AddRange(ColorFormatModelList(shapeModel));
            return colorFormatModels;
        }
        /// <summary>
        /// 获取颜色列表
        /// </summary>
        /// <param name="shapeModel"></param>
        /// <returns></returns>
        private List<ColorFormatModel> ColorFormatModelList(ShapeModel shapeModel)
        {
            // Gathers color formats from several sources in turn, each only where the shape has
            // that feature. The geometry, SmartArt, cell border, shadow and 3-D color reads are
            // wrapped in try blocks. The text read, the table fill read and the feature tests are
            // not, so their failures reach ColorFormatModels.
            ShapeModel _ShapeModel = shapeModel;
            Shape shape = _ShapeModel.Instance;
            MsoShapeType shapeType = shape.Type;
            List<ColorFormatModel> colorFormatModel = new List<ColorFormatModel>();
            // Fill and line colors are read only for these drawing, ink and picture types. Text
            // boxes and placeholders contribute only through the text branch below.
            if (shapeType == MsoShapeType.msoAutoShape || shapeType == MsoShapeType.msoFreeform || shapeType == MsoShapeType.msoLine || shapeType == MsoShapeType.msoInk || shapeType == MsoShapeType.msoInkComment || shapeType == MsoShapeType.msoPicture || shapeType == MsoShapeType.msoLinkedPicture)
            {
                try
                {
                    foreach (ColorFormatModel model in ColorFormats.GetColorFormatsFromShape(shape, _ShapeModel))
                    {
                        colorFormatModel.Add(model);
                    }
                }
                catch (Exception ex)
                {
                }
            }
            // && binds tighter than ||. SmartArt is read when the Office version number is above
            // 11 and the shape reports SmartArt, or whenever the type itself is SmartArt. Both the
            // node text and the node shapes are collected.
            if ((int)OfficeVersion.GetVersion(m_app) > 11 && shape.HasSmartArt == MsoTriState.msoTrue || shapeType == MsoShapeType.msoSmartArt)
            {
                try
                {
                    foreach (SmartArtNode node in shape.SmartArt.AllNodes.OfType<SmartArtNode>())
                    {
                        colorFormatModel.AddRange(ColorFormats.GetColorFormatsFromTextFrame(node.TextFrame2, _ShapeModel));
                        colorFormatModel.AddRange(node.Shapes.OfType<Microsoft.Office.Core.Shape>().SelectMany(shape1 => ColorFormats.GetColorFormatsFromShape(shape1, _ShapeModel)));
                    }
                }
                catch (Exception ex)
                {
                }
            }
            //是否处理文本色彩
            if (m_unifyColorPara.BText && shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
            {
                colorFormatModel.AddRange(ColorFormats.GetColorFormatsFromTextFrame(shape.TextFrame, _ShapeModel));
            }
            if (shape.HasTable == MsoTriState.msoTrue || shapeType == MsoShapeType.msoTable)
            {
                foreach (Row row in shape.Table.Rows.OfType<Row>())
                {
                    foreach (Cell cell in row.Cells.OfType<Cell>())
                    {
                        Cell _cell = cell;
                        Shape _shape = _cell.Shape;
                        // Reads each cell's fill, then its six border lines: the four sides and
                        // both diagonals.
                        colorFormatModel.AddRange(ColorFormats.FillsColor(new FillFormat(_shape.Fill), _ShapeModel));
                        try
                        {
                            List<PpBorderType> borderTypes = new List<PpBorderType>();
                            borderTypes.Add(PpBorderType.ppBorderBottom);
                            borderTypes.Add(PpBorderType.ppBorderDiagonalDown);
                            borderTypes.Add(PpBorderType.ppBorderDiagonalUp);
                            borderTypes.Add(PpBorderType.ppBorderLeft);
                            borderTypes.Add(PpBorderType.ppBorderRight);
                            borderTypes.Add(PpBorderType.ppBorderTop);
                            IEnumerable<PpBorderType> ppBorder = borderTypes.OfType<PpBorderType>();
                            colorFormatModel.AddRange(ppBorder.SelectMany(ppBorderType => ColorFormats.LinesColor(new LineFormat(_cell.Borders[ppBorderType]), _ShapeModel)));
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            // Shadow foreground and 3-D contour colors are recorded under their own kinds, Shadow
            // and C3D, and are gated by BShadow and BThreeD.
            if (m_unifyColorPara.BShadow && shape.Shadow.Visible == MsoTriState.msoTrue)
            {
                try
                {
                    colorFormatModel.Add(new ColorFormatModel(shape.Shadow.ForeColor, ColorKindEnum.Shadow, _ShapeModel));
                }
                catch (Exception ex)
                {
                }
            }
            if (m_unifyColorPara.BThreeD && shape.ThreeD.Visible == MsoTriState.msoTrue)
            {
                try
                {
                    colorFormatModel.Add(new ColorFormatModel(shape.ThreeD.ContourColor, ColorKindEnum.C3D, _ShapeModel));
                }
                catch (Exception ex)
                {
                }
            }
            return colorFormatModel;
        }
        /// <summary>
        /// 处理每页
        /// </summary>
        /// <param name="slide"></param>
        private void DealSlideFont(Slide slide, ref Dictionary<string, Shape> dicShape)
        {
            // Collects only top-level shapes, so members of groups are not visited. Text boxes,
            // WordArt and placeholders with a text frame share the key msoTextBox-<Id>. Each table
            // cell gets msoTable-<Id>-<row>-<column>, with 1-based row and column. Existing keys
            // are kept, so a pre-filled dictionary is never overwritten.
            foreach (Shape shape in slide.Shapes)
            {
                if (shape.Type == MsoShapeType.msoTextBox || shape.Type == MsoShapeType.msoTextEffect)
                {
                    string shapeName = "msoTextBox-" + shape.Id;
                    if (!dicShape.ContainsKey(shapeName))
                    {
                        dicShape.Add(shapeName, shape);
                    }
                }
                if (shape.Type == MsoShapeType.msoPlaceholder)
                {
                    if (shape.HasTextFrame == MsoTriState.msoTrue)
                    {
                        string shapeName = "msoTextBox-" + shape.Id;
                        if (!dicShape.ContainsKey(shapeName))
                        {
                            dicShape.Add(shapeName, shape);
                        }
                    }
                }
                if (shape.Type == MsoShapeType.msoTable)
                {
                    //针对表格优化
                    Table table = shape.Table;
                    for (int rowIndex = 1; rowIndex <= table.Rows.Count; rowIndex++)
                    {
                        for (int columnIndex = 1; columnIndex <= table.Columns.Count; columnIndex++)
                        {
                            // Every grid position is visited, so each position in a merged area
                            // appears under its own key.
                            Cell cell = table.Cell(rowIndex, columnIndex);
                            string cellName = "msoTable-" + shape.Id + "-" + rowIndex + "-" + columnIndex;
                            if (!dicShape.ContainsKey(cellName))
                            {
                                dicShape.Add(cellName, cell.Shape);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same keys as DealSlideFont, but gathers only text boxes and tables.
        /// Placeholders and WordArt are left out, so spacing checks and fixes skip placeholder
        /// text.
        /// </summary>
        private void DealSlideGaragraph(Slide slide, ref Dictionary<string, Shape> dicShape)
        {
            foreach (Shape shape in slide.Shapes)
            {
                if (shape.Type == MsoShapeType.msoTextBox)
                {
                    string shapeName = "msoTextBox-" + shape.Id;
                    if (!dicShape.ContainsKey(shapeName))
                    {
                        dicShape.Add(shapeName, shape);
                    }
                }
                if (shape.Type == MsoShapeType.msoTable)
                {
                    //针对表格优化
                    Table table = shape.Table;
                    for (int rowIndex = 1; rowIndex <= table.Rows.Count; rowIndex++)
                    {
                        for (int columnIndex = 1; columnIndex <= table.Columns.Count; columnIndex++)
                        {
                            Cell cell = table.Cell(rowIndex, columnIndex);
                            string cellName = "msoTable-" + shape.Id + "-" + rowIndex + "-" + columnIndex;
                            if (!dicShape.ContainsKey(cellName))
                            {
                                dicShape.Add(cellName, cell.Shape);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the per-shape analysis from DealShape into a summary string and a map from shape
        /// key to font list. The Font entry is always appended before the Garagraph entry, and the
        /// Check methods rely on that order when parsing.
        /// </summary>
        private void DealData(Dictionary<string, Shape> dicShape, TextFont textFont, TextGaragraph textGaragraph, ref StringBuilder sbr, ref Dictionary<string, string> dicShapeFont)
        {
            Dictionary<string, TextFont> dicFont = new Dictionary<string, TextFont>();
            Dictionary<string, TextGaragraph> dicGaragraph = new Dictionary<string, TextGaragraph>();
            if (dicShape.Count > 0)
            {
                this.DealShape(dicShape, textFont, textGaragraph, ref dicFont, ref dicGaragraph);
            }
            if (dicFont.Count > 0)
            {
                int value = 0;
                foreach (KeyValuePair<string, TextFont> kv in dicFont)
                {
                    StringBuilder sb = new StringBuilder();
                    // Counts the shapes whose TextFont reports IsNormalFontInText. Those same
                    // shapes supply their font names below.
                    if (kv.Value.IsNormalFontInText)
                    {
                        value++;
                    }

                    if (kv.Value.IsNormalFontInText)
                    {
                        foreach (KeyValuePair<string, string> vl in kv.Value.FontDic)
                        {
                            // Font names are joined with a trailing comma, in the dictionary's
                            // enumeration order, as in "A,B,".
                            sb.Append(vl.Key + ",");
                        }
                        // A shape whose font-list string equals one already recorded is skipped.
                        // Two text boxes using exactly the same fonts in the same order therefore
                        // record only the first.
                        if (!dicShapeFont.Values.Contains(sb.ToString()))
                        {
                            dicShapeFont.Add(kv.Key, sb.ToString());
                        }
                    }
                }
                // Appends an entry such as "Font-2," only when at least one shape was counted.
                if (value <= dicFont.Count && value != 0)
                    sbr.Append("Font" + "-" + value + ",");
            }
            if (dicGaragraph.Count > 0)
            {
                int value = 0;
                foreach (KeyValuePair<string, TextGaragraph> kv in dicGaragraph)
                {
                    // The paragraph count covers shapes whose TextGaragraph reports
                    // IsNormalGaragraph as false.
                    if (!kv.Value.IsNormalGaragraph)
                    {
                        value++;
                    }
                }
                if (value <= dicGaragraph.Count && value != 0)
                    sbr.Append("Garagraph" + "-" + value + ",");
            }
        }

        /// <summary>
        /// The id list is not read. Every collected shape or cell has its whole text range set to
        /// the target fonts: Name and NameFarEast to ThemeFont, and NameAscii to EnThemeFont, with
        /// null written as an empty string.
        /// </summary>
        private void FontApply(Dictionary<string, Shape> dicShape, List<int> dicShapeId)
        {
            foreach (KeyValuePair<string, Shape> kv in dicShape)
            {
                TextRange textRange = kv.Value.TextFrame.TextRange;
                Font font = textRange.Font;
                font.NameFarEast = string.IsNullOrEmpty(this._TextFont.ThemeFont) ? "" : this._TextFont.ThemeFont;
                font.Name = string.IsNullOrEmpty(this._TextFont.ThemeFont) ? "" : this._TextFont.ThemeFont;
                font.NameAscii = string.IsNullOrEmpty(this._TextFont.EnThemeFont) ? "" : this._TextFont.EnThemeFont;
            }
        }

        /// <summary>
        /// Sets after, before and within-line spacing on the whole text range of each collected
        /// shape or cell, from the given TextGaragraph. Any per-paragraph differences are
        /// overwritten.
        /// </summary>
        private void ApplyGaragraph(Dictionary<string, Shape> dicShape, TextGaragraph garagraph)
        {
            foreach (KeyValuePair<string, Shape> kv in dicShape)
            {
                TextRange textRange = kv.Value.TextFrame.TextRange;
                textRange.ParagraphFormat.SpaceAfter = garagraph.GaragraphAfter;
                textRange.ParagraphFormat.SpaceBefore = garagraph.GaragraphBefore;
                textRange.ParagraphFormat.SpaceWithin = garagraph.RowSpacing;
            }
        }
        /// <summary>
        /// Converts an Office RGB int (red in the low byte) into a fully opaque System.Drawing
        /// color by swapping the red and blue channels. Any high byte of the input is discarded.
        /// </summary>
        private static class ColorConverter
        {
            internal static Color ToColorA(int nColor)
            {
                Color color = Color.FromArgb(nColor);
                return Color.FromArgb(255, color.B, color.G, color.R);
            }
        }

        /// <summary>
        /// Measures each collected shape's text. For every shape it copies the reference font and
        /// spacing into fresh objects, records each distinct (SpaceWithin, SpaceAfter, SpaceBefore)
        /// triple and each distinct font name, and stores both under the shape key. Keys come from
        /// the unique dicShape keys, but an output dictionary that already holds the same key would
        /// make Add throw.
        /// </summary>
        private void DealShape(Dictionary<string, Shape> dic, TextFont inFont, TextGaragraph inGaragraph, ref Dictionary<string, TextFont> textFonts, ref Dictionary<string, TextGaragraph> textGaragraphs)
        {
            foreach (KeyValuePair<string, Shape> kv in dic)
            {
                TextRange textRange = kv.Value.TextFrame.TextRange;
                TextFont textFont = new TextFont();
                textFont.ThemeFont = inFont.ThemeFont;
                textFont.EnThemeFont = inFont.EnThemeFont;
                TextGaragraph textGgragraph = new TextGaragraph();
                textGgragraph.GaragraphAfter = inGaragraph.GaragraphAfter;
                textGgragraph.GaragraphBefore = inGaragraph.GaragraphBefore;
                textGgragraph.RowSpacing = inGaragraph.RowSpacing;
                // Iterates the subranges of Characters(-1, -1), which spans the whole text.
                // Paragraph format and font are read for each one, so the cost grows with text
                // length.
                foreach (TextRange character in textRange.Characters(-1, -1))
                {
                    GaragraphBase garagraphBase = new GaragraphBase();
                    garagraphBase.RowSpacing = character.ParagraphFormat.SpaceWithin;
                    garagraphBase.GaragraphAfter = character.ParagraphFormat.SpaceAfter;
                    garagraphBase.GaragraphBefore = character.ParagraphFormat.SpaceBefore;
                    if (textGgragraph.TextGaragraphList.Where(x => x.RowSpacing == garagraphBase.RowSpacing && x.GaragraphAfter == garagraphBase.GaragraphAfter && x.GaragraphBefore == garagraphBase.GaragraphBefore).Count() < 1)
                    {
                        textGgragraph.TextGaragraphList.Add(garagraphBase);
                    }
                    Font font = character.Font;
                    if (!textFont.FontDic.ContainsKey(font.Name))
                    {
                        // The value is just the shape key; DealData uses only the font names,
                        // which are the keys.
                        textFont.FontDic.Add(font.Name, kv.Key);
                    }
                }
                textFonts.Add(kv.Key, textFont);
                textGaragraphs.Add(kv.Key, textGgragraph);
            }
        }
        #endregion
    }
}
