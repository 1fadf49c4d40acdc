/*
 * Copies an embedded resource to a target path and totals the size of files under a directory,
 * both as members of the partial Copyfile class. The copy creates the target folder, deletes any
 * existing file, then streams the resource across. Failures are shown in message boxes titled with
 * Vars.vvsdirektVersion. In repair mode a failed delete ends the process.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Baml2006;
using System.Management;

namespace PeldeNia
{
    public partial class Copyfile
    {
        /// <summary>
        /// Copies the embedded resource named "PeldeNia.acad2021." plus fileName to desPath,
        /// deleting any existing file first so the copy replaces it rather than overwriting in
        /// place.
        /// </summary>
        private void readResDestAC2021(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo tagetFile = new FileInfo(desPath);
            // The parent folder must exist before OpenWrite below, or opening the file would fail
            // on a fresh path.
            if (tagetFile.Directory.Exists == false)
            {
                tagetFile.Directory.Create();
            }

            if (tagetFile.Exists == true)
            {
                try
                {
                    // Deleting first matters because OpenWrite does not truncate, so a longer old
                    // file would otherwise keep trailing bytes after a shorter resource.
                    tagetFile.Delete();
                }
                catch (IOException Ex)
                {
                    // In repair mode a failed delete is fatal: a message is shown and the process
                    // exits with code 0. Otherwise the user is told and the copy is skipped.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        MessageBox.Show("Reparation av installation misslyckades " + Ex.Message, Vars.vvsdirektVersion,
                        MessageBoxButton.OK, MessageBoxImage.Error);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + Ex.Message, Vars.vvsdirektVersion,
                                                    MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception Ex)
                {
                    // Any non-IO exception shows the same message and skips the copy, whatever the
                    // mode.
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + Ex.Message, Vars.vvsdirektVersion,
                        MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream tagetfs = tagetFile.OpenWrite();
                Stream st = curAssembly.GetManifestResourceStream("PeldeNia.acad2021." + fileName);

                int count = 0;
                byte[] buf = new byte[4096];
                // Read may return fewer than 4096 bytes, so only count bytes are written. For
                // example, a 10000-byte resource could read 4096, 4096 and 1808 bytes, then 0 ends
                // the loop.
                while ((count = st.Read(buf, 0, 4096)) > 0)
                {
                    tagetfs.Write(buf, 0, count);
                }

                tagetfs.Close();
                st.Close();
            }
            catch (Exception Ex)
            {
                // A failure while opening or copying is only reported, with no retry.
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + Ex.Message, Vars.vvsdirektVersion,
                          MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        // Function that computes total size of directory
        private long CalculateDirectorySize(DirectoryInfo directory, bool includeSubdirectories)
        {
            long totalSize = 0;

            // Compute Size of Files in directory
            FileInfo[] files = directory.GetFiles();
            foreach (FileInfo file in files)
            {
                totalSize += file.Length;
            }

            // Recursive call to check size of subfolders withing Directory
            if (includeSubdirectories)
            {
                DirectoryInfo[] subdirectories = directory.GetDirectories();
                foreach (DirectoryInfo subdirectory in subdirectories)
                {
                    // Passing true counts the whole tree below. For example, 100 bytes of files
                    // here plus 50 in a subfolder returns 150.
                    totalSize += CalculateDirectorySize(subdirectory, true);
                }
            }

            // Result measured in bytes
            return totalSize;
        }
    }
}
