/*
 * Measurement unit; In is 0, so a default Unit value is In.
 */
namespace SybeNix.Module.Enum
{
    public enum Unit
    {
        Cm = 1, In = 0
    }
}
