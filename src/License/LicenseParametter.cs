/*
 * Groups a serial key, a product and a computer ID as three settable strings.
 */
using System.Net.Sockets;

namespace QUADANIX.iLEANTools.License
{
    public class LicenseParametter
    {
        public string SerialKey { get; set; }
        public string Product { get; set; }
        public string ComputerID { get; set; }
    }
}
