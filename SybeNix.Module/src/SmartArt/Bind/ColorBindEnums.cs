/*
 * Numeric codes for color binds: one bind type, three color targets (Fill, Line, Text) and six
 * brightness levels numbered 0 to 5, all given explicit numbers.
 */
using SybeNix.Common.ColorSpaces;
using SybeNix.Module.Enum;
using SybeNix.Module.Format;
using SybeNix.Module.Model;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SybeNix.Module.SmartArt.Bind
{
    internal enum ColorBindType
    {
        ColorBind = 1
    }
    internal enum ColorFormatKind
    {
        Fill = 0,
        Line = 1,
        Text = 2,
    }

    internal enum ColorBrightnessKind
    {
        Brightness1 = 0,
        Brightness2 = 1,
        Brightness3 = 2,
        Brightness4 = 3,
        Brightness5 = 4,
        Brightness6 = 5,
    }
}
