using System;
using System.Globalization;
using Microsoft.Win32;
using PeldeNia;
using PeldeNia.Class;

namespace ELdirektUI
{
    /// <summary>Licence period rules on the values stored under the product's Settings key.</summary>
    public class Secure
    {
        /// <summary>The HKEY_CURRENT_USER key that holds RegisteredDate, TotalDays and Use.</summary>
        public string globalPath;

        /// <summary>
        /// Days left of the licence period: TotalDays minus the days since RegisteredDate. Returns
        /// "expired" when none are left and "error" when the dates can't be read or the clock is
        /// earlier than the registration date or the last recorded use (set back). Each call that
        /// passes records today as the last use.
        /// </summary>
        public string dayDifPutPresent_3year()
        {
            try
            {
                DateTime today = DateTime.Today;
                string regdate = RFunct.ReadValue(Registry.CurrentUser, globalPath, "RegisteredDate");
                string totaldays = RFunct.ReadValue(Registry.CurrentUser, globalPath, "TotalDays");
                string use = RFunct.ReadValue(Registry.CurrentUser, globalPath, "Use");
                if (string.IsNullOrEmpty(regdate) || string.IsNullOrEmpty(totaldays))
                    return "error";

                DateTime registered = DateTime.ParseExact(EncDec.Decrypt(regdate, Vars.EncryptPassword), "dd-MM-yyyy", CultureInfo.InvariantCulture);
                if (today < registered)
                    return "error";
                if (!string.IsNullOrEmpty(use))
                {
                    DateTime lastUse = DateTime.ParseExact(EncDec.Decrypt(use, Vars.EncryptPassword), "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    if (today < lastUse)
                        return "error";
                }

                int left = Convert.ToInt32(totaldays) - (int)today.Subtract(registered).TotalDays;
                RFunct.WriteValue(Registry.CurrentUser, globalPath, "Use", EncDec.Encrypt(today.ToString("dd-MM-yyyy"), Vars.EncryptPassword));
                if (left <= 0)
                    return "expired";
                return left.ToString();
            }
            catch (Exception ex)
            {
                LogBL.WriteLog("dayDifPutPresent_3year " + ex.Message);
                return "error";
            }
        }

        /// <summary>The stored product key (the Password value under regPath), or "".</summary>
        public string GetPassword(string regPath)
        {
            return RFunct.ReadValue(Registry.CurrentUser, regPath, "Password") ?? string.Empty;
        }
    }
}
