namespace SybeNix.Module.Enum
{
    /// <summary>
    /// The source list a colour was picked from.
    /// </summary>
    internal enum OfficeColorEnum
    {
        //主题颜色
        ThemeColor,
        //最近颜色
        RecentColor,
        //标准颜色
        StandardColor,
        // The chart editor's names for the codes 0/1/2 that it sends and saves; Rgb is the theme
        // code, the only type whose theme index and brightness the editor passes on.
        Theme = ThemeColor, Rgb = ThemeColor, Standard = RecentColor, SelfDefine = StandardColor
    }
}
