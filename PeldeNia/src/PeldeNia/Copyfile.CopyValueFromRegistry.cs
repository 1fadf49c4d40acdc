/*
 * Copies the program's license and registration settings for a Windows user into the current
 * user's registry settings and into serialized .sys files, and returns whether that succeeded.
 * CopyValueFromRegistry first finds a SID for the user name stored in UserName.txt. It tries the
 * LogonUI session data in HKEY_LOCAL_MACHINE, then WMI user accounts matched against the hives
 * loaded under HKEY_USERS. It reads the settings from HKEY_CURRENT_USER when they are marked
 * Registered or Exported, otherwise from the SID's settings, and may ask GetLicenseBL for dates,
 * day counts and an upgraded key before writing values back to HKEY_CURRENT_USER. Unregistered
 * users only get their install and back dates stored in the vvs file, and results are also left in
 * static Vars and GblVal fields.
 */
using PeldeNia.Class;
using ELdirektUI;
using Microsoft.Win32;
using System;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace PeldeNia
{
    public partial class Copyfile
    {

        /// <summary>
        /// Returns false only when a key whose second dash-separated part is above 3000 cannot be
        /// handled: there is no network, the service reports no days left on a key below 4000, or
        /// the upgraded key's second part is not above 4000. Every other path that finishes returns
        /// true. Key parsing, registry writes and license calls after the SID lookup sit outside
        /// any try block, so their exceptions are not caught in this method.
        /// </summary>
        public static bool CopyValueFromRegistry()
        {
            // Stays empty unless one of the two lookups below finds a match. When both lookups
            // fail, the empty string is still passed as cuuserName to every ReadValueHKUser call
            // further down.
            string SIDString = string.Empty;
            // The user name to look up is kept in a text file under Vars.ProgramData. If the file
            // is absent, no SID lookup is attempted at all.
            FileInfo file = new FileInfo(Vars.ProgramData + Convert.ToString("\\IxdeRo") + "\\IxdeRo EL Ver4" + "\\UserName.txt");


            string UserNameData = string.Empty;
            if (file.Exists)
            {

                // The whole file text is compared later without trimming. Any trailing newline or
                // surrounding spaces in the file therefore stop a match in both lookups.
                UserNameData = File.ReadAllText(file.FullName);

                try
                {
                    // First lookup: each subkey of LogonUI\SessionData is checked for a
                    // LoggedOnSAMUser value equal to the file's user name, and that subkey's
                    // LoggedOnUserSID value is taken as the SID.
                    RegistryKey HKey = Registry.LocalMachine;

                    // Opening with write access needs more rights than reading. A denied open
                    // throws and lands in the catch below, while a missing key gives null and
                    // skips the loop.
                    using (RegistryKey sessiondata_LocalPath = HKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Authentication\LogonUI\SessionData", true))
                    {
                        if (sessiondata_LocalPath != null)
                        {
                            string[] details = sessiondata_LocalPath.GetSubKeyNames();
                            for (int i = 0; i < details.Length; i++)
                            {
                                // Set when the inner loop finds a match, so the outer loop also
                                // stops at the first matching session instead of letting a later
                                // session overwrite SIDString.
                                bool flag = false;
                                using (RegistryKey key = sessiondata_LocalPath.OpenSubKey(details[i], true))
                                {
                                    string[] fileinfo = key.GetValueNames();
                                    for (int j = 0; j < fileinfo.Length; j++)
                                    {
                                        if (fileinfo[j] == "LoggedOnSAMUser")
                                        {
                                            // This comparison is case-sensitive, unlike the WMI
                                            // lookup below, which lowercases both sides.
                                            if (key.GetValue(fileinfo[j]).ToString() == UserNameData)
                                            {
                                                // GetValue gives null when LoggedOnUserSID is
                                                // absent, and ToString then throws. The catch logs
                                                // it, and because SIDString is still empty the WMI
                                                // lookup runs next.
                                                SIDString = key.GetValue("LoggedOnUserSID").ToString();
                                                flag = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (flag)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogBL.WriteLog("error in getting sid " + ex.Message + " " + ex.StackTrace);
                }
                // Second lookup, used only when the session data gave no SID. Win32_UserAccount
                // entries are accepted only if their SID also appears as a subkey of HKEY_USERS,
                // which lists only the user hives currently loaded.
                if (SIDString == string.Empty)
                {
                    try
                    {
                        RegistryKey Key = Registry.Users;
                        // These subkey names form the set of SIDs this lookup is allowed to
                        // return.
                        string[] eachs = Key.GetSubKeyNames();


                        System.Management.ManagementScope oMs = new System.Management.ManagementScope("\\\\.\\Root\\CIMv2");
                        ObjectQuery oQuery2 = new ObjectQuery("SELECT * FROM Win32_UserAccount");

                        //Execute the query
                        ManagementObjectSearcher oSearcher2 = new ManagementObjectSearcher(oMs, oQuery2);
                        // Runs the query against the local machine's root\CIMv2 namespace, and
                        // each returned account is tested against every HKEY_USERS subkey.
                        ManagementObjectCollection oReturnCollection2 = oSearcher2.Get();
                        SIDString = string.Empty;
                        foreach (ManagementObject m in oReturnCollection2)
                        {
                            bool flag = false;
                            foreach (string item in eachs)
                            {
                                if (Convert.ToString(m["SID"]).ToLower() == item.ToLower() && (Convert.ToString(m["Name"]).ToLower() == UserNameData.ToLower() || (Environment.UserDomainName.ToLower() + "\\" + m["Name"].ToString().ToLower() == UserNameData.ToLower())))
                                {
                                    // The HKEY_USERS subkey name is stored rather than the WMI
                                    // value, so the SID keeps the casing used in the registry.
                                    SIDString = item;
                                    flag = true;
                                    break;
                                }

                            }
                            if (flag)
                            {
                                break;
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogBL.WriteLog("error in getting win32 user account " + ex.Message + " " + ex.StackTrace);
                    }
                }


                // Logged here when the file exists but neither lookup found a SID. The check below
                // logs again, and it also covers the case where the file is missing.
                if (SIDString == string.Empty)
                {
                    LogBL.WriteLog("sidstring is empty");
                }

            }

            if (SIDString == string.Empty)
            {
                LogBL.WriteLog("sidstring is empty");
            }
            // From here on the SID only selects whose settings RFunct.ReadValueHKUser reads. Every
            // RFunct.WriteValue call in this method targets Registry.CurrentUser.
            string cuuserName = SIDString;


            // Read before the current-user values so that the else branch further down can decide
            // whether the SID's settings count as registered.
            string installedReg = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");

            string regvalue = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");
            string exportvalue = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Exported");

            // The current user's own settings take precedence. If either Registered or Exported
            // reads "true" ignoring case, everything is taken from HKEY_CURRENT_USER and the SID's
            // other settings are never read.
            if ((regvalue != null && (regvalue.ToLower() == "true") || (exportvalue != null && exportvalue.ToLower() == "true")))
            {
                // Every setting is read up front. These values go to Serialise1 unchanged, except
                // where the license steps below replace them.
                string Address = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Address");
                string CADProgram = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram");
                string CompanyName = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CompanyName");
                string Email = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Email");
                string Install = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install");
                string Password = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Password");
                string Phone = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Phone");
                string Registered = string.Empty;
                // An exported profile is serialised as not registered, even when its Registered
                // value is "true". Otherwise the stored Registered value is kept as read.
                if (exportvalue != null && exportvalue.ToLower() == "true") Registered = "false"; else Registered = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");
                string SerialKey = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey");
                string Use = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Use");
                string UserName = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "UserName");
                string RegisteredDate = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate");
                string TotalDays = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "TotalDays");
                string Expired = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Expired");

                // Records the key as read before any upgrade, so the days-left message built below
                // can show the old key beside the new one.
                Vars.SerialKey2xy = SerialKey;

                // Starts equal to the stored key and changes only if the license service returns
                // an upgraded key. This value, not SerialKey, is what gets serialised at the end.
                string newserialkey = SerialKey;
                // A missing RegisteredDate means no dates are stored yet. Both branches run the
                // same license steps, but only this branch writes RegisteredDate back outside the
                // upgrade block; the other writes TotalDays alone.
                if (RegisteredDate == null || RegisteredDate == string.Empty)
                {

                    GetLicenseBL getLicenseBL = new GetLicenseBL();
                    string NewTotalDays = string.Empty;
                    // The second dash-separated part of the key, parsed as an integer, selects the
                    // path. With 3500, this test and the range test below both pass and an upgrade
                    // is attempted. With 4200, only this test passes, so dates come from the
                    // service but no upgrade is tried. With 2500, the local trial path in the else
                    // branch is used.
                    if (Convert.ToInt32(SerialKey.Split('-')[1]) > 3000)
                    {
                        // Keys above 3000 need the license service. Without a network the method
                        // returns false before any registry value is written or any file is
                        // serialised.
                        if (getLicenseBL.IsNetworkAvailable())
                        {
                            // The service's date is stored encrypted through GblVal.Encrypt,
                            // whereas the trial path below stores a date encrypted through
                            // Vars.Encrypt.
                            string MinRegDate = getLicenseBL.getminregdate(SerialKey);
                            RegisteredDate = GblVal.Encrypt(MinRegDate);
                            NewTotalDays = getLicenseBL.gettotaldays(SerialKey);

                            if (Convert.ToInt32(SerialKey.Split('-')[1]) > 3000 && Convert.ToInt32(SerialKey.Split('-')[1]) < 4000)
                            {

                                // A key in the 3001 to 3999 range is carried over only while the
                                // service reports more than zero days left for it. Zero or fewer
                                // returns false, and a non-numeric reply makes Convert.ToInt32
                                // throw.
                                if (Convert.ToInt32(getLicenseBL.getdaysleft(SerialKey)) > 0)
                                {
                                    newserialkey = getLicenseBL.getUpgradedSerialKey4xy(SerialKey);

                                    // The upgrade counts only if the returned key's second part is
                                    // above 4000. Otherwise the method returns false with nothing
                                    // written to the registry.
                                    if (Convert.ToInt32(newserialkey.Split('-')[1]) > 4000)
                                    {
                                        // These shared Vars fields carry the carried-over days and
                                        // both keys to whatever code shows the days-left message.
                                        // DaysLeft2xy is taken for the old key, while the DaysLeft
                                        // registry value below is taken for the new key.
                                        Vars.DaysLeftInfoVisible = true;
                                        Vars.DaysLeft2xy = getLicenseBL.getdaysleft(SerialKey);
                                        Vars.DisplayVersion2xy = "3.x.y";
                                        Vars.SerialKey4xy = newserialkey;
                                        Vars.DaysLeftInfoText = "Dagar " + Vars.DaysLeft2xy + " vidarebefordras från " + Vars.SerialKey2xy + " to " + Vars.SerialKey4xy;

                                        BrandLicense brandLicense = new BrandLicense();
                                        // Both calls send the profile, the installed product name,
                                        // the disk serial and MAC address from BrandLicense, and
                                        // the new key. getLicenseBL.ProductKey is read after
                                        // GetAuthCode, then passed to SaveAuthCode and used as the
                                        // Password below.
                                        getLicenseBL.GetAuthCode(CompanyName, Email, Phone, Address, Vars.InstalledProductName, UserName, brandLicense.GetHardDiskSerial(), newserialkey, brandLicense.GetMACAddress(), Vars.DisplayVersion);

                                        getLicenseBL.SaveAuthCode(CompanyName, Email, Phone, Address, Vars.InstalledProductName, UserName, brandLicense.GetHardDiskSerial(), newserialkey, brandLicense.GetMACAddress(), getLicenseBL.ProductKey, Vars.DisplayVersion);
                                        // The profile is written back with the new key, the
                                        // installed product name as CADProgram, Registered set to
                                        // "true" and the service's RegisteredDate. A later call
                                        // therefore reads Registered as "true" and finds a date
                                        // already present.
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Address", Address);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram", Vars.InstalledProductName);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CompanyName", CompanyName);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", getLicenseBL.getdaysleft(newserialkey));
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Email", Email);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Install);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Password", getLicenseBL.ProductKey);
                                        // Keeps the local Password equal to the value just
                                        // written, because Password is passed to Serialise1 at the
                                        // end.
                                        Password = getLicenseBL.ProductKey;
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Phone", Phone);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", "true");
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey", newserialkey);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "UserName", UserName);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", RegisteredDate);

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
                    else
                    {
                        // Keys at or below 3000 get a local 30-day trial. The install date is made
                        // once, from today's date as two-digit day, two-digit month and four-digit
                        // year, then encrypted; it is reused if Vars.InstallDate already holds a
                        // value.
                        if (string.IsNullOrEmpty(Vars.InstallDate))
                        {
                            var currentdate = System.DateTime.Now;
                            string setdate = currentdate.ToString(@"dd-MM-yyyy");
                            Vars.InstallDate = Vars.Encrypt(setdate);
                        }

                        RegisteredDate = Vars.InstallDate;
                        NewTotalDays = 30.ToString();
                    }
                    // Reached on the trial path and for keys above 3000 that skipped or finished
                    // the upgrade. Both values are written before Secure is given the same
                    // settings path below.
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", RegisteredDate);
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "TotalDays", NewTotalDays);

                    string globalPath = Vars.HKEY_CURRENT_USER_SETTINGS;
                    Secure s = new Secure();
                    s.globalPath = globalPath;
                    // The result is handled as text. "error" or "expired", in any case, leaves
                    // DaysLeft unchanged, and any other string is stored as DaysLeft.
                    string diff = s.dayDifPutPresent_3year();

                    if (diff.ToLower() != "error" && diff.ToLower() != "expired")
                    {
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", diff);
                    }
                }
                else
                {
                    // RegisteredDate is already present here, yet for keys above 3000 the local
                    // variable is still replaced by the service's date. That new value reaches the
                    // registry only inside the upgrade block, but it always reaches Serialise1.
                    GetLicenseBL getLicenseBL = new GetLicenseBL();
                    string NewTotalDays = string.Empty;
                    if (Convert.ToInt32(SerialKey.Split('-')[1]) > 3000)
                    {
                        if (getLicenseBL.IsNetworkAvailable())
                        {
                            string MinRegDate = getLicenseBL.getminregdate(SerialKey);
                            RegisteredDate = GblVal.Encrypt(MinRegDate);
                            NewTotalDays = getLicenseBL.gettotaldays(SerialKey);
                            if (Convert.ToInt32(SerialKey.Split('-')[1]) > 3000 && Convert.ToInt32(SerialKey.Split('-')[1]) < 4000)
                            {
                                if (Convert.ToInt32(getLicenseBL.getdaysleft(SerialKey)) > 0)
                                {
                                    newserialkey = getLicenseBL.getUpgradedSerialKey4xy(SerialKey);
                                    if (Convert.ToInt32(newserialkey.Split('-')[1]) > 4000)
                                    {
                                        Vars.DaysLeftInfoVisible = true;
                                        Vars.DaysLeft2xy = getLicenseBL.getdaysleft(SerialKey);
                                        Vars.DisplayVersion2xy = "3.x.y";
                                        Vars.SerialKey2xy = SerialKey;
                                        Vars.SerialKey4xy = newserialkey;
                                        Vars.DaysLeftInfoText = "Dagar " + Vars.DaysLeft2xy + " vidarebefordras från " + Vars.SerialKey2xy + " to " + Vars.SerialKey4xy;
                                        BrandLicense brandLicense = new BrandLicense();
                                        getLicenseBL.GetAuthCode(CompanyName, Email, Phone, Address, Vars.InstalledProductName, UserName, brandLicense.GetHardDiskSerial(), newserialkey, brandLicense.GetMACAddress(), Vars.DisplayVersion);

                                        getLicenseBL.SaveAuthCode(CompanyName, Email, Phone, Address, Vars.InstalledProductName, UserName, brandLicense.GetHardDiskSerial(), newserialkey, brandLicense.GetMACAddress(), getLicenseBL.ProductKey, Vars.DisplayVersion);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Address", Address);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram", Vars.InstalledProductName);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CompanyName", CompanyName);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", getLicenseBL.getdaysleft(newserialkey));
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Email", Email);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Install);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Password", getLicenseBL.ProductKey);
                                        Password = getLicenseBL.ProductKey;
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Phone", Phone);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", "true");
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey", newserialkey);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "UserName", UserName);
                                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", RegisteredDate);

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
                    else
                    {

                        if (string.IsNullOrEmpty(Vars.InstallDate))
                        {
                            var currentdate = System.DateTime.Now;
                            string setdate = currentdate.ToString(@"dd-MM-yyyy");
                            Vars.InstallDate = Vars.Encrypt(setdate);
                        }

                        RegisteredDate = Vars.InstallDate;
                        NewTotalDays = 30.ToString();
                    }
                    // Only TotalDays is written here, so the stored RegisteredDate keeps its value
                    // unless the upgrade block replaced it.
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "TotalDays", NewTotalDays);
                    string globalPath = Vars.HKEY_CURRENT_USER_SETTINGS;
                    Secure s = new Secure();
                    s.globalPath = globalPath;
                    string diff = s.dayDifPutPresent_3year();

                    if (diff.ToLower() != "error" && diff.ToLower() != "expired")
                    {
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", diff);
                    }

                }






                // Written to the file named by Vars.eldirektfilename under Vars.IxdeRopath. It
                // uses the values read at the top of this branch, except Password, RegisteredDate
                // and the possibly upgraded key. The second and fifth arguments are passed empty,
                // and TotalDays is the value read before the license steps.
                RegisterBL ser = new RegisterBL();
                ser.Serialise1(Vars.IxdeRopath + "\\" + Vars.eldirektfilename + ".sys", Address, string.Empty, CADProgram, CompanyName, string.Empty, Email, Install, Password, Phone, Registered, newserialkey, Use, UserName, RegisteredDate, TotalDays, Expired);
                // This path returns without the DeSerialise1 of IxdeRoEL.sys done at the end of
                // the other branch.
                return true;
            }
            else
            {
                // The outer test already failed, so exportvalue is not "true" here, and this
                // branch runs only when the SID's Registered value reads "true". Its settings are
                // read through ReadValueHKUser but written to HKEY_CURRENT_USER.
                if ((installedReg != null && (installedReg.ToLower() == "true") || (exportvalue != null && exportvalue.ToLower() == "true")))
                {
                    // Same field list as the current-user branch, this time read for the SID found
                    // at the start.
                    string Address = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Address");
                    string CADProgram = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram");
                    string CompanyName = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "CompanyName");
                    string Email = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Email");
                    string Install = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Install");
                    string Password = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Password");
                    string Phone = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Phone");
                    string Registered = string.Empty;
                    if (exportvalue != null && exportvalue.ToLower() == "true") Registered = "false"; else Registered = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");
                    string SerialKey = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey");
                    string Use = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Use");
                    string UserName = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "UserName");
                    string RegisteredDate = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate");
                    string TotalDays = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "TotalDays");
                    string Expired = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Expired");


                    Vars.SerialKey2xy = SerialKey;
                    string newserialkey = SerialKey;
                    // From here the license steps mirror the current-user branch, with the same
                    // cases returning false and the same writes to HKEY_CURRENT_USER.
                    if (RegisteredDate == null || RegisteredDate == string.Empty)
                    {
                        GetLicenseBL getLicenseBL = new GetLicenseBL();
                        string NewTotalDays = string.Empty;
                        // Same thresholds as above. A second key part above 3000 goes through the
                        // service, the 3001 to 3999 range is upgraded when days remain, and
                        // anything at or below 3000 gets the local 30-day trial.
                        if (Convert.ToInt32(SerialKey.Split('-')[1]) > 3000)
                        {
                            if (getLicenseBL.IsNetworkAvailable())
                            {
                                string MinRegDate = getLicenseBL.getminregdate(SerialKey);
                                RegisteredDate = GblVal.Encrypt(MinRegDate);
                                NewTotalDays = getLicenseBL.gettotaldays(SerialKey);
                                if (Convert.ToInt32(SerialKey.Split('-')[1]) > 3000 && Convert.ToInt32(SerialKey.Split('-')[1]) < 4000)
                                {

                                    if (Convert.ToInt32(getLicenseBL.getdaysleft(SerialKey)) > 0)
                                    {
                                        newserialkey = getLicenseBL.getUpgradedSerialKey4xy(SerialKey);

                                        if (Convert.ToInt32(newserialkey.Split('-')[1]) > 4000)
                                        {
                                            Vars.DaysLeftInfoVisible = true;
                                            Vars.DaysLeft2xy = getLicenseBL.getdaysleft(SerialKey);
                                            Vars.DisplayVersion2xy = "3.x.y";
                                            Vars.SerialKey2xy = SerialKey;
                                            Vars.SerialKey4xy = newserialkey;
                                            Vars.DaysLeftInfoText = "Dagar " + Vars.DaysLeft2xy + " vidarebefordras från " + Vars.SerialKey2xy + " to " + Vars.SerialKey4xy;
                                            BrandLicense brandLicense = new BrandLicense();
                                            getLicenseBL.GetAuthCode(CompanyName, Email, Phone, Address, Vars.InstalledProductName, UserName, brandLicense.GetHardDiskSerial(), newserialkey, brandLicense.GetMACAddress(), Vars.DisplayVersion);

                                            getLicenseBL.SaveAuthCode(CompanyName, Email, Phone, Address, Vars.InstalledProductName, UserName, brandLicense.GetHardDiskSerial(), newserialkey, brandLicense.GetMACAddress(), getLicenseBL.ProductKey, Vars.DisplayVersion);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Address", Address);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram", Vars.InstalledProductName);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CompanyName", CompanyName);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", getLicenseBL.getdaysleft(newserialkey));
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Email", Email);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Install);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Password", getLicenseBL.ProductKey);
                                            Password = getLicenseBL.ProductKey;
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Phone", Phone);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", "true");
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey", newserialkey);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "UserName", UserName);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", RegisteredDate);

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
                        else
                        {
                            if (string.IsNullOrEmpty(Vars.InstallDate))
                            {
                                var currentdate = System.DateTime.Now;
                                string setdate = currentdate.ToString(@"dd-MM-yyyy");
                                Vars.InstallDate = Vars.Encrypt(setdate);
                            }

                            RegisteredDate = Vars.InstallDate;
                            NewTotalDays = 30.ToString();
                        }
                        // These writes copy the newly set dates into the current user's key, not
                        // into the SID's settings they were read from.
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", RegisteredDate);
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "TotalDays", NewTotalDays);
                        string globalPath = Vars.HKEY_CURRENT_USER_SETTINGS;
                        Secure s = new Secure();
                        s.globalPath = globalPath;
                        string diff = s.dayDifPutPresent_3year();

                        if (diff.ToLower() != "error" && diff.ToLower() != "expired")
                        {
                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", diff);
                        }

                    }
                    else
                    {
                        // This SID already has a RegisteredDate. As in the current-user branch,
                        // only TotalDays is written outside the upgrade block.
                        GetLicenseBL getLicenseBL = new GetLicenseBL();
                        string NewTotalDays = string.Empty;
                        if (Convert.ToInt32(SerialKey.Split('-')[1]) > 3000)
                        {
                            if (getLicenseBL.IsNetworkAvailable())
                            {
                                string MinRegDate = getLicenseBL.getminregdate(SerialKey);
                                RegisteredDate = GblVal.Encrypt(MinRegDate);
                                NewTotalDays = getLicenseBL.gettotaldays(SerialKey);

                                if (Convert.ToInt32(SerialKey.Split('-')[1]) > 3000 && Convert.ToInt32(SerialKey.Split('-')[1]) < 4000)
                                {

                                    if (Convert.ToInt32(getLicenseBL.getdaysleft(SerialKey)) > 0)
                                    {
                                        newserialkey = getLicenseBL.getUpgradedSerialKey4xy(SerialKey);

                                        if (Convert.ToInt32(newserialkey.Split('-')[1]) > 4000)
                                        {
                                            Vars.DaysLeftInfoVisible = true;
                                            Vars.DaysLeft2xy = getLicenseBL.getdaysleft(SerialKey);
                                            Vars.DisplayVersion2xy = "3.x.y";
                                            Vars.SerialKey2xy = SerialKey;
                                            Vars.SerialKey4xy = newserialkey;
                                            Vars.DaysLeftInfoText = "Dagar " + Vars.DaysLeft2xy + " vidarebefordras från " + Vars.SerialKey2xy + " to " + Vars.SerialKey4xy;
                                            BrandLicense brandLicense = new BrandLicense();
                                            getLicenseBL.GetAuthCode(CompanyName, Email, Phone, Address, Vars.InstalledProductName, UserName, brandLicense.GetHardDiskSerial(), newserialkey, brandLicense.GetMACAddress(), Vars.DisplayVersion);

                                            getLicenseBL.SaveAuthCode(CompanyName, Email, Phone, Address, Vars.InstalledProductName, UserName, brandLicense.GetHardDiskSerial(), newserialkey, brandLicense.GetMACAddress(), getLicenseBL.ProductKey, Vars.DisplayVersion);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Address", Address);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram", Vars.InstalledProductName);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CompanyName", CompanyName);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", getLicenseBL.getdaysleft(newserialkey));
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Email", Email);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Install);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Password", getLicenseBL.ProductKey);
                                            Password = getLicenseBL.ProductKey;
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Phone", Phone);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", "true");
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey", newserialkey);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "UserName", UserName);
                                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", RegisteredDate);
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
                        else
                        {
                            if (string.IsNullOrEmpty(Vars.InstallDate))
                            {
                                var currentdate = System.DateTime.Now;
                                string setdate = currentdate.ToString(@"dd-MM-yyyy");
                                Vars.InstallDate = Vars.Encrypt(setdate);
                            }

                            RegisteredDate = Vars.InstallDate;
                            NewTotalDays = 30.ToString();
                        }
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "TotalDays", NewTotalDays);
                        string globalPath = Vars.HKEY_CURRENT_USER_SETTINGS;
                        Secure s = new Secure();
                        s.globalPath = globalPath;
                        string diff = s.dayDifPutPresent_3year();

                        if (diff.ToLower() != "error" && diff.ToLower() != "expired")
                        {
                            RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft", diff);
                        }

                    }

                    // Serialised with the SID's values plus any upgrade results. Registered stays
                    // as read, because exportvalue is not "true" on this path.
                    RegisterBL ser = new RegisterBL();
                    // This branch writes to the fixed name IxdeRoEL.sys, while the branch above
                    // uses Vars.eldirektfilename.
                    ser.Serialise1(Vars.IxdeRopath + "\\IxdeRoEL.sys", Address, string.Empty, CADProgram, CompanyName, string.Empty, Email, Install, Password, Phone, Registered, newserialkey, Use, UserName, RegisteredDate, TotalDays, Expired);
                }
                else
                {
                    // Neither profile is registered or exported, so only the install and back
                    // dates are kept, read first for the SID.
                    string installdate = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "Install");
                    string backdate = RFunct.ReadValueHKUser(cuuserName, Vars.HKEY_CURRENT_USER_SETTINGS, "BackDate");


                    // If the SID has no Install value, both dates are taken from the current user
                    // instead. BackDate is replaced too, even when the SID had one.
                    if (installdate == null || installdate == string.Empty || string.IsNullOrEmpty(installdate))
                    {
                        installdate = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install");
                        backdate = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "BackDate");
                    }
                    RegisterBL reg = new RegisterBL();
                    // The vvs file is read first. When it already holds a trial length that is
                    // neither empty nor "30", its other fields survive and only Install, BackDate
                    // and the Windows user name are changed.
                    if (File.Exists(Vars.IxdeRopath + "\\" + Vars.vvsfilename + ".sys"))
                    {
                        reg.DeSerialise1(Vars.IxdeRopath + "\\" + Vars.vvsfilename + ".sys");
                        // The object checked is GblVal.IxdeRoReg, read right after DeSerialise1. A
                        // null there, like a missing file or a trial length of "30", falls back to
                        // Serialise with just the two dates.
                        if (GblVal.IxdeRoReg != null)
                        {
                            if (GblVal.IxdeRoReg.TotalTrialDays != null && GblVal.IxdeRoReg.TotalTrialDays != string.Empty && GblVal.IxdeRoReg.TotalTrialDays != "30")
                            {
                                GblVal.IxdeRoReg.Install = installdate;
                                GblVal.IxdeRoReg.BackDate = backdate;
                                GblVal.IxdeRoReg.WindowsUserName = Environment.UserDomainName + "\\" + Environment.UserName;
                                RegisterBL.SerialiseObject<IxdeRoRegistry>(GblVal.IxdeRoReg, Vars.IxdeRopath + "\\" + Vars.vvsfilename + ".sys");
                            }
                            else
                            {
                                reg.Serialise(Vars.IxdeRopath + "\\" + Vars.vvsfilename + ".sys", installdate, backdate);
                            }
                        }
                        else
                        {
                            reg.Serialise(Vars.IxdeRopath + "\\" + Vars.vvsfilename + ".sys", installdate, backdate);
                        }
                    }
                    else
                    {
                        reg.Serialise(Vars.IxdeRopath + "\\" + Vars.vvsfilename + ".sys", installdate, backdate);

                    }
                }
                // Runs after both the SID-registered and the unregistered paths, reading
                // IxdeRoEL.sys whether or not either path just wrote it.
                RegisterBL reg1 = new RegisterBL();
                reg1.DeSerialise1(Vars.IxdeRopath + "\\IxdeRoEL.sys");
                return true;
            }

        }
    }
}
