/*
 * Four docking sides, Left through Bottom, numbered 0 to 3.
 */
namespace SybeNix.Module.Enum
{
    public enum DockerShapeOrientationEnum
    {
        Left, Right, Top, Bottom
    }
}
