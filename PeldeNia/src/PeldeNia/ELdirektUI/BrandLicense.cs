using System;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace ELdirektUI
{
    /// <summary>Identifies this computer for the licence server: disk serial and MAC address.</summary>
    public class BrandLicense
    {
        /// <summary>Serial number of the first physical disk, or "" when it can't be read.</summary>
        public string GetHardDiskSerial()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_PhysicalMedia"))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        object serial = mo["SerialNumber"];
                        if (serial != null && serial.ToString().Trim().Length > 0)
                            return serial.ToString().Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>MAC address of the first network adapter that is up (not loopback), or "".</summary>
        public string GetMACAddress()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
        }
    }
}
