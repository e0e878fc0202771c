using System;

namespace SybeNix.Module.Enum
{
    /// <summary>
    /// 修饰键
    /// </summary>
    enum ModifiersEnum
    {
        /// <summary>
        /// 无
        /// </summary>
        ModNone = 0x0,
        /// <summary>
        /// ALT键
        /// </summary>
        ModAlt = 0x1,
        /// <summary>
        /// ctrl键
        /// </summary>
        ModControl = 0x2,
        /// <summary>
        /// SHIFT键
        /// </summary>
        ModShift = 0x4,
        /// <summary>
        /// WINDOWS健
        /// </summary>
        ModWin = 0x8
    }
}
