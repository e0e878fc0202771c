/*
 * Kinds of color target; ThreeDEffect and C3D alias ThreeD, and Colors is 5, the kind count.
 */
namespace SybeNix.Module.Enum
{
    public enum ColorKindEnum
    {
        Fill,
        Line,
        Text,
        ThreeD,
        Shadow,
        ThreeDEffect = ThreeD,
        C3D = ThreeD,
        Colors = 5,
    };
}
