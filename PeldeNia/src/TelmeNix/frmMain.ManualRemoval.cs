/*
 * Removes an installed product by hand, with GblVal.filename choosing the product and serving as
 * the key into GblVal.Productcaption and GblVal.ProductCaptionFolder. btnRemoveFiles_Click deletes
 * files under a folder the user picks and stores that folder in the shared ixderodir field.
 * RemoveShortcutsManual deletes desktop and start-menu shortcuts. btnSearchPath_Click walks a list
 * of CAD-application registry keys and uninstalls each entry it finds there, and
 * RemoveFilesFromCadApp dispatches to a per-product removal method. Each method catches its own
 * exceptions and signals failure through its return value (a RemoveFileResult, false, "error" or
 * "false"). The file enforces no order between these calls.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PeldeNia;

namespace TelmeNix
{
    public partial class frmMain
    {
        /// <summary>
        /// Lets the user pick the product's install folder and checks its name. It then deletes the
        /// product's .sys file, the top-level files and the IxdeRoPDFWriter tree, and finally
        /// passes the folder to RecursiveDelete. The outcome is reported in a RemoveFileResult
        /// instead of by throwing.
        /// </summary>
        private RemoveFileResult btnRemoveFiles_Click()
        {
            // The same result object is filled and returned on every path, including the catch, so
            // a caller always gets a success flag and a reason string back.
            RemoveFileResult folderRemoveStatus = new RemoveFileResult();
            try
            {
                System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                folderBrowserDialog1.Description = "Select " + GblVal.Productcaption[GblVal.filename].ToString() + " Folder";
                // With the new-folder button hidden, the user can only pick a folder that already
                // exists, which the name check below depends on.
                folderBrowserDialog1.ShowNewFolderButton = false;
                // Any dialog result other than OK, such as Cancel or closing the dialog, skips all
                // deletion and falls through to the "folder not selected" result.
                if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The chosen folder goes into the form-level ixderodir field before it is
                    // validated, so the field keeps this folder even when the name check below
                    // rejects it.
                    ixderodir = new DirectoryInfo(folderBrowserDialog1.SelectedPath);
                    // These are substring tests on selectedVersion, so "2.20" matches any version
                    // string that contains it. For the listed versions the folder's own name must
                    // equal the ProductCaptionFolder entry, and for any other version it must
                    // equal the Productcaption entry. Only the last path segment is compared, and
                    // both sides are lowercased, so the parent path is free and case is ignored.
                    if (GblVal.selectedVersion.Contains("2.18.01") || GblVal.selectedVersion.Contains("2.18.05") || GblVal.selectedVersion.Contains("2.19.01") || GblVal.selectedVersion.Contains("2.19.02") || GblVal.selectedVersion.Contains("2.19.03") || GblVal.selectedVersion.Contains("2.20"))
                    {
                        if (ixderodir.Name.ToLower() != GblVal.ProductCaptionFolder[GblVal.filename].ToString().ToLower())
                        {
                            // A rejected folder returns before any file is touched, and the reason
                            // string carries the full selected path.
                            MessageBox.Show("Invalid folder selection. cannot continue", GblVal.caption);
                            folderRemoveStatus.success = false;
                            folderRemoveStatus.reason = "Invalid folder selection. " + folderBrowserDialog1.SelectedPath;
                            return folderRemoveStatus;
                        }
                    }
                    else
                    {
                        // This is the same case-insensitive last-segment check, made against the
                        // product caption instead of the caption folder.
                        if (ixderodir.Name.ToLower() != GblVal.Productcaption[GblVal.filename].ToString().ToLower())
                        {
                            MessageBox.Show("Invalid folder selection. cannot continue", GblVal.caption);
                            folderRemoveStatus.success = false;
                            folderRemoveStatus.reason = "Invalid folder selection. " + folderBrowserDialog1.SelectedPath;
                            return folderRemoveStatus;
                        }
                    }
                    if (ixderodir != null)
                    {
                        string sysFile = string.Empty;
                        // The three LT filenames map to the .sys name without the LT suffix, for
                        // example "IxdeRoELLT" gives "IxdeRoEL.sys". Any other filename gives
                        // "<filename>.sys" in the selected folder.
                        if (GblVal.filename.ToLower().Contains("ixderoellt"))
                        {
                            sysFile = ixderodir.FullName + "\\IxdeRoEL.sys";
                        }
                        else if (GblVal.filename.ToLower().Contains("ixderovvslt"))
                        {
                            sysFile = ixderodir.FullName + "\\IxdeRoVVS.sys";
                        }
                        else if (GblVal.filename.ToLower().Contains("ixderobrandlt"))
                        {
                            sysFile = ixderodir.FullName + "\\IxdeRoBRAND.sys";
                        }
                        else
                        {
                            // The three Contains tests run in order, so only a filename matching
                            // none of them reaches this branch. For example, filename "IxdeRoBOM"
                            // yields "<selected folder>\IxdeRoBOM.sys".
                            sysFile = ixderodir.FullName + "\\" + GblVal.filename + ".sys";
                        }

                        if (System.IO.File.Exists(sysFile))
                        {
                            System.IO.File.Delete(sysFile);
                        }

                        FileInfo[] fileInfoList;
                        // GetFiles("*.*") returns only files directly in the selected folder, not
                        // in subfolders. If one Delete throws, for example on a read-only or
                        // locked file, the remaining steps are skipped and the catch reports the
                        // error with some files already gone.
                        fileInfoList = ixderodir.GetFiles("*.*");
                        for (int i = 0; i < fileInfoList.Length; i++)
                        {
                            fileInfoList[i].Delete();
                        }
                        DirectoryInfo pdfwriterDirectory;
                        // Only the files directly inside IxdeRoPDFWriter are deleted in this
                        // block. Its Driver and Driver\X64 subfolders are emptied separately
                        // below.
                        pdfwriterDirectory = new DirectoryInfo(ixderodir.FullName + "\\IxdeRoPDFWriter");
                        if (pdfwriterDirectory.Exists)
                        {
                            fileInfoList = pdfwriterDirectory.GetFiles("*.*");
                            for (int i = 0; i < fileInfoList.Length; i++)
                            {
                                fileInfoList[i].Delete();
                            }
                        }
                        DirectoryInfo printerDriver;
                        // This DirectoryInfo is built even when the parent folder is missing. Its
                        // Exists check is what guards the deletes.
                        printerDriver = new DirectoryInfo(ixderodir.FullName + "\\IxdeRoPDFWriter\\Driver");
                        if (printerDriver.Exists)
                        {
                            fileInfoList = printerDriver.GetFiles("*.*");
                            for (int i = 0; i < fileInfoList.Length; i++)
                            {
                                fileInfoList[i].Delete();
                            }
                        }
                        DirectoryInfo printerDriverx64;
                        // X64 is the deepest level this method handles by name. Any other
                        // subfolder at any level is left for RecursiveDelete.
                        printerDriverx64 = new DirectoryInfo(ixderodir.FullName + "\\IxdeRoPDFWriter\\Driver\\X64");
                        if (printerDriverx64.Exists)
                        {
                            fileInfoList = printerDriverx64.GetFiles("*.*");
                            for (int i = 0; i < fileInfoList.Length; i++)
                            {
                                fileInfoList[i].Delete();
                            }
                            // Driver\X64 is removed before Driver, and Driver before
                            // IxdeRoPDFWriter, because DirectoryInfo.Delete() without the
                            // recursive flag throws on a non-empty directory. Each level is
                            // emptied of files first and then loses its only handled subfolder
                            // here, so reordering these deletes makes the next one fail.
                            printerDriverx64.Delete();
                        }
                        // Driver can be deleted here only if X64 was its last subfolder and no
                        // file remains in it. An extra subfolder makes Delete throw, and the outer
                        // catch turns that into a failed result.
                        if (printerDriver.Exists)
                            printerDriver.Delete();
                        if (pdfwriterDirectory.Exists)
                            pdfwriterDirectory.Delete();

                        // RecursiveDelete gets the selected folder only after the .sys file, the
                        // top-level files and the IxdeRoPDFWriter tree have been handled above.
                        RecursiveDelete(ixderodir);
                    }
                    // On success the reason field holds the selected path, not a message, so
                    // callers must read it according to the success flag.
                    folderRemoveStatus.success = true;
                    folderRemoveStatus.reason = folderBrowserDialog1.SelectedPath;
                    return folderRemoveStatus;
                }
                folderRemoveStatus.success = false;
                folderRemoveStatus.reason = "folder not selected";
                return folderRemoveStatus;
            }
            catch (Exception exp)
            {
                // Every exception from the dialog or from any delete lands here. The log gets the
                // message and stack trace, while the caller gets only a generic reason, and
                // deletions made before the failure stay done.
                appendlog("btnRemoveFiles_Click " + exp.Message + " " + exp.StackTrace);
                folderRemoveStatus.success = false;
                folderRemoveStatus.reason = "error in Remove Files ";
                return folderRemoveStatus;
            }
        }

        private void btnRemoveShortcuts_Click(object sender, EventArgs e) { }

        /// <summary>
        /// This parameterless overload calls RemoveShortcutsManual with no version text and passes
        /// back its string: "True", "False" or "error".
        /// </summary>
        private string btnRemoveShortcuts_Click()
        {
            try
            {
                String status = RemoveShortcutsManual("");

                return status;
            }

            catch (Exception exp)
            {
                appendlog("btnRemoveShortcuts_Click " + exp.Message + " " + exp.StackTrace);
                return "error";
            }
        }

        /// <summary>
        /// Builds a series of candidate shortcut paths from selectedversion, the product caption
        /// and GblVal.filename, placed on the current user's desktop and under C:\Users\Public. For
        /// each candidate whose parent folder exists, it deletes every .lnk in that folder whose
        /// name starts with the caption, subject to the LT rule, and then deletes the candidate
        /// itself if present. It returns "True" if anything was deleted and "False" otherwise. On
        /// an exception it shows a message box and returns "error", with earlier deletions kept.
        /// </summary>
        private string RemoveShortcutsManual(string selectedversion)
        {
            // This flag is set by every successful delete and never cleared, so one deletion
            // anywhere is enough to make the result "True".
            bool shortcutRemoveStatus = false;
            try
            {
                // The first candidate is named after the raw selectedversion string on the current
                // user's desktop, found through Environment.SpecialFolder.DesktopDirectory.
                FileInfo shortcutfile = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + selectedversion + ".lnk");

                // Starting from an empty array keeps the variable assigned when a directory check
                // fails and no listing is taken.
                FileInfo[] desktopFiles = new FileInfo[0];

                // shortcutfile.Directory is the candidate's parent folder. The prefix scan depends
                // only on that folder, not on the candidate's file name.
                if (shortcutfile.Directory.Exists)
                {
                    desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        // The prefix test lowercases both sides. For example, with caption "Abc",
                        // "abc tools.lnk" matches but "my abc.lnk" does not.
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            // A shortcut whose file name contains "lt" anywhere is kept unless the
                            // selected product's filename also contains "lt". This lets removing
                            // the full edition leave LT-edition shortcuts in place. The test is a
                            // plain substring match on the lowercased file name.
                            if (filelnk.Name.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                // The candidate itself is deleted without the caption-prefix test or the LT test,
                // so an exact name match is removed even when the prefix scan skipped it.
                if (shortcutfile.Exists)
                {
                    shortcutfile.Delete();
                    shortcutRemoveStatus = true;
                }

                // Only the last space-separated word of selectedversion is used here. For example,
                // "Foo 2.19" gives "<caption> 2.19.lnk", and a version with no space is used
                // whole.
                shortcutfile = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + GblVal.Productcaption[GblVal.filename].ToString() + " " + selectedversion.Split(' ').Last() + ".lnk");

                if (shortcutfile.Directory.Exists)
                {
                    desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            if (filelnk.Name.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                if (shortcutfile.Exists)
                {
                    shortcutfile.Delete();
                    shortcutRemoveStatus = true;
                }

                // This candidate is built like the previous one, but on GblVal.filename instead of
                // the caption.
                shortcutfile = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + GblVal.filename + " " + selectedversion.Split(' ').Last() + ".lnk");

                if (shortcutfile.Directory.Exists)
                {
                    desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            if (filelnk.Name.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                if (shortcutfile.Exists)
                {
                    shortcutfile.Delete();
                    shortcutRemoveStatus = true;
                }
                // The public desktop path is fixed rather than taken from Environment. In this
                // scan and the later public-folder scans, the LT test looks at FullName, so "lt"
                // anywhere in the folder path counts as well as in the file name.
                FileInfo winShortcut = new FileInfo(@"C:\Users\Public\Desktop\" + GblVal.Productcaption[GblVal.filename].ToString() + " " + selectedversion.Split(' ').Last() + ".lnk");

                if (winShortcut.Directory.Exists)
                {
                    desktopFiles = winShortcut.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            if (filelnk.FullName.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                if (winShortcut.Exists)
                {
                    winShortcut.Delete();
                    shortcutRemoveStatus = true;
                }
                // This is the filename-based variant of the public desktop candidate, with the
                // same last-word version suffix.
                winShortcut = new FileInfo(@"C:\Users\Public\Desktop\" + GblVal.filename + " " + selectedversion.Split(' ').Last() + ".lnk");

                if (winShortcut.Directory.Exists)
                {
                    desktopFiles = winShortcut.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            if (filelnk.FullName.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                if (winShortcut.Exists)
                {
                    winShortcut.Delete();
                    shortcutRemoveStatus = true;
                }
                shortcutfile = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + selectedversion + ".lnk");

                if (shortcutfile.Directory.Exists)
                {
                    desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            if (filelnk.Name.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                if (shortcutfile.Exists)
                {
                    shortcutfile.Delete();
                    shortcutRemoveStatus = true;
                }

                // Both "Public\Public Desktop" and "Public\Desktop" are tried. Whichever folder is
                // missing has its scan skipped by the Directory.Exists check.
                shortcutfile = new FileInfo(@"C:\Users\Public\Public Desktop\" + selectedversion + ".lnk");

                if (shortcutfile.Directory.Exists)
                {
                    desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            if (filelnk.FullName.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                if (shortcutfile.Exists)
                {
                    shortcutfile.Delete();
                    shortcutRemoveStatus = true;
                }

                shortcutfile = new FileInfo(@"C:\Users\Public\Desktop\" + selectedversion + ".lnk");

                if (shortcutfile.Directory.Exists)
                {
                    desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            if (filelnk.FullName.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                if (shortcutfile.Exists)
                {
                    shortcutfile.Delete();
                    shortcutRemoveStatus = true;
                }


                // This candidate pairs the caption with a fixed suffix instead of a version. The
                // prefix scan of the same folder runs again before the exact-name check.
                shortcutfile = new FileInfo(@"C:\Users\Public\Public Desktop\" + GblVal.Productcaption[GblVal.filename].ToString() + " Verktyg.lnk");

                if (shortcutfile.Directory.Exists)
                {
                    desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            if (filelnk.FullName.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                if (shortcutfile.Exists)
                {
                    shortcutfile.Delete();
                    shortcutRemoveStatus = true;
                }


                // This is the same fixed-suffix candidate, this time under
                // C:\Users\Public\Desktop.
                shortcutfile = new FileInfo(@"C:\Users\Public\Desktop\" + GblVal.Productcaption[GblVal.filename].ToString() + " Verktyg.lnk");

                if (shortcutfile.Directory.Exists)
                {
                    desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                        {
                            if (filelnk.FullName.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                                continue;
                            filelnk.Delete();
                            shortcutRemoveStatus = true;
                        }
                    }
                }
                if (shortcutfile.Exists)
                {
                    shortcutfile.Delete();
                    shortcutRemoveStatus = true;
                }
                // Only filenames containing "skalaformat" get these extra fixed shortcut names.
                // GblVal.Windows is joined to "Users\..." with no separator, so its value must end
                // with one for these paths to be well formed.
                if (GblVal.filename.ToLower().Contains("skalaformat"))
                {

                    // This shortcut is deleted only on an exact name match, without a prefix scan
                    // of its folder.
                    shortcutfile = new FileInfo(GblVal.Windows + @"Users\Public\Public Desktop\IxdeRo SkalaFormat LT manual.lnk");

                    if (shortcutfile.Exists)
                    {
                        shortcutfile.Delete();
                        shortcutRemoveStatus = true;
                    }
                    shortcutfile = new FileInfo(GblVal.Windows + @"Users\Public\Desktop\IxdeRo SkalaFormat LT manual.lnk");

                    if (shortcutfile.Exists)
                    {
                        shortcutfile.Delete();
                        shortcutRemoveStatus = true;
                    }
                    // The version suffix again comes from the last space-separated word of
                    // selectedversion.
                    shortcutfile = new FileInfo(GblVal.Windows + @"Users\Public\Desktop\IxdeRo SkalaFormat LT " + selectedversion.Split(' ').Last() + ".lnk");

                    if (shortcutfile.Directory.Exists)
                    {
                        desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                        foreach (FileInfo filelnk in desktopFiles)
                        {
                            // These SkalaFormat scans have no LT skip, so shortcuts starting with
                            // the caption are deleted even when their names contain "lt".
                            if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                            {
                                filelnk.Delete();
                                shortcutRemoveStatus = true;
                            }
                        }
                    }
                    if (shortcutfile.Exists)
                    {
                        shortcutfile.Delete();
                        shortcutRemoveStatus = true;
                    }

                    // This repeats the LT-suffixed candidate for the "Public Desktop" spelling.
                    shortcutfile = new FileInfo(GblVal.Windows + @"Users\Public\Public Desktop\IxdeRo SkalaFormat LT " + selectedversion.Split(' ').Last() + ".lnk");

                    if (shortcutfile.Directory.Exists)
                    {
                        desktopFiles = shortcutfile.Directory.GetFiles("*.lnk");

                        foreach (FileInfo filelnk in desktopFiles)
                        {
                            if (filelnk.Name.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
                            {
                                filelnk.Delete();
                                shortcutRemoveStatus = true;
                            }
                        }
                    }
                    if (shortcutfile.Exists)
                    {
                        shortcutfile.Delete();
                        shortcutRemoveStatus = true;
                    }
                }

                // The start-menu group is per product under a shared IxdeRo folder. Here every
                // .lnk is deleted without the caption-prefix test, since the folder itself is
                // product-specific.
                DirectoryInfo startMenuPathInfo = new DirectoryInfo(@"C:\ProgramData\Microsoft\Windows\Start Menu\Programs\IxdeRo\" + GblVal.Productcaption[GblVal.filename].ToString() + @"\");

                if (startMenuPathInfo.Exists)
                {
                    desktopFiles = startMenuPathInfo.GetFiles("*.lnk");

                    foreach (FileInfo filelnk in desktopFiles)
                    {
                        // The LT rule tests the full path, and that path contains the caption
                        // folder. If the caption itself contains "lt" while the filename does not,
                        // every shortcut here is skipped.
                        if (filelnk.FullName.ToLower().Contains("lt") && !GblVal.filename.ToLower().Contains("lt"))
                            continue;
                        filelnk.Delete();
                        shortcutRemoveStatus = true;
                    }

                    // Delete() without the recursive flag throws if anything remains, such as a
                    // skipped LT shortcut, a non-.lnk file or a subfolder. The catch then returns
                    // "error" even though shortcuts were already deleted.
                    startMenuPathInfo.Delete();
                    shortcutRemoveStatus = true;
                }
            }
            catch (Exception exp)
            {
                // selectedversion serves as the message box title, and the error is shown to the
                // user rather than logged.
                MessageBox.Show("Error : " + exp.Message, selectedversion, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "error";
            }
            // bool.ToString() yields "True" or "False" with a capital letter, and callers compare
            // against those strings.
            return shortcutRemoveStatus.ToString();
        }

        private void btnSearchPath_Click(object sender, EventArgs e) { }

        /// <summary>
        /// Chooses a list of CAD-application registry key paths and, for each key, has a Regfun
        /// instance fill a list of string arrays through doAutoCADReturn. It then calls doUnInstall
        /// with element 2 of each array. It returns true once every key has been processed and
        /// false on the first exception.
        /// </summary>
        private bool btnSearchPath_Click()
        {
            try
            {
                bool pathRemoveStatus = false;
                // The list pairs native paths with Wow6432Node paths, the registry view Windows
                // uses for 32-bit software on 64-bit systems, so installs under either view are
                // searched.
                String[] keysArray = {
                    @"SOFTWARE\Autodesk\AutoCAD\R18.2",
                    @"SOFTWARE\Autodesk\AutoCAD\R19.0",
                    @"SOFTWARE\Autodesk\AutoCAD\R19.1",
                    @"SOFTWARE\Autodesk\AutoCAD\R20.0",
                    @"SOFTWARE\Autodesk\AutoCAD\R20.1",
                    @"SOFTWARE\Autodesk\AutoCAD\R21.0",
                    @"SOFTWARE\Autodesk\AutoCAD\R22.0",
                    @"SOFTWARE\Wow6432Node\ProgeCAD\progeCAD\R13",
                    @"SOFTWARE\Wow6432Node\ProgeCAD\progeCAD\R14",
                    @"SOFTWARE\Wow6432Node\ProgeCAD\progeCAD\R15",
                    @"SOFTWARE\Wow6432Node\ProgeCAD\progeCAD\R16",
                    @"SOFTWARE\Wow6432Node\PSOFT\progeCAD x86\R18",
                    @"SOFTWARE\Wow6432Node\PSOFT\progeCAD x86\R19",
                    @"SOFTWARE\Wow6432Node\PSOFT\progeCAD x86\R20",
                    @"SOFTWARE\ProgeCAD\progeCAD\R13",
                    @"SOFTWARE\ProgeCAD\progeCAD\R14",
                    @"SOFTWARE\ProgeCAD\progeCAD\R15",
                    @"SOFTWARE\ProgeCAD\progeCAD\R16",
                    @"SOFTWARE\PSOFT\progeCAD x64\R18",
                    @"SOFTWARE\PSOFT\progeCAD x86\R18",
                    @"SOFTWARE\PSOFT\progeCAD x64\R19",
                    @"SOFTWARE\PSOFT\progeCAD x86\R19",
                    @"SOFTWARE\PSOFT\progeCAD x64\R20",
                    @"SOFTWARE\PSOFT\progeCAD x86\R20",
                    @"SOFTWARE\PSOFT\progeCAD x64\R21",
                    @"SOFTWARE\PSOFT\progeCAD x64\R22",
                    @"SOFTWARE\PSOFT\progeCAD x86\R21",
                    @"Software\Bricsys\BricsCAD\v16x64",
                    @"Software\Bricsys\BricsCAD\v16x86",
                    @"Software\Bricsys\BricsCAD\v16",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v16x64",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v16x86",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v16",
                    @"Software\Bricsys\BricsCAD\v17x64",
                    @"Software\Bricsys\BricsCAD\v17x86",
                    @"Software\Bricsys\BricsCAD\v17",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v17x64",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v17x86",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v17",
                    @"Software\Bricsys\BricsCAD\v18x64",
                    @"Software\Bricsys\BricsCAD\v18x86",
                    @"Software\Bricsys\BricsCAD\v18",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v18x64",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v18x86",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v18",
                    @"Software\Bricsys\BricsCAD\v19x64",
                    @"Software\Bricsys\BricsCAD\v19x86",
                    @"Software\Bricsys\BricsCAD\v19",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v19x64",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v19x86",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v19",
                    @"Software\Bricsys\BricsCAD\v20x64",
                    @"Software\Bricsys\BricsCAD\v20x86",
                    @"Software\Bricsys\BricsCAD\v20",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v20x64",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v20x86",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v20",
                    @"Software\Bricsys\BricsCAD\v21x64",
                    @"Software\Bricsys\BricsCAD\v21x86",
                    @"Software\Bricsys\BricsCAD\v21",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v21x64",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v21x86",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v21",
                    @"Software\Bricsys\BricsCAD\v22x64",
                    @"Software\Bricsys\BricsCAD\v22x86",
                    @"Software\Bricsys\BricsCAD\v22",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v22x64",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v22x86",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v22",
                    @"Software\Bricsys\BricsCAD\v23x64",
                    @"Software\Bricsys\BricsCAD\v23x86",
                    @"Software\Bricsys\BricsCAD\v23",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v23x64",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v23x86",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v23",
                    @"Software\Bricsys\BricsCAD\v24x64",
                    @"Software\Bricsys\BricsCAD\v24x86",
                    @"Software\Bricsys\BricsCAD\v24",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v24x64",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v24x86",
                    @"Software\Wow6432Node\Bricsys\BricsCAD\v24"
                };

                // This is a substring test, so any filename containing "lt", for example
                // "IxdeRoVVSLT", replaces the whole list with the LT key list instead of adding to
                // it.
                if (GblVal.filename.ToLower().Contains("lt"))
                {
                    keysArray = new String[]
                    {
                     @"SOFTWARE\Autodesk\AutoCAD LT\R18",
                     @"SOFTWARE\Autodesk\AutoCAD LT\R20",
                     @"SOFTWARE\Autodesk\AutoCAD LT\R21",
                     @"SOFTWARE\Autodesk\AutoCAD LT\R22",
                     @"SOFTWARE\Autodesk\AutoCAD LT\R23",
                     @"SOFTWARE\Autodesk\AutoCAD LT\R24"
                    };
                }
                Regfun reg = new Regfun();
                foreach (String key in keysArray)
                {
                    if (key != null)
                    {
                        // A new list for each key keeps entries found under one key from being
                        // uninstalled again while processing the next.
                        ArrayList autocadname = new ArrayList();
                        reg.doAutoCADReturn(key, ref autocadname);

                        // The foreach casts each ArrayList element to string[]. An element of
                        // another type, or an array shorter than three items, throws and ends the
                        // loop through the catch.
                        foreach (string[] cadname in autocadname)
                        {
                            reg.doUnInstall("", cadname[2]);
                        }
                    }
                }
                // True means the loop finished without an exception, not that any entry was found
                // or uninstalled.
                pathRemoveStatus = true;
                return pathRemoveStatus;
            }
            catch (Exception exp)
            {
                // A failure on one key stops the remaining keys, and only the log records which
                // step failed.
                appendlog("btnSearchPath_Click " + exp.Message + " " + exp.StackTrace);
                return false;
            }
        }

        private void btnResetEnv_Click(object sender, EventArgs e) { }

        /// <summary>
        /// The lowercased filename must equal one of eight product names exactly, unlike the
        /// Contains tests used elsewhere in this file. The chosen per-product method's string is
        /// returned as is.
        /// </summary>
        private string RemoveFilesFromCadApp()
        {
            try
            {
                switch (GblVal.filename.ToLower())
                {
                    case "ixderobom":
                        return RemoveFilesFromCADproductPath_BOMm();
                    case "ixderovvs":
                        return RemoveFilesFromCADproductPath_VVSm();
                    case "ixderotele":
                        return RemoveFilesFromCADproductPath_TELEm();
                    case "ixderoel":
                        return RemoveFilesFromCADproductPath_ELm();
                    case "ixderobrand":
                        return RemoveFilesFromCADproductPath_BRANDm();
                    case "ixderobrandlt":
                        return RemoveFilesFromCADproductPath_BRAND_LTm();
                    case "ixderoellt":
                        return RemoveFilesFromCADproductPath_EL_LTm();
                    case "ixderovvslt":
                        return RemoveFilesFromCADproductPath_VVS_LTm();
                }
            }
            catch (Exception exp)
            {
                appendlog("removed files from CAD app " + exp.Message + " " + exp.StackTrace);
                return "error";
            }
            // An unmatched filename returns lowercase "false", which differs from the "False" that
            // RemoveShortcutsManual produces through bool.ToString().
            return "false";
        }
    }
}
