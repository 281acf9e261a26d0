// Stand-in for the maker's licence server, which cannot be had here: it listens on loopback at
// the port given on its command line and answers every request with a refusal.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace QUADANIX.LicenseServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine($"Licence server stand-in on port {((IPEndPoint)listener.LocalEndpoint).Port}");
            Serve(listener);
        }

        public static void Serve(TcpListener listener)
        {
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    new StreamReader(stream).ReadLine();
                    new StreamWriter(stream) { AutoFlush = true }.WriteLine("FAIL");
                }
            }
        }
    }
}
