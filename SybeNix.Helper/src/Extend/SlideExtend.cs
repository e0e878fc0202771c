/*
 * Selects a slide in the active window and reads or writes the text of a slide's notes page.
 * TrySelect moves the view only when the window shows a different slide, and GetShape finds the
 * notes text shape that both GetRemark and SetRemark use.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;
using Point = System.Windows.Point;

namespace SybeNix.Helper.Extend
{
    internal static class SlideExtend
    {
        internal static void TrySelect(this Slide slide)
        {
            try
            {
                var presentation = slide.ParentOf<Presentation>();
                var window = presentation.GetActiveWindow();
                var current = window.GetViewSlide() as Slide;
                // Slides are compared by SlideID, so the same slide reached through two references
                // still matches; a layout or master in view counts as a different slide.
                if (current == null || current.SlideID != slide.SlideID)
                {
                    try
                    {
                        // The window goes to slide view and then normal view before moving to the
                        // slide; if a switch throws, the move still runs.
                        window.ViewType = PpViewType.ppViewSlide;
                        window.ViewType = PpViewType.ppViewNormal;
                        SelectedSlide(ref slide, ref window);
                    }
                    catch (Exception)
                    {
                        SelectedSlide(ref slide, ref window);
                    }


                    // With no active window the calls above throw and the error is only logged.
                    slide.Select();
                }
            }
            catch (Exception exp)
            {
                LoggerCommon.Instance.Error(exp, "选择失败！");
            }
        }

        internal static void SelectedSlide(ref Slide obj, ref DocumentWindow obj2)
        {
            // SlideIndex is the slide's current position counted from 1, the form GotoSlide takes.
            obj2.View.GotoSlide(obj.SlideIndex);
        }

        internal static string GetRemark(this Slide slide)
        {
            Shape shape = GetShape(slide);
            if (shape == null)
            {
                return string.Empty;
            }
            return shape.TextFrame.TextRange.Text;
        }

        internal static void SetRemark(this Slide slide, string remark)
        {
            Shape shape = GetShape(slide);
            if (shape == null)
            {
                return;
            }
            shape.TextFrame.TextRange.Text = remark;
        }

        private static Shape GetShape(Slide slide)
        {
            // Collections here are indexed from 1, so 2 means the second placeholder, then the
            // second shape; each must have a text frame, otherwise the result is null.
            if (((_Slide)slide).NotesPage.Shapes.Placeholders.Count >= 2)
            {
                var shape = ((_Slide)slide).NotesPage.Shapes.Placeholders[2];
                if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return shape;
                }
            }
            if (((_Slide)slide).NotesPage.Shapes.Count >= 2)
            {
                var shape = ((_Slide)slide).NotesPage.Shapes[2];
                if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return shape;
                }
            }
            return null;
        }
    }
}
