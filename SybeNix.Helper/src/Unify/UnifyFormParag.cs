/*
 * Sets one paragraph spacing style on every text shape of the chosen slides, and reads starting
 * spacing values from the deck. UnifyPara stores the app and model in fields. priAllSlides then
 * walks the slides in index order, and priParagSet writes the model's line spacing and
 * before/after spacing to each text frame that has text. GetLineInfoData replaces the model field
 * with a new one covering all slides and returns the spacing of the first shape with text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using SybeNix.Common;
using SybeNix.Module;

namespace SybeNix.Helper.Unify
{
    internal class UnifyFormParag : SlideBases
    {
        Application _app = null;
        UnifyFormParagModel _unifyParaParam;

        /// <summary>
        /// 统一段落格式
        /// </summary>
        internal void UnifyPara(Application app, UnifyFormParagModel unifyParaParam)
        {
            _unifyParaParam = unifyParaParam;
            _app = app;

            var slides = new List<Slide>();
            IEnumerable<Slide> slidesItems = null;
            slidesItems = GetSlideRange(app, _unifyParaParam);
            List<int> indexs = new List<int>();
            foreach (Slide slide in slidesItems)
            {
                indexs.Add(slide.SlideIndex);
            }
            // Ordering by SlideIndex makes the pass run in deck order.
            slides = slidesItems.OrderBy(x => x.SlideIndex).ToList();
            priAllSlides(slides);
        }

        /// <summary>
        /// 获取行信息基准数
        /// </summary>
        public bool GetLineInfoData(Application app, ref float spWithIn, ref float spAfter, ref float spBefore)
        {
            var slides = new List<Slide>();
            // The field is overwritten with a fresh model set to All, so the values come from the
            // whole deck. Any model stored by an earlier UnifyPara call is replaced.
            _unifyParaParam = new UnifyFormParagModel();
            _unifyParaParam.SlideSelectionType = Module.Enum.SlideSelectionTypeEnum.All;
            IEnumerable<Slide> slidesItems = null;
            slidesItems = GetSlideRange(app, _unifyParaParam);
            List<int> indexs = new List<int>();
            foreach (Slide slide in slidesItems)
            {
                indexs.Add(slide.SlideIndex);
            }
            slides = slidesItems.OrderBy(x => x.SlideIndex).ToList();
            foreach (Slide slide in slides)
            {
                int sc = slide.Shapes.Count;
                for (int i = 1; i <= sc; i++)
                {
                    if (slide.Shapes[i].HasTextFrame == MsoTriState.msoTrue)
                    {
                        if (slide.Shapes[i].TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            ParagraphFormat pf = slide.Shapes[i].TextFrame.TextRange.ParagraphFormat;
                            spWithIn = pf.SpaceWithin;
                            if (pf.LineRuleAfter == MsoTriState.msoFalse) { spAfter = pf.SpaceAfter; }
                            else { spAfter = pf.SpaceAfter; }
                            if (pf.LineRuleBefore == MsoTriState.msoFalse) { spBefore = pf.SpaceBefore; }
                            else { spBefore = pf.SpaceBefore; }
                            // The first shape with text, in slide then shape order, supplies all
                            // three values and ends the search. A false result leaves the ref
                            // values untouched and means no slide had text.
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void priAllSlides(List<Slide> slides)
        {
            foreach (Slide slide in slides)
            {
                int sc = slide.Shapes.Count;
                for (int i = 1; i <= sc; i++)
                {
                    if (slide.Shapes[i].HasTextFrame == MsoTriState.msoTrue)
                    {
                        // Shapes without a text frame, or with an empty frame, are skipped. The
                        // ParagraphFormat of the whole text range is changed at once.
                        if (slide.Shapes[i].TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            ParagraphFormat pf = slide.Shapes[i].TextFrame.TextRange.ParagraphFormat;
                            priParagSet(pf);
                        }
                    }
                }
            }
        }

        private void priParagSet(ParagraphFormat pf)
        {
            // Word wrap is turned on for every processed frame, regardless of the model.
            pf.WordWrap = MsoTriState.msoTrue;
            pf.SpaceWithin = _unifyParaParam.Fh;
            // Each line rule is set to msoFalse before its spacing value, so FpDisAfter and
            // FpDisBefore are taken in points rather than lines.
            pf.LineRuleAfter = MsoTriState.msoFalse;
            pf.SpaceAfter = _unifyParaParam.FpDisAfter;
            pf.LineRuleBefore = MsoTriState.msoFalse;
            pf.SpaceBefore = _unifyParaParam.FpDisBefore;
        }
    }
}
