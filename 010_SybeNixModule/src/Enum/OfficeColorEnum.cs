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
        StandardColor
    }
}
