/*
 * Counts and deletes the review comments of a slide; objects that are not slides count as zero and
 * are left alone.
 */
namespace SybeNix.Helper.Compress
{
    using Microsoft.Office.Interop.PowerPoint;

    internal class PostilCompress : SlideCompressBase
    {
        internal override bool IsValid<T>(T element)
        {
            return element is Slide;
        }

        internal override void Drop<T>(T element)
        {
            if (IsValid(element) is false)
                return;
            var comments = (element as Slide).Comments;
            // Deleting from the highest 1-based index down keeps the remaining indices valid.
            for (var i = comments.Count; i > 0; i--) comments[i].Delete();
        }

        internal override int Count<T>(T element)
        {
            return IsValid(element) ? (element as Slide).Comments.Count : 0;
        }
    }
}
