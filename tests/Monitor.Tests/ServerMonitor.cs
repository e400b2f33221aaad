using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using RaltaVo;
using SMLibrary;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>
    /// A server-run strategy's monitor (P1/S1001/1 on the event stand-in started on free ports): the
    /// control bar connects and starts the strategy, the layout is submitted as the strategy's GUI
    /// property (G21), and the monitor opens with the switches the control bar gives it.
    /// </summary>
    public abstract class ServerMonitor : IDisposable
    {
        private readonly Process server;
        private readonly string database = Path.Combine(Path.GetTempPath(), "monitor-" + Guid.NewGuid() + ".db");
        protected readonly MainForm monitor;

        protected ServerMonitor(string layout, string description)
        {
            int gui = WebService.Tests.StandIn.FreePort(), ssl = WebService.Tests.StandIn.FreePort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "EventServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + gui + " " + ssl + " \"" + database + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            MainControlBarForm bar = new MainControlBarForm(new[] { "-U", "demo", "-HOSTNAME", "DTS", "-HOSTIPLIST", "127.0.0.1:" + gui + ":" + ssl, "-LOGINTYPE", "1" });
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
            bar.GetType().GetMethod("InitEvenLib", any).Invoke(bar, null);
            bar.GetType().GetMethod("Connect", any).Invoke(bar, null);
            MonitorTests.WaitFor(() => CallBackClass.IsConnectSCS);
            CallBackClass.ControlSS(SSEnum.Start, "P1", "S1001", "1");

            G21 submit = new G21 { MessageType = "G21", UserID = "demo", PortfolioID = "P1", CodeID = "S1001", VersionID = "1", Description = description, Details = layout };
            submit.SendMsg();
            Assert.Equal("1", ((G21)submit.GetResponse()).ResponseType);
            MonitorTests.WaitFor(() => CallBackClass.ServerDateTime != DateTime.MinValue.ToString());   // the server's time, as the event library hands it on
            monitor = StrategyMonitorHandler.GetInstance().RunStrategyMonitor("-p P1 -s S1001 -v 1 -u demo -n S1001 -i 127.0.0.1 -t " + gui + " -b demo -c SCSGUIEDIT -d SCSMONITOR -x 0 -y 0 -w 1000 -h 700");
        }

        public void Dispose()
        {
            monitor.Close();   // as its user does, the exit question answered yes; its server-time thread ends with it
            ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
            MonitorTests.WaitFor(() => monitor.IsDisposed);
            if (!server.HasExited) server.Kill();
            server.WaitForExit();
            File.Delete(database);
        }
    }
}
