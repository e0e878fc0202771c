using System.Linq;
using System.Windows;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Helper.Extend;

namespace SybeNix.Helper
{
    internal static class PositionHelper
    {
        /// <summary>
        /// Bounding rectangle, in points, of all shapes of the range; Rect.Empty for none.
        /// </summary>
        internal static Rect GetRect(ShapeRange shapeRange)
        {
            var rect = Rect.Empty;
            foreach (var shape in shapeRange.OfType<Shape>())
            {
                rect = rect.IsEmpty ? shape.GetRect() : Rect.Union(rect, shape.GetRect());
            }
            return rect;
        }
    }
}
