/*
 * Inserts a picture file onto a PowerPoint slide, scaled to fit two thirds of the slide and
 * centred. InsertFromFile chooses the target slide, either the one in view or a new blank slide
 * after the last selected slide. InsertPicture measures the image, scales it with GetQProportionWH
 * when it exceeds the bound, and adds it at the computed rectangle.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Helper.Extend;
using SybeNix.Module;
using System.Linq;
using System.Windows;

namespace SybeNix.Helper.Insert
{
    /// <summary>
    /// 图片插入
    /// </summary>
    internal static class PictureInsert
    {
        internal static bool InsertFromFile(Microsoft.Office.Interop.PowerPoint.Application app, string strFilePath, bool bInsertNew)
        {
            if (!System.IO.File.Exists(strFilePath)) return false;


            var selection = app.ActiveWindow.Selection;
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

            // A null shape from InsertPicture is reported as false.
            return (InsertPicture(slide, strFilePath) != null);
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
            // This version uses non-strict comparisons and has a final else, so an object that
            // fits comes back at its own size. For example, a bound of 640x360 and an image of
            // 1920x1080 make the products equal, which selects the height rate of 1/3 and gives
            // 640x360; an image of 800x300 gives a rate of 0.8 and a result of 640x240.
            if (srcw1 >= srcw && srch1 >= srch)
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
            else if (srcw1 >= srcw && srch1 <= srch)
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
            else if (srcw1 <= srcw && srch1 >= srch)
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
            else
            {
                outW = srcw1;
                outH = srch1;
            }
        }

        /// <summary>
        /// slide is typed as object; its Shapes collection is read through ReflexExt, and
        /// GetSlideSize takes the same object. AddPicture receives LinkToFile false and
        /// SaveWithDocument true, so the picture is embedded rather than linked.
        /// </summary>
        internal static Shape InsertPicture(object slide, string filePath)
        {
            //slide page width height
            var size = PresentationExtend.GetSlideSize(slide);
            double pptWidth = size.Width;
            double pptHeight = size.Height;

            //图片大小
            var picSZ = BitmapCommon.GetImageSizeFromFilePath(filePath);
            Shapes shapes = ReflexExt.GetObject<Shapes>(slide, "Shapes", true);
            // The bound is two thirds of each slide side, such as 640x360 on a 960x540 slide. The
            // image size from GetImageSizeFromFilePath is compared with the bound and passed to
            // AddPicture as points without conversion.
            double minW = pptWidth * (2.0 / 3.0);
            double minH = pptHeight * (2.0 / 3.0);
            Rect rect;
            //等比例缩放
            if (picSZ.Width > minW || picSZ.Height > minH)
            {
                float picW = 0, picH = 0;
                GetQProportionWH((float)minW, (float)minH, (float)picSZ.Width, (float)picSZ.Height, ref picW, ref picH);
                Point pt = new Point((pptWidth - picW) / 2, (pptHeight - picH) / 2);
                rect = new Rect(pt.X, pt.Y, picW, picH);
            }
            else
            {
                // An image within the bound keeps its size and is only centred, so a 400x300 image
                // on a 960x540 slide lands at 280,120.
                Point pt = new Point((pptWidth - picSZ.Width) / 2, (pptHeight - picSZ.Height) / 2);
                rect = new Rect(pt, picSZ);
            }

            Shape newShape = shapes.AddPicture(filePath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (float)rect.Left, (float)rect.Top, (float)rect.Width, (float)rect.Height);
            return newShape;
        }

    }
}
