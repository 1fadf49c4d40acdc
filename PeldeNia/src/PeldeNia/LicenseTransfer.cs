using ELdirektUI;
using Microsoft.Win32;
using PeldeNia.Class;

namespace PeldeNia
{
    /// <summary>
    /// Licence transfer to another computer (uninstall window): the licence is handed back to the
    /// licence server, or, without the server, given up here before its offline return file is
    /// sent to IxdeRo Support.
    /// </summary>
    public static class LicenseTransfer
    {
        /// <summary>Hands the licence stored under regPath back; true only when the server accepted it.</summary>
        public static bool HandBack(string regPath)
        {
            string serial = RFunct.ReadValue(Registry.CurrentUser, regPath, "SerialKey") ?? string.Empty;
            GetLicenseBL gb = new GetLicenseBL();
            if (!gb.IsNetworkAvailable() || !gb.IsAddressAvailable())
                return false;
            int reply;
            if (!int.TryParse(gb.export(serial), out reply) || reply == 0)
                return false;
            GiveUp(regPath);
            return true;
        }

        /// <summary>The values the TelmeNix hand-back writes once a licence has been given back.</summary>
        public static void GiveUp(string regPath)
        {
            RFunct.WriteValue(Registry.CurrentUser, regPath, "Registered", "false");
            RFunct.WriteValue(Registry.CurrentUser, regPath, "Password", string.Empty);
            RFunct.WriteValue(Registry.CurrentUser, regPath, "Black", "True");
            RFunct.WriteValue(Registry.CurrentUser, regPath, "Exported", "True");
        }
    }
}
