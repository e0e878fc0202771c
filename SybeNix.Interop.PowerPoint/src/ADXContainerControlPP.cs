namespace SybeNix.Interop.PowerPoint
{
    /// <summary>
    /// A container control.
    /// </summary>
    internal class ADXContainerControlPP : AddinExpress.Extensions.ADXContainerControlPP
    {
    }
}
