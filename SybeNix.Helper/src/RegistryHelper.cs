/*
 * Small helpers over RegistryKey for checking that a subkey exists, deleting one value from a
 * subkey, and reading all values of a subkey as strings.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace SybeNix.Helper
{
    class RegistryHelper
    {
        internal bool OpenKeyRead(RegistryKey rootKey, string keyPath)
        {
            RegistryKey rki = rootKey.OpenSubKey(keyPath, false);
            if (rki == null) return false;
            return true;
        }

        /// <summary>
        /// Deletes keyItem when the subkey opens writable; a missing subkey still returns true, and
        /// a missing value makes DeleteValue throw an ArgumentException to the caller.
        /// </summary>
        internal bool OpenKeyWrite(RegistryKey rootKey, string keyPath, string keyItem)
        {
            RegistryKey rki = rootKey.OpenSubKey(keyPath, true);
            if (rki != null)
            {
                rki.DeleteValue(keyItem);
            }
            return true;
        }

        /// <summary>
        /// A missing subkey gives an empty dictionary; each value is converted with
        /// Convert.ToString, so a null value becomes an empty string.
        /// </summary>
        internal Dictionary<string, string> GetValueNames(RegistryKey rootKey, string keyPath)
        {
            Dictionary<string, string> dicValue = new Dictionary<string, string>();

            // key
            if (!OpenKeyRead(rootKey, keyPath))
            {
                return dicValue;
            }

            // name and value
            RegistryKey rki = rootKey.OpenSubKey(keyPath, false);
            if (rki != null)
            {
                string[] getNames = rki.GetValueNames();
                foreach (string itemName in getNames)
                {
                    string itemValue = Convert.ToString(rki.GetValue(itemName));
                    dicValue.Add(itemName, itemValue);
                }
            }

            return dicValue;
        }
    }
}
