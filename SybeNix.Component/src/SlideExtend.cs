/*
 * Activates slides in a presentation's document window and reads the window's current slide
 * object. TrySlideSelect returns early when the window already shows the slide with the same
 * SlideID. Otherwise it switches the view to slide and back to normal, goes to the slide's index,
 * and selects it. GetObjectInDocumentWindow is used by the selection helpers to learn which slide,
 * master or layout is showing. It returns null on failure, as does GetSlideRangeInSelection.
 */
using Microsoft.Office.Interop.PowerPoint;

using SybeNix.Common;

using System;
using System.Linq;

namespace SybeNix.Component
{
    internal static class SlideExtend
    {
        internal static void TrySlideSelect(this Slide slide)
        {
            try
            {
                var presentation = slide.ParentOf<Presentation>();

                var window = presentation.GetDocumentWindowInPresentation();

                var sd = window.GetObjectInDocumentWindow() as Slide;

                // Comparing SlideID rather than object references identifies the same slide even
                // through different COM wrappers.
                if (sd != null && ((_Slide)sd).SlideID == ((_Slide)slide).SlideID)
                    return;

                try
                {
                    // If switching the view type fails, the error is logged and GotoSlide is still
                    // attempted in the catch block.
                    window.ViewType = PpViewType.ppViewSlide;
                    window.ViewType = PpViewType.ppViewNormal;

                    GotoSlide(ref slide, ref window);
                }
                catch (Exception e)
                {
                    LoggerCommon.Instance.Error(e, $"{nameof(TrySlideSelect)} 异常");

                    GotoSlide(ref slide, ref window);
                }

                ((_Slide)slide).Select();
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, $"{nameof(TrySlideSelect)} 异常");
            }
        }


        internal static SlideRange GetSlideRangeInSelection(this Selection selection)
        {
            try
            {
                return selection.SlideRange;
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, $"{nameof(GetSlideRangeInSelection)} 异常");

                return null;
            }
        }


        internal static object GetObjectInDocumentWindow(this DocumentWindow window)
        {
            try
            {
                object sl = window?.View.Slide;

                // For a Master, the Parent of its Shapes collection is returned instead of the
                // view's object.
                return sl is Master
                    ? sl.InvokeGetProperty<Shapes>("Shapes", true).Parent
                    : sl;
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, $"{nameof(GetObjectInDocumentWindow)} 异常");

                return null;
            }
        }


        /// <summary>
        /// Navigation uses SlideIndex, the slide's current position in the presentation.
        /// </summary>
        private static void GotoSlide(ref Slide slide, ref DocumentWindow documentWindow) =>
            documentWindow.View.GotoSlide(((_Slide)slide).SlideIndex);
    }
}
