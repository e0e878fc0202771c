/*
 * Selects a PowerPoint object by its runtime type: slides and custom layouts go through the
 * TrySelect extension, masters through Select, and other objects are ignored.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Helper.Extend;

namespace SybeNix.Helper.Select
{
    internal static class SlideSelect
    {
        private static void Selected(object obj)
        {
            if (obj is Slide slide)
            {
                slide.TrySelect();
            }
            else if (obj is Master master)
            {
                master.Select();
            }
            else if (obj is CustomLayout layout)
            {
                layout.TrySelect();
            }
        }
    }
}
