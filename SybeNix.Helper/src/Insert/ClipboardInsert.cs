/*
 * Puts text, clipboard-format files and pictures onto PowerPoint slides, and pastes the same
 * clipboard content into Word and Excel, mostly by routing data through the Windows clipboard and
 * calling the host's Paste. The file-based inserts load the file's bytes into the clipboard under
 * the Art::GVML ClipFormat name through ClipboardGeneralCopy. They then paste either onto the
 * slide in view or onto a new blank slide added after the last selected slide. InsertFromFile1
 * also compares shape ids before and after the paste to find the new shape, and SumShape scales
 * and centres that shape using the two proportion helpers.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Helper.Copy;
using SybeNix.Helper.Extend;
using SybeNix.Module;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SybeNix.Helper.Insert
{
    /// <summary>
    /// 剪切板函数
    /// </summary>
    internal static class ClipboardInsert
    {
        /// <summary>
        /// True when the selection is a text range or cursor, or when it holds shapes whose
        /// combined text is non-empty. Reading TextRange on a shape selection can throw; the
        /// exception is swallowed and the result stays false.
        /// </summary>
        internal static bool bSelText(Microsoft.Office.Interop.PowerPoint.Application pptApp)
        {
            bool bret = false;
            var selection = pptApp.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionText)
            {
                bret = true;
            }
            else if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                try
                {
                    TextRange textRange = selection.TextRange;
                    if (textRange.Text.Length > 0)
                    {
                        bret = true;
                    }
                }
                catch (Exception ex)
                {

                }
            }
            return bret;
        }

        /// <summary>
        /// Replaces the text of the current selection with strTxt; filepath is not read. The
        /// TextRange is captured before slide.Select() changes the selection, so the write goes to
        /// the range that was selected on entry. Returns false when no slide is in view or when
        /// reading or writing the range throws.
        /// </summary>
        internal static bool InsertTxt2(Microsoft.Office.Interop.PowerPoint.Application app, string filepath, string strTxt)
        {
            Selection selection = null;
            Slide slide = null;

            selection = app.ActiveWindow.Selection;
            slide = app.ActiveWindow.GetViewSlide() as Slide;

            if (slide == null)
            {
                return false;
            }
            try
            {
                var txtRg = selection.TextRange;
                slide.Select();
                txtRg.Text = strTxt;
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Puts strTxt on the clipboard and pastes it as a new shape. When filepath names an
        /// existing file, the slide in view is used. Otherwise a blank slide is added right after
        /// the last slide of the selection, so selected slides 2 and 5 give a new slide at index 6.
        /// The clipboard is cleared whether the paste succeeds or fails.
        /// </summary>
        internal static bool InsertTxt(Microsoft.Office.Interop.PowerPoint.Application app, string filepath, string strTxt)
        {
            System.Windows.Forms.Clipboard.SetDataObject(strTxt);

            var selection = app.ActiveWindow.Selection;
            Slide slide = null;
            if (System.IO.File.Exists(filepath))
            {
                slide = app.ActiveWindow.GetViewSlide() as Slide;
            }
            else
            {
                int nPageSel = selection.SlideRange[selection.SlideRange.Count].SlideIndex;
                slide = app.ActivePresentation.Slides.Add(nPageSel + 1, PpSlideLayout.ppLayoutBlank);
            }

            if (slide == null)
            {
                return false;
            }
            try
            {
                slide.Select();
                slide.Shapes.Paste();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Clipboard.Clear();
                return false;
            }

            System.Windows.Forms.Clipboard.Clear();
            return true;
        }

        /// <summary>
        /// Writes strTxt into the first shape named Text0 on the target slide and pastes it through
        /// the clipboard only when no such shape exists. The slide is chosen as in InsertTxt. An
        /// empty strTxt leaves an existing Text0 shape untouched and still reports success.
        /// </summary>
        internal static bool InsertTxt3(Microsoft.Office.Interop.PowerPoint.Application app, string filepath, string strTxt)
        {
            var selection = app.ActiveWindow.Selection;
            Slide slide = null;
            if (System.IO.File.Exists(filepath))
            {
                slide = app.ActiveWindow.GetViewSlide() as Slide;
            }
            else
            {
                int nPageSel = selection.SlideRange[selection.SlideRange.Count].SlideIndex;
                slide = app.ActivePresentation.Slides.Add(nPageSel + 1, PpSlideLayout.ppLayoutBlank);
            }

            if (slide == null)
            {
                return false;
            }
            try
            {
                bool bfind = false;
                Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                {
                    if (shape.Name == "Text0")
                    {
                        bfind = true;
                        Microsoft.Office.Interop.PowerPoint.TextRange textRange = shape.TextFrame.TextRange;
                        if (strTxt.Length > 0) textRange.Text = strTxt;
                        break;
                    }
                }

                // In this branch the clipboard is set, pasted and cleared at once, so the
                // clipboard is left alone whenever a Text0 shape was found.
                if (!bfind)
                {
                    System.Windows.Forms.Clipboard.SetDataObject(strTxt);
                    slide.Select(); ;
                    slide.Shapes.Paste();
                    System.Windows.Forms.Clipboard.Clear();
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 插入文本
        /// </summary>
        /// <param name="app"></param>
        /// <param name="strTxt"></param>
        /// <returns></returns>
        internal static bool InsertTxt2(Microsoft.Office.Interop.PowerPoint.Application app, string strTxt)
        {
            // The selection's slide index is read but unused. Indexing SlideRange throws when
            // nothing is selected, so it is read inside the try, which then returns false.
            var selection = app.ActiveWindow.Selection;
            Slide slide = null;
            slide = app.ActiveWindow.GetViewSlide() as Slide;

            if (slide == null)
            {
                return false;
            }
            try
            {
                int nPageSel = selection.SlideRange[selection.SlideRange.Count].SlideIndex;
                int ntype = 0;
                // A marker picks the style. Text containing ### is cut after the first ###, and if
                // #### occurs anywhere the cut is four characters past that position instead;
                // anything before the marker is dropped. For example, "#### Title" gives " Title"
                // with type 2, "### Title" gives " Title" with type 1, and text with no marker
                // keeps type 0.
                int nf = strTxt.IndexOf("###");
                if (nf != -1)
                {
                    int ns = nf;
                    nf = strTxt.IndexOf("####");
                    if (nf != -1)
                    {
                        strTxt = strTxt.Substring(ns + 4);
                        ntype = 2;
                    }
                    else
                    {
                        strTxt = strTxt.Substring(ns + 3);
                        ntype = 1;
                    }
                }
                else
                {
                    ntype = 0;
                }

                // AddLabel takes left, top, width and height in points, so the label starts at
                // 100,100 with a size of 100 by 60.
                var shape = slide.Shapes.AddLabel(MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 100, 60);
                shape.TextFrame2.TextRange.Text = strTxt;
                // Type 1 is 20 pt bold and type 2 is 16 pt bold; type 0 is 12 pt, with bold left
                // at the label's default.
                if (ntype == 1)
                {

                    shape.TextFrame2.TextRange.Font.Size = 20;
                    shape.TextFrame2.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoTrue;
                }
                else if (ntype == 2)
                {
                    shape.TextFrame2.TextRange.Font.Size = 16;
                    shape.TextFrame2.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoTrue;
                }
                else
                {
                    shape.TextFrame2.TextRange.Font.Size = 12;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the file's bytes into the clipboard under the Art::GVML ClipFormat name and pastes
        /// them onto a slide, returning false if that format is not on the clipboard afterwards.
        /// With bInsertNew, a blank slide is added after the last selected slide and selected.
        /// Otherwise the slide in view receives the paste. Unlike the text inserts, this method
        /// does not clear the clipboard afterwards.
        /// </summary>
        internal static bool InsertFromFile(Microsoft.Office.Interop.PowerPoint.Application app, string strFilePath, bool bInsertNew)
        {
            if (!System.IO.File.Exists(strFilePath)) return false;

            var selection = app.ActiveWindow.Selection;
            var fileStream = new System.IO.FileStream(strFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            ClipboardGeneralCopy.SetClipboardData("Art::GVML ClipFormat", fileStream);
            fileStream.Close();
            if (!ClipboardGeneralCopy.CheckClipboardData("Art::GVML ClipFormat")) return false;

            Slide slide = null;
            if (bInsertNew)
            {
                int nPageSel = selection.SlideRange[selection.SlideRange.Count].SlideIndex;
                slide = app.ActivePresentation.Slides.Add(nPageSel + 1, PpSlideLayout.ppLayoutBlank);
                slide.Select();
            }
            else
            {
                slide = app.ActiveWindow.GetViewSlide() as Slide;
            }

            if (slide == null)
            {
                return false;
            }
            try
            {
                slide.Shapes.Paste();
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the clipboard and picks the slide as InsertFromFile does, then hands the pasted
        /// object and bIcon to SumShape to size and place it.
        /// </summary>
        internal static bool InsertFromFile1(Microsoft.Office.Interop.PowerPoint.Application app, string strFilePath, bool bIcon, bool bInsertNew)
        {
            if (!System.IO.File.Exists(strFilePath)) return false;

            var selection = app.ActiveWindow.Selection;
            var fileStream = new System.IO.FileStream(strFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            ClipboardGeneralCopy.SetClipboardData("Art::GVML ClipFormat", fileStream);
            fileStream.Close();
            if (!ClipboardGeneralCopy.CheckClipboardData("Art::GVML ClipFormat")) return false;

            Slide slide = null;
            if (bInsertNew)
            {
                int nPageSel = selection.SlideRange[selection.SlideRange.Count].SlideIndex;
                slide = app.ActivePresentation.Slides.Add(nPageSel + 1, PpSlideLayout.ppLayoutBlank);
                slide.Select();
            }
            else
            {
                slide = app.ActiveWindow.GetViewSlide() as Slide;
            }

            if (slide == null)
            {
                return false;
            }
            try
            {
                var shapeIdList1 = new List<int>();
                var shapeIdList2 = new List<int>();

                // Shape ids are collected before and after the paste, and ids present only
                // afterwards belong to the pasted content. For example, {2,3} before and {2,3,7}
                // after give a diff of {7}. Only the first new id is resized and centred, so a
                // paste that creates several shapes leaves the others where they landed.
                getSlideShape(slide, ref shapeIdList1);

                slide.Shapes.Paste();//shapes have been added

                getSlideShape(slide, ref shapeIdList2);


                var diff = new List<int>();
                diff = shapeIdList2.Except(shapeIdList1).ToList();

                if (diff.Count > 0)
                {
                    SumShape(slide, diff.ElementAt(0), bIcon);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends the id of every shape on the slide in collection order without clearing list
        /// first, so callers pass a fresh list for each snapshot.
        /// </summary>
        internal static void getSlideShape(Slide slide, ref List<int> list)
        {
            Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;

            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                list.Add(shape.Id);
            }

        }

        /// <summary>
        /// 宽高要同时等比缩放，否则内容会分离
        /// </summary>
        /// <param name="srcw"></param>
        /// <param name="srch"></param>
        /// <param name="srcw1"></param>
        /// <param name="srch1"></param>
        /// <param name="outW"></param>
        /// <param name="outH"></param>
        static internal void GetQProportionWH(float srcw, float srch, float srcw1, float srch1, ref float outW, ref float outH)
        {
            // The side that overflows its bound most picks the rate, e.g. bounds 480x270 and object 960x400
            // give rate 0.5 and 480x200. With strict comparisons, an object equal to a bound on
            // one side leaves outW and outH unchanged.
            if (srcw1 > srcw && srch1 > srch)
            {
                float rate = 0;
                // Comparing srcw1*srch with srch1*srcw compares the object's aspect ratio with the
                // bound's without dividing. If it is greater, the object is relatively wider and
                // the width bound sets the rate.
                if (srcw1 * srch > srch1 * srcw)
                {
                    rate = srcw / srcw1;
                }
                else
                {
                    rate = srch / srch1;
                }
                outW = rate * srcw1;
                outH = rate * srch1;
            }
            else if (srcw1 > srcw && srch1 < srch)
            {
                float rate = 0;
                if (srcw1 * srch > srch1 * srcw)
                {
                    rate = srcw / srcw1;
                }
                else
                {
                    rate = srch / srch1;
                }
                outW = rate * srcw1;
                outH = rate * srch1;
            }
            else if (srcw1 < srcw && srch1 > srch)
            {
                float rate = 0;
                if (srcw1 * srch > srch1 * srcw)
                {
                    rate = srcw / srcw1;
                }
                else
                {
                    rate = srch / srch1;
                }
                outW = rate * srcw1;
                outH = rate * srch1;
            }
        }

        /// <summary>
        /// 取出小边 (以小边缩小几何图形)
        /// </summary>
        /// <param name="srcw"></param>
        /// <param name="srch"></param>
        /// <param name="srcw1"></param>
        /// <param name="srch1"></param>
        /// <param name="outW"></param>
        /// <param name="outH"></param>
        static internal void GetQPropHByWH(float srcw, float srch, float srcw1, float srch1, ref float outW, ref float outH)
        {
            // Unlike GetQProportionWH, the rate comes from the object's longer side rather than
            // from the two aspect ratios. A wider-than-tall object is scaled to the width bound
            // and any other object to the height bound. For example, bounds 135x135 and an object
            // of 400x200 give a rate of 0.3375 and a result of 135x67.5. An object within both
            // bounds, or equal to a bound on one side, comes back at its own size.
            if (srcw1 > srcw && srch1 > srch)
            {
                float rate = 0;
                if (srcw1 > srch1)
                {
                    rate = srcw / srcw1;
                }
                else
                {
                    rate = srch / srch1;
                }
                outW = rate * srcw1;
                outH = rate * srch1;
            }
            else if (srcw1 > srcw && srch1 < srch)
            {
                float rate = 0;
                if (srcw1 > srch1)
                {
                    rate = srcw / srcw1;
                }
                else
                {
                    rate = srch / srch1;
                }
                outW = rate * srcw1;
                outH = rate * srch1;
            }
            else if (srcw1 < srcw && srch1 > srch)
            {
                float rate = 0;
                if (srcw1 > srch1)
                {
                    rate = srcw / srcw1;
                }
                else
                {
                    rate = srch / srch1;
                }
                outW = rate * srcw1;
                outH = rate * srch1;
            }
            else
            {
                outW = srcw1;
                outH = srch1;
            }


        }

        /// <summary>
        /// 计算粘贴进来的对象位置
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="nShapeID"></param>
        /// <param name="bIcon"></param>
        static internal void SumShape(Microsoft.Office.Interop.PowerPoint.Slide slide, int nShapeID, bool bIcon)
        {
            // Finds the shape whose id is nShapeID. If either side exceeds the bound, the shape is
            // scaled into the bound and then centred on the slide; a shape that fits is only
            // centred. The bound is half of the slide's width and height, or a quarter for icons.
            Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;

            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                if (shape.Id == nShapeID)
                {
                    float width = shape.Width;
                    float height = shape.Height;

                    var rect = PresentationExtend.GetSlideSize(slide);
                    double nPPTWidth = rect.Width;
                    double nPPTheight = rect.Height;

                    double nTestPPTWidth = 0;
                    double nTestPPTHeight = 0; ;
                    if (bIcon)
                    {
                        nTestPPTWidth = nPPTWidth * 0.25;
                        nTestPPTHeight = nPPTheight * 0.25;
                    }
                    else
                    {
                        nTestPPTWidth = nPPTWidth * 0.5;
                        nTestPPTHeight = nPPTheight * 0.5;
                    }

                    if (width > nTestPPTWidth || height > nTestPPTHeight)
                    {
                        float prow = 0;
                        float proh = 0;
                        if (bIcon)
                        {
                            // For icons, both bound arguments are the quarter slide height, so the
                            // object is fitted into a square; a 960x540 slide gives a 135x135
                            // bound.
                            GetQPropHByWH((float)nTestPPTHeight, (float)nTestPPTHeight, (float)width, height, ref prow, ref proh);
                        }
                        else
                        {
                            GetQProportionWH((float)nTestPPTWidth, (float)nTestPPTHeight, (float)width, height, ref prow, ref proh);
                        }

                        // Centring uses the full slide size, so a 960x540 slide and a 480x200
                        // result put the shape's top-left corner at 240,170.
                        Point pt = new Point((nPPTWidth - prow) / 2, (nPPTheight - proh) / 2);
                        shape.Width = prow;
                        shape.Height = proh;
                        shape.Left = (float)pt.X;
                        shape.Top = (float)pt.Y;
                    }
                    else
                    {
                        Point pt = new Point((nPPTWidth - width) / 2, (nPPTheight - height) / 2);
                        shape.Left = (float)pt.X;
                        shape.Top = (float)pt.Y;

                    }
                    // Shape ids are unique within a slide, so the search ends at the first match.
                    break;
                }
            }
        }
        /// <summary>
        /// 从文件中插入
        /// </summary>
        /// <param name="app"></param>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        internal static bool InsertWordFromFile(Microsoft.Office.Interop.Word.Application app, string strFilePath, bool bInsertNew)
        {
            // Loads the file into the clipboard under the same format name and pastes at the Word
            // selection; bInsertNew is not read. Exceptions from opening the file or pasting are
            // returned as false.
            if (!System.IO.File.Exists(strFilePath)) return false;

            try
            {
                var fileStream = new System.IO.FileStream(strFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                ClipboardGeneralCopy.SetClipboardData("Art::GVML ClipFormat", fileStream);
                fileStream.Close();
                var selection = app.ActiveWindow.Selection;
                selection.Paste();
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 从文件中插入
        /// </summary>
        /// <param name="app"></param>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        internal static bool InsertExcelFromFile(Microsoft.Office.Interop.Excel.Application app, string strFilePath, bool bInsertNew)
        {
            // Pastes the clipboard content into the active sheet, with Paste called on ActiveSheet
            // without a cast so it is resolved at run time. bInsertNew is not read.
            if (!System.IO.File.Exists(strFilePath)) return false;

            try
            {
                var fileStream = new System.IO.FileStream(strFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                ClipboardGeneralCopy.SetClipboardData("Art::GVML ClipFormat", fileStream);
                fileStream.Close();
                app.ActiveSheet.Paste();
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
    }
}
