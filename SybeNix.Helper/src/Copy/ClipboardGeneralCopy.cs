/*
 * Puts one payload under one clipboard format and checks whether a format can be read back, with
 * format names for copied shapes, slides and bitmaps. SetClipboardData wraps the data in a
 * DataObject and passes it to IDataObjectExtend.SetClipboardDataObject, which clears the clipboard
 * before setting it and then waits until it can be read again.
 */
using SybeNix.Helper.Extend;
using System;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace SybeNix.Helper.Copy
{
    internal static class ClipboardGeneralCopy
    {
        internal const string ShapeDataFormat = "Art::GVML ClipFormat";
        internal const string SlideDataFormat = "PowerPoint 14.0 Slides Package";
        internal const string BitmapDataFormat = "Bitmap";


        internal const int RetryTimes = 10;
        internal const int RetryDelay = 100;

        internal static void SetClipboardData(string format, object data)
        {
            // Windows copies a stream's bytes onto the clipboard; Mono keeps the object itself, and a
            // FileStream kept there makes every later read of the clipboard throw.
            if (data is System.IO.FileStream fileStream)
            {
                var bytes = new System.IO.MemoryStream();
                fileStream.CopyTo(bytes);
                data = bytes;
            }
            DataObject dataObject = new DataObject(format, data);
            IDataObjectExtend.SetClipboardDataObject(dataObject);
        }

        internal static bool CheckClipboardData(string format)
        {
            try
            {
                IDataObject dataObject = Clipboard.GetDataObject();

                // The true argument lets the data be converted from another format; any exception,
                // including the one from a null data object, becomes false.
                object formatData = dataObject.GetData(format, true);
                return formatData != null;
            }
            catch (Exception)
            {
                return false;
            }
        }


    }
}
