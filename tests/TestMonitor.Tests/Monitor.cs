using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork;
using TestMonitor;
using TestMonitor.TMGui;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TestMonitor.Tests
{
    /// <summary>
    /// The EventServer stand-in on free ports, and one test monitor for strategy P1/S1001/1 opened
    /// on it as the control bar opens it; the strategy is started through the monitor's session.
    /// </summary>
    public sealed class Monitor : IDisposable
    {
        private readonly Process server;
        private readonly string database = Path.Combine(Path.GetTempPath(), "testmonitor-" + Guid.NewGuid() + ".db");
        public readonly TestMonitorFrm Form;
        /// <summary>The log as the monitor's start left it (清除打印 empties the list later).</summary>
        public readonly string StartLog;
        private bool backtestRan;

        public Monitor()
        {
            int port = WebService.Tests.StandIn.FreePort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "EventServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " " + WebService.Tests.StandIn.FreePort() + " \"" + database + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();   // written once it listens
            Form = (TestMonitorFrm)TestMonitorHandler.GetInstance().ShowMainForm("-P P1 -S S1001 -V 1 -U demo -I 127.0.0.1 -T " + port + " -C SCSGUIEDIT -D SCSMONITOR");
            Pump(() => CallBackClass.IsConnectSCS);
            CallBackClass.ControlSS(SSEnum.Start, "P1", "S1001", "1");
            Pump(() => TestMonitorHandler.GetInstance().GetSystemDataHandler(Form.Guid).SsStatus == 1 && Log.Contains("连接SCS服务器成功"));
            StartLog = Log;
        }

        /// <summary>Runs the form's messages until the condition holds (or 30 s pass).</summary>
        public static bool Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return until();
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public string Log
        {
            get { return string.Join("\n", Find<ListBox>("listBox1").Items.Cast<object>()); }
        }

        /// <summary>Clicks a menu item of the monitor its user can reach; each dialog it opens goes to handle in its own loop.</summary>
        public void Menu(string item, Action<Form> handle)
        {
            ToolStripItem menuItem = Form.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.Cast<ToolStripItem>().Concat(new[] { m })).Single(i => i.Name == item);
            Xunit.Assert.True(menuItem.Available && menuItem.Enabled && (!(menuItem.OwnerItem is ToolStripMenuItem) || menuItem.OwnerItem.Available), item + " can't be reached");
            var opened = Application.OpenForms.Cast<Form>().ToList();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !opened.Contains(f) && f.Visible).ToList())
                    {
                        opened.Add(f);
                        handle(f);
                    }
                };
                timer.Start();
                menuItem.PerformClick();
            }
        }

        /// <summary>The January 2024 backtest of the shipped prices, started once from the start dialog.</summary>
        public void RunBacktest()
        {
            if (backtestRan) return;
            Menu("startTestTSMI", dialog =>
            {
                var dates = dialog.Controls.OfType<DateTimePicker>().ToList();
                dates[0].Value = new DateTime(2024, 1, 2);
                dates[1].Value = new DateTime(2024, 1, 31);
                dialog.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            });
            backtestRan = true;
        }

        public void Dispose()
        {
            Form.Close();
            if (!server.HasExited) server.Kill();
            server.WaitForExit();
            File.Delete(database);
        }
    }
}
