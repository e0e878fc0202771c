/*
 * Clipboard round-trip helpers for PowerPoint shapes. They copy a Shape or ShapeRange onto the
 * clipboard, read the result back as an IDataObject or as the raw "Art::GVML ClipFormat" stream,
 * and paste clipboard contents into a Shapes collection. The GetIDataObjectIn* helpers copy first
 * and then read whatever the clipboard holds, so the read always follows the copy. The paste
 * helper returns the active document window's selection rather than the value Paste gives back.
 * Errors inside the try blocks are logged and swallowed, so callers must check for null results.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Module.Enum;
using System;
using System.IO;
using System.Windows.Forms;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace SybeNix.Component
{
    /// <summary>
    /// 剪贴板相关扩展函数
    /// </summary>
    internal static class ClipboardShapeExtend
    {
        /// <summary>
        /// Shape 拷贝
        /// </summary>
        /// <param name="shape">Shape</param>
        internal static void TryShapeCopy(this Shape shape)
        {
            try
            {
                // The clipboard is cleared before Copy so that data from an earlier copy cannot be
                // read back as this shape's. ValidClipboard is called both before the clear and
                // after the copy.
                ClipboardGeneralExtend.ValidClipboard();
                ClipboardGeneralExtend.ClearClipboard();
                shape.Copy();
                ClipboardGeneralExtend.ValidClipboard();
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "TryShapeCopy 异常");
            }
        }

        /// <summary>
        /// ShapeRange 拷贝
        /// </summary>
        /// <param name="shapeRange">ShapeRange</param>
        internal static void TryShapeRangeCopy(this ShapeRange shapeRange)
        {
            try
            {
                // Same check, clear, copy, check order as TryShapeCopy, applied to the whole range
                // at once.
                ClipboardGeneralExtend.ValidClipboard();
                ClipboardGeneralExtend.ClearClipboard();
                shapeRange.Copy();
                ClipboardGeneralExtend.ValidClipboard();
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "TryShapeRangeCopy 异常");
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="shapes">Shapes 集合</param>
        /// <returns>ShapeRange</returns>
        internal static ShapeRange TryShapesPaste(this Shapes shapes)
        {
            var application = shapes.Application as Application;
            // The window is found before pasting, by climbing Parent from the Shapes collection to
            // its Presentation. It is null when none of that presentation's windows is active.
            var documentWindow = shapes.ParentOf<Presentation>().GetDocumentWindowInPresentation();

            // Office 2016 pastes through PasteSpecial as ppPasteShape with no format check, and
            // exceptions there are not caught here. Other versions paste only when the clipboard
            // holds PNG or GVML data and do nothing otherwise.
            if (application != null && application.GetOfficeVersionEnumInApp() == OfficeVersionEnum.Office2016)
            {
                shapes.PasteSpecial(PpPasteDataType.ppPasteShape).TryShapeRangeSelect(true);
            }
            else
            {
                try
                {
                    if (ClipboardGeneralExtend.GetClipboardDataObject().GetData("PNG") != null ||
                        ClipboardGeneralExtend.GetClipboardDataObject().GetData("Art::GVML ClipFormat") != null)
                    {
                        shapes.Paste().TryShapeRangeSelect(true);
                    }
                }
                catch (Exception e)
                {
                    LoggerCommon.Instance.Error(e, "TryShapesPaste 异常");
                }
            }

            // The result is whatever ShapeRange the active window has selected after the paste, or
            // null when no active window was found.
            return documentWindow?.Selection.ShapeRange;
        }

        /// <summary>
        /// 复制Shape到剪贴板，并返回IDataObject
        /// </summary>
        /// <param name="shape">Shape</param>
        /// <returns>IDataObject</returns>
        internal static IDataObject GetIDataObjectInShape(this Shape shape)
        {
            // TryShapeCopy swallows copy errors, so the returned object may not hold this shape's
            // data.
            TryShapeCopy(shape);
            return ClipboardGeneralExtend.GetClipboardDataObject();
        }

        /// <summary>
        /// 复制ShapeRange到剪贴板，并返回IDataObject
        /// </summary>
        /// <param name="shapeRange">ShapeRange</param>
        /// <returns>IDataObject</returns>
        internal static IDataObject GetIDataObjectInShapeRange(this ShapeRange shapeRange)
        {
            TryShapeRangeCopy(shapeRange);
            return ClipboardGeneralExtend.GetClipboardDataObject();
        }

        /// <summary>
        /// IDataObject 获取 Shape的XML
        /// </summary>
        /// <param name="dataObject">DataObject</param>
        /// <returns>MemoryStream</returns>
        internal static MemoryStream GetMemoryStreamInIDataObject(this IDataObject dataObject)
        {
            try
            {
                // The GVML format is expected as a MemoryStream; any other type for that format
                // gives null through the as cast.
                return ClipboardGeneralExtend.GetObjectInIDataObject(dataObject, "Art::GVML ClipFormat") as MemoryStream;
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "GetMemoryStreamInIDataObject 异常");
                return null;
            }
        }

    }
}
