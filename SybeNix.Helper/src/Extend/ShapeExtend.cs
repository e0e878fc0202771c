/*
 * Extension methods that save and restore a shape's position, size, picture crop and stacking
 * order, copy it to the clipboard, and select it after bringing its slide, master or layout into
 * view. Rects here are in points, except in the RecoverRect overload with a slide size, which
 * takes fractions of the slide.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using Point = System.Windows.Point;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SybeNix.Helper.Extend
{
    internal static class ShapeExtend
    {
        internal static Rect GetRect(this Shape shape)
        {
            // Left, Top, Width and Height in slide points; RecoverRect with two arguments writes
            // them back unchanged.
            return new Rect(shape.Left, shape.Top, shape.Width, shape.Height);
        }

        internal static void RecoverRect(this Shape shape, Rect args)
        {
            shape.Left = (float)args.Left;
            shape.Top = (float)args.Top;
            shape.Width = (float)args.Width;
            shape.Height = (float)args.Height;
        }

        /// <summary>
        /// A call with only two arguments binds to the overload above, so this one runs only when
        /// the slide size argument is written out; null there takes the size from the shape's
        /// presentation.
        /// </summary>
        internal static void RecoverRect(this Shape shape, Rect rect, System.Windows.Size? slideSize = default)
        {
            System.Windows.Size size = slideSize ?? PresentationExtend.GetSlideSize((object)shape.Parent);

            // Each component is multiplied by the slide size: on a 960 by 540 slide, (0.1, 0.2,
            // 0.5, 0.25) becomes Left 96, Top 108, Width 480, Height 135.
            var args = new Rect(rect.Left * (double)size.Width, rect.Top * (double)size.Height, rect.Width * (double)size.Width, rect.Height * (double)size.Height);
            RecoverRect(shape, args);
        }


        internal static void TryCopy(this Shape shape)
        {
            try
            {
                // Waits until the clipboard can be read before clearing it and again after Copy;
                // any failure is logged, not thrown.
                IDataObjectExtend.ValidClipboard();
                IDataObjectExtend.ClearClipboard();
                shape.Copy();
                IDataObjectExtend.ValidClipboard();
            }
            catch (Exception exp)
            {
                LoggerCommon.Instance.Error(exp, "复制出错！");
            }
        }

        internal static void TrySelect(this Shape shape, bool replace = true)
        {
            try
            {
                // The shape's parent is shown first so Select acts in that view; replace false
                // adds the shape to the current selection.
                SlideSelect(shape.Parent);
                shape.Select(replace ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
            }
            catch (Exception exp)
            {
                LoggerCommon.Instance.Error(exp, "选择失败");
            }
        }

        private static void SlideSelect(object obj)
        {
            // Dispatches on the parent type; a parent that is none of the three is ignored.
            var slide = obj as Slide;
            if (slide != null)
            {
                slide.TrySelect();
                return;
            }

            var master = obj as Master;
            if (master != null)
            {
                master.Select();
                return;
            }

            var layout = obj as CustomLayout;
            if (layout == null)
            {
                return;
            }
            layout.TrySelect();
        }

        internal static Rect GetCropPictureRect(this Shape shape)
        {
            var crop = shape.PictureFormat.Crop;
            // Left and Top hold the picture offsets and Width and Height the picture size, the
            // layout RestoreCropPictureRect reads back.
            return new Rect(crop.PictureOffsetX, crop.PictureOffsetY, crop.PictureWidth, crop.PictureHeight);
        }

        internal static void RestoreCropPictureRect(this Shape shape, Rect rect)
        {
            var crop = shape.PictureFormat.Crop;
            crop.PictureHeight = (float)rect.Height;
            crop.PictureWidth = (float)rect.Width;
            crop.PictureOffsetX = (float)rect.Left;
            crop.PictureOffsetY = (float)rect.Top;
        }

        /// <summary>
        /// Steps one layer at a time. If the target is outside the range of positions on the slide,
        /// the shape moves as far as it can and then stops.
        /// </summary>
        internal static void RestoreZOrderPosition(this Shape shape, int zOrderPosition)
        {
            // From position 5 to a target of 2 the shape is sent back three times; a target of 0
            // stops at 1, when the position no longer changes.
            while (shape.ZOrderPosition > zOrderPosition)
            {
                var before = shape.ZOrderPosition;
                shape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendBackward);
                if (shape.ZOrderPosition == before)
                {
                    break;
                }
            }

            while (shape.ZOrderPosition < zOrderPosition)
            {
                var before = shape.ZOrderPosition;
                shape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringForward);
                if (shape.ZOrderPosition == before)
                {
                    break;
                }
            }
        }
    }
}
