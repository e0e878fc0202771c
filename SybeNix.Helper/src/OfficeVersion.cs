/*
 * Maps a PowerPoint application's version string to an OfficeVersionEnum, and maps host enum
 * values to display names. GetVersion is an extension method that only forwards
 * Application.Version to GetOfficeVersion.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Module.Enum;
using System;
using System.Globalization;

namespace SybeNix.Helper
{
    internal static class OfficeVersion
    {
        internal const OfficeVersionEnum Office2003 = OfficeVersionEnum.PowerPoint2003;
        internal static OfficeVersionEnum GetVersion(this Application application)
        {
            return GetOfficeVersion(application.Version);
        }
        /// <summary>
        /// Parses with the invariant culture so "16.0" reads the same under any locale, then takes
        /// the first threshold it meets: "15.0" gives Office2013, "13.0" falls through to
        /// Office2007, and anything below 12 keeps the zero default.
        /// </summary>
        internal static OfficeVersionEnum GetOfficeVersion(string strVersion)
        {
            OfficeVersionEnum res = 0;
            try
            {
                double d1 = double.Parse(strVersion, CultureInfo.InvariantCulture);//实际安装office版本号  
                if (d1 >= 16)
                {
                    res = OfficeVersionEnum.Office2016or365;
                }
                else if (d1 >= 15)
                {
                    res = OfficeVersionEnum.Office2013;
                }
                else if (d1 >= 14)
                {
                    res = OfficeVersionEnum.Office2010;
                }
                else if (d1 >= 12)
                {
                    res = OfficeVersionEnum.Office2007;
                }
                return res;
            }
            catch (Exception e)
            {
                // A null or non-numeric string ends up here; the error is logged and the zero
                // default is returned instead of throwing.
                LoggerCommon.Instance.Error(e, "获取版本出错！");
            }
            return res;
        }
        internal static string GetHostName(OfficeHostEnum host)
        {
            switch (host)
            {
                case OfficeHostEnum.PowerPoint:
                    return "PowerPoint";
                case OfficeHostEnum.Word:
                    return "Word";
                case OfficeHostEnum.Excel:
                    return "Excel";
            }
            // Any host other than the three listed, including undefined values cast to the enum,
            // gets this fallback text.
            return "unknow";
        }
    }
}
