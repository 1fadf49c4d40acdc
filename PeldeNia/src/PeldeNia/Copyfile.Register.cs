/*
 * Registers the installed application in the Windows registry, seeds or carries over its trial and
 * licence state, and then copies that state into the application's XML config file. doRegister
 * first replaces the per-user version entry and writes the uninstall entry under HKLM. It then
 * takes one of two paths: a first-install path when the fixed product key under HKLM or the
 * per-user Install value is missing, and an upgrade path otherwise. Each path either keeps copied
 * values or resets to a 30-day trial. The static GblVal.IxdeRoReg object, filled and saved through
 * the .sys files, and Vars.InstallDate are the state every later step reads, and a single catch
 * reports any failure.
 */
using PeldeNia.Class;
using ELdirektUI;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;

namespace PeldeNia
{
    public partial class Copyfile
    {
        /// <summary>
        /// Runs the whole registration as one try block, so the first exception skips every
        /// remaining step, including the config update. It is reported through a message box and
        /// the log rather than rethrown, which leaves the registry and files partly written.
        /// </summary>
        private void doRegister()
        {
            try
            {
                // Used only to measure the install folder for the EstimatedSize value further
                // down.
                DirectoryInfo d = new DirectoryInfo(Vars.IxdeRopath);

                //1. Add registry entries
                GblVal.AppPath = Vars.IxdeRopath;
                LogBL.WriteLog("writing registry info Software\\microsoft\\windows\\currentversion\\uninstall\\");

                // Removes the per-user value left by each earlier version name before the current
                // one is written, so HKCU\SOFTWARE holds only the current version's path. An empty
                // vvsdirektVersionPrevious array skips this.
                for (int i=0; i<Vars.vvsdirektVersionPrevious.Length; i++)
                {
                    RFunct.DeleteValue(Registry.CurrentUser, @"SOFTWARE", Vars.vvsdirektVersionPrevious[i]);
                }

                // Stores the install folder under HKCU\SOFTWARE, in a value named after the
                // current version string.
                RFunct.WriteValue(Registry.CurrentUser, @"SOFTWARE", Vars.vvsdirektVersion, Vars.IxdeRopath.ToString());
                // The directory size is divided by 1024 and rounded, so 5,242,880 gives 5120. The
                // value goes under the uninstall key named after the current version, next to the
                // display fields written below.
                RFunct.WriteDWordValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "EstimatedSize", Math.Round(CalculateDirectorySize(d,true)/1024.0));
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "Displayname", Vars.vvscaption);

                // Each FileInfo here only builds a full path from the install folder for the
                // uninstall entry. Whether the file exists is not checked.
                FileInfo fileinfo = new FileInfo(Vars.IxdeRopath.ToString() + @"\IxdeRoEL.ico");
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "DisplayIcon", fileinfo.FullName);

                fileinfo = new FileInfo(Vars.IxdeRopath.ToString() + @"\uninst.isu");
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "UnstLogPath", fileinfo.FullName);

                fileinfo = new FileInfo(Vars.IxdeRopath.ToString() + @"\PeldeNia.exe");
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "UninstallString", fileinfo.FullName);
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "Publisher", "WelvaDex/IxdeRo");
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "DisplayVersion", Vars.DisplayVersion);

                DateTime dt = DateTime.Now;
                // Today's date in day-month-four-digit-year form is the default install date. It
                // is encrypted before it is stored and is replaced by an older stored date
                // whenever one is found.
                string dtStr = dt.ToString("dd-MM-yyyy");

                string prod_folder = @"Software\microsoft\windows\currentversion\uninstall\{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";
                // Only this second assignment is used, so every read and write of the product key
                // below goes to the wow6432node uninstall path.
                prod_folder = @"Software\wow6432node\microsoft\windows\currentversion\uninstall\{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";

                // Only logs the two flags; neither branch changes what follows.
                if (isProgeCAD && Vars.Is64BitOperatingSystem)
                {
                    LogBL.WriteLog("progecad & x64");
                }
                else
                {
                    LogBL.WriteLog(isProgeCAD.ToString() + " " + Vars.Is64BitOperatingSystem.ToString());
                }
                // The single-argument OpenSubKey opens the key read-only and returns null when it
                // does not exist. The result is used only as one of the two tests that pick the
                // install path.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(prod_folder);
                RegisterBL rbl = new RegisterBL();

                // Records the CAD program through both RFunct.WriteValue and
                // RFunct.WriteValueUsers. GblVal.CADProductNameToInstall is set a few lines later.
                RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram", Vars.InstalledProductName);
                RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram", Vars.InstalledProductName);
                // Read before any Install value is written here, so a null result means this user
                // has no earlier install date. That is half of the test that chooses the path
                // below.
                string strInstall = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install");
                GblVal.CADProductNameToInstall = Vars.InstalledProductName;

                // First-install path: taken when the product key is absent or the per-user Install
                // value is absent. The else branch handles an upgrade, where both already exist.
                if ((rk == null) || (strInstall == null))
                {
                    // When a .sys file from an earlier install is present, its stored Install date
                    // can replace today's date, which keeps the original date across reinstalls.
                    if (File.Exists(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys"))
                    {
                        rbl.DeSerialise1(Vars.IxdeRopath + @"\" + Vars.eldirektfilename + ".sys");
                        if (GblVal.IxdeRoReg != null)
                        {
                            // The earlier date is kept unless the installed version is flagged as
                            // 1xy or 3xy. It is decrypted here so the same plain text can be
                            // re-encrypted and written below.
                            if (!Vars.IsInstalledVersionis1xy && !Vars.IsInstalledVersionis3xy)
                            {
                                dtStr = Vars.Dycrypt(GblVal.IxdeRoReg.Install);
                            }
                        }
                    }

                    // The same encrypted date goes to both Install and Use, for the current user,
                    // for the users reached by WriteValueUsers, and for the product key under
                    // HKLM.
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Vars.Encrypt(dtStr));
                    RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Use", Vars.Encrypt(dtStr));

                    RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Vars.Encrypt(dtStr));
                    RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Use", Vars.Encrypt(dtStr));

                    RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Install", Vars.Encrypt(dtStr));
                    RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Use", Vars.Encrypt(dtStr));
                    // Vars.InstallDate holds the encrypted form, so later comparisons and writes
                    // use ciphertext, not the plain date.
                    Vars.InstallDate = Vars.Encrypt(dtStr);

                    // Equivalent to: no .sys file, or installed version 1xy, or installed version
                    // 3xy. In any of these cases a fresh .sys file is written with the install
                    // date. An existing file from another version is left as it is.
                    if (!(File.Exists(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys") && !Vars.IsInstalledVersionis1xy) || Vars.IsInstalledVersionis3xy)
                    {
                        rbl.Serialise(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys", Vars.InstallDate);
                    }

                    // Reloads GblVal.IxdeRoReg before the copy step so that step sees the current
                    // file contents.
                    rbl.DeSerialise1(Vars.IxdeRopath + @"\" + Vars.eldirektfilename + ".sys");
                    // A false result means no earlier values were carried over. The block below
                    // then resets everything to a new trial; a true result goes to the days-left
                    // display in the else branch.
                    bool data = CopyValueFromRegistryAfterCleanup();

                    if (!data)
                    {
                        // The old .sys file is removed before being written again. A failed delete
                        // is swallowed, so the rewrite below still runs and overwrites it.
                        if (File.Exists(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys"))
                        {
                            FileInfo delFile4 = new FileInfo(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys");
                            try
                            {
                                if (delFile4.Exists == true)
                                {
                                    delFile4.Delete();
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        // These writes repeat the date writes above, because the .sys file was
                        // just deleted and must be rebuilt from the same date.
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Vars.Encrypt(dtStr));
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Use", Vars.Encrypt(dtStr));

                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Vars.Encrypt(dtStr));
                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Use", Vars.Encrypt(dtStr));

                        RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Install", Vars.Encrypt(dtStr));
                        RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Use", Vars.Encrypt(dtStr));
                        Vars.InstallDate = Vars.Encrypt(dtStr);

                        // Serialise writes the file from the install date, and DeSerialise1
                        // reloads it into GblVal.IxdeRoReg. The fields set next therefore change
                        // the freshly loaded object.
                        rbl.Serialise(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys", Vars.InstallDate);
                        rbl.DeSerialise1(Vars.IxdeRopath + @"\" + Vars.eldirektfilename + ".sys");

                        // Clears every licence field and marks the install as an unregistered
                        // 30-day trial, tied to the current Windows domain and user name.
                        GblVal.IxdeRoReg.SerialKey = "";
                        GblVal.IxdeRoReg.Password = "";
                        GblVal.IxdeRoReg.RegisteredDate = "";
                        GblVal.IxdeRoReg.TotalTrialDays = "30";
                        GblVal.IxdeRoReg.Registered = "false";
                        GblVal.IxdeRoReg.WindowsUserName = Environment.UserDomainName + @"\" + Environment.UserName;

                        // Saves the whole reset object back over the .sys file, replacing the
                        // minimal file written just before.
                        RegisterBL.SerialiseObject<IxdeRoRegistry>(GblVal.IxdeRoReg, Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys");

                        // Mirrors the reset into the users reached by WriteValueUsers and into the
                        // current user. SerialKey is cleared only for the current user.
                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "TotalTrialDays", "30");
                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", "false");
                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", "");
                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Password", "");

                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "TotalTrialDays", "30");
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", "false");
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", "");
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Password", "");
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey", "");
                    }
                    else//trial is copied. so check for dervied trial if status is magical trial, display trial days left.
                    {
                        // Values were copied, so this checks whether the copied licence should
                        // show carried-over days. It needs a non-empty SerialKey and a Registered
                        // value.
                        string strmgarchive45auth = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey");
                        if (!string.IsNullOrEmpty(strmgarchive45auth))
                        {
                            string strmgarchive45 = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");
                            if (!string.IsNullOrEmpty(strmgarchive45))
                            {
                                // Takes the second dash-separated part of the key as a number. For
                                // a key shaped like "AB-4500-XY", 4500 is above 4000, so with
                                // Registered "true" the days-left logic runs. A key with no dash
                                // or a non-numeric part throws, which ends the method in the outer
                                // catch.
                                if (Convert.ToInt32(strmgarchive45auth.Split('-')[1]) > 4000 && strmgarchive45.ToLower() == "true")
                                {
                                    GetLicenseBL glbl = new GetLicenseBL();
                                    // With a network, days left come from GetLicenseBL plus 30; a
                                    // lookup returning 12 gives "42". Without a network, the
                                    // stored per-user DaysLeft value is used unchanged.
                                    if (glbl.IsNetworkAvailable())
                                    {
                                        Vars.DaysLeft2xy = ((Convert.ToInt32(glbl.getdaysleft(strmgarchive45auth))) + 30).ToString();
                                    }
                                    else
                                    {
                                        Vars.DaysLeft2xy = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "DaysLeft");
                                    }
                                    // A missing or non-numeric DaysLeft makes Convert.ToInt32
                                    // either return 0, so nothing is shown, or throw into the
                                    // outer catch. Only a positive count turns on the days-left
                                    // display.
                                    if (Convert.ToInt32(Vars.DaysLeft2xy) > 0)
                                    {
                                        Vars.DaysLeftInfoVisible = true;
                                        Vars.DisplayVersion2xy = "2.x.y";

                                        // CopiedFrom names the settings subkey the values came
                                        // from. Its SerialKey is read from that subkey under the
                                        // settings base, except that "1.00.00" reads from the base
                                        // key itself.
                                        string copied = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CopiedFrom");
                                        if (!string.IsNullOrEmpty(copied))
                                        {
                                            Vars.SerialKey2xy = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + "\\" + (copied == "1.00.00" ? string.Empty : copied), "SerialKey");
                                        }
                                        // A copy from "1.00.00" is shown as a 1.x.y key, so the
                                        // key read above moves to SerialKey1xy and SerialKey2xy is
                                        // cleared.
                                        if (copied == "1.00.00")
                                        {
                                            Vars.SerialKey1xy = Vars.SerialKey2xy;
                                            Vars.DisplayVersion2xy = "1.x.y";
                                            Vars.SerialKey2xy = string.Empty;
                                        }
                                        Vars.CopiedFrom = copied;
                                        Vars.SerialKey4xy = strmgarchive45auth;
                                        // Builds the message shown to the user from the days
                                        // count, the earlier key and the current key. For a
                                        // "1.00.00" copy the earlier-key part is empty.
                                        Vars.DaysLeftInfoText = "Dagar " + Vars.DaysLeft2xy + " vidarebefordras från " + Vars.SerialKey2xy + " to " + Vars.SerialKey4xy;
                                    }
                                }
                            }
                        }
                    }

                }
                else// this part is for upgrade install
                {
                    // Upgrade path: the copy runs first, and unlike the first-install path the
                    // days-left check below runs whatever the copy returned.
                    bool data = CopyValueFromRegistry();

                    // Same carried-over days calculation as in the first-install branch, with the
                    // same dependence on the key format and on a numeric DaysLeft.
                    string strmgarchive45auth = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "SerialKey");
                    if (!string.IsNullOrEmpty(strmgarchive45auth))
                    {
                        string strmgarchive45 = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");
                        if (!string.IsNullOrEmpty(strmgarchive45))
                        {
                            if (Convert.ToInt32(strmgarchive45auth.Split('-')[1]) > 4000 && strmgarchive45.ToLower() == "true")
                            {
                                GetLicenseBL glbl = new GetLicenseBL();
                                if (glbl.IsNetworkAvailable())
                                {
                                    Vars.DaysLeft2xy = ((Convert.ToInt32(glbl.getdaysleft(strmgarchive45auth)))+30).ToString();
                                }
                                else
                                {
                                    Vars.DaysLeft2xy = RFunct.ReadValue(Registry.CurrentUser,Vars.HKEY_CURRENT_USER_SETTINGS,"DaysLeft");
                                }
                                if (Convert.ToInt32(Vars.DaysLeft2xy) > 0)
                                {
                                    Vars.DaysLeftInfoVisible = true;
                                    Vars.DisplayVersion2xy = "2.x.y";

                                    string copied = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CopiedFrom");
                                    if (!string.IsNullOrEmpty(copied))
                                    {
                                        Vars.SerialKey2xy = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS_BASE + "\\" + (copied == "1.00.00" ? string.Empty : copied), "SerialKey");
                                    }
                                    if (copied == "1.00.00")
                                    {
                                        Vars.SerialKey1xy = Vars.SerialKey2xy;
                                        Vars.DisplayVersion2xy = "1.x.y";
                                        Vars.SerialKey2xy = string.Empty;
                                    }
                                    Vars.CopiedFrom = copied;
                                    Vars.SerialKey4xy = strmgarchive45auth;
                                    Vars.DaysLeftInfoText = "Dagar " + Vars.DaysLeft2xy + " vidarebefordras från " + Vars.SerialKey2xy + " to " + Vars.SerialKey4xy;
                                }
                            }
                        }
                    }


                    // Reset for an upgrade with nothing copied. Unlike the first-install reset,
                    // SerialKey is left untouched, and the trial values go to the HKLM product key
                    // instead of directly to the current user's settings.
                    if (!data)//if there is no copy and no file, lets do via registry
                    {

                        if (File.Exists(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys"))
                        {
                            FileInfo delFile4 = new FileInfo(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys");
                            try
                            {
                                if (delFile4.Exists==true)
                                {
                                    delFile4.Delete();
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        // Rewrites the encrypted date everywhere before rebuilding the .sys file,
                        // in the same order as the first-install reset.
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Vars.Encrypt(dtStr));
                        RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Use", Vars.Encrypt(dtStr));

                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Vars.Encrypt(dtStr));
                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Use", Vars.Encrypt(dtStr));

                        RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Install", Vars.Encrypt(dtStr));
                        RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Use", Vars.Encrypt(dtStr));
                        Vars.InstallDate = Vars.Encrypt(dtStr);

                        rbl.Serialise(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys", Vars.InstallDate);
                        rbl.DeSerialise1(Vars.IxdeRopath + @"\" + Vars.eldirektfilename + ".sys");

                        // Resets registration fields on the freshly reloaded object; SerialKey
                        // keeps whatever the file held.
                        GblVal.IxdeRoReg.Password = "";
                        GblVal.IxdeRoReg.RegisteredDate = "";
                        GblVal.IxdeRoReg.TotalTrialDays = "30";
                        GblVal.IxdeRoReg.Registered = "false";
                        GblVal.IxdeRoReg.WindowsUserName = Environment.UserDomainName + @"\" + Environment.UserName;

                        RegisterBL.SerialiseObject<IxdeRoRegistry>(GblVal.IxdeRoReg, Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys");

                        // Each trial field is written to the users reached by WriteValueUsers and
                        // to the product key under HKLM as a pair.
                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "TotalTrialDays", "30");
                        RFunct.WriteValue(Registry.LocalMachine, prod_folder, "TotalTrialDays", "30");

                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Registered", "false");
                        RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Registered", "false");

                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "RegisteredDate", "");
                        RFunct.WriteValue(Registry.LocalMachine, prod_folder, "RegisteredDate", "");

                        RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Password", "");
                        RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Password", "");
                    }
                }


                // If this file gives no registration, the values are rebuilt from the registry.
                // Every later step reads GblVal.IxdeRoReg.
                rbl.DeSerialise1(Vars.IxdeRopath + @"\IxdeRoEL.sys");
                // When the loaded registration is null, it is rebuilt from the registry.
                // Everything from here on reads GblVal.IxdeRoReg directly.
                if (GblVal.IxdeRoReg == null)
                {
                    bool data = CopyValueFromRegistry();
                }
                // Deletes a user-name file under ProgramData if one exists. Any failure is
                // swallowed so registration continues.
                FileInfo delFile = new FileInfo(Vars.ProgramData + @"\IxdeRo\IxdeRo EL Ver4\UserName.txt");
                try
                {
                    if (delFile.Exists == true)
                    {
                        delFile.Delete();
                    }
                }
                catch (Exception ex)
                {
                }
                // A stored install date wins: it is decrypted and re-encrypted so Vars.InstallDate
                // matches the stored value. Otherwise the current date string becomes both Install
                // and Use, and the object is saved to the .sys file.
                if (!string.IsNullOrEmpty(GblVal.IxdeRoReg.Install))
                {
                    dtStr = Vars.Dycrypt(GblVal.IxdeRoReg.Install);
                    Vars.InstallDate = Vars.Encrypt(dtStr);
                }
                else
                {
                    Vars.InstallDate = Vars.Encrypt(dtStr);
                    GblVal.IxdeRoReg.Install = Vars.InstallDate;
                    GblVal.IxdeRoReg.Use = Vars.InstallDate;
                    rbl.Serialise(Vars.IxdeRopath + @"\" + Vars.vvsfilename + ".sys", GblVal.IxdeRoReg);
                }

                //Update config file.
                XmlDocument xmlConfig = new XmlDocument();
                // The config file is named like the .sys file but with a .config extension. A
                // missing or malformed file throws into the outer catch, so no config values are
                // updated.
                xmlConfig.Load(Vars.IxdeRopath.ToString() + @"\" + Vars.vvsfilename + ".config");
                // Every setting is an "add" element; each lookup below compares its key attribute
                // in lower case. An element without a key attribute makes the lookups throw into
                // the outer catch.
                XmlNodeList xmlNodes = xmlConfig.GetElementsByTagName("add");

                // Install and Use are looked up now but written later, after the other fields.
                // Both receive Vars.InstallDate.
                XmlNode xmlRegistered = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "registered").FirstOrDefault();
                XmlNode xmlInstall = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "install").FirstOrDefault();
                XmlNode xmlUse = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "use").FirstOrDefault();

                // The Exported flag is copied from the current user's registry: "true" in any
                // letter case gives "true", anything else gives an empty value.
                string exported = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Exported");

                XmlNode xmlExported = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "exported").FirstOrDefault();
                if (exported != null && exported != string.Empty && exported.ToLower() == "true")
                {
                    if (xmlExported != null) xmlExported.Attributes["value"].Value = "true";
                }
                else
                {
                    if (xmlExported != null) xmlExported.Attributes["value"].Value = string.Empty;
                }

                // Expired is set here from the registry and set again below from
                // GblVal.IxdeRoReg.Expired. The later assignment is the one saved.
                string expired = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Expired");

                XmlNode xmlExpired = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "expired").FirstOrDefault();
                if (expired != null && expired != string.Empty && expired.ToLower() == "true")
                {
                    if (xmlExpired != null) xmlExpired.Attributes["value"].Value = "true";
                }
                else
                {
                    if (xmlExpired != null) xmlExpired.Attributes["value"].Value = string.Empty;
                }
                //update the config file too.
                if (GblVal.IxdeRoReg.Registered == null || GblVal.IxdeRoReg.Registered == string.Empty || GblVal.IxdeRoReg.Registered=="")
                {
                    // An empty or missing Registered value is saved as "false". Any other value is
                    // copied as it stands.
                    if(xmlRegistered!=null) xmlRegistered.Attributes["value"].Value = "false";
                }
                else
                {
                    if (xmlRegistered != null) xmlRegistered.Attributes["value"].Value = GblVal.IxdeRoReg.Registered;
                }

                // A null field in the registration object becomes an empty string here and in the
                // lookups that follow. Keys not present in the config are skipped.
                XmlNode xmlExpired1 = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "expired").FirstOrDefault();
                if (xmlExpired1 != null)
                {
                    xmlExpired1.Attributes["value"].Value = GblVal.IxdeRoReg.Expired == null ? "" : GblVal.IxdeRoReg.Expired;
                }
                XmlNode xmlPassword = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "password").FirstOrDefault();
                if (xmlPassword != null)
                {
                    xmlPassword.Attributes["value"].Value = GblVal.IxdeRoReg.Password == null ? "" : GblVal.IxdeRoReg.Password;
                }
                XmlNode xmlUserName = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "username").FirstOrDefault();
                if (xmlUserName != null)
                {
                    xmlUserName.Attributes["value"].Value = GblVal.IxdeRoReg.UserName == null ? "" : GblVal.IxdeRoReg.UserName;
                }
                XmlNode xmlSerialKey = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "serialkey").FirstOrDefault();
                if (xmlSerialKey != null)
                {
                    xmlSerialKey.Attributes["value"].Value = GblVal.IxdeRoReg.SerialKey == null ? "" : GblVal.IxdeRoReg.SerialKey;
                }
                XmlNode xmlEmail = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "email").FirstOrDefault();
                if (xmlEmail != null)
                {
                    xmlEmail.Attributes["value"].Value = GblVal.IxdeRoReg.Email == null ? "" : GblVal.IxdeRoReg.Email;
                }
                XmlNode xmlPhone = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "phone").FirstOrDefault();
                if (xmlPhone != null)
                {
                    xmlPhone.Attributes["value"].Value = GblVal.IxdeRoReg.Phone == null ? "" : GblVal.IxdeRoReg.Phone;
                }
                XmlNode xmlAddress = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "address").FirstOrDefault();
                if (xmlAddress != null)
                {
                    xmlAddress.Attributes["value"].Value = GblVal.IxdeRoReg.Address == null ? "" : GblVal.IxdeRoReg.Address;
                }
                // CADProgram comes from the installed product name rather than the registration
                // object, matching the registry value written near the start.
                XmlNode xmlCADProgram = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "cadprogram").FirstOrDefault();
                if (xmlCADProgram != null)
                {
                    xmlCADProgram.Attributes["value"].Value = Vars.InstalledProductName;
                }

                XmlNode xmlCompanyName = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "companyname").FirstOrDefault();
                if (xmlCompanyName != null)
                {
                    xmlCompanyName.Attributes["value"].Value = GblVal.IxdeRoReg.CompanyName == null ? "" : GblVal.IxdeRoReg.CompanyName;
                }

                XmlNode xmlDaysLeft = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "daysleft").FirstOrDefault();
                if (xmlDaysLeft != null)
                {
                    xmlDaysLeft.Attributes["value"].Value = GblVal.IxdeRoReg.DaysLeft == null ? "" : GblVal.IxdeRoReg.DaysLeft;
                }
                XmlNode xmlRegisteredDate = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "registereddate").FirstOrDefault();
                if (xmlRegisteredDate != null)
                {
                    xmlRegisteredDate.Attributes["value"].Value = GblVal.IxdeRoReg.RegisteredDate == null ? "" : GblVal.IxdeRoReg.RegisteredDate;
                }
                // The config stores the encrypted install date, the same ciphertext kept in
                // Vars.InstallDate.
                if (xmlInstall != null) xmlInstall.Attributes["value"].Value = Vars.InstallDate;
                XmlNode xmlTotalDays = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "totaldays").FirstOrDefault();
                if (xmlTotalDays != null)
                {
                    xmlTotalDays.Attributes["value"].Value = GblVal.IxdeRoReg.TotalDays == null ? "" : GblVal.IxdeRoReg.TotalDays;
                }
                // BackDate, like the other optional fields, is blanked when the object has no
                // value for it.
                XmlNode xmlBackDate = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "backdate").FirstOrDefault();
                if (xmlBackDate != null)
                {
                    if (GblVal.IxdeRoReg.BackDate == null)
                    {
                        xmlBackDate.Attributes["value"].Value = "";
                    }
                    else
                    { 
                        xmlBackDate.Attributes["value"].Value = GblVal.IxdeRoReg.BackDate;
                    }
                }
                XmlNode xmlTotalTrialDays = xmlNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "totaltrialdays").FirstOrDefault();
                if (xmlTotalTrialDays != null)
                {
                    if (GblVal.IxdeRoReg.TotalTrialDays == null)
                    {
                        // With no stored trial length, the config gets the same 30-day default
                        // used by the reset paths.
                        xmlTotalTrialDays.Attributes["value"].Value = "30";
                    }
                    else
                    {
                        xmlTotalTrialDays.Attributes["value"].Value = GblVal.IxdeRoReg.TotalTrialDays;
                    }
                }


                // Use gets the same encrypted date as Install, so the two match after every
                // registration.
                if (xmlUse != null) xmlUse.Attributes["value"].Value = Vars.InstallDate;
                // Saved in place, so all edits above reach disk only if every earlier step
                // succeeded.
                xmlConfig.Save(Vars.IxdeRopath.ToString() + @"\" + Vars.vvsfilename + ".config");

                // Reads back the value just written, so Vars.InstallDate equals what the config
                // holds.
                if (xmlInstall != null) Vars.InstallDate = xmlInstall.Attributes["value"].Value;
                // Only a current user marked Registered "true" has the product key's Install and
                // Use overwritten with the final date. Trial users keep the values written
                // earlier.
                string rereg = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");
                if(rereg!=null && rereg.ToLower()=="true")
                {
                    RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Install", Vars.InstallDate);
                    RFunct.WriteValue(Registry.LocalMachine, prod_folder, "Use", Vars.InstallDate);
                }
            }
            catch (Exception e)
            {
                // Any failure in the steps above arrives here. The exception message is shown with
                // the version string as the title, and the log also gets the stack trace.
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + e.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                LogBL.WriteLog("Användaren behöver fulla systemrättigheter till: " + e.Message + " " + e.StackTrace);
            }
        }
    }
}
