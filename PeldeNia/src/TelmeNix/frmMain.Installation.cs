/*
 * Removes an installed product from the machine: it deletes the product's desktop and Start-menu
 * shortcuts, finds its installation records, works out which CAD host it was set up for, checks
 * whether that host is still running, and clears its license registry entries. GetInstallationPath
 * reads the product's uninstall registry entry and writes a one-line .in record naming the CAD
 * host when none exists yet. It then reads that record back into GblVal and sets
 * GblVal.IsCADClosed and GblVal.IsFilesClosed. Almost every method reads shared state from GblVal
 * and Vars, chiefly GblVal.filename and GblVal.selectedVersion, so these must be set before the
 * methods are called. IsRunAsAdmin and Elevate check for administrator rights and request them by
 * relaunching the executable.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows.Forms;
using PeldeNia;
using PeldeNia.Class;

namespace TelmeNix
{
    public partial class frmMain
	{

        /// <summary>
        /// Deletes each shortcut the product may have left, trying every location and naming
        /// pattern in turn. A missing file is skipped by its Exists check, so the method can run
        /// more than once. Names come from GblVal.selectedVersion, GblVal.filename and the caption
        /// stored for that filename in GblVal.Productcaption.
        /// </summary>
        private void RemoveShortcuts()
        {

            try
            {
               
                         // First pattern: the full selected version string on the current user's
                         // desktop, so "IxdeRoEL 4.23.01" gives "IxdeRoEL 4.23.01.lnk".
                         System.IO.FileInfo flinfo = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + GblVal.selectedVersion + ".lnk");
                       
                        if (flinfo.Exists)
                        {
                            flinfo.Delete();
                        }

                        // Split(' ').Last() keeps only the last space-separated word, so "IxdeRoEL
                        // 4.23.01" contributes "4.23.01" and the link is named caption + "
                        // 4.23.01.lnk".
                        flinfo = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + GblVal.Productcaption[GblVal.filename].ToString() + " " + GblVal.selectedVersion.Split(' ').Last() + ".lnk");

                        if (flinfo.Exists)
                        {
                            flinfo.Delete();
                        }

                        flinfo = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + GblVal.filename + " " + GblVal.selectedVersion.Split(' ').Last() + ".lnk");

                        if (flinfo.Exists)
                        {
                            flinfo.Delete();
                        }
                        // The all-users desktop is a fixed path on drive C, not a special-folder
                        // lookup, so shortcuts there are found only when the public profile lives
                        // at that path. Deleting there may need administrator rights, and an
                        // access error jumps to the catch below and skips every later deletion.
                        System.IO.FileInfo flinfo2 = new FileInfo(@"C:\Users\Public\Desktop\" + GblVal.Productcaption[GblVal.filename].ToString() + " " + GblVal.selectedVersion.Split(' ').Last() + ".lnk");

                        if (flinfo2.Exists)
                        {
                            flinfo2.Delete();
                        }

                        flinfo2 = new FileInfo(@"C:\Users\Public\Desktop\" + GblVal.filename + " " + GblVal.selectedVersion.Split(' ').Last() + ".lnk");

                        if (flinfo2.Exists)
                        {
                            flinfo2.Delete();
                        }

                        flinfo = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + GblVal.selectedVersion + ".lnk");

                        if (flinfo.Exists)
                        {
                            flinfo.Delete();
                        }
                        // Both the "Public Desktop" and "Desktop" folders under C:\Users\Public
                        // are tried, each with the same names.
                        flinfo = new FileInfo(@"C:\Users\Public\Public Desktop\" + GblVal.selectedVersion + ".lnk");

                        if (flinfo.Exists)
                        {
                            flinfo.Delete();
                        }
                        
                        flinfo = new FileInfo(@"C:\Users\Public\Desktop\" + GblVal.selectedVersion + ".lnk");

                        if (flinfo.Exists)
                        {
                            flinfo.Delete();
                        }

                        flinfo = new FileInfo(@"C:\Users\Public\Public Desktop\" + GblVal.Productcaption[GblVal.filename].ToString() + " Verktyg.lnk");

                        if (flinfo.Exists)
                        {
                            flinfo.Delete();
                        }
                        flinfo = new FileInfo(@"C:\Users\Public\Desktop\" + GblVal.Productcaption[GblVal.filename].ToString() + " Verktyg.lnk");

                        if (flinfo.Exists)
                        {
                            flinfo.Delete();
                        }

                        // The match on the filename ignores case, and only matching products get
                        // the extra manual and LT shortcut names removed.
                        if(GblVal.filename.ToLower().Contains("skalaformat"))
                        {
                            // GblVal.Windows is joined directly to "Users\\...", so it must end
                            // with a backslash (for example "C:\") for the path to be valid.
                            flinfo = new FileInfo(GblVal.Windows + "Users\\Public\\Public Desktop\\" + "IxdeRo SkalaFormat LT manual.lnk");

                            if (flinfo.Exists)
                            {
                                flinfo.Delete();
                            }

                            flinfo = new FileInfo(GblVal.Windows + "Users\\Public\\Desktop\\" + "IxdeRo SkalaFormat LT manual.lnk");

                            if (flinfo.Exists)
                            {
                                flinfo.Delete();
                            }

                            flinfo = new FileInfo(GblVal.Windows + "Users\\Public\\Desktop\\" + "IxdeRo SkalaFormat LT " + GblVal.selectedVersion.Split(' ').Last() + ".lnk");

                            if (flinfo.Exists)
                            {
                                flinfo.Delete();
                            }

                            flinfo = new FileInfo(GblVal.Windows + "Users\\Public\\Public Desktop\\" + "IxdeRo SkalaFormat LT " + GblVal.selectedVersion.Split(' ').Last() + ".lnk");

                            if (flinfo.Exists)
                            {
                                flinfo.Delete();
                            }
                        }

                        // The Start-menu group folder is named by the product caption, inside a
                        // shared IxdeRo folder.
                        DirectoryInfo flinfoDir = new DirectoryInfo(@"C:\ProgramData\Microsoft\Windows\Start Menu\Programs\IxdeRo\" + GblVal.Productcaption[GblVal.filename].ToString() + "\\");

                        if (flinfoDir.Exists)
                        {
                            // The .lnk files are removed first because DirectoryInfo.Delete()
                            // without the recursive flag throws on a non-empty folder. Any other
                            // file left inside raises an IOException, which ends in the catch.
                            FileInfo[] lnkFiles = flinfoDir.GetFiles("*.lnk");

                            foreach (FileInfo file in lnkFiles)
                            {
                                file.Delete();
                            }

                            flinfoDir.Delete();
                        }


            }
            catch (Exception ex)
            {
                // Any failure shows its message with the selected version as the title and
                // abandons the remaining deletions. A locked or protected shortcut early in the
                // list therefore leaves the later ones in place.
                MessageBox.Show("Error : " + ex.Message, GblVal.selectedVersion, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
                
            }
        }

        /// <summary>
        /// Collects registry data for each listed CAD release key by calling Regfun.GetRegKeydoCAD
        /// on it and appending the returned strings to keylist in array order. keylist is not
        /// cleared here, so each call appends again rather than replacing.
        /// </summary>
        public void DoReg()
        {
            // The paths are relative, and the hive they are read from is chosen inside
            // GetRegKeydoCAD. Some releases are listed under both the plain path and the
            // Wow6432Node path.
            string[] cadversions = new string[] { @"SOFTWARE\Autodesk\AutoCAD\R18.2", @"SOFTWARE\Autodesk\AutoCAD\R19.0", @"SOFTWARE\Autodesk\AutoCAD\R19.1", @"SOFTWARE\Autodesk\AutoCAD\R20.0", @"SOFTWARE\Autodesk\AutoCAD\R20.1", @"SOFTWARE\Autodesk\AutoCAD\R21.0", @"SOFTWARE\Autodesk\AutoCAD\R22.0", @"SOFTWARE\Autodesk\AutoCAD\R23.0" , @"SOFTWARE\Autodesk\AutoCAD\R23.1"
            , @"SOFTWARE\Autodesk\AutoCAD\R24.0", @"SOFTWARE\Autodesk\AutoCAD\R24.1", @"SOFTWARE\Autodesk\AutoCAD\R24.2", @"SOFTWARE\Autodesk\AutoCAD\R24.3", @"SOFTWARE\Wow6432Node\ProgeCAD\progeCAD\R13", @"SOFTWARE\Wow6432Node\ProgeCAD\progeCAD\R14",  @"SOFTWARE\ProgeCAD\progeCAD\R13",  @"SOFTWARE\ProgeCAD\progeCAD\R14", @"SOFTWARE\Autodesk\AutoCAD LT\R15", @"SOFTWARE\Autodesk\AutoCAD LT\R16", @"SOFTWARE\Autodesk\AutoCAD LT\R17", @"SOFTWARE\Autodesk\AutoCAD LT\R18", @"SOFTWARE\Autodesk\AutoCAD LT\R20", @"SOFTWARE\Autodesk\AutoCAD LT\R21", @"SOFTWARE\Autodesk\AutoCAD LT\R22", @"SOFTWARE\Autodesk\AutoCAD LT\R23" };

            Regfun regfun = new Regfun();
            foreach (string cadversion in cadversions)
            {
                string[] str1 = regfun.GetRegKeydoCAD(cadversion);
                keylist.AddRange(str1);
            }

        }


        /// <summary>
        /// Returns the directory that holds the product's installation records. As side effects it
        /// fills GblVal.InstalledProductName, InstalledCurrentCADProductPath and RegistryKey, and
        /// sets GblVal.IsCADClosed and GblVal.IsFilesClosed. The .in record must be read before the
        /// process check, because the product name stored in it chooses which process to look for.
        /// </summary>
        private DirectoryInfo GetInstallationPath()
        {
            string strSubKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            // The UnstLogPath value in the uninstall entry named by GblVal.selectedVersion points
            // at a file whose folder holds the .in and .sys records. That entry must exist for
            // this method to work.
            string str1 = RFunct.ReadValue(Microsoft.Win32.Registry.LocalMachine, strSubKey + @"\" + GblVal.selectedVersion, "UnstLogPath");

            FileInfo fHistory = new FileInfo(str1);

            FileInfo fHistory1 = null;
            // The three LT filenames share the record of their base product, so any filename
            // containing "ixderoellt" reads IxdeRoEL.in. Every other filename uses its own name
            // plus ".in".
            if (GblVal.filename.ToLower().Contains("ixderoellt"))
            {
                fHistory1 = new FileInfo(fHistory.Directory.FullName + "\\IxdeRoEL.in");
            }
            else if (GblVal.filename.ToLower().Contains("ixderovvslt"))
            {
                fHistory1 = new FileInfo(fHistory.Directory.FullName + "\\IxdeRoVVS.in");
            }
            else if (GblVal.filename.ToLower().Contains("ixderobrandlt"))
            {
                fHistory1 = new FileInfo(fHistory.Directory.FullName + "\\IxdeRoBRAND.in");
            }
            else
            {
                fHistory1 = new FileInfo(fHistory.Directory.FullName + "\\" + GblVal.filename + ".in");
            }

            // The host is assumed closed until a matching running process is found below.
            GblVal.IsCADClosed = true;

            // There is no record yet, so the method works out the CAD host the product was set up
            // for and writes a one-line record that later runs read directly.
            if (!fHistory1.Exists)
            {
                // Product Name - CAD Program
                string str2 = null;
                try
                {                
                    RegistryKey ocuuDirektKey = Microsoft.Win32.Registry.CurrentUser;
                    RegistryKey regkeyCuu = null;

                    try
                    {
                        // The per-user settings key named by Vars.HKEY_CURRENT_USER_SETTINGS is
                        // tried first, and its CADProgram value wins when present.
                        regkeyCuu = ocuuDirektKey.OpenSubKey(Vars.HKEY_CURRENT_USER_SETTINGS);
                    }
                    catch (Exception)
                    {
                    }

                    if (regkeyCuu != null) str2 = (string)regkeyCuu.GetValue("CADProgram");
                    if (str2 == null)
                    {
                        strSubKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                        // Fallback: look for the related product named by Vars.vvsdirektVersion,
                        // then for each entry of Vars.vvsdirektVersionPrevious in order, stopping
                        // at the first with an UnstLogPath.
                        str1 = RFunct.ReadValue(Microsoft.Win32.Registry.LocalMachine, strSubKey + @"\" + Vars.vvsdirektVersion, "UnstLogPath");
                        string finalVersion = Vars.vvsdirektVersion;

                        if (str1 == null)
                        {
                            for (int i = 0; i < Vars.vvsdirektVersionPrevious.Length; i++)
                            {
                                try
                                {
                                    str1 = RFunct.ReadValue(Microsoft.Win32.Registry.LocalMachine, strSubKey + @"\" + Vars.vvsdirektVersionPrevious[i], "UnstLogPath");
                                    // finalVersion is set before the null test. If no entry has an
                                    // UnstLogPath, it ends as the last array entry, and that
                                    // version's settings key is still tried.
                                    finalVersion = Vars.vvsdirektVersionPrevious[i];
                                    if (str1 != null)
                                    {
                                        break;
                                    }
                                }
                                catch (Exception exi)
                                {
                                    MessageBox.Show("Error UnstLogPath " + exi.Message + " " + exi.StackTrace);
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(finalVersion))
                        {
                            str2 = null;
                            ocuuDirektKey = Microsoft.Win32.Registry.CurrentUser;
                            try
                            {
                                // This is the versioned settings key, named by the last word of
                                // the version, so "X 2.20.01" opens
                                // Software\<vvsfilename>\Settings\2.20.01.
                                regkeyCuu = ocuuDirektKey.OpenSubKey(@"Software\" + Vars.vvsfilename + @"\Settings\" + finalVersion.Split(' ').Last());
                            }
                            catch (Exception)
                            {
                            }

                            if (regkeyCuu != null) str2 = (string)regkeyCuu.GetValue("CADProgram");
                        }

                        if (str2 == null)
                        {
                            ocuuDirektKey = Microsoft.Win32.Registry.CurrentUser;
                            try
                            {
                                // Last try: the unversioned Settings key of the same product.
                                regkeyCuu = ocuuDirektKey.OpenSubKey(@"Software\" + Vars.vvsfilename + @"\Settings");
                            }
                            catch (Exception)
                            {
                            }

                            if (regkeyCuu != null) str2 = (string)regkeyCuu.GetValue("CADProgram");
                        }

                    }
                }
                catch (Exception)
                {
                    // Any registry failure falls back to the generic name, as does a null result
                    // below.
                    str2 = "CAD Program";
                }

                if (str2 == null) str2 = "CAD Program";

                PeldeNia.Regfun regfun = new PeldeNia.Regfun();

                // Vars.Mode is switched to Install only around regfun.DoReg and set back to
                // UnInstall straight after. Vars.acadList is read after this call, so this order
                // must be kept.
                Vars.Mode = InstallMode.Install;

                regfun.DoReg();

                Vars.Mode = InstallMode.UnInstall;

                string[] acadtemp = null;

                // Takes the first acadList entry whose element 0 equals the CAD program name,
                // ignoring case. Each entry is a string array, and its elements 1, 0 and 2 are
                // written to the record in that order.
                for (int i = 0; i < Vars.acadList.Count; i++)
                {
                    acadtemp = (string[])Vars.acadList[i];

                    if (acadtemp[0].ToLower() == str2.ToLower())
                    {
                        break;
                    }
                }

                ArrayList outData = new ArrayList();

                //Instllation Properties - $ - Program Name - $ - Name in uninstall registry
                outData.Add(acadtemp[1] + "$" + acadtemp[0] + "$" + acadtemp[2]);

                // The record's folder is created if missing, and CreateText overwrites any
                // existing file.
                FileInfo f = new FileInfo(fHistory1.FullName);

                if (!f.Directory.Exists) f.Directory.Create();

                StreamWriter wr = f.CreateText();

                foreach (string data in outData)
                {
                    wr.WriteLine(data);
                }


                wr.Close();
            }


            string productname = String.Empty;


            // Each line is split on '$': field 0 is the CAD install path, field 1 the product name
            // and the last field the registry key. For "C:\CAD$CAD 2020$KeyA" this gives path
            // "C:\CAD", product "CAD 2020" and key "KeyA". A line with no '$' throws on [1] and is
            // skipped before any field is stored, and when there are several lines the last valid
            // one wins.
            using (StreamReader sr = new StreamReader(fHistory1.FullName))
            {
                String line;

                while ((line = sr.ReadLine()) != null)
                {
                    try
                    {
                        productname = line.Trim().Split('$')[1];
                        GblVal.InstalledCurrentCADProductPath = line.Trim().Split('$')[0];
                        GblVal.RegistryKey = line.Trim().Split('$').Last();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            GblVal.InstalledProductName = productname;

            // The installed product name, compared in lower case, picks the process name to look
            // for. Any running process with that name marks the CAD host as open.
            if (GblVal.InstalledProductName.ToLower().Contains("progecad"))
            {
                var procName = "icad";
                // For the listed release years the process name "pcad" is used instead of "icad".
                if ((GblVal.InstalledProductName.ToLower().Contains("2017")) || (GblVal.InstalledProductName.ToLower().Contains("2018")) || (GblVal.InstalledProductName.ToLower().Contains("2019")) || (GblVal.InstalledProductName.ToLower().Contains("2020")) || (GblVal.InstalledProductName.ToLower().Contains("2021")) || (GblVal.InstalledProductName.ToLower().Contains("2022")) || (GblVal.InstalledProductName.ToLower().Contains("2024")))
                {
                    procName = "pcad";
                }

                var result = Process.GetProcesses().Where(p => p.ProcessName.ToLower() == procName).ToArray();

                if (result.Length != 0)
                {
                    GblVal.IsCADClosed = false;
                }
            }
            else if (GblVal.InstalledProductName.ToLower().Contains("bricscad"))
            {
                var result = Process.GetProcesses().Where(p => p.ProcessName.ToLower() == "bricscad").ToArray();

                if (result.Length != 0)
                {
                    GblVal.IsCADClosed = false;
                }
            }
            else if (GblVal.InstalledProductName.ToLower().Contains("autocad"))
            {
                // Within this branch, a product name containing "lt" is checked against the
                // "acadlt" process and any other against "acad".
                if (GblVal.InstalledProductName.ToLower().Contains("lt"))
                {
                    var result = Process.GetProcesses().Where(p => p.ProcessName.ToLower() == "acadlt").ToArray();

                    if (result.Length != 0)
                    {
                        GblVal.IsCADClosed = false;
                    }
                }
                else
                {
                    var result = Process.GetProcesses().Where(p => p.ProcessName.ToLower() == "acad").ToArray();

                    if (result.Length != 0)
                    {
                        GblVal.IsCADClosed = false;
                    }
                }
            }


            // Same filename mapping as for the .in record, now building the .sys path that is
            // passed to ValidateFilesClosed.
            if (GblVal.filename.ToLower().Contains("ixderoellt"))
            {
                fHistory1 = new FileInfo(fHistory.Directory.FullName + "\\IxdeRoEL.sys");
            }
            else if (GblVal.filename.ToLower().Contains("ixderovvslt"))
            {
                fHistory1 = new FileInfo(fHistory.Directory.FullName + "\\IxdeRoVVS.sys");
            }
            else if (GblVal.filename.ToLower().Contains("ixderobrandlt"))
            {
                fHistory1 = new FileInfo(fHistory.Directory.FullName + "\\IxdeRoBRAND.sys");
            }
            else
            {
                fHistory1 = new FileInfo(fHistory.Directory.FullName + "\\" + GblVal.filename + ".sys");
            }


            // IsFilesClosed becomes true only when the CAD host is closed and ValidateFilesClosed
            // accepts the .sys file. Files are not checked at all while the host is running.
            GblVal.IsFilesClosed = false;

            if (GblVal.IsCADClosed)
            {
                if (ValidateFilesClosed(fHistory1))
                {
                    GblVal.IsFilesClosed = true;
                }
            }

            // This is the same folder as the UnstLogPath file, since every record path above was
            // built from it.
            DirectoryInfo direct = fHistory1.Directory;

            return direct;
        }

        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Returns true only when the current Windows token is in the built-in Administrators role.
        /// Under UAC, a non-elevated token reports false even for an administrator account.
        /// </summary>
        internal static bool IsRunAsAdmin()
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(id);
            return p.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Starts a new copy of this executable with the "runas" verb, which asks Windows to
        /// elevate it, and passes on the current command-line arguments. Returns true once the copy
        /// has started, without waiting for it, and this instance keeps running.
        /// </summary>
        private bool Elevate()
        {
            var argList = Environment.GetCommandLineArgs().ToList();

            // Remove executable name from list passed to new instance.
            argList.RemoveAt(0);

            // UseShellExecute must be true for the Verb to take effect. Each argument is wrapped
            // in quotes, so the arguments a and b c are passed as "a" "b c".
            ProcessStartInfo psi = new ProcessStartInfo
            {
                UseShellExecute = true,
                WorkingDirectory = Environment.CurrentDirectory,
                FileName = Application.ExecutablePath,
                // Pass the entire argument string and all quote it so no need to determine which have spaces.
                Arguments = String.Join(" ", argList.Select(arg => "\"" + arg + "\"").ToArray()),
                Verb = "runas"
            };

            try
            {
                Process.Start(psi);
                return true;
            }
            catch
            {
                // The user refused the elevation.
                // Do nothing and return directly ...
                return false;
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Sets GblVal.filename from Vars.vvsfilename and stops with a message if it is empty. It
        /// then reads the uninstall entry for the product version and builds candidate version
        /// names by replacing "1.0.0", so "Prod 1.0.0" gives "Prod 4.24.02". These values stay
        /// local to the handler.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            GblVal.filename = Vars.vvsfilename;

            if (GblVal.filename == string.Empty)
            {
                MessageBox.Show("Application name cannot be empty", GblVal.caption);
                return;
            }

            string strSubKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            // GblVal.Productversion must hold an entry for the current filename.
            string str1 = RFunct.ReadValue(Microsoft.Win32.Registry.LocalMachine, strSubKey + @"\" + GblVal.Productversion[GblVal.filename].ToString(), "UnstLogPath");
            string finalVersion = GblVal.Productversion[GblVal.filename].ToString();

            if (str1 != null)
            {
                finalVersion = GblVal.Productversion[GblVal.filename].ToString();
            }

            // If the stored version does not contain "1.0.0", every Replace returns it unchanged
            // and all entries are equal.
            string[] vars = new string[] { GblVal.Productversion[GblVal.filename].ToString(), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "1.17.1"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "1.17.2"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "1.17.21"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "1.17.3"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "1.17.31"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "1.17.32"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "1.17.33"),GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.18.01"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.19.01"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.19.02"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.19.03"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.20.01"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.20.02"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.20.03"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.20.04"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.20.05"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "2.20.06"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "3.21.01"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "3.22.01"),GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "3.22.11"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "4.22.01"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "4.23.01"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "4.23.02"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "4.23.03"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "4.24.01"), GblVal.Productversion[GblVal.filename].ToString().Replace("1.0.0", "4.24.02") };
        }

        /// <summary>
        /// Records the index of the page being left, before the new page becomes selected.
        /// </summary>
        private void tabControl1_Deselected(object sender, TabControlEventArgs e)
        {
            previousIndex = e.TabPageIndex;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Environment.Exit ends the whole process at once with exit code 0, rather than closing
        /// just this form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }

        private void btnRemoveFromControlPanel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This handler has no body and does not call the parameterless overload below, which holds
        /// the removal logic.
        /// </summary>
        private void btnRemoveLicenseDetails_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Deletes the product's license settings from the current user's hive, and the same subkey
        /// paths through DeleteSubKeyTreeUsers. It then removes the product's uninstall entry in
        /// HKLM and turns the two status strings into a RemoveLicenseResult. Exceptions are logged
        /// and reported as a failure rather than thrown.
        /// </summary>
        private RemoveLicenseResult btnRemoveLicenseDetails_Click()
        {
            RemoveLicenseResult result = new RemoveLicenseResult();
            try
            {
                RegistryKey csuu = Microsoft.Win32.Registry.CurrentUser;

                // The shared SkalaFormat key is kept when IsSelnonia is set.
                if (!GblVal.IsSelnonia)
                {
                    DeleteSubKeyTreeBool(csuu, @"Software", "IxdeRoSkalaFormat");
                }

                string returnCurrentUserRegistry1 = string.Empty;

                // The first listed version number found in GblVal.selectedVersion picks the
                // Settings subkey to delete, so only that release's settings go and other releases
                // stay.
                if (GblVal.selectedVersion.Contains("2.18.01"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.18.01");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.18.01");
                }
                else if (GblVal.selectedVersion.Contains("2.18.05"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.18.05");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.18.05");
                }
                else if (GblVal.selectedVersion.Contains("2.19.01"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.19.01");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.19.01");
                }
                else if (GblVal.selectedVersion.Contains("2.19.02"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.19.02");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.19.02");
                }
                else if (GblVal.selectedVersion.Contains("2.19.03"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.19.03");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.19.03");
                }
                else if (GblVal.selectedVersion.Contains("2.20.01"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.20.01");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.20.01");
                }
                else if (GblVal.selectedVersion.Contains("2.20.02"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.20.02");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.20.02");
                }
                else if (GblVal.selectedVersion.Contains("2.20.03"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.20.03");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.20.03");
                }
                else if (GblVal.selectedVersion.Contains("2.20.04"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.20.04");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.20.04");
                }
                else if (GblVal.selectedVersion.Contains("2.20.05"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.20.05");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.20.05");
                }
                else if (GblVal.selectedVersion.Contains("2.20.06"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "2.20.06");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "2.20.06");
                }
                else if (GblVal.selectedVersion.Contains("3.21.01"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "3.21.01");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "3.21.01");
                }
                else if (GblVal.selectedVersion.Contains("4.22.01"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "4.22.01");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "4.22.01");
                }
                else if (GblVal.selectedVersion.Contains("4.23.01"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "4.23.01");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "4.23.01");
                }
                else if (GblVal.selectedVersion.Contains("4.23.02"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "4.23.02");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "4.23.02");
                }
                else if (GblVal.selectedVersion.Contains("4.23.03"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "4.23.03");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "4.23.03");
                }
                else if (GblVal.selectedVersion.Contains("4.24.01"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "4.24.01");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "4.24.01");
                }
                else if (GblVal.selectedVersion.Contains("4.24.02"))
                {
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename + @"\Settings", "4.24.02");
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename + @"\Settings", "4.24.02");
                }
                else
                {
                    // No listed version matched, so the whole Software\<filename> key is removed.
                    // This is the only branch that stores its status in
                    // returnCurrentUserRegistry1.
                    returnCurrentUserRegistry1 = DeleteSubKeyTreeString(csuu, @"Software", GblVal.filename);
                    DeleteSubKeyTreeString(csuu, @"Software\" + GblVal.filename, "Settings");

                    DeleteSubKeyTreeUsers(@"Software", GblVal.filename);
                    DeleteSubKeyTreeUsers(@"Software\" + GblVal.filename, "Settings");
                }

                // Guids must be set before the lookup below. "2.20" covers every 2.20 release and
                // "4.2" any 4.2x release, so "4.23.01" takes the third branch. "3.21.01" matches
                // neither "3.22" nor "4.2" and takes the last branch. Filenames not assigned here
                // keep whatever GblVal.Guids already held.
                if (GblVal.selectedVersion.Contains("2.18.01") || GblVal.selectedVersion.Contains("2.18.05") || GblVal.selectedVersion.Contains("2.19.01") || GblVal.selectedVersion.Contains("2.19.02") || GblVal.selectedVersion.Contains("2.19.03") || GblVal.selectedVersion.Contains("2.20"))
                {
                    GblVal.Guids["IxdeRoBRANDLT"] = "{EC1A5192-2CCD-4D48-B474-23E4EACC61D6}";
                    GblVal.Guids["IxdeRoEL"] = "{8EEE9672-30AB-4901-A4A0-0F5B5538DB4E}";
                    GblVal.Guids["IxdeRoBRAND"] = "{6FE34333-4AFA-4432-9501-C125C2F2BBBE}";
                }
                else if(GblVal.selectedVersion.Contains("3.22"))
                {
                    GblVal.Guids["IxdeRoEL"] = "{8EEE9672-30AB-4901-A4A0-0F5B5538DB4E}";
                }
                else if (GblVal.selectedVersion.Contains("4.2"))
                {
                    GblVal.Guids["IxdeRoEL"] = "{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";
                }
                else
                {
                    GblVal.Guids["IxdeRoBRANDLT"] = "{B2B52D2A-871D-465B-95C2-246DE8B39272}";
                    GblVal.Guids["IxdeRoEL"] = "{5EB86C04-4F3E-4D2C-B7BB-693BBF510075}";
                }

                RegistryKey lmuuDirekt = Microsoft.Win32.Registry.LocalMachine;
                // The uninstall entry is looked up under the Wow6432Node uninstall key, using the
                // GUID now stored for the filename as the subkey name.
                string localUserReg = DeleteSubKeyTreeString(lmuuDirekt, @"Software\wow6432node\microsoft\windows\currentversion\uninstall\", GblVal.Guids[GblVal.filename].ToString());

                // After a versioned branch, returnCurrentUserRegistry1 stays empty, so full
                // success is reached only through the else branch above, and a removed uninstall
                // entry gives the partial message. "error" is tested before "not found", so a mix
                // of the two reports failure.
                if (returnCurrentUserRegistry1.ToLower() == "found and removed" && localUserReg.ToLower() == "found and removed")
                {
                    result.success = true;
                    result.reason = "License found and removed";
                }
                else if (returnCurrentUserRegistry1.ToLower() == "error" || localUserReg.ToLower() == "error")
                {
                    result.success = false;
                    result.reason = "Failed: License details has not been removed";
                }
                else if (returnCurrentUserRegistry1.ToLower() == "not found" || localUserReg.ToLower() == "not found")
                {
                    result.success = false;
                    result.reason = "License not found in this system";
                }
                else if (returnCurrentUserRegistry1.ToLower() == "found and removed" || localUserReg.ToLower() == "found and removed")
                {
                    result.success = false;
                    result.reason = "License found and removed partially";
                }

                return result;
            }
            catch (Exception ex)
            {
                // The log gets the message and stack trace, while the caller sees only the generic
                // failure reason.
                appendlog("btnRemoveLicenseDetails_Click " + ex.Message + " " + ex.StackTrace);

                result.success = false;
                result.reason = "Failed: License details has not been removed";

                return result;
            }
        }

        private void btnRemoveFiles_Click(object sender, EventArgs e)
        {

        }
    }
}
