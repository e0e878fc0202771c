/*
 * Captures and reapplies a shape's bounds as a WPF Rect in PowerPoint's point units, and computes
 * the combined bounding box of a ShapeRange. MergeShapesExtend uses the capture and restore pair
 * to put a re-pasted shape where the original sat.
 */
using Microsoft.Office.Interop.PowerPoint;
using System.Linq;
using System.Windows;
using Point = System.Windows.Point;

namespace SybeNix.Component
{
    /// <summary>
    /// 坐标扩展
    /// </summary>
    internal static class PositionExtend
    {
        /// <summary>
        ///  获取 Shape 的位置信息
        /// </summary>
        /// <param name="shape">Shape</param>
        /// <returns>Rect</returns>
        internal static Rect GetRectInShape(this Shape shape)
        {
            return new Rect(shape.Left, shape.Top, shape.Width, shape.Height);
        }

        /// <summary>
        /// 还原 Shape 的位置信息
        /// </summary>
        /// <param name="shape">Shape</param>
        /// <param name="target">位置信息</param>
        internal static void RestoreRectInShape(this Shape shape, Rect target)
        {
            // The double values are narrowed to the float type that the interop properties use.
            shape.Left = (float)target.Left;
            shape.Top = (float)target.Top;
            shape.Width = (float)target.Width;
            shape.Height = (float)target.Height;
        }

        /// <summary>
        /// 获取 ShapeRange 的位置信息集合
        /// </summary>
        /// <param name="shapeRange">ShapeRange</param>
        /// <returns>Rect</returns>
        internal static Rect GetRectInShapeRange(this ShapeRange shapeRange)
        {
            // A null range and an empty range both end in Rect.Empty, whose width and height are
            // negative infinity in WPF rather than zero.
            var rects = shapeRange?.OfType<Shape>().Select(GetRectInShape).ToList();

            if (rects != null && rects.Count > 0)
            {
                // The union takes the smallest left and top and the largest right and bottom.
                // Example: shapes at (10,10,20,20) and (40,5,10,10) give the rect from (10,5) to
                // (50,30).
                return new Rect(
                    new Point(
                        rects.Min(x => x.Left),
                        rects.Min(x => x.Top)),
                    new Point(
                        rects.Max(x => x.Right),
                        rects.Max(x => x.Bottom)));
            }

            return Rect.Empty;
        }
    }
}
