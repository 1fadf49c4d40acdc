/*
 * Reads the licence values from the current user's settings key into a new IxdeRoRegistry, writes
 * it to the .sys file in the IxdeRo folder and then keeps it as the in-memory copy in GblVal.
 */
using System.IO;
using ELdirektUI;
using Microsoft.Win32;

namespace PeldeNia.Class
{
    /// <summary>Carries the licence state from the registry into the .sys registration file.</summary>
    public static class TranferLicBL
    {
        /// <summary>
        /// Writes the values under HKEY_CURRENT_USER\Vars.HKEY_CURRENT_USER_SETTINGS to
        /// IxdeRopath\eldirektfilename.sys and keeps them in GblVal.IxdeRoReg.
        /// </summary>
        public static void Serialise()
        {
            // Every value is read from HKEY_CURRENT_USER under this one settings key.
            string k = Vars.HKEY_CURRENT_USER_SETTINGS;
            IxdeRoRegistry reg = new IxdeRoRegistry();
            // ReadValue returns null for a missing key or value, so any absent setting stays null
            // in the saved object instead of failing.
            reg.Address = RFunct.ReadValue(Registry.CurrentUser, k, "Address");
            reg.BackDate = RFunct.ReadValue(Registry.CurrentUser, k, "BackDate");
            reg.CADProgram = RFunct.ReadValue(Registry.CurrentUser, k, "CADProgram");
            reg.CompanyName = RFunct.ReadValue(Registry.CurrentUser, k, "CompanyName");
            reg.DaysLeft = RFunct.ReadValue(Registry.CurrentUser, k, "DaysLeft");
            reg.Email = RFunct.ReadValue(Registry.CurrentUser, k, "Email");
            reg.Expired = RFunct.ReadValue(Registry.CurrentUser, k, "Expired");
            reg.Install = RFunct.ReadValue(Registry.CurrentUser, k, "Install");
            reg.Password = RFunct.ReadValue(Registry.CurrentUser, k, "Password");
            reg.Phone = RFunct.ReadValue(Registry.CurrentUser, k, "Phone");
            reg.Registered = RFunct.ReadValue(Registry.CurrentUser, k, "Registered");
            reg.RegisteredDate = RFunct.ReadValue(Registry.CurrentUser, k, "RegisteredDate");
            reg.SerialKey = RFunct.ReadValue(Registry.CurrentUser, k, "SerialKey");
            reg.TotalDays = RFunct.ReadValue(Registry.CurrentUser, k, "TotalDays");
            reg.TotalTrialDays = RFunct.ReadValue(Registry.CurrentUser, k, "TotalTrialDays");
            reg.Use = RFunct.ReadValue(Registry.CurrentUser, k, "Use");
            reg.UserName = RFunct.ReadValue(Registry.CurrentUser, k, "UserName");
            // The Windows account comes from the running process as domain, backslash, user name,
            // not from the registry.
            reg.WindowsUserName = System.Environment.UserDomainName + @"\" + System.Environment.UserName;
            // The file name is eldirektfilename plus ".sys" inside IxdeRopath.
            RegisterBL.SerialiseObject(reg, Path.Combine(Vars.IxdeRopath, Vars.eldirektfilename + ".sys"));
            // The in-memory copy is replaced only after the file write, so it matches what was
            // just written.
            GblVal.IxdeRoReg = reg;
        }
    }
}
