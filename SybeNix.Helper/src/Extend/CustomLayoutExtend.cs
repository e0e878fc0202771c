using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;

namespace SybeNix.Helper.Extend
{
    internal static class CustomLayoutExtend
    {
        internal static void TrySelect(this CustomLayout layout)
        {
            // GetActiveWindow can return null when no window is active, and nothing is selected
            // then.
            var window = layout.ParentOf<Presentation>().GetActiveWindow();
            if (window == null)
            {
                return;
            }
            // Skips the view switch when this layout is already shown, so the user's view is not
            // disturbed.
            if (window.GetViewSlide() == layout)
            {
                return;
            }
            window.ViewType = PpViewType.ppViewMasterThumbnails;
            layout.Select();
        }
    }
}
