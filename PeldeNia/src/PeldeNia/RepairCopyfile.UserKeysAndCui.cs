/*
 * Removes leftover per-user settings and old menu files during a repair. One method walks every
 * hive loaded under HKEY_USERS and deletes a named value from the settings subkey each hive may
 * hold. The other deletes four files that share one base name in one folder. The two methods share
 * no state and need no call order.
 */
#region "Using" 

using System;

using System.Windows;
using System.Windows.Controls;


using System.Windows.Media.TextFormatting;
using System.Windows.Media.Effects;

using PeldeNia;
using System.IO;
using Microsoft.Win32;

#endregion

namespace PeldeNia
{
    public partial class RepairCopyfile
    {
        private bool isProgeCAD = false;

        #region loesche HKEY_CURRENT_USERS\Software\ELC von allen Usern (für HIN)
        /// <summary>
        /// Löscht alle Einträge mit dem Namen "ELC" aus der Registry von allen Usern die angelegt sind
        /// Die Einträge werden für das HIN-Plugin benötigt und liegen vermutlich von einer alten Version noch rum.
        /// </summary>
        /// <param name="KeyName">Name des Eintrags</param>
        /// <returns>true/false</returns>
        public bool DeleteKeyUsers(string KeyName)
        {
            try
            {
                RegistryKey parent = Registry.Users;
                string[] keyNames = parent.GetSubKeyNames();
                foreach (string k in keyNames)
                {
                    RegistryKey p = null;
                    try
                    {
                        // Opened writable because DeleteValue needs write access; a permission
                        // error is swallowed, leaving p null, so that hive is skipped.
                        p = parent.OpenSubKey(k + "\\" + Vars.HKEY_CURRENT_USER_SETTINGS, true);
                    }
                    catch (Exception ex)
                    {
                    }
                    // Hives lacking the settings path also give null here and are passed over
                    // without error.
                    if (p != null)
                    {
                        try
                        {
                            // This removes a value, not a subkey; a value that does not exist
                            // throws, and the swallowed exception lets the loop go on to the next
                            // hive.
                            p.DeleteValue(KeyName);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                // True means the enumeration ran to the end, not that any value was found or
                // deleted.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region LÖSCHE ALTE CUI VON ELISA DIE NUR POPUPS UND DROPDOWNS ENTHIELTEN
        private void deleteCUI()
        {
            // Each path is folder, backslash, base name, extension, so folder C:\X and base menu
            // give C:\X\menu.mnc; nothing here catches, so a delete that throws stops the
            // remaining ones.
            if (File.Exists(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnc")) File.Delete(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnc");
            if (File.Exists(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mns")) File.Delete(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mns");
            if (File.Exists(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnr")) File.Delete(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnr");
            if (File.Exists(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".cuix")) File.Delete(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".cuix");



        }
        #endregion

    }
}
