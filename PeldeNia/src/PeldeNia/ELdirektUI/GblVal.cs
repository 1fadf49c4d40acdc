using System;
using System.IO;
using System.Xml.Serialization;
using PeldeNia;

namespace ELdirektUI
{
    /// <summary>
    /// State shared by the installer's licence and registration code (ELdirektUI, compiled into
    /// the program). TelmeNix.GblVal is a different class.
    /// </summary>
    public static class GblVal
    {
        public static string AppPath;
        public static string CADProductNameToInstall;
        public static string eldirektfilename = Vars.eldirektfilename;
        public static string sysfilename = Vars.sysfilename;
        public static string SlowSpeedCutOff;
        public static string acadexe;
        public static string ParentModuleName;
        public static string IxdeRoLogFile;

        /// <summary>The registration read from the .sys file; null when there is none.</summary>
        public static IxdeRoRegistry IxdeRoReg;

        public static ElevateandExit deleElevateandExit;

        private static bool licenseExported;

        /// <summary>Records whether this run handed the licence back to the licence server.</summary>
        public static void set_LicenseExported(bool value)
        {
            licenseExported = value;
        }

        public static string Encrypt(string text)
        {
            return EncDec.Encrypt(text, Vars.EncryptPassword);
        }

        /// <summary>Appends a line to IxdeRoLogFile (Log.txt beside the program until it is set).</summary>
        public static void AppendLog(string message)
        {
            try
            {
                string file = string.IsNullOrEmpty(IxdeRoLogFile) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt") : IxdeRoLogFile;
                File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Reads an object written by RegisterBL.SerialiseObject; default when the file is missing or unreadable.</summary>
        public static T DeserialiseObject<T>(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return default(T);
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                AppendLog("DeserialiseObject " + path + " " + ex.Message);
                return default(T);
            }
        }
    }
}
