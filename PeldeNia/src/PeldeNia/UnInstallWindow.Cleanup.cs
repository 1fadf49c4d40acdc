/*
 * Runs the uninstall window's failure, cleanup, license-restore and support paths. EnvironmentExit
 * hides the window and shows a CleanupWPF dialog whose text depends on the Registered value under
 * regPath in HKEY_CURRENT_USER. When the user answers Yes and both close flags are set, it
 * relaunches the executable elevated through the ElevateandExit delegate stored in GblVal.
 * btn_register_Click finds the install log through the Windows uninstall registry entries, loads
 * settings from the UI config beside it, restores registration values into HKEY_CURRENT_USER, and
 * restarts the process. Helper methods read Exported and Expired flags from HKEY_USERS hives, wait
 * for a running CAD process to close and probe files for locks. A Ctrl+1 or Ctrl+2 key sequence
 * opens a support login or license extension, and Escape restores the starting layout.
 */
using ELdirektUI;
using PeldeNia.Class;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;

namespace PeldeNia
{
    /// <summary>
    /// Interaction logic for UnInstallWindow.xaml
    /// </summary>
    public partial class UnInstallWindow : System.Windows.Window
    {
        /// <summary>
        /// Every path in this method ends by calling Environment.Exit, either directly or through
        /// ElevateandExit via the delegate it sets, so a caller never continues after it. The two
        /// branches differ only in the explanatory text and in hiding the dialog buttons.
        /// </summary>
        public void EnvironmentExit(string msg)
        {
            Microsoft.Win32.RegistryKey UserKey;
            UserKey = Microsoft.Win32.Registry.CurrentUser;
            // CreateSubKey opens regPath in HKEY_CURRENT_USER, creating it if it is absent, so the
            // reads below run against an existing key.
            UserKey = UserKey.CreateSubKey(regPath);
            string valRegistered, valExported;
            // The casts assume both values are stored as strings; a value of another registry type
            // would throw InvalidCastException here.
            valRegistered = (string)UserKey.GetValue("Registered");
            valExported = (string)UserKey.GetValue("Exported");
            // Convert.ToString on a null string returns null, so a missing value is turned into an
            // empty string here to keep ToLower on the next test from throwing. For example, no
            // Registered value gives "", which is not "true", and the unregistered branch runs.
            if (UserKey.GetValue("Registered") == null)
            {
                valRegistered = string.Empty;
            }
            // The test ignores case, so "True" and "TRUE" both count as registered; any other
            // text, including empty, takes this unregistered branch.
            if (Convert.ToString(valRegistered).ToLower() != "true")
            {
                // The delegate is stored before the dialog opens, so the Yes path below and any
                // code reached from the dialog can call ElevateandExit through GblVal.
                GblVal.deleElevateandExit = new ElevateandExit(ElevateandExit);
                this.Hide();
                CleanupWPF fm = new CleanupWPF();
                // The dialog receives InvokeCleanup as its cleanup callback. Vars.progressbar and
                // Vars.cleanupwpf are pointed at this dialog before it is shown, so code outside
                // the dialog can reach its progress bar and the dialog itself.
                fm.callcleanup = new CleanupWPF.delCleanup(InvokeCleanup);
                Vars.progressbar = fm.progressBar1;
                Vars.cleanupwpf = fm;
                // Only this branch hides the dialog's buttons; the registered branch leaves them
                // visible.
                fm.hideButtons();
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(msg);
                sb.AppendLine("");
                string filename;
                // When CheckFilesIsInOpen returns a name, the text stays as just msg and a blank
                // line; only an empty or null result adds the support instructions.
                filename = this.CheckFilesIsInOpen();
                if (!string.IsNullOrEmpty(filename))
                {
                }
                else
                {
                    sb.AppendLine("Detta är en oregistrerad IxdeRo EL. Endast IxdeRo Support kan avhjälpa felet med programmet.");
                    sb.AppendLine("");
                    sb.AppendLine("IxdeRo support använder Teamview för att dessa ärenden.");
                    sb.AppendLine("Länk för nedladdning samt installation av teamviwer finns på vendor.example/support eller");
                    sb.AppendLine("www.teamviewer.com");
                    sb.AppendLine("");
                    sb.AppendLine("Kontakta supporten på support@vendor.example");
                }
                // The composed text is handed to the dialog before ShowDialog blocks until the
                // dialog closes.
                fm.Cleanup(sb.ToString());
                try
                {
                    fm.ShowDialog();
                }
                catch (Exception ex)
                {
                    // If showing the dialog throws, the message, the composed text and the
                    // exception are logged, and the process exits with code 0.
                    Class.LogBL.WriteLog(msg);
                    Class.LogBL.WriteLog(sb.ToString());
                    Class.LogBL.WriteLog(ex.Message + " " + ex.StackTrace);
                    Environment.Exit(0);
                }
                // Elevation runs only when the result is Yes and both close flags are true. Any
                // other outcome exits with code 0 and leaves the uninstall unfinished.
                if (fm.Result == BDialogResult.Yes)
                {
                    // These flags come from TelmeNix.GblVal, which is a different class from the
                    // GblVal that holds the elevate delegate.
                    if (TelmeNix.GblVal.IsCADClosed && TelmeNix.GblVal.IsFilesClosed)
                    {
                        GblVal.deleElevateandExit();
                    }
                    else
                    {
                        Environment.Exit(0);
                    }
                }
                else
                {
                    Environment.Exit(0);
                }
            }
            else
            {
                // This branch does the same wiring as the unregistered one but uses the text for a
                // registered install and keeps the dialog buttons.
                GblVal.deleElevateandExit = new ElevateandExit(ElevateandExit);
                this.Hide();
                CleanupWPF fm = new CleanupWPF();
                fm.callcleanup = new CleanupWPF.delCleanup(InvokeCleanup);
                Vars.progressbar = fm.progressBar1;
                Vars.cleanupwpf = fm;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(msg);
                sb.AppendLine("");
                string filename;
                filename = this.CheckFilesIsInOpen();
                if (!string.IsNullOrEmpty(filename))
                {
                }
                else
                {
                    sb.AppendLine("Detta är en registrerad IxdeRo EL. För att avhjälpa felet måste programmet avinstalleras i sin helehet och licens återsändas till licensdatabasen. En ny installation kommer att startas direkt i processen. Programmet måste även åter registreras efter installation.");
                    sb.AppendLine("");
                    sb.AppendLine("Önskas hjälp? Kontaktat IxdeRo support . Vi");
                    sb.AppendLine("använder Teamview för att dessa ärenden.");
                    sb.AppendLine("Länk för nedladdning samt installation av teamviwer finns på vendor.example/support eller");
                    sb.AppendLine("www.teamviewer.com");
                    sb.AppendLine("");
                    sb.AppendLine("Kontakta supporten på support@vendor.example");
                }

                fm.Cleanup(sb.ToString());
                try
                {
                    fm.ShowDialog();
                }
                catch (Exception ex)
                {
                    Class.LogBL.WriteLog(msg);
                    Class.LogBL.WriteLog(sb.ToString());
                    Class.LogBL.WriteLog(ex.Message + " " + ex.StackTrace);
                    Environment.Exit(0);
                }
                // The decision here matches the unregistered branch: Yes with both close flags set
                // elevates, and anything else exits.
                if (fm.Result == BDialogResult.Yes)
                {
                    if (TelmeNix.GblVal.IsCADClosed && TelmeNix.GblVal.IsFilesClosed)
                    {
                        GblVal.deleElevateandExit();
                    }
                    else
                    {
                        Environment.Exit(0);
                    }
                }
                else
                {
                    Environment.Exit(0);
                }
            }
        }
        /// <summary>
        /// Always exits with code 0 after Elevate returns, whether or not the elevated copy
        /// actually started. By then the elevated copy, if it launched, runs on its own.
        /// </summary>
        private void ElevateandExit()
        {
            GblVal.AppendLog("in elevate and exit");
            Elevate();
            GblVal.AppendLog("elevate finished");
            Environment.Exit(0);
        }
        /// <summary>
        /// Builds a TelmeNix.frmMain, runs its load handler and FillProductList directly, then
        /// cleans up one checked product. The product chosen is the first one by default string
        /// ordering; for example, checked items "B" and "A" select "A". When nothing is checked,
        /// firstproduct is null and is still passed on. The method returns whatever button1_Click
        /// returns.
        /// </summary>
        private string CleanUp(System.Windows.Controls.ProgressBar uiprogress, System.Windows.Threading.Dispatcher _dispatcher)
        {
            TelmeNix.frmMain fm = new TelmeNix.frmMain();
            // The caller's dispatcher is handed to the form before Form1_Load and button1_Click
            // run, and the progress bar goes to button1_Click.
            fm.dispatcher = _dispatcher;
            fm.Form1_Load(null, null);
            fm.FillProductList();
            List<string> chkproducts = fm.uninstallprograms.CheckedItems.Cast<string>().ToList();
            string cleanupresults = null;
            string firstproduct = chkproducts.OrderBy(a => a).ToArray().FirstOrDefault();

            cleanupresults = fm.button1_Click(uiprogress, firstproduct);

            return cleanupresults;
        }
        /// <summary>
        /// Relaunches the same executable with the same arguments through the shell's "runas" verb,
        /// which asks Windows for administrator rights. The verb only takes effect because
        /// UseShellExecute is true. It returns true once the start call succeeds and false when it
        /// throws, for example when the elevation prompt is declined. It does not wait for the new
        /// process.
        /// </summary>
        private bool Elevate()
        {
            GblVal.AppendLog("in elevate");
            List<string> OriginalArguements = Environment.GetCommandLineArgs().ToList();

            // Element 0 of GetCommandLineArgs is the program path itself; it is removed so the
            // path is not passed again as an argument.
            OriginalArguements.RemoveAt(0);
            GblVal.AppendLog("before start process");
            // RESTART AS A MEMBER OF THE ADMIN PROCESS
            ProcessStartInfo ElevatedProcessStartInfo = new ProcessStartInfo()
            {
                UseShellExecute = true,
                WorkingDirectory = Environment.CurrentDirectory,
                FileName = System.Windows.Forms.Application.ExecutablePath,
                Arguments = String.Join(" ", OriginalArguements.ToArray()),
                Verb = "runas",
            };
            GblVal.AppendLog("after start process init");
            // START THE NEW ELEVATED PROCESS
            try
            {
                Process.Start(ElevatedProcessStartInfo);
                GblVal.AppendLog("process started");
                return true;
            }
            catch (Exception ex)
            {
                GblVal.AppendLog("error in elevate " + ex.Message + " " + ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Chooses a process name from Vars.InstalledProductName by case-insensitive substring
        /// tests, where the first matching family wins. One family maps to one of two names
        /// depending on whether one of the listed years appears in the name. When nothing matches,
        /// valprocename stays empty and only a process with an empty name could match.
        /// </summary>
        public void showRetry()
        {
            string valprocename = string.Empty;
            if (Vars.InstalledProductName.ToLower().Contains("progecad"))
            {
                if (
                    Vars.InstalledProductName.ToLower().Contains("2017") ||
                    Vars.InstalledProductName.ToLower().Contains("2018") ||
                    Vars.InstalledProductName.ToLower().Contains("2019") ||
                    Vars.InstalledProductName.ToLower().Contains("2020") ||
                    Vars.InstalledProductName.ToLower().Contains("2021") ||
                    Vars.InstalledProductName.ToLower().Contains("2022") ||
                    Vars.InstalledProductName.ToLower().Contains("2024")
                    )
                {
                    valprocename = "pcad";
                }
                else
                {
                    valprocename = "icad";
                }
            }
            else if (Vars.InstalledProductName.ToLower().Contains("bricscad"))
            {
                valprocename = "bricscad";
            }
            else if (Vars.InstalledProductName.ToLower().Contains("autocad"))
            {
                valprocename = "acad";
            }
            // Process names are compared without the ".exe" extension and ignoring case.
            Process[] pname = Process.GetProcesses().Where(p => p.ProcessName.ToLower() == valprocename.ToLower()).ToArray();
            if (pname.Length != 0)
            {
                do
                {
                    // The list is refreshed at the start of each pass, before the retry prompt.
                    // The while test uses that list.
                    pname = Process.GetProcesses().Where(p => p.ProcessName.ToLower() == valprocename.ToLower()).ToArray();

                    frmRetry f = new frmRetry();
                    f.MESSAGE = "Innan avinstallation av " + Vars.vvscaption + " kan utföras måste " + Vars.InstalledProductName + " stängas.";
                    System.Windows.Forms.DialogResult d = f.ShowDialog();
                    // Cancel on the retry prompt ends the whole process with code 0; any other
                    // answer loops again.
                    if (d == System.Windows.Forms.DialogResult.Cancel)
                    {
                        Environment.Exit(0);
                    }
                } while (pname.Length != 0);
            }
        }
        /// <summary>
        /// Removes the value named KeyName, not a subkey, from regPath in HKEY_CURRENT_USER. It
        /// returns false when anything throws, which includes the case where the value does not
        /// exist, because RegistryKey.DeleteValue(string) throws ArgumentException for a missing
        /// name. CreateSubKey also creates regPath if it is absent.
        /// </summary>
        public bool DeleteKey(string KeyName)
        {
            try
            {
                // Setting
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
                // If the RegistryKey exists I delete it
                Microsoft.Win32.RegistryKey sk1 = rk.CreateSubKey(regPath);
                // A null key is treated as success, because there is nothing to delete.
                if (sk1 == null)
                    return true;
                else
                    sk1.DeleteValue(KeyName);


                return true;
            }
            catch (Exception e)
            {
                // AN ERROR OCCURRED
                return false;
            }
        }

        /// <summary>
        /// The passed file is used only for its directory; the file actually read is IxdeRoEL.sys
        /// in that directory. When deserialization succeeds, every field is written to
        /// HKEY_CURRENT_USER under regPath, and null fields become empty strings.
        /// </summary>
        private void CopyRegFromHKUser(FileInfo psluninstFinfo)
        {
            RegisterBL rbl = new RegisterBL();
            // DeSerialise1 is expected to fill GblVal.IxdeRoReg from the .sys file next to the
            // log. When it leaves it null, the values are copied from the user's hive under
            // HKEY_USERS instead.
            rbl.DeSerialise1(psluninstFinfo.Directory.FullName + "\\IxdeRoEL.sys");
            if (GblVal.IxdeRoReg == null)
            {
                CopyValueFromRegistry();
            }
            else
            {
                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "Address", GblVal.IxdeRoReg.Address == null ? "" : GblVal.IxdeRoReg.Address);
                // CADProgram is written only when it is non-empty, so an existing CADProgram value
                // in the registry survives an empty one in the file, unlike the other fields,
                // which are overwritten with "".
                if (!string.IsNullOrEmpty(Convert.ToString(GblVal.IxdeRoReg.CADProgram)))
                    RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "CADProgram", GblVal.IxdeRoReg.CADProgram);

                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "CompanyName", GblVal.IxdeRoReg.CompanyName == null ? "" : GblVal.IxdeRoReg.CompanyName);

                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "DaysLeft", GblVal.IxdeRoReg.DaysLeft == null ? "" : GblVal.IxdeRoReg.DaysLeft);


                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "Email", GblVal.IxdeRoReg.Email == null ? "" : GblVal.IxdeRoReg.Email);

                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "Install", GblVal.IxdeRoReg.Install == null ? "" : GblVal.IxdeRoReg.Install);


                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "Password", GblVal.IxdeRoReg.Password == null ? "" : GblVal.IxdeRoReg.Password);

                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "Phone", GblVal.IxdeRoReg.Phone == null ? "" : GblVal.IxdeRoReg.Phone);

                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "Registered", GblVal.IxdeRoReg.Registered == null ? "" : GblVal.IxdeRoReg.Registered);

                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "SerialKey", GblVal.IxdeRoReg.SerialKey == null ? "" : GblVal.IxdeRoReg.SerialKey);

                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "Use", GblVal.IxdeRoReg.Use == null ? "" : GblVal.IxdeRoReg.Use);

                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "UserName", GblVal.IxdeRoReg.UserName == null ? "" : GblVal.IxdeRoReg.UserName);

                RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, "RegisteredDate", GblVal.IxdeRoReg.RegisteredDate == null ? "" : GblVal.IxdeRoReg.RegisteredDate);
            }
        }
        /// <summary>
        /// Copies settings from the regPath key in the HKEY_USERS hive of the SID returned by
        /// Vars.getSID into HKEY_CURRENT_USER. It returns false when that key cannot be opened,
        /// which also covers an open that throws. It loops over the key's subkey names and, for
        /// each one, reads the value of the same name through RFunct.ReadValueHKUser and writes it
        /// under the same name.
        /// </summary>
        private bool CopyValueFromRegistry()
        {
            // Win32_ComputerSystem has one row per machine, so First takes the UserName of the
            // interactive console session from it.
            System.Management.ManagementObjectSearcher Comp = new System.Management.ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
            System.Management.ManagementObjectCollection Moc = Comp.Get();
            string username = (from System.Management.ManagementObject Mo in Moc
                               select (String)Mo["UserName"]).First();

            string usrsid = Vars.getSID();
            // HKEY_USERS holds only the hives that are currently loaded, so a user whose profile
            // is not loaded yields a null key here.
            Microsoft.Win32.RegistryKey UsersKey = Microsoft.Win32.Registry.Users;


            Microsoft.Win32.RegistryKey UserKey = null;

            try
            {
                // An exception while opening is swallowed and leaves UserKey null, which then
                // produces the false result below.
                UserKey = UsersKey.OpenSubKey(usrsid + "\\" + regPath);
            }
            catch (Exception)
            {
            }
            if (UserKey == null)
                return false;
            else
            {
                string[] _Original_Registry_Values = UserKey.GetSubKeyNames();

                foreach (string _Orig_Val in _Original_Registry_Values)
                {
                    string Copy_Original_Val = _Orig_Val;
                    string thevalue = RFunct.ReadValueHKUser(usrsid, regPath, Copy_Original_Val);
                    RFunct.WriteValue(Microsoft.Win32.Registry.CurrentUser, regPath, Copy_Original_Val, thevalue);
                }

                return true;

            }



        }
        /// <summary>
        /// The result depends only on RFunct.ReadValueHKUser for "Exported" in the hive of the SID
        /// from Vars.getSID. It is true only when that value equals "true" ignoring case, and false
        /// when the value is missing.
        /// </summary>
        private bool IsExportedInStandardUser()
        {
            System.Management.ManagementObjectSearcher Comp = new System.Management.ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
            System.Management.ManagementObjectCollection Moc = Comp.Get();
            string username = (from System.Management.ManagementObject Mo in Moc
                               select (String)Mo["UserName"]).First();

            string usrsid = Vars.getSID();
            Microsoft.Win32.RegistryKey UsersKey = Microsoft.Win32.Registry.Users;


            Microsoft.Win32.RegistryKey UserKey = null;

            try
            {
                UserKey = UsersKey.OpenSubKey(usrsid + "\\" + regPath);
            }
            catch (Exception)
            {
            }


            string val = RFunct.ReadValueHKUser(usrsid, regPath, "Exported");

            bool val2 = val != null && val.ToLower() == "true";


            return val2;



        }
        /// <summary>
        /// Same test as IsExportedInStandardUser but for the "Expired" value: true only for "true"
        /// in any letter case, and false when the value is missing or has any other text.
        /// </summary>
        private bool IsExpiredInStandardUser()
        {
            System.Management.ManagementObjectSearcher Comp = new System.Management.ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
            System.Management.ManagementObjectCollection Moc = Comp.Get();
            string username = (from System.Management.ManagementObject Mo in Moc
                               select (String)Mo["UserName"]).First();

            string usrsid = Vars.getSID();
            Microsoft.Win32.RegistryKey UsersKey = Microsoft.Win32.Registry.Users;


            Microsoft.Win32.RegistryKey UserKey = null;

            try
            {
                UserKey = UsersKey.OpenSubKey(usrsid + "\\" + regPath);
            }
            catch (Exception)
            {
            }

            string val = RFunct.ReadValueHKUser(usrsid, regPath, "Expired");

            bool val2 = val != null && val.ToLower() == "true";

            return val2;



        }
        /// <summary>
        /// Requires every subkey of HKEY_USERS other than the SID from Vars.getSID to have Exported
        /// set to "true" in any letter case. It returns false at the first hive that fails the
        /// test. It returns true when there is no other subkey.
        /// </summary>
        private bool IsExportedInAllUser()
        {
            System.Management.ManagementObjectSearcher Comp = new System.Management.ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
            System.Management.ManagementObjectCollection Moc = Comp.Get();
            string username = (from System.Management.ManagementObject Mo in Moc
                               select (String)Mo["UserName"]).First();


            string usrsid = Vars.getSID();
            Microsoft.Win32.RegistryKey UsersKey = Microsoft.Win32.Registry.Users;

            //HKEY_USERS
            string[] UserNames = UsersKey.GetSubKeyNames();
            bool isExported = true;

            foreach (string _username in UserNames)
            {
                // skip current user
                if (usrsid.ToLower() == _username.ToLower())
                {
                    continue;
                }
                Microsoft.Win32.RegistryKey UserKey = Microsoft.Win32.Registry.Users;

                //Original User Copy
                Microsoft.Win32.RegistryKey UserKey2 = null;

                try
                {
                    UserKey2 = UserKey.OpenSubKey(_username + "\\" + regPath);
                }
                catch (Exception)
                {
                }
                // The flag is read by hive name through RFunct, not through the key opened just
                // above.
                string theexportval = RFunct.ReadValueHKUser(_username, regPath, "Exported");
                bool export = theexportval != null && theexportval.ToLower() == "true";
                if (!export)
                    return false;

            }
            return isExported;
        }
        /// <summary>
        /// Mirrors IsExportedInAllUser for the "Expired" value. The result starts as true and stays
        /// true unless some other hive lacks Expired set to "true".
        /// </summary>
        private bool IsExpiredInAllUser()
        {
            System.Management.ManagementObjectSearcher Comp = new System.Management.ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
            System.Management.ManagementObjectCollection Moc = Comp.Get();
            string username = (from System.Management.ManagementObject Mo in Moc
                               select (String)Mo["UserName"]).First();


            string usrsid = Vars.getSID();
            Microsoft.Win32.RegistryKey UsersKey = Microsoft.Win32.Registry.Users;

            //HKEY_USERS
            string[] UserNames = UsersKey.GetSubKeyNames();
            bool isExported = true;

            foreach (string _username in UserNames)
            {
                // skip current user
                if (usrsid.ToLower() == _username.ToLower())
                {
                    continue;
                }
                Microsoft.Win32.RegistryKey UserKey = Microsoft.Win32.Registry.Users;


                //Original User Copy
                Microsoft.Win32.RegistryKey UserKey2 = null;

                try
                {
                    UserKey2 = UserKey.OpenSubKey(_username + "\\" + regPath);
                }
                catch (Exception)
                {
                }
                string theexportval = RFunct.ReadValueHKUser(_username, regPath, "Expired");
                bool export = theexportval != null && theexportval.ToLower() == "true";
                if (!export)
                    return false;

            }
            return isExported;
        }
        /// <summary>
        /// Treats a file as locked when it cannot be opened for exclusive read-write. Because
        /// FileNotFoundException derives from IOException, a missing file also reports true.
        /// UnauthorizedAccessException is not an IOException, so a permission failure is not caught
        /// here and reaches the caller.
        /// </summary>
        private bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                // Closing in finally releases the exclusive handle, so the probe itself leaves the
                // file unlocked when it returns false.
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {

        }

        private void moreinfo_hyperlink_Click(object sender, RoutedEventArgs e)
        {

        }

        private void moreinfo_hyperlink_Click2(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btn_skip_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btn_update_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Disables the buttons first, then switches from the updater panel to the finished state
        /// with the completion label and the two follow-up controls.
        /// </summary>
        public void UpdatesFinished()
        {
            DisableButtons();
            alluninstallbuttons.Visibility = Visibility.Visible;
            parentUpdater.Visibility = Visibility.Hidden;
            lblCheckForUpdates.Visibility = Visibility.Visible;
            lblCheckForUpdates.Content = Vars.vvscaption + " uppdatering slutförd";
            lblCheckForUpdates.Visibility = Visibility.Visible;
            FinishUpdates.Visibility = Visibility.Visible;
            OpenIxdeRoELLTUpdates.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Declining the update ends the process with code 0.
        /// </summary>
        private void btn_update_no_Click(object sender, RoutedEventArgs e)
        {
            Environment.Exit(0);
        }


        /// <summary>
        /// Starts the updater with the manifest held in m_manifest.
        /// </summary>
        private void btn_update_yes_Click(object sender, RoutedEventArgs e)
        {
            LaunchUpdater(m_manifest);

        }


        private void btn_register_Click(object sender, RoutedEventArgs e)
        {

            RowIndex = 0;





            // Searches the Windows uninstall entries in HKEY_LOCAL_MACHINE, first for the current
            // version key, then for each previous version in array order. The search stops at the
            // first entry that has an UnstLogPath.
            string regUninstString = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

            string unstLogPath = RFunct.ReadValue(Microsoft.Win32.Registry.LocalMachine, regUninstString + "\\" + Vars.vvsdirektVersion, "UnstLogPath");

            if (unstLogPath == null)
            {
                for (int i = 0; i < Vars.vvsdirektVersionPrevious.Length; i++)
                {
                    try
                    {
                        unstLogPath = RFunct.ReadValue(Microsoft.Win32.Registry.LocalMachine, regUninstString + "\\" + Vars.vvsdirektVersionPrevious[i], "UnstLogPath");
                        if (unstLogPath != null)
                        {
                            break;
                        }
                    }
                    catch (Exception eee)
                    {
                        // An error for one previous version is shown in a message box, and the
                        // loop continues with the next version.
                        System.Windows.Forms.MessageBox.Show("Error UnstLogPath " + eee.Message + " " + eee.StackTrace);
                    }
                }
            }

            // With no log path in any entry, EnvironmentExit ends the process, so the return is
            // reached only if that call comes back.
            if (unstLogPath == null)
            {
                EnvironmentExit("Error: Saknar installations LOG fil. Avinstallationen misslyckades. Kontakta IxdeRo för support. ");
                return;
            }
            else
            {
                FileInfo _unstLogPathFInfo = new FileInfo(unstLogPath);

                if (!_unstLogPathFInfo.Exists)
                {
                    EnvironmentExit("Error: Saknar installations LOG fil. Några filer kunde inte avinstalleras. Kontakta IxdeRo för hjälp. Kontakta IxdeRo för hjälp.");
                    return;
                }

                // The log's folder becomes GblVal.AppPath, and the config and .sys paths below are
                // built from it.
                GblVal.AppPath = _unstLogPathFInfo.Directory.FullName;

                FileInfo pslAppFInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                string _configFilePath = GblVal.AppPath + "\\" + GblVal.eldirektfilename + "UI.dll.config";

                XmlDocument doc = new XmlDocument();
                // Setting XmlResolver to null stops the document from fetching external DTDs or
                // entities while loading.
                doc.XmlResolver = null;
                doc.Load(_configFilePath);
                // All <add> elements in the file are searched and keys are matched ignoring case,
                // with the first match winning. Each <add> must have a key attribute, or the
                // lambda throws NullReferenceException.
                XmlNodeList list = doc.GetElementsByTagName("add");
                XmlNode _parentmodulename = list.Cast<XmlNode>()
                                 .Where(n => n.Attributes["key"].Value.ToLower() == "parentmodulename").FirstOrDefault();

                XmlNode _configpath = list.Cast<XmlNode>()
                                 .Where(n => n.Attributes["key"].Value.ToLower() == "configpath").FirstOrDefault();

                XmlNode _slowspeedcutoff = list.Cast<XmlNode>()
                                 .Where(n => n.Attributes["key"].Value.ToLower() == "slowspeedcutoff").FirstOrDefault();

                XmlNode _acadexe = list.Cast<XmlNode>()
                                 .Where(n => n.Attributes["key"].Value.ToLower() == "acadexe").FirstOrDefault();

                // If slowspeedcutoff, acadexe or parentmodulename is absent, FirstOrDefault
                // returns null and the read of its value attribute throws.
                GblVal.SlowSpeedCutOff = _slowspeedcutoff.Attributes["value"].Value;
                GblVal.acadexe = _acadexe.Attributes["value"].Value;

                GblVal.ParentModuleName = _parentmodulename.Attributes["value"].Value;



                Secure sec = new Secure();
                string pass = Vars.HKEY_CURRENT_USER_SETTINGS;

                /////////////////////////////
                // get password to encrypt
                ////////////////////////////
                string psluninstFile = GblVal.AppPath + "\\" + GblVal.eldirektfilename + ".sys";
                // CopyRegFromHKUser reads IxdeRoEL.sys from this file's folder. The next line
                // separately deserializes this file, named from GblVal.eldirektfilename, and
                // replaces whatever GblVal.IxdeRoReg held before.
                CopyRegFromHKUser(new FileInfo(psluninstFile));
                IxdeRoRegistry OriginalRegValues = GblVal.DeserialiseObject<IxdeRoRegistry>(psluninstFile);
                GblVal.IxdeRoReg = OriginalRegValues;

                if (GblVal.IxdeRoReg != null)
                {
                    // The copy form is built only when deserialization produced an object. The
                    // password comes from Secure.GetPassword applied to
                    // Vars.HKEY_CURRENT_USER_SETTINGS.
                    SecureApp.Form1Copy fm = new SecureApp.Form1Copy(sec.GetPassword(pass), Vars.HKEY_CURRENT_USER_SETTINGS);

                    if (!fm.IsDisposed)
                    {
                        fm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                        // Centres the form on the primary screen; for example, a 1920x1080 screen
                        // and a 400x300 form give the location (760, 390).
                        fm.Location = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - fm.Width / 2, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - fm.Height / 2);
                        fm.TopMost = true;
                        fm.ShowDialog();
                    }

                }

                // Starts a fresh copy of the executable without arguments and then kills the
                // current process. Kill skips normal shutdown, so no code after it or in pending
                // handlers runs.
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                Process.GetCurrentProcess().Kill();
            }


        }
        /// <summary>
        /// Opens Vars.new_setup_download_link through launchBrowser.
        /// </summary>
        private void downloadlink_Click(object sender, RoutedEventArgs e)
        {
            launchBrowser(Vars.new_setup_download_link);
        }

        /// <summary>
        /// Sets ControlKey when either Ctrl key goes down; this handler never clears it.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                ControlKey = true;
            }
        }

        /// <summary>
        /// WPF Key names and WinForms Keys names are compared as strings, which works because both
        /// enums use the names NumPad1, D1, NumPad2, D2 and Escape. For example, pressing Ctrl and
        /// then releasing 1 while the login grid is hidden shows the login. The Escape branch runs
        /// only when the first condition is false.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (ControlKey && parentgridLogin.Visibility == Visibility.Hidden)
            {
                if (System.Windows.Forms.Keys.NumPad1.ToString() == e.Key.ToString() ||
                    System.Windows.Forms.Keys.D1.ToString() == e.Key.ToString())
                {
                    alluninstallbuttons.Visibility = Visibility.Hidden;
                    parentgridLogin.Visibility = Visibility.Visible;
                    txtUsername.Focus();
                }
                else if (System.Windows.Forms.Keys.NumPad2.ToString() == e.Key.ToString() ||
                    System.Windows.Forms.Keys.D2.ToString() == e.Key.ToString())
                {
                    // Ctrl+2 calls the license extension handler with null sender and event
                    // arguments.
                    btn_ExtendLic_Click(null, null);
                }
            }
            else if (System.Windows.Forms.Keys.Escape.ToString() == e.Key.ToString())
            {
                // Escape re-runs Window_Loaded and then forces every panel, label and radio button
                // back to the starting layout with nothing selected.
                Window_Loaded(sender, e);
                EnableButtons();
                lbl_lictransfer.Visibility = Visibility.Visible;
                lblRadioButtons.Visibility = Visibility.Hidden;
                lbl_repair.Visibility = Visibility.Visible;
                griduninstallprogress.Visibility = Visibility.Hidden;
                lblCheckForUpdates.Content = "Sök efter uppdateringar";
                lblCheckForUpdates.Visibility = Visibility.Visible;
                parentUpdater.Visibility = Visibility.Hidden;
                lbl_uninstall.Visibility = Visibility.Visible;
                griduninstall.Visibility = Visibility.Hidden;
                griduninstallopencadapp.Visibility = Visibility.Visible;
                lblUninstallRadioButtons.Visibility = Visibility.Hidden;
                radioUninstallthisComputer.IsChecked = false;
                radioUninstallOtherComputer.IsChecked = false;
                parentgridTransferLic.Visibility = Visibility.Collapsed;
                alluninstallbuttons.Visibility = Visibility.Visible;
                radiothisComputer.IsChecked = false;
                radioOtherComputer.IsChecked = false;
                radioOtherComputerNoInternet.IsChecked = false;
                StackPanelFinishTransferlt.Visibility = Visibility.Collapsed;
                btnBacka.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Requires the config file under IxdeRoInstallationpath; if it is gone, a message is shown
        /// and the process exits. The credentials are a fixed user name and Vars.SupportPassword,
        /// and each way of failing sets its own validation text. On success, frmGrid is opened
        /// modally with the registry key, config, .sys and log paths set.
        /// </summary>
        private void loginbutton_Click(object sender, RoutedEventArgs e)
        {
            FileInfo configInfo = new FileInfo(IxdeRoInstallationpath + "\\" + Vars.vvsfilename + ".config");

            if (!configInfo.Exists)
            {
                System.Windows.Forms.MessageBox.Show(configInfo.FullName + " fil är raderad. Återställ denna fil från papperskorgen. Eller återinstallera " + Vars.vvscaption + ".", Vars.vvsdirektVersion);
                System.Environment.Exit(0);
            }

            if (txtUsername.Text == "IxdeRo" && txtPassword.Password == Vars.SupportPassword)
            {
                lblValidation.Content = string.Empty;
                alluninstallbuttons.Visibility = Visibility.Visible;
                parentgridLogin.Visibility = Visibility.Hidden;



                using (frmGrid f = new frmGrid())
                {
                    try
                    {
                        f.regKey = regPath;
                        GblVal.IxdeRoLogFile = IxdeRoInstallationpath + "\\Log.txt";
                        f.configfile = IxdeRoInstallationpath + "\\" + Vars.vvsfilename + ".config";
                        // The .sys path is stored both in Vars and in GblVal, as well as on the
                        // grid form, so code that reads either global sees the same file.
                        Vars.sysfilename = IxdeRoInstallationpath + "\\" + "IxdeRoEL" + ".sys";
                        f.sysfile = Vars.sysfilename;
                        GblVal.sysfilename = Vars.sysfilename;
                        // The wait cursor covers only frmGridLoad; it is put back before the
                        // window hides.
                        this.Cursor = System.Windows.Input.Cursors.Wait;
                        f.frmGridLoad();
                        this.Cursor = System.Windows.Input.Cursors.Arrow;
                        // The window is hidden and both credential fields are cleared before the
                        // modal grid opens.
                        Hide();
                        txtUsername.Clear();
                        txtPassword.Clear();
                        System.Windows.Forms.DialogResult rt = f.ShowDialog();
                        // OK and Cancel end the process; Ignore shows this window again; Retry
                        // shows it and runs the repair handler. Any other result leaves the window
                        // hidden.
                        if (rt == System.Windows.Forms.DialogResult.OK)
                        {
                            f.Close();
                            Environment.Exit(0);
                        }
                        else if (rt == System.Windows.Forms.DialogResult.Ignore)
                        {
                            f.Close();
                            ShowActivated = true;
                            Show();
                            this.Focus();
                        }
                        else if (rt == System.Windows.Forms.DialogResult.Cancel)
                        {
                            f.Close();
                            Environment.Exit(0);
                        }
                        else if (rt == System.Windows.Forms.DialogResult.Retry)
                        {
                            ShowActivated = true;
                            Show();
                            btn_repair_Click(sender, e);
                        }
                    }
                    finally
                    {
                        if (f != null) ((IDisposable)f).Dispose();
                    }

                }

            }
            else if (txtUsername.Text != "IxdeRo" && txtPassword.Password == Vars.SupportPassword)
            {
                lblValidation.Content = "Ogiltigt användarnamn";
            }
            else if (txtPassword.Password != Vars.SupportPassword && txtUsername.Text == "IxdeRo")
            {
                lblValidation.Content = "Ogiltigt lösenord";
            }
            else
            {
                lblValidation.Content = "Ogiltigt användarnamn och lösenord";
            }

        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {

        }
    }
}
