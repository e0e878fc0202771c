/*
 * Reads the selection of a PowerPoint window as slides, shapes or text, and fills the selected
 * shapes with a picture. GetSelectedShapeRange is the common step: ReplacePicture and
 * GetSelectedTextRange both start from it. It yields null for other selection types or when
 * reading the range fails, and both callers check for that.
 */
using ColorMine.ColorSpaces.Comparisons;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Common.Native;
using SybeNix.Helper.Draw;
using SybeNix.Module.Enum;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;

namespace SybeNix.Helper.Extend
{
    internal static class SelectionExtend
    {
        internal static SlideRange GetSelectedSlideRange(this Selection selection)
        {
            try
            {
                // Any exception while reading SlideRange becomes null.
                return selection.SlideRange;
            }
            catch
            {
                return null;
            }
        }

        internal static ShapeRange GetSelectedShapeRange(this Selection selection, bool needChildShapes = true)
        {
            ShapeRange result = null;
            switch (selection.Type)
            {
                case PpSelectionType.ppSelectionShapes:
                case PpSelectionType.ppSelectionText:
                    try
                    {
                        // With needChildShapes, shapes picked inside a group come back as the
                        // child range instead of the whole group; errors are logged and leave
                        // null.
                        result = needChildShapes && selection.HasChildShapeRange
                            ? selection.ChildShapeRange
                            : selection.ShapeRange;
                    }
                    catch (Exception exp)
                    {
                        LoggerCommon.Instance.Error(exp, "选择失败");
                    }


                    break;
            }

            return result;
        }

        internal static void ReplacePicture(this Selection selection, string filePath)
        {
            ShapeRange shapeRange = selection.GetSelectedShapeRange();
            if (shapeRange == null)
            {
                return;
            }

            // Groups are opened one level through GroupItems so each member gets its own fill;
            // other shapes are kept as they are.
            List<Shape> shapes = shapeRange.OfType<Shape>().SelectMany(x =>
            {
                if (x.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    return x.GroupItems.OfType<Shape>();
                else
                    return new List<Shape>() { x };
            }).ToList();

            // The image size is read once from the file and used for every shape.
            System.Windows.Size imageSize = filePath.GetImageSizeFromFilePath();

            foreach (var item in shapes)
            {
                if (item.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                {
                    continue;
                }

                float shapeHeight = item.Height;
                float shapeWidth = item.Width;


                // The rect starts at the shape's own top-left corner, so the stretch result is
                // relative to the shape.
                Rect shapeRect = new Rect(0, 0, shapeWidth, shapeHeight);
                // Each shape has its own try, so one failure is logged and the remaining shapes
                // are still filled.
                try
                {
                    Rect stretchRect = StretchDraw.DrawStretchRect(imageSize, shapeRect, StretchEnum.UniformToFill);
                    item.Fill.UserPicture(filePath);
                    // Offsets are stored as fractions of the shape size while width and height
                    // keep the rect's values; for a shape 200 points wide and a rect Left of -50,
                    // PictureOffsetX becomes -0.25.
                    item.PictureFormat.Crop.PictureOffsetX = (float)(stretchRect.Left / shapeWidth);
                    item.PictureFormat.Crop.PictureOffsetY = (float)(stretchRect.Top / shapeHeight);
                    item.PictureFormat.Crop.PictureWidth = (float)stretchRect.Width;
                    item.PictureFormat.Crop.PictureHeight = (float)stretchRect.Height;
                }
                catch (Exception exp)
                {
                    LoggerCommon.Instance.Error(exp, "替换失败！");
                }
            }
        }



        internal static TextRange GetSelectedTextRange(this Selection selection, bool needChildShapes = true)
        {
            TextRange result = null;
            // Other selection types, such as slides or none, give null.
            switch (selection.Type)
            {
                case PpSelectionType.ppSelectionShapes:
                    {
                        // GetSelectedShapeRange can return null here, so it is checked on the
                        // next line.
                        var groupRange = selection.GetSelectedShapeRange();
                        // Any HasTextFrame value other than msoTrue leaves the result null.
                        if (groupRange != null && groupRange.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            result = groupRange.TextFrame.TextRange;
                        }
                    }
                    break;
                case PpSelectionType.ppSelectionText:
                    result = selection.TextRange;
                    break;
            }
            return result;
        }
    }
}
