/*
 * Copies files embedded in an assembly out to disk, with one private method per resource-name
 * prefix and the same body in each. A method takes a file name, a full destination file path and
 * the assembly that holds the resources. It makes sure the target folder exists, deletes any file
 * already at that path, then streams the resource into a new file in 4096-byte chunks. A failed
 * delete is shown in a WPF message box and then either ends the process (an IOException in repair
 * mode) or returns without copying. Errors during the copy show the rights message and are
 * swallowed. The methods share nothing but the values they read from Vars.
 */
using System;
using System.IO;
using WinForms = System.Windows.Forms;

namespace PeldeNia
{
    public partial class Copyfile
    {
        /// <summary>
        /// Writes the embedded resource "PeldeNia.zwcad." + fileName to the full file path desPath
        /// and replaces any file already there. The readResDest methods below repeat this body and
        /// differ only in the resource prefix, so a change to the replace-or-warn rules has to be
        /// made in each of them. Nothing is returned, so the caller cannot tell a skipped file from
        /// a written one.
        /// </summary>
        private void readResDestZW(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            // desPath is taken as a full file path, not a folder, and dLog.Directory is its
            // parent, so "C:\a\b\x.dll" gives the folder "C:\a\b". A relative desPath resolves
            // against the process's current directory.
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            // Create builds every missing folder in the chain at once, so for "C:\a\b\x.dll" with
            // neither a nor b present, both are made. This step sits outside any try, so a failure
            // to create the folder reaches the caller as an exception and not as a message box.
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            // The old file is removed rather than overwritten because OpenWrite below does not
            // shorten an existing file. Writing a 3,000-byte resource over a 5,000-byte file would
            // leave the last 2,000 old bytes in place.
            if (dLog.Exists)
            {
                try
                {
                    // Delete throws IOException for a file that another process has open. It
                    // throws UnauthorizedAccessException for a read-only file or missing rights,
                    // and that type is not an IOException, so it lands in the second catch.
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // Repair mode is the only case in which a failed delete stops the whole
                    // process; in any other mode the same failure only warns.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        // Environment.Exit does not return, and that is what keeps control from
                        // falling out of this catch into the copy below. Without it, the copy
                        // would run against the file that could not be deleted. Exit code 0 is
                        // passed, so a parent process sees the same code as for a normal end.
                        Environment.Exit(0);
                    }
                    else
                    {
                        // The exception's own message is appended after the rights text, so the
                        // user sees the system's reason and not only the fixed wording.
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        // Returning here skips the copy and leaves the old file as it was. Without
                        // the return, OpenWrite would open the undeleted file and write over its
                        // start without shortening it.
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    // This catch also takes UnauthorizedAccessException from a read-only or
                    // protected file. It warns in every mode, repair included, and returns without
                    // copying.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                // The target was deleted above or never existed, so OpenWrite creates a new, empty
                // file here.
                System.IO.FileStream outFile = dLog.OpenWrite();
                // The name must match the embedded manifest name exactly, case included. For
                // example, fileName "x.dll" looks up "PeldeNia.zwcad.x.dll". A name with no match
                // makes GetManifestResourceStream return null, and the Read below then throws into
                // the catch, which shows the same rights message.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.zwcad." + fileName);
                // The fixed 4096-byte buffer keeps memory use the same whatever the size of the
                // resource.
                byte[] buffer = new byte[4096];
                int bytesRead;
                // Read returns how many bytes it filled, at most 4096, and returns 0 only at the
                // end of the stream. A 10,000-byte resource reads 4096, 4096 and 1808, then 0,
                // which ends the loop.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    // Writing bytesRead bytes, not buffer.Length, matters for the last chunk. In
                    // the 10,000-byte case it writes 1808 bytes; writing 4096 would append 2288
                    // stale bytes left over from the previous read.
                    outFile.Write(buffer, 0, bytesRead);
                }

                // Closing the FileStream flushes the bytes it still holds in its own buffer, so
                // the file on disk is complete only after this call.
                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // Any failure while opening, reading, writing or closing ends here, a full disk
                // included, and each one shows the rights text. The method then returns normally,
                // so the caller carries on with whatever it does next.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
              
        }


        /// <summary>
        /// Same replace-or-warn copy as readResDestZW, reading resources under "PeldeNia.bcad.".
        /// </summary>
        private void readResDestBCAD(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            // As in every copy method here, desPath names the file itself, and only its parent
            // folder is created.
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            // When no file is at desPath, the delete block is skipped and the copy starts at once,
            // so a first install never reaches the mode check.
            if (dLog.Exists)
            {
                try
                {
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // Vars.Mode is read only when the delete fails. The same locked file therefore
                    // ends the process in repair mode and is merely skipped in any other mode.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    // IOException has to be caught before Exception, since C# rejects a general
                    // handler placed ahead of a narrower one. This handler then takes every other
                    // failure of Delete, such as UnauthorizedAccessException.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                // OpenWrite asks for write access only and creates the file when it is missing,
                // which after the delete above is the normal case.
                System.IO.FileStream outFile = dLog.OpenWrite();
                // fileName is appended after the prefix's trailing dot. For example, "x.dll"
                // resolves to "PeldeNia.bcad.x.dll". The lookup is case-sensitive.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.bcad." + fileName);
                // The buffer is reused for every Read, so bytes past bytesRead are leftovers from
                // the previous chunk and must not be written.
                byte[] buffer = new byte[4096];
                int bytesRead;
                // An empty resource returns 0 on the very first Read, the loop body never runs,
                // and the result is a 0-byte file.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // The error is shown and swallowed, so the method ends the same way whether or not
                // the file was written.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }


        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.bcadV17.". A locked target
        /// stops the setup only in repair mode.
        /// </summary>
        private void readResDestBCADV17(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            // dLog is the only handle on the target: its Directory, Exists, Delete and OpenWrite
            // all act on the same desPath.
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    // A file held open by another process makes Delete throw IOException, which is
                    // the case the repair-mode branch below handles.
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        // MessageBox.Show blocks until the user presses OK, so the process ends
                        // only after the box is closed, and no later file is written in this run.
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        // The caller is not told about the skip, so the previous contents of
                        // desPath stay on disk and the run carries on.
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // This prefix is "PeldeNia.bcadV17." with a capital V, unlike the lower-case
                // "bcadv" prefixes of the later methods. The manifest lookup is case-sensitive, so
                // the embedded names must carry the same capital.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.bcadV17." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // Read may return fewer bytes than asked before the end is reached. The loop copes
                // by writing whatever count came back and reading again until 0.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }


        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.bcadv18.". An existing
        /// target is deleted first so that no old bytes remain past the new end.
        /// </summary>
        private void readResDestBCADV18(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            // dLog.Directory comes from desPath alone, so for "D:\p\q.dll" the folder is "D:\p"
            // whatever the current directory is.
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            // Exists is false for a path that names a folder rather than a file. Such a path skips
            // the delete, fails later at OpenWrite, and lands in the last catch.
            if (dLog.Exists)
            {
                try
                {
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // This branch, an IOException while in repair mode, is the only one that stops
                    // the process; every other failure in the method lets the caller continue.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        // Without this return, control would fall through to OpenWrite on the file
                        // that could not be deleted.
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // fileName "x.dll" resolves to "PeldeNia.bcadv18.x.dll". Here the v is lower case,
                // unlike the bcadV17 prefix.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.bcadv18." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                // The output stream is closed first so that its buffered bytes reach the file; the
                // resource stream is released after it.
                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // A write that fails partway, for example on a full disk, also ends here, and
                // whatever was already written stays at desPath.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }


        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.bcadv19.". Only an
        /// IOException on delete in repair mode ends the process.
        /// </summary>
        private void readResDestBCADV19(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            // A failure to create the folder is not caught in this method, so it reaches the
            // caller as an exception.
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    // A missing file never reaches this call, because the Exists check above
                    // guards it.
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        // Every box in this method uses Vars.vvsdirektVersion as its caption. The
                        // Stop icon sets this repair failure apart from the Asterisk icon of the
                        // other messages.
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        Environment.Exit(0);
                    }
                    else
                    {
                        // This shows the same rights text as for a read-only file, although an
                        // IOException here can come from a file in use or another I/O error, not
                        // only from rights.
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // fileName "x.dll" resolves to "PeldeNia.bcadv19.x.dll". A missing resource ends in
                // the catch below with the rights message.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.bcadv19." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // A 5,000-byte resource reads 4096 bytes, then 904, then 0, giving two writes and
                // a file of exactly 5,000 bytes.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // After this message the method returns as if it had succeeded; the caller gets no
                // return value or exception to tell the two apart.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }


        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.bcadv20.". The target
        /// folder is created when missing.
        /// </summary>
        private void readResDestBCADV20(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    // The delete is attempted only because Exists was true a moment earlier, so it
                    // works on a file that was seen to be present.
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // Both modes give the same result for every failure except this IOException,
                    // which alone ends the process in repair mode.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    // A failure other than IOException gives the same outcome as the non-repair
                    // IOException branch: a warning and a return.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                // If the target could not be deleted, the method has already returned, so
                // OpenWrite runs only on a path with no old file.
                System.IO.FileStream outFile = dLog.OpenWrite();
                // "PeldeNia.bcadv20." plus fileName "x.dll" gives "PeldeNia.bcadv20.x.dll".
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.bcadv20." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // The count 4096 has to stay within the buffer length: with a count larger than
                // the buffer, Read would throw an ArgumentException.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // Shown with the Asterisk icon, like the delete warnings, so the box alone does
                // not tell a copy failure from a delete failure.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.bcadv21.". A failed delete
        /// outside repair mode leaves the old file in place and returns.
        /// </summary>
        private void readResDestBCADV21(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            // On a first run no file exists, neither catch below can fire, and the mode makes no
            // difference.
            if (dLog.Exists)
            {
                try
                {
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // The mode check sits only inside the IOException handler, so in repair mode a
                    // read-only target still gets just the warning from the next catch.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        // The process ends inside the catch, so no statement after this method's
                        // call site runs.
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                // The stream from OpenWrite starts at position 0, so the copy writes from the
                // start of the new file.
                System.IO.FileStream outFile = dLog.OpenWrite();
                // fileName "x.dll" resolves to "PeldeNia.bcadv21.x.dll". The lookup is
                // case-sensitive.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.bcadv21." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // A 12,288-byte resource fills the buffer exactly three times; the fourth Read
                // returns 0, and the loop stops without an extra Write.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // Swallowing the error here keeps one failed file from aborting the remaining
                // copies the caller makes.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.bcadv22.".
        /// </summary>
        private void readResDestBCADV22(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            // The folder is made before the file check, so a path under a folder that is not yet
            // present can still be written.
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // Only the delete step looks at the mode; the copy step below reports its
                    // failures the same way in every mode.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    // A protected target ends here in repair mode too, so a repair can finish with
                    // such a file left at its old contents.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // "PeldeNia.bcadv22." plus "x.dll" gives "PeldeNia.bcadv22.x.dll"; the name must
                // match the embedded resource exactly.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.bcadv22." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // Each pass moves at most 4096 bytes, so a 9,000-byte resource takes three writes:
                // 4096, 4096 and 808.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // The exception text is appended to the rights message, which is the only trace of
                // this failure the method leaves.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.bcadv23.". In repair mode a
        /// locked target ends the process with exit code 0.
        /// </summary>
        private void readResDestBCADV23(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            // The delete-then-create order means that, between the two steps, desPath briefly
            // holds no file at all.
            if (dLog.Exists)
            {
                try
                {
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // In repair mode a single locked target ends the run.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    // Reached for delete failures that are not IOException; the method warns and
                    // returns in every mode.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                // The target is created fresh here, since any old file was removed above or never
                // existed.
                System.IO.FileStream outFile = dLog.OpenWrite();
                // fileName "x.dll" resolves to "PeldeNia.bcadv23.x.dll". The lookup is
                // case-sensitive.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.bcadv23." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // A 1-byte resource gives one Read of 1, one Write of 1 byte, then a Read of 0
                // that ends the loop.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // Control returns to the caller after OK is pressed, with no sign that the copy
                // failed.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }



        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.bcadv24.".
        /// </summary>
        private void readResDestBCADV24(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            // desPath must be a file path; its parent folder is the one created when missing.
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    // Delete is called only when Exists reported a file, so a path with no file
                    // skips straight to the copy.
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // A repair run treats a locked target as fatal, while other modes warn and
                    // skip it.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        // The old file is left untouched here, so the copy cannot write into an
                        // in-use file.
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // "PeldeNia.bcadv24." plus "x.dll" gives "PeldeNia.bcadv24.x.dll". The dot comes
                // from the prefix, so a fileName starting with a dot would give two dots in a row.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.bcadv24." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // Read returns 0 only at the end of the resource, so the loop runs until every
                // byte has been copied.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // Every copy failure ends here with the same rights text, whatever its real cause.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.acad2015.". An existing
        /// target is deleted before writing, so the result has the resource's exact length.
        /// </summary>
        private void readResDestAC2015(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            // The FileInfo is built once, and its folder, existence check, delete and open all
            // refer to this one path.
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // The mode check separates a repair run, which stops, from any other run,
                    // which only warns.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        // Exit(0) runs after the user closes the Stop box and ends the process
                        // without returning to the caller.
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                // After the delete above, OpenWrite starts a new, empty file, so the copy gives
                // the resource's bytes and nothing more.
                System.IO.FileStream outFile = dLog.OpenWrite();
                // fileName "x.dll" resolves to "PeldeNia.acad2015.x.dll". A missing resource ends
                // in the catch below with the rights message.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.acad2015." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // A 4,097-byte resource needs two writes, 4096 bytes and then 1 byte, before Read
                // returns 0.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                // The output is closed before the resource stream; only after this close are all
                // written bytes flushed to the file.
                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }


        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.acad2023.". A read-only
        /// target is only warned about, even in repair mode.
        /// </summary>
        private void readResDestAC2023(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    // A read-only file makes Delete throw UnauthorizedAccessException, which skips
                    // the IOException handler and reaches the second catch.
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        // The process ends here in repair mode, so a locked target is never left
                        // half-replaced by this method.
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // fileName "x.dll" resolves to "PeldeNia.acad2023.x.dll", and the lookup is
                // case-sensitive.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.acad2023." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // The loop stops on the first Read that returns 0, so an empty resource produces a
                // 0-byte file.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // The copy failure is reported and swallowed; the method returns normally.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }


        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.acad2017.".
        /// </summary>
        private void readResDestAC2017(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    // Delete throws IOException if the file is open elsewhere; the handler below
                    // decides by mode what happens next.
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        // Without this exit, control would leave the catch and go on to write into
                        // the file that could not be deleted.
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    // This catch covers rights and read-only failures and returns in every mode.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // fileName "x.dll" resolves to "PeldeNia.acad2017.x.dll". The lookup is
                // case-sensitive.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.acad2017." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                // Closing the output flushes its buffered bytes; until then the file on disk can
                // be shorter than the resource.
                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }


        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.acad2018.". Only an
        /// IOException on delete in repair mode stops the setup.
        /// </summary>
        private void readResDestAC2018(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            // desPath names the target file, and only its parent folder is created when missing.
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        // Exit code 0 is passed, so a process that started this one sees a normal
                        // end code even after a failed repair.
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        // The skip is silent to the caller; only the message box tells the user
                        // that this file kept its old contents.
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // "PeldeNia.acad2018." plus "x.dll" gives "PeldeNia.acad2018.x.dll"; a name with
                // no exact match leads to the rights message in the catch below.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.acad2018." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // Each write copies only the bytesRead bytes just read, so the file ends with the
                // resource's exact length.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }


        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.acad2019.".
        /// </summary>
        private void readResDestAC2019(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    // This runs only when a file was found at desPath, so a fresh install skips
                    // it.
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        // The process stops after the Stop box is closed, and nothing after this
                        // call runs.
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    // Delete failures other than IOException warn and return in every mode, repair
                    // included.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // fileName "x.dll" resolves to "PeldeNia.acad2019.x.dll". The lookup is
                // case-sensitive.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.acad2019." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // A 4,096-byte resource is read in one call, and the next Read returns 0.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // The rights text is shown for every copy failure, including a missing resource or
                // a full disk.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Same copy as readResDestZW, reading resources under "PeldeNia.acad2020.". A failed delete
        /// outside repair mode leaves the old file and returns.
        /// </summary>
        private void readResDestAC2020(string fileName, string desPath, System.Reflection.Assembly curAssembly)
        {
            System.IO.FileInfo dLog = new System.IO.FileInfo(desPath);
            if (!dLog.Directory.Exists)
                dLog.Directory.Create(); // If the directory already exists, this method does nothing. 
            if (dLog.Exists)
            {
                try
                {
                    dLog.Delete();
                }
                catch (System.IO.IOException errMsg)
                {
                    // Repair mode turns this delete failure into the end of the process; other
                    // modes only warn.
                    if (Vars.Mode == InstallMode.Repair)
                    {
                        System.Windows.MessageBox.Show("Reparation av installation misslyckades " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop);
                        Environment.Exit(0);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(
                            "Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                            Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        return;
                    }
                }
                catch (Exception errMsg)
                {
                    // This catches the failures that are not IOException, such as a read-only
                    // file, and returns without copying.
                    System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                        Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
            }

            try
            {
                System.IO.FileStream outFile = dLog.OpenWrite();
                // "PeldeNia.acad2020." plus "x.dll" gives "PeldeNia.acad2020.x.dll"; the lookup
                // needs the exact, case-matching name.
                System.IO.Stream curFile =
                    curAssembly.GetManifestResourceStream("PeldeNia.acad2020." + fileName);
                byte[] buffer = new byte[4096];
                int bytesRead;
                // Reading stops at the first 0, so a 10,000-byte resource takes three writes:
                // 4096, 4096 and 1808 bytes.
                while ((bytesRead = curFile.Read(buffer, 0, 4096)) > 0)
                {
                    outFile.Write(buffer, 0, bytesRead);
                }

                outFile.Close();
                curFile.Close();
            }
            catch (Exception errMsg)
            {
                // The method ends normally after this message, so the caller cannot tell the copy
                // failed.
                System.Windows.MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + errMsg.Message,
                    Vars.vvsdirektVersion, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }
    }
}
