/*
 * Brings a master into view in the active window by switching to master-thumbnail view and
 * selecting its first custom layout, then posts a message to the window's handle.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Common.Native;

namespace SybeNix.Helper.Extend
{
    internal static class MasterExtend
    {
        internal static void Select(this Master master)
        {
            var window = master.ParentOf<Presentation>().GetActiveWindow();
            // Does nothing without an active window or when the master is already shown.
            if (window == null || window.GetViewSlide() == master)
            {
                return;
            }
            window.ViewType = PpViewType.ppViewMasterThumbnails;
            CustomLayout cdd = master.CustomLayouts.OfType<CustomLayout>().FirstOrDefault();
            if (cdd != null) cdd.Select();

            IntPtr handle = new IntPtr(window.HWND);
            User32.PostMessage(handle, 256u, (IntPtr)33, IntPtr.Zero);
        }



    }
}
