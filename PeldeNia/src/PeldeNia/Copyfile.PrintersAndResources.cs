/*
 * Installer helpers on a partial Copyfile class: two printer checks over the installed printer
 * list, and a family of methods that unpack embedded assembly resources to disk. Each unpack
 * method builds a FileInfo for the target, creates the folder in most variants, deletes any old
 * file, then copies the manifest resource stream into a new file in 4096-byte chunks. The variants
 * differ mainly in the resource name prefix, in whether desPath is a folder or a full file path,
 * and in their messages. They share the static Vars state: Vars.Mode decides whether a locked file
 * ends the process, and Vars.syvetiaVersion captions the boxes. Failures are shown in message
 * boxes rather than returned; the only other signal left for callers is readRes clearing
 * Vars.UnInstallResult.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Reflection;
using PeldeNia.Class;
using System.Windows;
using System.Windows.Forms;

namespace PeldeNia
{
    public partial class Copyfile
    {
        /// <summary>
        /// Returns true only when a printer with exactly the PDF writer name exists, its paper list
        /// has 23 entries, and one entry's name begins with "iso-a1". It returns false when that
        /// printer is absent, when the count differs, or when no entry matches, so a true from
        /// IsIxdeRoPDFPrinterInstalled does not imply true here.
        /// </summary>
        public bool GetPrinterNamesAndPaperSize()
        {
            // Stays false unless the paper loop of the matching printer sets it, so with no
            // printers installed the method returns false.
            bool ret = false;
            // One PrintDocument is reused for every printer; its PrinterSettings are pointed at
            // each name in turn instead of a new object being made per pass.
            PrintDocument prnDoc = new PrintDocument();
            // gets the names of all the installed printer in the PC.
            foreach (String prnName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                // Assigning PrinterName makes PaperSizes below describe this printer, so the
                // assignment has to come before the count and paper checks.
                prnDoc.PrinterSettings.PrinterName = prnName;
                // Exact match after lowercasing, so a renamed copy such as one with a suffix is
                // skipped here, while IsIxdeRoPDFPrinterInstalled would still accept it.
                if (prnDoc.PrinterSettings.PrinterName.ToLower() != "ixdero pdf writer")
                    continue;

                // This check runs before the paper loop and leaves the whole method, so a printer
                // listing 22 or 24 sizes gives false even if an A1 entry is among them.
                if (prnDoc.PrinterSettings.PaperSizes.Count != 23)
                    return false;

                //Get available paper sizes.
                foreach (PaperSize ps in prnDoc.PrinterSettings.PaperSizes)
                {
                    // ret is only ever set to true and never reset, so a single matching entry
                    // anywhere in the list is enough; later entries do not change the result.
                    if (ps.PaperName.ToLower().StartsWith("iso-a1"))
                        ret = true;
                }
            }
            // Reached once every installed printer has been visited; true only after the named
            // printer passed both the count check and the paper name check.
            return ret;
        }

        /// <summary>
        /// Looser test than GetPrinterNamesAndPaperSize: any installed printer whose lowercased
        /// name contains the PDF writer name counts, so extra text before or after it still
        /// matches.
        /// </summary>
        private bool IsIxdeRoPDFPrinterInstalled()
        {

            // gets the names of all the installed printer in the PC.
            foreach (String prnName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                // Returns at the first match, so the rest of the printer list is not read.
                if (prnName.ToLower().Contains("ixdero pdf writer"))
                    return true;
            }
            // Also the result when no printers are installed, because the loop body never runs.
            return false;
        }

        /// <summary>
        /// Unpacks the embedded resource "PeldeNia.Brand." + fileName to desPath\fileName. desPath
        /// is a folder here, unlike the readResDest variants where it is the full file path.
        /// </summary>
        private void readRes(string fileName, string desPath, Assembly curAssembly)
        {
            // The path is joined with a backslash; for example desPath C:\Tools and fileName a.dwg
            // give C:\Tools\a.dwg.
            FileInfo fi = new FileInfo(desPath + "\\" + fileName);
            // Creating the folder first lets OpenWrite below create the file when the target
            // folder does not exist yet.
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // Logged before any file work, so the log shows the call even when one of the early
            // returns below follows.
            LogBL.WriteLog("readRes(string fileName, string desPath, Assembly curAssembly) ");
            // An existing file is removed first because FileInfo.OpenWrite does not truncate;
            // writing a shorter resource over a longer old file would otherwise leave its trailing
            // bytes in place.
            if (fi.Exists)
            {
                try
                {
                    // Deleting is where a locked or protected target first fails; each kind of
                    // failure is handled separately below.
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // In Repair mode a locked file ends the installer at once; in any other mode a
                    // message is shown and the method returns, leaving the old file and copying
                    // nothing.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        // MessageBox is named in full because both System.Windows and
                        // System.Windows.Forms are imported and each has a MessageBox type, so the
                        // short name would be ambiguous.
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                        // Environment.Exit does not return, so no code after it runs, neither in
                        // this method nor in the caller.
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Outside repair the failure is reported as missing rights, with the
                        // exception text appended.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        // Returning here skips both the copy and the closing log entry.
                        return;
                    }

                }
                catch (System.UnauthorizedAccessException)
                {
                    // Access denied on delete is reported as a file still held open by a program;
                    // this catch must stay above the general Exception catch, because C# rejects a
                    // specific catch placed after a more general one.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        // In repair the message names Vars.ProductToRepair; the non-repair message
                        // below names a generic CAD program instead.
                        System.Windows.MessageBox.Show("Innan avinstallation av " + Vars.vvscaption + " kan utföras måste " + Vars.ProductToRepair + " stängas.");
                        // Because the method returns void, clearing Vars.UnInstallResult is the
                        // only failure signal it leaves for other code, and only this catch sets
                        // it.
                        Vars.UnInstallResult = false;
                        return;
                    }
                    // Same outcome as the repair branch: UnInstallResult is cleared and no copy
                    // happens, only the wording differs.
                    System.Windows.MessageBox.Show("Innan avinstallation av " + Vars.vvscaption + " kan utföras måste \"CAD program\" stängas.");
                    Vars.UnInstallResult = false;
                    return;
                }
                catch (Exception ex)
                {
                    // Any other delete failure is shown with its message and the copy is skipped.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            // Declared outside the try so that the catch can still close a stream that was already
            // opened when a later step failed.
            FileStream devFile = null;
            try
            {
                // The old file was deleted above, so OpenWrite creates a new empty file here.
                devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.Brand." + fileName);
                // Fallback for .dwg names only: when the Brand resource is missing,
                // GetManifestResourceStream returns null and a second name is tried, so a.dwg
                // falls back to Vars.setupname + ".ELDWG.a.dwg".
                if (fileName.ToLower().EndsWith(".dwg") && theStream == null)
                {
                    // If this lookup also returns null, the Read call below throws and the catch
                    // reports it, leaving the empty file created by OpenWrite on disk.
                    theStream = curAssembly.GetManifestResourceStream(Vars.setupname + ".ELDWG." + fileName);
                }

                // >>>> Create a buffer and read the data from the stream.
                // >>>> Write the data to the output file stream and flush.
                byte[] bytBLOB = new byte[4096];
                // Holds the byte count of the last Read, which may be smaller than the 4096
                // requested.
                int intChunk;
                // Copies until Read returns 0; a 10000-byte resource is read as 4096, 4096 and
                // 1808 bytes, then the fourth read returns 0 and ends the loop.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {
                    // Writes only intChunk bytes, so leftover bytes from an earlier, fuller read
                    // of the buffer are never copied.
                    devFile.Write(bytBLOB, 0, intChunk);
                }
                // Closing the output stream flushes the written bytes to disk; the resource stream
                // is closed right after.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // The null-conditional close covers a failure in OpenWrite itself, when devFile
                // has not been assigned yet.
                devFile?.Close();
                // After this message the method returns, so the closing log entry is not written.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // Reached only after a complete copy, so this entry in the log marks success.
            Class.LogBL.WriteLog("readRes(string fileName, string desPath, Assembly curAssembly) ends here ");
        }

        /// <summary>
        /// Copies a resource whose full manifest name is fileName itself, with no prefix added, to
        /// desPath\fileName, so fileName must be the complete manifest name and also becomes the
        /// name on disk. Unlike readRes it has no .dwg fallback, no separate access-denied handler
        /// and writes no log entries.
        /// </summary>
        private void readResVVS(string fileName, string desPath, Assembly curAssembly)
        {
            // For example desPath C:\Data and fileName x.dat give C:\Data\x.dat, and the resource
            // is looked up under the same x.dat.
            FileInfo fi = new FileInfo(desPath + "\\" + fileName);
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // The old file is deleted before writing for the same reason as in readRes: OpenWrite
            // does not truncate an existing file.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Here access denied falls through to the general catch below, so this method
                    // never changes Vars.UnInstallResult.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                        // Ends the process during repair, so no later step runs.
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        // Outside repair the copy is skipped and the existing file stays as it
                        // was.
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any other deletion error, access denied included, shows the rights message
                    // and skips the copy.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // devFile is scoped to this try block; the catch below only shows a message and
                // does not touch the stream.
                FileStream devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream(fileName);

                // >>>> Create a buffer and read the data from the stream.

                // >>>> Write the data to the output file stream and flush.


                byte[] bytBLOB = new byte[4096];

                // Number of bytes the last Read delivered, at most 4096.
                int intChunk;

                // Same chunked copy as in readRes; a null stream from an unknown name makes Read
                // throw, and that lands in the catch.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {

                    // Only the bytes actually read are written out.
                    devFile.Write(bytBLOB, 0, intChunk);

                }

                // The output stream is closed first, then the resource stream.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // The message box is the only report here; the caller gets neither a return value
                // nor a flag.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Here desPath is the full target file path and fileName is only the name of the resource
        /// under "PeldeNia.Class.", so the written file may have a different name from the resource.
        /// </summary>
        public void readResDest(string fileName, string desPath, Assembly curAssembly)
        {
            // desPath is taken as the full file path, so the name on disk comes from desPath and
            // the resource name from fileName; fileName a.cfg with desPath C:\App\b.cfg reads
            // PeldeNia.Class.a.cfg into b.cfg.
            FileInfo fi = new FileInfo(desPath);
            // The folder part of desPath is created when missing so that OpenWrite can create the
            // file.
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // An existing target is removed so that the new content is not mixed with bytes of the
            // old file.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // A locked target in Repair mode ends the process; in other modes the method
                    // returns before copying.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Access denied and all other delete errors end up here and skip the copy.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // Reached only when the old file was removed or did not exist.
                FileStream devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.Class." + fileName);

                // >>>> Create a buffer and read the data from the stream.

                // >>>> Write the data to the output file stream and flush.


                byte[] bytBLOB = new byte[4096];

                int intChunk;

                // Chunk loop as in readRes: 4096 bytes per read until Read returns 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {

                    devFile.Write(bytBLOB, 0, intChunk);

                }

                // Closing flushes the file; the resource stream is closed after it.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // Unlike the other copy helpers in this class this method is public, and like them
                // it reports failure only through the message box.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Unpacks a resource under "PeldeNia.icad2017." to the full file path desPath. The other
        /// readResDesticad methods below follow the same steps and differ only in the resource
        /// prefix.
        /// </summary>
        private void readResDesticad2017(string fileName, string desPath, Assembly curAssembly)
        {
            // The parent folder of the full path desPath is created on demand, so a new subfolder
            // can be given directly in the path.
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // Deleting first keeps OpenWrite from leaving bytes of a longer old file behind.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // In Repair mode a locked file is reported through the WinForms MessageBox,
                    // with the target's full path, and then the process exits.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        // fi.FullName tells the user which file is still open.
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // The messages in these icad and ifcxbim variants append ex.StackTrace to
                        // ex.Message, unlike readRes and the copy methods further down.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any other delete failure skips the copy with the same message.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // The file is new at this point, so OpenWrite starts it empty.
                FileStream devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2017." + fileName);

                // >>>> Create a buffer and read the data from the stream.

                // >>>> Write the data to the output file stream and flush.

                byte[] bytBLOB = new byte[4096];

                // Bytes delivered by the last Read.
                int intChunk;

                // Copies in 4096-byte chunks; a resource of exactly 8192 bytes takes two full
                // reads, and the third read returns 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {

                    // Only intChunk bytes are written from the shared buffer.
                    devFile.Write(bytBLOB, 0, intChunk);

                }
                // Output is closed and flushed before the resource stream is released.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // A missing resource name surfaces here, as the exception thrown when Read is
                // called on the null stream.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Same flow as readResDesticad2017, with resources under "PeldeNia.icad2018.".
        /// </summary>
        private void readResDesticad2018(string fileName, string desPath, Assembly curAssembly)
        {
            // fileName a.txt with desPath C:\Out\a.txt reads PeldeNia.icad2018.a.txt into that
            // file.
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // An existing target is deleted before writing.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Repair mode ends the process when the file is locked; other modes return
                    // without copying.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Outside repair the rights message includes the stack trace.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Other deletion errors also skip the copy.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // Created fresh because any old file was deleted above.
                FileStream devFile = fi.OpenWrite();
                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2018." + fileName);
                // >>>> Create a buffer and read the data from the stream.
                // >>>> Write the data to the output file stream and flush.
                byte[] bytBLOB = new byte[4096];
                // Holds each read's byte count, up to 4096.
                int intChunk;
                // The loop ends when Read returns 0 at the end of the resource.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {
                    devFile.Write(bytBLOB, 0, intChunk);
                }
                // Closing the file flushes what was written.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // Failures in opening, reading or writing are all reported here, and the method
                // then returns normally.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        /// <summary>
        /// Same flow as readResDesticad2017, with resources under "PeldeNia.icad2019.".
        /// </summary>
        private void readResDesticad2019(string fileName, string desPath, Assembly curAssembly)
        {
            // Resources are read from the PeldeNia.icad2019. prefix, while the target folder comes
            // from desPath.
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // Removing the old file keeps OpenWrite from leaving any stale tail bytes.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // A locked file in Repair mode shows its full path and ends the installer.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Outside repair the copy is abandoned after the message.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Access denied is also handled here, with the same message.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // OpenWrite creates the target, since no file remains at desPath.
                FileStream devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2019." + fileName);

                // >>>> Create a buffer and read the data from the stream.

                // >>>> Write the data to the output file stream and flush.


                byte[] bytBLOB = new byte[4096];

                // Count of bytes returned by the latest read.
                int intChunk;

                // 4096-byte chunks; a 5000-byte resource is copied as 4096 plus 904 bytes.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {

                    // Only the filled part of the buffer is written.
                    devFile.Write(bytBLOB, 0, intChunk);

                }

                // The output is closed before the input stream.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // The message is the only trace of a failed copy.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        /// <summary>
        /// Same flow as readResDesticad2017, with resources under "PeldeNia.icad2020.".
        /// </summary>
        private void readResDesticad2020(string fileName, string desPath, Assembly curAssembly)
        {
            // desPath names the file itself, and any missing folder on that path is created first.
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // An existing file must go before the copy, because OpenWrite would keep its trailing
            // bytes.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Repair mode treats a locked file as fatal and exits.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Other modes show the message and return, leaving the old file.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any remaining delete failure ends the method without copying.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // Opened only after the delete step succeeded or found no file.
                FileStream devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2020." + fileName);

                // >>>> Create a buffer and read the data from the stream.

                // >>>> Write the data to the output file stream and flush.


                byte[] bytBLOB = new byte[4096];

                // Byte count of the current chunk.
                int intChunk;

                // Repeats until the whole resource has been copied and Read returns 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {

                    // Writes exactly the bytes read in this pass.
                    devFile.Write(bytBLOB, 0, intChunk);

                }

                // Closing flushes the file to disk.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown with stack trace; nothing is returned to the caller.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        /// <summary>
        /// Same flow as readResDesticad2017, with resources under "PeldeNia.icad2022.".
        /// </summary>
        private void readResDesticad2022(string fileName, string desPath, Assembly curAssembly)
        {
            // fileName a.txt reads the resource PeldeNia.icad2022.a.txt; desPath decides where and
            // under what name it is written.
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // Old content is removed so that it cannot remain after a shorter new file.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // In Repair mode a file in use ends the process after its path is shown.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Otherwise the method returns and the copy does not happen.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Other deletion errors likewise skip the copy.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // The target is created new here.
                FileStream devFile = fi.OpenWrite();
                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2022." + fileName);
                // >>>> Create a buffer and read the data from the stream.
                // >>>> Write the data to the output file stream and flush.
                byte[] bytBLOB = new byte[4096];
                // Bytes read in the latest pass.
                int intChunk;
                // Copies in 4096-byte chunks until Read returns 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {
                    // Writes only the bytes just read.
                    devFile.Write(bytBLOB, 0, intChunk);
                }
                // Closing the file stream flushes it.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // Reports any open, read or write failure.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        /// <summary>
        /// Same flow as readResDesticad2017, with resources under "PeldeNia.icad2024.".
        /// </summary>
        private void readResDesticad2024(string fileName, string desPath, Assembly curAssembly)
        {
            // Any missing folders on the full path desPath are created before the file is touched.
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // The existing file is deleted so that the copy starts from an empty file.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Repair mode exits when the target is locked.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Outside repair the message is shown and the copy is skipped.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any other delete error also returns early.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // No file exists at desPath now, so OpenWrite creates one.
                FileStream devFile = fi.OpenWrite();
                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2024." + fileName);
                // >>>> Create a buffer and read the data from the stream.
                // >>>> Write the data to the output file stream and flush.
                byte[] bytBLOB = new byte[4096];
                // Size of the chunk just read.
                int intChunk;
                // A 4096-byte resource takes one full read; the second read returns 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {
                    // Only the bytes read are written.
                    devFile.Write(bytBLOB, 0, intChunk);
                }
                // The output is closed first so its content reaches the disk.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // A wrong resource name shows up here as the exception from reading a null stream.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        /// <summary>
        /// Same flow as readResDesticad2017, with resources under "PeldeNia.icad2021.".
        /// </summary>
        private void readResDesticad2021(string fileName, string desPath, Assembly curAssembly)
        {
            // Same path rule as the other icad variants: desPath is the full target file path.
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // Deleting first avoids old bytes surviving past the end of the new content.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // A locked file during repair is shown by full path, then the process exits.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Other modes return after the message, leaving the old file.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Remaining delete errors skip the copy as well.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // Opens a new file for the resource content.
                FileStream devFile = fi.OpenWrite();
                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.icad2021." + fileName);
                // >>>> Create a buffer and read the data from the stream.
                // >>>> Write the data to the output file stream and flush.
                byte[] bytBLOB = new byte[4096];
                // Bytes from the last read, 0 at the end of the stream.
                int intChunk;
                // Reads and writes in 4096-byte steps.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {
                    // Writes the filled part of the buffer.
                    devFile.Write(bytBLOB, 0, intChunk);
                }
                // Closing flushes the output.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // Any copy failure is reported here, stack trace included.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Same flow as readResDesticad2017, with resources under "PeldeNia.ifcxbim.".
        /// </summary>
        private void readResDestifcxbim(string fileName, string desPath, Assembly curAssembly)
        {
            // fileName a.txt reads PeldeNia.ifcxbim.a.txt; the target folder is created when
            // missing.
            FileInfo fi = new FileInfo(desPath);
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            // The old file is removed before writing.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Repair mode ends the process on a locked file; the message names the file.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.Forms.MessageBox.Show("Innan avinstallation av IxdeRo EL måste öppna filer stängas. " + fi.FullName);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Outside repair the method stops after the message.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Other delete errors stop the method too.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // The file is created fresh for the copy.
                FileStream devFile = fi.OpenWrite();
                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.ifcxbim." + fileName);
                // >>>> Create a buffer and read the data from the stream.
                // >>>> Write the data to the output file stream and flush.
                byte[] bytBLOB = new byte[4096];
                // Bytes returned by the current read.
                int intChunk;
                // The loop stops when Read returns 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {
                    // Writes exactly intChunk bytes.
                    devFile.Write(bytBLOB, 0, intChunk);
                }
                // Closing the output flushes the copied content.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // Reports the failure with its stack trace; the method then returns normally.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message + " " + ex.StackTrace, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Copies a resource under "PeldeNia.DHacad." to the full file path desPath. This method
        /// does not create the parent folder, so the folder must already exist before it is called.
        /// </summary>
        private void copyDHFiles(string fileName, string desPath, Assembly curAssembly)
        {
            // When the folder of desPath is missing, OpenWrite below throws
            // DirectoryNotFoundException, which the final catch reports as the rights message.
            FileInfo fi = new FileInfo(desPath);
            // The old file is deleted first because OpenWrite does not truncate.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // A locked file in Repair mode ends the process through Environment.Exit.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Other modes show the rights message and return, leaving the old file and
                        // copying nothing.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Access denied and all other delete errors are reported the same way.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // Creates the target file, since any old one was deleted.
                FileStream devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.DHacad." + fileName);

                // >>>> Create a buffer and read the data from the stream.

                // >>>> Write the data to the output file stream and flush.


                byte[] bytBLOB = new byte[4096];

                // Number of bytes the last read delivered.
                int intChunk;

                // Copies in 4096-byte chunks; 4097 bytes take a full read, a 1-byte read, then a
                // read returning 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {

                    // Only the bytes actually read are written.
                    devFile.Write(bytBLOB, 0, intChunk);

                }

                // The output stream is closed and flushed first.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // These messages carry only ex.Message, without the stack trace shown by the icad
                // variants.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Copies a PDF printer file from "PeldeNia.IxdeRoPDFWriter." to the full path desPath;
        /// the target folder must already exist because it is not created here.
        /// </summary>
        private void copyCUSTPDFW(string fileName, string desPath, Assembly curAssembly)
        {
            // desPath is the complete target path, for example fileName a.inf and desPath
            // C:\Drv\a.inf.
            FileInfo fi = new FileInfo(desPath);
            // An existing target is removed so the copied file holds only the resource bytes.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // During repair a locked file ends the process.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Otherwise the copy is skipped after the message.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Other delete errors return early as well.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // OpenWrite creates the now-missing target file.
                FileStream devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.IxdeRoPDFWriter." + fileName);

                // >>>> Create a buffer and read the data from the stream.

                // >>>> Write the data to the output file stream and flush.


                byte[] bytBLOB = new byte[4096];

                // Byte count of the latest chunk.
                int intChunk;

                // Reads until the resource stream reports its end with 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {

                    // Writes the bytes read in this pass.
                    devFile.Write(bytBLOB, 0, intChunk);

                }

                // Closing flushes the target file.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // A missing folder or resource name is reported here as well.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Same as copyCUSTPDFW, but reads resources under "PeldeNia.IxdeRoPDFWriter.Driver.".
        /// </summary>
        private void copyCUSTPDFW1(string fileName, string desPath, Assembly curAssembly)
        {
            // Here too the folder of desPath must already exist; it is not created before
            // OpenWrite.
            FileInfo fi = new FileInfo(desPath);
            // The existing file is deleted before the copy.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Repair mode exits the process when the file is in use.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // In other modes the method returns and the old file stays.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any other delete failure returns early.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // Creates the target file fresh.
                FileStream devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.IxdeRoPDFWriter.Driver." + fileName);

                // >>>> Create a buffer and read the data from the stream.

                // >>>> Write the data to the output file stream and flush.


                byte[] bytBLOB = new byte[4096];

                // Holds the size of each chunk, up to 4096 bytes.
                int intChunk;

                // Copies until Read returns 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {

                    // Writes only the bytes just read.
                    devFile.Write(bytBLOB, 0, intChunk);

                }

                // Closes the output before the resource stream.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // Any error during the copy ends with this message.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Same as copyCUSTPDFW, but reads resources under "PeldeNia.IxdeRoPDFWriter.Driver.X64.",
        /// which keeps the X64 driver files apart from those read by copyCUSTPDFW1.
        /// </summary>
        private void copyCUSTPDFW2(string fileName, string desPath, Assembly curAssembly)
        {
            // Same full-path rule as copyCUSTPDFW: the name on disk comes from desPath, and the
            // folder is not created here.
            FileInfo fi = new FileInfo(desPath);
            // Old content is deleted first so that a shorter new file has no trailing bytes.
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (System.IO.IOException ex)
                {
                    // Repair mode exits when the target is locked.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // Other modes skip the copy after the message.
                        System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Every other delete error also skips the copy.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            try
            {
                // The target is created new because the delete step removed any old file.
                FileStream devFile = fi.OpenWrite();

                // >>>> Get the data stream for the resource
                System.IO.Stream theStream = curAssembly.GetManifestResourceStream("PeldeNia.IxdeRoPDFWriter.Driver.X64." + fileName);

                // >>>> Create a buffer and read the data from the stream.

                // >>>> Write the data to the output file stream and flush.


                byte[] bytBLOB = new byte[4096];

                // Count of bytes from the last read.
                int intChunk;

                // A 12288-byte resource takes three full reads, and the fourth read returns 0.
                while ((intChunk = theStream.Read(bytBLOB, 0, 4096)) > 0)
                {

                    // Writes exactly the bytes read.
                    devFile.Write(bytBLOB, 0, intChunk);

                }

                // Closing flushes the copied bytes to disk.
                devFile.Close();
                theStream.Close();
            }
            catch (Exception ex)
            {
                // Failures are only shown to the user, so the caller cannot tell whether the file
                // was written.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.syvetiaVersion, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
    }
}
