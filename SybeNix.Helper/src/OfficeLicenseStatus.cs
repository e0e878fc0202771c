/*
 * Queries WMI for the licensing record of the Office product that matches the given version, and
 * returns "1" when a record reports LicenseStatus 1, otherwise "0". The WMI class depends on
 * whether Windows 7 or Windows 10 is running, and the application ID on whether the version parses
 * to Office 2013 or 2016.
 */
using System;

namespace SybeNix.Helper
{
    using System.Management;

    class OfficeLicenseStatus
    {
        // 获取office激活状态
        internal static string GetOfficeLicenseStatus(string strOfficeVersion)
        {
            // Windows versions other than 7 and 10 leave the class name empty.
            string strProductType = "";
            string strApplicationID = "";

            // win7/win10 ApplicationID不同
            if (Helper.Version.WinVersion.IsWindows7)
            {
                strProductType = "OfficeSoftwareProtectionProduct";
            }
            else if (Helper.Version.WinVersion.IsWindows10)
            {
                strProductType = "SoftwareLicensingProduct";
            }

            // 根据版本号匹配
            Module.Enum.OfficeVersionEnum officeVersion = Helper.OfficeVersion.GetOfficeVersion(strOfficeVersion);
            switch (officeVersion)
            {
                case Module.Enum.OfficeVersionEnum.V2013:
                case Module.Enum.OfficeVersionEnum.V2013_64:
                    // The IDs already carry single quotes for the WQL string; other Office
                    // versions leave the ID empty.
                    strApplicationID = "'55c92734-d682-4d71-983e-d6ec3f16059f'";
                    break;

                case Module.Enum.OfficeVersionEnum.V2016:
                case Module.Enum.OfficeVersionEnum.V2016_64:
                    strApplicationID = "'0ff1ce15-a989-479d-af46-f275c6370663'";
                    break;

                default:
                    break;
            }

            // Only products that have a product key are returned.
            string strPerformanc = string.Format("SELECT ApplicationID, Description, ID, LicenseStatus, Name FROM {0} WHERE ApplicationId = {1} and ProductKeyID <> null", strProductType, strApplicationID);
            string strLicenseStatus = "0";

            // 查询
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\CIMV2", strPerformanc);

            try
            {
                // The query runs here, inside the try, so WMI errors also yield "0".
                foreach (var item in searcher.Get())
                {
                    string strValue = String.Format("{0}", item["LicenseStatus"]);

                    // 返回一条激活值为1的结果
                    if (strValue == "1")
                    {
                        strLicenseStatus = strValue;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            return strLicenseStatus;
        }
    }
}
