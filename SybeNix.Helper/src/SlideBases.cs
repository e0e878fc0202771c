/*
 * Turns a SlidesModel into slides of the active presentation: none, all slides, the current
 * selection, or a comma-separated list of numbers and "min:max" ranges. Hidden slides are left out
 * unless IsHiddenPage is set, but that filter applies only when a SlideRange was obtained. Range
 * mode also appends the parsed numbers to slidesModel.ArrBases, so repeated calls on one model add
 * them again. Any error while resolving slides is logged and rethrown.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Helper.Extend;
using SybeNix.Module;
using SybeNix.Module.Enum;

namespace SybeNix.Helper
{
    /// <summary>
    /// 幻灯片获取路径
    /// </summary>
    class SlideBases
    {
        internal virtual IEnumerable<Slide> GetSlideRange(Application app, SlidesModel slidesModel)
        {
            SlideRange slideRange = null;
            List<int> list = new List<int>();
            Slide slide = null;

            try
            {
                switch (slidesModel.SlideSelectionType)
                {
                    case SlideSelectionTypeEnum.No:
                        break;
                    case SlideSelectionTypeEnum.All:
                        slideRange = ((Presentation)app.ActiveWindow.Presentation).Slides.Range(Type.Missing);
                        break;
                    case SlideSelectionTypeEnum.Selected:
                        {
                            var selection = app.ActiveWindow.Selection;
                            switch (selection.Type)
                            {
                                // Slide, shape and text selections all expose a SlideRange. With
                                // no selection, only the slide in the current view is used. Any
                                // other selection type yields no slides.
                                case PpSelectionType.ppSelectionSlides:
                                case PpSelectionType.ppSelectionShapes:
                                case PpSelectionType.ppSelectionText:
                                    slideRange = selection.SlideRange;
                                    break;
                                case PpSelectionType.ppSelectionNone:
                                    slide = app.ActiveWindow.GetViewSlide() as Slide;
                                    break;
                            }
                            break;
                        }
                    case SlideSelectionTypeEnum.Range:
                        {
                            string strSlideNum = slidesModel.StrSlideNum;
                            if (!string.IsNullOrWhiteSpace(strSlideNum))
                            {
                                // A part with exactly two pieces around ':' is taken as an
                                // inclusive range, for example "2:4" gives 2, 3 and 4. A part like
                                // "5:3" makes Enumerable.Range throw, and a non-number makes
                                // Convert.ToInt32 throw; both are logged and rethrown below.
                                foreach (string[] strs in strSlideNum.Split(',').Select(x => x.Split(':')))
                                {
                                    if (strs.Count() == 2)
                                    {
                                        var nMin = Convert.ToInt32(strs[0]);
                                        var nMax = Convert.ToInt32(strs[1]);

                                        list.AddRange(Enumerable.Range(nMin, nMax - nMin + 1));
                                    }
                                }

                                var icount = 0;

                                // Plain numbers are added after the ranges. TryParse rejects range
                                // parts such as "3:5". Example: "1,3:5,8" produces 3, 4, 5, 1, 8.
                                list.AddRange(strSlideNum.Split(',').Where(x => x.GetType().Equals(typeof(string)) && int.TryParse((string)x, out icount)).Select(x => int.Parse((string)x)).ToArray());

                                list = list.Distinct().ToList();
                                slidesModel.ArrBases.AddRange(list);
                                // All slides are fetched here and narrowed to the requested
                                // numbers further down.
                                slideRange = ((Presentation)app.ActiveWindow.Presentation).Slides.Range(Type.Missing);
                            }
                            break;
                        }
                }

            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "获取幻灯片出错！");
                throw;
            }

            IEnumerable<Slide> slides;
            // Without a range the result is the view slide alone, or empty, and the hidden-slide
            // filter is not applied.
            if (slideRange == null)
            {
                var lsSelected = new List<Slide>();
                if (slide != null)
                {
                    lsSelected.Add(slide);
                }
                slides = lsSelected.AsEnumerable<Slide>();
            }
            else
            {
                slides = ((IEnumerable)slideRange).OfType<Slide>();

                if (!slidesModel.IsHiddenPage)
                {
                    slides = from x in ((IEnumerable)slideRange).OfType<Slide>()
                             where x.SlideShowTransition.Hidden == Microsoft.Office.Core.MsoTriState.msoFalse
                             select x;
                }

                // Slides come back in presentation order, not list order. Numbers that match no
                // slide index are skipped silently.
                if (slidesModel.SlideSelectionType == SlideSelectionTypeEnum.Range)
                {
                    var lsSlide = new List<Slide>();
                    foreach (Slide item in slides)
                    {
                        if (list.Contains(item.SlideIndex))
                        {
                            lsSlide.Add(item);
                        }
                    }
                    return lsSlide.AsEnumerable<Slide>();
                }
            }

            return slides;
        }

    }
}
