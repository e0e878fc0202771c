/*
 * Gives the PowerPoint Application's active document window as an extension method. Any exception
 * from reading ActiveWindow becomes a logged error and a null result, so callers test for null
 * instead of catching.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;

namespace SybeNix.Component
{
    /// <summary>
    /// DocumentWindow类扩展
    /// </summary>
    internal static class DocumentWindowExtend
    {
        /// <summary>
        /// 应用程序窗口
        /// </summary>
        /// <param name="application">Application</param>
        /// <returns>DocumentWindow</returns>
        internal static DocumentWindow GetDocumentWindowInApp(this Application application)
        {
            try
            {
                return application.ActiveWindow;
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "GetDocumentWindowInApp 异常");
                return null;
            }
        }
    }
}
