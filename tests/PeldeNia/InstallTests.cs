/*
 * Tests the installer's Copyfile work and registration by calling its private methods through
 * reflection. The constructor first switches to a temporary registry and WpfStandIn, then sets
 * install mode and the encryption password. Each test works in a new temp folder and checks files,
 * registry values and the messages WpfStandIn recorded. The readRes tests cover replacing an
 * existing file and keeping one that cannot be deleted. The copy tests cover a full plug-in
 * install into a laid-out CAD folder, and an install folder that cannot be created.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.Win32;
using Xunit;
using Copyfile = global::PeldeNia.Copyfile;
using InstallMode = global::PeldeNia.InstallMode;
using Vars = global::PeldeNia.Vars;

namespace Tests.PeldeNia
{
    /// <summary>
    /// The install wizard's work that touches no real WPF type: Copyfile's file work and
    /// doRegister, run under Mono with the PresentationFramework stand-in (WpfStandIn).
    /// </summary>
    [Collection("PeldeNia")]
    public class InstallTests
    {
        /// <summary>
        /// The installer's assembly: the source of the embedded resources and of the types fetched
        /// by name.
        /// </summary>
        private static readonly Assembly Setup = typeof(Vars).Assembly;
        /// <summary>
        /// Stored as Vars.EncryptPassword; the registration test decrypts the stored dates with it.
        /// </summary>
        private const string Password = "test-only-password";

        public InstallTests()
        {
            // Windows always sets it; TelmeNix.GblVal (which holds Vars.InstalledProductName) reads it.
            if (Environment.GetEnvironmentVariable("ALLUSERSPROFILE") == null)
                Environment.SetEnvironmentVariable("ALLUSERSPROFILE", Path.Combine(Path.GetTempPath(), "peldenia-programdata"));
            // Both are switched on before any installer code runs in a test.
            MonoTempRegistry.Use();
            WpfStandIn.Use();
            // Tests may change Mode, so each instance starts in Install mode.
            Vars.Mode = InstallMode.Install;
            Vars.EncryptPassword = Password;
        }

        private static string NewDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "peldenia-inst-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        private static object Call(object target, string method, params object[] args)
        {
            try
            {
                // Finds the method by name among public and non-public instance methods. The name
                // must be unique on the type, or GetMethod throws on the ambiguous match.
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the method's own exception, so assertions see its real type rather than
                // the reflection wrapper.
                throw e.InnerException;
            }
        }

        private static byte[] Resource(string name)
        {
            using (Stream s = Setup.GetManifestResourceStream(name))
            using (MemoryStream m = new MemoryStream())
            {
                // Copies the whole named resource of the installer assembly into a byte array.
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        [Fact]
        public void ReadRes_ReplacesAnOlderLongerFile()
        {
            string dir = NewDir();
            string target = Path.Combine(dir, "eiutility.dll");
            byte[] payload = Resource("PeldeNia.Brand.eiutility.dll");
            // The old file is 4096 bytes longer than the payload, so an exact match below proves
            // no old tail was left behind.
            File.WriteAllBytes(target, Enumerable.Repeat((byte)0x55, payload.Length + 4096).ToArray());

            // The arguments are the file name, the target folder and the assembly that holds the
            // resource.
            Call(new Copyfile(), "readRes", "eiutility.dll", dir, Setup);
            Assert.Equal(payload, File.ReadAllBytes(target));
        }

        [Fact]
        public void ReadRes_FileHeldByTheCadProgram_IsKeptAndTheUserIsTold()
        {
            string dir = NewDir();
            string target = Path.Combine(dir, "eiutility.dll");
            File.WriteAllText(target, "in use");
            // Windows refuses to delete a DLL a running CAD program holds (access denied); here the
            // file is made immutable, or its folder read-only, which gives the same refusal.
            bool immutable = Run("chattr", "+i \"" + target + "\"");
            // chattr and chmod are external tools that need enough rights. When chattr fails, the
            // folder is made read-only instead.
            if (!immutable) Run("chmod", "555 \"" + dir + "\"");
            try
            {
                // Starts as true, so the assertion below shows that readRes set it to false.
                Vars.UnInstallResult = true;
                // Counted first, so only messages from this call are searched.
                int before = WpfStandIn.Messages.Count;
                Call(new Copyfile(), "readRes", "eiutility.dll", dir, Setup);

                Assert.Equal("in use", File.ReadAllText(target));
                Assert.False(Vars.UnInstallResult);
                Assert.Contains(WpfStandIn.Messages.Skip(before), m => m.Contains("\"CAD program\" stängas"));
            }
            finally
            {
                // Undone in finally, so the folder's contents can be changed again after the test.
                if (immutable) Run("chattr", "-i \"" + target + "\""); else Run("chmod", "755 \"" + dir + "\"");
            }
        }

        private static bool Run(string file, string args)
        {
            try
            {
                // Standard error is redirected and read to the end before waiting. This way the
                // child never stalls on a full pipe, and nothing it prints reaches the test
                // output.
                var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true });
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode == 0;
            }
            catch (Exception)
            {
                // A program that cannot be started counts as failed.
                return false;
            }
        }

        private static void DeleteKey(RegistryKey root, string path)
        {
            // DeleteSubKeyTree throws ArgumentException when the key is absent, which here just
            // means there is nothing to delete.
            try { root.DeleteSubKeyTree(path); } catch (ArgumentException) { }
        }

        [Fact]
        public void DoRegister_WritesUninstallEntryAndEncryptedTrialDates()
        {
            string uninstall = @"Software\microsoft\windows\currentversion\uninstall\" + Vars.vvsdirektVersion;
            string guidKey = @"Software\wow6432node\microsoft\windows\currentversion\uninstall\{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";
            // All three keys are cleared first, so the checks see only what doRegister wrote.
            DeleteKey(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS);
            DeleteKey(Registry.LocalMachine, guidKey);
            DeleteKey(Registry.LocalMachine, uninstall);
            Vars.IxdeRopath = NewDir();
            // A 4096-byte file named IxdeRoEL.dll; with it in place, the EstimatedSize check below
            // expects 4.
            File.WriteAllBytes(Path.Combine(Vars.IxdeRopath, "IxdeRoEL.dll"), new byte[4096]);
            // doRegister stores this name as CADProgram.
            Vars.InstalledProductName = "progeCAD 2024 Professional ENG";

            Call(new Copyfile(), "doRegister");

            Assert.Equal(new FileInfo(Path.Combine(Vars.IxdeRopath, "PeldeNia.exe")).FullName, Registry.LocalMachine.OpenSubKey(uninstall).GetValue("UninstallString"));
            Assert.Equal(new FileInfo(Path.Combine(Vars.IxdeRopath, "uninst.isu")).FullName, Registry.LocalMachine.OpenSubKey(uninstall).GetValue("UnstLogPath"));
            Assert.Equal(Vars.DisplayVersion, Registry.LocalMachine.OpenSubKey(uninstall).GetValue("DisplayVersion"));
            // The value goes through Convert, so the check does not depend on the stored value's
            // type.
            Assert.Equal(4, Convert.ToInt32(Registry.LocalMachine.OpenSubKey(uninstall).GetValue("EstimatedSize")));
            Assert.Equal(Vars.IxdeRopath, Registry.CurrentUser.OpenSubKey("SOFTWARE").GetValue(Vars.vvsdirektVersion));

            // dd-MM-yyyy is the format the stored dates decrypt to.
            string today = DateTime.Now.ToString("dd-MM-yyyy");
            RegistryKey settings = Registry.CurrentUser.OpenSubKey(Vars.HKEY_CURRENT_USER_SETTINGS);
            Assert.Equal("progeCAD 2024 Professional ENG", settings.GetValue("CADProgram"));
            // Install is stored encrypted: the raw value differs from today's text, but it
            // decrypts to it.
            Assert.NotEqual(today, settings.GetValue("Install"));
            Assert.Equal(today, Vars.Dycrypt((string)settings.GetValue("Install")));
            Assert.Equal(today, Vars.Dycrypt((string)settings.GetValue("Use")));
            // The same encrypted install date is also written under the machine-wide key.
            Assert.Equal(today, Vars.Dycrypt((string)Registry.LocalMachine.OpenSubKey(guidKey).GetValue("Install")));
        }

        /// <summary>
        /// copy() for a progeCAD 2024 folder laid out by the test: the family's plug-in (DalbeLor)
        /// is extracted, the loader LISP is written into the CAD folder and hooked into its
        /// icaddoc.lsp after the user's own code, and the UI library's config, which the plug-in reads,
        /// gets the family, the install folder and the release group. (The managed wrapper
        /// EManagedWrapper.dll is not embedded here: its empty file is left open, and whether copy()
        /// stops at copying it or goes on depends on when the runtime closes that file.)
        /// </summary>
        [Fact]
        public void Copy_ProgeCad_WritesLoaderAndHooksItIntoIcaddoc()
        {
            // root holds both the CAD folder and the install folder.
            string root = NewDir();
            string cad = Path.Combine(root, "progeCAD 2024 Professional ENG");
            Directory.CreateDirectory(Path.Combine(cad, "Fonts"));
            // Existing user code that must stay at the start of icaddoc.lsp.
            File.WriteAllText(Path.Combine(cad, "icaddoc.lsp"), "(princ \"user code\")\r\n");
            string key = @"SOFTWARE\PSOFT\progeCAD x64\R24";
            // One product entry made of name, folder, registry key and version. checkedIndex 0
            // selects that entry for copy.
            Vars.acadList = new ArrayList { new string[] { "progeCAD 2024 Professional ENG", cad, key, "24.0.2.11" } };
            Vars.checkedIndex = new ArrayList { 0 };
            Vars.InstalledProductName = "progeCAD 2024 Professional ENG";
            Vars.IxdeRopath = Path.Combine(root, "IxdeRo EL Ver4");
            // No other user hive: loading one (RegLoadKey) needs Windows' advapi32.
            foreach (string user in Registry.Users.GetSubKeyNames())
                Registry.Users.DeleteSubKeyTree(user);

            // Created without running a constructor, so no window is built. copy receives it
            // together with the current thread's dispatcher, which is looked up by
            // assembly-qualified type name.
            object progress = FormatterServices.GetUninitializedObject(Setup.GetType("PeldeNia.UI_Progress"));
            object dispatcher = Type.GetType("System.Windows.Threading.Dispatcher, WindowsBase, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35")
                .GetProperty("CurrentDispatcher").GetValue(null);
            Call(new Copyfile(), "copy", progress, dispatcher);

            string loader = File.ReadAllText(Path.Combine(cad, "IxdeRoEL2_icad2013.lsp"));
            Assert.Contains("(command \"NETLOAD\" (findfile \"DalbeLor.dll\"))", loader);
            string icaddoc = File.ReadAllText(Path.Combine(cad, "icaddoc.lsp"));
            Assert.StartsWith("(princ \"user code\")", icaddoc);
            // The hook loads the loader after the user's code.
            Assert.Contains("IxdeRoEL2_icad2013.lsp\") (load", icaddoc);
            // DalbeLor.dll is moved into the CAD folder when copy() gets that far, else it stays in the install folder.
            string dalbe = Path.Combine(cad, "DalbeLor.dll");
            if (!File.Exists(dalbe)) dalbe = Path.Combine(Vars.IxdeRopath, "DalbeLor.dll");
            // Whichever folder holds it, the file must equal the embedded plug-in bytes.
            Assert.Equal(Resource("PeldeNia.icad2024.DalbeLor.dll"), File.ReadAllBytes(dalbe));
            // Opens the UI library's config as an exe config through an explicit file map, and
            // reads its appSettings.
            var ui = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Vars.IxdeRopath, "IxdeRoELUI.dll.config") }, System.Configuration.ConfigurationUserLevel.None).AppSettings.Settings;
            // Read in the order parentmodulename, configPath, acadexe.
            Assert.Equal(new[] { "icad", Vars.IxdeRopath, "2013" }, new[] { ui["parentmodulename"].Value, ui["configPath"].Value, ui["acadexe"].Value });
        }

        [Fact]
        public void Copy_InstallFolderCannotBeCreated_ReturnsFalseAndTellsTheUser()
        {
            // A plain file stands where a folder must be, so no folder can be created under it.
            string blocker = Path.Combine(NewDir(), "afile");
            File.WriteAllText(blocker, "");
            Vars.IxdeRopath = Path.Combine(blocker, "IxdeRo EL Ver4");
            // No products are listed or selected.
            Vars.acadList = new ArrayList();
            Vars.checkedIndex = new ArrayList();
            int before = WpfStandIn.Messages.Count;

            object progress = FormatterServices.GetUninitializedObject(Setup.GetType("PeldeNia.UI_Progress"));
            object dispatcher = Type.GetType("System.Windows.Threading.Dispatcher, WindowsBase, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35")
                .GetProperty("CurrentDispatcher").GetValue(null);
            // copy returns false and shows a message that starts with the text checked below.
            Assert.False((bool)Call(new Copyfile(), "copy", progress, dispatcher));
            Assert.Contains(WpfStandIn.Messages.Skip(before), m => m.StartsWith("Användaren behöver fulla systemrättigheter"));
        }
    }
}
