/*
 * Copies the first slide of another presentation file into the active presentation next to the
 * current slide, then carries over that slide's theme colours and background. InsertPPt drives the
 * work: GetPresentation2 opens the file read-only and without a window, and slidesToSlideRange
 * with ConvertToIndexs turns the chosen slides into a SlideRange. That range goes through the
 * clipboard into the active deck, and copySlideBg with modiTheme and modiColor restyles the pasted
 * slide. Source shapes are deleted before the background is copied, because a picture background
 * is rebuilt from an export of the whole source slide. At the end the clipboard is cleared and the
 * source file is closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Microsoft.Office.Core;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace MyAddin
{
    class OnePageInsert
    {
        // 打开外部文件为当前操作的presentation
        internal PPT.Presentation GetPresentation2(PPT.Application app, string strPath)
        {
            // Returns null when no presentation is open or when Open throws.
            PPT.Presentation presentation = null;
            if (app.Presentations.Count > 0)
            {
                try
                {
                    //notice只读且不要激活
                    presentation = app.Presentations.Open(strPath, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                catch (Exception)
                {
                }

                return presentation;
            }
            else
                return presentation;
        }

        // 关通外部文件
        private void ClosePresentation(PPT.Presentation presentation, string strPath)
        {
            // Close errors are swallowed; strPath is not used here.
            if (presentation != null)
            {
                try
                {
                    presentation.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        // presentation粘贴至当前
        internal void InsertPPt(PPT.Application app, string strPath, bool bCurPageBefore)
        {
            // 检查文件是否存在
            if (!File.Exists(strPath))
            {
                // A missing file ends the call with no changes.
                return;
            }

            // 打开作为模板的presentation
            PPT.Presentation destPPT = null;
            PPT.Presentation ssPath = null;

            // 当前编辑的presentation
            destPPT = app.ActivePresentation;
            // ssPath为新插入文件
            ssPath = GetPresentation2(app, strPath);

            // When either presentation is unavailable, the file at strPath is deleted before
            // returning.
            if (destPPT == null || ssPath == null)
            {
                // 删除临时文件/文件夹
                File.Delete(strPath);
                return;
            }

            // 获取当前幻灯片位置并存储
            // 存储未执行移动时原始的当前幻灯片
            int curSlidepos = 1;
            try
            {
                PPT.Selection selection = app.ActiveWindow.Selection;
                // Takes the last slide of the selection; when there is no usable slide selection,
                // the catch falls back to the slide count, so the paste lands after the last
                // slide.
                curSlidepos = ((PPT.Slide)selection.SlideRange[selection.SlideRange.Count]).SlideIndex;
            }
            catch
            {
                curSlidepos = app.ActivePresentation.Slides.Count;
            }

            // 取插入文件的第一张幻灯片
            List<PPT.Slide> allInertmPPTSlides = new List<PPT.Slide>();
            // The break keeps only the first slide; an empty source leaves the list empty, and
            // slidesToSlideRange then returns null.
            for (int j = 1; j <= ssPath.Slides.Count; j++)
            {
                allInertmPPTSlides.Add(ssPath.Slides[j]);
                break;
            }

            PPT.SlideRange slides = slidesToSlideRange(allInertmPPTSlides);
            if (slides == null)
            {
                ClosePresentation(ssPath, strPath);
                return;
            }
            // Failures inside this block are swallowed, so the clipboard clear and the close below
            // still run.
            try
            {
                // Paste inserts at the given index. For selected slide 3 both branches give 4,
                // placing the copy after it; only when slide 1 is selected and bCurPageBefore is
                // set does the index stay 1, putting the copy before it.
                if (bCurPageBefore)
                {
                    if (curSlidepos == 1)
                    {
                        curSlidepos = 1;
                    }
                    else
                    {
                        curSlidepos++;
                    }
                }
                else
                {
                    curSlidepos++;
                }

                // Each slide is pasted at the same index; with the single source slide this makes
                // one copy.
                for (int i = 1; i <= slides.Count; i++)
                {
                    slides[i].Copy();
                    destPPT.Slides.Paste(curSlidepos);
                }
                destPPT.Slides[curSlidepos].Select();

                // 清除多余的Shape
                // 处理OLE类型的Shape清除不干净的问题
                int nClearRes = 0;
                // Deletes the source slides' shapes, repeating the pass until none remain or four
                // passes are done (nClearRes 0 to 3), so that the picture export in copySlideBg
                // shows only the background.
                while (true)
                {
                    for (int i = 1; i <= slides.Shapes.Count; i++)
                    {
                        slides.Shapes[i].Delete();
                    }

                    if (slides.Shapes.Count == 0)
                    {
                        break;
                    }
                    if (nClearRes > 2)
                    {
                        break;
                    }
                    ++nClearRes;
                }
                // 处理背景
                for (int i = 1; i <= slides.Count; i++)
                {
                    copySlideBg(destPPT.Slides[curSlidepos], slides[i]);
                }
            }
            catch (Exception)
            {
            }

            // 清除剪切板内容
            System.Windows.Forms.Clipboard.Clear();

            // 关通外部文件
            ClosePresentation(ssPath, strPath);
        }

        // 颜色模式复制
        private void modiColor(ThemeColor srcColor, ThemeColor destColor)
        {
            // Copies only the RGB value of one theme colour slot.
            destColor.RGB = srcColor.RGB;
        }

        // 幻灯片主题复制(包含颜色)
        private void modiTheme(ThemeColorScheme srcTheme, ThemeColorScheme destTheme)
        {
            // All twelve slots of the colour scheme are copied from source to destination.
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoBackground1), destTheme.Colors(MsoThemeColorSchemeIndex.msoBackground1));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoBackground2), destTheme.Colors(MsoThemeColorSchemeIndex.msoBackground2));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoText1), destTheme.Colors(MsoThemeColorSchemeIndex.msoText1));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoText2), destTheme.Colors(MsoThemeColorSchemeIndex.msoText2));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoAccent1), destTheme.Colors(MsoThemeColorSchemeIndex.msoAccent1));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoAccent2), destTheme.Colors(MsoThemeColorSchemeIndex.msoAccent2));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoAccent3), destTheme.Colors(MsoThemeColorSchemeIndex.msoAccent3));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoAccent4), destTheme.Colors(MsoThemeColorSchemeIndex.msoAccent4));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoAccent5), destTheme.Colors(MsoThemeColorSchemeIndex.msoAccent5));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoAccent6), destTheme.Colors(MsoThemeColorSchemeIndex.msoAccent6));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoHyperlink), destTheme.Colors(MsoThemeColorSchemeIndex.msoHyperlink));
            modiColor(srcTheme.Colors(MsoThemeColorSchemeIndex.msoFollowedHyperlink), destTheme.Colors(MsoThemeColorSchemeIndex.msoFollowedHyperlink));
        }

        // 插入后幻灯片背景设置
        private bool copySlideBg(PPT.Slide toslide, PPT.Slide fromSlide)
        {
            if (toslide == null || fromSlide == null) return false;

            try
            {
                // Theme colours are copied first and stay changed even when the background is
                // neither solid nor picture and false is returned.
                ThemeColorScheme toSlideTScheme = toslide.ThemeColorScheme;
                ThemeColorScheme fromSlideTScheme = fromSlide.ThemeColorScheme;

                // 主题
                modiTheme(fromSlideTScheme, toSlideTScheme);

                // 背景
                PPT.ShapeRange backRange = fromSlide.Background;
                if (backRange != null)
                {
                    if (backRange.Fill.Type == MsoFillType.msoFillSolid)//纯色
                    {
                        // FollowMasterBackground is turned off before the fill is written, so the
                        // slide uses its own background.
                        toslide.FollowMasterBackground = MsoTriState.msoFalse;
                        toslide.Background.Fill.ForeColor.RGB = backRange.Fill.ForeColor.RGB;

                        return true;
                    }
                    else if (backRange.Fill.Type == MsoFillType.msoFillPicture)
                    {
                        // Ticks make the temporary file name differ between calls; the export is
                        // of the whole source slide, whose shapes were deleted earlier.
                        string imgPath = SybeNix.Common.AppConfig.TempFolder + "\\" + DateTime.Now.Ticks + ".png";
                        fromSlide.Export(imgPath, "png");
                        if (File.Exists(imgPath))
                        {
                            // The exported image already contains the source slide's master
                            // graphics, so the destination's master shapes are hidden.
                            toslide.DisplayMasterShapes = MsoTriState.msoFalse;
                            toslide.FollowMasterBackground = MsoTriState.msoFalse;
                            toslide.Background.Fill.UserPicture(imgPath);
                            File.Delete(imgPath);
                        }

                        // Returns true even when the export produced no file.
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        // 集合转换为SlideRange
        private PPT.SlideRange slidesToSlideRange(List<PPT.Slide> slides)
        {
            List<int> slidesIndexs = ConvertToIndexs(slides);
            if (slidesIndexs.Count > 0)
            {
                // The range is built on the presentation that owns the first slide, so all slides
                // must come from one presentation.
                PPT.Presentation prs = slides[0].Parent as PPT.Presentation;

                return prs.Slides.Range(slidesIndexs.ToArray());
            }

            return null;
        }

        // slide转换为序号集合
        private List<int> ConvertToIndexs(List<PPT.Slide> slides)
        {
            List<int> allSlidesIndexs = new List<int>();
            try
            {
                // An empty list makes slides[0] throw; the catch returns the empty list, which
                // slidesToSlideRange turns into null.
                PPT.Presentation presentation = slides[0].Parent as PPT.Presentation;

                foreach (PPT.Slide slide in slides)
                {
                    for (int index = 1; index <= presentation.Slides.Count; index++)
                    {
                        // Indexes are found by SlideID, giving 1-based positions in the order of
                        // the input list.
                        if (slide.SlideID == presentation.Slides[index].SlideID)
                        {
                            allSlidesIndexs.Add(index);
                            break;
                        }
                    }
                }
            }
            catch { }

            return allSlidesIndexs;
        }
    }
}
