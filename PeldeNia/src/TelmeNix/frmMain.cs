/*
 * Runs an automatic cleanup of an installed product, settles its license first, and lists the
 * product's uninstall entries. button1_Click takes the product name from PeldeNia.Vars and the
 * version from its caller, both through the shared GblVal state. From these it builds a
 * per-version registry path under HKEY_CURRENT_USER and reads the license flags there. If the
 * product is registered but not yet exported, it calls DoExport, which needs a working network,
 * and the process ends if that export fails. Only after that does it find the installation folder,
 * test that the folder can be written to, and hand over to DoWork.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net;
using System.IO;
using System;
using System.Xml.Serialization;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Threading;
using PeldeNia.Class;

namespace TelmeNix
{
    public partial class frmMain
    {
        /// <summary>
        /// Returns the installation folder path when the cleanup step ran, or null when GblVal
        /// reports the CAD program or its files still open. It returns an empty string when
        /// validation fails. Progress updates at 10, 30, 50, 80 and 100 are each run on a new
        /// thread that is never joined, so this method does not wait for them.
        /// </summary>
        public string button1_Click(System.Windows.Controls.ProgressBar uiprogress,string input)
        {
            appendlog("Automatic Cleanup");
            System.Threading.Thread thread = new Thread(() => { SetProgressBarValue(uiprogress,10); });
            thread.Start();
            // The version is cleared first, so a failed name check leaves GblVal.selectedVersion
            // empty rather than holding the previous run's value.
            GblVal.selectedVersion = string.Empty;
            GblVal.filename = PeldeNia.Vars.vvsfilename;
            if (GblVal.filename == string.Empty)
            {
                MessageBox.Show("Application name cannot be empty", GblVal.caption);
                appendlog("Application name cannot be empty");
                return string.Empty;
            }
            GblVal.selectedVersion = input;
            if (GblVal.selectedVersion == string.Empty)
            {
                MessageBox.Show( "Product version cannot be empty", GblVal.caption);
                appendlog("Product version cannot be empty");
                return string.Empty;
            }
            appendlog("before GetInstallationPath");
            // With no recognised version the path stays at the plain Settings key. For example,
            // "5.0" gives "Software\<name>\Settings", while "4.23.02" gives
            // "Software\<name>\Settings\4.23.02".
            string subkeyname = "Software\\" + GblVal.filename + "\\Settings";
            // Each test is a substring match and none of them stops the chain, so when several
            // match, the last matching test in this list sets the path. DoExport builds the same
            // path from the same GblVal values, and the two chains must stay in step.
            if (GblVal.selectedVersion.Contains("2.18.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.18.01";
            }
            if (GblVal.selectedVersion.Contains("2.18.05"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.18.05";
            }
            if (GblVal.selectedVersion.Contains("2.19.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.19.01";
            }
            if (GblVal.selectedVersion.Contains("2.19.02"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.19.02";
            }
            if (GblVal.selectedVersion.Contains("2.19.03"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.19.03";
            }
            if (GblVal.selectedVersion.Contains("2.20.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.01";
            }
            if (GblVal.selectedVersion.Contains("2.20.02"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.02";
            }
            if (GblVal.selectedVersion.Contains("2.20.03"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.03";
            }
            if (GblVal.selectedVersion.Contains("2.20.04"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.04";
            }
            if (GblVal.selectedVersion.Contains("2.20.05"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.05";
            }
            if (GblVal.selectedVersion.Contains("2.20.06"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.06";
            }

            if (GblVal.selectedVersion.Contains("3.21.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\3.21.01";
            }
            if (GblVal.selectedVersion.Contains("3.22.11"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\3.22.11";
            }
            if (GblVal.selectedVersion.Contains("3.22.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\3.22.01";
            }
            if (GblVal.selectedVersion.Contains("3.22.11"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\3.22.11";
            }
            if (GblVal.selectedVersion.Contains("4.22.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.22.01";
            }

            if (GblVal.selectedVersion.Contains("4.23.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.23.01";
            }
            if (GblVal.selectedVersion.Contains("4.23.02"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.23.02";
            }
            if (GblVal.selectedVersion.Contains("4.23.03"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.23.03";
            }
            if (GblVal.selectedVersion.Contains("4.24.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.24.01";
            }
            if (GblVal.selectedVersion.Contains("4.24.02"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.24.02";
            }
            
            
            // A missing Registered or Exported value comes back as null or empty. Either one is
            // treated as "not registered" or "not yet exported" below.
            string checkPermissions = RFunct.ReadValue(Registry.CurrentUser, subkeyname, "Registered");
           
            string lc_Exported = RFunct.ReadValue(Registry.CurrentUser, subkeyname, "Exported");
            // The shared exported flag is reset on every run and set again only when DoExport
            // succeeds in this call.
            ELdirektUI.GblVal.set_LicenseExported(false);
                        
          
            // An export is attempted only when Registered is "true" in any letter case and
            // Exported is empty. If DoExport returns false, the whole process terminates here
            // instead of going on to the cleanup.
            if (checkPermissions != null)
            {
                if (checkPermissions != string.Empty)
                {
                    if (checkPermissions.ToLower() == "true")
                    {
                        if (lc_Exported == null || lc_Exported == string.Empty)
                        {
                            if (!DoExport())
                            {
                                Environment.Exit(0);
                            }
                            else
                            {
                                ELdirektUI.GblVal.set_LicenseExported(true);
                            }
                        }
                    }
                }
            }


            thread = new Thread(() => { SetProgressBarValue(uiprogress, 30); });
            thread.Start();


            // If the installation path lookup throws, the error is logged and dirPath stays null,
            // which later skips DoWork and makes the method return null.
            DirectoryInfo dirPath = null;
            try
            {
              dirPath = GetInstallationPath();
            }
            catch (System.Exception e)
            {
                appendlog("Ln 380 " + e.Message + " " + e.StackTrace);
            }

            bool processresult = true;

            thread = new Thread(() => { SetProgressBarValue(uiprogress, 50); });
            thread.Start();
            // Both closed flags are read from GblVal as they stand. The checks here do not set
            // them.
            if (GblVal.IsCADClosed && GblVal.IsFilesClosed)
            {
                try
                {
                    // The path is stored in the ixderodir field, so DoWork and the return value
                    // both use this folder.
                    ixderodir = dirPath;
                }
                catch (System.Exception e)
                {
                    appendlog("remove files " + e.Message + "  " + e.StackTrace);
                }

                if (processresult && GblVal.IsFilesClosed && GblVal.IsCADClosed && ixderodir != null)
                {
                    // Creating and deleting a temporary file decides whether the folder can be
                    // changed. If it cannot, the user gets a message box and nothing is deleted.
                    if (IsDirectoryWritable(ixderodir.FullName, false))
                    {
                        DoWork();
                    }
                    else
                    {
                        MessageBox.Show("You need permission to delete this folder", GblVal.caption);
                    }
                }
                thread = new Thread(() => { SetProgressBarValue(uiprogress,80); });
                thread.Start();
                // The one-second pause keeps the 80 step visible before the bar jumps to 100.
                Thread.Sleep(1000);
                thread = new Thread(() => { SetProgressBarValue(uiprogress, 100); });
                thread.Start();
                return ixderodir != null ? ixderodir.FullName : null;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the checked list of uninstall entries under HKEY_LOCAL_MACHINE\keyName whose
        /// names begin with the current product's caption. Every item found is ticked.
        /// </summary>
        public void FillProductList()
        {
            GblVal.filename = PeldeNia.Vars.vvsfilename;
            // A fresh CheckedListBox replaces any earlier one, so entries never pile up across
            // calls.
            uninstallprograms = new CheckedListBox();

            RegistryKey registryKey = Registry.LocalMachine;
            // OpenSubKey returns null if keyName does not exist. The GetSubKeyNames call that
            // follows relies on that key being there.
            RegistryKey _uninstallKey = registryKey.OpenSubKey(keyName);
            string[] productdir = _uninstallKey.GetSubKeyNames();
  
            uninstallprograms.Items.Clear();
            foreach (String subkeyName in productdir)

            {
                // The match ignores case. The caption is lowercased and every "1.0.0" in it is
                // removed before the prefix test, so a caption of "Tool 1.0.0" matches a key such
                // as "tool 2.1".
                if ((subkeyName.ToLower()).StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower().Replace("1.0.0", string.Empty)))
                {
                    // This test is case-sensitive. When the product name contains "LT", entries
                    // with and without "LT" are both added. When it does not, entries containing
                    // "LT" are left out.
                    if (GblVal.filename.Contains("LT") && subkeyName.Contains("LT"))
                    {
                        uninstallprograms.Items.Add(subkeyName);
                    }
                    else if (!subkeyName.Contains("LT"))
                    {
                        uninstallprograms.Items.Add(subkeyName);
                    }
                }
            }
            for (int i = 0; i < uninstallprograms.Items.Count; i++)
            {
                uninstallprograms.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Check wether Network Connection available
        /// </summary>
        public bool IsNetworkAvailable()
        {
            try
            {
                // Only DNS resolution of a fixed public host name is tested. Any exception,
                // whatever its cause, counts as no network.
                System.Net.IPHostEntry i = System.Net.Dns.GetHostByName("www.google.com");
                return true;
            }
            catch
            {
                return false;
            }

        }


        /// <summary>
        /// Sends the stored serial key to the license service. On success it marks the license as
        /// exported under the current user and under every loaded user hive. It returns false when
        /// the network stays unavailable, the key cannot be opened, or the service answer is zero
        /// or not a number. The caller then ends the process.
        /// </summary>
        private bool DoExport()
        {
            bool returnvalue = false;

            string subkeyname = string.Empty;
            subkeyname = "Software\\" + GblVal.filename + "\\Settings";
            if (GblVal.selectedVersion.Contains("2.18.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.18.01";
            }
            if (GblVal.selectedVersion.Contains("2.18.05"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.18.05";
            }
            if (GblVal.selectedVersion.Contains("2.19.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.19.01";
            }
            if (GblVal.selectedVersion.Contains("2.19.02"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.19.02";
            }
            if (GblVal.selectedVersion.Contains("2.19.03"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.19.03";
            }
            if (GblVal.selectedVersion.Contains("2.20.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.01";
            }
            if (GblVal.selectedVersion.Contains("2.20.02"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.02";
            }
            if (GblVal.selectedVersion.Contains("2.20.03"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.03";
            }
            if (GblVal.selectedVersion.Contains("2.20.04"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.04";
            }
            if (GblVal.selectedVersion.Contains("2.20.05"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.05";
            }
            if (GblVal.selectedVersion.Contains("2.20.06"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\2.20.06";
            }

            if (GblVal.selectedVersion.Contains("3.21.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\3.21.01";
            }
            if (GblVal.selectedVersion.Contains("3.22.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\3.22.01";
            }
            if (GblVal.selectedVersion.Contains("3.22.11"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\3.22.11";
            }
            if (GblVal.selectedVersion.Contains("4.22.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.22.01";
            }
            if (GblVal.selectedVersion.Contains("4.23.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.23.01";
            }
            if (GblVal.selectedVersion.Contains("4.23.02"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.23.02";
            }
            if (GblVal.selectedVersion.Contains("4.23.03"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.23.03";
            }
            if (GblVal.selectedVersion.Contains("4.24.01"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.24.01";
            }
            if (GblVal.selectedVersion.Contains("4.24.02"))
            {
                subkeyname = "Software\\" + GblVal.filename + "\\Settings\\4.24.02";
            }

            
            bool isSuccess = false;

            bool dlgcontinue = false;
            // While offline, the alert dialog is shown on the UI dispatcher again and again. The
            // loop ends when the network comes back or the user gives any answer other than Yes.
            // The single & makes both conditions get evaluated on each pass.
            if (!IsNetworkAvailable())
            {
             do
                {
                    dispatcher.Invoke(() =>
                   {
                       PeldeNia.frmAlertWPF f1 = new PeldeNia.frmAlertWPF();
                       f1.ShowDialog();
                       if (f1.Result == ELdirektUI.BDialogResult.Yes)
                       {
                           dlgcontinue = true;
                       }
                       else
                       {
                           dlgcontinue = false;
                       }
                   });
                } while (!IsNetworkAvailable() & dlgcontinue);
            }

            // The network is checked again, so if the user stopped waiting while still offline,
            // the result is false.
            if (IsNetworkAvailable())
            {
                ELdirektUI.GetLicenseBL gb = new ELdirektUI.GetLicenseBL();
                // If the service address cannot be reached, a dialog is shown and the process
                // exits at once without returning.
                bool addressresult = gb.IsAddressAvailable();
                if (!addressresult)
                {
                    ELdirektUI.frmIsAddress fa = new ELdirektUI.frmIsAddress();
                    fa.ShowDialog();
                   Environment.Exit(0);
                }


                RegistryKey key1 = null;
                try
                {
                    key1 = Registry.CurrentUser;
                    // CreateSubKey opens the version key, or creates it if it is missing. A
                    // missing SerialKey value is sent as an empty string.
                    key1 = key1.CreateSubKey(subkeyname);

                    string SerialKey = string.Empty;
                    if (key1.GetValue("SerialKey") != null)
                    {
                        SerialKey = (string)key1.GetValue("SerialKey");
                    }
                    ELdirektUI.GetLicenseBL lc = new ELdirektUI.GetLicenseBL();
                    string res = lc.export(SerialKey);
                    // Any non-zero number counts as success. A non-numeric answer throws here, and
                    // the empty catch turns that into a false result.
                    int ires = Convert.ToInt32(res);
                    if (ires != 0)
                    {
                        isSuccess = true;
                        returnvalue = true;
                    }
                }
                catch (Exception ex) { }
                finally { if (key1 != null) { key1.Close(); } }
            }
            else
            {
                returnvalue = false;
            }
            // Registered is set to "false", Password is cleared, and Black and Exported are set to
            // "True". These are the same values that button1_Click reads to decide whether to
            // export.
            if (isSuccess)
            {
                RegistryKey key1 = null;
                RegistryKey key2 = null;
                try
                {
                    key1 = Registry.CurrentUser;
                    key1 = key1.CreateSubKey(subkeyname);
                    key1.SetValue("Registered", "false");
                    key1.SetValue("Password", string.Empty);
                    key1.SetValue("Black", "True");
                    key1.SetValue("Exported", "True");
                    
                    key2 = Registry.Users;
                    // Each loaded hive under HKEY_USERS is tried. A hive whose key cannot be
                    // opened for writing, or does not exist, is skipped, and write errors are
                    // ignored per user.
                    string[] users = key2.GetSubKeyNames();

                    foreach (string user in users)
                    {
                        RegistryKey key3 = null;
                        try
                        {
                            key3 = key2.OpenSubKey(user + "\\" + subkeyname, true);
                        }
                        catch (Exception e1) { }
                        if (key3 != null)
                        {
                            try
                            {
                                key3.SetValue("Registered", "false");
                                key3.SetValue("Password", string.Empty);
                                key3.SetValue("Black", "True");
                                key3.SetValue("Exported", "True");
                            }
                            catch (Exception ex5) { }
                        }
                    }
                }
                catch (Exception e3) { }
            }

            // The result depends only on the service call. Errors while writing the flags above do
            // not change it.
            return returnvalue;
        }
        /// <summary>
        /// Appends one timestamped line to Log.txt in the application's start folder. The file is
        /// opened and closed on each call.
        /// </summary>
        private void appendlog(string msg)
        {
            try
            {
                // FileMode.Append creates the file when it is missing. FileShare.Read lets the log
                // be viewed while an entry is being written.
                using (FileStream fs = new FileStream(Application.StartupPath + "\\" + "\\" + "Log.txt", FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                    using (StreamWriter file = new StreamWriter(fs, Encoding.UTF8))
                    {
                        // The leading "\n" plus WriteLine leaves a blank line between entries. The
                        // "hh ... tt" pattern gives a 12-hour clock with an AM/PM marker.
                        file.WriteLine("\n" + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + " " + msg);
                    }
                }

            }
            catch (Exception ex)
            {

                // Logging failures are shown to the user instead of being thrown, so a failed log
                // write never stops the cleanup.
                MessageBox.Show("ERROR Append Log " + ex.Message + " " + ex.StackTrace);
            }



        }

        /// <summary>
        /// Tests write access by really creating a file with a random name in the folder.
        /// DeleteOnClose removes the file as soon as the using block disposes it.
        /// </summary>
        public bool IsDirectoryWritable(string dirPath, bool throwIfFails = false)
        {
            try
            {
                using (File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                { }
                return true;
            }
            catch
            {
                // With throwIfFails false, as button1_Click calls it, every failure, including a
                // folder that does not exist, simply returns false.
                if (throwIfFails)
                    throw;
                else
                    return false;
            }
        }
    }

}
