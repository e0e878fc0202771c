/*
 * Reads Environment.OSVersion and reports which Windows release it matches by checking for the NT
 * platform and exact major and minor numbers.
 */
using System;

namespace SybeNix.Helper.Version
{
    internal static class WinVersion
    {
        internal static bool IsWindowsXP
        {
            get
            {
                // Only exactly 5.1 matches; a 5.2 version makes every property here false.
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1;
            }
        }

        internal static bool IsWindowsVista
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 0;
            }
        }
        internal static bool IsWindows7
        {
            get
            {
                // Minor 1 or 2 both count, so a 6.2 version reports true here, while
                // IsWindowsVista requires exactly 6.0.
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 6 && (Environment.OSVersion.Version.Minor == 1 || Environment.OSVersion.Version.Minor == 2);
            }
        }
        internal static bool IsWindows10
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 10 && Environment.OSVersion.Version.Minor == 0;
            }
        }
    }
}
