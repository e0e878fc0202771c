/*
 * Seven resize targets numbered 0 to 6; not flags, so only one is chosen.
 */
using System;

namespace SybeNix.Module.Enum
{
    public enum ResizesEnum
    {      
        Height, Width, Size , Left, Right, Top,  Bottom
    }
}
