/*
 * Starts the application: it hooks global exception handlers, stores the user's data folders, and,
 * when not running as administrator, writes the current user's name under the program data folder,
 * relaunches itself with runas and exits. In the elevated run, CheckAlreadyInstalled reads the
 * uninstall registry entries and sets the Vars flags that pick MainWindow or UnInstallWindow, so
 * it must run before that choice. Startup then writes the UI library next to the executable if it
 * is missing, and exits if another PeldeNia process exists. Only after all of this is the chosen
 * window shown.
 */
using PeldeNia.Class;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Principal;
using System.Windows;

namespace PeldeNia
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The AppDomain handler catches exceptions on any thread, and the dispatcher handler
        /// catches those on the UI thread. Both pass a source label so the log shows which path
        /// fired. The dispatcher handler does not set e.Handled, so the exception still propagates
        /// after it is logged.
        /// </summary>
        private void SetupExceptionHandling()
        {
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
                    HandleUnhandledException((Exception)e.ExceptionObject, "AppDomain.CurrentDomain.UnhandledException");

            DispatcherUnhandledException += (s, e) =>
            {
                HandleUnhandledException(e.Exception, "Application.Current.DispatcherUnhandledException");
            };
        }

        /// <summary>
        /// Writes three log lines (source, message, then message with stack trace). The final text
        /// goes to the live UnInstallWindow through EnvironmentExit, or to a message box when no
        /// instance exists.
        /// </summary>
        private void HandleUnhandledException(Exception exception, string source)
        {
            string messageBoxText = $"Unhandled exception ({source})";
            LogBL.WriteLog(messageBoxText);
            // Reassigned so the text passed on below carries the exception message rather than the
            // source label.
            messageBoxText = $"Unhandled exception {exception.Message}";
            LogBL.WriteLog(messageBoxText);
            LogBL.WriteLog($"{exception.Message} {exception.StackTrace}");

            if(UnInstallWindow.getInstance()!=null)
            UnInstallWindow.getInstance().EnvironmentExit(messageBoxText);
            else
            MessageBox.Show(messageBoxText);            
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try {
                SetupExceptionHandling();

                // The roaming and local application data paths are kept in Vars for other code to
                // use.
                var t = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                Vars.CurrentUserApplicationDataPath = t;

                
                        t = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        Vars.CurrentUserLocalApplicationDataPath = t;
                    FileInfo file;

                try
                {
                    // The name is saved before the runas relaunch, while the identity is still the
                    // unelevated user's.
                    if (!IsRunAsAdmin())
                    {
                        FileInfo fileL = new FileInfo(Vars.ProgramData + @"\IxdeRo\IxdeRo EL Ver4\UserName.txt");
                        if (!fileL.Directory.Exists)
                        {
                            fileL.Directory.Create();
                        }
                        System.IO.File.WriteAllText(fileL.FullName, WindowsIdentity.GetCurrent().Name.ToString());
                        // Elevate's result is ignored: the process exits whether or not the
                        // elevated copy started, so a declined UAC prompt simply ends the
                        // application.
                        Elevate();
                        Environment.Exit(0);
                    }
                }
                catch (Exception exc)
                {
                    // Any failure in the elevation block also ends the process, with exit code 0
                    // and nothing logged.
                    Environment.Exit(0);
                }
                // Sets Vars.showlicterms and Vars.isElevated, which the window choice below reads.
                CheckAlreadyInstalled();



                if (Vars.showlicterms)
                {
                    MainWindow = new MainWindow();
                }
                else
                {
                    MainWindow = new UnInstallWindow();
                }
                file = new FileInfo(Assembly.GetExecutingAssembly().Location);
                // The path is the executable's folder plus Vars.vvsfilename and "UI.dll". An
                // existing file is left untouched.
                if (!System.IO.File.Exists(file.Directory.FullName + "\\" + Vars.vvsfilename + "UI.dll")) {
                    Copyfile p = new Copyfile();
                    p.readResDest(Vars.vvsfilename + "UI.dll", file.Directory.FullName + "\\" + Vars.vvsfilename + "UI.dll", Assembly.GetExecutingAssembly());
                }
                try
                {
                    // Single-instance check: any other process named PeldeNia causes this one to
                    // exit before a window is shown.
                    foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
                    {
                        if (process.ProcessName == "PeldeNia")
                        {
     
                                if (process.Id != System.Diagnostics.Process.GetCurrentProcess().Id)
                                {

                                    Environment.Exit(0);
                                }
                        }
                    }
                }
                catch (Exception exce)
                {
                System.Windows.MessageBox.Show("Process " + exce.Message + " " + exce.StackTrace);
                }
                MainWindow.Show();
                
            }
            #region CatchException
            catch (Exception exc)
            {
                // Startup failures are logged and the application is shut down, so it never
                // stays open with no window.
                LogBL.WriteLog(exc.Message + " " + exc.StackTrace);
                Shutdown(1);
            }

            #endregion
        }
        /// <summary>
        /// Under UAC, an administrator account running with a filtered token returns false here,
        /// which triggers the relaunch.
        /// </summary>
        internal static bool IsRunAsAdmin()
    {
            var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
        return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    private static bool Elevate()
    {
       // Element 0 is the executable path, so only the real arguments are forwarded to the
       // elevated copy.
       List<string> args = Environment.GetCommandLineArgs().ToList();
        args.RemoveAt(0);

        // UseShellExecute must be true for the "runas" verb to raise the UAC prompt.
        var startInfo = new System.Diagnostics.ProcessStartInfo
        {
           
            UseShellExecute = true,
            WorkingDirectory = Environment.CurrentDirectory,
            FileName = System.Windows.Forms.Application.ExecutablePath,
            Arguments = string.Join(" ", args.ToArray()),
            Verb = "runas"

        };

        try
        {
            System.Diagnostics.Process.Start(startInfo);
            return true;
        }
        catch
        {
            // Start throws when the prompt is cancelled or the launch fails, and that case is
            // reported as false.
            return false;
        }
    }
        private void CheckAlreadyInstalled()
        {
            #region checkisElevated
            // Both flags are reset first, so a failed check leaves them false and UnInstallWindow
            // is chosen.
            Vars.isElevated = false;
            Vars.showlicterms = false;
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                Vars.isElevated = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception exe)
            {
                MessageBox.Show("Error isElevated " + exe.Message + " " + exe.StackTrace);
            }

            #endregion

            #region checkiSInstalled
            String keyname = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

            string unstLogPath = null;
            try
            {
                unstLogPath = RFunct.ReadValue(Microsoft.Win32.Registry.LocalMachine, keyname + @"\" + Vars.vvsdirektVersion, "UnstLogPath");
            }
            catch (Exception exe)
            {
                MessageBox.Show("Error UnstLogPath " + exe.Message + " " + exe.StackTrace);
            }
            // Example: if the current version's key has no UnstLogPath and the previous-versions
            // array holds two names, the first is tried, then the second. The first non-null value
            // stops the loop, and an error on one entry is shown and the loop moves on.
            if (unstLogPath == null)
            {
                for (int i = 0; i < Vars.vvsdirektVersionPrevious.Length; i++)
                {
                    try
                    {
                        unstLogPath = RFunct.ReadValue(Microsoft.Win32.Registry.LocalMachine, keyname + @"\" + Vars.vvsdirektVersionPrevious[i], "UnstLogPath");
                        if (unstLogPath != null)
                        {
                            break;
                        }
                    }
                    catch (Exception exe)
                    {
                        MessageBox.Show("Error UnstLogPath " + exe.Message + " " + exe.StackTrace);
                    }
                }
            }
            bool alreadyInstalled = false;
            if (unstLogPath != null)
            {
                alreadyInstalled = true;
            }
            #endregion
            try
            {
                // Elevated with no uninstall entry found sets showlicterms, which opens
                // MainWindow. Any found entry, or a non-elevated process, leads to
                // UnInstallWindow.
                if (Vars.isElevated && !alreadyInstalled)
                {
                    Vars.showlicterms = true;
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show("Error if (isElevated && !alreadyInstalled) " + exe.Message + " " + exe.StackTrace);
            }
        }

    }
}
