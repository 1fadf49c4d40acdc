using ELdirektUI;
using Microsoft.Win32;
using PeldeNia.Class;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace PeldeNia
{
    /// <summary>
    /// Interaction logic for UnInstallWindow.xaml: start-up, the jobs started from its buttons and
    /// the progress helpers that the worker threads call.
    /// </summary>
    public partial class UnInstallWindow : Window
    {
        /// <summary>The HKEY_CURRENT_USER key of this version's settings.</summary>
        string regPath { get { return Vars.HKEY_CURRENT_USER_SETTINGS; } }

        bool updatesChecked;

        public UnInstallWindow()
        {
            InitializeComponent();
            _view = this;
        }

        public static UnInstallWindow getInstance()
        {
            return _view;
        }

        /// <summary>
        /// Finds the install folder from the uninstall entry's log path and the CAD program the
        /// product is installed in from its .in file. Runs again on Back and Esc.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string regUninstString = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
            string unstLogPath = RFunct.ReadValue(Registry.LocalMachine, regUninstString + "\\" + Vars.vvsdirektVersion, "UnstLogPath");
            for (int i = 0; unstLogPath == null && i < Vars.vvsdirektVersionPrevious.Length; i++)
            {
                unstLogPath = RFunct.ReadValue(Registry.LocalMachine, regUninstString + "\\" + Vars.vvsdirektVersionPrevious[i], "UnstLogPath");
            }
            if (unstLogPath == null)
            {
                EnvironmentExit("Error: Saknar installations LOG fil. Avinstallationen misslyckades. Kontakta IxdeRo för support. ");
                return;
            }
            mpsluninstFinfo = new FileInfo(unstLogPath);
            rDir = mpsluninstFinfo.Directory;
            IxdeRoInstallationpath = rDir.FullName;
            Vars.IxdeRopath = IxdeRoInstallationpath;
            GblVal.AppPath = IxdeRoInstallationpath;

            // <install>\<vvsfilename>.in: one line "CAD folder$CAD product$CAD registry key".
            FileInfo inFile = new FileInfo(IxdeRoInstallationpath + "\\" + Vars.vvsfilename + ".in");
            if (inFile.Exists)
            {
                foreach (string line in File.ReadAllLines(inFile.FullName).Where(l => l.Contains("$")))
                {
                    string[] parts = line.Trim().Split('$');
                    CurrentCADProductPath = parts[0];
                    CurrentProductName = parts[1];
                    requiredhkey = parts.Last();
                }
                Vars.InstalledCurrentCADProductPath = CurrentCADProductPath;
                Vars.InstalledProductName = CurrentProductName;
            }
            if (Vars.InstalledProductName == null) Vars.InstalledProductName = string.Empty;
            if (Vars.InstalledCurrentCADProductPath == null) Vars.InstalledCurrentCADProductPath = string.Empty;

            Title = Vars.vvscaption + " " + Vars.DisplayVersion + (string.IsNullOrEmpty(Vars.InstalledProductName) ? "" : " - " + Vars.InstalledProductName);
            btn_startapp.IsEnabled = !string.IsNullOrEmpty(Vars.InstalledCurrentCADProductPath);

            if (!updatesChecked)
            {
                updatesChecked = true;
                CheckForUpdates();
            }
        }

        /// <summary>
        /// Reads the update manifest named by the setting UpdateManifest (root element with the
        /// attributes version and url). A newer version than this one is offered in parentUpdater;
        /// its url is the new setup's download link.
        /// </summary>
        private void CheckForUpdates()
        {
            m_manifest = null;
            if (string.IsNullOrEmpty(Vars.UpdateManifest))
                return;
            try
            {
                m_manifest = XDocument.Load(Vars.UpdateManifest);
                string version = (string)m_manifest.Root.Attribute("version");
                if (new Version(version) > new Version(Vars.DisplayVersion))
                {
                    Vars.new_setup_download_link = (string)m_manifest.Root.Attribute("url");
                    lblCheckForUpdates.Content = "Ny version " + version + " av " + Vars.vvscaption + " finns";
                    parentUpdater.Visibility = Visibility.Visible;
                }
                else
                {
                    lblCheckForUpdates.Content = Vars.vvscaption + " är uppdaterad";
                    m_manifest = null;
                }
            }
            catch (Exception ex)
            {
                m_manifest = null;
                LogBL.WriteLog("CheckForUpdates " + ex.Message);
            }
        }

        /// <summary>Downloads the setup named in the manifest, starts it and shows the finished view.</summary>
        private void LaunchUpdater(XDocument manifest)
        {
            string url = manifest == null ? null : (string)manifest.Root.Attribute("url");
            if (string.IsNullOrEmpty(url))
            {
                launchBrowser(Vars.new_setup_download_link);
                return;
            }
            parentUpdater.Visibility = Visibility.Hidden;
            DisableButtons();
            lblCheckForUpdates.Content = "Hämtar uppdatering…";
            string target = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(url).LocalPath));
            System.Net.WebClient client = new System.Net.WebClient();
            // Raised on this window's thread, so the view can be changed here.
            client.DownloadFileCompleted += (s, ev) =>
            {
                client.Dispose();
                if (ev.Error != null)
                {
                    LogBL.WriteLog("LaunchUpdater " + ev.Error.Message);
                    lblCheckForUpdates.Content = "Uppdateringen kunde inte hämtas";
                    UpdatedSetupDownloadLink.Visibility = Visibility.Visible;
                    EnableButtons();
                    return;
                }
                Process.Start(target);
                UpdatesFinished();
            };
            client.DownloadFileAsync(new Uri(url), target);
        }

        /// <summary>The full name of the first file of the installation that another program holds open, or "".</summary>
        private string CheckFilesIsInOpen()
        {
            if (string.IsNullOrEmpty(IxdeRoInstallationpath))
                return string.Empty;
            string[] files = { Vars.eldirektfilename + ".sys", Vars.vvsfilename + ".config", Vars.eldirektfilename + "UI.dll.config" };
            foreach (string name in files)
            {
                FileInfo f = new FileInfo(IxdeRoInstallationpath + "\\" + name);
                if (f.Exists && IsFileLocked(f))
                    return f.FullName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Called by the cleanup dialog when the user answers Yes: runs CleanUp on a worker thread
        /// with the dialog's bar and tells the dialog the result.
        /// </summary>
        private void InvokeCleanup()
        {
            CleanupWPF dialog = (CleanupWPF)Vars.cleanupwpf;
            Dispatcher dispatcher = dialog.Dispatcher;
            AsyncCleanup caller = new AsyncCleanup(CleanUp);
            caller.BeginInvoke((ProgressBar)Vars.progressbar, dispatcher, ar =>
            {
                string result = null;
                try
                {
                    result = caller.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    LogBL.WriteLog("CleanUp " + ex.Message + " " + ex.StackTrace);
                }
                dispatcher.Invoke(() => dialog.CleanupFinished(result));
            }, null);
        }

        public void DisableButtons()
        {
            btn_register.IsEnabled = false;
            btn_repair.IsEnabled = false;
            btn_Uninstall_transfer.IsEnabled = false;
            btn_startapp.IsEnabled = false;
        }

        public void EnableButtons()
        {
            btn_register.IsEnabled = true;
            btn_repair.IsEnabled = true;
            btn_Uninstall_transfer.IsEnabled = true;
            btn_startapp.IsEnabled = !string.IsNullOrEmpty(Vars.InstalledCurrentCADProductPath);
        }

        private void ShowBackButton()
        {
            btnBacka.Visibility = Visibility.Visible;
        }

        /// <summary>Sets the bar from any thread (queued on the bar's thread).</summary>
        private void SetProgressBarValue(ProgressBar progressbar, double value)
        {
            progressbar.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => progressbar.Value = value));
        }

        /// <summary>Sets the label's text from any thread (queued on the label's thread).</summary>
        private void UpdateProgress(Label label, string text)
        {
            label.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => label.Content = text));
        }

        /// <summary>
        /// Uninstall on this computer: the TelmeNix cleanup (licence hand-back, registry, files,
        /// shortcuts) on a worker thread.
        /// </summary>
        private void btn_uninstall_Click(object sender, RoutedEventArgs e)
        {
            RowIndex = 4;
            DisableButtons();
            lblUninstallRadioButtons.Visibility = Visibility.Hidden;
            griduninstallopencadapp.Visibility = Visibility.Hidden;
            griduninstallprogress.Visibility = Visibility.Visible;
            lblUninstallProgress.Content = "Avinstallerar " + Vars.vvscaption + "…";
            progressBarUninstall.Value = 0;
            Vars.Mode = InstallMode.UnInstall;
            Dispatcher dispatcher = Dispatcher;
            AsyncUnInstall caller = new AsyncUnInstall(UnInstall);
            caller.BeginInvoke(dispatcher, ar =>
            {
                bool ok = false;
                try
                {
                    ok = caller.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    LogBL.WriteLog("UnInstall " + ex.Message + " " + ex.StackTrace);
                }
                dispatcher.Invoke(() => UnInstallFinished(ok));
            }, null);
        }

        private bool UnInstall(Dispatcher dispatcher)
        {
            string cleanupresult = CleanUp(progressBarUninstall, dispatcher);
            Vars.UnInstallResult = cleanupresult != null;
            return Vars.UnInstallResult;
        }

        private void UnInstallFinished(bool ok)
        {
            if (ok)
            {
                UpdateProgress(lblUninstallProgress, Vars.vvscaption + " är avinstallerad");
                System.Windows.MessageBox.Show(Vars.vvscaption + " är avinstallerad.", Vars.vvsdirektVersion);
                Environment.Exit(0);
            }
            string openfile = CheckFilesIsInOpen();
            System.Windows.MessageBox.Show("Avinstallationen kunde inte utföras. " + (TelmeNix.GblVal.IsCADClosed ? "" : Vars.InstalledProductName + " måste stängas. ") + openfile, Vars.vvsdirektVersion);
            griduninstallprogress.Visibility = Visibility.Hidden;
            griduninstallopencadapp.Visibility = Visibility.Visible;
            EnableButtons();
        }

        /// <summary>
        /// Repair: the product list comes from the .in file of the installation (Regfun in repair
        /// mode), then RepairCopyfile.copy restores the files on a worker thread.
        /// </summary>
        private void btn_repair_Click(object sender, RoutedEventArgs e)
        {
            RowIndex = 1;
            showRetry();
            DisableButtons();
            Vars.Mode = InstallMode.Repair;
            Vars.RepairPath = IxdeRoInstallationpath;
            Vars.IxdeRopath = IxdeRoInstallationpath;
            new Regfun().DoReg();
            griduninstallopencadapp.Visibility = Visibility.Hidden;
            griduninstallprogress.Visibility = Visibility.Visible;
            progressBarUninstall.Value = 0;
            Dispatcher dispatcher = Dispatcher;
            RepairCopyfile repair = new RepairCopyfile();
            AsyncCopyfile caller = new AsyncCopyfile(repair.copy);
            caller.BeginInvoke(progressBarUninstall, lblUninstallProgress, dispatcher, ar =>
            {
                bool ok = false;
                try
                {
                    ok = caller.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    LogBL.WriteLog("Repair " + ex.Message + " " + ex.StackTrace);
                }
                dispatcher.Invoke(() =>
                {
                    System.Windows.MessageBox.Show(ok ? Vars.vvscaption + " är reparerad." : "Reparationen misslyckades. Se loggfilen.", Vars.vvsdirektVersion);
                    griduninstallprogress.Visibility = Visibility.Hidden;
                    griduninstallopencadapp.Visibility = Visibility.Visible;
                    EnableButtons();
                });
            }, null);
        }

        /// <summary>Licence extension (Ctrl+2): the licence server's new period is applied by applyLic.</summary>
        private void btn_ExtendLic_Click(object sender, RoutedEventArgs e)
        {
            RowIndex = 2;
            DisableButtons();
            stackPanelextenlic.Visibility = Visibility.Hidden;
            gridextendlicprogress.Visibility = Visibility.Visible;
            LicenseExtendLabel.Visibility = Visibility.Hidden;
            progressBarExtendLic.Value = 0;
            lbl_ExtendLicProgress.Content = "Hämtar licensinformation…";
            Dispatcher dispatcher = Dispatcher;
            AsyncExtendLicenseOnline caller = new AsyncExtendLicenseOnline(ExtendLicenseOnline);
            caller.BeginInvoke(IxdeRoInstallationpath + "\\" + Vars.eldirektfilename + ".sys", progressBarExtendLic, lbl_ExtendLicProgress, dispatcher, ar =>
            {
                ExtendLicenseResult result;
                try
                {
                    result = caller.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    result = new ExtendLicenseResult { Result = false, Exception = ex, Reason = ex.Message };
                }
                resultExtended = result;
                dispatcher.Invoke(() =>
                {
                    LicenseExtendLabel.Content = result.Result ? "Licensen är förlängd" : "Licensen kunde inte förlängas. " + result.Reason;
                    LicenseExtendLabel.Visibility = Visibility.Visible;
                    EnableButtons();
                });
            }, null);
        }

        /// <summary>
        /// Asks the licence server for the licence's period (the serial key is taken from the .sys
        /// file, else from the registry) and applies it; the subscriptions stay as they are.
        /// </summary>
        private ExtendLicenseResult ExtendLicenseOnline(string filename, ProgressBar progressbar, Label progresslbl, Dispatcher dispatcher)
        {
            new RegisterBL().DeSerialise1(filename);
            string serial = GblVal.IxdeRoReg != null && !string.IsNullOrEmpty(GblVal.IxdeRoReg.SerialKey) ? GblVal.IxdeRoReg.SerialKey : RFunct.ReadValue(Registry.CurrentUser, regPath, "SerialKey");
            GetLicenseBL gb = new GetLicenseBL();
            if (string.IsNullOrEmpty(serial) || !gb.IsNetworkAvailable() || !gb.IsAddressAvailable())
                return new ExtendLicenseResult { Result = false, Reason = "Licensservern kan inte nås." };
            string totaldays = gb.gettotaldays(serial);
            string regdate = GblVal.Encrypt(gb.getminregdate(serial));
            string[] ids = GetSubscriptionsFromDll() ?? new string[] { };
            string[] versions = GetSubscriptionsVersionFromDll() ?? new string[] { };
            return applyLic(string.Join(";", versions), string.Join(",", ids), totaldays, regdate, progressbar, progresslbl, dispatcher);
        }

        /// <summary>
        /// Licence transfer to another computer: hands the licence back to the licence server;
        /// when that can't be reached, the offline return file is offered.
        /// </summary>
        private void TransferLicOtherComputer()
        {
            gridTransferLic.Visibility = Visibility.Visible;
            lblRadioButtons.Visibility = Visibility.Visible;
            ShowBackButton();
            if (LicenseTransfer.HandBack(regPath))
            {
                radioOtherComputer.IsChecked = true;
                StackPanelFinishTransferlt.Visibility = Visibility.Visible;
                StackPanelFinishTransfer.Visibility = Visibility.Visible;
            }
            else
            {
                radiothisComputer.IsChecked = true;
                ELdirektUI.frmIsAddress a = new ELdirektUI.frmIsAddress();
                a.IsMore = true;
                a.ShowDialog();
            }
        }

        /// <summary>
        /// Offline transfer: the licence on this computer is given up before its return file is
        /// saved for IxdeRo Support, so the uninstall that follows hands nothing back online.
        /// </summary>
        private void btnTransfer_Click_NoInternet()
        {
            radioOtherComputerNoInternet.IsChecked = true;
            LicenseTransfer.GiveUp(regPath);
            StackPanelFinishTransferlt.Visibility = Visibility.Visible;
            StackPanelFinishTransfer.Visibility = Visibility.Visible;
        }

    }
}
