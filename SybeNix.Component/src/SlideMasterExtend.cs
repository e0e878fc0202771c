/*
 * Activates a slide master or custom layout in the presentation's window. Each method returns
 * early when the window already shows that object. Otherwise it switches the window to master
 * thumbnails view and selects either the master's first custom layout or the layout itself.
 * Failures are logged and swallowed.
 */
using Microsoft.Office.Interop.PowerPoint;

using SybeNix.Common;

using System;
using System.Linq;

namespace SybeNix.Component
{
    internal static class SlideMasterExtend
    {
        internal static void TryMasterSelect(this Master master)
        {
            try
            {
                var presentation = master.ParentOf<Presentation>();

                var window = presentation.GetDocumentWindowInPresentation();

                // The cast to object makes this a reference comparison of the COM wrappers.
                if (window.GetObjectInDocumentWindow() == (object)master)
                    return;

                window.ViewType = PpViewType.ppViewMasterThumbnails;

                // A master with no custom layouts leaves nothing selected after the view change.
                var customLayout = ((_Master)master).CustomLayouts.OfType<CustomLayout>().FirstOrDefault();

                customLayout?.Select();
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, $"{nameof(TryMasterSelect)} 异常");
            }
        }


        internal static void TryCustomLayoutSelect(this CustomLayout layout)
        {
            try
            {
                var presentation = layout.ParentOf<Presentation>();

                var window = presentation.GetDocumentWindowInPresentation();

                if (window.GetObjectInDocumentWindow() == (object)layout)
                    return;

                window.ViewType = PpViewType.ppViewMasterThumbnails;

                layout.Select();
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, $"{nameof(TryCustomLayoutSelect)} 异常");
            }
        }
    }
}
