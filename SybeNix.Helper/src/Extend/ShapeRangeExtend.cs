/*
 * Copy and select helpers for a shape range, with the same steps as the single-shape versions in
 * ShapeExtend. Copying waits for the clipboard, clears, copies and waits again; selecting shows
 * the range's parent slide, master or layout and then selects.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;

namespace SybeNix.Helper.Extend
{
    internal static class ShapeRangeExtend
    {

        internal static void TryCopy(this ShapeRange shapeRange)
        {
            try
            {
                IDataObjectExtend.ValidClipboard();
                IDataObjectExtend.ClearClipboard();
                // ValidClipboard runs both before clearing and after Copy; any failure is logged,
                // not thrown.
                shapeRange.Copy();
                IDataObjectExtend.ValidClipboard();
            }
            catch (Exception exp)
            {
                LoggerCommon.Instance.Error(exp, "复制出错！");
            }
        }

        internal static void TrySelect(this ShapeRange shapeRange, bool replace = true)
        {
            try
            {
                // SlideSelect changes the view only for a Slide, Master or CustomLayout parent;
                // errors from either step are logged.
                SlideSelect(shapeRange.Parent);
                shapeRange.Select(replace ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
            }
            catch (Exception exp)
            {
                LoggerCommon.Instance.Error(exp, "选择失败");
            }
        }

        private static void SlideSelect(object obj)
        {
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
    }
}
