/*
 * Two plain data holders with no behaviour. ColorItemModel carries a colour kind, two names, a
 * slide index and an int colour value. ColorInfoModel pairs two colour values with a flag and an
 * item list that starts empty.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Module.Enum;
using System.Collections.Generic;
using ColorMine.ColorSpaces;
using SybeNix.Common.ColorSpaces;

namespace SybeNix.Module
{
    internal class ColorItemModel
    {
        internal ColorKindEnum ColorKindType;
        internal string StrName;
        internal string StrParentName;
        internal int IntSlideIndex;
        internal int IntColorValue;
    }

    internal class ColorInfoModel
    {
        internal int IntColorValue;
        internal int IntNewColorValue;

        internal bool BThmemColor;
        internal List<ColorItemModel> ColorItemList = new List<ColorItemModel>();
    }
}
