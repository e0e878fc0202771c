using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Interfacer
{
    /// <summary>
    /// The host as the design panel sees it; the caller registers it in DryIocContiner.Container
    /// before the panel's view models are created.
    /// </summary>
    public interface IAddin
    {
        /// <summary>
        /// The PowerPoint application the panel works on.
        /// </summary>
        PowerPoint.Application PptApp { get; }
    }
}
