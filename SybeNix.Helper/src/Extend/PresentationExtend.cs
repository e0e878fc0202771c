/*
 * Window, size and emptiness queries on a presentation, each reached through the _Presentation
 * interface.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;

namespace SybeNix.Helper.Extend
{
    internal static class PresentationExtend
    {

        internal static DocumentWindow GetActiveWindow(this Presentation presentation)
        {
            // Null when no document window reports Active as true; callers check for that.
            return ((_Presentation)presentation).Windows.OfType<DocumentWindow>().FirstOrDefault(x => x.Active == Microsoft.Office.Core.MsoTriState.msoTrue);
        }


        internal static DocumentWindow GetActiveWindows(this Presentation presentation)
        {
            // Returns the first window in any of the three window states, whether or not it is the
            // active one.
            return ((_Presentation)presentation).Windows.OfType<DocumentWindow>().FirstOrDefault(x => x.WindowState == PpWindowState.ppWindowMaximized || x.WindowState == PpWindowState.ppWindowMinimized || x.WindowState == PpWindowState.ppWindowNormal);
        }

        internal static System.Windows.Size GetSlideSize(this Presentation presentation)
        {
            // Width and height as stored in PageSetup, which PowerPoint gives in points.
            return new System.Windows.Size(((_Presentation)presentation).PageSetup.SlideWidth, ((_Presentation)presentation).PageSetup.SlideHeight);
        }

        internal static System.Windows.Size GetSlideSize(object slide)
        {
            // Reads the slide size of the presentation that ParentOf finds for the object.
            return slide.ParentOf<Presentation>().GetSlideSize();
        }

        /// <summary>
        /// True for no slides or one slide with at most two shapes, false for two or more slides or
        /// on any exception; one slide with 2 shapes gives true, with 3 gives false.
        /// </summary>
        internal static bool IsBank(this Presentation presentation)
        {
            try
            {
                var slides = ((_Presentation)presentation).Slides.OfType<Slide>();
                int count = slides.Count();
                if (count >= 2) return false;
                if (count == 0) return true;
                foreach (var item in slides)
                {
                    return ((_Slide)item).Shapes.Count <= 2;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
