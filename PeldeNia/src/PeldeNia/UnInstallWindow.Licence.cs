/*
 * Extends the license of an installed program and handles the transfer, uninstall and launch
 * buttons of the uninstall window. applyLic takes the new license data and writes the total days
 * into the program's XML config. It then gets the days left from dayDifPutPresent and mirrors the
 * values into the registry. Next, GenerateTotalDays rebuilds a small DLL that holds the total days
 * and subscription ids as static fields, and the .sys registration file is rewritten last. The
 * GetXFromDll methods read those fields back by loading that DLL from bytes through GetAssembly
 * and loadFile. The remaining handlers switch panel visibility, start the CAD program through a
 * startup executable, open a download link in the browser or save a return file.
 */
using ELdirektUI;
using Microsoft.CSharp;
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml;
using PeldeNia.Class;

namespace PeldeNia
{
    /// <summary>
    /// Interaction logic for UnInstallWindow.xaml
    /// </summary>
    public partial class UnInstallWindow : Window
    {
        #region extend license
        /// <summary>
        /// Returns Result true only when every step finished. Any exception gives Result false, and
        /// only a registry-write failure also fills Exception. TotalDays must parse as an int, and
        /// regdate is the encrypted dd-MM-yyyy date passed on to dayDifPutPresent.
        /// </summary>
        private ExtendLicenseResult applyLic(string sd_ids_version, string sd_ids, string TotalDays, string regdate, ProgressBar progressbar, Label progresslbl, Dispatcher dispatcher)
        {
            ExtendLicenseResult result = new ExtendLicenseResult();
            try
            {
                LogBL.WriteLog("opening LT config");
                // The config is the installation folder plus Vars.vvsfilename plus ".config", and
                // its add elements carry key and value attributes.
                var PeldeNiapathconfig = IxdeRoInstallationpath + "\\" + Vars.vvsfilename + ".config";
                XmlDocument doc = new XmlDocument();
                doc.Load(PeldeNiapathconfig);
                var nodes = doc.GetElementsByTagName("add");
                var node = nodes.Cast<System.Xml.XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "totaldays").FirstOrDefault();
                node.Attributes["value"].Value = TotalDays.ToString();
                LogBL.WriteLog("saved total days");


                // dif is either "Error" or the signed number of days left as text, such as "355".
                var dif = dayDifPutPresent(regPath, Convert.ToInt32(TotalDays), regdate);
                LogBL.WriteLog("status got from dayDifputPresent ");
                Vars.CurrentStatus = dif;
                if (dif.ToLower() != "expired" && dif.ToLower() != "error")
                {
                    // A 30-day grace is added here. With dif "-35", -35 + 30 = -5 is below zero,
                    // so the expired key keeps its stored value. With dif "-20", the sum is 10, so
                    // the key becomes "false".
                    if (!((Convert.ToInt32(dif) + 30) < 0))//checking if systime is right
                    {
                        var node1 = nodes.Cast<System.Xml.XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "expired").FirstOrDefault();
                        node1.Attributes["value"].Value = "false";
                    }
                }
                doc.Save(PeldeNiapathconfig);
                LogBL.WriteLog("saved LT config");
                #region progress bar
                // Each progress update starts on its own short-lived thread, so the bar and label
                // updates have no fixed order between them.
                Thread threadbarelephant = new Thread(delegate () { SetProgressBarValue(progressBarExtendLic, 50); });
                threadbarelephant.Start();
                threadbarelephant = new Thread(delegate () { UpdateProgress(lbl_ExtendLicProgress, "Sparar licensinformation…"); });
                threadbarelephant.Start();
                #endregion
                try
                {
                    LogBL.WriteLog("write registry values total days");
                    // TotalDays is written for the current user and again through
                    // RFunct.WriteValueUsers.
                    RFunct.WriteValue(Registry.CurrentUser, regPath, "TotalDays", TotalDays.ToString());
                    RFunct.WriteValueUsers(regPath, "TotalDays", TotalDays.ToString());
                    if (Vars.CurrentStatus.ToLower() != "expired" && Vars.CurrentStatus.ToLower() != "error")
                    {
                        RFunct.WriteValue(Registry.CurrentUser, regPath, "DaysLeft", (Convert.ToInt32(Vars.CurrentStatus) + 30).ToString());                        
                        RFunct.WriteValueUsers(regPath, "DaysLeft", (Convert.ToInt32(Vars.CurrentStatus) + 30).ToString());
                    }
                    LogBL.WriteLog("end write registry values total days");
                }
                catch (Exception py)
                {
                    // Only this inner catch records the exception object, which lets the caller
                    // tell a registry failure from the other failures.
                    result.Exception = py;
                    result.Result = false;
                    return result;
                }
                // Rebuilds the DLL with the new total days and subscription lists. A compile error
                // throws into the outer catch, so the steps below are skipped and Result becomes
                // false, although the config and registry are already written by then.
                GenerateTotalDays(TotalDays.ToString(), sd_ids, sd_ids_version);
                // The registration flags and the .sys file change only when dif is a number. On
                // "Error" they are left alone and the method still reports success.
                if (dif.ToLower() != "expired" && dif.ToLower() != "error")//checking if systime is right
                {
                    RFunct.WriteValue(Registry.CurrentUser, regPath, "Registered", "true");
                    RFunct.WriteValue(Registry.CurrentUser, regPath, "Expired", "false");
                    LogBL.WriteLog("write registry values registered days");
                    ELdirektUI.RegisterBL reg = new ELdirektUI.RegisterBL();
                    // The .sys file is read before GblVal.IxdeRoReg is edited and written back to
                    // the same path.
                    reg.DeSerialise1(IxdeRoInstallationpath + "\\" + Vars.eldirektfilename + ".sys");
                    LogBL.WriteLog("deserialise sys file");
                    GblVal.IxdeRoReg.Expired = "false";
                    GblVal.IxdeRoReg.Registered = "true";//true
                    GblVal.IxdeRoReg.TotalDays = TotalDays;
                    GblVal.IxdeRoReg.DaysLeft = (Convert.ToInt32(Vars.CurrentStatus) + 30).ToString();
                    reg.Serialise(IxdeRoInstallationpath + "\\" + Vars.eldirektfilename + ".sys", GblVal.IxdeRoReg);
                    LogBL.WriteLog("serialise sys file");
                }
                #region progress bar
                threadbarelephant = new Thread(delegate () { SetProgressBarValue(progressBarExtendLic, 100); });
                threadbarelephant.Start();
                threadbarelephant = new Thread(delegate () { UpdateProgress(lbl_ExtendLicProgress, "Sparar licensinformation…"); });
                threadbarelephant.Start();
                #endregion
            }
            catch (Exception ez1)
            {
                result.Result = false;
                return result;
            }
            result.Result = true;
            return result;
        }
        #endregion

        /// <summary>
        /// Returns the days left as a string, or "Error" when the clock looks wrong. It decrypts
        /// regdate and the registry value "Use" (both dd-MM-yyyy), counts whole days from each to
        /// today, and stores today, encrypted, as the new "Use". A "Use" or regdate later than
        /// today gives "Error". Otherwise the result is totaldaysfromsys minus the days since
        /// regdate and may be negative: 365 total with 400 days elapsed gives "-35".
        /// </summary>
        static string dayDifPutPresent(string regPath, int totaldaysfromsys, string regdate)
        {
            DateTime DateNow = DateTime.Now;
            // Formatting today's date and parsing it back drops the time of day, so the
            // subtractions below count whole days.
            string MyPresentDate = DateNow.ToString("dd-MM-yyyy");
            DateTime myPresentDate = DateTime.ParseExact(MyPresentDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
            RegistryKey local = Registry.CurrentUser;
            local = local.CreateSubKey(regPath);
            var sng = regdate;
            string DecryptedFileUseDate = EncDec.Decrypt(sng, Vars.EncryptPassword);
            DateTime myFileUseDate = DateTime.ParseExact(DecryptedFileUseDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
            TimeSpan span = myPresentDate.Subtract(myFileUseDate);
            int dayDif = (int)span.TotalDays;

            var sng1 = (string)local.GetValue("Use");
            string DecryptedFileUseDate1 = EncDec.Decrypt(sng1, Vars.EncryptPassword);
            DateTime myFileUseDate1 = DateTime.ParseExact(DecryptedFileUseDate1, "dd-MM-yyyy", CultureInfo.InvariantCulture);
            TimeSpan span1 = myPresentDate.Subtract(myFileUseDate1);
            int dayDif1 = (int)span1.TotalDays;

            // "Use" is overwritten before the checks, so each call moves the last-use mark to
            // today, even when it returns "Error".
            local.SetValue("Use", EncDec.Encrypt(MyPresentDate, Vars.EncryptPassword));
            sng1 = (string)local.GetValue("Use");
            if (dayDif1 >= 0)
            {
                if (dayDif < 0)
                {
                    return "Error";
                }
                else if (dayDif >= 0 && dayDif <= totaldaysfromsys)
                {
                    return Convert.ToString(totaldaysfromsys - dayDif);
                }
                else
                {
                    return Convert.ToString(totaldaysfromsys - dayDif);
                }
            }
            else
            {
                return "Error";
            }
        }

        #region Compile dll
        /// <summary>
        /// Builds C# source for a static class IxdeRo.IxdeRoCls with the fields TotalDays, Sd_Ids
        /// and Sd_Ids_Version, in that order, and compiles it into a DLL in the installation
        /// folder. The getters below read these fields back at indexes 0, 1 and 2.
        /// </summary>
        public void GenerateTotalDays(string totaldays, string sd_ids, string sd_ids_version)
        {

            string[] cpList = sd_ids_version.Split(';');

            string str = string.Empty;
            // Each version is quoted, so "a;b" becomes "a","b" in the initializer. sd_ids goes in
            // verbatim, so it must be comma-separated integers such as "3,7". An empty
            // sd_ids_version yields one empty string.
            str = string.Join(",", cpList.Select(ss => "\"" + ss + "\"").ToArray());
            var code = "using System;" +
               "namespace IxdeRo{" +
               "public static class IxdeRoCls{" +
               "     public static string TotalDays = \"" + totaldays + "\";" +
               "     public static int[] Sd_Ids = new int[] {" + sd_ids + "};" +
               "     public static string[] Sd_Ids_Version = new string[] {" + str + "};" +
               "}}";


            CSharpCodeProvider codedom = new CSharpCodeProvider();
            CompilerParameters co = new CompilerParameters();
            // With GenerateInMemory false and OutputAssembly set, the compiled class library is
            // written to disk at that path.
            co.GenerateInMemory = false;
            co.GenerateExecutable = false;
            co.OutputAssembly = IxdeRoInstallationpath + "\\" + Vars.eldirektfilename + "Cls.dll";
            CompilerResults results = codedom.CompileAssemblyFromSource(co, new string[] { code });
            // All compiler errors are joined into the exception message, one per line, each with
            // its error number.
            if (results.Errors.HasErrors)
            {
                StringBuilder sb = new StringBuilder();

                foreach (CompilerError error in results.Errors)
                {
                    sb.AppendLine(String.Format("Error ({0}): {1}", error.ErrorNumber, error.ErrorText));
                }

                throw new InvalidOperationException(sb.ToString());
            }
        }
        #endregion
        /// <summary>
        /// Returns Sd_Ids (field index 1) as strings, or null when the DLL file does not exist. Any
        /// failure gives an empty array, including a missing class or more than one class matching
        /// the name prefix.
        /// </summary>
        private string[] GetSubscriptionsFromDll()
        {
            try
            {
                Assembly a = GetAssembly();
                if (a == null)
                {
                    return null;
                }
                string ValidateClassName = "IxdeRo.IxdeRoCls";
                // The match is a case-insensitive prefix test on the full type name.
                // SingleOrDefault gives null for no match and throws for several, and both cases
                // end in the catch.
                Type TypeMatched = a.GetTypes()
                .Where(t => t.IsClass && t.FullName.ToLower().StartsWith(ValidateClassName.ToLower()))
                .SingleOrDefault();
                var childclass = TypeMatched;

                var fields1 = childclass.GetFields();

                // Index 1 relies on GetFields returning the fields in the order GenerateTotalDays
                // writes them. The null argument works because the fields are static.
                var fieldValue1 = fields1[1].GetValue(null);

                var subc = fieldValue1 as int[];
                string[] singleOutput;
                 singleOutput = subc.Select(v => v.ToString()).ToArray();
                return singleOutput;
            }
            catch (Exception)
            {
                return new string[] { };
            }
        }
        /// <summary>
        /// Uses the same lookup as GetSubscriptionsFromDll but returns Sd_Ids_Version (index 2)
        /// directly as a string array.
        /// </summary>
        public string[] GetSubscriptionsVersionFromDll()
        {
            try
            {
                Assembly a = GetAssembly();
                if (a == null)
                {
                    return null;
                }
                string ValidateClassName = "IxdeRo.IxdeRoCls";
                Type TypeMatched = a.GetTypes()
                .Where(t => t.IsClass && t.FullName.ToLower().StartsWith(ValidateClassName.ToLower()))
                .SingleOrDefault();
                var childclass = TypeMatched;

                var fields1 = childclass.GetFields();

                var fieldValue1 = fields1[2].GetValue(null);

                return fieldValue1 as string[];
            }
            catch (Exception)
            {
                return new string[] { };
            }
        }
        /// <summary>
        /// Returns the TotalDays field (index 0), or null when the DLL is missing. On failure it
        /// returns an empty string rather than the empty array the other getters use.
        /// </summary>
        public string GetTotalDaysFromDll()
        {
            try
            {
                Assembly a = GetAssembly();
                if (a == null)
                {
                    return null;
                }
                string ValidateClassName = "IxdeRo.IxdeRoCls";
                Type TypeMatched = a.GetTypes()
                .Where(t => t.IsClass && t.FullName.ToLower().StartsWith(ValidateClassName.ToLower()))
                .SingleOrDefault();
                var childclass = TypeMatched;

                var fields1 = childclass.GetFields();

                var fieldValue1 = fields1[0].GetValue(null);

                return fieldValue1 as string;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Loads the DLL written by GenerateTotalDays from a byte copy of the file, or returns null
        /// when the file does not exist. Assembly.Load with bytes loads a new assembly into the
        /// current domain on each call.
        /// </summary>
        private Assembly GetAssembly()
        {
            AppDomainSetup ads = new AppDomainSetup();
            ads.ShadowCopyFiles = "true";
            AppDomain.CurrentDomain.SetShadowCopyFiles();
            var domain = AppDomain.CurrentDomain;
            var dllfilepath = IxdeRoInstallationpath + "\\" + Vars.eldirektfilename + "Cls.dll";
            var cc = Assembly.GetExecutingAssembly();
            if (System.IO.File.Exists(dllfilepath))
            {
                var file = loadFile(dllfilepath);
                // Because the assembly is loaded from bytes, the file on disk stays unlocked and
                // GenerateTotalDays can overwrite it later.
                Assembly assemblyc = domain.Load(file);
                return assemblyc;
            }
            else
            {
                return null;
            }
        }
        public byte[] loadFile(string filename)
        {
            // Reads the whole file into a buffer sized from the stream length.
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open);
            byte[] buffer = new byte[(int)fs.Length];
            fs.Read(buffer, 0, buffer.Length);
            fs.Close();
            fs = null;
            return buffer;
        }
        /// <summary>
        /// Returns from the license-extension progress view to the extension form, then reruns
        /// Window_Loaded to refresh the window.
        /// </summary>
        private void LicenseExtendLabelClose_Click(object sender, RoutedEventArgs e)
        {
            gridextendlicprogress.Visibility = Visibility.Hidden;
            stackPanelextenlic.Visibility = Visibility.Visible;
            LicenseExtendLabel.Visibility = Visibility.Hidden;
            Window_Loaded(sender, e);
        }
        private void FinishTransfer_Click(object sender, RoutedEventArgs e)
        {
            Environment.Exit(0);
        }
        /// <summary>
        /// Picks the CAD executable from the installed product path. Inside the first product
        /// branch, paths that contain one of the listed years use one executable name and all other
        /// versions another. The second product branch has its own name, and every other path falls
        /// to the last branch. The chosen path is not started directly but handed to the startup
        /// executable.
        /// </summary>
        public void OpenCADAapp()
        {
            var pth = string.Empty;
            if (Vars.InstalledCurrentCADProductPath.ToLower().Contains("progecad"))//For progecad
            {
                if (Vars.InstalledCurrentCADProductPath.ToLower().Contains("2017") ||
                    Vars.InstalledCurrentCADProductPath.ToLower().Contains("2018") ||
                    Vars.InstalledCurrentCADProductPath.ToLower().Contains("2019") ||
                    Vars.InstalledCurrentCADProductPath.ToLower().Contains("2020") ||
                    Vars.InstalledCurrentCADProductPath.ToLower().Contains("2021") ||
                    Vars.InstalledCurrentCADProductPath.ToLower().Contains("2022") ||
                    Vars.InstalledCurrentCADProductPath.ToLower().Contains("2024"))
                {
                    pth = Vars.InstalledCurrentCADProductPath + "\\pcad.exe";
                }
                else
                {
                    pth = Vars.InstalledCurrentCADProductPath + "\\icad.exe";
                }
            }
            else if (Vars.InstalledCurrentCADProductPath.ToLower().Contains("bricscad"))//For bricscad
            {
                pth = Vars.InstalledCurrentCADProductPath + "\\" + "bricscad.exe";
            }
            else//For AutoCAD
            {
                pth = Vars.InstalledCurrentCADProductPath + "\\" + "acad.exe";
            }
            ProcessStartInfo Info = new ProcessStartInfo()
            {
                UseShellExecute = false,
                WorkingDirectory = Environment.CurrentDirectory,
                FileName = pth
            };
            try
            {
                // The startup executable in the installation folder runs instead of pth and gets
                // it as one quoted argument, so a path with spaces stays whole.
                Info.FileName = IxdeRoInstallationpath + "\\" + "IxdeRoEL_Startup.exe";
                Info.Arguments = "\"" + pth + "\"";
                Process.Start(Info);
                // The exit comes only after Process.Start succeeds. If Process.Start throws, the
                // error is logged and the window stays open.
                Environment.Exit(0);

            }
            catch (Exception x)
            {
                LogBL.WriteLog("Error 3618 " + x.Message + " " + x.StackTrace);
            }
        }
        /// <summary>
        /// One button serves both uses. radioUninstallOtherComputer_Checked gives it a label
        /// starting with "Avinstallera", and that prefix, compared case-insensitively, sends the
        /// click to the uninstall path instead of starting the CAD program.
        /// </summary>
        private void OpenIxdeRoELLT_Click(object sender, RoutedEventArgs e)
        {
            if (OpenIxdeRoELLT.Content.ToString().ToLower().StartsWith("avinstallera"))
            {
                Window_Loaded(sender, e);
                parentgridTransferLic.Visibility = Visibility.Hidden;
                gridTransferLic.Visibility = Visibility.Hidden;
                alluninstallbuttons.Visibility = Visibility.Visible;
                btn_uninstall_Click(sender, e);
            }
            else
                OpenCADAapp();
        }
        private void UpdatedSetupDownloadLink_Click(object sender, RoutedEventArgs e)
        {
            launchBrowser(Vars.new_setup_download_link);
        }

        public void launchBrowser(string url)
        {
            string browser = "iexplore.exe";

            using (RegistryKey userChoiceKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice"))
            {
                if (userChoiceKey != null)
                {
                    object progIdValue = userChoiceKey.GetValue("Progid");
                    if (progIdValue != null)
                    {
                        if (progIdValue.ToString().ToLower().Contains("chrome"))
                            browser = "chrome.exe";
                        else if (progIdValue.ToString().ToLower().Contains("firefox"))
                            browser = "firefox.exe";
                        else if (progIdValue.ToString().ToLower().Contains("safari"))
                            browser = "safari.exe";
                        else if (progIdValue.ToString().ToLower().Contains("opera"))
                            browser = "opera.exe";
                    }
                }
            }
            Process.Start(new ProcessStartInfo(browser, url));
        }
        private void radioUninstallthisComputer_Checked(object sender, RoutedEventArgs e)
        {
            // For this computer, retry is shown and the uninstall starts at once.
            showRetry();
            lblUninstallRadioButtons.Visibility = Visibility.Hidden;
            btn_uninstall_Click(sender, e);
        }
        private void radioUninstallOtherComputer_Checked(object sender, RoutedEventArgs e)
        {
            // For another computer, the uninstall buttons are hidden and the transfer panel is
            // shown. The shared button is relabelled so OpenIxdeRoELLT_Click uninstalls, and then
            // the transfer starts.
            showRetry();
            lblUninstallRadioButtons.Visibility = Visibility.Hidden;
            alluninstallbuttons.Visibility = Visibility.Hidden;
            parentgridTransferLic.Visibility = Visibility.Visible;
            StackPanelFinishTransfer.Visibility = Visibility.Hidden;
            OpenIxdeRoELLT.Content = "Avinstallera " + Vars.vvscaption;
            TransferLicOtherComputer();
        }

        private void btn_Uninstall_transfer_Click(object sender, RoutedEventArgs e)
        {
            // Sets RowIndex to 4 and replaces the uninstall panels with the two uninstall radio
            // buttons.
            RowIndex = 4;
            DisableButtons();
            ShowBackButton();
            lblUninstall.Visibility = Visibility.Hidden;
            lbl_uninstall.Visibility = Visibility.Hidden;
            lblUninstallRadioButtons.Visibility = Visibility.Visible;
            griduninstallopencadapp.Visibility = Visibility.Hidden;
            griduninstall.Visibility = Visibility.Hidden;
        }
        private void btn_startapp_Click(object sender, RoutedEventArgs e)
        {
            Hide();
            OpenIxdeRoELLT_Click(sender, e);
            // This exit is reached when OpenIxdeRoELLT_Click returns, which means after the
            // uninstall path or a failed CAD start. A successful start already exits inside
            // OpenCADAapp.
            Environment.Exit(0);
        }
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Prepares the no-internet transfer first, then offers to save a .cde return file
            // named from the first nine characters of the SerialKey value.
            btnTransfer_Click_NoInternet();
            System.Windows.Forms.SaveFileDialog a = new System.Windows.Forms.SaveFileDialog();
            a.Filter = "*.cde|*.cde";
            RegistryKey local3 = Registry.CurrentUser;
            local3 = local3.CreateSubKey(Vars.HKEY_CURRENT_USER_SETTINGS);
            string seria = string.Empty;

            if (local3.GetValue("SerialKey") != null)
            {
                seria = (string)local3.GetValue("SerialKey");
            }
            a.FileName = seria.Substring(0, 9) + "-SendToIxdeRoSupport.cde";
            if (a.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                BinaryReadWriteClass c = new BinaryReadWriteClass();
                // The file is written only when the user confirms the dialog, and the confirmation
                // message follows the write.
                c.WriteBinary(a.FileName);
                System.Windows.Forms.MessageBox.Show("Returfilen för licensen är nu sparad ", Vars.vvsdirektVersion);
            }

        }
        private void BtnMore_Click(object sender, RoutedEventArgs e)
        {
            // Opens the address dialog modally with IsMore set.
            ELdirektUI.frmIsAddress a = new ELdirektUI.frmIsAddress();
            a.IsMore = true;
            a.ShowDialog();
        }
        private void btnBacka_Click(object sender, RoutedEventArgs e)
        {
            // Resets the window to its start state. It reruns Window_Loaded, re-enables the
            // buttons, shows the main labels, hides the progress, update and transfer panels,
            // clears every radio button and hides the back button.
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
}
