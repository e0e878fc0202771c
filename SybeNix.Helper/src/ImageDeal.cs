/*
 * Turns selected pictures on the active PowerPoint slide into blurred, darkened full-slide
 * backgrounds, sets blur strength on selected pictures, and crops a picture into an autoshape's
 * fill. ImgDeal duplicates each selected shape, resizes the copy with EqualProportion and adds
 * picture effects to it. It then exports the copy as a PNG to the temp folder, centre-crops that
 * file in BuildPic and places the result through AddPicToShape. CutImgProcess checks for exactly
 * two suitable shapes and orders them for CutImg, which loads the exported picture into the
 * autoshape's fill with matching crop offsets. Selection problems reach the user through
 * updateNotify instead of an exception.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace SybeNix.Helper
{
    /// <summary>
    /// 主要用于图片处理，比如炫技背景。图片裁剪等
    /// </summary>
    class ImageDeal
    {
        /// <summary>
        /// Handlers receive the message text to show the user. Each message raised in this class
        /// asks the user to change the selection and try again.
        /// </summary>
        internal delegate void TipNotify(string strTipInfo);

        /// <summary>
        /// Raised by ImgDeal and VirtualBlur with each warning.
        /// </summary>
        internal event TipNotify updateNotify;

        #region 图片处理
        /// <summary>
        ///等比例缩放图片
        /// </summary>
        /// <param name="fslideW">PPT页面宽</param>
        /// <param name="fslideH">PPT页面高</param>
        /// <param name="fPicW">图片宽</param>
        /// <param name="fPicH">图片高</param>
        /// <param name="fTmpW">输出变换后的宽</param>
        /// <param name="fTmpH">输出变换后的高</param>
        private void EqualProportion(float fslideW, float fslideH, float fPicW, float fPicH, ref float fTmpW, ref float fTmpH)
        {
            // Small picture case: scale up so the picture covers the slide in both directions.
            // Example: on a 960x540 slide, a 400x300 picture gets max(960/400, 540/300) = 2.4,
            // giving 960x720.
            if (fPicW <= fslideW && fPicH <= fslideH) // 小图处理
            {
                float fRSpace = Math.Max(fslideW / fPicW, fslideH / fPicH);
                fTmpW = fPicW * fRSpace;
                fTmpH = fPicH * fRSpace;
            }
            else if (fPicW >= fslideW && fPicH >= fslideH)
            {
                // Large picture case: both ratios are at most 1, and taking the larger one shrinks
                // the picture only until one side meets the slide, so the picture still covers the
                // slide. Example: a 2000x1000 picture on a 960x540 slide gives max(0.48, 0.54) =
                // 0.54, which yields 1080x540.
                float fRSpace = Math.Max(fslideW / fPicW, fslideH / fPicH);
                fTmpW = fPicW * fRSpace;
                fTmpH = fPicH * fRSpace;
            }
            else if (fPicW >= fslideW && fPicH <= fslideH)
            {
                // Wide but short picture: scaling by the height ratio makes the height equal the
                // slide height, and because that ratio is at least 1 the width stays wider than
                // the slide. Example: 1200x300 on 960x540 scales by 1.8 to 2160x540.
                float fRSpace = fslideH / fPicH;
                fTmpW = fPicW * fRSpace;
                fTmpH = fPicH * fRSpace;
            }
            else if (fPicW <= fslideW && fPicH >= fslideH)
            {
                // Tall but narrow picture: scaling by the width ratio makes the width equal the
                // slide width while the height stays at least the slide height. The four branches
                // together cover every size, so both ref outputs are always written.
                float fRSpace = fslideW / fPicW;
                fTmpW = fPicW * fRSpace;
                fTmpH = fPicH * fRSpace;
            }
        }

        /// <summary>
        /// 用shape.Export方法
        /// </summary>
        /// <param name="shape"></param>
        private void ExpPicByShape(Microsoft.Office.Interop.PowerPoint.Shape shape, string picFilePath)
        {
            // Renders the shape, with its current picture effects, to a PNG file positioned
            // relative to the slide. ImgDeal calls this so that BuildPic can read the effects back
            // as plain pixels.
            shape.Export(picFilePath, Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
        }

        /// <summary>
        /// 对图片进行背景处理
        /// </summary>
        /// <param name="app"></param>
        internal void ImgDeal(Application app)
        {
            //#图片等比缩放
            bool isScale = true;
            //#是否设置背景图片添加模糊
            bool isVBlur = true;
            //#是否设置背景图片降低透明
            bool isTransparent = true;
            //#背景是否与图片重叠
            bool isOverAll = true;

            // Anything other than a shape selection stops here with a prompt, before any shape is
            // duplicated.
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                this.updateNotify?.Invoke("请选中一张图片后,再重新操作");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange ranges = selection.ShapeRange;
            Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide as Microsoft.Office.Interop.PowerPoint.Slide;
            int num = ranges.Count;
            float slideW = app.ActivePresentation.PageSetup.SlideWidth;
            float slideH = app.ActivePresentation.PageSetup.SlideHeight;

            // ShapeRange indexes start at 1 because it is a COM collection.
            for (int i = 1; i <= num; i++)
            {
                #region 处理操作图片
                var pShape = ranges[i];
                // Duplicate returns a ShapeRange, and [1] is the new copy. Only the copy gets
                // resized and given effects; the original stays as the foreground picture.
                Microsoft.Office.Interop.PowerPoint.Shape shapeTmp = pShape.Duplicate()[1];
                //#等比例缩放处理
                if (isScale)
                {
                    // With the aspect ratio unlocked, setting Width and then Height applies both
                    // values exactly. If it stayed locked, PowerPoint would rescale the other side
                    // after each assignment.
                    if (shapeTmp.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        shapeTmp.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoFalse;
                    }
                    // Example: on a 960x540 slide a 400x300 copy becomes 960x720 and is then
                    // pinned at 0,0. The extra 180 points below the slide are removed later by
                    // BuildPic.
                    EqualProportion(slideW, slideH, shapeTmp.Width, shapeTmp.Height, ref slideW, ref slideH);
                    shapeTmp.Width = slideW;
                    shapeTmp.Height = slideH;
                    shapeTmp.Left = 0;
                    shapeTmp.Top = 0;
                    // The original is raised above its enlarged copy so that it stays visible.
                    pShape.ZOrder(MsoZOrderCmd.msoBringToFront);
                }
                else
                {
                    shapeTmp.Width = pShape.Width * 1.5f;
                    shapeTmp.Height = pShape.Height * 1.5f;
                    pShape.ZOrder(MsoZOrderCmd.msoBringToFront);
                }
                //#虚化
                if (isVBlur)
                {
                    // When the copy has no picture effects yet, a blur is inserted at position 0
                    // and its first parameter is set to 30. Otherwise every existing blur is set
                    // to 30, and a new blur is inserted only if the loop finds none.
                    if (shapeTmp.Fill.PictureEffects.Count == 0)
                    {
                        var pe = shapeTmp.Fill.PictureEffects.Insert(Microsoft.Office.Core.MsoPictureEffectType.msoEffectBlur, 0);
                        pe.EffectParameters[1].Value = 30f;
                    }
                    else
                    {
                        // -1 means no blur effect was found among the existing effects.
                        int isExist = -1;
                        for (int ii = 1; ii <= shapeTmp.Fill.PictureEffects.Count; ii++)
                        {
                            if (shapeTmp.Fill.PictureEffects[ii].Type == Microsoft.Office.Core.MsoPictureEffectType.msoEffectBlur)
                            {
                                var tmp = shapeTmp.Fill.PictureEffects[ii];
                                tmp.EffectParameters[1].Value = 30f;
                                isExist = 1;
                            }
                        }
                        if (isExist == -1)
                        {
                            var pe = shapeTmp.Fill.PictureEffects.Insert(Microsoft.Office.Core.MsoPictureEffectType.msoEffectBlur, 0);
                            pe.EffectParameters[1].Value = 30f;
                        }
                    }
                }
                //#降低透明
                if (isTransparent)
                {
                    // This uses the same insert-or-update pattern as the blur, but for the
                    // brightness-contrast effect with its first parameter at -0.45. When blur is
                    // enabled the effect count is already non-zero here, so the else branch runs.
                    if (shapeTmp.Fill.PictureEffects.Count == 0)
                    {
                        var pe = shapeTmp.Fill.PictureEffects.Insert(Microsoft.Office.Core.MsoPictureEffectType.msoEffectBrightnessContrast, 0);
                        pe.EffectParameters[1].Value = -0.45f;
                    }
                    else
                    {
                        int isExist = -1;
                        for (int ii = 1; ii <= shapeTmp.Fill.PictureEffects.Count; ii++)
                        {
                            if (shapeTmp.Fill.PictureEffects[ii].Type == Microsoft.Office.Core.MsoPictureEffectType.msoEffectBrightnessContrast)
                            {
                                var tmp = shapeTmp.Fill.PictureEffects[ii];
                                tmp.EffectParameters[1].Value = -0.45f;
                                isExist = 1;
                            }
                        }
                        if (isExist == -1)
                        {
                            var pe = shapeTmp.Fill.PictureEffects.Insert(Microsoft.Office.Core.MsoPictureEffectType.msoEffectBrightnessContrast, 0);
                            pe.EffectParameters[1].Value = -0.45f;
                        }
                    }
                }
                // A random 10-character file name keeps the files of different loop passes from
                // overwriting each other in the temp folder.
                string strPath = AppConfig.TempFolder + "\\" + RandomStringBuilder.Create(10) + ".png";
                ExpPicByShape(shapeTmp, strPath);
                // This re-read restores the slide size that EqualProportion overwrote above.
                slideW = app.ActivePresentation.PageSetup.SlideWidth;
                slideH = app.ActivePresentation.PageSetup.SlideHeight;

                string strOutPath = AppConfig.TempFolder + "\\" + RandomStringBuilder.Create(10) + ".png";
                // BuildPic writes the centre of the exported image, cut to slide size, to a second
                // temp file.
                BuildPic(strPath, slideW, slideH, strOutPath);

                // The background is a rectangle the size of the slide, placed at its top-left
                // corner and filled with the cropped image.
                Microsoft.Office.Interop.PowerPoint.Shape picBackShape = AddPicToShape(slide, strOutPath, 0, 0, slideW, slideH);
                #region 完成删除图片等操作
                // Both temp files and the effects copy are removed once the rectangle's fill holds
                // the picture. The original is then raised again so it sits above the new
                // background.
                FileCommon.DelFile(strPath);
                FileCommon.DelFile(strOutPath);
                shapeTmp.Delete();
                pShape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringToFront);
                #endregion

                #region 图片重叠与否

                // Both shapes are then addressed by name as one range, for alignment and grouping.
                List<string> tmpNames = new List<string>();

                tmpNames.Add(picBackShape.Name);
                tmpNames.Add(pShape.Name);
                //#重新进行排版
                if (isOverAll)
                {

                    if (isScale)
                    {
                        // msoFalse aligns the two shapes with each other rather than with the
                        // slide, so the picture and its background end up centred on one another.
                        slide.Shapes.Range(tmpNames.ToArray()).Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                        slide.Shapes.Range(tmpNames.ToArray()).Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                    }
                }
                #endregion

                // Only a picture is grouped with its background; any other shape type stays a
                // separate shape.
                if (pShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                {
                    slide.Shapes.Range(tmpNames.ToArray()).Group();
                }
                #endregion
            }

        }

        /// <summary>
        /// 图形添加图片
        /// </summary>
        /// <param name="slide">添加的幻灯片</param>
        /// <param name="strPath">图片路径</param>
        /// <param name="fx">左上角x</param>
        /// <param name="fy">左上角y</param>
        /// <param name="fw">绘制宽</param>
        /// <param name="fh">绘制高</param>
        /// <returns></returns>
        private Microsoft.Office.Interop.PowerPoint.Shape AddPicToShape(Microsoft.Office.Interop.PowerPoint.Slide slide, string strPath, float fx, float fy, float fw, float fh)
        {
            var shapes = slide.GetObject<Microsoft.Office.Interop.PowerPoint.Shapes>("Shapes", true);
            // The rectangle takes the given position and size, and its line is hidden so that only
            // the picture fill shows.
            var picShape = shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, fx, fy, fw, fh);
            picShape.ShapeStyle = Microsoft.Office.Core.MsoShapeStyleIndex.msoShapeStylePreset1;
            picShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
            // The picture fills the whole rectangle. Locking the aspect ratio afterwards makes
            // later resizing keep the proportions.
            picShape.Fill.UserPicture(strPath);
            picShape.Fill.RotateWithObject = Microsoft.Office.Core.MsoTriState.msoTrue;
            picShape.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;

            return picShape;
        }

        /// <summary>
        /// 按照指定数据的图片选择最优化区域
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="fSlideW"></param>
        /// <param name="fSlideH"></param>
        /// <param name="strOutPath"></param>
        private void BuildPic(string strPath, float fSlideW, float fSlideH, string strOutPath)
        {
            // The Bitmap keeps the source file open until it is disposed below. ImgDeal deletes
            // that file only after this method returns.
            System.Drawing.Bitmap bImage = new System.Drawing.Bitmap(strPath);

            int nWidth = bImage.Width;
            int nHeight = bImage.Height;
            int nLeft = 0;

            int nTop = 0;

            //计算截取位置
            if (nWidth > fSlideW)
            {
                // Offsets centre the crop. Example: a 1200 px wide image on a 960 slide gives
                // nLeft = 120. The crop is slide-sized, or the image's own size where it is smaller.
                nLeft = (int)(nWidth - fSlideW) / 2;
            }
            // The vertical offset follows the same centring rule as the horizontal one. Example: a
            // 960x720 image on a 960x540 slide gives nTop = 90 and nLeft = 0, so the crop
            // rectangle is 0,90,960,540.
            if (nHeight > fSlideH)
            {
                nTop = (int)(nHeight - fSlideH) / 2;
            }

            //矩形区域
            Rectangle cloneRect = new Rectangle(nLeft, nTop, (int)Math.Min(fSlideW, nWidth), (int)Math.Min(fSlideH, nHeight));

            // Cloning to 24bpp RGB drops any alpha channel, so the saved background has no
            // transparent areas.
            Bitmap outPic = bImage.Clone(cloneRect, PixelFormat.Format24bppRgb);

            outPic.Save(strOutPath);

            //释放

            bImage.Dispose();
            // Both bitmaps are disposed only after the save, which releases the lock on the source
            // file.
            outPic.Dispose();
        }


        /// <summary>
        /// 检测当前选中图
        /// </summary>
        /// <param name="app"></param>
        internal bool BIsPic(Application app)
        {
            // Returns true only when exactly one shape is selected and it is a picture. A
            // selection of several shapes returns false without a message.
            bool bSelect = false;
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;


            #region 判断


            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                updateNotify?.Invoke("请选中一张图片后,再重新操作");
                return bSelect;
            }

            Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide as Microsoft.Office.Interop.PowerPoint.Slide;



            Microsoft.Office.Interop.PowerPoint.ShapeRange ranges = selection.ShapeRange;

            int num = ranges.Count;
            if (num == 1)
            {
                Microsoft.Office.Interop.PowerPoint.Shape pShape = ranges[1];
                Microsoft.Office.Core.MsoShapeType typeShape = pShape.Type;
                if (typeShape != Microsoft.Office.Core.MsoShapeType.msoPicture)
                {
                    updateNotify?.Invoke("请选中一张图片后,再重新操作");
                    return bSelect;
                }
                bSelect = true;
            }
            #endregion
            return bSelect;
        }

        /// <summary>
        /// Sets the blur of each selected picture to value, using the same insert-or-update pattern
        /// as ImgDeal but on the shapes themselves rather than on copies.
        /// </summary>
        internal void VirtualBlur(Application app, int value)
        {
            // Effect parameters are floats, so the integer strength is converted once here.
            float fv = value;
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                this.updateNotify?.Invoke("请选中一张图片后,再重新操作");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide as Microsoft.Office.Interop.PowerPoint.Slide;
            Microsoft.Office.Interop.PowerPoint.ShapeRange ranges = selection.ShapeRange;

            int num = ranges.Count;
            for (int i = 1; i <= num; i++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape pShape = ranges[i];
                Microsoft.Office.Core.MsoShapeType typeShape = pShape.Type;
                // The loop stops at the first shape that is not a picture. Pictures earlier in the
                // selection keep the blur they already received.
                if (typeShape != Microsoft.Office.Core.MsoShapeType.msoPicture)
                {
                    this.updateNotify?.Invoke("请选中一张图片后,再重新操作");
                    return;
                }
                #region 虚化

                if (pShape.Fill.PictureEffects.Count == 0)
                {
                    var pe = pShape.Fill.PictureEffects.Insert(Microsoft.Office.Core.MsoPictureEffectType.msoEffectBlur, 0);
                    pe.EffectParameters[1].Value = fv;
                }
                else
                {
                    // -1 means no existing blur was found, so a new one is inserted after the
                    // loop.
                    int isExist = -1;
                    for (int ii = 1; ii <= pShape.Fill.PictureEffects.Count; ii++)
                    {
                        if (pShape.Fill.PictureEffects[ii].Type == Microsoft.Office.Core.MsoPictureEffectType.msoEffectBlur)
                        {
                            var tmp = pShape.Fill.PictureEffects[ii];
                            tmp.EffectParameters[1].Value = fv;
                            isExist = 1;
                        }
                    }
                    if (isExist == -1)
                    {
                        var pe = pShape.Fill.PictureEffects.Insert(Microsoft.Office.Core.MsoPictureEffectType.msoEffectBlur, 0);
                        pe.EffectParameters[1].Value = fv;
                    }
                }

                #endregion
            }
        }

        #endregion 图片设置

        #region 图片裁切
        /// <summary>
        /// 裁剪前图片校验
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        internal bool CutImgProcess(Application app)
        {
            // All failed checks below show this same message and return false.
            string strErrInfo = "请分别选择一张图片和一张图形后，再重新操作。";

            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            // The picture is exported into the presentation's own folder, not the temp folder.
            String strPreFolder = app.ActivePresentation.Path;
            // Exactly two selected shapes are required; any other count ends the check here.
            if (!(selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && (selection.ShapeRange.Count == 2)))
            {

                this.updateNotify?.Invoke(strErrInfo);
                return false;
            }
            Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide as Microsoft.Office.Interop.PowerPoint.Slide;

            Microsoft.Office.Interop.PowerPoint.ShapeRange ranges = selection.ShapeRange;
            Microsoft.Office.Core.MsoShapeType type1 = ranges[1].Type;
            Microsoft.Office.Core.MsoShapeType type2 = ranges[2].Type;
            // The pairs are sorted so that CutImg always receives the picture source first and the
            // autoshape second. With two autoshapes, the first one becomes the source.
            if (type1 == Microsoft.Office.Core.MsoShapeType.msoAutoShape && type2 == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
            {
                this.CutImg(app, ranges, strPreFolder, ranges[1], ranges[2]);
            }
            else
            {
                if (type1 == Microsoft.Office.Core.MsoShapeType.msoAutoShape && type2 == Microsoft.Office.Core.MsoShapeType.msoPicture)
                {
                    this.CutImg(app, ranges, strPreFolder, ranges[2], ranges[1]);
                }
                else
                {
                    if (type2 == Microsoft.Office.Core.MsoShapeType.msoAutoShape && type1 == Microsoft.Office.Core.MsoShapeType.msoPicture)
                    {
                        this.CutImg(app, ranges, strPreFolder, ranges[1], ranges[2]);
                    }
                    else
                    {
                        if (type2 == Microsoft.Office.Core.MsoShapeType.msoAutoShape && type1 == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape shape = ranges[1];
                            try
                            {
                                // The value read here is never used; the read only serves as a
                                // test. If the placeholder has no picture, the read throws and the
                                // pair is rejected.
                                Microsoft.Office.Core.MsoPictureColorType type = shape.PictureFormat.ColorType;
                            }
                            catch (Exception)
                            {
                                this.updateNotify?.Invoke(strErrInfo);
                                return false;
                            }
                            this.CutImg(app, ranges, strPreFolder, ranges[1], ranges[2]);
                        }
                        else
                        {
                            if (type1 == Microsoft.Office.Core.MsoShapeType.msoAutoShape && type2 == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                            {
                                var shape = ranges[2];
                                try
                                {
                                    Microsoft.Office.Core.MsoPictureColorType type = shape.PictureFormat.ColorType;
                                }
                                catch (Exception)
                                {
                                    this.updateNotify?.Invoke(strErrInfo);
                                    return false;
                                }
                                this.CutImg(app, ranges, strPreFolder, ranges[2], ranges[1]);
                            }
                            else
                            {
                                this.updateNotify?.Invoke(strErrInfo);
                                return false;
                            }
                        }
                    }
                }
            }
            // True means CutImg has run.
            return true;
        }

        /// <summary>
        /// The result of the check is ignored here, because the user has already been notified on
        /// failure.
        /// </summary>
        internal void CutByImg(Application app)
        {
            //# 裁切图片校验返回
            CutImgProcess(app);
        }

        /// <summary>
        /// #CutByImg 图片裁切的外部调用函数
        /// </summary>
        /// <param name="app"></param>
        /// <param name="range"></param>
        /// <param name="apath"></param>
        /// <param name="pic1"></param>
        /// <param name="shape"></param>
        private void CutImg(Application app, Microsoft.Office.Interop.PowerPoint.ShapeRange range, String apath, Microsoft.Office.Interop.PowerPoint.Shape pic1, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide as Microsoft.Office.Interop.PowerPoint.Slide;
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            // Each shape from index 2 onward gets a suffix made from its index, for example a name
            // becoming name_2, and is renamed back at the end by that new name.
            for (int i = 2; i <= range.Count; i++)
            {
                list.Add(range[i].Name);
                range[i].Name = range[i].Name + "_" + ((object)i);
                list2.Add(range[i].Name);
            }
            Microsoft.Office.Interop.PowerPoint.Shape shape2 = pic1;
            // The fixed file name xshape.png is overwritten on every call and deleted after the
            // fill is set.
            shape2.Export(System.IO.Path.Combine(apath, "xshape.png"), Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
            // Unrotated shape: the fill loads the picture and rotates with the shape. The offsets
            // place the picture's centre at the source picture's centre, measured from the shape's
            // Left plus half the fill's current picture size. Example: source Left 100 and Width
            // 400 give a centre of 300, and shape Left 200 with PictureWidth 100 gives 250, so
            // OffsetX is 50. The picture size is then set to the source size.
            if (shape.Rotation == 0f)
            {
                shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                shape.Fill.UserPicture(System.IO.Path.Combine(apath, "xshape.png"));
                shape.Fill.TextureTile = Microsoft.Office.Core.MsoTriState.msoFalse;
                shape.Fill.RotateWithObject = Microsoft.Office.Core.MsoTriState.msoTrue;
                shape.PictureFormat.Crop.PictureOffsetX = (shape2.Left + shape2.Width / 2f) - (shape.Left + shape.PictureFormat.Crop.PictureWidth / 2f);
                shape.PictureFormat.Crop.PictureOffsetY = (shape2.Top + shape2.Height / 2f) - (shape.Top + shape.PictureFormat.Crop.PictureHeight / 2f);
                shape.PictureFormat.Crop.PictureHeight = shape2.Height;
                shape.PictureFormat.Crop.PictureWidth = shape2.Width;
            }
            else
            {
                // Rotated shape: Copy replaces the clipboard contents, and the pasted PNG copy is
                // centred on the shape. That copy's Left and Top are used in the offset formula
                // instead of the shape's.
                shape.Copy();
                var copySp = slide.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "", Microsoft.Office.Core.MsoTriState.msoFalse)[1];

                copySp.Left = shape.Left + shape.Width / 2f - copySp.Width / 2f;
                copySp.Top = shape.Top + shape.Height / 2f - copySp.Height / 2f;

                shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                shape.Fill.UserPicture(System.IO.Path.Combine(apath, "xshape.png"));
                shape.Fill.TextureTile = Microsoft.Office.Core.MsoTriState.msoFalse;
                // For a rotated shape the fill does not rotate with the shape, so the picture
                // keeps the slide's orientation.
                shape.Fill.RotateWithObject = Microsoft.Office.Core.MsoTriState.msoFalse;
                shape.PictureFormat.Crop.PictureOffsetX = (shape2.Left + shape2.Width / 2f) - (copySp.Left + shape.PictureFormat.Crop.PictureWidth / 2f);
                shape.PictureFormat.Crop.PictureOffsetY = (shape2.Top + shape2.Height / 2f) - (copySp.Top + shape.PictureFormat.Crop.PictureHeight / 2f);
                shape.PictureFormat.Crop.PictureHeight = shape2.Height;
                shape.PictureFormat.Crop.PictureWidth = shape2.Width;
                // The pasted helper image is only needed for its position, so it is removed once
                // the offsets are set.
                copySp.Delete();
            }
            FileCommon.DelFile(System.IO.Path.Combine(apath, "xshape.png"));
            // Restores each renamed shape by looking it up under its temporary name.
            for (int j = 0; j < list.Count<string>(); j++)
            {
                slide.Shapes[list2[j]].Name = list[j];
            }
        }
        #endregion
    }
}
