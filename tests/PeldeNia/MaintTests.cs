/*
 * Tests the maintenance code against an installation laid out under a temp root. The root holds an
 * install folder, a CAD folder, a desktop and a plotter folder; the temporary registry holds
 * uninstall, settings and CAD profile keys. The constructor points the desktop lookup and
 * ALLUSERSPROFILE at that root and sets the encryption password. Dispose deletes the keys and the
 * root and returns to install mode. LayOutInstallation builds the installed state and loads the
 * cleanup form, which the cleanup tests drive through private methods via Call.
 * MaintExtendLicenceTests runs applyLic on a window built without its constructor and checks the
 * day counts it writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml;
using Microsoft.Win32;
using PeldeNia;
using Xunit;

namespace Tests.PeldeNia
{
    /// <summary>
    /// The maintenance window's jobs, through the code they run that needs no WPF type: the TelmeNix
    /// cleanup (uninstall), the repair's clean-up of old menus and blacklist flags, the licence
    /// transfer (offline return file, hand-back refused by the licence server).
    /// </summary>
    [Collection("PeldeNia")]
    public class MaintTests : IDisposable
    {
        /// <summary>
        /// Parent of the product's uninstall entry, whose name is Vars.vvsdirektVersion.
        /// </summary>
        const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        /// <summary>
        /// Machine-wide uninstall key that the cleanup must delete.
        /// </summary>
        const string Guid4 = @"Software\wow6432node\microsoft\windows\currentversion\uninstall\{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";
        /// <summary>
        /// The CAD program's per-user key. Its FixedProfile holds the licence flag, and its
        /// Profiles hold the plotter folder.
        /// </summary>
        const string CadKey = @"SOFTWARE\Autodesk\AutoCAD\R23.1\ACAD-3001:409";
        /// <summary>
        /// Paths under root, set for each instance.
        /// </summary>
        readonly string root, inst, cad, desk, plotters;

        public MaintTests()
        {
            MonoTempRegistry.Use();
            WpfStandIn.Use();
            root = Path.Combine(Path.GetTempPath(), "maint-" + Guid.NewGuid().ToString("N"));
            inst = Path.Combine(root, "IxdeRo", "IxdeRo EL Ver4");
            cad = Path.Combine(root, "AutoCAD 2020");
            desk = Path.Combine(root, "Desktop");
            plotters = Path.Combine(root, "Plotters");
            foreach (string d in new[] { inst, cad, desk, plotters }) Directory.CreateDirectory(d);
            // Under Mono the desktop folder lookup resolves through XDG_DESKTOP_DIR, so shortcut
            // clean-up works on desk.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desk);
            if (Environment.GetEnvironmentVariable("ALLUSERSPROFILE") == null)
                Environment.SetEnvironmentVariable("ALLUSERSPROFILE", root);
            // Key for Vars.Encrypt and Vars.Dycrypt in these tests.
            Vars.EncryptPassword = "test-password";
        }

        public void Dispose()
        {
            // The false argument makes each delete do nothing when the key is absent.
            Registry.LocalMachine.DeleteSubKeyTree(Uninstall + "\\" + Vars.vvsdirektVersion, false);
            Registry.CurrentUser.DeleteSubKeyTree(Vars.HKEY_CURRENT_USER_SETTINGS, false);
            // The user hive that the repair test adds.
            Registry.Users.DeleteSubKeyTree("S-1-5-21-test", false);
            Registry.CurrentUser.DeleteSubKeyTree(CadKey + @"\Profiles", false);
            Vars.Mode = InstallMode.Install;
            // Errors are swallowed, so a file still in use cannot fail a test whose asserts have
            // already passed.
            try { Directory.Delete(root, true); } catch (Exception) { }
        }

        static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwrapping lets FindInstallation catch InvalidOperationException directly.
                throw e.InnerException;
            }
        }

        static string Setting(string name)
        {
            // Reads one value from the product's settings key; the tests expect null when it is
            // absent.
            return global::PeldeNia.Class.RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, name);
        }

        string File_(string dir, string name)
        {
            // Creates missing folders, so nested names such as Support\x.lsp work. Each file holds
            // "x".
            string p = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            File.WriteAllText(p, "x");
            return p;
        }

        /// <summary>An installed product as the installer leaves it: uninstall entry, settings, .in/.sys files, CAD files, shortcut.</summary>
        TelmeNix.frmMain LayOutInstallation()
        {
            // Points the uninstall entry at the install folder's log file.
            Registry.LocalMachine.CreateSubKey(Uninstall + "\\" + Vars.vvsdirektVersion).SetValue("UnstLogPath", Path.Combine(inst, "uninst.isu"));
            Registry.LocalMachine.CreateSubKey(Guid4).SetValue("DisplayName", "x");
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(Vars.HKEY_CURRENT_USER_SETTINGS);
            settings.SetValue("Registered", "false");
            settings.SetValue("CADProgram", "AutoCAD 2020");
            // Licence flag in the CAD's fixed profile, which the cleanup removes.
            Registry.CurrentUser.CreateSubKey(CadKey + @"\FixedProfile\General").SetValue("evalidlicense", "TRUE");
            // Plotter folder of the CAD profile; the cleanup deletes only the product's .pc3 files
            // there.
            Registry.CurrentUser.CreateSubKey(CadKey + @"\Profiles\<<Unnamed Profile>>\General").SetValue("PrinterConfigDir", plotters);
            // The .in file holds the CAD folder, the product name and the CAD key, separated by
            // '$'.
            File.WriteAllText(Path.Combine(inst, Vars.vvsfilename + ".in"), cad + "$AutoCAD 2020$" + CadKey);
            // Install folder contents; only IxdeRoELUI.dll and PeldeNia.exe must survive.
            foreach (string f in new[] { "uninst.isu", "IxdeRoEL.sys", "IxdeRoEL.config", "LTCFormEL.dll", "IxdeRoELUI.dll", "PeldeNia.exe", @"IxdeRoPDFWriter\Driver\X64\drv.dll", @"Support\x.lsp" })
                File_(inst, f);
            // In the CAD folder, only acad.exe must survive.
            foreach (string f in new[] { "DalbeLor.dll", "IxdeRoELUI.dll", "acad.exe" })
                File_(cad, f);
            // The product's shortcut is removed; Other.lnk must stay.
            File_(desk, Vars.vvsdirektVersion + ".lnk");
            File_(desk, "Other.lnk");
            foreach (string f in new[] { "IxdeRo DWG To MEGA PDF ACAD.pc3", "IxdeRo PDF Writer_acad_A3L.pc3", "Other.pc3" })
                File_(plotters, f);

            Vars.Mode = InstallMode.UnInstall; // as Avinstallera sets it
            // The load handler is called directly with null sender and args, since the window is
            // never shown.
            TelmeNix.frmMain fm = new TelmeNix.frmMain();
            fm.Form1_Load(null, null);
            // The version the cleanup works on.
            TelmeNix.GblVal.selectedVersion = Vars.vvsdirektVersion;
            return fm;
        }

        /// <summary>GetInstallationPath; under Mono a process that ends while the process list is read makes it throw, so that is retried.</summary>
        static DirectoryInfo FindInstallation(TelmeNix.frmMain fm)
        {
            // Attempts 0 to 4 swallow InvalidOperationException; the sixth attempt (i = 5) lets it
            // through.
            for (int i = 0; ; i++)
            {
                try { return (DirectoryInfo)Call(fm, "GetInstallationPath"); }
                catch (InvalidOperationException) when (i < 5) { }
            }
        }

        [Fact]
        public void Cleanup_removes_keys_files_and_shortcuts_and_keeps_the_protected_files()
        {
            TelmeNix.frmMain fm = LayOutInstallation();

            // button1_Click's path after the licence step: find the installation, then DoWork.
            DirectoryInfo dir = FindInstallation(fm);
            // Here, neither a CAD process nor an open file blocks the cleanup.
            Assert.True(TelmeNix.GblVal.IsCADClosed && TelmeNix.GblVal.IsFilesClosed);
            // Finding the installation also sets the installed product name and its CAD folder.
            Assert.Equal("AutoCAD 2020", Vars.InstalledProductName);
            Assert.Equal(cad, Vars.InstalledCurrentCADProductPath);
            // Sets the private ixderodir field, as the button handler does before DoWork.
            typeof(TelmeNix.frmMain).GetField("ixderodir", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fm, dir);
            Call(fm, "DoWork");

            Assert.Null(Registry.CurrentUser.OpenSubKey(Vars.HKEY_CURRENT_USER_SETTINGS));
            Assert.Null(Registry.LocalMachine.OpenSubKey(Guid4));
            Assert.Null(Registry.LocalMachine.OpenSubKey(Uninstall + "\\" + Vars.vvsdirektVersion));
            Assert.Null(Registry.CurrentUser.OpenSubKey(CadKey + @"\FixedProfile\General").GetValue("evalidlicense"));
            // GetFileSystemInfos lists folders too, so the subfolders must be gone as well. Names
            // are sorted ordinally because the listing order is not fixed.
            Assert.Equal(new[] { "IxdeRoELUI.dll", "PeldeNia.exe" }, Array.ConvertAll(new DirectoryInfo(inst).GetFileSystemInfos(), f => f.Name).OrderBy());
            Assert.Equal(new[] { "acad.exe" }, Array.ConvertAll(new DirectoryInfo(cad).GetFileSystemInfos(), f => f.Name));
            Assert.Equal(new[] { "Other.lnk" }, Array.ConvertAll(new DirectoryInfo(desk).GetFileSystemInfos(), f => f.Name));
            Assert.Equal(new[] { "Other.pc3" }, Array.ConvertAll(new DirectoryInfo(plotters).GetFileSystemInfos(), f => f.Name));
        }

        /// <summary>Whether the process list names the process acad, as GetInstallationPath reads it.</summary>
        static bool ListedAsAcad(int id)
        {
            // A process list that cannot be read counts as not yet listed, so the caller keeps
            // waiting.
            try { return Array.Exists(Process.GetProcesses(), q => q.Id == id && q.ProcessName.ToLower() == "acad"); }
            catch (InvalidOperationException) { return false; }
        }

        [Fact]
        public void Cleanup_is_stopped_by_a_running_CAD_program_or_an_open_registration_file()
        {
            TelmeNix.frmMain fm = LayOutInstallation();
            // With no sharing allowed, the code sees the registration file as open.
            using (new FileStream(Path.Combine(inst, "IxdeRoEL.sys"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                FindInstallation(fm);
                Assert.True(TelmeNix.GblVal.IsCADClosed);
                Assert.False(TelmeNix.GblVal.IsFilesClosed);
            }

            string fakeCad = Path.Combine(root, "acad");
            // A copy of /bin/sleep named acad shows in the process list as acad while it sleeps
            // for 30 seconds.
            File.Copy("/bin/sleep", fakeCad);
            using (Process p = Process.Start(fakeCad, "30"))
            {
                try
                {
                    // The started program takes the name acad only once it has been exec'd.
                    for (int i = 0; i < 100 && !ListedAsAcad(p.Id); i++)
                        System.Threading.Thread.Sleep(100);
                    // This runs after up to 100 polls of 100 ms each. With a CAD program running,
                    // IsFilesClosed is also false, even though the .sys file is no longer held.
                    FindInstallation(fm);
                    Assert.False(TelmeNix.GblVal.IsCADClosed);
                    Assert.False(TelmeNix.GblVal.IsFilesClosed);
                }
                finally { p.Kill(); }
            }
            // Neither blocked run deleted anything.
            Assert.True(File.Exists(Path.Combine(inst, "IxdeRoEL.sys")));
        }

        [Fact]
        public void Repair_restores_the_libraries_and_the_loader_in_the_CAD_folder_named_in_the_in_file()
        {
            // btn_repair_Click: repair mode, the product list from <install>\IxdeRoEL.in, then RepairCopyfile.copy.
            string acad = Path.Combine(root, "AutoCAD 2022");
            // A minimal exe config; the repair must add the startup element with the v4.0 runtime.
            File.WriteAllText(File_(acad, "acad.exe.config"), "<configuration><runtime /></configuration>");
            // User code in the release's support LISP file, which must be kept.
            File.WriteAllText(File_(acad, @"Support\acad2022.lsp"), "(princ \"user code\")\r\n");
            // The .in file names the new CAD folder, its product name and its key.
            File.WriteAllText(Path.Combine(inst, Vars.vvsfilename + ".in"), acad + @"$AutoCAD 2022 - English$SOFTWARE\Autodesk\AutoCAD\R24.1\ACAD-5101:409");
            // Old menu files, which the repair deletes.
            foreach (string ext in new[] { ".mnc", ".cuix" })
                File_(inst, Vars.vvsfilename + ext);
            // The shipped UI config from the installer's resources, which the repair rewrites.
            using (Stream shipped = typeof(Vars).Assembly.GetManifestResourceStream("PeldeNia.Brand.IxdeRoELUI.dll.config"), f = File.Create(Path.Combine(inst, "IxdeRoELUI.dll.config")))
                shipped.CopyTo(f);
            // No other user hive during the copy: loading one (RegLoadKey) needs Windows' advapi32.
            foreach (string user in Registry.Users.GetSubKeyNames())
                Registry.Users.DeleteSubKeyTree(user);
            // Repair mode, with the install path and the repair path both set to inst.
            Vars.Mode = InstallMode.Repair;
            Vars.RepairPath = inst;
            Vars.IxdeRopath = inst;
            try
            {
                // DoReg reads the .in file into Vars.acadList.
                new Regfun().DoReg();
                Assert.Equal(acad, ((string[])Vars.acadList[0])[1]);
                RunRepair();
            }
            finally { Vars.Mode = InstallMode.Install; }

            // Neither old menu file remains.
            Assert.False(File.Exists(Path.Combine(inst, Vars.vvsfilename + ".mnc")) || File.Exists(Path.Combine(inst, Vars.vvsfilename + ".cuix")));
            Assert.True(File.Exists(Path.Combine(inst, "eiutility.dll")));
            XmlDocument uiConfig = new XmlDocument();
            uiConfig.Load(Path.Combine(inst, "IxdeRoELUI.dll.config"));
            XmlNodeList ui = uiConfig.GetElementsByTagName("add");
            // Family, install folder (repair has added a separator to it), release group.
            Assert.Equal(new[] { "acad", inst, "2013" }, new[] { ui[0].Attributes["value"].Value, ui[1].Attributes["value"].Value.TrimEnd('\\'), ui[2].Attributes["value"].Value });
            string config = File.ReadAllText(Path.Combine(acad, "acad.exe.config"));
            Assert.Contains("<startup useLegacyV2RuntimeActivationPolicy=\"true\">", config);
            Assert.Contains("<supportedRuntime version=\"v4.0\"", config);
            Assert.Contains("(getenv \"evalidlicense\")", File.ReadAllText(Path.Combine(acad, "IxdeRoEL2_acad.lsp")));
            string support = File.ReadAllText(Path.Combine(acad, "Support", "acad2022.lsp"));
            // The hook sits on the second line of the support file, and the user code is kept.
            Assert.Contains("IxdeRoEL2_acad.lsp\"))", support.Split('\n')[1]);
            Assert.Contains("(princ \"user code\")", support);
            // doRegister's clean-up of the blacklist flag in every user's hive.
            Registry.Users.CreateSubKey(@"S-1-5-21-test\" + Vars.HKEY_CURRENT_USER_SETTINGS).SetValue("Black", "True");
            // A blacklist flag in a user hive other than the current one. DeleteKeyUsers returns
            // true and removes the value from that hive.
            Assert.True(new RepairCopyfile().DeleteKeyUsers("Black"));
            Assert.Null(Registry.Users.OpenSubKey(@"S-1-5-21-test\" + Vars.HKEY_CURRENT_USER_SETTINGS).GetValue("Black"));
        }

        // Names the WPF control types only after WpfStandIn.Use() (constructor).
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void RunRepair()
        {
            // New controls plus the current thread's dispatcher; copy reports its progress through
            // them.
            Call(new RepairCopyfile(), "copy", new System.Windows.Controls.ProgressBar(), new System.Windows.Controls.Label(), System.Windows.Threading.Dispatcher.CurrentDispatcher);
        }

        [Fact]
        public void Offline_transfer_gives_the_licence_up_and_writes_the_encrypted_serial_to_the_return_file()
        {
            // A registered licence with password and serial.
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(Vars.HKEY_CURRENT_USER_SETTINGS);
            settings.SetValue("Registered", "true");
            settings.SetValue("Password", "PK-1");
            settings.SetValue("SerialKey", "EL4-4200-ABCDEF");
            // The return file is written under root.
            string cde = Path.Combine(root, "EL4-4200--SendToIxdeRoSupport.cde");

            // btnSave_Click: btnTransfer_Click_NoInternet, then the return file.
            LicenseTransfer.GiveUp(Vars.HKEY_CURRENT_USER_SETTINGS);
            // The file holds the encrypted serial: ReadBinary gives it back, and Dycrypt restores
            // the serial.
            new BinaryReadWriteClass().WriteBinary(cde);

            Assert.Equal("EL4-4200-ABCDEF", Vars.Dycrypt(new BinaryReadWriteClass().ReadBinary(cde)));
            // Giving the licence up clears registration and password, and sets Exported and Black.
            Assert.Equal("false", Setting("Registered"));
            Assert.Equal("", Setting("Password"));
            Assert.Equal("True", Setting("Exported"));
            Assert.Equal("True", Setting("Black"));
        }

        [Fact]
        public void Licence_hand_back_refused_by_the_licence_server_leaves_the_licence_registered()
        {
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(Vars.HKEY_CURRENT_USER_SETTINGS);
            settings.SetValue("Registered", "true");
            settings.SetValue("SerialKey", "EL4-4200-ABCDEF");

            // HandBack returns false, and neither Registered nor Exported is touched.
            Assert.False(LicenseTransfer.HandBack(Vars.HKEY_CURRENT_USER_SETTINGS));
            Assert.Equal("true", Setting("Registered"));
            Assert.Null(Setting("Exported"));
        }
    }

    /// <summary>The licence extension's days rule (UnInstallWindow.applyLic with the licence server's new period).</summary>
    [Collection("PeldeNia")]
    public class MaintExtendLicenceTests : IDisposable
    {
        /// <summary>
        /// Install folder for each instance.
        /// </summary>
        readonly string inst = Path.Combine(Path.GetTempPath(), "maint-ext-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// An UnInstallWindow built without its constructor, holding only the fields set in
        /// NewWindow.
        /// </summary>
        readonly object window;

        public MaintExtendLicenceTests()
        {
            MonoTempRegistry.Use();
            WpfStandIn.Use();
            Vars.EncryptPassword = "test-password";
            Directory.CreateDirectory(inst);
            window = NewWindow();
        }

        // Kept out of the constructor: the window's type may be named only after WpfStandIn.Use().
        [MethodImpl(MethodImplOptions.NoInlining)]
        object NewWindow()
        {
            // Skipping the constructor builds no WPF window. The only fields set are the install
            // path and the two progress controls.
            object w = FormatterServices.GetUninitializedObject(typeof(UnInstallWindow));
            Set(w, "IxdeRoInstallationpath", inst);
            Set(w, "progressBarExtendLic", new System.Windows.Controls.ProgressBar());
            Set(w, "lbl_ExtendLicProgress", new System.Windows.Controls.Label());
            return w;
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Vars.HKEY_CURRENT_USER_SETTINGS, false);
            try { Directory.Delete(inst, true); } catch (Exception) { }
        }

        static void Set(object w, string field, object value)
        {
            w.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(w, value);
        }

        static string Date(int daysFromToday)
        {
            // Encrypts the date daysFromToday from today in dd-MM-yyyy form; negative values lie
            // in the past.
            return Vars.Encrypt(DateTime.Today.AddDays(daysFromToday).ToString("dd-MM-yyyy"));
        }

        /// <summary>Runs applyLic with a licence registered daysAgo days ago and the last use lastUse days from today.</summary>
        bool Extend(int daysAgo, int lastUse)
        {
            // An expired config with 30 total days, which the extension should replace.
            File.WriteAllText(Path.Combine(inst, Vars.vvsfilename + ".config"), "<configuration><appSettings><add key=\"totaldays\" value=\"30\" /><add key=\"expired\" value=\"true\" /></appSettings></configuration>");
            // Registration file in the expired, unregistered state.
            new ELdirektUI.RegisterBL().Serialise(Path.Combine(inst, Vars.eldirektfilename + ".sys"), new ELdirektUI.IxdeRoRegistry { Registered = "false", Expired = "true" });
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(Vars.HKEY_CURRENT_USER_SETTINGS);
            // Date of last use; a future date means the clock was set back.
            settings.SetValue("Use", Date(lastUse));
            settings.SetValue("Registered", "false");
            settings.SetValue("Expired", "true");
            // applyLic gets version "4.24.02", "12,15", the new period "365", the encrypted
            // registration date daysAgo days back, and three nulls. Its result's Result property,
            // read through reflection, waits for the outcome.
            MethodInfo applyLic = window.GetType().GetMethod("applyLic", BindingFlags.Instance | BindingFlags.NonPublic);
            object result = applyLic.Invoke(window, new object[] { "4.24.02", "12,15", "365", Date(-daysAgo), null, null, null });
            return (bool)result.GetType().GetProperty("Result").GetValue(result);
        }

        static string Setting(string name)
        {
            return global::PeldeNia.Class.RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, name);
        }

        string Config(string key)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(inst, Vars.vvsfilename + ".config"));
            // The value attribute of the add element with that key; the key goes into the XPath as
            // it is.
            return doc.SelectSingleNode("//add[@key='" + key + "']").Attributes["value"].Value;
        }

        [Fact]
        public void Extension_gives_total_days_less_days_since_registration_plus_30_days_grace()
        {
            // 365 days, less 10 since registration, plus 30 days of grace, gives 385 in DaysLeft.
            Assert.True(Extend(10, -1));
            Assert.Equal("365", Config("totaldays"));
            Assert.Equal("false", Config("expired"));
            Assert.Equal("385", Setting("DaysLeft"));
            Assert.Equal("true", Setting("Registered"));
            Assert.Equal("false", Setting("Expired"));
            ELdirektUI.IxdeRoRegistry sys = ELdirektUI.GblVal.DeserialiseObject<ELdirektUI.IxdeRoRegistry>(Path.Combine(inst, Vars.eldirektfilename + ".sys"));
            Assert.Equal("true", sys.Registered);
            Assert.Equal("385", sys.DaysLeft);
            Assert.True(File.Exists(Path.Combine(inst, Vars.eldirektfilename + "Cls.dll")));
        }

        [Fact]
        public void Extension_past_the_grace_period_leaves_the_config_expired()
        {
            // 365 − 400 + 30 = −5: the days are written, but the config stays expired.
            Extend(400, -1);
            Assert.Equal("true", Config("expired"));
            Assert.Equal("-5", Setting("DaysLeft"));
        }

        [Fact]
        public void Extension_with_the_clock_set_back_registers_nothing()
        {
            // Last use is 5 days ahead of today: the status is Error, the config stays expired,
            // nothing is registered and no DaysLeft is written.
            Extend(10, 5);
            Assert.Equal("Error", Vars.CurrentStatus);
            Assert.Equal("true", Config("expired"));
            Assert.Equal("false", Setting("Registered"));
            Assert.Null(Setting("DaysLeft"));
        }
    }

    /// <summary>
    /// Sorts the array in place in ordinal order and returns the same array. With no key selector,
    /// a call such as names.OrderBy() binds here rather than to LINQ.
    /// </summary>
    static class ArrayExt
    {
        public static string[] OrderBy(this string[] a) { Array.Sort(a, StringComparer.Ordinal); return a; }
    }
}
