using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Principal;

namespace PeldeNia
{
    /// <summary>
    /// Which job the installer runs: a fresh install, a repair of an installed version, or the
    /// uninstall. Regfun and the copy classes branch on it.
    /// </summary>
    public enum InstallMode
    {
        Install,
        Repair,
        UnInstall
    }

    /// <summary>
    /// Values shared by the whole installer. The product id, captions and version keys follow the
    /// names that the file lists, resource names and registry keys of this program use.
    /// </summary>
    public static class Vars
    {
        // Product identity. The extracted files are named eldirektfilename + ".dll/.lsp/..." and
        // every loader reads them back as vvsfilename + ..., so the two names are the same.
        public static string vvsfilename = "IxdeRoEL";
        public static string eldirektfilename = "IxdeRoEL";
        public static string sysfilename = "IxdeRoEL.sys";
        public static string vvscaption = "IxdeRo EL";
        public static string setupname = "PeldeNia";

        // Version of this setup, the uninstall key name built from it (the uninstall key name
        // holds the caption and the version) and the older version keys, oldest first.
        public static string SetupVersion = "4.24.02";
        public static string DisplayVersion = SetupVersion;
        public static string vvsdirektVersion = vvscaption + " Ver4 " + SetupVersion;
        public static string syvetiaVersion = vvsdirektVersion;
        public static string[] vvsdirektVersionPrevious = new string[]
        {
            vvscaption + " Ver4 4.22.01", vvscaption + " Ver4 4.23.01", vvscaption + " Ver4 4.23.02", vvscaption + " Ver4 4.23.03", vvscaption + " Ver4 4.24.01"
        };

        // HKEY_CURRENT_USER keys: Settings holds one subkey per version.
        public static string HKEY_CURRENT_USER_SETTINGS_BASE = @"Software\" + vvsfilename + @"\Settings";
        public static string HKEY_CURRENT_USER_SETTINGS = HKEY_CURRENT_USER_SETTINGS_BASE + @"\" + SetupVersion;

        public static string new_setup_download_link = string.Empty;
        // Where the uninstall window looks for the update manifest (setting "UpdateManifest", ships empty).
        public static string UpdateManifest = ConfigurationManager.AppSettings["UpdateManifest"] ?? string.Empty;

        // Folders.
        public static string ProgramData = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") ?? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        public static string CurrentUserApplicationDataPath;
        public static string CurrentUserLocalApplicationDataPath;
        public static string IxdeRopath = string.Empty;
        public static string UnInstalledIxdeRoPath;
        public static string RepairPath;

        // The encryption password is a hidden value: it comes from the setting
        // "EncryptPassword" (PeldeNia.exe.config), which ships empty.
        public static string EncryptPassword = ConfigurationManager.AppSettings["EncryptPassword"] ?? string.Empty;
        // The support login's password, likewise from the setting "SupportPassword" (ships empty);
        // empty gives null, which no typed password equals, so the login refuses.
        public static string SupportPassword = string.IsNullOrEmpty(ConfigurationManager.AppSettings["SupportPassword"]) ? null : ConfigurationManager.AppSettings["SupportPassword"];

        // Install and licence state.
        public static InstallMode Mode = InstallMode.Install;
        public static bool Is64BitOperatingSystem = Environment.Is64BitOperatingSystem;
        public static bool isElevated;
        public static bool showlicterms;
        public static bool cutepdfistalled;
        public static bool UnInstallResult;
        public static bool IsInstalledVersionis1xy;
        public static bool IsInstalledVersionis3xy;
        public static bool DaysLeftInfoVisible;
        public static string DaysLeftInfoText = string.Empty;
        public static string InstallDate;
        public static string UseDate;
        public static string CurrentStatus;
        public static string AlreadyRegistered;
        public static string RegisteredProductName;
        // One value under two names: the TelmeNix cleanup sets them on its own GblVal, the windows
        // read (and the install wizard sets) them here.
        public static string InstalledProductName { get { return TelmeNix.GblVal.InstalledProductName; } set { TelmeNix.GblVal.InstalledProductName = value; } }
        public static string InstalledCurrentCADProductPath { get { return TelmeNix.GblVal.InstalledCurrentCADProductPath; } set { TelmeNix.GblVal.InstalledCurrentCADProductPath = value; } }
        public static string ProductToRepair;
        public static string RepairRegKey;
        public static string CopiedFrom;
        public static string DisplayVersion2xy;
        public static string SerialKey1xy;
        public static string SerialKey2xy;
        public static string SerialKey4xy;
        public static string DaysLeft2xy;

        // CAD products found by Regfun.DoReg: each entry is string[] { name, folder, key, version }.
        public static ArrayList acadList = new ArrayList();
        public static ArrayList checkedIndex = new ArrayList();
        public static ArrayList thirdPartyList = new ArrayList();
        public static ArrayList thirdPartyCheck = new ArrayList();
        public static List<string> PrintConfigFiles = new List<string>();
        public static List<string> PrintStyleFolder;

        // The uninstall window's cleanup dialog and its bar (typed object: only stored, and Mono can't load WPF-typed fields).
        public static object progressbar;
        public static object cleanupwpf;

        public static string Encrypt(string text)
        {
            return EncDec.Encrypt(text, EncryptPassword);
        }

        public static string Dycrypt(string text)
        {
            return EncDec.Decrypt(text, EncryptPassword);
        }

        /// <summary>
        /// The SID of the user who started setup. The non-elevated start writes that account's
        /// name to UserName.txt before it elevates; without the file it is the running account.
        /// </summary>
        public static string getSID()
        {
            FileInfo file = new FileInfo(ProgramData + @"\IxdeRo\IxdeRo EL Ver4\UserName.txt");
            try
            {
                if (file.Exists)
                {
                    NTAccount account = new NTAccount(File.ReadAllText(file.FullName).Trim());
                    return ((SecurityIdentifier)account.Translate(typeof(SecurityIdentifier))).Value;
                }
            }
            catch (Exception)
            {
            }
            return WindowsIdentity.GetCurrent().User.Value;
        }
    }
}
