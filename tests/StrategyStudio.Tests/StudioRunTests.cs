using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using StrategyStudio.CustomControls;
using StrategyStudio.LuaMaker.EditorControls;
using StrategyStudio.MainForms;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's run jobs from its main window: one function with arguments, a strategy in the trading program, environments.</summary>
    public class StudioRunTests : IClassFixture<WebService.Tests.StandIn>
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly WebService.Tests.StandIn server;

        public StudioRunTests(WebService.Tests.StandIn server)
        {
            this.server = server;
        }

        [Fact]
        public void TheFunctionDebuggerRunsTheFunctionWithTheArgumentsTyped()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // The function's file requires a module beside it: the run finds it through the package.path the Studio sets.
            File.WriteAllText(Path.Combine(folder, "Factor.lua"), "Factor = {k = 3}\n");
            File.WriteAllText(Path.Combine(folder, "Scale.lua"), "require(\"Factor\")\n--scales a price\n--@param n number the price\n--@sample require(\"Factor\")\n"
                + "--n=0\nfunction Scale(n)\n  return {n * Factor.k}\nend\n");
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                LuaEditorControl editor = main.OpenNewLuaFile(Path.Combine(folder, "Scale.lua"), false, "");
                // The caret in the function, then the editor's 函数调试器 menu item (F9).
                editor.ScintillaControl.GoTo.Line(6);
                ((ToolStripMenuItem)typeof(LuaEditorControl).GetField("tsmi_rxrun", Hidden).GetValue(editor)).PerformClick();
                FuncExecutionControl fx = editor.m_dockingManager.Contents.Cast<Crownwood.DotNetMagic.Docking.Content>().Select(c => c.Control).OfType<FuncExecutionControl>().Single();
                // 替换所有 on, the argument typed in its panel: the pane's script calls the function with it; then the run button (F5).
                ((CheckBox)typeof(FuncExecutionControl).GetField("chkReverseAll", Hidden).GetValue(fx)).Checked = true;
                fx.GetMap()["n"].GetValueControl("number").Value.Text = "14";
                editor.run_Click(null, EventArgs.Empty);
                // The call's result goes to the result grid (_SendToUI).
                Func<DataTable> result = () => main.App.GetShowContentLuaTable("main")?.dgvmyLuaTable.DataSource as DataTable;
                Stopwatch watch = Stopwatch.StartNew();
                while (result() == null && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.Contains("n=14", fx.txtLuaScript.Text);
                Assert.Contains(result().Rows.Cast<DataRow>().SelectMany(r => r.ItemArray), v => v.ToString() == "42");
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheBacktestMenuStartsTheTradingProgramOnTheBacktestStrategy()
        {
            // Logged in, the Studio starts its launcher as it loads.
            string user = StrategyStudio.Common.LogInfo.DZHUserID;
            StrategyStudio.Common.LogInfo.DZHUserID = "demo";
            MainForm main = StudioEditorTests.Start();
            using (main)
            try
            {
                ((ToolStripMenuItem)typeof(MainForm).GetField("backtestMenuItem", Hidden).GetValue(main)).PerformClick();
                // The Studio's launcher thread starts the program and keeps its process ID while it logs in.
                var starting = (System.Collections.Generic.Dictionary<string, object>)typeof(MainForm).GetField("executtingCompanyCodeDic", Hidden).GetValue(main);
                Func<object> started = () => { lock (starting) return starting.Values.Cast<System.Collections.Generic.Dictionary<string, object>>().Select(d => d.ContainsKey("ProcessID") ? d["ProcessID"] : null).FirstOrDefault(); };
                Stopwatch watch = Stopwatch.StartNew();
                while (started() == null && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                using (Process velritor = Process.GetProcessById((int)started()))
                {
                    // The program, then its switches, one argument each (the quoted -OpenSM list is one).
                    string[] args = File.ReadAllText("/proc/" + velritor.Id + "/cmdline").Split('\0');
                    velritor.Kill();
                    // Given up on, as the launcher does after its wait (MainForm_Event.cs:84): the log-in poller then ends.
                    lock (starting) starting.Clear();
                    Assert.EndsWith("VELRITOR.exe", args[1]);
                    Assert.Equal(main.Handle.ToString(), args[Array.IndexOf(args, "-h") + 1]);
                    Assert.StartsWith("10,db5f48ecde164902997deb77029d9e3b,策略回测,1.0.0801,", args[Array.IndexOf(args, "-OpenSM") + 1]);
                    Assert.Equal("demo", args[Array.IndexOf(args, "-dzhu") + 1]);
                }
            }
            finally
            {
                StrategyStudio.Common.LogInfo.DZHUserID = user;
            }
        }
        [Fact]
        public void TheStudiosCommandReachesTheTradingProgramOverTheChannelItOpensWhenItStarts()
        {
            // The Studio's start (-u) opens its channel; the environment the program logs in to.
            StrategyStudio.Common.StudioIPCExecutor studio = StrategyStudio.Common.StudioIPCExecutor.GetInstance();
            studio.StartStudioServer();
            StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo { DTSSystemID = "IPC1", DTSUserID = "801" });
            string studioID = Process.GetCurrentProcess().Id.ToString();
            // As the program's control bar does once it has logged in: its own channel, then "SMStarted" to the Studio.
            Assert.True(VELRITOR.Common.IPCTools.StartSMServerAndConnectStudio(VELRITOR.Common.SMIPCExecutor.GetInstance(), studioID + "_IPC1_801", studioID));
            // The Studio answers over its channel; in one process both ends share IPCTools' table, where the program's server already stands ("").
            Assert.Equal("", VELRITOR.Common.SM_As_Client.GetInstance().Server_Studio.ExecuteStudioCommand("IPC1", "SMStarted"));
            // The Studio's question (the password dialog's) is answered by the program: no USB key.
            Assert.Equal("1", studio.RequestSMCommand("IPC1", "IsUSBKeyCertify"));
            VELRITOR.Common.IPCTools.StopSMServer();
            // The Studio's channel closes as its process ends.
            System.Runtime.Remoting.RemotingServices.Disconnect(VELRITOR.Common.IPCTools.Studio_ServerDic[studioID]);
            var channel = System.Runtime.Remoting.Channels.ChannelServices.GetChannel(studioID + "_STUDIO_S");
            ((System.Runtime.Remoting.Channels.IChannelReceiver)channel).StopListening(null);
            System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
        }
        [Fact]
        public void TheEnvironmentListsItsCapitalAccountsAndMarksThoseTheProgramCertified()
        {
            StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "ENV20", DTSHostName = "Demo", CompanyCode = "DEMO20", DTSUserID = "demo", WebServicesURL = server.Url, TestOrProduction = "1" });
            // The Studio's start with -u logs in to the environments (Program.cs).
            StrategyStudio.Common.LogType was = StrategyStudio.Common.GlobalVariables.LogInType;
            StrategyStudio.Common.GlobalVariables.LogInType = StrategyStudio.Common.LogType.DTS;
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                StrategyStudio.CustomControls.EnvironmentAccount account = Flatten(main).OfType<StrategyStudio.CustomControls.EnvironmentAccount>().Single(a => a.EnvrionmentInfo.DTSSystemID == "ENV20");
                ListView accounts = (ListView)account.Controls.Find("listViewAccount", true)[0];
                Stopwatch watch = Stopwatch.StartNew();
                while (!accounts.Items.ContainsKey("INV001") && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.Equal("Demo Client", accounts.Items["INV001"].SubItems[2].Text);
                // The program's control bar reports the accounts it certified: its WM_COPYDATA, handed to the Studio's window as one of this process.
                byte[] xml = System.Text.Encoding.Default.GetBytes("<DTSMessageData DataType=\"CertificatedInvestors\"><Investors>INV001;</Investors>"
                    + "<CompanyCode>DEMO20</CompanyCode><LoginStatus>1</LoginStatus><ReadDataBase>0</ReadDataBase></DTSMessageData>\0");
                var data = new LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT { cbData = xml.Length, lpData = System.Runtime.InteropServices.Marshal.AllocHGlobal(xml.Length) };
                System.Runtime.InteropServices.Marshal.Copy(xml, 0, data.lpData, xml.Length);
                UIntPtr answer;
                LuaFrameWork.SystemFile.MethodFormCppDll.SendMessageTimeout(main.Handle, 74, 0, ref data, 0, 5000, out answer);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(data.lpData);
                Assert.Equal(new[] { "INV001" }, (System.Collections.Generic.List<string>)typeof(StrategyStudio.CustomControls.EnvironmentAccount).GetField("CertificatedAccountList", Hidden).GetValue(account));
            }
            StrategyStudio.Common.GlobalVariables.LogInType = was;
        }

        private static System.Collections.Generic.IEnumerable<Control> Flatten(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Flatten(c)));
        }
        [Fact]
        public void TheEditorsRightClickMenuListsTheFunctionsThatCallTheOneUnderTheCaret()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Calls.lua"), "function Fast(n)\n  return n * 2\nend\n\nfunction Slow(n)\n  return Fast(n) + 1\nend\n");
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                LuaEditorControl editor = main.OpenNewLuaFile(Path.Combine(folder, "Calls.lua"), false, "");
                main.ParseLua("Calls.lua", editor);
                Stopwatch watch = Stopwatch.StartNew();
                while (!global::LuaMaker.LMDataObjects.LuaAnalysis.GetInstance().StructSetDic.ContainsKey("Calls.lua") && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // The caret on "Fast", then 查找所有引用 in the editor's right-click menu.
                editor.ScintillaControl.Selection.Start = editor.ScintillaControl.Selection.End = 10;
                editor.ScintillaControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "查找所有引用").PerformClick();
                Assert.Equal("Fast", main.funcAllRefControl.TheFuncName);
                Assert.Equal(new[] { "Slow" }, main.funcAllRefControl.FunctionRefDefList.Select(r => r.HostObjectName));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AStrategyUpgradedToANewVersionIsSubmittedToTheEnvironmentsSourceHistory()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            MainForm main = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(main);
            using (var project = new global::LuaMaker.Dialogs.NewProjectForm(global::LuaMaker.Dialogs.NewTypeEnum.CreateStrategy, false) { ParentMainForm = main })
            {
                Assert.True(project.CreateProject(folder, "Upgraded", true, true, "1", ""));
            }
            // The navigator's node of the strategy (BLL.GDSFile is the Studio's own).
            Type gdsFile = typeof(MainForm).Assembly.GetType("StrategyStudio.BLL.GDSFile");
            object gds = Activator.CreateInstance(gdsFile, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new object[] { main.DTSProjectFileName.Replace('\\', Path.DirectorySeparatorChar) }, null);
            Func<StrategyStudio.Common.StrategyNode> node = () => (StrategyStudio.Common.StrategyNode)gdsFile.GetMethod("GetStrategyInfoByGDSFile", new[] { typeof(string) }).Invoke(gds, new object[] { "LocalStrategy" });
            StrategyStudio.Common.StrategyNode before = node();
            using (var upgrade = new StrategyStudio.Dialogs.UpgradeStrategy(before))
            {
                upgrade.Show();
                upgrade.Controls.OfType<TextBox>().First().Text = "9.0";
                upgrade.Controls.OfType<Button>().First(b => b.Text == "升级").PerformClick();
            }
            Assert.Equal("9.0", node().Version);
            // 提交 to the environment named for source history.
            StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo { DTSSystemID = "SVN20", DTSUserID = "demo", WebServicesURL = server.Url });
            string svnWebService = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ReadRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "SVNWebService");
            ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.WriteRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "SVNWebService", "SVN20");
            StrategyStudio.Common.LogInfo.DZHUserID = "demo";
            using (var submit = new StrategyStudio.Dialogs.SubmitStrategy { StrategyNode = node() })
            {
                submit.Show();
                Tools.Tests.Dialogs.CloseAll(submit.Controls.OfType<Button>().First(b => b.Text == "提交").PerformClick);
            }
            ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.WriteRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "SVNWebService", svnWebService ?? "");
            Assert.Contains(QuaveTro.QuaveTroHandler.Instance.List("demo\\" + before.StrategyGuid + "\\").Rows.Cast<DataRow>(), r => r["Name"].ToString() == "Upgraded.gds");
            Directory.Delete(folder, true);
        }
    }
}
