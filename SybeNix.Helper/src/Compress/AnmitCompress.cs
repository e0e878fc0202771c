/*
 * Removes and counts the animation effects on a slide; any element that is not a Slide is ignored,
 * so Drop does nothing and Count returns 0 for it. Drop deletes only main-sequence effects, while
 * Count adds effects from every interactive sequence to the main-sequence total.
 */
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Module;
using SybeNix.Helper.Compress;
using System;
namespace SybeNix.Helper.Compress
{
    internal class AnmitCompress : SlideCompressBase
    {
        internal override bool IsValid<T>(T element)
        {
            return element is Slide;
        }

        internal override void Drop<T>(T element)
        {
            if (!IsValid(element)) return;
            Slide slide = (Slide)(object)element;
            var ele = slide.TimeLine.MainSequence;
            // The sequence is indexed from 1, and the loop walks down from Count so that each
            // deletion only shifts items that have already been handled.
            for (int i = ele.Count; i >= 1; i--)
            {
                ele[i].Delete();
            }
        }

        internal override int Count<T>(T element)
        {
            if (!IsValid(element)) return 0;
            Slide slide = (Slide)(object)element;
            return slide.TimeLine.InteractiveSequences.OfType<Sequence>().Sum(x => x.Count) + slide.TimeLine.MainSequence.Count;
        }
    }
}
