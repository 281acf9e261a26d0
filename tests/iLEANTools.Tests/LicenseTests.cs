/*
 * Checks LicenseManagement.Instance.Start against licence settings stored under the current user's
 * registry key. For a stored key it also checks a loopback server that refuses, one that does not
 * listen, and no server set. LicenceSettings writes the values for one test and restores or
 * removes them on Dispose. CaptureToldLines resets the singleton's once-only notice and collects
 * what Start writes to standard error. No case expects OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using QUADANIX.iLEANTools.License;
using Xunit;

namespace QUADANIX.iLEANTools.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void NoSerialKeyStoredIsNotFound()
        {
            // Null values and port 0 delete the three registry values, so Start finds no serial
            // key.
            using (new LicenceSettings(serialKey: null, host: null, port: 0))
            {
                Assert.Equal(LicenseCode.NOTFOUND, LicenseManagement.Instance.Start());
            }
        }

        [Theory]
        [InlineData("refusing server")]
        [InlineData("unreachable server")]
        [InlineData("no server set")]
        public void StoredKeyIsRefusedUnlessTheServerSaysOK(string server)
        {
            // Port 0 lets the system pick a free loopback port, read back so the settings can
            // point at it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Only the refusing case keeps listening, serving on a background thread; the
            // SocketException raised when finally stops the listener is swallowed. In the other
            // cases the port is closed at once, so connections to it fail.
            if (server == "refusing server")
                new Thread(() => { try { LicenseServer.Program.Serve(listener); } catch (SocketException) { } }) { IsBackground = true }.Start();
            else
                listener.Stop();

            try
            {
                using (var settings = new LicenceSettings("TEST-SERIAL-KEY", server == "no server set" ? null : IPAddress.Loopback.ToString(), port))
                {
                    LicenseCode first = LicenseCode.OK, second = LicenseCode.OK;
                    // Start runs twice after one reset of the notice flag, so the single expected
                    // line shows the notice is written only on the first failing Start.
                    var told = settings.CaptureToldLines(() =>
                    {
                        first = LicenseManagement.Instance.Start();
                        second = LicenseManagement.Instance.Start();
                    });

                    Assert.Equal(new[] { LicenseCode.FAIL, LicenseCode.FAIL }, new[] { first, second });
                    Assert.Equal(new[] { "iLEANTools: no valid licence (FAIL)." }, told);
                }
            }
            finally
            {
                listener.Stop();
            }
        }
    }

    /// <summary>
    /// Stores the licence settings for one test and puts back what was there before.
    /// </summary>
    internal sealed class LicenceSettings : IDisposable
    {
        /// <summary>
        /// Lives under the current user's hive.
        /// </summary>
        private const string Path = @"Software\QUADANIX\iLEANTools";
        private static readonly string[] Names = { "SerialKey", "ServerHost", "ServerPort" };
        /// <summary>
        /// saved holds the three values as found (null where absent); existed records whether the
        /// key was there, so Dispose can choose between restoring and deleting.
        /// </summary>
        private readonly object[] saved;
        private readonly bool existed;

        public LicenceSettings(string serialKey, string host, int port)
        {
            // Checked before CreateSubKey, which would create the key and hide that it was
            // missing.
            using (var key = Registry.CurrentUser.OpenSubKey(Path))
                existed = key != null;
            using (var key = Registry.CurrentUser.CreateSubKey(Path))
            {
                saved = Names.Select(name => key.GetValue(name)).ToArray();
                // Port 0 is passed as null, which deletes the port value.
                Store(key, new object[] { serialKey, host, port == 0 ? null : (object)port });
            }
        }

        /// <summary>
        /// Runs the action in a fresh process's state and returns what it told on standard error.
        /// </summary>
        public string[] CaptureToldLines(Action action)
        {
            // Writes 0 into the singleton's private isUserTold field by reflection, so the notice
            // is due again in this test.
            typeof(LicenseManagement).GetField("isUserTold", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(LicenseManagement.Instance, 0);
            var error = Console.Error;
            var told = new StringWriter();
            Console.SetError(told);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so a throwing action cannot leave standard error redirected
                // for later tests.
                Console.SetError(error);
            }
            // Empty entries are dropped, so a trailing newline yields no blank line.
            return told.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void Dispose()
        {
            if (!existed)
            {
                // A key created for the test is removed with its whole tree; false means no error
                // if it is already gone.
                Registry.CurrentUser.DeleteSubKeyTree(Path, false);
                return;
            }
            using (var key = Registry.CurrentUser.CreateSubKey(Path))
                Store(key, saved);
        }

        private static void Store(RegistryKey key, object[] values)
        {
            for (int i = 0; i < Names.Length; i++)
            {
                // DeleteValue with false ignores a value that is not there.
                if (values[i] == null)
                    key.DeleteValue(Names[i], false);
                else
                    key.SetValue(Names[i], values[i]);
            }
        }
    }
}
