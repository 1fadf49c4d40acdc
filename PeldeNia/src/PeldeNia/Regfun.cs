/*
 * Finds installed CAD applications of several product families in the machine registry, then edits
 * each user profile of a chosen installation so that a support folder comes first in its search,
 * block, menu and trusted-path values. DoReg fills the shared Vars.acadList in one of two ways: in
 * Repair mode it reads a saved list file, and otherwise doAutoCAD probes a fixed table of release
 * keys. Each entry is a string array of display name, install folder and registry key. doInstall
 * and doUnInstall pass one key to doAllprofiles. That method updates the current user's profiles
 * through doAllprofilesAdmin, then mounts each user hive under HKEY_USERS and updates its profiles
 * through doAllprofilesLocalUsers. Depending on Vars.Mode, both profile methods also copy template
 * files, record print files or delete print files in the folders those profiles name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Linq;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Collections;
using System.Globalization;
using PeldeNia.Class;

namespace PeldeNia
{
    public partial class Regfun
    {
        /// <summary>
        /// Win32 values for the token privilege calls: 32 is TOKEN_ADJUST_PRIVILEGES, 8 is
        /// TOKEN_QUERY, and 2 marks a privilege as enabled in TOKEN_PRIVILEGES.Attributes.
        /// </summary>
        public const Int32 TOKEN_ADJUST_PRIVILEGES = 32;
        public const Int32 TOKEN_QUERY = 8;
        public const Int32 SE_PRIVILEGE_ENABLED = 2;
        /// <summary>
        /// Privilege names for LookupPrivilegeValue. Windows requires the restore and backup
        /// privileges to be held and enabled before RegLoadKey and RegUnLoadKey succeed.
        /// </summary>
        public const String SE_RESTORE_NAME = "SeRestorePrivilege";
        public const String SE_BACKUP_NAME = "SeBackupPrivilege";
        /// <summary>
        /// Predefined handle of the HKEY_USERS root. It is passed as hKey to RegLoadKey and
        /// RegUnLoadKey, so each hive is mounted as a direct child of that root.
        /// </summary>
        public const UInt32 HKEY_USERS = 0x80000003;
        /// <summary>
        /// Opens the access token of the given process and writes its handle into tokenhandle. A
        /// nonzero return means success.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "OpenProcessToken", CharSet = CharSet.Auto)]
        public static extern int OpenProcessToken(int ProcessHandle, int DesiredAccess, ref int tokenhandle);
        /// <summary>
        /// Returns the pseudo-handle of the calling process, which OpenProcessToken accepts as its
        /// ProcessHandle.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", CharSet = CharSet.Auto)]
        public static extern int GetCurrentProcess();
        /// <summary>
        /// Fills lpLuid with the locally unique identifier of a named privilege. A null system name
        /// looks the privilege up on the local machine.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "LookupPrivilegeValue", CharSet = CharSet.Auto)]
        public static extern int LookupPrivilegeValue(string lpsystemname, string lpname, [MarshalAs(UnmanagedType.Struct)]ref LUID lpLuid);
        /// <summary>
        /// Applies the privilege states in Newstate to an opened token. Passing 0 for disableprivs
        /// makes Newstate take effect instead of disabling every privilege.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "AdjustTokenPrivileges", CharSet = CharSet.Auto)]
        public static extern int AdjustTokenPrivileges(int tokenhandle, int disableprivs, [MarshalAs(UnmanagedType.Struct)]ref TOKEN_PRIVILEGES Newstate, int bufferlength, int PreivousState, int Returnlength);
        /// <summary>
        /// Mounts a hive file under hKey with the given subkey name. It returns a Win32 error code
        /// instead of throwing, and SetLastError keeps the last error readable through Marshal.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int RegLoadKey(uint hKey, string lpSubKey, string lpFile);
        /// <summary>
        /// Removes a hive that RegLoadKey mounted. It returns an error code when the subkey was not
        /// loaded from a file.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int RegUnLoadKey(uint hKey, string lpSubKey);


        /// <summary>
        /// Mirrors the Win32 LUID, a 64-bit identifier split into a low and a high 32-bit half in
        /// that order. The field order is part of the native layout and must stay as it is.
        /// </summary>
        public struct LUID
        {
            public int LowPart;
            public int HighPart;
        }

        /// <summary>
        /// Mirrors TOKEN_PRIVILEGES with its privilege array inlined as one LUID and attribute
        /// pair, so it carries exactly one privilege. PrivilegeCount holds that count, and
        /// Attributes takes values such as SE_PRIVILEGE_ENABLED.
        /// </summary>
        public struct TOKEN_PRIVILEGES
        {
            public int PrivilegeCount;
            public LUID Luid;
            public int Attributes;
        }

        /// <summary>
        /// Fills Vars.acadList with the installations the user can pick from. In Repair mode the
        /// list comes from a saved file. In other modes doAutoCAD probes every key of acadKeys1 and
        /// appends arrays of product name, install folder and registry key.
        /// </summary>
        public void DoReg()
        {
            // Release keys grouped by family. In Install and Repair modes doAutoCAD drops each
            // key's last segment before enumerating, so most entries only name a shared parent
            // key. In other modes each key is enumerated as written.
            string[] acadKeys1 = new string[] { 
                                            @"SOFTWARE\Autodesk\AutoCAD\R20.0", 
                                            @"SOFTWARE\Autodesk\AutoCAD\R20.1", 
                                            @"SOFTWARE\Autodesk\AutoCAD\R21.0", 
                                            @"SOFTWARE\Autodesk\AutoCAD\R22.0",
                                            @"SOFTWARE\Autodesk\AutoCAD\R23.0",
                                            @"SOFTWARE\Autodesk\AutoCAD\R23.1",
                                            @"SOFTWARE\Autodesk\AutoCAD\R24.0", 
                                            @"SOFTWARE\Autodesk\AutoCAD\R24.1",
                                            @"SOFTWARE\Autodesk\AutoCAD\R24.2",
                                            @"SOFTWARE\Autodesk\AutoCAD\R24.3",
                                            
                                            @"SOFTWARE\Wow6432Node\PSOFT\progeCAD x86\R18",
                                            @"SOFTWARE\Wow6432Node\PSOFT\progeCAD x86\R19",
                                            @"SOFTWARE\Wow6432Node\PSOFT\progeCAD x86\R20",
                                            @"SOFTWARE\Wow6432Node\PSOFT\progeCAD x86\R21",

                                            @"SOFTWARE\PSOFT\progeCAD x64\R18",
                                            @"SOFTWARE\PSOFT\progeCAD x86\R18",
                                            @"SOFTWARE\PSOFT\progeCAD x64\R19", 
                                            @"SOFTWARE\PSOFT\progeCAD x64\R20",
                                            @"SOFTWARE\PSOFT\progeCAD x64\R21",
                                            @"SOFTWARE\PSOFT\progeCAD x64\R22",
                                            @"SOFTWARE\PSOFT\progeCAD x64\R24",
                                            @"SOFTWARE\PSOFT\progeCAD x86\R19",
                                            @"SOFTWARE\PSOFT\progeCAD x86\R20",
                                            @"SOFTWARE\PSOFT\progeCAD x86\R21",

                                            @"Software\Bricsys\BricsCAD\v16x64", //64 bit
                                            @"Software\Bricsys\BricsCAD\v16x86", //32 bit
                                            @"Software\Bricsys\BricsCAD\v16",
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v16x64", //64 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v16x86", //32 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v16",

                                            @"Software\Bricsys\BricsCAD\v17x64", //64 bit
                                            @"Software\Bricsys\BricsCAD\v17x86", //32 bit
                                            @"Software\Bricsys\BricsCAD\v17",
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v17x64", //64 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v17x86", //32 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v17",

                                            @"Software\Bricsys\BricsCAD\v18x64", //64 bit
                                            @"Software\Bricsys\BricsCAD\v18x86", //32 bit
                                            @"Software\Bricsys\BricsCAD\v18",
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v18x64", //64 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v18x86", //32 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v18",

                                            @"Software\Bricsys\BricsCAD\v19x64", //64 bit
                                            @"Software\Bricsys\BricsCAD\v19x86", //32 bit
                                            @"Software\Bricsys\BricsCAD\v19",
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v19x64", //64 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v19x86", //32 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v19",

                                            @"Software\Bricsys\BricsCAD\v20x64", //64 bit
                                            @"Software\Bricsys\BricsCAD\v20x86", //32 bit
                                            @"Software\Bricsys\BricsCAD\v20",
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v20x64", //64 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v20x86", //32 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v20",

                                            @"Software\Bricsys\BricsCAD\v21x64", //64 bit
                                            @"Software\Bricsys\BricsCAD\v21x86", //32 bit
                                            @"Software\Bricsys\BricsCAD\v21",
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v21x64", //64 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v21x86", //32 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v21",

                                            @"Software\Bricsys\BricsCAD\v22x64", //64 bit
                                            @"Software\Bricsys\BricsCAD\v22x86", //32 bit
                                            @"Software\Bricsys\BricsCAD\v22",
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v22x64", //64 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v22x86", //32 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v22",

                                            @"Software\Bricsys\BricsCAD\v23x64", //64 bit
                                            @"Software\Bricsys\BricsCAD\v23x86", //32 bit
                                            @"Software\Bricsys\BricsCAD\v23",
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v23x64", //64 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v23x86", //32 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v23",

                                            @"Software\Bricsys\BricsCAD\v24x64", //64 bit
                                            @"Software\Bricsys\BricsCAD\v24x86", //32 bit
                                            @"Software\Bricsys\BricsCAD\v24",
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v24x64", //64 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v24x86", //32 bit
                                            @"Software\Wow6432Node\Bricsys\BricsCAD\v24",
                                       };

            // Repair mode reads back one installation from the saved file instead of probing the
            // registry.
            if (Vars.Mode == InstallMode.Repair)
            {
                // The saved list lives in Vars.RepairPath and is named from Vars.vvsfilename plus
                // the '.in' extension.
                FileInfo FI = new FileInfo(Vars.RepairPath + "\\" + Vars.vvsfilename + ".in");
                if (FI.Exists)
                {
                    using (StreamReader Reader = new System.IO.StreamReader(FI.FullName))
                    {
                        string fString;
                        // Each line rebuilds Vars.acadList from scratch, so after the loop only
                        // the last line's installation remains.
                        while ((fString = Reader.ReadLine()) != null)
                        {
                            try
                            {
                                // A line has the layout path$product$key and yields an entry
                                // ordered product, path, key. For 'C:\P$Prod$SOFTWARE\X',
                                // ProductToRepair becomes 'Prod', RepairRegKey becomes
                                // 'SOFTWARE\X', and acadList holds the single array {'Prod',
                                // 'C:\P', 'SOFTWARE\X'}.
                                Vars.ProductToRepair = fString.Trim().Split('$')[1];
                                Vars.RepairRegKey = fString.Trim().Split('$')[2];
                                Vars.acadList = new ArrayList();
                                Vars.acadList.Add(new string[] { fString.Trim().Split('$')[1], fString.Trim().Split('$')[0], fString.Trim().Split('$')[2] });
                            }
                            catch (Exception exc)
                            {
                                // A line with fewer than three '$' fields throws
                                // IndexOutOfRangeException at the index. The message is shown and
                                // the process ends with exit code 0.
                                MessageBox.Show(exc.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Error);
                                Environment.Exit(0);
                            }
                        }
                    }
                }
                else
                {
                    // Repair cannot go on without the saved list, so the process exits after this
                    // message.
                    MessageBox.Show("Visa filer har ändrats eller raderats.", Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Error);
                    Environment.Exit(0);
                }
            }
            else
            {
                // Families are probed in a fixed order, and a substring test picks out each
                // family's entries. Vars.acadList must already exist, because doAutoCAD appends to
                // it.
                foreach (string key in acadKeys1)
                {
                    if (key.ToLower().Contains("bricscad"))
                        doAutoCAD(key);
                }

                // The order of these loops sets the order of entries in Vars.acadList, and the
                // deduplication below keeps the first entry for each key.
                foreach (string key in acadKeys1)
                {
                    if (key.ToLower().Contains("autocad"))
                        doAutoCAD(key);
                }

                // On a 64-bit system this third loop skips entries containing 'x86', so the 32-bit
                // keys of this family are not probed.
                foreach (string key in acadKeys1)
                {
                    if (Vars.Is64BitOperatingSystem && key.Contains("x86"))
                        continue;
                    if (key.ToLower().Contains("progecad"))
                        doAutoCAD(key);
                }
                // doAutoCAD enumerates the parent of each listed key, which the keys of one family
                // share, so each install is found once per key: it is listed once.
                Vars.acadList = new ArrayList(Vars.acadList.Cast<string[]>().GroupBy(e => e[2].ToLower()).Select(g => g.First()).ToList());
            }
        }

        /// <summary>
        /// Copies a menu customization file into the installation's roaming support folder, then
        /// edits every profile of keyName. The destination is the RoamableRootFolder value of
        /// keyName under HKEY_CURRENT_USER followed by 'Support\', so that value is expected to end
        /// with a backslash.
        /// </summary>
        public void doInstall(string location, string keyName)
        {
            string userpath = RFunct.ReadValue(Registry.CurrentUser, keyName, "RoamableRootFolder");

            string zipCuiFileName;

            // The file name is chosen from substrings of keyName. Keys with 'LT' and any of R15 to
            // R18 get 'acadlt.cuix'. Keys without 'LT' and with R18.0, R18.1, R18.2, R19.0 or
            // R20.0 get 'acad.cuix'. All others get the '.cui' name, so a key with 'R21.0' and no
            // 'LT' copies 'acad.cui'.
            if (keyName.Contains("LT"))
            {
                if (keyName.Contains("R15") || keyName.Contains("R16") || keyName.Contains("R17") || keyName.Contains("R18"))
                    zipCuiFileName = "acadlt.cuix";
                else
                    zipCuiFileName = "acadlt.cui";
            }
            else
            {
                if (keyName.Contains("R18.0") || keyName.Contains("R18.1") || keyName.Contains("R18.2") || keyName.Contains("R19.0") || keyName.Contains("R20.0"))
                    zipCuiFileName = "acad.cuix";
                else
                    zipCuiFileName = "acad.cui";
            }
            // fileCopy falls back to locale subfolders, and it copies nothing without an error
            // when no source exists.
            fileCopy(location + "\\UserDataCache\\Support\\" + zipCuiFileName, userpath + "Support\\" + zipCuiFileName);
            LogBL.WriteLog("Installing...");
            // The profile edits run after the copy, whether or not the copy happened.
            doAllprofiles(keyName);
        }

        /// <summary>
        /// Runs the same profile pass as doInstall, without the copy. Inside the profile methods,
        /// Vars.Mode decides whether profiles gain or lose entries and files.
        /// </summary>
        public void doUnInstall(string location, string keyName)
        {
            string userpath = RFunct.ReadValue(Registry.CurrentUser, keyName, "RoamableRootFolder");

            LogBL.WriteLog("UnInstalling...");
            doAllprofiles(keyName);
        }

        /// <summary>
        /// Probes one registry key under HKEY_LOCAL_MACHINE and appends any installations found to
        /// Vars.acadList. Each entry holds product name, install folder and registry key, and one
        /// family also fills a fourth slot with a version number. Exceptions are logged and
        /// swallowed, so a failing key adds nothing and the caller moves on to its next key.
        /// </summary>
        public void doAutoCAD(string curKey)
        {
            try
            {
                if (Vars.Mode == InstallMode.Install|| Vars.Mode == InstallMode.Repair)
                {
                    // In Install and Repair modes an 'x86' key is taken out of the 32-bit view.
                    // The replace is case-sensitive and only matches the uppercase
                    // 'SOFTWARE\Wow6432Node\' prefix. 'SOFTWARE\Wow6432Node\A\B x86\R18' becomes
                    // 'SOFTWARE\A\B x86\R18', while keys starting with 'Software\' stay unchanged.
                    if (curKey.ToLower().Contains("x86"))
                    {
                        curKey = curKey.Replace("SOFTWARE\\Wow6432Node\\", "SOFTWARE\\");
                    }
                }

                // For every branch but the first one below, the last segment is cut off so that
                // its parent is enumerated: 'SOFTWARE\A\B\R20.0' becomes 'SOFTWARE\A\B'. Replace
                // removes every occurrence of a backslash plus that segment, not only the trailing
                // one.
                if (!curKey.ToLower().Contains("zwcad"))
                {
                    if (Vars.Mode == InstallMode.Install || Vars.Mode == InstallMode.Repair)
                        curKey = curKey.Replace("\\" + curKey.Split('\\').LastOrDefault(), string.Empty);
                }

                // A null result, as for a key that does not exist, means this family has nothing
                // installed here.
                string[] subKeys = RFunct.ReadSubKeys(Registry.LocalMachine, curKey);

                if (subKeys == null)
                    return;
                // This branch reads the key itself rather than its children. The display name is
                // the last folder of the Location value.
                if (curKey.ToLower().Contains("zwcad"))
                {
                    string product, path, subKey;
                    string[] data = new string[4];
                    subKey = curKey;
                    product = RFunct.ReadValue(Registry.LocalMachine, subKey, "Location");                    

                    // A missing or empty Location ends the probe without adding anything.
                    if (product != null && product != string.Empty)                    
                        product = (new DirectoryInfo(product).Name);                    
                    else
                        return;
                    path = RFunct.ReadValue(Registry.LocalMachine, subKey, "Location");
                    if (subKey != null && product != null && path != null)
                    {
                        data[0] = product;                        
                        if (subKey.Contains("Wow6432Node"))
                        {                            
                            data[1] = path.Trim();
                        }
                        else
                        {                            
                            data[1] = path.Trim();
                        }
                        data[2] = subKey;

                        // An empty field makes the entry unusable, so nothing is added.
                        if (data[0] == null || data[0] == string.Empty || data[1] == null || data[1] == string.Empty || data[2] == null || data[2] == string.Empty)
                        {
                            return;
                        }
                        Vars.acadList.Add(data);
                    }
                }
                else if (curKey.ToLower().Contains("bricscad"))
                {
                    // This branch only uses the first child of the parent key. It reads that
                    // child's InstallDir and takes the last folder of the path as the display
                    // name.
                    string product, path, subKey;
                    string[] data = new string[4];
                    subKeys = RFunct.ReadSubKeys(Registry.LocalMachine, curKey);
                    // subKeys was checked for null above, but an empty array makes subKeys[0]
                    // throw, and the outer catch logs that.
                    subKey = curKey + @"\" + subKeys[0];
                    product = RFunct.ReadValue(Registry.LocalMachine, subKey, "InstallDir");
                    if (product != null && product != string.Empty)
                    {
                        try
                        {
                            // DirectoryInfo throws on a malformed path. The error is shown and
                            // logged, product keeps the raw path, and the probe goes on.
                            product = (new DirectoryInfo(product).Name);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error RegFun Ln 230" + subKey + " " + product + " " + ex.Message + " " + ex.StackTrace);
                            LogBL.WriteLog("Error RegFun Ln 230" + subKey + " " + product + " " + ex.Message + " " + ex.StackTrace);
                        }
                    }
                    else
                    {
                        return;
                    }
                    path = RFunct.ReadValue(Registry.LocalMachine, subKey, "InstallDir");
                    if (subKey != null && product != null && path != null)
                    {
                        data[0] = product;                        
                        if (subKey.Contains("Wow6432Node"))
                        {                            
                            data[1] = path.Trim();
                        }
                        else
                        {                            
                            data[1] = path.Trim();
                        }
                        data[2] = subKey;

                        if (data[0] == null || data[0] == string.Empty || data[1] == null || data[1] == string.Empty || data[2] == null || data[2] == string.Empty)
                        {
                            return;
                        }

                        // The same parent key is checked under HKEY_CURRENT_USER. The installation
                        // is skipped if the FullVersion of its first child contains 'classic' in
                        // any case, and also if that user key is missing.
                        string[] subKeys1 = RFunct.ReadSubKeys(Registry.CurrentUser, curKey);
                        if (subKeys1 == null)
                            return;
                        string fullVersion = RFunct.ReadValue(Registry.CurrentUser, curKey + @"\" + subKeys1[0], "FullVersion");
                        if (fullVersion != null)
                        {
                            if (fullVersion.ToLower().Contains("classic"))
                            {
                                return;
                            }
                        }

                        Vars.acadList.Add(data);
                    }
                }
                else
                {
                    // Third branch: every child of the parent key is a candidate installation.
                    foreach (string subKey1 in subKeys)
                    {

                        string product, subKey, path;
                        string[] data = new string[4];

                        subKey = curKey + @"\" + subKey1;

                        // Keys outside this one family read ProductName and Location. That family
                        // reads CurDir instead.
                        if (!subKey.ToLower().Contains("progecad"))
                        {
                            product = RFunct.ReadValue(Registry.LocalMachine, subKey, "ProductName");

                            path = RFunct.ReadValue(Registry.LocalMachine, subKey, "Location");

                            // Only releases below 24.2 get a trailing backslash on the path, so
                            // the stored folder form depends on the release.
                            if (path != null)
                            {
                                string[] keys = subKey.Split('\\');
                                // Segments are compared in lowercase. When several segments start
                                // with 'r2', the first one is used.
                                string r = keys.Where(k => k.ToLower().StartsWith("r2")).FirstOrDefault();

                                // Sub-keys with a path segment starting "r2" are parsed.
                                // "R24.1" yields 24.1 and "R24.3" yields 24.3. If no segment
                                // matches, the key is treated as an older release.
                                double rv = r == null ? 0.0 : ConvertToDouble(r.ToLower().Replace("r", string.Empty));

                                // A child under '...\R23.1' gives 23.1, which is below 24.2, so
                                // 'C:\P' becomes 'C:\P\'. A child under '...\R24.3' keeps 'C:\P'
                                // unchanged.
                                if (rv < 24.2)
                                {
                                    path += @"\";
                                }

                            }                           
                        }
                        else
                        {
                            // CurDir supplies both the display name, as its last folder, and the
                            // install path.
                            product = RFunct.ReadValue(Registry.LocalMachine, subKey, "CurDir");
                            if (product != null && product != string.Empty)
                            {
                                try
                                {
                                    product = (new DirectoryInfo(product).Name);
                                }
                                catch (Exception exc)
                                {
                                    MessageBox.Show("Error RegFun Ln 278" + subKey + " " + product + " " + exc.Message + " " + exc.StackTrace);
                                    LogBL.WriteLog("Error RegFun Ln 278" + subKey + " " + product + " " + exc.Message + " " + exc.StackTrace);
                                }
                            }
                            else
                            {
                                // A child without CurDir is skipped, and the loop moves on to the
                                // next child.
                                continue;
                            }
                            path = RFunct.ReadValue(Registry.LocalMachine, subKey, "CurDir");

                            // The version value, when present, fills the fourth slot, which the
                            // other families leave null.
                            string version = RFunct.ReadValue(Registry.LocalMachine, subKey, "Version number");

                            if (version != null && version != string.Empty)                            
                                data[3] = version;                            
                        }

                        // When product or path is null this child is passed over, and the loop
                        // continues with the next child.
                        if (subKey != null && product != null && path != null)
                        {
                            data[0] = product;

                            if (subKey.Contains("Wow6432Node"))
                            {
                                data[1] = path.Trim();
                            }
                            else
                            {
                                data[1] = path.Trim();
                            }

                            // Children with 'x86' are put back into the 32-bit view unless they
                            // belong to the family whose x86 keys were taken out of it. As with
                            // the earlier replace, only the uppercase 'SOFTWARE\' prefix matches.
                            if (subKey.ToLower().Contains("x86") && !subKey.ToLower().Contains("progecad x86"))
                            {
                                subKey = subKey.Replace("SOFTWARE\\", "SOFTWARE\\Wow6432Node\\");
                            }
                            data[2] = subKey;

                            // An empty field returns from the whole method, so children after this
                            // one are not examined.
                            if (data[0] == null || data[0] == string.Empty || data[1] == null || data[1] == string.Empty || data[2] == null || data[2] == string.Empty)
                            {
                                return;
                            }
                            Vars.acadList.Add(data);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an access error while reading a key, is logged and ends the
                // probe of this key.
                LogBL.WriteLog("Error RegFun Ln 306" + ex.Message + " " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Parses a release number. It first changes '.' to the current culture's decimal separator
        /// and parses. If that throws, it changes ',' to the separator and parses again. In a
        /// culture with a comma separator, '24.2' becomes '24,2' and parses to 24.2. If the second
        /// attempt also throws, the exception reaches the caller.
        /// </summary>
        public double ConvertToDouble(string value)
        {
            double retValue = 0.0;
            try
            {
                retValue = Convert.ToDouble(value.Replace(@".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                retValue = Convert.ToDouble(value.Replace(@",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), CultureInfo.CurrentCulture);
            }
            return retValue;
        }

        /// <summary>
        /// Reads one add-on's registration key and records it in Vars.thirdPartyList as name with
        /// release, module folder and key. It also records the release tag alone in
        /// Vars.thirdPartyCheck. Nothing is recorded unless both Module and Name exist.
        /// </summary>
        void doThirdParty(string subKey)
        {
            string module = RFunct.ReadValue(Registry.LocalMachine, subKey, "Module");
            string name = RFunct.ReadValue(Registry.LocalMachine, subKey, "Name");

            if (module != null && name != null)
            {
                string product, path;
                string[] data = new string[3];
                // The tag is the five characters after 'Release', a word seven characters long:
                // for 'X\Release12.34\Y' the tag is '12.34'. A key without 'Release' gives IndexOf
                // -1, so the tag starts at index 6. A key too short after the match makes
                // Substring throw to the caller.
                product = name + " " + subKey.Substring(subKey.IndexOf("Release") + 7, 5);
                // The folder is the module path with its last backslash and file name removed:
                // 'C:\A\m.dll' gives 'C:\A'. A path without a backslash makes Remove throw.
                path = module.Remove(module.LastIndexOf('\\'));

                if (subKey != null && product != null && path != null)
                {
                    data[0] = product;
                    data[1] = path;
                    data[2] = subKey;

                    Vars.thirdPartyList.Add(data);
                    Vars.thirdPartyCheck.Add(subKey.Substring(subKey.IndexOf("Release") + 7, 5));
                }
            }
        }

        /// <summary>
        /// Copies sourceFilename over destFilename. If the source is missing, it tries variants
        /// that put a locale subfolder before 'Support', in the order shown, and copies the first
        /// one that exists. Every occurrence of 'Support' in the path is replaced, not only the
        /// last folder. If no candidate exists nothing is copied, and any copy error is swallowed.
        /// </summary>
        void fileCopy(string sourceFilename, string destFilename)
        {
            try
            {
                if (File.Exists(sourceFilename))
                {
                    File.Copy(sourceFilename, destFilename, true);
                }
                else if (File.Exists(sourceFilename.Replace("Support", @"en-us\Support")))
                {
                    File.Copy(sourceFilename.Replace("Support", @"en-us\Support"), destFilename, true);
                }
                else if (File.Exists(sourceFilename.Replace("Support", @"en-uk\Support")))
                {
                    File.Copy(sourceFilename.Replace("Support", @"en-uk\Support"), destFilename, true);
                }
                else if (File.Exists(sourceFilename.Replace("Support", @"en-au\Support")))
                {
                    File.Copy(sourceFilename.Replace("Support", @"en-au\Support"), destFilename, true);
                }
                else if (File.Exists(sourceFilename.Replace("Support", @"en-nz\Support")))
                {
                    File.Copy(sourceFilename.Replace("Support", @"en-nz\Support"), destFilename, true);
                }
            }
            catch
            {
            }
        }

        void makelog()
        {

        }

        /// <summary>
        /// Applies the profile edits for keyName to the current user through HKEY_CURRENT_USER
        /// first. It then mounts the hive of each account under HKEY_USERS, edits it through
        /// doAllprofilesLocalUsers and unmounts it. The current user's pass always uses the key
        /// without 'Wow6432Node\'.
        /// </summary>
        private static void doAllprofiles(string keyName)
        {
            if (keyName.Contains("Wow6432Node"))
            {
                doAllprofilesAdmin(keyName.Replace("Wow6432Node\\", ""));
            }
            else
            {
                doAllprofilesAdmin(keyName);
            }

            RegistryKey usersBaseKey = Registry.Users;

            // Each child of HKEY_USERS is treated as a user name. It serves both as the mount
            // point and as part of the hive path.
            string[] usersKeys = usersBaseKey.GetSubKeyNames();

            if (usersKeys.Length == 0)
                return;

            foreach (string user in usersKeys)
            {
                try
                {
                    // The hive path comes from the current user's desktop path, with the current
                    // user name replaced by the child name and 'Desktop' removed. With desktop
                    // 'C:\Users\alice\Desktop' and child 'bob', the file is
                    // 'C:\Users\bob\ntuser.dat'. The returned code is not examined, so the reads
                    // below go through the child whether this call mounted it or it was already
                    // present.
                    RegLoadKey(HKEY_USERS, user, Environment.GetFolderPath(Environment.SpecialFolder.Desktop).Replace(Environment.UserName, user).Replace("Desktop", "") + @"ntuser.dat");
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Error);
                    Regfun.RegUnLoadKey(Regfun.HKEY_USERS, user);
                }
                // Profiles are read under the key as given. For keys without 'Wow6432Node' these
                // are the profiles that get edited.
                string[] subKeys = RFunct.ReadSubKeys(Registry.Users, user + @"\" + keyName + @"\Profiles");
                if (!keyName.ToLower().Contains("wow6432node"))
                {
                    if (subKeys != null)
                        doAllprofilesLocalUsers(subKeys, user, keyName);
                }
                // For a key in the 32-bit view, the profiles under the same key without
                // 'Wow6432Node\' are edited instead.
                if (keyName.Contains("Wow6432Node"))
                {
                    string[] subKeys2 = RFunct.ReadSubKeys(Registry.Users, user + @"\" + keyName.Replace("Wow6432Node\\", "") + @"\Profiles");
                    if (subKeys2 != null)
                    {
                        doAllprofilesLocalUsers(subKeys2, user, keyName.Replace("Wow6432Node\\", ""));
                    }
                }
                // Unmounting follows the edits for every child. For a child that was not mounted
                // from a file, the call returns an error code that is ignored.
                RegUnLoadKey(HKEY_USERS, user);
            }
        }

        /// <summary>
        /// Edits every profile in list for the account strUser mounted under HKEY_USERS. For each
        /// profile it rewrites the family's path-list values so that Vars.IxdeRopath comes first
        /// and entries containing Vars.vvscaption are dropped. Then, depending on Vars.Mode, it
        /// copies templates into the profile's template folder and records or deletes print
        /// configuration and print style files.
        /// </summary>
        private static void doAllprofilesLocalUsers(string[] list, string strUser, string keyName)
        {
            // templatepath, pcp and psp are declared outside the profile loop. A branch that does
            // not read one of them reuses the value from the previous profile.
            string t, subKey, vKey;
            string templatepath = string.Empty;
            string pcp = string.Empty;
            string psp = string.Empty;

            // In every mode except Install, ENEWINSTALL is set to '0' before any profile is
            // visited. This path is relative to the HKEY_USERS root.
            string fixProfileSubkey = keyName + @"\FixedProfile\General";

            if (Vars.Mode != InstallMode.Install)
            {
                RFunct.WriteValue(Registry.Users, fixProfileSubkey, "ENEWINSTALL", "0");
            }

            foreach (string profile in list)
            {
                subKey = strUser + @"\" + keyName + @"\Profiles\" + profile + @"\General";
                // Families are told apart by lowercase substrings of keyName. The first two
                // branches switch from the General subkey to the profile's Config subkey.
                if (keyName.ToLower().Contains("progecad"))
                {
                    subKey = strUser + @"\" + keyName + @"\Profiles\" + profile + @"\Config";

                    templatepath = RFunct.ReadValue(Registry.Users, subKey, "TEMPLATESPATH");
                    // For this family the printer folder is stored in the 'plot' child of Config.
                    pcp = RFunct.ReadValue(Registry.Users, subKey + "\\plot", "PrinterConfigFolder");
                    psp = RFunct.ReadValue(Registry.Users, subKey, "PRINTSTYLEPATH");

                    // Each named value is a path list separated by ';', and each is rewritten the
                    // same way. A missing value is skipped.
                    string[] dataValues = new string[] { "Blocks", "Menu", "SRCHPATH", "BLOCKSPATH", "MENUPATH" };

                    foreach (string dataValue in dataValues)
                    {
                        vKey = dataValue;
                        try
                        {
                            t = RFunct.ReadValue(Registry.Users, subKey, vKey);
                            if (t == null) { continue; }
                            // RemoveEmptyEntries drops empty entries, such as those from a doubled
                            // or trailing ';'.
                            string[] dataArray = t.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            string newData = "";

                            foreach (string data in dataArray)
                            {
                                // Entries whose uppercase form contains the caption are left out,
                                // and the rest are appended with a leading ';'. With caption
                                // 'Tool', IxdeRopath 'D:\Tool' and value 'C:\a;C:\Tool\old',
                                // newData is ';C:\a', and after the prefix it is 'D:\Tool;C:\a'.
                                if (!data.ToUpper().Contains(Vars.vvscaption.ToUpper() ?? ""))
                                {
                                    newData = newData + ";" + data;
                                }
                            }
                            newData = Vars.IxdeRopath + newData;
                            // When IxdeRopath is empty, the joined list starts with ';', and
                            // this removes it.
                            if (newData.StartsWith(";"))
                                newData = newData.Substring(1);
                            // An error while writing one name is swallowed, and the next name is
                            // processed.
                            RFunct.WriteValue(Registry.Users, subKey, vKey, newData);
                            LogBL.WriteLog("doAllprofilesLocalUsers writing registry " + Registry.Users.ToString() + " " + subKey + " " + vKey + " " + newData);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (keyName.ToLower().Contains("bricscad"))
                {
                    // This family keeps the template, plot configuration and plot style paths in
                    // Config, along with the two lists rewritten here.
                    subKey = strUser + @"\" + keyName + @"\Profiles\" + profile + @"\Config";

                    templatepath = RFunct.ReadValue(Registry.Users, subKey, "TemplatePath");
                    pcp = RFunct.ReadValue(Registry.Users, subKey, "PlotCfgPath");
                    psp = RFunct.ReadValue(Registry.Users, subKey, "PlotStylePath");

                    string[] dataValues = new string[] { "SRCHPATH", "BlocksPath" };

                    foreach (string dataValue in dataValues)
                    {
                        vKey = dataValue;
                        try
                        {
                            t = RFunct.ReadValue(Registry.Users, subKey, vKey);
                            if (t == null) { continue; }
                            string[] dataArray = t.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            string newData = "";

                            foreach (string data in dataArray)
                            {
                                if (!data.ToUpper().Contains(Vars.vvscaption.ToUpper() ?? ""))
                                {
                                    newData = newData + ";" + data;
                                }
                            }
                            newData = Vars.IxdeRopath + newData;
                            if (newData.StartsWith(";"))
                                newData = newData.Substring(1);
                            RFunct.WriteValue(Registry.Users, subKey, vKey, newData);
                            LogBL.WriteLog("doAllprofilesLocalUsers writing registry " + Registry.Users.ToString() + " " + subKey + " " + vKey + " " + newData);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // Third branch: it rewrites one path list, held in a value named after the
                    // application, and reads the template folder. The printer folders are read
                    // only in the second sub-branch.
                    string appl;
                    if (keyName.ToLower().Contains("zwcad"))
                        appl = "ZWCAD";
                    else
                        appl = "ACAD";
                    if (keyName.ToLower().Contains("zwcad"))
                    {
                        // This sub-branch reads the key without the strUser prefix and reads
                        // neither printer folder, so pcp and psp keep their earlier values.
                        subKey = keyName + @"\Profiles\" + profile + @"\Config";
                        appl = "ZWCAD";
                        templatepath = RFunct.ReadValue(Registry.Users, subKey, "Template");
                    }
                    else
                    {
                        appl = "ACAD";
                        // The General subkey supplies the template, printer configuration and
                        // print style folders for the file steps below.
                        templatepath = RFunct.ReadValue(Registry.Users, subKey, "TemplatePath");
                        pcp = RFunct.ReadValue(Registry.Users, subKey, "PrinterConfigDir");
                        psp = RFunct.ReadValue(Registry.Users, subKey, "PrinterStyleSheetDir");
                    }
                    try
                    {
                        t = RFunct.ReadValue(Registry.Users, subKey, appl);


                        if (t != null)
                        {
                            string[] dataArray = t.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            string newData = "";
                            string data = "";
                            try
                            {
                                foreach (string data1 in dataArray)
                                {
                                    data = data1;
                                    // An entry containing lowercase 'appdata' is rewritten
                                    // relative to the profile: 'C:\Users\bob\appdata\roaming\x'
                                    // becomes '%USERPROFILE%\appdata\roaming\x'. The test is
                                    // case-sensitive. An entry with 'appdata' but no '\appdata\'
                                    // makes IndexOf return -1 and Substring throw. The catch below
                                    // reports that, and newData keeps the entries gathered so far.
                                    if (data.Contains("appdata"))
                                    {
                                        string indexdata = data.Substring(data.IndexOf(@"\appdata\"));
                                        data = "%USERPROFILE%" + indexdata;
                                    }
                                    if (!data.ToUpper().Contains(Vars.vvscaption.ToUpper() ?? ""))
                                    {
                                        newData = newData + ";" + data;
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(" foreach (string data in dataArray) " + ex.Message + " " + ex.StackTrace, Vars.vvsdirektVersion);
                            }

                            try
                            {
                                // The write still happens after a failure in the loop above, using
                                // whatever entries were gathered.
                                newData = Vars.IxdeRopath + newData;
                                if (newData.StartsWith(";"))
                                    newData = newData.Substring(1);
                                RFunct.WriteValue(Registry.Users, subKey, appl, newData);
                                LogBL.WriteLog("doAllprofilesLocalUsers writing registry " + Registry.Users.ToString() + " " + subKey + " " + appl + " " + newData);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(" Error RFunct.WriteValue( " + ex.Message + " " + ex.StackTrace, Vars.vvsdirektVersion);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error in doAllprofilesLocalUsers writing registry Registry.Users " + ex.Message + " " + ex.StackTrace, Vars.vvsdirektVersion);
                    }

                    // TRUSTEDPATHS is edited for the releases these substrings match, so the
                    // support folder is also added to the trusted list.
                    if (keyName.ToLower().Contains("r19.1") || keyName.ToLower().Contains("r20") || keyName.ToLower().Contains("r21") || keyName.ToLower().Contains("r22") || keyName.ToLower().Contains("r23") || keyName.ToLower().Contains("r24"))
                    {
                        subKey = strUser + @"\" + keyName + @"\Profiles\" + profile + @"\Variables";
                        try
                        {
                            t = RFunct.ReadValue(Registry.Users, subKey, "TRUSTEDPATHS");
                            if (t == null)
                            {
                                // When no list exists yet, the support folder alone becomes the
                                // value.
                                RFunct.WriteValue(Registry.Users, subKey, "TRUSTEDPATHS", Vars.IxdeRopath);
                            }
                            else
                            {
                                // The existing list gets the same appdata rewrite, caption filter
                                // and prefix as the application path list.
                                string[] dataArray = t.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                string newData = "";
                                string data = "";
                                foreach (string data1 in dataArray)
                                {
                                    data = data1;
                                    if (data.Contains("appdata"))
                                    {
                                        string indexdata = data.Substring(data.IndexOf(@"\appdata\"));
                                        data = "%USERPROFILE%" + indexdata;
                                    }
                                    if (!data.ToUpper().Contains(Vars.vvscaption.ToUpper()))
                                    {
                                        newData = newData + ";" + data;
                                    }
                                }
                                newData = Vars.IxdeRopath + newData;
                                if (newData.StartsWith(";"))
                                    newData = newData.Substring(1);
                                RFunct.WriteValue(Registry.Users, subKey, "TRUSTEDPATHS", newData);
                                LogBL.WriteLog("doAllprofilesLocalUsers writing Registry.Users TRUSTEDPATHS" + Registry.Users.ToString() + " " + subKey + " TRUSTEDPATHS " + newData);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error in setting TRUSTEDPATHS Registry.Users " + subKey + " " + ex.Message + " " + ex.StackTrace, Vars.vvsdirektVersion);

                        }
                    }
                }

                // In every mode except Install, the first folder of the template path is remapped
                // to the console user and the template files are copied into it.
                if (templatepath != null && templatepath != string.Empty && Vars.Mode != InstallMode.Install)
                {
                    try
                    {
                        string[] t2 = templatepath.Split(new char[] { ';' });
                        if (t2.Length > 0)
                        {
                            templatepath = t2[0];
                            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
                            ManagementObjectCollection collection = searcher.Get();
                            string userName = (string)collection.Cast<ManagementBaseObject>().First()["UserName"];
                            string mTemplatePath = templatepath.Split(new char[] { ':' })[0] + @":\users\" + userName.Split(new char[] { '\\' })[1];
                            // The whole result is lowercased. Windows paths are case-insensitive,
                            // so the copy still lands in the same folder.
                            templatepath = templatepath.ToLower().Replace(templatepath.Split(new char[] { ':' })[0].ToLower() + @":\users\" + Environment.UserName.ToLower(), mTemplatePath.ToLower());

                            // A template file is copied only if it exists in the support folder.
                            // The target folder is created first if needed, and any existing copy
                            // is overwritten.
                            FileInfo fI1 = new FileInfo(Vars.IxdeRopath + "\\IxdeRo.dwt");
                            FileInfo fI2 = new FileInfo(templatepath + "\\IxdeRo.dwt");

                            if (fI1.Exists)
                            {
                                if (!fI2.Directory.Exists)
                                {
                                    fI2.Directory.Create();
                                }
                                fI1.CopyTo(fI2.FullName, true);
                            }
                            fI1 = new FileInfo(Vars.IxdeRopath + "\\IxdeRo_SB20-2.dwt");
                            fI2 = new FileInfo(templatepath + "\\IxdeRo_SB20-2.dwt");
                            if (fI1.Exists)
                            {
                                if (!fI2.Directory.Exists)
                                {
                                    fI2.Directory.Create();
                                }
                                fI1.CopyTo(fI2.FullName, true);
                            }
                            fI1 = new FileInfo(Vars.IxdeRopath + "\\IxdeRo MEGA PDF_Template.dwt");
                            fI2 = new FileInfo(templatepath + "\\IxdeRo MEGA PDF_Template.dwt");
                            if (fI1.Exists)
                            {
                                if (!fI2.Directory.Exists)
                                {
                                    fI2.Directory.Create();
                                }
                                fI1.CopyTo(fI2.FullName, true);
                            }
                            fI1 = new FileInfo(Vars.IxdeRopath + "\\IxdeRo_BEAst.dwt");
                            fI2 = new FileInfo(templatepath + "\\IxdeRo_BEAst.dwt");
                            if (fI1.Exists)
                            {
                                if (!fI2.Directory.Exists)
                                {
                                    fI2.Directory.Create();
                                }
                                fI1.CopyTo(fI2.FullName, true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogBL.WriteLog("error in copying IxdeRo.dwt Ln 553" + ex.Message + " " + ex.StackTrace);
                    }
                }
                // The else-if runs only when this condition is false.
                if (pcp != null && pcp != string.Empty && Vars.Mode != InstallMode.Install && Vars.Mode != InstallMode.UnInstall)
                {
                    try
                    {
                        LogBL.WriteLog(pcp);
                        // Only the first folder of the printer folder list, which is separated by
                        // ';', is used.
                        string[] pcp2 = pcp.Split(new char[] { ';' });
                        if (pcp2.Length > 0)
                        {
                            pcp = pcp2[0];
                            FileInfo fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF ACAD.pc3");
                            // The folder is created here, but the three files are only recorded as
                            // full paths in Vars.PrintConfigFiles, not written.
                            if (!fI.Directory.Exists)
                            {
                                fI.Directory.Create();
                            }
                            try
                            {
                                // Each Add has its own try, so a failure for one path does not
                                // stop the next.
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF ACAD.pmp");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF BCAD.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }


                        }
                    }
                    catch
                    {
                    }
                }
                else if (pcp != null && pcp != string.Empty && Vars.Mode == InstallMode.UnInstall)
                {
                    try
                    {
                        LogBL.WriteLog(pcp);
                        string[] pcp2 = pcp.Split(new char[] { ';' });
                        if (pcp2.Length > 0)
                        {
                            // In UnInstall mode the three files in the first printer folder are
                            // deleted if they exist.
                            pcp = pcp2[0];
                            FileInfo fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF ACAD.pc3");
                            if (fI.Exists)
                            {
                                File.Delete(fI.FullName);
                            }
                            fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF ACAD.pmp");
                            if (fI.Exists)
                            {
                                File.Delete(fI.FullName);
                            }
                            fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF BCAD.pc3");
                            if (fI.Exists)
                            {
                                File.Delete(fI.FullName);
                            }
                            try
                            {
                                // fI still names the last file, so its directory is the printer
                                // folder. Every file there that matches the writer pattern is
                                // deleted as well.
                                FileInfo[] files = fI.Directory.GetFiles("IxdeRo PDF Writer*.pc3");
                                foreach (FileInfo fI1 in files)
                                {
                                    fI1.Delete();
                                }
                            }
                            catch
                            {
                            }

                        }
                    }
                    catch
                    {
                    }
                }

                // This branch runs in modes other than Install and UnInstall; the UnInstall
                // else-if below handles uninstall.
                if (psp != null && psp != string.Empty && Vars.Mode != InstallMode.Install && Vars.Mode != InstallMode.UnInstall)
                {
                    try
                    {
                        // The print style folder is handled like the template folder: its first
                        // entry is taken and remapped to the console user.
                        string[] tp12 = psp.Split(new char[] { ';' });
                        if (tp12.Length > 0)
                        {
                            psp = tp12[0];
                            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
                            ManagementObjectCollection collection = searcher.Get();
                            string userName = (string)collection.Cast<ManagementBaseObject>().First()["UserName"];
                            string mpsp = psp.Split(new char[] { ':' })[0] + @":\users\" + userName.Split(new char[] { '\\' })[1];
                            psp = psp.ToLower().Replace(psp.Split(new char[] { ':' })[0].ToLower() + @":\users\" + Environment.UserName.ToLower(), mpsp.ToLower());
                            FileInfo fI = new FileInfo(psp + @"\SB20-2.ctb");
                            // The folder is created, and the style file's full path is appended to
                            // Vars.PrintStyleFolder, which is created here if null. The file
                            // itself is not written.
                            if (!fI.Directory.Exists)
                            {
                                fI.Directory.Create();
                            }
                            try
                            {
                                if (Vars.PrintStyleFolder == null) Vars.PrintStyleFolder = new List<string>();
                                Vars.PrintStyleFolder.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else if (psp != null && psp != string.Empty && Vars.Mode == InstallMode.UnInstall)
                {
                    try
                    {
                        // In UnInstall mode the folder is remapped the same way and the style file
                        // is deleted if it exists. WMI and path errors are swallowed.
                        string[] tp12 = psp.Split(new char[] { ';' });
                        if (tp12.Length > 0)
                        {
                            psp = tp12[0];
                            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
                            ManagementObjectCollection collection = searcher.Get();
                            string userName = (string)collection.Cast<ManagementBaseObject>().First()["UserName"];
                            string mpsp = psp.Split(new char[] { ':' })[0] + @":\users\" + userName.Split(new char[] { '\\' })[1];
                            psp = psp.ToLower().Replace(psp.Split(new char[] { ':' })[0].ToLower() + @":\users\" + Environment.UserName.ToLower(), mpsp.ToLower());
                            FileInfo fI = new FileInfo(psp + @"\SB20-2.ctb");
                            if (fI.Exists)
                            {
                                File.Delete(fI.FullName);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same profile pass as doAllprofilesLocalUsers, but through HKEY_CURRENT_USER
        /// with keyName relative to it. It returns early when the key has no Profiles child. Its
        /// printer-file steps record and delete a larger set of file names. Its print-style step
        /// also moves the process user's AppData paths onto the stored current-user paths.
        /// </summary>
        private static void doAllprofilesAdmin(string keyName)
        {
            string[] subKeys = RFunct.ReadSubKeys(Registry.CurrentUser, keyName + @"\Profiles");
            if (subKeys == null)
                return;
            string t, subKey, vKey;
            string templatepath = string.Empty;
            string pcp = string.Empty;
            string psp = string.Empty;

            string fixProfileSubkey = keyName + @"\FixedProfile\General";

            // ENEWINSTALL is reset under the key's FixedProfile\General in every mode except
            // Install.
            if (Vars.Mode != InstallMode.Install)
            {
                RFunct.WriteValue(Registry.CurrentUser, fixProfileSubkey, "ENEWINSTALL", "0");
            }

            // Each profile is edited independently. templatepath, pcp and psp carry over from the
            // previous profile when a branch does not read them.
            foreach (string profile in subKeys)
            {
                subKey = keyName + @"\Profiles\" + profile + @"\General";
                // Branches by family substring in keyName. The first two use the Config subkey,
                // and the third mostly uses General.
                if (keyName.ToLower().Contains("progecad"))
                {
                    subKey = keyName + @"\Profiles\" + profile + @"\Config";

                    templatepath = RFunct.ReadValue(Registry.CurrentUser, subKey, "TEMPLATESPATH");
                    pcp = RFunct.ReadValue(Registry.CurrentUser, subKey + "\\plot", "PrinterConfigFolder");
                    psp = RFunct.ReadValue(Registry.CurrentUser, subKey, "PRINTSTYLEPATH");

                    string[] dataValues = new string[] { "Blocks", "Menu", "SRCHPATH", "BLOCKSPATH", "MENUPATH" };

                    foreach (string dataValue in dataValues)
                    {
                        vKey = dataValue;
                        try
                        {
                            // A missing value makes Split throw, and the empty catch then skips
                            // that name. The outcome matches the explicit null checks used
                            // elsewhere.
                            t = RFunct.ReadValue(Registry.CurrentUser, subKey, vKey);

                            string[] dataArray = t.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            string newData = "";

                            foreach (string data in dataArray)
                            {
                                if (!data.ToUpper().Contains(Vars.vvscaption.ToUpper() ?? ""))
                                {
                                    newData = newData + ";" + data;
                                }
                            }
                            newData = Vars.IxdeRopath + newData;
                            if (newData.StartsWith(";"))
                                newData = newData.Substring(1);
                            RFunct.WriteValue(Registry.CurrentUser, subKey, vKey, newData);
                            LogBL.WriteLog("doAllprofilesAdmin writing registry " + Registry.CurrentUser.ToString() + " " + subKey + " " + vKey + " " + newData);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (keyName.ToLower().Contains("bricscad"))
                {
                    // This family keeps the template, plot configuration and plot style paths in
                    // Config, next to the two lists rewritten here.
                    subKey = keyName + @"\Profiles\" + profile + @"\Config";

                    templatepath = RFunct.ReadValue(Registry.CurrentUser, subKey, "TemplatePath");
                    pcp = RFunct.ReadValue(Registry.CurrentUser, subKey, "PlotCfgPath");
                    psp = RFunct.ReadValue(Registry.CurrentUser, subKey, "PlotStylePath");

                    string[] dataValues = new string[] { "SRCHPATH", "BlocksPath" };

                    foreach (string dataValue in dataValues)
                    {
                        vKey = dataValue;
                        try
                        {
                            t = RFunct.ReadValue(Registry.CurrentUser, subKey, vKey);
                            // A missing value leaves that list untouched, and the next name is
                            // processed.
                            if (t == null) { continue; }
                            string[] dataArray = t.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            string newData = "";

                            foreach (string data in dataArray)
                            {
                                if (!data.ToUpper().Contains(Vars.vvscaption.ToUpper() ?? ""))
                                {
                                    newData = newData + ";" + data;
                                }
                            }
                            newData = Vars.IxdeRopath + newData;
                            if (newData.StartsWith(";"))
                                newData = newData.Substring(1);
                            RFunct.WriteValue(Registry.CurrentUser, subKey, vKey, newData);
                            LogBL.WriteLog("doAllprofilesAdmin writing registry " + Registry.CurrentUser.ToString() + " " + subKey + " " + vKey + " " + newData);
                        }
                        catch
                        {
                        }
                    }
                }
                else //normal
                {
                    // Third branch: the path list is held in a value named after the application.
                    // The first sub-branch reads Config, and the other reads General along with
                    // the printer folders.
                    string appl;
                    if (keyName.ToLower().Contains("zwcad"))
                    {
                        subKey = keyName + @"\Profiles\" + profile + @"\Config";
                        appl = "ZWCAD";
                        templatepath = RFunct.ReadValue(Registry.CurrentUser, subKey, "Template");
                    }
                    else
                    {
                        appl = "ACAD";
                        templatepath = RFunct.ReadValue(Registry.CurrentUser, subKey, "TemplatePath");
                        pcp = RFunct.ReadValue(Registry.CurrentUser, subKey, "PrinterConfigDir");
                        psp = RFunct.ReadValue(Registry.CurrentUser, subKey, "PrinterStyleSheetDir");
                    }
                    try
                    {
                        // A missing application value leaves the profile's list untouched, but the
                        // trusted-path step below still runs.
                        t = RFunct.ReadValue(Registry.CurrentUser, subKey, appl);


                        if (t != null)
                        {
                            string[] dataArray = t.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            string newData = "";
                            string data = "";
                            try
                            {
                                foreach (string data1 in dataArray)
                                {
                                    data = data1;
                                    // Entries with lowercase 'appdata' are rewritten to start at
                                    // '%USERPROFILE%', as in doAllprofilesLocalUsers. Without
                                    // '\appdata\' the Substring throws, and the catch below
                                    // reports it.
                                    if (data.Contains("appdata"))
                                    {
                                        string indexdata = data.Substring(data.IndexOf(@"\appdata\"));
                                        data = "%USERPROFILE%" + indexdata;
                                    }
                                    if (!data.ToUpper().Contains(Vars.vvscaption.ToUpper() ?? ""))
                                    {
                                        newData = newData + ";" + data;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("error foreach (string data in dataArray) " + ex.Message + " " + ex.StackTrace, Vars.vvsdirektVersion);
                            }

                            try
                            {
                                // The write happens even after a failure in the loop above, with
                                // the entries gathered up to that point.
                                newData = Vars.IxdeRopath + newData;
                                if (newData.StartsWith(";"))
                                    newData = newData.Substring(1);
                                RFunct.WriteValue(Registry.CurrentUser, subKey, appl, newData);
                                LogBL.WriteLog("doAllprofilesAdmin writing registry " + Registry.CurrentUser.ToString() + " " + subKey + " " + appl + " " + newData);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(" RFunct.WriteValue( " + ex.Message + " " + ex.StackTrace, Vars.vvsdirektVersion);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error in templatepath Registry.CurrentUser " + ex.Message + " " + ex.StackTrace, Vars.vvsdirektVersion);
                    }

                    // Releases matched here also get the support folder at the head of
                    // TRUSTEDPATHS in the profile's Variables key.
                    if (keyName.ToLower().Contains("r19.1") || keyName.ToLower().Contains("r20") || keyName.ToLower().Contains("r21") || keyName.ToLower().Contains("r22") || keyName.ToLower().Contains("r23") || keyName.ToLower().Contains("r24"))
                    {
                        subKey = keyName + @"\Profiles\" + profile + @"\Variables";
                        try
                        {
                            t = RFunct.ReadValue(Registry.CurrentUser, subKey, "TRUSTEDPATHS");
                            if (t == null)
                            {
                                // When no trusted list exists yet, the support folder alone
                                // becomes the value.
                                RFunct.WriteValue(Registry.CurrentUser, subKey, "TRUSTEDPATHS", Vars.IxdeRopath);
                            }
                            else
                            {
                                string[] dataArray = t.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                string newData = "";
                                string data = "";
                                foreach (string data1 in dataArray)
                                {
                                    data = data1;
                                    if (data.Contains("appdata"))
                                    {
                                        string indexdata = data.Substring(data.IndexOf(@"\appdata\"));
                                        data = "%USERPROFILE%" + indexdata;
                                    }
                                    if (!data.ToUpper().Contains(Vars.vvscaption.ToUpper()))
                                    {
                                        newData = newData + ";" + data;
                                    }
                                }
                                newData = Vars.IxdeRopath + newData;
                                if (newData.StartsWith(";"))
                                    newData = newData.Substring(1);
                                RFunct.WriteValue(Registry.CurrentUser, subKey, "TRUSTEDPATHS", newData);
                                LogBL.WriteLog("doAllprofilesAdmin writing registry TRUSTEDPATHS" + Registry.CurrentUser.ToString() + " " + subKey + " TRUSTEDPATHS " + newData);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error in setting TRUSTEDPATHS Registry.CurrentUser " + subKey + " " + ex.Message + " " + ex.StackTrace, Vars.vvsdirektVersion);

                        }
                    }
                }

                // Outside Install mode, the first template folder is remapped to the console user
                // and the four template files are copied in, if they exist in the support folder.
                if (templatepath != null && templatepath != string.Empty && Vars.Mode != InstallMode.Install)
                {
                    try
                    {
                        string[] t2 = templatepath.Split(new char[] { ';' });
                        if (t2.Length > 0)
                        {
                            templatepath = t2[0];
                            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
                            ManagementObjectCollection collection = searcher.Get();
                            string userName = (string)collection.Cast<ManagementBaseObject>().First()["UserName"];
                            string mTemplatePath = templatepath.Split(new char[] { ':' })[0] + @":\users\" + userName.Split(new char[] { '\\' })[1];
                            templatepath = templatepath.ToLower().Replace(templatepath.Split(new char[] { ':' })[0].ToLower() + @":\users\" + Environment.UserName.ToLower(), mTemplatePath.ToLower());

                            FileInfo FI1 = new FileInfo(Vars.IxdeRopath + "\\IxdeRo.dwt");
                            FileInfo FI2 = new FileInfo(templatepath + "\\IxdeRo.dwt");

                            if (FI1.Exists)
                            {
                                if (!FI2.Directory.Exists)
                                {
                                    FI2.Directory.Create();
                                }
                                FI1.CopyTo(FI2.FullName, true);
                            }
                            FI1 = new FileInfo(Vars.IxdeRopath + "\\IxdeRo_SB20-2.dwt");
                            FI2 = new FileInfo(templatepath + "\\IxdeRo_SB20-2.dwt");
                            if (FI1.Exists)
                            {
                                if (!FI2.Directory.Exists)
                                {
                                    FI2.Directory.Create();
                                }
                                FI1.CopyTo(FI2.FullName, true);
                            }
                            FI1 = new FileInfo(Vars.IxdeRopath + "\\IxdeRo MEGA PDF_Template.dwt");
                            FI2 = new FileInfo(templatepath + "\\IxdeRo MEGA PDF_Template.dwt");
                            if (FI1.Exists)
                            {
                                if (!FI2.Directory.Exists)
                                {
                                    FI2.Directory.Create();
                                }
                                FI1.CopyTo(FI2.FullName, true);
                            }
                            FI1 = new FileInfo(Vars.IxdeRopath + "\\IxdeRo_BEAst.dwt");
                            FI2 = new FileInfo(templatepath + "\\IxdeRo_BEAst.dwt");
                            if (FI1.Exists)
                            {
                                if (!FI2.Directory.Exists)
                                {
                                    FI2.Directory.Create();
                                }
                                FI1.CopyTo(FI2.FullName, true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The log names the first template's source and target, even though any of
                        // the four copies or the WMI lookup may be what failed.
                        LogBL.WriteLog("error in copying IxdeRo.dwt Ln 805" + Environment.NewLine + " $ " + Vars.IxdeRopath + "\\IxdeRo.dwt $ " + templatepath + "\\IxdeRo.dwt" + ex.Message + " " + ex.StackTrace);
                    }
                }
                // In modes other than Install and UnInstall, the printer folder is created, and
                // eight writer configurations plus one more file are recorded by full path in
                // Vars.PrintConfigFiles without being written.
                if (pcp != null && pcp != string.Empty && Vars.Mode != InstallMode.Install && Vars.Mode != InstallMode.UnInstall)
                {
                    try
                    {
                        LogBL.WriteLog(pcp);
                        string[] pcp2 = pcp.Split(new char[] { ';' });
                        if (pcp2.Length > 0)
                        {
                            pcp = pcp2[0];
                            FileInfo fI = new FileInfo(pcp + @"\IxdeRo PDF Writer_acad_A3L.pc3");
                            if (!fI.Directory.Exists)
                            {
                                fI.Directory.Create();
                            }
                            try
                            {
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo PDF Writer_acad_A4L.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo PDF Writer_acad_A3P.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo PDF Writer_acad_A4P.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo PDF Writer_bcad_A3L.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo PDF Writer_bcad_A4L.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo PDF Writer_bcad_A3P.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo PDF Writer_bcad_A4P.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\Print As PDF.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else if (pcp != null && pcp != string.Empty && Vars.Mode == InstallMode.UnInstall)
                {
                    try
                    {
                        LogBL.WriteLog(pcp);
                        string[] pcp2 = pcp.Split(new char[] { ';' });
                        if (pcp2.Length > 0)
                        {
                            pcp = pcp2[0];
                            // In UnInstall mode one named configuration is deleted, then every
                            // writer configuration in the same folder that matches the pattern.
                            FileInfo fI = new FileInfo(pcp + @"\IxdeRoTELE DWG To PDF.pc3");
                            if (fI.Exists)
                            {
                                File.Delete(fI.FullName);
                            }

                            try
                            {
                                FileInfo[] files = fI.Directory.GetFiles("IxdeRo PDF Writer*.pc3");
                                foreach (FileInfo fI1 in files)
                                {
                                    fI1.Delete();
                                }
                            }
                            catch
                            {
                            }

                        }
                    }
                    catch
                    {
                    }
                }

                // A second pass over the same first printer folder handles three more file names.
                // In UnInstall mode it deletes them and applies the writer pattern again.
                if (pcp != null && pcp != string.Empty && Vars.Mode != InstallMode.Install && Vars.Mode != InstallMode.UnInstall)
                {
                    try
                    {
                        LogBL.WriteLog(pcp);
                        string[] pcp2 = pcp.Split(new char[] { ';' });
                        if (pcp2.Length > 0)
                        {
                            pcp = pcp2[0];
                            FileInfo fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF ACAD.pc3");
                            if (!fI.Directory.Exists)
                            {
                                fI.Directory.Create();
                            }
                            try
                            {
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF ACAD.pmp");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF BCAD.pc3");
                                Vars.PrintConfigFiles.Add(fI.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else if (pcp != null && pcp != string.Empty && Vars.Mode == InstallMode.UnInstall)
                {
                    try
                    {
                        LogBL.WriteLog(pcp);
                        string[] pcp2 = pcp.Split(new char[] { ';' });
                        if (pcp2.Length > 0)
                        {
                            pcp = pcp2[0];
                            FileInfo fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF ACAD.pc3");
                            if (fI.Exists)
                            {
                                File.Delete(fI.FullName);
                            }
                            fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF ACAD.pmp");
                            if (fI.Exists)
                            {
                                File.Delete(fI.FullName);
                            }
                            fI = new FileInfo(pcp + @"\IxdeRo DWG To MEGA PDF BCAD.pc3");
                            if (fI.Exists)
                            {
                                File.Delete(fI.FullName);
                            }

                            try
                            {
                                FileInfo[] files = fI.Directory.GetFiles("IxdeRo PDF Writer*.pc3");
                                foreach (FileInfo fI1 in files)
                                {
                                    fI1.Delete();
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Before the console-user remap, the first style folder is rebased. A path inside
                // the process user's LocalApplicationData, which is tested first, or
                // ApplicationData is moved onto Vars.CurrentUserLocalApplicationDataPath or
                // Vars.CurrentUserApplicationDataPath, and the result is lowercased.
                if (psp != null && psp != string.Empty && Vars.Mode != InstallMode.Install && Vars.Mode != InstallMode.UnInstall)
                {
                    try
                    {
                        string[] ptemp12 = psp.Split(new char[] { ';' });
                        if (ptemp12.Length > 0)
                        {
                            psp = ptemp12[0];

                            // The process user's roaming and local AppData folders are compared
                            // with the style path by lowercasing both sides.
                            string lPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                            string lPath1 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                            LogBL.WriteLog("ptemplatepath1485:" + psp);

                            if (psp.ToLower().Contains(lPath1.ToLower()))
                            {
                                psp = psp.ToLower().Replace(lPath1.ToLower(), Vars.CurrentUserLocalApplicationDataPath.ToLower());
                                LogBL.WriteLog("lpath1490:" + lPath1 + ":" + Vars.CurrentUserLocalApplicationDataPath.ToLower());
                                LogBL.WriteLog("ptemplatepath1490:" + psp);

                            }
                            else if (psp.ToLower().Contains(lPath.ToLower()))
                            {
                                psp = psp.ToLower().Replace(lPath.ToLower(), Vars.CurrentUserApplicationDataPath.ToLower());
                                LogBL.WriteLog("path1495:" + lPath + ":" + Vars.CurrentUserApplicationDataPath.ToLower());
                                LogBL.WriteLog("ptemplatepath1495:" + psp);

                            }

                            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
                            ManagementObjectCollection collection = searcher.Get();
                            string userName = (string)collection.Cast<ManagementBaseObject>().First()["UserName"];
                            // The console-user remap then works as it does for templates. If the
                            // rebase already changed the user part, the replace finds nothing to
                            // change.
                            string mpsp1 = psp.Split(new char[] { ':' })[0] + @":\users\" + userName.Split(new char[] { '\\' })[1];
                            psp = psp.ToLower().Replace(psp.Split(new char[] { ':' })[0].ToLower() + @":\users\" + Environment.UserName.ToLower(), mpsp1.ToLower());
                            FileInfo fI1 = new FileInfo(psp + @"\SB20-2.ctb");
                            if (!fI1.Directory.Exists)
                            {
                                fI1.Directory.Create();
                            }

                            try
                            {
                                // The style file path is recorded but not written. The list is
                                // created on first use.
                                if (Vars.PrintStyleFolder == null) Vars.PrintStyleFolder = new List<string>();
                                Vars.PrintStyleFolder.Add(fI1.FullName);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else if (psp != null && psp != string.Empty && Vars.Mode == InstallMode.UnInstall)
                {
                    try
                    {
                        LogBL.WriteLog(psp);
                        // In UnInstall mode the style folder is rebased as in the branch above,
                        // but without the console-user remap, and the style file is deleted if it
                        // exists.
                        string[] ptemp12 = psp.Split(new char[] { ';' });
                        if (ptemp12.Length > 0)
                        {
                            psp = ptemp12[0];

                            string lPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                            string lPath1 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                            if (psp.ToLower().Contains(lPath1.ToLower())) psp = psp.ToLower().Replace(lPath1.ToLower(), Vars.CurrentUserLocalApplicationDataPath.ToLower());
                            else if (psp.ToLower().Contains(lPath.ToLower())) psp = psp.ToLower().Replace(lPath.ToLower(), Vars.CurrentUserApplicationDataPath.ToLower());

                            LogBL.WriteLog("ptemplatepath:" + psp);

                            FileInfo fI1 = new FileInfo(psp + @"\SB20-2.ctb");
                            if (fI1.Exists)
                            {
                                File.Delete(fI1.FullName);
                            }

                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
