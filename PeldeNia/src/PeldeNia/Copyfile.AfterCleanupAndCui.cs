/*
 * Copies the licence and registration settings from an earlier version's registry key into the
 * current settings key, and also holds small helpers for menu files, TRUSTEDPATHS and read-only
 * attributes. The main method first resolves a Windows SID for the user name stored in a text
 * file. It tries the LogonUI session data in HKLM first, then WMI accounts matched against
 * HKEY_USERS. It then searches the version subkeys newest-first for a serial key, re-licenses the
 * key through GetLicenseBL depending on its number range, and writes the values into the current
 * key. Finally it computes the days left and serialises everything to IxdeRoEL.sys, which it reads
 * straight back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using ELdirektUI;
using Cpy = System.IO.File;
using Microsoft.Win32;
using PeldeNia.Class;
using System.Diagnostics;
using System.Management;

namespace PeldeNia
{
    public partial class Copyfile
    {
        private bool isProgeCAD = false;
        public Copyfile()
        {
        }
        /// <summary>
        /// Returns true once values are copied and serialised. Returns false when no version below
        /// Vars.SetupVersion has a serial key. For keys whose second segment is under 4000, it also
        /// returns false when the network is down, no days are left, or the upgraded key is not
        /// above 4000.
        /// </summary>
        public static bool CopyValueFromRegistryAfterCleanup()
        {
            string sidstring = string.Empty;
            FileInfo file11 = new FileInfo(Vars.ProgramData + "\\IxdeRo\\IxdeRo EL Ver4\\UserName.txt");
            string username = string.Empty;
            if (file11.Exists)
            {
                // The whole file text is used as the user name and compared verbatim below, so a
                // trailing newline in the file prevents an exact match at the LogonUI step.
                username = File.ReadAllText(file11.FullName);
                try
                {
                    RegistryKey myKey = Registry.LocalMachine;

                    // Opening for write access under HKLM needs administrative rights. If that is
                    // denied, the exception is logged by the catch below and the WMI fallback runs
                    // instead.
                    using (RegistryKey pkey = myKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Authentication\LogonUI\SessionData", true))
                    {
                        if (pkey != null)
                        {
                            string[] subKey = pkey.GetSubKeyNames();
                            for (int i = 0; i < subKey.Length; i++)
                            {
                                bool flag = false;
                                using (RegistryKey crneky = pkey.OpenSubKey(subKey[i], true))
                                {

                                    string[] vnames = crneky.GetValueNames();
                                    for (int j = 0; j < vnames.Length; j++)
                                    {
                                        // Only a value named LoggedOnSAMUser whose text equals the
                                        // user name exactly (case-sensitive) selects this session.
                                        // Its LoggedOnUserSID is then taken, and both loops stop.
                                        if (vnames[j] == "LoggedOnSAMUser")
                                        {
                                            if (crneky.GetValue(vnames[j]).ToString() == username)
                                            {
                                                sidstring = crneky.GetValue("LoggedOnUserSID").ToString();
                                                flag = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (flag)
                                    break;
                            }
                        }
                    }
                }
                catch (Exception er11)
                {
                    LogBL.WriteLog("error in getting sid " + er11.Message + " " + er11.StackTrace);
                }
                // Fallback: each account reported by WMI is checked against the SIDs that appear
                // as HKEY_USERS subkeys.
                if (sidstring==string.Empty)
                {
                    try
                    {
                        RegistryKey myKey = Registry.Users;

                        string[] vAllUser = myKey.GetSubKeyNames();
                        ManagementScope scope = new ManagementScope(@"\\.\Root\CIMv2");
                        ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_UserAccount");
                        ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                        ManagementObjectCollection collection = searcher.Get();
                        
                        sidstring = string.Empty;
                        foreach (ManagementObject envVar in collection)
                        {
                            bool flag = false;
                            foreach(string sid in vAllUser)
                            {
                                if (Convert.ToString(envVar["SID"]).ToLower() == sid.ToLower() && (Convert.ToString(envVar["Name"]).ToLower() == username.ToLower() || Environment.UserDomainName.ToLower() + "\\" + envVar["Name"].ToString().ToLower() == username.ToLower()))
                                {
                                    sidstring = sid;
                                    flag = true;
                                    break;
                                }
                            }
                            if (flag)
                                break;
                        }
                    }
                    catch (Exception er11)
                    {
                        LogBL.WriteLog("error in getting win32 user account " + er11.Message + " " + er11.StackTrace);
                    }
                }

                // If the file existed and no SID was found, the same message is logged here and
                // again just below.
                if (sidstring == string.Empty)
                {
                    LogBL.WriteLog("sidstring is empty");
                }
            }

            if (sidstring == string.Empty)
            {
                LogBL.WriteLog("sidstring is empty");
            }

            string rvr = sidstring;
            string registered = RFunct.ReadValueHKUser(rvr, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");
            string registeredcurr = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");
            string exported = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Exported");
            string[] vkeyversions =  RFunct.ReadSubKeys(Registry.CurrentUser,Vars.HKEY_CURRENT_USER_SETTINGS_BASE);
            string[] vrkeyversions = RFunct.ReadSubKeysHKUser(rvr,Vars.HKEY_CURRENT_USER_SETTINGS_BASE);

            // Appending "1.00.00" makes the unversioned base key a candidate in every search. It
            // is mapped to the base path itself further down.
            List<string> vkeyversionsa = vkeyversions.ToList();
            vkeyversionsa.Add("1.00.00");
            vkeyversions = vkeyversionsa.ToArray();

            List<string> vrkeyversionsa = vrkeyversions.ToList();
            vrkeyversionsa.Add("1.00.00");
            vrkeyversions = vrkeyversionsa.ToArray();

            // Sorting compares strings, not versions, so "2.9.00" sorts ahead of "2.10.00" and is
            // tried first.
            string[] vkeyversionsorder = (from k in vkeyversions orderby k descending select k).ToArray();
            string[] vrkeyversionsorder = (from k in vrkeyversions orderby k descending select k).ToArray();
            
            // Version: 1.00.00 Copying the serial key serial number, checking also it exist in registry, also copying basic details.
            string displayversion = string.Empty;
            string serialkey = string.Empty;
            // Takes the first version, in this order, that is below the setup version and holds a
            // non-empty SerialKey. The current user's hive is read first, then the resolved SID's
            // hive. A name that is not a version string makes the Version constructor throw, and
            // this loop has no catch.
            for (int i = 0; i < vkeyversionsorder.Length; i++)
            {
                string k = vkeyversionsorder[i];
                if (new Version(k) < new Version(Vars.SetupVersion))
                {
                    displayversion = k;
                    // For "1.00.00" the suffix is empty, so the path becomes the base key followed
                    // by a bare backslash.
                    serialkey = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "SerialKey");
                    if (string.IsNullOrEmpty(serialkey))
                        serialkey = RFunct.ReadValueHKUser(rvr, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "SerialKey");
                }

                if (!string.IsNullOrEmpty(serialkey))
                {
                    break;
                }
            }

            string regdate = string.Empty;

            // The found key is stored in the global that matches its generation: the base key goes
            // to SerialKey1xy and any versioned key to SerialKey2xy.
            if (displayversion == "1.00.00")
                Vars.SerialKey1xy = serialkey;
            else
                Vars.SerialKey2xy = serialkey;

            string sernumber = serialkey;

            if (string.IsNullOrEmpty(displayversion) || string.IsNullOrEmpty(sernumber))
                return false;

            // Every detail below is read from the same version key that supplied the serial key.
            string address = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "Address");
            string cadprogram = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "CADProgram");
            string companyname = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "CompanyName");
            string email = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "Email");
            string install = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "Install");
            string password = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "Password");
            string phone = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "Phone");

            string registered1 = string.Empty;

            // When the current settings key is already marked Exported, the copied Registered flag
            // is forced to "false" instead of being read from the old key.
            if (exported != null && exported.ToLower()=="true")
                registered1 = "false";
            else
                registered1 = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "Registered");

            string use = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "Use");
            string username1 = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "UserName");

            string totaldays = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "TotalDays");
            string expired = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "Expired");
            string exportedReg = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "Exported");
            regdate = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + (displayversion == "1.00.00" ? string.Empty : displayversion), "RegisteredDate");
            string UpdTotalDays = totaldays;
            string DaysLeft = string.Empty;
            if (!string.IsNullOrEmpty(serialkey))
            {
                GetLicenseBL obj = new GetLicenseBL();
                // The range is chosen by the second dash-separated segment, for example 3500 in
                // "AAAA-3500-…". Under 4000 goes to the upgrade path below, over 4000 is copied as
                // is, and exactly 4000 falls to the last branch. A key without a numeric second
                // segment makes Convert.ToInt32 throw.
                if (Convert.ToInt32(serialkey.Split('-')[1]) < 4000)
                {
                    if (obj.IsNetworkAvailable())
                    {
                        // The registration date from the licence service is encrypted before it is
                        // stored, the same form it has in the registry.
                        string GetRegisteredDate = obj.getminregdate(serialkey);
                        regdate = ELdirektUI.GblVal.Encrypt(GetRegisteredDate);
                        UpdTotalDays = obj.gettotaldays(serialkey);

                        if (Convert.ToInt32(serialkey.Split('-')[1]) < 4000)
                        {
                            if (Convert.ToInt32(obj.getdaysleft(serialkey)) > 0)
                            {
                                // The key is upgraded only while days remain on the old one. The
                                // replacement is accepted only if its second segment is above
                                // 4000.
                                sernumber = obj.getUpgradedSerialKey4xy(serialkey);
                                if (Convert.ToInt32(sernumber.Split('-')[1]) > 4000)
                                {
                                    GetRegisteredDate = obj.getminregdate(sernumber);
                                    regdate = ELdirektUI.GblVal.Encrypt(GetRegisteredDate);
                                    UpdTotalDays = obj.gettotaldays(sernumber);
                                    totaldays = UpdTotalDays;

                                    // These globals record the carried-over days and both keys for
                                    // the info text shown to the user.
                                    Vars.DaysLeftInfoVisible = true;
                                    Vars.DaysLeft2xy = obj.getdaysleft(serialkey);
                                    Vars.DisplayVersion2xy = displayversion;
                                    if (displayversion == "1.00.00")
                                        Vars.SerialKey1xy = serialkey;
                                    else
                                        Vars.SerialKey2xy = serialkey;
                                    Vars.SerialKey4xy = sernumber;
                                    Vars.DaysLeftInfoText = "Dagar " + Vars.DaysLeft2xy + " vidarebefordras från " + Vars.SerialKey2xy + " to " + Vars.SerialKey4xy;

                                    BrandLicense bl = new BrandLicense();
                                    // A new auth code is requested and saved for the upgraded key.
                                    // Its ProductKey then becomes the stored Password and
                                    // Registered is set to "true".
                                    obj.GetAuthCode(companyname, email, phone, address, Vars.InstalledProductName, username1, bl.GetHardDiskSerial(), sernumber, bl.GetMACAddress(), Vars.DisplayVersion);
                                    obj.SaveAuthCode(companyname, email, phone, address, Vars.InstalledProductName, username1, bl.GetHardDiskSerial(), sernumber, bl.GetMACAddress(), obj.ProductKey, Vars.DisplayVersion);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Address", address);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram", Vars.InstalledProductName);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CompanyName", companyname);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", obj.getdaysleft(sernumber));
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Email", email);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", install);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Password", obj.ProductKey);
                                    password = obj.ProductKey;
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Phone", phone);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", "true");
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey", sernumber);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "UserName", username1);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", regdate);
                                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CopiedFrom", displayversion);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (Convert.ToInt32(serialkey.Split('-')[1]) > 4000)
                {
                    if (obj.IsNetworkAvailable())
                    {
                        string GetRegisteredDate = obj.getminregdate(serialkey);
                        regdate = ELdirektUI.GblVal.Encrypt(GetRegisteredDate);
                        UpdTotalDays = obj.gettotaldays(serialkey);
                    }
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Address", address);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram", Vars.InstalledProductName);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CompanyName", companyname);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Email", email);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", install);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Password", password);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Phone", phone);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", registered1);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey", sernumber);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "UserName", username1);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CopiedFrom", displayversion);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Exported", exportedReg);
                    // If the old version key was marked Exported, the copy is blacklisted:
                    // Password is cleared and Registered is reset to false, overriding what was
                    // written just above.
                    if (exportedReg != null && exportedReg.ToLower() == "true")
                    {
                        registered1 = "false";
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Black", "True");
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Password", string.Empty);
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", "false");
                    }
                }
                else
                {
                    // Reached only when the second segment is exactly 4000. Without a network and
                    // with no stored date, the install date becomes the registration date with 30
                    // total days. That install date is the encrypted current date in dd-MM-yyyy
                    // form, created if it is missing.
                    if (obj.IsNetworkAvailable())
                    {
                        string GetRegisteredDate = obj.getminregdate(serialkey);
                        regdate = ELdirektUI.GblVal.Encrypt(GetRegisteredDate);
                        UpdTotalDays = obj.gettotaldays(serialkey);
                    }
                    else if (string.IsNullOrEmpty(regdate))
                    {
                        if (string.IsNullOrEmpty(Vars.InstallDate))
                        {
                            DateTime dt = DateTime.Now;
                            string date1 = dt.ToString("dd-MM-yyyy");
                            Vars.InstallDate = Vars.Encrypt(date1);
                        }
                        regdate = Vars.InstallDate;
                        UpdTotalDays = (30).ToString();
                    }
                }
                // Every branch that gets this far writes the date and total days before Secure
                // computes the days left.
                RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", regdate);
                RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "TotalDays", UpdTotalDays);
                string cpath = Vars.HKEY_CURRENT_USER_SETTINGS;
                // Secure is given the path of the settings key that was just written.
                Secure co1 = new Secure();
                co1.globalPath = cpath;
                string leftdays = string.Empty;
                leftdays = co1.dayDifPutPresent_3year();
                // A result of "error" or "expired", in any case, leaves both the registry DaysLeft
                // and the local DaysLeft unchanged, so DaysLeft stays empty for the file.
                if (leftdays.ToLower() != "error" && leftdays.ToLower()!="expired")
                {
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", leftdays);
                    DaysLeft = leftdays;
                }

                RegisterBL rh = new RegisterBL();

                // DaysLeft fills two fields. Outside the upgrade path the file gets the old
                // version's totaldays, while the registry got UpdTotalDays.
                rh.Serialise1(Vars.IxdeRopath + "\\IxdeRoEL.sys", address, DaysLeft, Vars.InstalledProductName, companyname, DaysLeft, email, install, password, phone, registered1, sernumber, use, username1,  regdate, totaldays,expired);
                RegisterBL readnow = new RegisterBL();
                // The file is read back at once after it is written.
                readnow.DeSerialise1(Vars.IxdeRopath + "\\IxdeRoEL.sys");
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Removes the menu files named by Vars.vvsfilename with the .mnc, .mns, .mnr and .cuix
        /// extensions from the install folder. Files that do not exist are skipped.
        /// </summary>
        private void deleteCUI()
        {
            if (Cpy.Exists(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnc"))
                Cpy.Delete(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnc");
            if (Cpy.Exists(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mns"))
                Cpy.Delete(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mns");
            if (Cpy.Exists(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnr"))
                Cpy.Delete(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnr");
            if (Cpy.Exists(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".cuix"))
                Cpy.Delete(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".cuix");
        }
        /// <summary>
        /// LISP that adds the install folder (given with doubled backslashes) to TRUSTEDPATHS
        /// unless it is already listed.
        /// </summary>
        internal static string TrustInstallFolder(string lispPath)
        {
            // Trailing backslashes are dropped, so "C:\\Prog\\" becomes "C:\\Prog" in both the
            // match pattern and the appended entry.
            string folder = lispPath.TrimEnd('\\');
            // Both sides are upper-cased and the pattern is wrapped in asterisks, so the test is a
            // case-insensitive substring search. A match leaves TRUSTEDPATHS untouched; otherwise
            // ";folder" is appended.
            return "(if (not (wcmatch (strcase (getvar \"TRUSTEDPATHS\")) (strcase \"*" + folder + "*\"))) (setvar \"TRUSTEDPATHS\" (strcat (getvar \"TRUSTEDPATHS\") \";" + folder + "\")))";
        }
        /// <summary>
        /// File.GetAttributes throws if the file does not exist.
        /// </summary>
        public static void setFileReadOnly(FileInfo file)
        {
            FileAttributes attributes = File.GetAttributes(file.FullName); // Get existing attributes
                                                                           // Bitwise OR the read-only attribute - keeps other attributes such as "hidden" or "temporary"
            attributes = attributes | FileAttributes.ReadOnly;
            File.SetAttributes(file.FullName, attributes);
        }
    }
}
