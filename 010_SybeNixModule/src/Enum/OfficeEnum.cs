namespace SybeNix.Module.Enum
{
    internal enum OfficeHostEnum
    {
        Unkown,
        PowerPoint,
        Word,
        Excel,
        Wps
    }

    /// <summary>
    /// The numbers are stored values, not release years, and must stay as they are.
    /// </summary>
    public enum OfficeVersionEnum
    {
        Unkown = 0,
        PowerPoint2003 = 10,
        PowerPoint2007 = 11,
        PowerPoint2010 = 12,
        PowerPoint2013 = 14,
        PowerPoint2016 = 15,
        PowerPointWps = 16,
    }
}
