namespace SybeNix.Module.Enum
{
    internal enum OfficeHostEnum
    {
        Unkown,
        PowerPoint,
        Word,
        Excel,
        Wps,
        // Other spellings of the same hosts used by the add-in part.
        Unknown = Unkown, None = Unkown, office = Unkown,
        POWERPOINT = PowerPoint, ppt = PowerPoint,
        WORD = Word, word = Word,
        EXCEL = Excel, excel = Excel,
        wps = Wps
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
        // Names used by the other parts: one release, one number; the order holds for >= tests.
        Null = Unkown,
        Office2007 = PowerPoint2007, Word2007 = PowerPoint2007,
        Office2010 = PowerPoint2010, OpenXml2010 = PowerPoint2010,
        Office2013 = PowerPoint2013, OpenXml2013 = PowerPoint2013, V2013 = PowerPoint2013,
        Office2016 = PowerPoint2016, Office2016or365 = PowerPoint2016, V2016 = PowerPoint2016, _2016 = PowerPoint2016,
        Wpp = PowerPointWps,
        Office2019 = 17,
        Office2021 = 18,
        V2013_64 = 19,
        V2016_64 = 20,
    }
}
