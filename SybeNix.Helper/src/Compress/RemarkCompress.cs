/*
 * Treats a slide's remark, read and written by the GetRemark and SetRemark extensions, as one
 * removable item: a slide with a non-empty remark counts as 1 and Drop empties it, while anything
 * else counts as 0.
 */
using SybeNix.Helper.Extend;

namespace SybeNix.Helper.Compress
{
    using Microsoft.Office.Interop.PowerPoint;

    internal class RemarkCompress : SlideCompressBase
    {
        internal override bool IsValid<T>(T element)
        {
            return string.IsNullOrEmpty((element as Slide)?.GetRemark()) is false;
        }

        internal override void Drop<T>(T element)
        {
            if (IsValid(element) is false) return;
            (element as Slide).SetRemark(string.Empty);
        }

        internal override int Count<T>(T element)
        {
            if (IsValid(element) is false) return 0;
            return (element as Slide).GetRemark().Length > 0 ? 1 : 0;
        }
    }
}
