/*
 * Copies embedded resource files to disk, measures the install folder and records the install in
 * the registry and in the program's config file. Each readResDest method follows the same steps.
 * It makes sure the target folder exists, deletes any old file, then streams one embedded resource
 * into the destination path. The methods differ only in the resource name prefix and in the
 * message shown when a file is locked. doRegister relies on shared static state in Vars (mode,
 * install path, version strings) and writes the uninstall entry and the install and use dates. It
 * then clears a flag in the config file. The size it records comes from whatever is in the install
 * folder when it runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Windows;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using System.Windows.Controls;
using PeldeNia.Class;
using System.Management;
namespace PeldeNia
{
    public partial class RepairCopyfile
    {
        //Helpers
        private void readResDestBCADV19(string fileName, string desPath, Assembly curAssembly)
        {
            // FileInfo only wraps desPath; nothing on disk is touched until a property such as
            // Directory.Exists or Exists is read.
            FileInfo fi = new FileInfo(desPath);
            // Create builds every missing folder level in the path, so a destination several
            // folders deep still works on a clean machine.
            if (!fi.Directory.Exists)
                fi.Directory.Create();
         
            // The old file is removed first because OpenWrite does not truncate. Writing a
            // 3000-byte resource over a 5000-byte file would otherwise leave the last 2000 old
            // bytes at the end.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // An IOException here usually means another process holds the file open. In
                    // Repair mode the whole process stops through Environment.Exit(0), with exit
                    // code 0, so no later copy or registry step runs. In any other mode the method
                    // returns and the old file stays in place.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Error);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Any other failure, such as missing rights (UnauthorizedAccessException), is
                    // reported and the copy is skipped. Nothing is rethrown, so the caller goes on
                    // with its next file.
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // The file was deleted above or never existed, so OpenWrite creates it new and
                // writes from offset zero.
                FileStream fs = fi.OpenWrite();
                // The lookup name is this fixed prefix plus fileName, and the lookup is
                // case-sensitive, so fileName must match the embedded name exactly. If no resource
                // has that name, GetManifestResourceStream returns null. The Read below then
                // throws and control goes to the catch at the end.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.bcadv19." + fileName);
                byte[] b = new byte[4096];
                int n;
                // Read returns how many bytes it actually filled, up to 4096, and 0 at the end of
                // the stream. Only n bytes are written, so the last short chunk adds no stale
                // buffer bytes. For a 10000-byte resource the reads return 4096, 4096, 1808 and
                // then 0.
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                // Closing the file stream flushes its buffer to disk. The resource stream is
                // closed after it.
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                // A copy failure is only shown to the user and never returned or thrown, so
                // callers cannot detect it.
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Same steps as readResDestBCADV19 but reads from the bcadv20 resource prefix. A change to
        /// the delete or copy logic has to be made in every one of these methods.
        /// </summary>
        private void readResDestBCADV20(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // In Repair mode a locked file ends the process. Outside Repair the old file
                    // stays and the copy is skipped.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Error);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Only this prefix differs from the other bcadv methods; fileName must exist under
                // it.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.bcadv20." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the bcadv21 prefix with the same delete-then-write steps as the
        /// methods above.
        /// </summary>
        private void readResDestBCADV21(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // The Repair-mode exit here stops the whole program, not just this copy.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Error);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Resources for this method are looked up under the bcadv21 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.bcadv21." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the bcadv22 prefix using the same folder creation, delete and
        /// chunked copy.
        /// </summary>
        private void readResDestBCADV22(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // A locked target in Repair mode ends the process with exit code 0. Otherwise
                    // the method returns early.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Error);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // The bcadv22 prefix selects which embedded copy of fileName is written.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.bcadv22." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the bcadv23 prefix with the same steps as the methods above.
        /// </summary>
        private void readResDestBCADV23(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Same mode split on a locked file: exit in Repair, skip otherwise.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Error);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Looks up fileName under the bcadv23 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.bcadv23." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the bcadv24 prefix with the same delete-then-write steps.
        /// </summary>
        private void readResDestBCADV24(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // In Repair mode the process exits here, so any later file in the same run is
                    // not copied.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Error);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Looks up fileName under the bcadv24 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.bcadv24." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the acad2015 prefix. Unlike the bcadv methods, the Repair-mode
        /// message for a locked file names the file itself instead of the exception text.
        /// </summary>
        private void readResDestAC2015(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Repair mode exits the process after the message. Other modes fall through to
                    // the rights message and return.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        // Uses the Windows Forms message box, with the locked file's full path as
                        // text and no caption or icon. The exit on the next line still follows it.
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Looks up fileName under the acad2015 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.acad2015." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the acad2023 prefix. It behaves like readResDestAC2015, including
        /// the file-path message and exit on a locked file in Repair mode.
        /// </summary>
        private void readResDestAC2023(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        // fi.FullName is the absolute form of desPath, so the user sees which file
                        // must be closed.
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Looks up fileName under the acad2023 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.acad2023." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the acad2017 prefix with the same steps as readResDestAC2015.
        /// </summary>
        private void readResDestAC2017(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // A locked file in Repair mode shows the file path and ends the process.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Looks up fileName under the acad2017 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.acad2017." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the acad2018 prefix with the same steps as readResDestAC2015.
        /// </summary>
        private void readResDestAC2018(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Same Repair-mode split as the other acad methods: file-path message, then
                    // exit.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Looks up fileName under the acad2018 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.acad2018." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the acad2019 prefix with the same steps as readResDestAC2015.
        /// </summary>
        private void readResDestAC2019(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // A locked file in Repair mode ends the process after showing its path.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Looks up fileName under the acad2019 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.acad2019." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the acad2020 prefix with the same steps as readResDestAC2015.
        /// </summary>
        private void readResDestAC2020(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Same Repair-mode handling: show the locked path, then exit with code 0.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Looks up fileName under the acad2020 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.acad2020." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }
        /// <summary>
        /// Copies a resource from the acad2021 prefix with the same steps as readResDestAC2015.
        /// </summary>
        private void readResDestAC2021(string fileName, string desPath, Assembly curAssembly)
        {
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();

            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // A locked file in Repair mode stops the process after naming the file.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                FileStream fs = fi.OpenWrite();
                // Looks up fileName under the acad2021 prefix.
                Stream stream = curAssembly.GetManifestResourceStream("PeldeNia.acad2021." + fileName);
                byte[] b = new byte[4096];
                int n;
                while ((n = stream.Read(b, 0, 4096)) > 0)
                {
                    fs.Write(b, 0, n);

                }
                fs.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);

            }


        }



        /// <summary>
        /// Returns the total byte length of the files in directory, and of every folder below it
        /// when includeSubdirectories is true. Each subfolder is handled by a recursive call. For a
        /// folder with files of 100 and 200 bytes and one subfolder holding 50 bytes, the result is
        /// 350, or 300 without subdirectories. An empty folder gives 0. An exception from GetFiles
        /// or GetDirectories, for example on an unreadable folder, is not caught here and reaches
        /// the caller.
        /// </summary>
        private long CalculateDirectorySize(DirectoryInfo directory, bool includeSubdirectories)
        {
            long totalSize = 0;

            // Examine all files in the current directory.
            FileInfo[] files = directory.GetFiles();
            foreach (FileInfo file in files)
                totalSize += file.Length;

            // If including subdirectories, traverse them and examine
            // all of their files, as well.
            if (includeSubdirectories)
            {
                // Each subfolder is called with true, so the recursion goes to every depth, not
                // just one level.
                DirectoryInfo[] dirs = directory.GetDirectories();
                foreach (DirectoryInfo dir in dirs)
                    totalSize += CalculateDirectorySize(dir, true);
            }
            return totalSize;
        }
        /// <summary>
        /// Registers the installed program. It replaces older version entries under the current
        /// user, writes the uninstall entry under the local machine and stores the install and use
        /// dates in several registry places. It then sets the new-install flag in the config file
        /// to 0 and saves it. Any exception on the way stops the remaining steps and shows a
        /// message. Steps already done stay done, so the registry can be left with the uninstall
        /// entry written but the dates not.
        /// </summary>
        private void doRegister()
        {
            try
            {
                // The install folder is measured below for the EstimatedSize value.
                DirectoryInfo info = new DirectoryInfo(Vars.IxdeRopath);

                Class.LogBL.WriteLog(@"writing registry info Software\microsoft\windows\currentversion\uninstall\");
                // Removes the value of each earlier version name from HKCU\SOFTWARE so that only
                // the current version's value is left. An empty Vars.vvsdirektVersionPrevious
                // removes nothing.
                for (int i = 0; i < Vars.vvsdirektVersionPrevious.Length; i++)
                    RFunct.DeleteValue(Registry.CurrentUser, "SOFTWARE", Vars.vvsdirektVersionPrevious[i]);
                // The current version name becomes the value name and the install path its data.
                RFunct.WriteValue(Registry.CurrentUser, "SOFTWARE", Vars.vvsdirektVersion, Vars.IxdeRopath.ToString());
                // Windows reads EstimatedSize in kilobytes, so the byte total is divided by 1024.0
                // and rounded. For example, 1,536,000 bytes gives 1500.
                RFunct.WriteDWordValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "EstimatedSize", Math.Round(CalculateDirectorySize(info, true) / 1024.0));
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "Displayname", Vars.vvscaption);
                // FileInfo is only used to turn the joined path into an absolute FullName; the
                // file does not have to exist for this.
                FileInfo fi = new FileInfo(Vars.IxdeRopath.ToString() + @"\IxdeRoEL.ico");
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "DisplayIcon", fi.FullName);
                // The UnstLogPath value points at uninst.isu in the install folder.
                fi = new FileInfo(Vars.IxdeRopath.ToString() + @"\uninst.isu");
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "UnstLogPath", fi.FullName);
                // UninstallString points at the program's own executable, so the uninstall action
                // runs this program.
                fi = new FileInfo(Vars.IxdeRopath.ToString() + @"\PeldeNia.exe");
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "UninstallString", fi.FullName);
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "Publisher", "WelvaDex/IxdeRo");
                RFunct.WriteValue(Registry.LocalMachine, @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion, "DisplayVersion", Vars.DisplayVersion);
                // Today's local date as day-month-year with dashes. It is the default for both
                // dates below when the config file has none.
                DateTime currentDate = DateTime.Now;
                string toDay = currentDate.ToString("dd-MM-yyyy");
                // A fixed key under the 32-bit (wow6432node) view of the local machine's uninstall
                // keys, used below for the dates.
                string uninstallKey = @"Software\wow6432node\microsoft\windows\currentversion\uninstall\{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";
                // Only decides what goes to the log; the registry writes below are the same in
                // either case.
                if (isProgeCAD && Vars.Is64BitOperatingSystem)
                    Class.LogBL.WriteLog("progecad & x64");
                else
                    Class.LogBL.WriteLog(isProgeCAD.ToString() + " " + Vars.Is64BitOperatingSystem.ToString());

                // The config file must exist in the install folder. If it is missing, Load throws
                // and the outer catch skips every step after this one.
                XmlDocument configDoc = new XmlDocument();
                configDoc.Load(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".config");
                // Collects every add element anywhere in the document. The lookups below pick
                // entries by their key attribute.
                XmlNodeList addNodes = configDoc.GetElementsByTagName("add");
                // Keys are matched after ToLower, so Install and install both match, and the first
                // match wins. Every add element must have a key attribute, or the lambda throws
                // and the outer catch takes over.
                XmlNode installNode = addNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "install").FirstOrDefault();
                // Defaults to today's date passed through Vars.Encrypt. A value already in the
                // config replaces it and is used exactly as stored, without another Encrypt call.
                Vars.InstallDate = Vars.Encrypt(toDay);
                if (installNode != null)
                    Vars.InstallDate = installNode.Attributes["value"].Value;
                // Same rule for the use date: the config value wins, otherwise today's date
                // through Vars.Encrypt.
                XmlNode useNode = addNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "use").FirstOrDefault();
                Vars.UseDate = Vars.Encrypt(toDay);
                if (useNode != null)
                    Vars.UseDate = useNode.Attributes["value"].Value;

                // Both dates go to the current user's settings key, to the WriteValueUsers target
                // and to the fixed uninstall key, all with the same values.
                RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Vars.InstallDate);
                RFunct.WriteValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Use", Vars.UseDate);
                RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Install", Vars.InstallDate);
                RFunct.WriteValueUsers(Vars.HKEY_CURRENT_USER_SETTINGS, "Use", Vars.UseDate);
                RFunct.WriteValue(Registry.LocalMachine, uninstallKey, "Install", Vars.InstallDate);
                RFunct.WriteValue(Registry.LocalMachine, uninstallKey, "Use", Vars.UseDate);
                // Removes the value named Black from the settings key. DeleteKey returns false
                // when that value is absent, and the result is not checked here.
                DeleteKey("Black");
                DeleteKeyUsers("Black");

                // Runs after the dates are stored in the registry and before the config file is
                // saved.
                TranferLicBL.Serialise();

                // Sets the enewinstall entry to 0 only when it already exists; no new entry is
                // added when it is missing.
                XmlNode newInstallNode = addNodes.Cast<XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "enewinstall").FirstOrDefault();
                if (newInstallNode != null)
                    newInstallNode.Attributes["value"].Value = "0";
                // Saves back to the same path it was loaded from. This runs only if every registry
                // step above succeeded.
                configDoc.Save(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".config");

                // The returned flag is stored but not used.
                bool dmyRes = Copyfile.CopyValueFromRegistry();
            }
            catch (Exception ex)
            {
                // The failure is shown and the method returns normally, so callers cannot tell
                // whether registration finished.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
        }
        /// <summary>
        /// Deletes the value named KeyName from the current user's settings key; despite the name,
        /// the key itself is kept. CreateSubKey opens the key with write access, or creates it
        /// first if it does not exist. The method returns true when the key is null or the value
        /// was removed. It returns false on any exception, including when the value does not exist,
        /// since RegistryKey.DeleteValue(string) throws ArgumentException in that case.
        /// </summary>
        public bool DeleteKey(string KeyName)
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser;
                RegistryKey sk1 = rk.CreateSubKey(Vars.HKEY_CURRENT_USER_SETTINGS);
                if (sk1 == null)
                    return true;
                // A second call with the same name ends in the catch and returns false, because
                // the value is already gone.
                sk1.DeleteValue(KeyName);
                return true;
            }
            catch (Exception)
            {
                return false;


            }


        }

    }
}
