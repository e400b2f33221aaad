using System;
using System.IO;
using System.Windows.Forms;
using WebService.Tests;
using Xunit;

// Both test classes point the install folder's CommonConfig.xml at their own stand-in.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DTSUpgrade.Tests
{
    /// <summary>
    /// The launcher as its own process from the install folder, against the stand-in, with this
    /// client's version released as the test's own data (the version check is a gate: a test
    /// begins behind it). Starting the Studio or the control bar ends the launcher with
    /// Environment.Exit, so it can't run in the test's process.
    /// </summary>
    public class EnvironmentListTests : IClassFixture<StandIn>
    {
        private readonly StandIn standIn;
        private readonly string install = Path.GetDirectoryName(Application.StartupPath.TrimEnd(Path.DirectorySeparatorChar));

        public EnvironmentListTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>Inserts the rows, releases this client's version and starts DTSUpgrade.exe with the arguments; gives the command line that found reads off what the launcher started (all undone at the end).</summary>
        private string Run(string args, Func<string> found, params string[] rows)
        {
            string config = Path.Combine(install, "Data", "CommonConfig", "CommonConfig.xml"), before = File.ReadAllText(config);
            string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(install, "StrategyStudio.exe")).FileVersion;
            var upgrade = new ObdaNor.WebReference.WebServices4SLSM { Url = standIn.Url, MySoapHeaderValue = new ObdaNor.WebReference.MySoapHeader { UserID = "999" } };
            string[] clean = { "delete from DTSDZHUsers where DZHAccount = 'layout3'", "delete from DTSDZHSystems where DTSSystemID = '93'",
                "delete from gdts_formlayout where DTSUserID = 'layout3'", "delete from DTSClientVersionTable where Description = 'DTSUpgrade.Tests list'" };
            System.Diagnostics.Process launcher = null;
            try
            {
                foreach (string sql in clean) upgrade.ModifyTableSyncDBLib(sql, "2");
                foreach (string sql in rows)
                    Assert.True(upgrade.ModifyTableSyncDBLib(sql, "2").Success, sql);
                Assert.True(upgrade.ModifyTableSyncDBLib("insert or replace into DTSClientVersionTable values ('" + version + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'DTSUpgrade.Tests list')", "2").Success);
                File.WriteAllText(config, "<CommonConfig><WebService>" + standIn.Url + "</WebService><SpareWebService>" + standIn.Url + "</SpareWebService></CommonConfig>");
                launcher = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(install, "DTSUpgrade.exe") + "\" " + args) { UseShellExecute = false });
                return LauncherTests.Until(found, 60);
            }
            finally
            {
                if (launcher != null && !launcher.WaitForExit(15000)) launcher.Kill();
                File.WriteAllText(config, before);
                foreach (string sql in clean) upgrade.ModifyTableSyncDBLib(sql, "2");
            }
        }

        [Fact]
        public void WithoutTheMarketTerminalTheEnvironmentsOfDTSUser999AreListedAndItsOnlyOneIsHandedToTheControlBar()
        {
            // As the Studio started without arguments starts it; data.sql gives DTS user 999 environment 1.
            string switches = Run("-u dts123456", () => LauncherTests.Stopped(install));
            Assert.Contains(" -u 999 ", switches);
            Assert.Contains(" -hostiplist 127.0.0.1:9300:9301 ", switches);
            Assert.Contains(" -DTSSYSTEMID 1 ", switches);
            Assert.Contains(" -hostName \"Demo environment\" ", switches);
        }

        [Fact]
        public void TheLayoutSavedOnTheServerReplacesAnOlderLayoutFileBeforeTheBarStarts()
        {
            // The control bar's folder for environment 1 and DTS user 999, with the layout of an earlier start in it.
            string folder = Path.Combine(install, "DEMO_127.0.0.1_9300_9301"), file = Path.Combine(folder, "999_FormLayout.xml");
            bool made = !Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, "<Layout><Form name=\"ControlBar\"><X>22</X><Y>22</Y><W>1106</W><H>87</H></Form></Layout>");
            string saved = "<Layout><Form name=\"ControlBar\"><X>300</X><Y>400</Y><W>900</W><H>87</H></Form></Layout>";
            try
            {
                Run("-u dts123456", () => LauncherTests.Stopped(install), "insert into gdts_formlayout values ('DEMO_127.0.0.1_9300_9301', '999', '" + saved + "', '2026-01-01 00:00:00')");
                Assert.Equal(saved, File.ReadAllText(file).Trim());
            }
            finally
            {
                new ObdaNor.WebReference.WebServices4SLSM { Url = standIn.Url, MySoapHeaderValue = new ObdaNor.WebReference.MySoapHeader { UserID = "999" } }
                    .ModifyTableSyncDBLib("delete from gdts_formlayout where ContentType = 'DEMO_127.0.0.1_9300_9301' and DTSUserID = '999'", "2");
                File.Delete(file);
                if (made) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheStudioOpensWhereTheLayoutOfTheAccountsFirstEnvironmentPutsIt()
        {
            // The test's own data: the account's environment, served by this stand-in, and the Studio's layout saved there.
            string switches = Run("-U " + LuaFrameWork.SystemFile.AESHelper.EncryptDZHAccountCode("layout3") + " -C 2", () => LauncherTests.Stopped(install, "StrategyStudio.exe"),
                "insert into DTSDZHSystems select '93', CompanyCode, 'Layout', DTSHostIPPort, HostIp, HostPort, SSlPort, '" + standIn.Url + "', SCSSSL_CALP_SUBJECT, TestOrProduction, gDTSWebURL, StartArgument, SCSGUIEDIT_CALP_SUBJECT, SCSMONITOR_CALP_SUBJECT, UpgradePath, UpgradePathBack, GSPUpgradePath, UpgradeFTPUserID from DTSDZHSystems where DTSSystemID = '1'",
                "insert into DTSDZHUsers values ('layout3', '93', 'layout3', 1)",
                "insert into gdts_formlayout values ('StrategyStudio', 'layout3', '<Layout><Form name=\"StrategyStudio\"><X>11</X><Y>22</Y><W>333</W><H>444</H></Form></Layout>', '2026-01-01 00:00:00')");
            Assert.Contains(" -x 11 -y 22 -w 333 -height 444 ", switches);
        }
    }
}
