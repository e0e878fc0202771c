/*
 * Each position is a single bit, so values can be combined with |; Horizontal, Vertical and Both
 * are bits of their own for centre alignment, not combinations of the others.
 */
using System;

namespace SybeNix.Module.Enum
{
    [Flags]
    public enum PositionEnum
    {
        Left = 0x1,           // 00000001
        Center = 0x2,         // 00000010
        Right = 0x4,          // 00000100
        Top = 0x8,            // 00001000
        Middle = 0x10,        // 00010000

        Bottom = 0x20,        // 00100000
        Horizontal = 0x40,    // 01000000   水平中心对齐
        Vertical = 0x80,      // 10000000   垂直中心对齐
        Both = 0x100,          // 1 0000 0000 水平垂直中心对齐
    }
}
