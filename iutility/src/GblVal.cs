using System;
using System.Globalization;

namespace iutility
{
    /// <summary>
    /// Values the whole add-on shares: the install folder (set by the plug-in from its config),
    /// the operating system width and the CAD release that picks the acad.exe exports.
    /// </summary>
    public static class GblVal
    {
        public static string AppPath { get; set; }

        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }

        // "2012" selects the acad.exe exports; anything else the accore.dll ones.
        public static string acadexe;

        // Numbers in lists and settings are written with a decimal point, whatever the culture.
        public static double ConvertToDouble(string value)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
