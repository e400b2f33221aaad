using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace WebService.Tests
{
    /// <summary>Starts the SOAP stand-in (out/WebService/bin/WebServiceHost.exe) on a free port for the tests, on a
    /// database of its own made afresh from the shipped scripts, and ends it.</summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process process;
        public readonly string Url;
        private readonly string database = Path.Combine(Path.GetTempPath(), "webservice-tests-" + Guid.NewGuid() + ".db");

        public StandIn()
        {
            int port = FreePort();
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "WebService", "bin", "WebServiceHost.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" " + port + " \"" + database + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();   // written once it listens
            Url = "http://127.0.0.1:" + port + "/WebServices4SLSM.asmx";
        }

        /// <summary>A port no one listens on now.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            File.Delete(database);
        }
    }
}
