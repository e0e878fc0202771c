using System.Windows;

namespace SybeNix.Component
{
    /// <summary>
    /// 矩形扩展
    /// </summary>
    internal static class RectExtend
    {
        /// <summary>
        /// 取矩形的中心点
        /// </summary>
        /// <param name="rect">矩形</param>
        /// <returns>Point</returns>
        internal static Point GetPointInRect(this Rect rect)
        {
            // The center of the rectangle. For example, (10,20,100,50) gives (60,45).
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }
    }
}
