/*
 * Pastes the clipboard into a shapes collection, selects what was pasted, and returns the active
 * window's selected shape range, or null when no window was active before the paste.
 */
using System.Windows;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace SybeNix.Helper.Extend
{
    internal static class ShapesExtend
    {
        internal static ShapeRange TryPaste(this Shapes shapes)
        {
            Application application = shapes.Application as Application;
            var window = shapes.ParentOf<Presentation>().GetActiveWindow();
            shapes.Paste().TrySelect();
            if (window == null)
            {
                return null;
            }
            return window.Selection.ShapeRange;
        }
    }
}
