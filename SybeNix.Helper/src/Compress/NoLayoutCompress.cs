/*
 * Handles a design in the SlideCompressBase scheme: Count gives the number of its master's custom
 * layouts not used by any slide, and Drop tries to delete all of them.
 */
namespace SybeNix.Helper.Compress
{
    using Microsoft.Office.Interop.PowerPoint;
    using System.Linq;

    internal class NoLayoutCompress : SlideCompressBase
    {
        internal override bool IsValid<T>(T element)
        {
            return element is Design;
        }

        internal override void Drop<T>(T element)
        {
            if (IsValid(element) is false)
                return;
            var design = (Design)(object)element;
            for (var i = design.SlideMaster.CustomLayouts.Count; i >= 1; i--)
            {
                var item = design.SlideMaster.CustomLayouts[i];
                try
                {
                    // Layouts whose deletion throws are kept; only when none remain is the design
                    // itself removed.
                    item.Delete();
                }
                catch
                {
                    // ignored
                }
            }

            if (design.SlideMaster.CustomLayouts.Count == 0) design.Delete();
        }

        internal override int Count<T>(T element)
        {
            // A layout counts when no slide reached through the design's Parent uses it as its
            // CustomLayout.
            return IsValid(element) ? ((Design)(object)element).SlideMaster.CustomLayouts.OfType<CustomLayout>().Count(l => !((Design)(object)element).Parent.Slides.OfType<Slide>().Any(s => s.CustomLayout == l)) : 0;
        }
    }
}
