/*
 * Option holders for formatting commands across slides: colour flags, font names and paragraph
 * spacing values. All of them inherit from SlidesModel, which carries the slide selection mode, a
 * hidden-page flag, a slide number string and a list that IsSlideDis checks by slide index.
 */
using System.Collections;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Module.Enum;

namespace SybeNix.Module
{
    internal class UnifyColorModel : SlidesModel
    {
        internal bool BFill = true;
        internal bool BLine = true;
        internal bool BText = true;
        internal bool BThreeD = true;
        internal bool BShadow = true;
    }

    internal class UnifyFontModel : SlidesModel
    {
        internal string StrChFontName = "";
        internal string StrEnFontName = "";
        internal bool BTheme = true;
    }

    /// <summary>
    /// 段落
    /// </summary>
    internal class UnifyFormParagModel:SlidesModel
    {
        internal float Fh = (float)1.20;
        internal float FpDisAfter = (float)0.0;
        internal float FpDisBefore = (float)0.0;
    }

    internal class SlidesModel
    {
        internal SlideSelectionTypeEnum SlideSelectionType = SlideSelectionTypeEnum.SlideAll;
        internal bool IsHiddenPage = false;
        internal string StrSlideNum = "";
        internal ArrayList ArrBases = new ArrayList();

        /// <summary>
        /// Returns true when ArrBases holds the slide's SlideIndex as a boxed int.
        /// ArrayList.Contains uses Equals, so entries stored as strings or longs never match. With
        /// ArrBases {2, 5}, slide 5 gives true and slide 3 gives false.
        /// </summary>
        internal bool IsSlideDis(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            bool flag = false;
            if (ArrBases.Contains(slide.SlideIndex))
            {
                flag = true;
            }

            return flag;
        }
    }
}
