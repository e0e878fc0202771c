/*
 * Data holders for per-slide reports: SlideObject carries a slide's identifiers, font, paragraph
 * and color counts and image paths, and SlideColorModel records one color found on a slide's
 * shape.
 */
using System;
using System.Collections.Generic;

namespace SybeNix.Helper.Unify
{
    public class SlideObject
    {
        public string SlideId { get; set; }

        public string Index { get; set; }

        public string Number { get; set; }

        /// <summary>
        /// Starts empty, so reading it needs no null check unless a caller assigns null.
        /// </summary>
        public Dictionary<string, string> dicTypeFonts { get; set; } = new Dictionary<string, string>();

        public string FontImagePath { get; set; }

        /// <summary>
        /// Font and paragraph counts are kept as strings, while color and shape counts are ints.
        /// </summary>
        public string FontCount { get; set; }

        public string GaragraphCount { get; set; }

        public string GaragraphImagePath { get; set; }

        public int ColorCount { get; set; }

        public string ColorImagePath { get; set; }

        public string NewColorImagePath { get; set; }

        public int Count { get; set; }

        public int ShapeFontCount { get; set; }

        public int ShapeGaragraphCount { get; set; }

        public int ShapeColorCount { get; set; }
    }

    public class SlideColorModel
    {
        public string ColorKindType { get; set; }//颜色类型

        public int SlideIndex { get; set; }//幻灯片索引

        public string ShapeName { get; set; }//形状名称

        public string SlideName { get; set; }//幻灯片名称

        public int ColorValue { get; set; }//颜色值
    }
}
