using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DesignView.CustomControls;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's web jobs against the SOAP stand-in: a finished backtest's report, the server-run strategy list, the navigator's status check.</summary>
    public class StudioWebTests : IClassFixture<WebService.Tests.StandIn>
    {
        // A strategy the stand-in's data set holds, of the user demo.
        private const string Known = "db5f48ecde164902997deb77029d9e3b";
        private readonly WebService.Tests.StandIn server;

        public StudioWebTests(WebService.Tests.StandIn server)
        {
            this.server = server;
            // xUnit builds a new instance for each test, so WEB14 is added only when no
            // environment with that company code is registered yet.
            if (StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomationWithCompanyCode("WEB14").IsNull)
                StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "WEB14", DTSHostName = "Web14", CompanyCode = "WEB14", DTSUserID = "demo", WebServicesURL = server.Url });
        }

        /// <summary>The trading program's WM_COPYDATA to the Studio's window, handed on as one of this process.</summary>
        private static void Send(MainForm main, string xml)
        {
            // The XML is sent null-terminated, and cbData counts the terminator.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(xml + "\0");
            var data = new LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT { cbData = bytes.Length, lpData = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Length) };
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, data.lpData, bytes.Length);
            UIntPtr answer;
            // 74 is the WM_COPYDATA message; the call waits for the window to handle it, up to
            // 5000 ms, before the buffer is freed.
            LuaFrameWork.SystemFile.MethodFormCppDll.SendMessageTimeout(main.Handle, 74, 0, ref data, 0, 5000, out answer);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(data.lpData);
        }

        private int Reports()
        {
            return Convert.ToInt32(WebServices.Instance[server.Url].Query("select count(*) from gdts_backtest where StrategyGUID = '" + Known + "'").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void AFinishedBacktestsReportGoesToTheEnvironmentsThatKnowTheStrategyAndBesideIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // A MainForm made without its constructor, used only as the dialog's parent;
            // finalisation is suppressed for the uninitialised object.
            MainForm maker = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(maker);
            using (var project = new global::LuaMaker.Dialogs.NewProjectForm(global::LuaMaker.Dialogs.NewTypeEnum.CreateStrategy, false) { ParentMainForm = maker })
            {
                Assert.True(project.CreateProject(folder + Path.DirectorySeparatorChar, "Tested", true, true, "1", ""));
            }
            // The strategy is the one the server knows (the test's own .gds).
            string gds = Path.Combine(folder, "Tested", "Tested.gds");
            Type gdsFile = typeof(MainForm).Assembly.GetType("StrategyStudio.BLL.GDSFile");
            // Each call reads the .gds afresh through GDSFile's constructor, public or not, and
            // returns its strategy node.
            Func<StrategyNode> node = () => (StrategyNode)gdsFile.GetMethod("GetStrategyInfoByGDSFile", Type.EmptyTypes)
                .Invoke(Activator.CreateInstance(gdsFile, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new object[] { gds }, null), null);
            // The generated GUID is swapped for Known, so the message below names a strategy the
            // server holds.
            File.WriteAllText(gds, File.ReadAllText(gds).Replace(node().StrategyGuid, Known));
            string report = Path.Combine(folder, "Report");
            Directory.CreateDirectory(report);
            // A one-file report, whose copy is checked for at the end.
            File.WriteAllText(Path.Combine(report, "summary.html"), "<p>net 12%</p>");
            // The report's folder the .gds names once the report is kept (its own version's TestReport). Read sharing the file for
            // writing: while a handle shares it for reading only, Mono refuses the Studio's save of it (a sharing violation).
            Func<string> kept = () =>
            {
                // The last non-empty TestReport value; a file that can't be read or parsed yields
                // empty, so polling just tries again.
                try { using (var f = new FileStream(gds, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) return System.Xml.Linq.XDocument.Load(f).Descendants("TestReport").Select(e => e.Value).LastOrDefault(v => v != "") ?? ""; }
                catch (Exception) { return ""; }
            };
            int before = Reports();
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                // The preview program's 回测报告 message: the report's folder, the strategy's folder.
                Send(main, "<DTSMessageData DataType=\"report\"><StrategyGUID>" + Known + "</StrategyGUID><ReportDirectoryPath>" + report
                    + "</ReportDirectoryPath><StrategyUserVersion>1</StrategyUserVersion><LocalStrategyPath>" + Path.Combine(folder, "Tested")
                    + "</LocalStrategyPath><DTSUserID>demo</DTSUserID><ClientMode>3</ClientMode><CompalyCode>WEB14</CompalyCode></DTSMessageData>");
                // Waits until the .gds names the kept report's folder.
                Tools.Tests.Dialogs.Pump(() => kept() != "");
            }
            // Exactly one report row was added for Known.
            Assert.Equal(before + 1, Reports());
            // The report's file was copied into the folder the .gds names.
            Assert.True(File.Exists(Path.Combine(kept().Replace('\\', Path.DirectorySeparatorChar), "summary.html")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheMonitorsServerStrategyListIsWrittenWhereItAsked()
        {
            // Deleted first, so reading it afterwards shows this run wrote it.
            string list = Path.Combine(Application.StartupPath, "Temp", "VMStrategyList.xml");
            File.Delete(list);
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                // Send waits for the window to handle the message, so the file can be read once
                // the form is disposed.
                Send(main, "<DTSMessageData DataType=\"VMStrategyList\"><DtssystemID>WEB14</DtssystemID><DtsuserID>demo</DtsuserID></DTSMessageData>");
            }
            DataSet written = new DataSet();
            written.ReadXml(list);
            Assert.Contains(written.Tables[0].Rows.Cast<DataRow>(), r => r["StrategyGUID"].ToString() == Known);
        }

        [Fact]
        public void TheNavigatorsStatusCheckLoadsAnEnvironmentThatCameBack()
        {
            // The server's middleware ports of the stand-in's data set take connections (another's event stand-in may hold them).
            TcpListener[] ports = new[] { 9300, 9301 }.Select(p => new TcpListener(IPAddress.Loopback, p)).ToArray();
            foreach (TcpListener port in ports)
            {
                // A port another listener already holds throws SocketException, which is ignored,
                // since that listener takes the connections.
                try { port.Start(); }
                catch (SocketException) { }
            }
            using (Form form = new Form())
            {
                // The test-environment navigator, with no grouping, filling a shown form.
                TestEnvironment navigator = new TestEnvironment(EnvironmentGroupType.None) { Dock = DockStyle.Fill };
                form.Controls.Add(navigator);
                form.Show();
                // WEB14 first shows as unreachable: its node's text carries the connection-failure
                // mark.
                navigator.ShowNullMessage(StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomationWithCompanyCode("WEB14"));
                var tree = (Crownwood.DotNetMagic.Controls.TreeControl)navigator.Controls.Find("TestEnvironmentTree", true)[0];
                Assert.Contains("连接失败", tree.Nodes[0].Text);
                // The timer's tick, on a pool thread as System.Timers.Timer raises it.
                MethodInfo tick = typeof(TestEnvironment).GetMethod("time_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance);
                // Invoked on a pool thread as the timer would; the check waits until the task has
                // ended and the node shows the host name.
                var done = System.Threading.Tasks.Task.Run(() => tick.Invoke(navigator, new object[] { null, null }));
                Tools.Tests.Dialogs.Pump(() => done.IsCompleted && tree.Nodes[0].Text == "Web14");
                Assert.Equal("Web14", tree.Nodes[0].Text);
            }
            // All listeners are stopped, including any that never started.
            foreach (TcpListener port in ports) port.Stop();
        }

        [Fact]
        public void TheTimedRefreshTakesTheEnvironmentsOfTheLoggedInAccountFromTheServer()
        {
            // The private list behind EnvironmentList, refilled with the earlier environments in
            // finally.
            var list = (System.Collections.Generic.List<VELRITOR.Common.DTSEnvironmentInfo>)typeof(StrategyStudio.BLL.EnvironmentManager)
                .GetField("environmentList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var was = StrategyStudio.BLL.EnvironmentManager.EnvironmentList;
            string user = LogInfo.DZHUserID;
            // Logged in as the market client's user demo, on the main server.
            WebServices.Instance.SetMainWebServices(server.Url);
            LogInfo.DZHUserID = "demo";
            try
            {
                // The refresh timer's handler (the timer is made for a DZH log-in, every 2 h), as the timer calls it.
                typeof(StrategyStudio.BLL.EnvironmentManager).GetMethod("updateEnvironmentTimer_Elapsed", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, null });
                Tools.Tests.Dialogs.Pump(() => StrategyStudio.BLL.EnvironmentManager.EnvironmentList.All(e => e.DTSSystemID == "1"));
                Assert.Equal("Demo environment", StrategyStudio.BLL.EnvironmentManager.EnvironmentList.Single().DTSHostName);
            }
            finally
            {
                LogInfo.DZHUserID = user;
                // The list is emptied and refilled with the environments that stood before the
                // refresh.
                list.Clear();
                list.AddRange(was);
            }
        }

        [Fact]
        public void TheMaintenanceDialogFetchesTheServersHomePageImagesForItsModuleIcons()
        {
            StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "PA", DTSUserID = "999", WebServicesURL = server.Url, HostIP = "127.0.0.1", HostPort = "9300", SSLPORT = "9301" });
            using (var dialog = new StrategyStudio.Dialogs.MaintenanceDialog(WebServices.Instance[server.Url], server.Url) { DtsSystemID = "PA" })
            {
                dialog.Show();
                // The dialog's private icon cache, keyed by file name.
                var icons = (System.Collections.Generic.IDictionary<string, byte[]>)typeof(StrategyStudio.Dialogs.MaintenanceDialog)
                    .GetField("m_IconsDic", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                // Checked under a lock on the dictionary itself.
                Tools.Tests.Dialogs.Pump(() => { lock (icons) return icons.ContainsKey("module.png"); });
                // The fetched bytes must decode as an image of 2×2 pixels.
                using (var image = System.Drawing.Image.FromStream(new MemoryStream(icons["module.png"])))
                    Assert.Equal(new System.Drawing.Size(2, 2), image.Size);
            }
        }
    }
}
