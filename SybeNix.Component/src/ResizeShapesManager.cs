using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Module.Enum;
using System;
using System.Linq;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SybeNix.Component
{
    /// <summary>
    /// Makes the shapes of a range match the first one: the same width, height or size, or
    /// stretched to its left, right, top or bottom edge while the opposite edge stays in place.
    /// </summary>
    public class ResizeShapesManager
    {
        public void Apply(ShapeRange shapeRange, ResizesEnum? resizesEnum)
        {
            if (shapeRange == null || resizesEnum == null)
            {
                return;
            }

            var shapes = shapeRange.OfType<Shape>().ToList();
            if (shapes.Count < 2)
            {
                return;
            }

            var first = shapes[0];
            foreach (var shape in shapes.Skip(1))
            {
                // Unlocked while resizing, so setting one side does not rescale the other.
                var locked = shape.LockAspectRatio;
                shape.LockAspectRatio = MsoTriState.msoFalse;
                switch (resizesEnum.Value)
                {
                    case ResizesEnum.Width:
                        shape.Width = first.Width;
                        break;
                    case ResizesEnum.Height:
                        shape.Height = first.Height;
                        break;
                    case ResizesEnum.Size:
                        shape.Width = first.Width;
                        shape.Height = first.Height;
                        break;
                    case ResizesEnum.Left:
                        StretchX(shape, first.Left, shape.Left + shape.Width);
                        break;
                    case ResizesEnum.Right:
                        StretchX(shape, first.Left + first.Width, shape.Left);
                        break;
                    case ResizesEnum.Top:
                        StretchY(shape, first.Top, shape.Top + shape.Height);
                        break;
                    case ResizesEnum.Bottom:
                        StretchY(shape, first.Top + first.Height, shape.Top);
                        break;
                }
                shape.LockAspectRatio = locked;
            }
        }

        /// <summary>
        /// Spans the shape from its fixed edge to the given edge; if the edge lies beyond the fixed
        /// one, the shape lies between them the other way round.
        /// </summary>
        private static void StretchX(Shape shape, float edge, float fixedEdge)
        {
            shape.Left = Math.Min(edge, fixedEdge);
            shape.Width = Math.Abs(fixedEdge - edge);
        }

        private static void StretchY(Shape shape, float edge, float fixedEdge)
        {
            shape.Top = Math.Min(edge, fixedEdge);
            shape.Height = Math.Abs(fixedEdge - edge);
        }
    }
}
