namespace SybeNix.Component
{
    /// <summary>
    /// The key under which DesignViewModel registers itself, so each child view model can resolve
    /// its Parent.
    /// </summary>
    public interface ISybeNixBaseModel
    {
    }
}
