using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SMGui.Utils;
using RaltaVo;
using SMLibrary;
using SMLibrary.SMGui.Utils;
using VELRITOR.Common;
using Xunit;

namespace WebService.Tests
{
    /// <summary>Web methods driven from their project callers, as the program joins them, against the SOAP stand-in.</summary>
    public class RoundTripTests : IClassFixture<StandIn>
    {
        private readonly StandIn standIn;

        public RoundTripTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>A monitor's Lua tools for the monitor's switches, as BaseForm makes them for a monitor it opens; disposed as its closing monitor does.</summary>
        private static void InMonitorLua(string parameters, Action<LuaInterface.Lua> job)
        {
            // The handler is stored under its Guid before LuaTools is made, since that Guid is all
            // that is passed to LuaTools here.
            StrategyMonitor.SMGui.SystemDataHanlder data = BaseForm.GetSDHByParamters(parameters);
            BaseForm.DicSystemDataHanlder[data.Guid] = data;
            LuaTools tools = new LuaTools("", data.Guid);
            try
            {
                job(tools.GetLuaVM());
            }
            finally
            {
                // Disposed in finally, so the VM is released even when an assertion inside the job
                // throws.
                tools.Dispose();
            }
        }

        [Fact]
        public void MonitorLuaToolsKeepTheStrategyAccountsAndDropAUsersVMStrategies()
        {
            // A fresh user, so the VM-strategy row inserted below is the only one
            // DeleteUserVMLuaStrategy can find for him.
            string user = Guid.NewGuid().ToString("N");
            WebServices4SM.Instance.SetMainWebServices(standIn.Url);
            InMonitorLua("-p P1 -s S1001 -v 1 -u " + user, lua =>
            {
                Assert.True((bool)lua.DoString("return StrategyAccountInfoInsert({{AccountName='A1', AccountType='0', SubAccountName='S1'}, {AccountName='A2', AccountType='1', SubAccountName='S2'}})")[0]);
                // Lua numbers reach .NET as double, so the count is compared with 2d.
                Assert.Equal(2d, lua.DoString("return StrategyAccountInfoGet().Count")[0]);
                // Data[1] is expected to be A2, the second record inserted.
                Assert.Equal("A2", lua.DoString("return StrategyAccountInfoGet().Data[1].AccountName")[0]);

                WebServices4SM.MainInterface.Execute("insert into gdts_module_item_dtsuser (DTSUserID, IsVMLuaSS) values ('" + user + "', 1)");
                // The call is expected to return 1 after the one row inserted for this user.
                Assert.Equal(1d, lua.DoString("return DeleteUserVMLuaStrategy('" + user + "')")[0]);
            });
        }

        [Fact]
        public void MonitorLuaToolsFetchAServerRunStrategysLuaTextFromItsVersionZip()
        {
            // One GUID serves as the temp folder name, the strategy's GUID in the .gds file, and
            // the zip name in the database row.
            string guid = Guid.NewGuid().ToString("N"), folder = Path.Combine(Path.GetTempPath(), guid);
            Directory.CreateDirectory(folder);
            // The version 2 written here matches the '2' of the inserted row, the -v 2 switch and
            // LastVersion='2' below.
            File.WriteAllText(Path.Combine(folder, "S.gds"), "<DtsProject><Strategy><Name>S</Name><GUID>" + guid + "</GUID><StrategyKind>0</StrategyKind><CurrentVersion>2</CurrentVersion>"
                + "<XMLFile>S.xml</XMLFile><LuaFile>S.lua</LuaFile><Author>demo</Author><Description /><VersionHistory><Version CreateTime=\"2026-12-14\" /></VersionHistory></Strategy></DtsProject>");
            File.WriteAllText(Path.Combine(folder, "S.lua"), "function OnStart() end");
            Assert.True(new LuaFrameWork.SystemFile.ZipHelper().ZipFileDictory(folder, folder + ".zip", ""));
            // BitConverter writes bytes as dash-separated hex, for example "1A-2B". Dropping the
            // dashes gives "1A2B", the form SQLite's x'...' blob literal takes.
            string zip = BitConverter.ToString(File.ReadAllBytes(folder + ".zip")).Replace("-", "");
            // Removed before the fetch, so the Lua text read back cannot come from these files.
            Directory.Delete(folder, true);
            File.Delete(folder + ".zip");
            CallBackClass.WebServiceURL = standIn.Url;   // the bar's -WEBSERVICESURL switch
            WebServices4SM.Instance.SetMainWebServices(standIn.Url);
            WebServices4SM.MainInterface.Execute("insert into gdts_strategyversionhistory (StrategyGUID, StrategyVersion, StrategyZIPFileName, StrategyZIPFile) values ('" + guid + "', '2', '" + guid + ".zip', x'" + zip + "')");
            // CLIENTMODE takes the enum's integer value, not its name.
            InMonitorLua("-p P1 -s S1001 -v 2 -u demo CLIENTMODE " + (int)ClientMode.BackgroundRunVM, lua =>
                Assert.Equal("function OnStart() end", lua.DoString("return GetLuaFileContent({LUA='S.lua', GUID='" + guid + "', LastVersion='2', UserID='demo'})")[0]));
        }

        [Fact]
        public void MonitorLuaToolsUploadAStrategyAttachmentAndDownloadItAgain()
        {
            // The file's GUID name doubles as the file's key in the upload and download calls.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            File.WriteAllText(file, "attached");
            WebServices4SM.Instance.SetMainWebServices(standIn.Url);
            StrategyRunParam rp = new StrategyRunParam { ClientMode = ClientMode.LocalHostSM, StrategyGUID = "db5f48ecde164902997deb77029d9e3b", StrategyName = "ChooseStock", StrategyUserVersion = "1.0.0801",
                XmlFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.xml", LuaFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.lua", StrategyRunMode = StrategyRunMode.PureLuaLocal, Width = 1000, Height = 700 };
            MainForm monitor = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
            try
            {
                // The workspace's LuaTools may not exist yet when RunStrategyMonitor returns, so
                // messages are pumped until they do.
                Tools.Tests.Dialogs.Pump(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).LuaTools != null);
                LuaInterface.Lua lua = BaseForm.GetDialogWorkSpace(monitor.Guid).LuaTools.GetLuaVM();
                // The async calls name their callbacks by string. Each callback stores its first
                // argument in a global (up, down) that the pumps below poll.
                lua.DoString("function Uploaded(r, info) up = r end function Downloaded(r, info) down = r end");
                lua.DoString("UpLoadWSFileAsync('" + Path.GetFileName(file) + "', 'notes.txt', [[" + file + "]], 'Uploaded')");
                Tools.Tests.Dialogs.Pump(() => lua["up"] != null);
                // The upload callback's result reaches .NET as the string "1".
                Assert.Equal("1", lua["up"]);
                lua.DoString("DownLoadWSFileAsync('" + Path.GetFileName(file) + "', 'notes.txt', [[" + file + ".back]], 'Downloaded')");
                Tools.Tests.Dialogs.Pump(() => lua["down"] != null);
                Assert.Equal("attached", File.ReadAllText(file + ".back"));
            }
            finally
            {
                // Closing asks for confirmation. Exactly one CustomerMessageBox must then be open,
                // and its accept button is clicked.
                monitor.Close();   // the exit question answered yes
                ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
                Tools.Tests.Dialogs.Pump(() => monitor.IsDisposed);
                File.Delete(file);
                File.Delete(file + ".back");
            }
        }

        [Fact]
        public void ControlBarFetchesAStrategysNoteAndImageAndFetchesTheImageAgainOnceItChanged()
        {
            string name = "S" + Guid.NewGuid().ToString("N");
            MainControlBarForm bar = new MainControlBarForm(new[] { "-U", "demo", "-WEBSERVICESURL", standIn.Url });
            WebServices4SM.Instance.SetMainWebServices(standIn.Url);
            // The note and image rows are keyed by relative paths built from the unique strategy
            // name; the image bytes are 01 02 03.
            WebServices4SM.MainInterface.Execute("insert into gdts_formfile values ('StrategyParamHTML\\" + name + "_DTSFormLayout.xml', cast('<Note>Buys dips</Note>' as blob))");
            WebServices4SM.MainInterface.Execute("insert into gdts_formfile values ('StrategyParam\\" + name + ".png', x'010203')");
            List<KVDataInfo> list = new List<KVDataInfo> { new KVDataInfo { strategyID = "S1001", strategyName = name, clientMode = ClientMode.VELRITOR } };
            // The built message is kept only in this private field, so it is read by reflection.
            FieldInfo sent = typeof(DTSSysKVMsgHandler).GetField("m_strategyParameterInfo", BindingFlags.Instance | BindingFlags.NonPublic);

            DTSSysKVMsgHandler handler = new DTSSysKVMsgHandler(bar);
            handler.PrepareStrategyListMsg(list);
            // The note goes out as Base64 of its UTF-8 text, and the image bytes 01 02 03 as
            // "AQID".
            Assert.Contains("StartegyNote:" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Buys dips")) + ",StartegyParam:AQID,", (string)sent.GetValue(handler));

            WebServices4SM.MainInterface.Execute("update gdts_formfile set FileContent = x'0405' where RelativeFilePath = 'StrategyParam\\" + name + ".png'");
            // A new handler, so nothing held by the first one carries the old image over.
            handler = new DTSSysKVMsgHandler(bar);
            handler.PrepareStrategyListMsg(list);
            // The changed bytes 04 05 encode as "BAU=", so the image must have been fetched again.
            Assert.Contains("StartegyParam:BAU=,", (string)sent.GetValue(handler));
            // The fetched image is also written under StartupPath in the company code's
            // _DownLoadData folder, and the file now holds the new bytes.
            Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(Application.StartupPath, CallBackClass.CompalyCode + "_DownLoadData", name + ".png")));
        }
    }
}
