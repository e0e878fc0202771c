/*
 * Extension helpers that reach from a PowerPoint Application or Presentation to its active
 * presentation, its active document window and its slide size. TryShapesPaste uses the window
 * lookup to read back what a paste selected.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;
using System.Linq;
using System.Windows;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace SybeNix.Component
{
    /// <summary>
    /// Presentation类扩展
    /// </summary>
    internal static class PresentationExtend
    {
        /// <summary>
        /// 获取窗体的DocumentWindow对象
        /// </summary>
        /// <param name="presentation">窗体</param>
        /// <returns>DocumentWindow</returns>
        internal static DocumentWindow GetDocumentWindowInPresentation(this Presentation presentation)
        {
            // The first window whose Active is msoTrue is returned, or null if none of this
            // presentation's windows is active. A null presentation throws here, since nothing is
            // caught.
            return presentation.Windows.OfType<DocumentWindow>().FirstOrDefault(x => x.Active == MsoTriState.msoTrue);
        }

        /// <summary>
        /// 获取应用程序对象窗体
        /// </summary>
        /// <param name="application">应用程序</param>
        /// <returns>Presentation</returns>
        internal static Presentation GetPresentationInApp(this Application application)
        {
            try
            {
                // ActivePresentation is read inside a try so that a failure comes back as a logged
                // null.
                return application.ActivePresentation;
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "GetPresentationInApp 异常");
                return null;
            }
        }

        /// <summary>
        /// 获取窗体大小
        /// </summary>
        /// <param name="presentation">窗体</param>
        /// <returns>Size</returns>
        internal static Size GetSizeInPresentation(this Presentation presentation)
        {
            // The page setup's slide width and height are taken as they are, in points.
            return new Size(presentation.PageSetup.SlideWidth, presentation.PageSetup.SlideHeight);
        }
    }
}
