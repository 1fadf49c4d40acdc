// STAND-IN: the client of the product's licence server (ELdirektUI.GetLicenseBL). That server
// can't be had here, so this stand-in answers every call as a server that refuses: it is never
// reachable, hands no days, dates or keys out, upgrades no key and accepts no licence hand-back.
// It is compiled into PeldeNia (PeldeNia/PeldeNia.csproj) and contacts nothing.
namespace ELdirektUI
{
    public class GetLicenseBL
    {
        /// <summary>The product key the server would issue; none is issued.</summary>
        public string ProductKey { get; private set; } = string.Empty;

        /// <summary>Whether the licence server can be reached: never.</summary>
        public bool IsNetworkAvailable()
        {
            return false;
        }

        /// <summary>Whether the licence server's address answers: never.</summary>
        public bool IsAddressAvailable()
        {
            return false;
        }

        /// <summary>Days left on the key: the refusing server grants none.</summary>
        public string getdaysleft(string serialKey)
        {
            return "0";
        }

        /// <summary>First registration date of the key: unknown to the refusing server.</summary>
        public string getminregdate(string serialKey)
        {
            return string.Empty;
        }

        /// <summary>Total licence days of the key: none.</summary>
        public string gettotaldays(string serialKey)
        {
            return "0";
        }

        /// <summary>Upgrade of a 3xxx key: refused, so the key comes back unchanged.</summary>
        public string getUpgradedSerialKey4xy(string serialKey)
        {
            return serialKey;
        }

        /// <summary>Licence hand-back: refused ("0" means not accepted).</summary>
        public string export(string serialKey)
        {
            return "0";
        }

        /// <summary>Request for an authorisation code: refused, no ProductKey is issued.</summary>
        public void GetAuthCode(string companyName, string email, string phone, string address, string cadProduct, string userName, string hddSerial, string serialKey, string macAddress, string version)
        {
            ProductKey = string.Empty;
        }

        /// <summary>Saving the authorisation on the server: refused.</summary>
        public void SaveAuthCode(string companyName, string email, string phone, string address, string cadProduct, string userName, string hddSerial, string serialKey, string macAddress, string productKey, string version)
        {
        }
    }
}
