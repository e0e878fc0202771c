/*
 * Classifies the host application into an OfficeVersionEnum. The host counts as Wpp when the
 * application path contains one of the listed executables or the current process is one of them.
 * Otherwise the numeric version string is mapped by threshold. A non-Null result is cached in a
 * static field and returned on every later call.
 */
using Microsoft.Office.Interop.PowerPoint;

using SybeNix.Common;
using SybeNix.Module.Enum;

using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SybeNix.Component
{
    internal static class VersionExtend
    {
        /// <summary>
        /// A null application yields Null without touching the cache.
        /// </summary>
        internal static OfficeVersionEnum GetOfficeVersionEnumInApp(this Application application) =>
            application != null
                ? GetOfficeVersionEnum(application.Version, application.Path)
                : OfficeVersionEnum.Null;


        private static OfficeVersionEnum GetOfficeVersionEnum(string str, string str2)
        {
            try
            {
                // The cache ignores the arguments, so the first successful detection wins for the
                // process lifetime.
                if (version != OfficeVersionEnum.Null) return version;

                var processModule = Process.GetCurrentProcess().MainModule;
                // The process file name is lowercased so that it matches the lowercase entries in
                // list.
                var fileName = Path.GetFileName(processModule?.FileName.ToLower());

                if (!list.Any(x => File.Exists(Path.Combine(str2, x))) &&
                    !list.Contains(fileName))
                {
                    // Invariant parsing with decimal point only: "16.0" gives 16, which maps to
                    // Office2021, and "15.0" maps to Office2019.
                    var num = double.Parse(str, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);

                    if (num >= 16.0) version = OfficeVersionEnum.Office2021;
                    else if (num >= 15.0) version = OfficeVersionEnum.Office2019;
                    else if (num >= 14.0) version = OfficeVersionEnum.Office2016;
                    else if (num >= 12.0) version = OfficeVersionEnum.OpenXml2013;
                    else if (num >= 11.0) version = OfficeVersionEnum.OpenXml2010;

                    // Values below 11 leave version as Null, so a later call detects again.
                    return version;
                }

                version = OfficeVersionEnum.Wpp;
                return version;
            }
            catch (System.Exception e)
            {
                LoggerCommon.Instance.Error(e, $"{nameof(GetOfficeVersionEnum)} 异常");
            }

            // Reached only after an exception, for example an unparsable version string; nothing
            // is cached.
            return OfficeVersionEnum.Null;
        }


        private static OfficeVersionEnum version = OfficeVersionEnum.Null;
        private static readonly string[] list =
        {
            @"wpp.exe",
            @"wpsoffice.exe",
            @"wps.exe"
        };
    }
}
