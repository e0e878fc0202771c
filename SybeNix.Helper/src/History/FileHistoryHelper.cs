/*
 * Collects recently opened Office files from the current user's registry and groups them by host
 * application. The public GetOpenHistory calls the private overload for PowerPoint, Word and Excel
 * in turn, all under one Office version key. The overload reads the host's own File MRU values and
 * then the File MRU under every subkey of User MRU. Each value becomes a FileHistoryItem that
 * keeps the value data, the value name and the key path it came from, so the entry can be located
 * again, for example through DelRegItem. Registry reads go through the shared RegistryHelper
 * field, except the subkey enumeration, which opens the User MRU key directly.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using SybeNix.Common;
using System.Collections.Generic;

namespace SybeNix.Helper.History
{
    /// <summary>
    /// 从注册表中获取office历史文件记录，格式尽量与WPS的文件记录统一
    /// </summary>
    internal class FileHistoryHelper
    {
        /// <summary>
        /// One RegistryHelper instance serves every lookup of this object and DelRegItem.
        /// </summary>
        RegistryHelper fRegistryHelper = new RegistryHelper();

        public FileHistoryHelper()
        {
        }

        /// <summary>
        /// version is the Office version segment of the key path, such as 14.0 in the example paths
        /// below. A host with no entries is left out, so an empty dictionary means nothing was
        /// found for any of the three hosts.
        /// </summary>
        internal Dictionary<string, List<FileHistoryItem>> GetOpenHistory(string version)
        {
            var dict = new Dictionary<string, List<FileHistoryItem>>();

            var ppt_lst = GetOpenHistory("PowerPoint", version);
            var doc_lst = GetOpenHistory("Word", version);
            var ex_lst = GetOpenHistory("Excel", version);
            if (ppt_lst.Count > 0)
                dict.Add("PowerPoint", ppt_lst);
            if (doc_lst.Count > 0)
                dict.Add("Word", doc_lst);
            if (ex_lst.Count > 0)
                dict.Add("Excel", ex_lst);
            return dict;
        }

        /// <summary>
        /// Serialized with Json.NET, where Required.Always makes deserializing fail when any of the
        /// three properties is missing. RegPath is relative to HKEY_CURRENT_USER, and RegName is
        /// the value name under it.
        /// </summary>
        internal struct FileHistoryItem
        {
            [JsonProperty(PropertyName = "FilePath", Required = Required.Always)]
            internal string FilePath;
            [JsonProperty(PropertyName = "RegPath", Required = Required.Always)]
            internal string RegPath;
            [JsonProperty(PropertyName = "RegName", Required = Required.Always)]
            internal string RegName;
        }

        /// <summary>
        /// strPath and strItem line up with RegPath and RegName of a FileHistoryItem, and the key
        /// is resolved under HKEY_CURRENT_USER; the result of OpenKeyWrite is not passed back to
        /// the caller.
        /// </summary>
        public void DelRegItem(string strPath, string strItem)
        {
            if (fRegistryHelper.OpenKeyWrite(Registry.CurrentUser, strPath, strItem))
            {
            }
        }

        /// <summary>
        /// Entries from the host's own File MRU key come first, followed by those of each User MRU
        /// subkey in the order GetSubKeyNames returns them. The same file found under several keys
        /// yields several items.
        /// </summary>
        private List<FileHistoryItem> GetOpenHistory(string host, string version)
        {
            var lst = new List<FileHistoryItem>();
            //HKEY_CURRENT_USER\SOFTWARE\Microsoft\Office\14.0\PowerPoint\File MRU
            //HKEY_CURRENT_USER\SOFTWARE\Microsoft\Office\14.0\PowerPoint\User MRU\LiveID_Basic\File MRU
            //HKEY_CURRENT_USER\SOFTWARE\Microsoft\Office\14.0\PowerPoint\User MRU\ADAL_一个UUID\File MRU
            var path = "SOFTWARE\\Microsoft\\Office\\" + version + "\\" + host + "\\File MRU";
            if (fRegistryHelper.OpenKeyRead(Registry.CurrentUser, path))
            {
                var vnames = fRegistryHelper.GetValueNames(Registry.CurrentUser, path);
                if (vnames != null && vnames.Count > 0)
                {
                    foreach (var item in vnames)
                    {
                        FileHistoryItem info = new FileHistoryItem()
                        {
                            FilePath = item.Value,
                            RegName = item.Key,
                            RegPath = path,
                        };
                        lst.Add(info);
                    }
                }
            }
            var path1 = "SOFTWARE\\Microsoft\\Office\\" + version + "\\" + host + "\\User MRU";
            if (fRegistryHelper.OpenKeyRead(Registry.CurrentUser, path1))
            {
                // OpenSubKey returns null when the key is absent, which the following check
                // covers; false opens it read-only.
                RegistryKey mainKey = Registry.CurrentUser.OpenSubKey(path1, false);
                if (mainKey != null)
                {
                    string[] asKeyNames = mainKey.GetSubKeyNames();
                    foreach (var subkey in asKeyNames)
                    {
                        // The full path is rebuilt for each subkey so that RegPath on each item
                        // names the exact key its value came from.
                        var path2 = "SOFTWARE\\Microsoft\\Office\\" + version + "\\" + host + "\\User MRU\\" + subkey + "\\File MRU";
                        if (fRegistryHelper.OpenKeyRead(Registry.CurrentUser, path2))
                        {
                            var vnames = fRegistryHelper.GetValueNames(Registry.CurrentUser, path2);
                            if (vnames != null && vnames.Count > 0)
                            {
                                if (vnames != null && vnames.Count > 0)
                                {
                                    foreach (var item in vnames)
                                    {
                                        FileHistoryItem info = new FileHistoryItem()
                                        {
                                            FilePath = item.Value,
                                            RegName = item.Key,
                                            RegPath = path2,
                                        };
                                        lst.Add(info);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return lst;
        }

    }
}
