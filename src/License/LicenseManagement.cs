using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;

namespace QUADANIX.iLEANTools.License
{
    /// <summary>
    /// Checks the licence of iLEANTools: the serial key stored in the registry is sent to the
    /// licence server set in the same key, and only the server's OK passes.
    /// </summary>
    public class LicenseManagement
    {
        private const string RegistryPath = @"Software\QUADANIX\iLEANTools";
        private const string Product = "iLEANTools";
        private const int ServerTimeout = 5000;

        private int isUserTold;

        public static LicenseManagement Instance { get; } = new LicenseManagement();

        private LicenseManagement()
        {
        }

        /// <summary>
        /// Checks the licence; a failed check is told once per process on standard error.
        /// </summary>
        public LicenseCode Start()
        {
            var code = Check();
            if (code != LicenseCode.OK && Interlocked.Exchange(ref isUserTold, 1) == 0)
            {
                Console.Error.WriteLine($"{Product}: no valid licence ({code}).");
            }
            return code;
        }

        private static LicenseCode Check()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(RegistryPath))
            {
                var serialKey = key?.GetValue("SerialKey") as string;
                if (string.IsNullOrEmpty(serialKey))
                {
                    return LicenseCode.NOTFOUND;
                }

                var parametter = new LicenseParametter
                {
                    Product = Product,
                    SerialKey = serialKey,
                    // There is no WMI under Mono, so the machine's name identifies the computer.
                    ComputerID = Environment.MachineName,
                };
                return Ask(key.GetValue("ServerHost") as string, Convert.ToInt32(key.GetValue("ServerPort", 0)), parametter);
            }
        }

        /// <summary>
        /// Sends "product&amp;serial key&amp;computer" as one line; the server answers OK or a refusal.
        /// </summary>
        private static LicenseCode Ask(string host, int port, LicenseParametter parametter)
        {
            if (string.IsNullOrWhiteSpace(host) || port <= 0)
            {
                return LicenseCode.FAIL;
            }

            try
            {
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync(host, port).Wait(ServerTimeout))
                    {
                        return LicenseCode.FAIL;
                    }

                    client.ReceiveTimeout = ServerTimeout;
                    var stream = client.GetStream();
                    var writer = new StreamWriter(stream) { AutoFlush = true };
                    writer.WriteLine($"{parametter.Product}&{parametter.SerialKey}&{parametter.ComputerID}");
                    return new StreamReader(stream).ReadLine() == "OK" ? LicenseCode.OK : LicenseCode.FAIL;
                }
            }
            catch (Exception ex) when (ex is AggregateException || ex is SocketException || ex is IOException)
            {
                return LicenseCode.FAIL;
            }
        }
    }
}
