/*
 * Finds and removes the hidden shapes of a slide, those whose Visible flag is msoFalse. It follows
 * the SlideCompressBase contract: IsValid accepts only Slide objects, Count reports how many
 * hidden shapes a slide has and Drop deletes them.
 */
namespace SybeNix.Helper.Compress
{
    using Microsoft.Office.Interop.PowerPoint;

    internal class NoDisCommCompress : SlideCompressBase
    {
        internal override bool IsValid<T>(T element)
        {
            return element is Slide;
        }

        internal override void Drop<T>(T element)
        {
            if (IsValid(element))
            {
                var slide = element as Slide;
                // Shapes is 1-based and shrinks on each delete, so walking from the last index
                // down keeps the remaining indices valid; a shape that fails to delete is skipped.
                for (var i = slide.Shapes.Count; i > 0; i--)
                    if (IsValidShape(slide.Shapes[i]))
                        try
                        {
                            slide.Shapes[i].Delete();
                        }
                        catch
                        {
                            // ignored
                        }
            }
        }

        internal override int Count<T>(T element)
        {
            var result = 0;
            // Any COM error ends counting early, and the number counted so far is returned.
            try
            {
                if (IsValid(element) is false)
                    return result;
                var slide = element as Slide;
                for (var i = slide.Shapes.Count; i > 0; i--)
                    if (IsValidShape(slide.Shapes[i]))
                        result++;
            }
            catch
            {
            }

            return result;
        }

        private bool IsValidShape<T>(T element)
        {
            if (element is Shape shape)
                return shape.Visible == Microsoft.Office.Core.MsoTriState.msoFalse;
            return false;
        }
    }
}
