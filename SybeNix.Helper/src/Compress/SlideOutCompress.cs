/*
 * Removes shapes lying wholly outside the slide area, a rectangle at the origin with the given
 * size. IsValid tests a single shape, while Count and Drop take a slide and go through its shapes
 * from last to first so deletions keep indices valid.
 */
namespace SybeNix.Helper.Compress
{
    using System.Windows;
    using Microsoft.Office.Interop.PowerPoint;

    internal class SlideOutCompress : SlideCompressBase
    {
        private Rect rect;

        internal override bool IsValid<T>(T element)
        {
            return element is Shape shape && CheckRect(shape);
        }

        internal SlideOutCompress(Size size)
        {
            this.rect = new Rect(size);
        }

        private bool CheckRect(Shape shape)
        {
            // IntersectsWith treats touching edges as intersecting, so only shapes with a gap to
            // the area qualify, e.g. on a 960 by 540 slide a shape at Left 1000 is outside.
            var rect = new Rect(shape.Left, shape.Top, shape.Width, shape.Height);
            return this.rect.IntersectsWith(rect) is false;
        }

        internal override int Count<T>(T element)
        {
            var count = 0;
            for (var i = (element as Slide).Shapes.Count; i > 0; i--)
                if (IsValid((element as Slide).Shapes[i]))
                    count++;
            return count;
        }

        internal override void Drop<T>(T element)
        {
            for (var i = (element as Slide).Shapes.Count; i > 0; i--)
                if (IsValid((element as Slide).Shapes[i])) (element as Slide).Shapes[i].Delete();
        }
    }
}
