using System;

namespace ELdirektUI
{
    /// <summary>
    /// The registration state kept in the .sys file: the same names as the values under the
    /// product's Settings key in the registry.
    /// </summary>
    [Serializable]
    public class IxdeRoRegistry
    {
        public string Address;
        public string BackDate;
        public string CADProgram;
        public string CompanyName;
        public string DaysLeft;
        public string Email;
        public string Expired;
        public string Install;
        public string Password;
        public string Phone;
        public string Registered;
        public string RegisteredDate;
        public string SerialKey;
        public string TotalDays;
        public string TotalTrialDays;
        public string Use;
        public string UserName;
        public string WindowsUserName;
    }

    /// <summary>Answer of the installer's own dialogs.</summary>
    public enum BDialogResult
    {
        None,
        Yes,
        No
    }

    /// <summary>Restarts the program elevated and ends this process.</summary>
    public delegate void ElevateandExit();
}
