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
        /// <summary>
        /// Binding flags for the non-public instance fields and methods the tests reach by
        /// reflection: menu items, handlers and state the form types keep private.
        /// </summary>
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly WebService.Tests.StandIn server;

        public StudioRunTests(WebService.Tests.StandIn server)
        {
            this.server = server;
        }

        [Fact]
        public void TheFunctionDebuggerRunsTheFunctionWithTheArgumentsTyped()
        {
            // A fresh, randomly named temp folder keeps the test's two Lua modules together in a
            // folder of their own.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // The function's file requires a module beside it: the run finds it through the package.path the Studio sets.
            File.WriteAllText(Path.Combine(folder, "Factor.lua"), "Factor = {k = 3}\n");
            // Scale returns a one-element table holding n times Factor.k; with k = 3 and the typed
            // 14 the run yields 42, the value looked for in the result grid.
            File.WriteAllText(Path.Combine(folder, "Scale.lua"), "require(\"Factor\")\n--scales a price\n--@param n number the price\n--@sample require(\"Factor\")\n"
                + "--n=0\nfunction Scale(n)\n  return {n * Factor.k}\nend\n");
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                LuaEditorControl editor = main.OpenNewLuaFile(Path.Combine(folder, "Scale.lua"), false, "");
                // The caret in the function, then the editor's 函数调试器 menu item (F9).
                editor.ScintillaControl.GoTo.Line(6);
                ((ToolStripMenuItem)typeof(LuaEditorControl).GetField("tsmi_rxrun", Hidden).GetValue(editor)).PerformClick();
                // The debugger panel is found among the docking manager's contents; Single fails
                // if the menu click opened none or more than one.
                FuncExecutionControl fx = editor.m_dockingManager.Contents.Cast<Crownwood.DotNetMagic.Docking.Content>().Select(c => c.Control).OfType<FuncExecutionControl>().Single();
                // 替换所有 on, the argument typed in its panel: the pane's script calls the function with it; then the run button (F5).
                ((CheckBox)typeof(FuncExecutionControl).GetField("chkReverseAll", Hidden).GetValue(fx)).Checked = true;
                // The value control of parameter n, for its number type, receives the typed
                // argument as text.
                fx.GetMap()["n"].GetValueControl("number").Value.Text = "14";
                // The run handler is called directly, with no sender, in place of pressing the run
                // button.
                editor.run_Click(null, EventArgs.Empty);
                // The call's result goes to the result grid (_SendToUI).
                Func<DataTable> result = () => main.App.GetShowContentLuaTable("main")?.dgvmyLuaTable.DataSource as DataTable;
                // Polls for up to 30 s; each pass pumps the message queue so the UI-thread work
                // that fills the grid can run, then sleeps 50 ms.
                Stopwatch watch = Stopwatch.StartNew();
                while (result() == null && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // The pane's script carries the typed value as n=14.
                Assert.Contains("n=14", fx.txtLuaScript.Text);
                // Every cell of every row is flattened and searched for 42 (14 × 3), so the check
                // does not depend on which column the returned value lands in.
                Assert.Contains(result().Rows.Cast<DataRow>().SelectMany(r => r.ItemArray), v => v.ToString() == "42");
            }
            // The temp folder and both Lua files are removed once the form has been disposed.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheBacktestMenuStartsTheTradingProgramOnTheBacktestStrategy()
        {
            // Logged in, the Studio starts its launcher as it loads.
            string user = StrategyStudio.Common.LogInfo.DZHUserID;
            // The previous user, saved just above, is put back in the finally block.
            StrategyStudio.Common.LogInfo.DZHUserID = "demo";
            // Logged in to the stand-in's environment (its web service the Studio's main one).
            StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "BT1", DTSUserID = "demo", WebServicesURL = server.Url, DTSHostIPPort = "127.0.0.1:9300:9301" });
            StrategyStudio.Common.WebServices.Instance.SetMainWebServices(server.Url);
            MainForm main = StudioEditorTests.Start();
            using (main)
            try
            {
                ((ToolStripMenuItem)typeof(MainForm).GetField("backtestMenuItem", Hidden).GetValue(main)).PerformClick();
                // The Studio's launcher thread starts the program and keeps its process ID while it logs in.
                var starting = (System.Collections.Generic.Dictionary<string, object>)typeof(MainForm).GetField("executtingCompanyCodeDic", Hidden).GetValue(main);
                // Each pending start is an inner dictionary; this returns the first one's
                // ProcessID entry, or null until the launcher has stored it.
                Func<object> started = () => { lock (starting) return starting.Values.Cast<System.Collections.Generic.Dictionary<string, object>>().Select(d => d.ContainsKey("ProcessID") ? d["ProcessID"] : null).FirstOrDefault(); };
                Stopwatch watch = Stopwatch.StartNew();
                // First wait: up to 30 s for the launcher to store the started program's process
                // ID.
                while (started() == null && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // ProcessID is read back as a boxed int; a null after the timeout makes this cast
                // throw and the test fail.
                using (Process velritor = Process.GetProcessById((int)started()))
                {
                    // The program, then its switches, one argument each (the quoted -OpenSM list is one).
                    string[] args = File.ReadAllText("/proc/" + velritor.Id + "/cmdline").Split('\0');
                    // Its "open" message (WM_COPYDATA to the Studio's window) ends the pending start and lists its monitor.
                    Func<bool> open = () => { lock (starting) return starting.Count == 0 && StrategyStudio.Common.GlobalVariables.SMHandleList.Exists(h => h.StrategyGuid == "db5f48ecde164902997deb77029d9e3b"); };
                    // The second wait shares the stopwatch, so its 55 s cap counts from before the
                    // first wait: a process found after 4 s leaves 51 s for the open message.
                    while (!open() && watch.Elapsed < TimeSpan.FromSeconds(55))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                    // The outcome is captured, then the program is killed and the pending table
                    // emptied before any assert, so a failing assert leaves no running program or
                    // pending start behind.
                    bool opened = open();
                    velritor.Kill();
                    lock (starting) starting.Clear();
                    Assert.True(opened);
                    // args comes from /proc's NUL-separated command line, which ends in a NUL and
                    // so has a trailing empty entry; the program's path is expected at index 1.
                    Assert.EndsWith("VELRITOR.exe", args[1]);
                    // Each switch's value is the entry after it; an absent switch gives IndexOf
                    // -1, so index 0 is compared and the assert fails. -h carries the Studio
                    // window's handle as text.
                    Assert.Equal(main.Handle.ToString(), args[Array.IndexOf(args, "-h") + 1]);
                    // The quoted -OpenSM list arrives as one entry; only its leading fields, the
                    // strategy's GUID among them, are compared.
                    Assert.StartsWith("10,db5f48ecde164902997deb77029d9e3b,策略回测,1.0.0801,", args[Array.IndexOf(args, "-OpenSM") + 1]);
                    Assert.Equal("demo", args[Array.IndexOf(args, "-dzhu") + 1]);
                    // The control bar logs in to that environment before it opens the strategy.
                    Assert.Equal(server.Url, args[Array.IndexOf(args, "-WebServicesURL") + 1]);
                }
            }
            finally
            {
                // Put back even when an assert above throws.
                StrategyStudio.Common.LogInfo.DZHUserID = user;
            }
        }
        [Fact]
        public void TheStudiosCommandReachesTheTradingProgramOverTheChannelItOpensWhenItStarts()
        {
            // The Studio's start (-u) opens its channel; the environment the program logs in to.
            StrategyStudio.Common.StudioIPCExecutor studio = StrategyStudio.Common.StudioIPCExecutor.GetInstance();
            // Starts the Studio's IPC server; every channel name in this test is built from this
            // process's ID.
            studio.StartStudioServer();
            StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo { DTSSystemID = "IPC1", DTSUserID = "801" });
            // The process ID as text, the Studio's identity in the program's channel name
            // (ID_IPC1_801) and in the Studio's own (ID_STUDIO_S).
            string studioID = Process.GetCurrentProcess().Id.ToString();
            // As the program's control bar does once it has logged in: its own channel, then "SMStarted" to the Studio.
            Assert.True(VELRITOR.Common.IPCTools.StartSMServerAndConnectStudio(VELRITOR.Common.SMIPCExecutor.GetInstance(), studioID + "_IPC1_801", studioID));
            // The Studio answers over its channel; in one process both ends share IPCTools' table, where the program's server already stands ("").
            Assert.Equal("", VELRITOR.Common.SM_As_Client.GetInstance().Server_Studio.ExecuteStudioCommand("IPC1", "SMStarted"));
            // The Studio's question (the password dialog's) is answered by the program: no USB key.
            Assert.Equal("1", studio.RequestSMCommand("IPC1", "IsUSBKeyCertify"));
            // The program-side server opened above is stopped before the Studio side is torn down.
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
            // Log-in type DTS makes the Studio log in to the environments as it starts; the old
            // value is put back at the end.
            StrategyStudio.Common.GlobalVariables.LogInType = StrategyStudio.Common.LogType.DTS;
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                // The account control for ENV20 is searched for anywhere in the form's control
                // tree.
                StrategyStudio.CustomControls.EnvironmentAccount account = Flatten(main).OfType<StrategyStudio.CustomControls.EnvironmentAccount>().Single(a => a.EnvrionmentInfo.DTSSystemID == "ENV20");
                ListView accounts = (ListView)account.Controls.Find("listViewAccount", true)[0];
                Stopwatch watch = Stopwatch.StartNew();
                while (!accounts.Items.ContainsKey("INV001") && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // Sub-item 2 of the account's row holds the client's name.
                Assert.Equal("Demo Client", accounts.Items["INV001"].SubItems[2].Text);
                // The program's control bar reports the accounts it certified: its WM_COPYDATA, handed to the Studio's window as one of this process.
                byte[] xml = System.Text.Encoding.Default.GetBytes("<DTSMessageData DataType=\"CertificatedInvestors\"><Investors>INV001;</Investors>"
                    + "<CompanyCode>DEMO20</CompanyCode><LoginStatus>1</LoginStatus><ReadDataBase>0</ReadDataBase></DTSMessageData>\0");
                // The null-terminated bytes are copied to unmanaged memory, and cbData counts the
                // terminator too.
                var data = new LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT { cbData = xml.Length, lpData = System.Runtime.InteropServices.Marshal.AllocHGlobal(xml.Length) };
                System.Runtime.InteropServices.Marshal.Copy(xml, 0, data.lpData, xml.Length);
                UIntPtr answer;
                // Message 74 is the WM_COPYDATA the comment above names; SendMessageTimeout blocks
                // until the window has handled it or 5000 ms pass, so the buffer can be freed
                // right after.
                LuaFrameWork.SystemFile.MethodFormCppDll.SendMessageTimeout(main.Handle, 74, 0, ref data, 0, 5000, out answer);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(data.lpData);
                // The Investors value INV001; yields one account once its trailing semicolon is
                // passed, and the private list holds exactly that one.
                Assert.Equal(new[] { "INV001" }, (System.Collections.Generic.List<string>)typeof(StrategyStudio.CustomControls.EnvironmentAccount).GetField("CertificatedAccountList", Hidden).GetValue(account));
            }
            StrategyStudio.Common.GlobalVariables.LogInType = was;
        }

        [Fact]
        public void ADisposedSolutionNavigationNoLongerHearsEnvironmentsActivated()
        {
            // A navigation control made and disposed without ever being shown.
            StrategyStudio.CustomControls.SolutionNavigation navigation = new StrategyStudio.CustomControls.SolutionNavigation();
            navigation.Dispose();
            // The static event's private backing delegate holds its current subscribers; null
            // means there are none.
            Delegate heard = (Delegate)typeof(StrategyStudio.Common.GlobalEventManager).GetField("EnvironmentActived", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // A null delegate counts as an empty list; the test passes when no subscriber targets
            // the disposed control.
            Assert.DoesNotContain(heard == null ? new Delegate[0] : heard.GetInvocationList(), d => d.Target == navigation);
        }

        [Fact]
        public void AligningByTradingDaysAsksBeforeTheColumnsWithoutTradingDaysGoAndKeepsThemOnNo()
        {
            // The argument's table as its panel opens the dialog with it, then K-lines of two codes as 获取K线 merges them.
            DataTable given = new DataTable();
            // A one-column table of three weights, the argument's own values the dialog opens
            // with.
            given.Columns.Add("weight");
            foreach (string w in new[] { "0.5", "0.3", "0.2" }) given.Rows.Add(w);
            DataTable bars = new DataTable();
            // Each code has a value column and a :time column; A and B share two of their three
            // time values, so each has one row the other lacks.
            foreach (string c in new[] { "A", "A:time", "B", "B:time" }) bars.Columns.Add(c);
            bars.Rows.Add("10", "20240102", "20", "20240102");
            bars.Rows.Add("11", "20240103", "21", "20240104");
            bars.Rows.Add("12", "20240104", "22", "20240105");
            using (var dialog = new StrategyStudio.LuaMaker.EditorControls.Internal.LuaTableInputDialogs(given, null))
            {
                // The private completion handler is invoked with the merged bars, as the K-line
                // fetch would raise it.
                typeof(StrategyStudio.LuaMaker.EditorControls.Internal.LuaTableInputDialogs).GetMethod("dialogs_Complete", Hidden)
                    .Invoke(dialog, new object[] { null, new StrategyStudio.LuaMaker.EditorControls.Internal.CompleteEventArgs(bars, false) });
                DataGridView grid = (DataGridView)typeof(StrategyStudio.LuaMaker.EditorControls.Internal.LuaTableInputDialogs).GetField("luaDataGrid", Hidden).GetValue(dialog);
                // 根据交易日对齐, and 否 to the question whether the columns without trading days go.
                string asked = null;
                // The alignment click runs through the helper, whose callback gets the question's
                // form: its text is kept, and the button reading No, or its Chinese counterpart,
                // is clicked.
                Tools.Tests.Dialogs.While(() => typeof(StrategyStudio.LuaMaker.EditorControls.Internal.LuaTableInputDialogs).GetMethod("alignmentButton_Click", Hidden).Invoke(dialog, new object[] { null, EventArgs.Empty }), f =>
                {
                    asked = Tools.Tests.Dialogs.Text(f);
                    Flatten(f).OfType<Button>().First(b => b.Text.Contains("No") || b.Text.Contains("否")).PerformClick();
                    return false;
                });
                Assert.NotNull(asked);
                // Answering no keeps the original weights: the grid's rows, new-row placeholder
                // excluded, still read 0.5, 0.3, 0.2 in column 0.
                Assert.Equal(new[] { "0.5", "0.3", "0.2" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[0].Value)));
            }
        }

        /// <summary>
        /// Every descendant of control, depth first and each parent before its children; the
        /// control itself is not included.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Flatten(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Flatten(c)));
        }
        [Fact]
        public void TheEditorsRightClickMenuListsTheFunctionsThatCallTheOneUnderTheCaret()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Fast is called only from Slow, so Slow is the single reference expected.
            File.WriteAllText(Path.Combine(folder, "Calls.lua"), "function Fast(n)\n  return n * 2\nend\n\nfunction Slow(n)\n  return Fast(n) + 1\nend\n");
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                LuaEditorControl editor = main.OpenNewLuaFile(Path.Combine(folder, "Calls.lua"), false, "");
                // Parsing is requested and then awaited: the analysis singleton lists the file
                // under Calls.lua once it is done, within 30 s.
                main.ParseLua("Calls.lua", editor);
                Stopwatch watch = Stopwatch.StartNew();
                while (!global::LuaMaker.LMDataObjects.LuaAnalysis.GetInstance().StructSetDic.ContainsKey("Calls.lua") && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // The caret on "Fast", then 查找所有引用 in the editor's right-click menu.
                editor.ScintillaControl.Selection.Start = editor.ScintillaControl.Selection.End = 10;
                // The menu item is looked up by its text; Single fails if that text is absent or
                // appears twice.
                editor.ScintillaControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "查找所有引用").PerformClick();
                Assert.Equal("Fast", main.funcAllRefControl.TheFuncName);
                Assert.Equal(new[] { "Slow" }, main.funcAllRefControl.FunctionRefDefList.Select(r => r.HostObjectName));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheStrategySelectedInItsCategorysListIsUpgradedAndSubmittedFromTheOperateMenu()
        {
            // The trailing separator is kept because CreateProject is given the folder in that
            // form; the folder is deleted in finally.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            // The catalogue path is stored with backslashes, swapped here for this platform's
            // separator.
            string catalogue = Application.StartupPath + DesignView.Util.Strings.StrategyConfigPath.Replace('\\', Path.DirectorySeparatorChar);
            // The catalogue's text, or null if there is none, and the current user, both put back
            // in finally.
            string kept = File.Exists(catalogue) ? File.ReadAllText(catalogue) : null, user = StrategyStudio.Common.LogInfo.DZHUserID;
            // The registry value read before it is overwritten; finally writes it back, or an
            // empty string if there was none.
            string svnWebService = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ReadRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "SVNWebService");
            // The user's strategy in his category Trend, as 新建策略 files it.
            StrategyStudio.Common.LogInfo.DZHUserID = "demo";
            // A MainForm built without running its constructor serves only as the project dialog's
            // parent, where CreateProject leaves the new .gds path; its finalizer is suppressed
            // because the object was never initialised.
            MainForm maker = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(maker);
            using (var project = new global::LuaMaker.Dialogs.NewProjectForm(global::LuaMaker.Dialogs.NewTypeEnum.CreateStrategy, false) { ParentMainForm = maker })
            {
                Assert.True(project.CreateProject(folder, "Upgraded", true, true, "1", ""));
            }
            string gds = maker.DTSProjectFileName.Replace('\\', Path.DirectorySeparatorChar);
            Type managerType = typeof(MainForm).Assembly.GetType("StrategyStudio.BLL.StrategyManager");
            // The strategy is filed under category Trend in the catalogue, through the manager's
            // non-public constructor and its method as named.
            Assert.True((bool)managerType.GetMethod("WirteLocalSolutionConfig").Invoke(Activator.CreateInstance(managerType, true), new object[] { catalogue, "Trend", gds }));
            // The environment named for source history.
            StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo { DTSSystemID = "SVN20", DTSUserID = "demo", WebServicesURL = server.Url });
            ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.WriteRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "SVNWebService", "SVN20");
            MainForm main = StudioEditorTests.Start();
            using (main)
            try
            {
                // The category double-clicked in the navigator lists its strategies; the strategy's row selected.
                var tree = (TreeView)typeof(DesignView.CustomControls.StrategyEnvironment).GetField("NavigationTree", Hidden).GetValue(MainForm.navigationControl.StrategyEnvironment);
                // Expanded so that every level is populated before Nodes walks the tree and the
                // Trend category node is selected.
                tree.ExpandAll();
                tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Text == "Trend");
                // Control.OnDoubleClick is protected, so it is invoked by reflection to raise the
                // tree's double-click.
                typeof(Control).GetMethod("OnDoubleClick", Hidden).Invoke(tree, new object[] { EventArgs.Empty });
                // The tab the double-click opened holds one grid, listing the category's
                // strategies.
                DataGridView rows = main.tabControl.SelectedTab.Control.Controls.OfType<DataGridView>().Single();
                rows.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Name"].Value.ToString() == "Upgraded").Selected = true;
                // 操作→升级: the new version typed.
                Tools.Tests.Dialogs.CloseAll(((ToolStripMenuItem)typeof(MainForm).GetField("upgradeMenuItem", Hidden).GetValue(main)).PerformClick);
                using (Form upgrade = Application.OpenForms.OfType<StrategyStudio.Dialogs.UpgradeStrategy>().Single())
                {
                    // The first text box takes the new version.
                    upgrade.Controls.OfType<TextBox>().First().Text = "9.0";
                    upgrade.Controls.OfType<Button>().First(b => b.Text == "升级").PerformClick();
                }
                // Upgrading rewrites the .gds's CurrentVersion to 9.0.
                Assert.Contains("<CurrentVersion>9.0</CurrentVersion>", File.ReadAllText(gds));
                // 操作→提交 with a note: the strategy's folder goes to the source history, the new version with it.
                Tools.Tests.Dialogs.CloseAll(((ToolStripMenuItem)typeof(MainForm).GetField("submitMenuItem", Hidden).GetValue(main)).PerformClick);
                using (Form submit = Application.OpenForms.OfType<StrategyStudio.Dialogs.SubmitStrategy>().Single())
                {
                    submit.Controls.OfType<TextBox>().First().Text = "version 9.0";
                    Tools.Tests.Dialogs.CloseAll(submit.Controls.OfType<Button>().First(b => b.Text == "提交").PerformClick);
                }
                // Splitting on the GUID tags leaves the first GUID's text at index 1.
                string guid = File.ReadAllText(gds).Split(new[] { "<GUID>", "</GUID>" }, StringSplitOptions.None)[1];
                // The HEAD copy of the submitted .gds, stored under the user and the strategy's
                // GUID, is fetched into server.gds beside the project.
                QuaveTro.QuaveTroHandler.Instance.Get(folder + "server.gds", "demo\\" + guid + "\\Upgraded.gds", "HEAD");
                Assert.Contains("<CurrentVersion>9.0</CurrentVersion>", File.ReadAllText(folder + "server.gds"));
            }
            finally
            {
                ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.WriteRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "SVNWebService", svnWebService ?? "");
                StrategyStudio.Common.LogInfo.DZHUserID = user;
                if (kept == null) File.Delete(catalogue); else File.WriteAllText(catalogue, kept);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Every node of the collection and of its subtrees, each parent before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        [Fact]
        public void ALayoutsLuaEditorStartsTheProgramWithItsPortfolioAsTheEleventhField()
        {
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                // A saved layout with one Lua editor tab: the program's OpenLuaEditor reads the portfolio from field 11 of 11.
                string layout = "<Layout><Form name=\"Lua\"><X>1</X><Y>2</Y><W>300</W><H>200</H><Tab><SID>S1</SID><VID>1.0</VID><PID>P7</PID></Tab></Form></Layout>";
                // The private method builds the launch switches for user u9 and this layout.
                string param = (string)typeof(MainForm).GetMethod("ProcessUnLogInStratParams", Hidden).Invoke(main, new object[] { "u9", layout });
                // The third field is empty, fields 7–10 carry the form's X, Y, W and H (1, 2, 300,
                // 200), and field 11 the PID P7, eleven comma-separated values in all.
                Assert.Contains(" -OpenLuaEditor \"4,S1,,1.0,1,u9,1,2,300,200,P7\"", param);
            }
        }
    }
}
