namespace SybeNix.Module.Model
{
    /// <summary>
    /// Version thresholds: Office15 is major version 15 and later, which the component part
    /// names Office2019.
    /// </summary>
    public static class OfficeEnum
    {
        public const Enum.OfficeVersionEnum Office15 = Enum.OfficeVersionEnum.Office2019;
    }
}
