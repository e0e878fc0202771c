/*
 * Applies chosen East Asian and Latin font names across a presentation. SetUnifyFont stores the
 * app and the parameter model in fields that the private helpers read. It can first rewrite the
 * theme font scheme of every design, then walks the selected slides in index order and sets font
 * names on charts, SmartArt, table cells and text frames. An empty name in the model leaves that
 * script untouched throughout. GetCurFont reads the current theme fonts back, and GetFontsName
 * lists installed font families.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using SybeNix.Common;
using SybeNix.Module;
using System.Xml;
using System.IO;

namespace SybeNix.Helper.Unify
{
    internal class UnifyFont : SlideBases
    {
        Application _app;
        /// <summary>
        /// Read by SetTheme and both setFontName overloads. It is set at the start of SetUnifyFont,
        /// which is the only path that reaches those helpers.
        /// </summary>
        UnifyFontModel _unifyFontParam;

        /// <summary>
        /// 统一字体
        /// </summary>
        internal void SetUnifyFont(Application app, UnifyFontModel unifyFontParam)
        {
            _app = app;
            _unifyFontParam = unifyFontParam;

            DocumentWindow activeDocumentWindow = _app.ActiveWindow;

            //母版统一
            if (unifyFontParam.BTheme)
            {
                // The theme is rewritten before slides are chosen. The selection type is then
                // forced to All on the caller's own model, so GetSlideRange returns every slide
                // and the change remains in that model after the call.
                SetTheme();
                unifyFontParam.SlideSelectionType = Module.Enum.SlideSelectionTypeEnum.All;
            }

            var readySlides = new List<Slide>();
            IEnumerable<Slide> slidesItems = null;
            slidesItems = GetSlideRange(app, unifyFontParam);

            // Sorting by SlideIndex processes the slides in deck order, whatever order
            // GetSlideRange yields them in.
            readySlides = slidesItems.OrderBy(x => x.SlideIndex).ToList();
            PriProSlides(readySlides);
        }

        /// <summary>
        /// 设置母版统一
        /// </summary>
        private void SetTheme()
        {
            // The scheme is written to a file in the temp folder so that its XML can be edited,
            // and that file is deleted at the end.
            string tempPptTheme = AppConfig.TempFolder + "\\ifrp1c4p.2o4";
            string strChFontName = _unifyFontParam.StrChFontName;
            string strEnFontName = _unifyFontParam.StrEnFontName;

            var fontScheme = _app.ActivePresentation.SlideMaster.Theme.ThemeFontScheme;
            // Only non-empty names are written, so a blank entry keeps the theme's current East
            // Asian or Latin font.
            if (strChFontName != "")
            {
                fontScheme.MajorFont.Item(MsoFontLanguageIndex.msoThemeEastAsian).Name = strChFontName;
                fontScheme.MinorFont.Item(MsoFontLanguageIndex.msoThemeEastAsian).Name = strChFontName;
            }
            if (strEnFontName != "")
            {
                fontScheme.MajorFont.Item(MsoFontLanguageIndex.msoThemeLatin).Name = strEnFontName;
                fontScheme.MinorFont.Item(MsoFontLanguageIndex.msoThemeLatin).Name = strEnFontName;
            }
            // Complex-script names are cleared in both major and minor fonts, whatever names were
            // given.
            fontScheme.MajorFont.Item(MsoFontLanguageIndex.msoThemeComplexScript).Name = "";
            fontScheme.MinorFont.Item(MsoFontLanguageIndex.msoThemeComplexScript).Name = "";
            fontScheme.Save(tempPptTheme);

            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(tempPptTheme);
            XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xml.NameTable);
            xmlNamespaceManager.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Every a:font element, which holds a per-script font override in DrawingML, is
            // selected for removal. The scheme then keeps its latin, ea and cs entries without
            // per-script overrides.
            XmlNodeList nodes = xml.SelectNodes("//a:font", xmlNamespaceManager);
            if (nodes != null)
            {
                // Removal runs from the last match back to the first, so a removal does not shift
                // the indexes still to be visited.
                for (int i = nodes.Count - 1; i >= 0; i--)
                {
                    {
                        XmlNode node = nodes[i].ParentNode;
                        if (node != null)
                        {
                            node.RemoveChild(nodes[i]);
                        }
                    }
                }
            }
            xml.Save(tempPptTheme);

            // Loading the edited file into every design's master applies the same scheme to all
            // masters, not only the master edited above.
            foreach (var design in _app.ActivePresentation.Designs.OfType<Design>())
            {
                design.SlideMaster.Theme.ThemeFontScheme.Load(tempPptTheme);
            }
            // A failed delete is logged and swallowed, so the font change still stands.
            try { File.Delete(tempPptTheme); }
            catch (Exception ex) { LoggerCommon.Instance.Error(ex, "文件删除失败"); }
        }

        /// <summary>
        /// 获取本地字体列表
        /// </summary>
        internal List<string> GetFontsName()
        {
            List<string> fonts = new List<string>();
            // The names come from the installed families reported by System.Drawing. Empty names
            // are dropped, and a new list is built on every call.
            fonts.AddRange(FontFamily.Families.Select(x => x.Name)
                                              .Where(x => x.Length > 0));
            return fonts;
        }

        /// <summary>
        /// 获取当前选中字体
        /// </summary>
        internal void GetCurFont(Application app, UnifyFontModel unifyFontParam, ref string cnFontName, ref string enFontName)
        {
            // cnFontName and enFontName are filled only while they are empty, so the caller passes
            // empty strings to get values. The first slide whose master has a named slot decides
            // each result.
            var slides = new List<Slide>();
            IEnumerable<Slide> slidesItems = null;
            slidesItems = GetSlideRange(app, unifyFontParam);

            slides = slidesItems.OrderBy(x => x.SlideIndex).ToList();
            List<string> fonts = new List<string>();
            foreach (var slide in slides)
            {
                var scheme = slide.Master.Theme.ThemeFontScheme.MajorFont;
                var count = scheme.Count;
                for (int i = count; i >= 1; i--)
                {
                    // Language slots are walked from the East Asian one (the last) down, and the
                    // first slot with a name ends the search on that slide.
                    var scheme2 = scheme.Item((MsoFontLanguageIndex)i);
                    if (scheme2.Name != "")
                    {
                        if (cnFontName == "")
                        {
                            cnFontName = scheme2.Name;
                        }
                        // The break ends the slot walk even when cnFontName was already set, so
                        // later slides are still scanned but cannot change it.
                        break;
                    }
                }
            }
            foreach (var slide in slides)
            {
                var scheme = slide.Master.Theme.ThemeFontScheme.MinorFont;
                var count = scheme.Count;
                // The minor font is walked upward from slot 1, the Latin slot, so the first named
                // slot from there becomes the English name.
                for (int i = 1; i <= count; i++)
                {
                    var scheme2 = scheme.Item((MsoFontLanguageIndex)i);
                    if (scheme2.Name != "")
                    {
                        if (enFontName == "")
                        {
                            enFontName = scheme2.Name;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// PPT页面统一font
        /// </summary>
        private void PriProSlides(List<Slide> slides)
        {
            foreach (Slide slide in slides)
            {
                for (int i = 1; i <= slide.Shapes.Count; i++)
                {
                    PriProcessShape(slide.Shapes[i]);
                }
            }
        }

        /// <summary>
        /// ppt形状font统一
        /// </summary>
        private void PriProcessShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // A failure on one shape is logged and swallowed, so the remaining shapes and slides
            // are still processed.
            try
            {
                // The branches are tested in order and only the first match runs: chart, then
                // SmartArt only when the Office version reports 2016, then table, then a plain
                // text frame. On other versions a SmartArt shape falls through to the table and
                // text-frame tests.
                if (shape.HasChart == MsoTriState.msoTrue || shape.Type == MsoShapeType.msoChart)
                {
                    var textFrame = shape.Chart.ChartArea.Format.TextFrame2;
                    setFont(textFrame);
                }
                else if (OfficeVersion.GetVersion(_app) == Module.Enum.OfficeVersionEnum._2016 && shape.Type == MsoShapeType.msoSmartArt)
                {
                    foreach (SmartArtNode smartArtNode in shape.SmartArt.AllNodes)
                    {
                        var textFrame = smartArtNode.TextFrame2;
                        setFont(textFrame);
                    }
                }
                else if (shape.HasTable == MsoTriState.msoTrue || shape.Type == MsoShapeType.msoTable)
                {
                    foreach (Row row in shape.Table.Rows)
                    {
                        foreach (Cell cell in row.Cells)
                        {
                            // Each cell's own shape carries its text, so every cell is set
                            // separately through a PowerPoint TextFrame2.
                            var textFrame = cell.Shape.TextFrame2;
                            setFont(textFrame);
                        }
                    }
                }
                else if (shape.HasTextFrame == MsoTriState.msoTrue)
                {
                    var textFrame = shape.TextFrame.TextRange;
                    setFont(textFrame);
                }
            }
            catch (Exception ex) { LoggerCommon.Instance.Error(ex, "无法应用到文本框"); }
        }

        private void setFont(object textObj)
        {
            // The object is matched against the three types the callers pass, in this order, and
            // the first match is used. Any other object is ignored without error. Both TextFrame2
            // kinds reach the Font2 overload, and the TextRange reaches the PowerPoint Font
            // overload.
            Microsoft.Office.Core.TextFrame2 shapeTextFrame = textObj as Microsoft.Office.Core.TextFrame2;
            Microsoft.Office.Interop.PowerPoint.TextFrame2 slideTextFrame = textObj as Microsoft.Office.Interop.PowerPoint.TextFrame2;
            Microsoft.Office.Interop.PowerPoint.TextRange textRange = textObj as Microsoft.Office.Interop.PowerPoint.TextRange;

            if (shapeTextFrame != null)
            {
                setFontName(shapeTextFrame.TextRange.Font);
                return;
            }
            if (slideTextFrame != null)
            {
                setFontName(slideTextFrame.TextRange.Font);
                return;
            }
            if (textRange != null)
            {
                setFontName(textRange.Font);
                return;
            }
        }

        private void setFontName(Microsoft.Office.Interop.PowerPoint.Font font)
        {
            if (_unifyFontParam.StrChFontName != "")
            {
                // The Chinese name goes to NameFarEast only, and NameAscii takes the Latin name
                // when one is given, so an empty name leaves that script's font as it is.
                font.NameFarEast = _unifyFontParam.StrChFontName;
            }
            if (_unifyFontParam.StrEnFontName != "")
            {
                font.NameAscii = _unifyFontParam.StrEnFontName;
            }
        }

        private void setFontName(Microsoft.Office.Core.Font2 font)
        {
            // Same rule as the PowerPoint Font overload, applied to the Font2 reached through
            // either TextFrame2.
            if (_unifyFontParam.StrChFontName != "")
            {
                font.NameFarEast = _unifyFontParam.StrChFontName;
            }
            if (_unifyFontParam.StrEnFontName != "")
            {
                font.NameAscii = _unifyFontParam.StrEnFontName;
            }
        }
    }
}
