using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace PeldeNia.Class
{
    /// <summary>
    /// Registry helper used by the installer and the cleanup: reads, writes and deletes values
    /// under any hive, and reaches the hives of the other users under HKEY_USERS by SID.
    /// </summary>
    public static class RFunct
    {
        /// <summary>Returns the value as text, or null when the key or the value is missing.</summary>
        public static string ReadValue(RegistryKey root, string subKey, string name)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(subKey))
                {
                    if (key == null)
                        return null;
                    object value = key.GetValue(name);
                    return value == null ? null : value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogBL.WriteLog("RFunct.ReadValue " + subKey + " " + name + " " + ex.Message);
                return null;
            }
        }

        /// <summary>Writes a string value, creating the key when it is missing.</summary>
        public static void WriteValue(RegistryKey root, string subKey, string name, string value)
        {
            try
            {
                using (RegistryKey key = root.CreateSubKey(subKey))
                {
                    key.SetValue(name, value ?? string.Empty);
                }
            }
            catch (Exception ex)
            {
                LogBL.WriteLog("RFunct.WriteValue " + subKey + " " + name + " " + ex.Message);
            }
        }

        /// <summary>Writes a DWORD value, creating the key when it is missing.</summary>
        public static void WriteDWordValue(RegistryKey root, string subKey, string name, double value)
        {
            try
            {
                using (RegistryKey key = root.CreateSubKey(subKey))
                {
                    key.SetValue(name, Convert.ToInt32(value), RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                LogBL.WriteLog("RFunct.WriteDWordValue " + subKey + " " + name + " " + ex.Message);
            }
        }

        /// <summary>Writes the value under subKey in the hive of every user account under HKEY_USERS.</summary>
        public static void WriteValueUsers(string subKey, string name, string value)
        {
            foreach (string sid in UserHives())
                WriteValue(Registry.Users, sid + @"\" + subKey, name, value);
        }

        /// <summary>Deletes a value; a missing key or value is no error.</summary>
        public static void DeleteValue(RegistryKey root, string subKey, string name)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(subKey, true))
                {
                    if (key != null && key.GetValue(name) != null)
                        key.DeleteValue(name, false);
                }
            }
            catch (Exception ex)
            {
                LogBL.WriteLog("RFunct.DeleteValue " + subKey + " " + name + " " + ex.Message);
            }
        }

        /// <summary>Deletes the key parent\sub with everything under it; a missing key is no error.</summary>
        public static void DeleteSubKeyTree(RegistryKey root, string parent, string sub)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(parent.TrimEnd('\\'), true))
                {
                    if (key != null && !string.IsNullOrEmpty(sub))
                    {
                        using (RegistryKey child = key.OpenSubKey(sub))
                        {
                            if (child == null)
                                return;
                        }
                        key.DeleteSubKeyTree(sub);
                    }
                }
            }
            catch (Exception ex)
            {
                LogBL.WriteLog("RFunct.DeleteSubKeyTree " + parent + " " + sub + " " + ex.Message);
            }
        }

        /// <summary>Reads HKEY_USERS\sid\subKey\name, or null.</summary>
        public static string ReadValueHKUser(string sid, string subKey, string name)
        {
            return ReadValue(Registry.Users, sid + @"\" + subKey, name);
        }

        /// <summary>Names of the subkeys, or null when the key is missing.</summary>
        public static string[] ReadSubKeys(RegistryKey root, string subKey)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(subKey))
                {
                    return key == null ? null : key.GetSubKeyNames();
                }
            }
            catch (Exception ex)
            {
                LogBL.WriteLog("RFunct.ReadSubKeys " + subKey + " " + ex.Message);
                return null;
            }
        }

        /// <summary>Names of the subkeys of HKEY_USERS\sid\subKey, or null.</summary>
        public static string[] ReadSubKeysHKUser(string sid, string subKey)
        {
            return ReadSubKeys(Registry.Users, sid + @"\" + subKey);
        }

        // User account hives: S-1-5-21-... SIDs, without their _Classes companions.
        private static IEnumerable<string> UserHives()
        {
            string[] names;
            try
            {
                names = Registry.Users.GetSubKeyNames();
            }
            catch (Exception)
            {
                yield break;
            }
            foreach (string n in names)
            {
                if (n.StartsWith("S-1-5-21", StringComparison.OrdinalIgnoreCase) && !n.EndsWith("_Classes", StringComparison.OrdinalIgnoreCase))
                    yield return n;
            }
        }
    }
}
