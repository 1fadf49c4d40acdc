/*
 * Copies files embedded as manifest resources in a given assembly out to disk, with most methods
 * differing only in the resource-name prefix they look up. Each method builds a FileInfo for the
 * target and deletes any existing file there. It then opens the target and streams the resource
 * into it in 4096-byte chunks; all methods but copyDHFiles create the target folder first.
 * Failures are reported only through message boxes, because every method returns void. In repair
 * mode, an IOException while deleting the old file ends the whole process. The methods read shared
 * install state from Vars (Mode, captions and names), and readRes also writes
 * Vars.UnInstallResult.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using PeldeNia.Class;

namespace PeldeNia
{
    public partial class RepairCopyfile
    {
        /// <summary>
        /// Copies the resource "PeldeNia.Brand." + fileName, or for .dwg names a fallback resource,
        /// into desPath joined to fileName by a backslash. For example, desPath "C:\Out" and
        /// fileName "a.dwg" give the target "C:\Out\a.dwg". Only this method writes LogBL entries
        /// and handles UnauthorizedAccessException on delete in its own branch.
        /// </summary>
        private void readRes(string fileName, string desPath, Assembly curAssembly)
        {
            // The target keeps the resource's file name here, unlike readResDest and its siblings,
            // where desPath is already the whole file path.
            FileInfo fo = new FileInfo(desPath + "\\" + fileName);

            // DirectoryInfo.Create builds every missing folder in the chain, so "C:\A\B" works
            // even when "C:\A" does not exist yet; on an existing folder it does nothing.
            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // This start entry is written before the delete and copy steps, so it appears in the
            // log even when the method later returns early or the process exits.
            LogBL.WriteLog("readRes(string fileName, string desPath, Assembly curAssembly) ");
            // The old file is deleted first because OpenWrite does not truncate: writing a
            // 3000-byte resource over a 5000-byte file would leave the last 2000 old bytes in
            // place.
            if (fo.Exists)
            {
                try
                {
                    // Delete throws IOException when another process holds the file open, and
                    // UnauthorizedAccessException when access is refused, for example on a
                    // read-only file.
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // In repair mode an open file stops the whole program. The message names the
                    // locked file by its full path, and Environment.Exit(0) then ends the process
                    // with exit code 0, so nothing after it runs. This branch uses the Windows
                    // Forms MessageBox; the other messages here use the WPF one.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Outside repair mode the exception text and stack trace are shown under
                        // the Vars.syvetiaVersion caption. The method then returns without
                        // copying, and the old file stays in place.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }

                catch (UnauthorizedAccessException)
                {
                    // UnauthorizedAccessException does not derive from IOException, so it never
                    // reaches the branch above. Both of its branches set Vars.UnInstallResult to
                    // false and return without copying. Neither one ends the process.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        // The text names Vars.vvscaption as the product being handled and asks for
                        // Vars.ProductToRepair to be closed.
                        System.Windows.MessageBox.Show(messageBoxText: "Innan avinstallation av " + Vars.vvscaption + " kan utföras måste " + Vars.ProductToRepair + " stängas.");
                        Vars.UnInstallResult = false;
                        return;
                    }
                    else
                    {
                        // Outside repair mode the same request is shown, with the fixed words "CAD
                        // program" in place of Vars.ProductToRepair.
                        System.Windows.MessageBox.Show(messageBoxText: "Innan avinstallation av " + Vars.vvscaption + " kan utföras måste \"CAD program\" stängas.");
                        Vars.UnInstallResult = false;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any other delete failure shows the rights message with the stack trace and
                    // returns; Vars.UnInstallResult is left as it was.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            // The copy runs only when the target did not exist or its deletion succeeded, since
            // every failure path above returns or exits.
            try
            {

                // OpenWrite creates the file, because it was just deleted or never existed. It
                // holds the file with no sharing until fs.Close below.
                FileStream fs = fo.OpenWrite();
                // A manifest resource name is the default namespace, then the folder path with
                // dots, then the file name. For example, fileName "a.dwg" looks up
                // "PeldeNia.Brand.a.dwg". The lookup is case-sensitive.
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.Brand." + fileName);
                // The fallback runs only when fileName ends in ".dwg" in any letter case and the
                // first lookup found nothing. ToLower is used just for this test; the second
                // lookup uses fileName unchanged. For example, with Vars.setupname "S" and
                // fileName "Plan.DWG", the second name tried is "S.ELDWG.Plan.DWG".
                if (fileName.ToLower().EndsWith(".dwg") && curStream == null)
                {
                    curStream = curAssembly.GetManifestResourceStream(Vars.setupname + ".ELDWG." + fileName);
                }
                // A fixed 4096-byte buffer keeps memory use flat, whatever the size of the
                // resource.
                byte[] b = new byte[4096];
                int len;
                // Read returns how many bytes it placed in the buffer, up to 4096, and returns 0
                // only at the end of the stream. For a 10000-byte resource the loop writes 4096,
                // 4096 and 1808 bytes, then stops. If neither lookup found a resource, curStream
                // is null, this call throws, and the catch below shows the rights message.
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    // Writing len bytes rather than the whole buffer keeps the short last chunk
                    // from carrying stale bytes left by the previous read.
                    fs.Write(b, 0, len);
                }
                // Closing fs flushes the buffered bytes to disk and releases the file so other
                // code can open it.
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // Copy errors, such as a missing resource or a failed open, are shown here. The
                // method returns before the closing log entry, so that entry marks a copy that
                // finished without an exception.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            LogBL.WriteLog("readRes(string fileName, string desPath, Assembly curAssembly) ends here ");
        }

        /// <summary>
        /// Copies the resource named exactly fileName into desPath joined to fileName by a
        /// backslash, so fileName is both the full resource name and the target file name. For
        /// example, "PeldeNia.x.dll" with desPath "C:\Out" is written to "C:\Out\PeldeNia.x.dll".
        /// This method writes no log entries and has no separate UnauthorizedAccessException
        /// branch.
        /// </summary>
        private void readResVVS(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath + "\\" + fileName);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // As in readRes, deleting first keeps OpenWrite from leaving the trailing bytes of a
            // longer old file.
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // Repair mode ends the process on this path, so a caller never gets control
                    // back from it.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // A refused delete, for example on a read-only target, is not an IOException,
                    // so it lands in this general branch. It shows the rights message with the
                    // stack trace and returns without copying.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            // The copy starts only when no old file remains at the target.
            try
            {

                FileStream fs = fo.OpenWrite();
                // No prefix is added here. For example, fileName "PeldeNia.x.dll" must match the
                // resource name exactly, including case.
                Stream curStream = curAssembly.GetManifestResourceStream(fileName);
                byte[] b = new byte[4096];
                int len;
                // If no resource has exactly this name, curStream is null and Read throws. The
                // target is then left as the empty file that OpenWrite created, and the catch
                // below shows the rights message.
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // There is no return here because the copy is the last step; the method simply
                // ends after the message.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }


        /// <summary>
        /// Copies the resource "PeldeNia.Class." + fileName to the exact file path desPath. fileName
        /// only selects the resource; the target name comes from desPath.
        /// </summary>
        private void readResDest(string fileName, string desPath, Assembly curAssembly)
        {
            // desPath is used as the complete target path, so fo.Directory is its parent folder;
            // for "C:\Out\lib\x.dll" that folder is "C:\Out\lib".
            FileInfo fo = new FileInfo(desPath);

            // The parent folder and any missing ancestors are created before the delete and the
            // open, because OpenWrite does not create folders.
            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // The old file is removed before the write so the new content is not mixed with the
            // tail of a longer previous file.
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // In repair mode a file in use ends the program with exit code 0, after a
                    // message naming its full path.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Any other delete failure, including access denial on a read-only file, shows
                    // the rights message with the stack trace and returns, leaving the old file
                    // untouched.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                // The target is opened before the resource is looked up, so a resource name that
                // does not exist still leaves a new empty file at desPath.
                FileStream fs = fo.OpenWrite();
                // For example, "x.dll" looks up "PeldeNia.Class.x.dll".
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.Class." + fileName);
                // The copy loop works as in readRes: 4096-byte chunks until Read returns 0,
                // writing only the len bytes actually read.
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // The method returns void, so this message box is the only report of a copy
                // failure.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// This has the same steps as readResDest; only the resource prefix differs, here
        /// "PeldeNia.icad2017.". desPath is the full target file path.
        /// </summary>
        private void readResDesticad2017(string fileName, string desPath, Assembly curAssembly)
        {
            // fileName picks the resource under "PeldeNia.icad2017.", while desPath alone sets
            // where it is written, so the file on disk can have a different name from the
            // resource.
            FileInfo fo = new FileInfo(desPath);

            // Missing folders along desPath are created first so that OpenWrite can succeed.
            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // An existing target is replaced by deleting it before the write.
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // A locked target in repair mode ends the process after a message giving the
                    // file's full path.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Other delete failures, including access denial, are shown with the exception
                    // text and stack trace. The method returns with the old file still in place.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                // OpenWrite holds the file with no sharing until fs.Close.
                FileStream fs = fo.OpenWrite();
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2017." + fileName);
                byte[] b = new byte[4096];
                int len;
                // For a resource of exactly 4096 bytes the loop writes once with len 4096, then
                // reads 0 and stops. For an empty resource it writes nothing and leaves a 0-byte
                // file.
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // A missing resource reaches this catch through the null curStream and is reported
                // with the rights message.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.icad2018.".
        /// </summary>
        private void readResDesticad2018(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // When the target does not exist, the delete step is skipped and the copy follows at
            // once.
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // Environment.Exit does not return, so in this catch only the non-repair
                    // branch ends with a return that matters.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // An access-denied delete is reported here rather than in the IOException
                    // branch, and the copy is skipped.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // With fileName "a.lsp", the name looked up is "PeldeNia.icad2018.a.lsp", matched
                // with exact letter case.
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2018." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // The message is the only trace of a failed copy; nothing in Vars is changed.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.icad2019.".
        /// </summary>
        private void readResDesticad2019(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // The delete-then-open order matters: writing into the old file with OpenWrite would
            // keep any bytes beyond the new length.
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // In repair mode the process ends here, before any copy for this or later
                    // files can run.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Delete failures other than IOException return early without creating or
                    // changing the target.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // With fileName "b.dll", the resource read is "PeldeNia.icad2019.b.dll"; an
                // unmatched name gives null and an empty target file.
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2019." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // Errors while opening, reading or writing are shown with the exception text and
                // stack trace.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.icad2020.".
        /// </summary>
        private void readResDesticad2020(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            // DirectoryInfo.Create makes all missing levels of the target folder in one call.
            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // The repair-mode branch shows its message through Windows Forms and then ends
                    // the process with exit code 0.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // The lookup prefix is "PeldeNia.icad2020." followed by fileName exactly as given.
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2020." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // The copy failure is shown and the method ends; the partly written or empty
                // target is left on disk.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.icad2022.".
        /// </summary>
        private void readResDesticad2022(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // An existing file at desPath is deleted so the new copy starts from zero bytes.
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // In repair mode a file held open by another process ends the whole program
                    // rather than only this copy.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // With fileName "c.cfg", the resource read is "PeldeNia.icad2022.c.cfg".
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2022." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // The rights message here includes the stack trace as well as the exception
                // message.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }
        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.icad2024.".
        /// </summary>
        private void readResDesticad2024(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // Only an existing target goes through the delete step; a new path goes straight to
            // the copy.
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // The message in this branch names the locked file by fo.FullName, the
                    // absolute form of desPath.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // The lookup prefix is "PeldeNia.icad2024."; the letter case of fileName must
                // match the embedded name.
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2024." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // Any exception during the copy, including a null curStream, ends up here.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.icad2021.".
        /// </summary>
        private void readResDesticad2021(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // Deleting first is what makes the copy a full replacement, since OpenWrite alone
            // would overwrite in place.
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // A locked target in repair mode exits the process after the message is
                    // closed.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // With fileName "d.mnu", the resource read is "PeldeNia.icad2021.d.mnu".
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2021." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // A failed copy is shown to the user; the method then ends with no return value to
                // check.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }


        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.ifcxbim.".
        /// </summary>
        private void readResDestifcxbim(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            // The delete is attempted only when a file already exists at desPath.
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // In repair mode an IOException on delete ends the program; outside repair
                    // mode it only skips this file.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // With fileName "e.dll", the resource read is "PeldeNia.ifcxbim.e.dll".
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.ifcxbim." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // Copy errors, including a missing resource, are reported with the exception text
                // and stack trace.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// Copies the resource "PeldeNia.DHacad." + fileName to the file path desPath. Unlike the
        /// other methods, this one does not create the target folder, so the folder of desPath must
        /// already exist. Otherwise OpenWrite fails and the general catch shows the rights message.
        /// </summary>
        private void copyDHFiles(string fileName, string desPath, Assembly curAssembly)
        {
            // No folder check precedes this, so when the folder of desPath is missing the file
            // cannot exist. The delete block is then skipped and the method goes straight to
            // OpenWrite.
            FileInfo fo = new FileInfo(desPath);
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // In repair mode a locked target ends the process after a message, with a Hand
                    // icon, saying the repair failed, followed by the exception text.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show(messageBoxText: "Reparation av installation misslyckades " + ex.Message, caption: Vars.syvetiaVersion, button: System.Windows.MessageBoxButton.OK, icon: System.Windows.MessageBoxImage.Hand);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // The rights messages in this method show ex.Message only, without the
                        // stack trace that readRes adds.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Other delete failures, such as access denial, return without copying and
                    // leave the old file in place.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // With fileName "x.dll", the resource read is "PeldeNia.DHacad.x.dll".
                System.IO.Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.DHacad." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // This catch also takes the failure of OpenWrite when the target folder is
                // missing.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }


        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.zwcad.". Its
        /// rights messages show only ex.Message.
        /// </summary>
        private void readResDestZW(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            if (fo.Exists)
            {
                try
                {
                    // Delete is tried only on an existing target; the catches below decide whether
                    // to stop, skip or exit.
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // The repair-mode message here asks for open files to be closed, unlike
                    // copyDHFiles, which reports a failed repair.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // With fileName "z.dll", the resource read is "PeldeNia.zwcad.z.dll".
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.zwcad." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // Copy failures show ex.Message only and then end the method.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.bcad.".
        /// </summary>
        private void readResDestBCAD(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // In repair mode a locked target ends the process with exit code 0 after a
                    // message naming its full path.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fo.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Outside repair mode the delete failure is shown with ex.Message only,
                        // and the file is not copied.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // With fileName "f.dll", the resource read is "PeldeNia.bcad.f.dll".
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.bcad." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // Any copy error is shown with ex.Message only; the method returns void, so the
                // caller gets no result.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// This has the same steps as readResDest, with the resource prefix "PeldeNia.bcadV17.". In
        /// repair mode a locked file is reported as a failed repair, as in copyDHFiles, rather than
        /// as a request to close open files.
        /// </summary>
        private void readResDestBCADV17(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // This repair-mode branch uses the WPF MessageBox with a Hand icon before
                    // ending the process.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show(messageBoxText: "Reparation av installation misslyckades " + ex.Message, caption: Vars.syvetiaVersion, button: System.Windows.MessageBoxButton.OK, icon: System.Windows.MessageBoxImage.Hand);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Other delete failures return at once, so no copy is tried and the old file
                    // stays.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // The prefix "PeldeNia.bcadV17." has a capital V, and because the lookup is
                // case-sensitive it must match the embedded name exactly.
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.bcadV17." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // Copy failures, including a null curStream from an unmatched name, are reported
                // here with ex.Message only.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }

        /// <summary>
        /// This has the same steps as readResBCADV17, with the resource prefix "PeldeNia.bcadv18.".
        /// </summary>
        private void readResDestBCADV18(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fo = new FileInfo(desPath);

            if (!fo.Directory.Exists)
            {
                fo.Directory.Create();
            }
            if (fo.Exists)
            {
                try
                {
                    fo.Delete();
                }
                catch (IOException ex)
                {
                    // In repair mode a locked target ends the program after the failed-repair
                    // message, as in readResDestBCADV17.
                    if (PeldeNia.Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show(messageBoxText: "Reparation av installation misslyckades " + ex.Message, caption: Vars.syvetiaVersion, button: System.Windows.MessageBoxButton.OK, icon: System.Windows.MessageBoxImage.Hand);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Delete failures other than IOException show the rights message and return
                    // without copying.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }
            try
            {

                FileStream fs = fo.OpenWrite();
                // The prefix here is "PeldeNia.bcadv18." with a lowercase v, which differs in case
                // from the V17 prefix; each must match its embedded names exactly.
                Stream curStream = curAssembly.GetManifestResourceStream("PeldeNia.bcadv18." + fileName);
                byte[] b = new byte[4096];
                int len;
                while ((len = curStream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, len);
                }
                fs.Close();
                curStream.Close();
            }
            catch (Exception ex)
            {
                // Any copy error is shown with ex.Message only and the method ends.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }



    }
}
