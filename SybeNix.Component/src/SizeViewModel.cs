/*
 * Size panel commands that act on the parent's current ShapeRange. ResizeShapesForceCommand hands
 * the range and the chosen ResizesEnum to a ResizeShapesManager and is enabled for two or more
 * shapes. Both exchange commands need exactly two shapes and go through the private
 * SetSize(action) helper. That helper takes the first two shapes, clears their aspect lock and
 * captures their rectangles, then calls the action: one action swaps the rectangles and z-order,
 * the other swaps only the centres.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Component.Views.Modules;
using SybeNix.Module.Enum;
using Prism.Commands;
using System.Linq;
using System.Windows;

namespace SybeNix.Component
{
    /// <summary>
    /// 大小
    /// </summary>
    public class SizeViewModel : BasicViewModel
    {
        #region 属性
        private ResizeShapesManager resizeShapesManager;
        #endregion

        #region 构造
        public SizeViewModel()
        {
            Header = "大小";
            ViewType = typeof(SizeView);

            resizeShapesManager = new ResizeShapesManager();
        }

        #endregion

        private DelegateCommand<ResizesEnum?> resizeShapesForceCommand;
        public DelegateCommand<ResizesEnum?> ResizeShapesForceCommand
        {
            // Created on first read and reused, so every binding and every CanExecuteChanged raise
            // refers to the same instance.
            get { return resizeShapesForceCommand ?? (resizeShapesForceCommand = new DelegateCommand<ResizesEnum?>(Apply, CanApply)); }
        }

        private void Apply(ResizesEnum? resizesEnum)
        {
            resizeShapesManager.Apply(Parent.ShapeRange, resizesEnum);
        }

        private bool CanApply(ResizesEnum? resizes)
        {
            return Parent.IsTwoOrMoreShapesSelected;
        }

        private DelegateCommand exchangePositionForceCommand;

        public DelegateCommand ExchangePositionForceCommand
        {
            get
            {
                return exchangePositionForceCommand ?? (exchangePositionForceCommand = new DelegateCommand(SetSize, CanSetSize));
            }
        }

        private bool CanSetSize()
        {
            return Parent.IsTwoShapesSelected;
        }

        private void SetSize()
        {
            SetSize(SetSize);
        }

        public void SetSize(Shape shape,  Shape shape1,  Rect rect,  Rect rect1)
        {
            // Both z-order positions are read before either shape moves, because restoring one
            // shape's position can shift the other's.
            var zIndex = shape.ZOrderPosition;
            var zIndex1 = shape1.ZOrderPosition;
            // Each shape takes the rectangle captured from the other before any change, so the
            // swap uses the original geometry.
            shape.RestoreRectInShape(rect1);
            shape1.RestoreRectInShape(rect);
            shape.RestoreZOrderPositionInShape(zIndex1);
            shape1.RestoreZOrderPositionInShape(zIndex);
        }

        private void SetSize(System.Action<Microsoft.Office.Interop.PowerPoint.Shape,  Microsoft.Office.Interop.PowerPoint.Shape, System.Windows.Rect, System.Windows.Rect> action)
        {
            // Needs at least two shapes. CanSetSize allows exactly two, taken in range order.
            var shapes = Parent.ShapeRange.OfType<Shape>().ToList();
            var shape = shapes[0];
            var shape1 =shapes[1];
            // Cleared on both shapes so that a rectangle with a different width-to-height ratio is
            // applied without the lock rescaling it.
            shape.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoFalse;
            shape1.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoFalse;
            var rect = shape.GetRectInShape();
            var rect1 = shape1.GetRectInShape();
            action.Invoke(shape,shape1, rect, rect1);
        }

        public DelegateCommand ExchangePositionCommand
        {
            get
            {
                return exchangePositionCommand ?? (exchangePositionCommand = new DelegateCommand(ReSetSize, CanSetSize));
            }
        }

        private void ReSetSize()
        {
            SetSize(ReSetSize);
        }
        public  void ReSetSize(Shape shape,  Shape shape1, Rect rect, Rect rect1)
        {
            var point = rect1.GetPointInRect();
            var point1 = rect.GetPointInRect();
            // Centres each shape on the other's captured point while keeping its own size. For a
            // point (300, 200) and a 100 by 50 shape, Left is 250 and Top is 175; the int cast
            // drops any fraction.
            shape.Left = (int)(point.X - shape.Width / 2);
            shape.Top = (int)(point.Y - shape.Height / 2);
            shape1.Left = (int)(point1.X - shape1.Width / 2);
            shape1.Top = (int)(point1.Y - shape1.Height / 2);
        }

        private DelegateCommand exchangePositionCommand;
    }

}
