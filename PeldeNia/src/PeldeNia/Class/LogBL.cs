using System;
using System.IO;

namespace PeldeNia.Class
{
    /// <summary>Appends timestamped lines to the program's log file, PeldeNia.log beside the program.</summary>
    public static class LogBL
    {
        private static readonly object sync = new object();

        public static void WriteLog(string message)
        {
            try
            {
                lock (sync)
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PeldeNia.log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // A log that cannot be written never stops the installer.
            }
        }
    }
}
