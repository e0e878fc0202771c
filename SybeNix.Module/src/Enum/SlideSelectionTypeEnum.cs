using System;

namespace SybeNix.Module.Enum
{
    /// <summary>
    /// Which slides an action covers.
    /// </summary>
    enum SlideSelectionTypeEnum
    {
        Default, SlideAll, SlideSelction, SlidePart,
        // Names used by the helper part.
        No = Default, All = SlideAll, Selected = SlideSelction, SelectSlides = SlideSelction,
        ExportSelectSlide = SlideSelction, Range = SlidePart, ExportNoHiddenSlide = SlidePart
    }

     /// <summary>
     /// How content is scaled to fit a target area.
     /// </summary>
     enum StretchEnum
    {
        None, // 无
        Fill,// 填充
        Uniform, // 统一
        UniformToFill,// 均匀填充
        UniformToWidth, // 统一宽度
        UniformToHeight,// 统一高度
        UniformToRect, // 统一到矩形
        Void, // fit inside the centred square that covers the area
        // Names used by the helper part.
        Contains = Uniform, Covers = UniformToFill, Horizon = UniformToWidth, Vertical = UniformToHeight,
    }
}
