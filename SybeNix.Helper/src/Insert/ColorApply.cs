/*
 * Recolours PowerPoint slides from a colour-scheme file. ApplyFromFile picks either every slide of
 * the active window's presentation or only the slide in view. ApplyToSlides then loads the file
 * through OfficeColorSchemeModel and applies it to each slide's ThemeColorScheme. Exceptions from
 * the apply step are logged and reported as false.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Helper.Extend;
using SybeNix.Module;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SybeNix.Helper.Insert
{
    /// <summary>
    /// 改变配色
    /// </summary>
    internal class ColorApply : SlideBases
    {
        /// <summary>
        /// Set by each ApplyFromFile call; being private, it is read only within this class.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application _app = null;
        public ColorApply()
        {
        }

        internal bool ApplyFromFile(Microsoft.Office.Interop.PowerPoint.Application application, string strFilePath, bool bApplyAll)
        {
            if (!System.IO.File.Exists(strFilePath)) return false;

            _app = application;
            List<Slide> slides = null;

            // Range() with no arguments covers every slide, and the result is filtered to Slide
            // objects. When no slide is in view, the single-slide path keeps an empty list, which
            // passes the null check and applies to nothing while still returning true.
            if (bApplyAll)
            {
                SlideRange slideRange = (SlideRange)_app.ActiveWindow.Presentation.Slides.Range();
                if (slideRange != null)
                {
                    slides = slideRange.OfType<Slide>().ToList<Slide>();
                }
            }
            else
            {
                slides = new List<Slide>();
                Slide slide = _app.ActiveWindow.GetViewSlide() as Slide;
                if (slide != null)
                {
                    slides.Add(slide);
                }
            }

            if (slides == null)
            {
                return false;
            }
            var bret = false;
            try
            {
                ApplyToSlides(slides, strFilePath);
                bret = true;
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "改变主题应用失败！");
            }
            return bret;
        }


        private void ApplyToSlides(List<Slide> slides, string xmlFilePath)
        {
            if (slides == null)
            {
                throw new Exception("Resources.SlideRangeError");
            }
            if (!System.IO.File.Exists(xmlFilePath)) return;

            // A file that loads as a null scheme ends the call without an exception, so
            // ApplyFromFile still reports success.
            var scheme = OfficeColorSchemeModel.FromFilePath(xmlFilePath);
            if (scheme == null)
            {
                return;
            }

            foreach (Slide item in slides)
            {
                scheme.Apply(item.ThemeColorScheme);
            }
        }
    }
}
