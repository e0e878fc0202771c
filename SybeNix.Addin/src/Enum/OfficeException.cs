namespace SybeNix.Module.Enum.Exception
{
    /// <summary>
    /// Error codes sent back to the companion when it asks about the host's documents.
    /// </summary>
    public enum OfficeException
    {
        Succeed = 0,
        NotExistPresentation = 1,
    }
}
