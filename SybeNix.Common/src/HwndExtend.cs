/*
 * Turns a PowerPoint Application's HWND property into an IntPtr window handle. It returns
 * IntPtr.Zero when the application is null and also when reading the property throws, so callers
 * only need to check for that one value.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;

namespace SybeNix.Common
{
    /// <summary>
    /// 句柄扩展
    /// </summary>
    public static class HwndExtend
    {
        /// <summary>
        /// IntPtr 获取 Application 窗口的句柄
        /// </summary>
        /// <param name="application">Application</param>
        /// <returns>IntPtr</returns>
        public static IntPtr GetHWndInApp(this Application application)
        {
            if (application == null)
            {
                return IntPtr.Zero;
            }

            // HWND is read through the interop object and can throw. Any exception becomes a zero
            // handle instead of reaching the caller.
            try
            {
                return new IntPtr(application.HWND);
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }
    }
}
