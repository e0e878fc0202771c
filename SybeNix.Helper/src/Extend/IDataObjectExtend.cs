/*
 * Clipboard helpers: reading a format from a data object, replacing the clipboard contents,
 * waiting until the clipboard can be read, and clearing it with one retry. Writes in these helpers
 * follow the order clear, write, then ValidClipboard.
 */
using SybeNix.Common;
using System;
using System.IO;
using System.Windows.Forms;

namespace SybeNix.Helper.Extend
{
    internal static class IDataObjectExtend
    {
        internal static object GetClipboardData(this IDataObject dataObject,string format)
        {
            if (dataObject == null || !dataObject.GetDataPresent(format))
            {
                return null;
            }
            return dataObject.GetData(format);
        }

        internal static void SetClipboardDataObject(this IDataObject dataObject)
        {
            ClearClipboard();
            // true keeps the data on the clipboard after this process exits; the call retries 10
            // times, 100 ms apart, while the clipboard is busy.
            Clipboard.SetDataObject(dataObject, true, 10, 100);
            ValidClipboard();
        }

        internal static void ValidClipboard()
        {
            // Loops with no limit until GetDataObject succeeds, pumping window messages between
            // attempts.
            do
            {
                try
                {
                    Clipboard.GetDataObject();
                    break;
                }
                catch
                {
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
            } while (true);
        }

        internal static void ClearClipboard()
        {
            try
            {
                Clipboard.Clear();
            }
            catch 
            {
                // One retry after pumping messages; a second failure is logged and not thrown.
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    Clipboard.Clear();
                }
                catch(Exception exp)
                {
                    LoggerCommon.Instance.Error(exp, "剪贴板清除失败！");
                }
            }
        }

        internal static MemoryStream GetClipboardShapeData(this IDataObject dataObject)
        {
            MemoryStream result;
            try
            {
                // Null covers an absent format, data that is not a MemoryStream, and a failed
                // read.
                result = GetClipboardData(dataObject, "Art::GVML ClipFormat") as MemoryStream;
            }
            catch (Exception)
            {
                result = null;
            }
            return result;
        }
    }
}
