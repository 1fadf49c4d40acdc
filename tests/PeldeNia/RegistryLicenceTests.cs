/*
 * Tests the installer's registry helpers, its search for CAD installs, its registration-file round
 * trip, its licence days-left rule and its password-based encryption, all without WPF. Every test
 * instance first points Mono's registry at one temporary folder and makes PresentationFramework
 * resolve to the test assembly; both calls do their work once per process. The tests share static
 * state in Vars and GblVal, and the "PeldeNia" collection keeps xUnit from running them in
 * parallel. Key gives each test its own registry path, so values left in the shared folder never
 * reach another test.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using ELdirektUI;
using Microsoft.Win32;
using PeldeNia;
using PeldeNia.Class;
using Xunit;

namespace Tests.PeldeNia
{
    /// <summary>
    /// The installer's registry, registration-file and licence-period logic (no WPF),
    /// run against Mono's file-backed registry in a temporary folder.
    /// </summary>
    [Collection("PeldeNia")]
    public class RegistryLicenceTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. After the
        /// first call, both Use calls return at once.
        /// </summary>
        public RegistryLicenceTests()
        {
            // Must come before any registry access. It also clears Mono's cached key handlers, so
            // no key opened earlier keeps its old store folder.
            MonoTempRegistry.Use();
            WpfStandIn.Use();
        }

        /// <summary>
        /// Appends 32 hex digits with no separator, so the last segment is the name plus the GUID.
        /// The test on HKEY_USERS splits the path at its last backslash on this basis.
        /// </summary>
        private static string Key(string name)
        {
            return @"Software\PeldeNiaTests\" + name + Guid.NewGuid().ToString("N");
        }

        // Regfun.DoReg (through doAutoCAD) lists the AutoCAD, BricsCAD and progeCAD installs it finds.
        [Fact]
        public void DoReg_finds_cad_products_in_registry()
        {
            // Each vendor's install keys are written where DoReg searches. Most are under HKLM,
            // but one version value is under HKCU.
            RFunct.WriteValue(Registry.LocalMachine, @"SOFTWARE\Autodesk\AutoCAD\R24.0", "ProductName", "AutoCAD 2021");
            RFunct.WriteValue(Registry.LocalMachine, @"SOFTWARE\Autodesk\AutoCAD\R24.0", "Location", @"C:\Program Files\Autodesk\AutoCAD 2021");
            RFunct.WriteValue(Registry.LocalMachine, @"SOFTWARE\Autodesk\AutoCAD\R19.1", "ProductName", "AutoCAD 2014");
            RFunct.WriteValue(Registry.LocalMachine, @"SOFTWARE\Autodesk\AutoCAD\R19.1", "Location", @"C:\Program Files\Autodesk\AutoCAD 2014");
            RFunct.WriteValue(Registry.LocalMachine, @"Software\Bricsys\BricsCAD\v22x64", "InstallDir", @"C:\Program Files\Bricsys\BricsCAD V22 en_US");
            RFunct.WriteValue(Registry.CurrentUser, @"Software\Bricsys\BricsCAD\v22x64\en_US", "FullVersion", "22.1.07 Pro");
            RFunct.WriteValue(Registry.LocalMachine, @"SOFTWARE\PSOFT\progeCAD x64\R22", "CurDir", @"C:\Program Files\progeCAD 2022 Professional ENG");
            RFunct.WriteValue(Registry.LocalMachine, @"SOFTWARE\PSOFT\progeCAD x64\R22", "Version number", "22.0.10.6");

            // DoReg appends to the static Vars.acadList, so the list is replaced first to drop
            // entries from other tests.
            Vars.Mode = InstallMode.Install;
            Vars.Is64BitOperatingSystem = true;
            Vars.acadList = new ArrayList();
            new Regfun().DoReg();
            // Judging by the asserts, each entry holds: [0] display name, [1] install folder with
            // a trailing backslash, [2] registry key path, and [3] version.
            string[][] found = Vars.acadList.Cast<string[]>().ToArray();

            // The folder is written without a trailing backslash and is expected back with one.
            // The key path is compared in lower case so the case the search returns doesn't
            // matter.
            Assert.Contains(found, e => e[0] == "AutoCAD 2021" && e[1] == @"C:\Program Files\Autodesk\AutoCAD 2021\" && e[2].ToLower() == @"software\autodesk\autocad\r24.0");
            // A release key without an "R2" segment is an older release; it stops no other.
            Assert.Contains(found, e => e[0] == "AutoCAD 2014" && e[1] == @"C:\Program Files\Autodesk\AutoCAD 2014\");
            // The expected name here is the last folder of the InstallDir value, not a
            // product-name value.
            Assert.Contains(found, e => e[0] == "BricsCAD V22 en_US" && e[2].ToLower() == @"software\bricsys\bricscad\v22x64");
            Assert.Contains(found, e => e[0] == "progeCAD 2022 Professional ENG" && e[3] == "22.0.10.6");
            // Each install once, though every listed key of its family leads to it.
            Assert.Equal(found.Length, found.Select(e => e[2].ToLower()).Distinct().Count());

            // The TelmeNix form of the search returns the same entries and leaves Vars.acadList alone.
            ArrayList entries = new ArrayList();
            // Searches only the one key given and fills the list passed by ref.
            new Regfun().doAutoCADReturn(@"SOFTWARE\PSOFT\progeCAD x64\R22", ref entries);
            Assert.Equal("progeCAD 2022 Professional ENG", ((string[])entries[0])[0]);
            // The count still equals the earlier result, which shows that doAutoCADReturn appended
            // nothing to Vars.acadList.
            Assert.Equal(found.Length, Vars.acadList.Count);
        }

        [Fact]
        public void RFunct_reads_and_writes_across_hives()
        {
            string key = Key("rf");
            // A key that doesn't exist gives null for both a value and its subkey list, not an
            // exception.
            Assert.Null(RFunct.ReadValue(Registry.CurrentUser, key, "Missing"));
            Assert.Null(RFunct.ReadSubKeys(Registry.CurrentUser, key));

            RFunct.WriteValue(Registry.CurrentUser, key + @"\Sub", "Name", "value");
            Assert.Equal("value", RFunct.ReadValue(Registry.CurrentUser, key + @"\Sub", "Name"));
            Assert.Equal(new[] { "sub" }, RFunct.ReadSubKeys(Registry.CurrentUser, key).Select(s => s.ToLower()));
            RFunct.DeleteValue(Registry.CurrentUser, key + @"\Sub", "Name");
            Assert.Null(RFunct.ReadValue(Registry.CurrentUser, key + @"\Sub", "Name"));

            // Math.Round(1234.6) is 1235.0. It is stored as a DWORD and read back as the string
            // "1235".
            RFunct.WriteDWordValue(Registry.LocalMachine, key, "EstimatedSize", Math.Round(1234.6));
            Assert.Equal("1235", RFunct.ReadValue(Registry.LocalMachine, key, "EstimatedSize"));

            // WriteValueUsers writes to each user account hive under HKEY_USERS, not to the others.
            string user1 = "S-1-5-21-100-200-300-1001", user2 = "S-1-5-21-100-200-300-1002";
            // Two account hives, a _Classes hive and .DEFAULT are created. WriteValueUsers must
            // skip the last two.
            foreach (string hive in new[] { user1, user2, user1 + "_Classes", ".DEFAULT" })
                Registry.Users.CreateSubKey(hive).Close();
            RFunct.WriteValueUsers(key, "Registered", "false");
            Assert.Equal("false", RFunct.ReadValueHKUser(user1, key, "Registered"));
            Assert.Equal("false", RFunct.ReadValueHKUser(user2, key, "Registered"));
            Assert.Null(RFunct.ReadValueHKUser(user1 + "_Classes", key, "Registered"));
            Assert.Null(RFunct.ReadValueHKUser(".DEFAULT", key, "Registered"));
            // The parent path lists exactly one child, the key's own leaf segment.
            Assert.Single(RFunct.ReadSubKeysHKUser(user1, key.Substring(0, key.LastIndexOf('\\'))), s => s.ToLower() == key.Substring(key.LastIndexOf('\\') + 1).ToLower());

            // Deletes only under user1: the parent path is prefixed with that hive's name, and the
            // leaf is passed separately.
            RFunct.DeleteSubKeyTree(Registry.Users, user1 + @"\" + key.Substring(0, key.LastIndexOf('\\')), key.Substring(key.LastIndexOf('\\') + 1));
            Assert.Null(RFunct.ReadValueHKUser(user1, key, "Registered"));
            Assert.Equal("false", RFunct.ReadValueHKUser(user2, key, "Registered"));
        }

        [Fact]
        public void RegisterBL_sys_file_round_trip()
        {
            string dir = Path.Combine(Path.GetTempPath(), "peldenia-sys-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string sys = Path.Combine(dir, "IxdeRoEL.sys");
            RegisterBL bl = new RegisterBL();

            // Serialise1 takes its sixteen strings in the same order as the properties compared
            // below.
            bl.Serialise1(sys, "Gatan 1", "bd", "progeCAD 2022", "Firma AB", "12", "a@b.se", "inst", "pw", "0701", "true", "EL-4001-77", "use", "Anna", "regdate", "365", "false");
            // Clearing it first proves that DeSerialise1 set it.
            GblVal.IxdeRoReg = null;
            bl.DeSerialise1(sys);
            IxdeRoRegistry r = GblVal.IxdeRoReg;
            Assert.Equal(new[] { "Gatan 1", "bd", "progeCAD 2022", "Firma AB", "12", "a@b.se", "inst", "pw", "0701", "true", "EL-4001-77", "use", "Anna", "regdate", "365", "false" },
                new[] { r.Address, r.BackDate, r.CADProgram, r.CompanyName, r.DaysLeft, r.Email, r.Install, r.Password, r.Phone, r.Registered, r.SerialKey, r.Use, r.UserName, r.RegisteredDate, r.TotalDays, r.Expired });

            // A fresh trial file: unregistered, 30 days from the install date.
            bl.Serialise(sys, "enc-date");
            // With a single value, both Install and Use get that value, Registered is "false" and
            // TotalTrialDays is "30".
            bl.DeSerialise(sys);
            Assert.Equal(new[] { "enc-date", "enc-date", "false", "30" },
                new[] { GblVal.IxdeRoReg.Install, GblVal.IxdeRoReg.Use, GblVal.IxdeRoReg.Registered, GblVal.IxdeRoReg.TotalTrialDays });

            // No file: DeSerialise1 leaves no registration, DeSerialise throws.
            bl.DeSerialise1(Path.Combine(dir, "none.sys"));
            // IxdeRoReg was set by the line before, so DeSerialise1 must actively reset it to null
            // when the file is missing.
            Assert.Null(GblVal.IxdeRoReg);
            // ThrowsAny also accepts subclasses such as FileNotFoundException.
            Assert.ThrowsAny<IOException>(() => bl.DeSerialise(Path.Combine(dir, "none.sys")));
        }

        /// <summary>
        /// Stores each date as today minus the given days, in dd-MM-yyyy and encrypted. A negative
        /// count gives a future date. With null, no Use value is written.
        /// </summary>
        private static string DaysLeft(int registeredDaysAgo, int totalDays, int? lastUseDaysAgo)
        {
            // Encrypt uses this password, and Secure's reading of the dates is expected to work
            // with the same one.
            Vars.EncryptPassword = "test-password";
            string key = Key("secure");
            Func<int, string> date = d => Vars.Encrypt(DateTime.Today.AddDays(-d).ToString("dd-MM-yyyy"));
            RFunct.WriteValue(Registry.CurrentUser, key, "RegisteredDate", date(registeredDaysAgo));
            RFunct.WriteValue(Registry.CurrentUser, key, "TotalDays", totalDays.ToString());
            if (lastUseDaysAgo.HasValue)
                RFunct.WriteValue(Registry.CurrentUser, key, "Use", date(lastUseDaysAgo.Value));
            return new Secure { globalPath = key }.dayDifPutPresent_3year();
        }

        [Fact]
        public void Secure_days_left_rule()
        {
            // The trial started 10 days ago with 30 days in total, so 30 - 10 = 20 days are left.
            // A last use 2 days ago is in the past, so it is accepted.
            Assert.Equal("20", DaysLeft(10, 30, 2));        // trial running
            Assert.Equal("expired", DaysLeft(40, 30, 1));   // period over
            // After 30 of 30 days none are left, and that already counts as expired.
            Assert.Equal("expired", DaysLeft(30, 30, null));
            // A last use 3 days ahead of today means the clock is earlier than that use.
            Assert.Equal("error", DaysLeft(10, 30, -3));    // clock set back before the last use
            Assert.Equal("error", DaysLeft(-5, 30, null));  // registered "in the future"
        }

        [Fact]
        public void EncDec_round_trip_with_given_password()
        {
            Vars.EncryptPassword = "first password";
            string cipher = Vars.Encrypt("13-12-2026");
            Assert.NotEqual("13-12-2026", cipher);
            Assert.Equal("13-12-2026", Vars.Dycrypt(cipher));
            // GblVal.Encrypt gives the same cipher for the same input and password.
            Assert.Equal(cipher, GblVal.Encrypt("13-12-2026"));

            Vars.EncryptPassword = "another password";
            string other = null;
            // With another password, Dycrypt may throw or return other text; either way, the
            // original text must not come back.
            try { other = Vars.Dycrypt(cipher); } catch (CryptographicException) { }
            Assert.NotEqual("13-12-2026", other);
        }
    }
}
