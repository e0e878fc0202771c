using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;

namespace SybeNix.Helper.Extend
{
    internal static class CustomLayoutExtend
    {
        internal static void TrySelect(this CustomLayout layout)
        {
            // GetActiveWindow can return null when no window is active, and the next line then
            // throws.
            var window = layout.ParentOf<Presentation>().GetActiveWindow();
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
