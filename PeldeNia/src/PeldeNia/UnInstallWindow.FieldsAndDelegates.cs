using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using ELdirektUI;
using Microsoft.Win32;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Threading;

namespace PeldeNia
{
    /// <summary>
    /// Interaction logic for UnInstallWindow.xaml
    /// </summary>
    public partial class UnInstallWindow : Window
    {
        /// <summary>
        /// Static, so one collection is shared by every window instance.
        /// </summary>
        private static StringCollection log = new StringCollection();

        private void SetExtendLicProgressHalf()
        {
            // 50 marks the halfway point; SetExtendLicProgressFull sets 100 at the end.
            SetProgressBarValue(progressBarExtendLic, 50);
        }

        private void ShowSavingLicenseInfo()
        {
            UpdateProgress(lbl_ExtendLicProgress, "Sparar licensinformation…");
        }

        private void SetExtendLicProgressFull()
        {
            SetProgressBarValue(progressBarExtendLic, 100);
        }

        private void ShowSavingLicenseInfoAgain()
        {
            UpdateProgress(lbl_ExtendLicProgress, "Sparar licensinformation…");
        }

        /// <summary>
        /// Extend License information class
        /// </summary>
        public class ExtendLicenseResult
        {
            /// <summary>
            /// Gets or sets a value indicating whether [result].
            /// </summary>
            public bool Result { get; set; }

            /// <summary>
            /// Gets or sets the exception.
            /// </summary>
            public Exception Exception { get; set; }

            /// <summary>
            /// Gets or sets the reason.
            /// </summary>
            public string Reason { get; set; }
        }

        /// <summary>
        /// Delegate AsyncCleanup
        /// </summary>
        /// <param name="uiprogress">The uiprogress.</param>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <returns>System.String.</returns>
        private delegate string AsyncCleanup(ProgressBar uiprogress, System.Windows.Threading.Dispatcher dispatcher);

        /// <summary>
        /// Delegate AsyncCopyfile
        /// </summary>
        /// <param name="progressbar">The progressbar.</param>
        /// <param name="progresslbl">The progresslbl.</param>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <returns>System.Boolean.</returns>
        private delegate bool AsyncCopyfile(ProgressBar progressbar, Label progresslbl,
            System.Windows.Threading.Dispatcher dispatcher);

        /// <summary>
        /// Delegate AsyncExtendLicenseOnline
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="progressbar">The progressbar.</param>
        /// <param name="progresslbl">The progresslbl.</param>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <returns>ExtendLicenseResult.</returns>
        private delegate ExtendLicenseResult AsyncExtendLicenseOnline(string filename, ProgressBar progressbar,
            Label progresslbl, System.Windows.Threading.Dispatcher dispatcher);

        /// <summary>
        /// Delegate AsyncUnInstall
        /// </summary>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <returns>System.Boolean.</returns>
        private delegate bool AsyncUnInstall(System.Windows.Threading.Dispatcher dispatcher);
    }

    /// <summary>
    /// The binary read write class
    /// </summary>
    public class BinaryReadWriteClass
    {
        /// <summary>
        /// Writes the binary.
        /// </summary>
        /// <param name="cdefilename">The cdefilename.</param>
        public void WriteBinary(string cdefilename)
        {
            // Only IOException is caught; other failures, such as denied registry or file access,
            // reach the caller.
            try
            {
                var reg = Registry.CurrentUser;
                // CreateSubKey opens the key or creates it when missing, so the reads below have a
                // key to work on.
                reg = reg.CreateSubKey(Vars.HKEY_CURRENT_USER_SETTINGS);
                // Without a stored SerialKey, the encrypted empty string is still written.
                var serial = string.Empty;
                if (reg.GetValue("SerialKey") != null)
                {
                    serial = (string) reg.GetValue("SerialKey");
                }

                var fileName = cdefilename;
                // FileMode.Create replaces any existing file, so each call leaves only the latest
                // key.
                using (var writer = new BinaryWriter(File.Open(fileName, FileMode.Create)))
                {
                    writer.Write(GblVal.Encrypt(serial));
                }

                Console.WriteLine("Data Written!");
                Console.WriteLine();
            }
            catch (IOException e)
            {
                Console.WriteLine("Error: {0}", e.Message);
            }
        }

        /// <summary>
        /// Reads the binary.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>string.</returns>
        public string ReadBinary(string filename)
        {
            var rValue = string.Empty;
            Console.WriteLine("Binary Reader");
            var fileName = filename;
            if (File.Exists(fileName))
            {
                using (var reader = new BinaryReader(File.Open(fileName, FileMode.Open)))
                {
                    try
                    {
                        var tmp = new byte[4];
                        var n = reader.Read(tmp, 0, 4);
                        // An empty file leaves the result empty. A file too short for its length
                        // prefix throws EndOfStreamException, which is an IOException, so the
                        // result also stays empty.
                        if (n != 0)
                        {
                            // The four-byte probe only tests that the file is not empty, but it
                            // moves the position, so it must rewind before ReadString, which needs
                            // the length prefix at the start.
                            reader.BaseStream.Seek(0, SeekOrigin.Begin);
                            var input = reader.ReadString();
                            // The text is returned as stored, still in the form GblVal.Encrypt
                            // produced.
                            rValue = input;
                        }
                    }
                    catch (IOException e)
                    {
                        Console.WriteLine("Error: {0}", e.Message);
                    }
                }
            }

            return rValue;
        }
    }
}
