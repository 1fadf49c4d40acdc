/*
 * Tests the static Properties bag. Load reads appSettings keys from a config file and Get and
 * GetInt read them back; a later Load or Clear empties what was read, and Get before any Load
 * throws.
 */
using System;
using System.IO;
using System.Reflection;
using iutility;
using Xunit;

namespace Tests.IUtility
{
    // Properties keeps one static bag, so these tests run one after another in one class.
    public class PropertiesTests : IDisposable
    {
        /// <summary>
        /// Each instance gets a new folder; Dispose removes it along with every file written there.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "props-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(dir, true);

        string WriteSettings(string body)
        {
            // Unique file names let one test load several files.
            string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" + body + "  </appSettings>\n</configuration>\n");
            return path;
        }

        [Fact]
        public void LoadThenGetGetIntAndClear()
        {
            string path = WriteSettings(
                "    <add key=\"ETEXTHOJDENV\" value=\"ETEXTHOJD\" />\n" +
                "    <add key=\"ETEXTHOJDVALUE\" value=\"250\" />\n" +
                "    <add key=\"smtp.server.address\" value=\"mail.example\" />\n");
            Properties.Load(path);
            Assert.Equal("ETEXTHOJD", Properties.Get(Properties.ETEXTHOJDENV));
            // GetInt parses the stored string "250".
            Assert.Equal(250, Properties.GetInt(Properties.ETEXTHOJDVALUE));
            Assert.Equal("mail.example", Properties.Get(Properties.SMTP_SERVER_ADDRESS));

            // A second Load drops what the first one read.
            Properties.Load(WriteSettings("    <add key=\"home.dir\" value=\"C:\\EL\" />\n"));
            Assert.Null(Properties.Get(Properties.ETEXTHOJDENV));
            Assert.Equal("C:\\EL", Properties.Get(Properties.HOME_DIR));

            Properties.Clear();
            Assert.Null(Properties.Get(Properties.HOME_DIR));
        }

        [Fact]
        public void GetBeforeLoadThrows()
        {
            // Setting the private static field prop to null puts the bag back in its never-loaded
            // state.
            typeof(Properties).GetField("prop", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Assert.Throws<NullReferenceException>(() => Properties.Get(Properties.ETEXTHOJDENV));
        }
    }
}
