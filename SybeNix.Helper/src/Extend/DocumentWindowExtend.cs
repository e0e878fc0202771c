/*
 * Returns the object a window's view shows, replacing a Master by the Parent of its Shapes
 * collection, and null for a null window or any failure.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;

namespace SybeNix.Helper.Extend
{
    internal static class DocumentWindowExtend
    {
        internal static object GetViewSlide(this DocumentWindow window)
        {
            try
            {
                var s = window?.View.Slide;
                return s is Master ? s.GetObject<Shapes>("Shapes", true).Parent : s;
            }
            catch
            {
                return null;
            }
        }
    }
}
