/*
 * Drive the launcher under Mono as a separate process and check from outside what it does: which
 * program it starts and with what command line, which windows it shows, and which files an update
 * leaves. Launch and StartLauncher start it, Xdotool answers its windows, Until polls a probe, and
 * Stopped finds a started program through /proc, kills it and returns its command line.
 * CommonConfig.xml, ClientConfig.xml and the release rows written through the fixture's web
 * service are changed for a test and put back in finally blocks, so a failed assertion still
 * restores them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using WebService.Tests;
using Xunit;

namespace DTSUpgrade.Tests
{
    public class LauncherTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// The class fixture; its Url is the web service the launcher is pointed at and through
        /// which tests write their rows, as user 999.
        /// </summary>
        private readonly StandIn standIn;

        public LauncherTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// The parent of the test assembly's folder. The trailing separator is trimmed so
        /// GetDirectoryName goes up a level: "/a/inst/tests/" becomes "/a/inst/tests", then
        /// "/a/inst".
        /// </summary>
        private static readonly string Install = Path.GetDirectoryName(Application.StartupPath.TrimEnd(Path.DirectorySeparatorChar));

        /// <summary>
        /// Starts DTSUpgrade.exe from the install folder, as its users do, with CommonConfig.xml naming the web service and its
        /// spare; while it runs, meanwhile is called (it may answer the launcher's windows). Returns once the launcher has ended.
        /// </summary>
        private static void Launch(string webService, string spareWebService, string args, Action meanwhile)
        {
            string config = Path.Combine(Install, "Data", "CommonConfig", "CommonConfig.xml");
            // The config's prior text is kept so the finally block can write it back, however the
            // test ends.
            string before = File.ReadAllText(config);
            System.Diagnostics.Process launcher = null;
            try
            {
                File.WriteAllText(config, "<CommonConfig><WebService>" + webService + "</WebService><SpareWebService>" + spareWebService + "</SpareWebService></CommonConfig>");
                // The executable path is quoted so a space in the install path stays one argument
                // to mono.
                launcher = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(Install, "DTSUpgrade.exe") + "\" " + args) { UseShellExecute = false });
                // meanwhile runs before the wait, so it can answer dialogs that would otherwise
                // keep the launcher from exiting.
                meanwhile();
                // A launcher still running after 60 seconds fails the test, and the finally block
                // then kills it.
                Assert.True(launcher.WaitForExit(60000));
            }
            finally
            {
                // This kill is reached only when meanwhile threw or the wait timed out.
                if (launcher != null && !launcher.HasExited) launcher.Kill();
                File.WriteAllText(config, before);
            }
        }

        private static string DeadUrl()
        {
            // Port 0 lets the system pick a free loopback port; stopping the listener at once
            // leaves a URL that nothing is listening on for the launcher's first try.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/WebServices4SLSM.asmx";
        }

        [Fact]
        public void TheSpareWebServiceAnswersWhenTheFirstIsDownAndAnOutOfDateClientIsToldSoAndNotLaunched()
        {
            // The test's own data: a client version newer than this build's is released.
            var upgrade = new ObdaNor.WebReference.WebServices4SLSM { Url = standIn.Url, MySoapHeaderValue = new ObdaNor.WebReference.MySoapHeader { UserID = "999" } };
            upgrade.ModifyTableSyncDBLib("delete from DTSClientVersionTable where ClientVersion = '9.9.9.9'", "2");   // left by a run that crashed
            ObdaNor.WebReference.Result released = upgrade.ModifyTableSyncDBLib("insert into DTSClientVersionTable values ('9.9.9.9', '2099-01-01 00:00:00', 'DTSUpgrade.Tests')", "2");
            // ReturnMessage becomes the failure text if the web service refused the insert.
            Assert.True(released.Success, released.ReturnMessage);
            try
            {
                string told = "";
                // A closed first web service makes the launcher fall back to the spare, the
                // fixture's URL.
                Launch(DeadUrl(), standIn.Url, "-U dts123456 -C 2", () =>
                {
                    // the update dialog's text box holds the server's message, and Mono names its window after its text
                    told = Until(() => Xdotool("search --onlyvisible --name \"^Client version 0.0.0.0 is out of date: 9.9.9.9 is released$\""), 60);
                    Xdotool("key --window " + told + " Tab Return");   // from the text box to its 确定
                });
                // told is still "" only if the dialog never appeared within 60 seconds.
                Assert.NotEqual("", told);
                // Stopped returns "" when no Studio process from the install folder is running,
                // which is how "not launched" is checked.
                Assert.Equal("", Stopped(Install, "StrategyStudio.exe"));
            }
            finally
            {
                // The release row is removed even on failure, so later tests see only the versions
                // they release.
                upgrade.ModifyTableSyncDBLib("delete from DTSClientVersionTable where ClientVersion = '9.9.9.9'", "2");
            }
        }

        /// <summary>
        /// Runs the update that UpdateServiceConfig.xml names, as the launcher without a terminal
        /// does before it starts the Studio, over one local file; gives that file's text and the
        /// local version after it.
        /// </summary>
        private static string[] Update(UpdateServer server)
        {
            string dir = Install;
            // ClientConfig.xml's text is saved because the update rewrites the local version in
            // it.
            string clientConfig = File.ReadAllText(Path.Combine(dir, "ClientConfig.xml"));
            try
            {
                // The probe file starts as "old"; an installed update turns it into "new".
                File.WriteAllText(Path.Combine(dir, "UpdateProbe.txt"), "old");
                // Points the update at the test's UpdateServer.
                File.WriteAllText(Path.Combine(dir, "UpdateServiceConfig.xml"), "<UPDATESERVERS><UPDATESERVER URL=\"" + server.Url + "\" /></UPDATESERVERS>");
                // Both web-service URLs are closed ports, and nothing is answered meanwhile.
                Launch(DeadUrl(), DeadUrl(), "-U dts123456 -C 2", () => { });
                // The third element is "True" when a Studio process was found and killed, meaning
                // the launcher went on to start it.
                return new[] { File.ReadAllText(Path.Combine(dir, "UpdateProbe.txt")), Version(Path.Combine(dir, "ClientConfig.xml")), (Stopped(dir, "StrategyStudio.exe") != "").ToString() };
            }
            finally
            {
                // Kills any Studio left running if the result array was never built.
                Stopped(dir, "StrategyStudio.exe");
                File.WriteAllText(Path.Combine(dir, "ClientConfig.xml"), clientConfig);
                // Removes the probe, the server list and DLAction.bat left by the run.
                foreach (string file in new[] { "UpdateProbe.txt", "UpdateServiceConfig.xml", "DLAction.bat" })
                    File.Delete(Path.Combine(dir, file));
                if (Directory.Exists(Path.Combine(dir, "TmpZip"))) Directory.Delete(Path.Combine(dir, "TmpZip"), true);   // the downloads
            }
        }

        private static string Version(string clientConfig)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(clientConfig);
            // Reads the text of the SOHS/Version element; SelectSingleNode gives null if it is
            // absent, so InnerText would then throw.
            return doc.SelectSingleNode("SOHS/Version").InnerText;
        }

        [Fact]
        public void ANewerFileSetIsDownloadedCheckedUnpackedAndReplacesTheOldFiles()
        {
            using (UpdateServer server = new UpdateServer("1.0.1.0.1", new[] { "UpdateProbe.txt", "UpdateProbe.txt", "new" }))
            {
                // The local version starts at 1.0.0.0.1 (the other tests expect it unchanged);
                // 1.0.1.0.1 is higher in the third part, so it installs and the probe reads "new".
                Assert.Equal(new[] { "new", "1.0.1.0.1", "True" }, Update(server));
            }
        }

        [Fact]
        public void AnOlderFileSetWhoseLaterPartIsHigherIsNotInstalled()
        {
            using (UpdateServer server = new UpdateServer("0.1.0.0.1", new[] { "UpdateProbe.txt", "UpdateProbe.txt", "new" }))
            {
                // 0.1.0.0.1 is lower in the first part, so it is not installed even though its
                // second part (1) beats the local 0.
                Assert.Equal(new[] { "old", "1.0.0.0.1", "True" }, Update(server));
            }
        }

        [Fact]
        public void AFileSetWithAFileMissingFromItsZipRollsBackTheFilesAlreadyReplaced()
        {
            using (UpdateServer server = new UpdateServer("1.0.1.0.1", new[] { "UpdateProbe.txt", "UpdateProbe.txt", "new" }, new[] { "Missing.txt", "Other.txt", "text" }))
            {
                // The second entry names Missing.txt; the expected "old" text and old version show
                // the probe already replaced is put back.
                Assert.Equal(new[] { "old", "1.0.0.0.1", "True" }, Update(server));
            }
        }

        /// <summary>Runs xdotool on the test's display (the launcher runs as its own process: it ends with Environment.Exit once it has started the control bar).</summary>
        private static string Xdotool(string args)
        {
            // xdotool is run directly with its output captured; a search prints one window ID per
            // line.
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Empty output trims and splits to a single "", so Last gives "", which Until
                // treats as not found.
                return output.Trim().Split('\n').Last();   // Mono makes a form's windows anew: the last found is the live one
            }
        }

        /// <summary>
        /// Calls probe every 300 ms until it returns something other than "" or the time runs out,
        /// then returns the last result ("" on timeout). The probe runs at least once, even with
        /// zero seconds.
        /// </summary>
        internal static string Until(Func<string> probe, int seconds)
        {
            // The deadline is fixed before the first call, so time spent inside slow probes counts
            // against it.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            string found;
            while ((found = probe()) == "" && DateTime.Now < end) Thread.Sleep(300);
            return found;
        }

        /// <summary>The command line of the program (the control bar unless named) the launcher started from the install folder, which the test then ends.</summary>
        internal static string Stopped(string install, string program = "VELRITOR.exe")
        {
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
            {
                string commandLine;
                // as a shell shows it: an argument with a space quoted
                try { commandLine = string.Join(" ", File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0').Select(a => a.Contains(" ") ? "\"" + a + "\"" : a)); }
                catch (IOException) { continue; }
                // /proc cmdline separates arguments with NUL and ends with one, so the split
                // leaves an empty last piece and the joined line ends in a space. For example,
                // "mono", "/i/bar.exe", "-u" becomes "mono /i/bar.exe -u ", which lets callers
                // match arguments with a space on both sides. A process gone before its file is
                // read throws IOException and is skipped.
                if (!commandLine.Contains(Path.Combine(install, program))) continue;
                // Only the first match is killed and returned; waiting for it ensures it has ended
                // before the caller goes on.
                process.Kill();
                process.WaitForExit();
                return commandLine;
            }
            // "" when no match is found yet, which keeps Until polling.
            return "";
        }

        /// <summary>DTSUpgrade.exe from the install folder for an account, in the mode the market terminal starts it (-C 1, the account encoded as the terminal hands it on).</summary>
        private static System.Diagnostics.Process StartLauncher(string install, string account)
        {
            // -C 1 with the encrypted account follows the terminal's way of starting the launcher.
            return System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                "\"" + Path.Combine(install, "DTSUpgrade.exe") + "\" -U " + LuaFrameWork.SystemFile.AESHelper.EncryptDZHAccountCode(account) + " -C 1") { UseShellExecute = false });
        }

        [Fact]
        public void AnAccountWithoutEnvironmentsIsOfferedBrokerActivationAndWithoutTheActivationPageTheLauncherEnds()
        {
            // No AddBrokerEnvironmentURL names the broker's activation page (outside the project), so the dialog closes at once.
            string install = Path.GetDirectoryName(Application.StartupPath.TrimEnd(Path.DirectorySeparatorChar));
            string config = Path.Combine(install, "Data", "CommonConfig", "CommonConfig.xml"), before = File.ReadAllText(config);
            // This build's Studio file version is released below, so the launcher's version check
            // lets it go on.
            string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(install, "StrategyStudio.exe")).FileVersion;
            var upgrade = new ObdaNor.WebReference.WebServices4SLSM { Url = standIn.Url, MySoapHeaderValue = new ObdaNor.WebReference.MySoapHeader { UserID = "999" } };
            // The Description tags this test's row, so only that row is deleted, both before and
            // after.
            string clean = "delete from DTSClientVersionTable where Description = 'DTSUpgrade.Tests broker'";
            upgrade.ModifyTableSyncDBLib(clean, "2");
            // "insert or replace" keeps the insert from failing when a row for this version is
            // already there.
            Assert.True(upgrade.ModifyTableSyncDBLib("insert or replace into DTSClientVersionTable values ('" + version + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'DTSUpgrade.Tests broker')", "2").Success);
            System.Diagnostics.Process launcher = null;
            try
            {
                File.WriteAllText(config, "<CommonConfig><WebService>" + standIn.Url + "</WebService><SpareWebService>" + standIn.Url + "</SpareWebService></CommonConfig>");
                launcher = StartLauncher(install, "nobroker");
                // The account has no environment rows here, so the launcher must end on its own
                // within 60 seconds.
                Assert.True(launcher.WaitForExit(60000));
                // No control bar was started.
                Assert.Equal("", Stopped(install));
            }
            finally
            {
                if (launcher != null && !launcher.HasExited) launcher.Kill();
                File.WriteAllText(config, before);
                upgrade.ModifyTableSyncDBLib(clean, "2");
            }
        }

        [Fact]
        public void TheSecondOfTheAccountsTwoEnvironmentsIsPickedRememberedAndHandedToTheControlBar()
        {
            string install = Path.GetDirectoryName(Application.StartupPath.TrimEnd(Path.DirectorySeparatorChar));
            string config = Path.Combine(install, "Data", "CommonConfig", "CommonConfig.xml"), before = File.ReadAllText(config);
            // SelectedEnvironmentInfo.xml is deleted before and after, so the first start has
            // nothing remembered and the second sees only this test's pick.
            string selected = Path.Combine(install, "SelectedEnvironmentInfo.xml");
            string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(install, "StrategyStudio.exe")).FileVersion;
            var upgrade = new ObdaNor.WebReference.WebServices4SLSM { Url = standIn.Url, MySoapHeaderValue = new ObdaNor.WebReference.MySoapHeader { UserID = "999" } };
            // These deletes run before the inserts and again in the finally block, clearing rows
            // from any crashed run.
            string[] clean = { "delete from DTSDZHUsers where DZHAccount = 'pick2'", "delete from DTSDZHSystems where DTSSystemID = '92'",
                "delete from DTSClientVersionTable where Description = 'DTSUpgrade.Tests pick'" };
            // The test's own data: the account's two environments, and this client's version released.
            foreach (string sql in clean.Concat(new[] {
                "insert into DTSDZHSystems select '92', CompanyCode, 'Second', '127.0.0.1:9310:9311', HostIp, '9310', '9311', WebServicesURL, SCSSSL_CALP_SUBJECT, TestOrProduction, gDTSWebURL, StartArgument, SCSGUIEDIT_CALP_SUBJECT, SCSMONITOR_CALP_SUBJECT, UpgradePath, UpgradePathBack, GSPUpgradePath, UpgradeFTPUserID from DTSDZHSystems where DTSSystemID = '1'",
                "insert into DTSDZHUsers values ('pick2', '1', 'demo', 1), ('pick2', '92', 'demo', 1)",
                "insert or replace into DTSClientVersionTable values ('" + version + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'DTSUpgrade.Tests pick')" }))
                Assert.True(upgrade.ModifyTableSyncDBLib(sql, "2").Success, sql);
            // Every launcher started is kept so the finally block can kill any still running.
            var launchers = new List<System.Diagnostics.Process>();
            Func<System.Diagnostics.Process> launch = () =>
            {
                launchers.Add(StartLauncher(install, "pick2"));
                return launchers.Last();
            };
            try
            {
                File.Delete(selected);
                File.WriteAllText(config, "<CommonConfig><WebService>" + standIn.Url + "</WebService><SpareWebService>" + standIn.Url + "</SpareWebService></CommonConfig>");
                launch();
                // The picker shows the first environment once they are listed; the second is chosen and accepted.
                Assert.NotEqual("", Until(() => Xdotool("search --onlyvisible --name ^Demo.environment$"), 60));
                // The picker window is found by its title; Down then Return moves to the second
                // environment and accepts it.
                string picker = Xdotool("search --onlyvisible --name ^DTSUpgrade$");
                Xdotool("key --window " + picker + " Down");
                Xdotool("key --window " + picker + " Return");
                // The host list 9310:9311 and ID 92 in the control bar's command line come from
                // the second environment inserted above.
                string switches = Until(() => Stopped(install), 30);
                Assert.Contains(" -hostiplist 127.0.0.1:9310:9311 ", switches);
                Assert.Contains(" -DTSSYSTEMID 92 ", switches);

                // The next start offers the remembered one; cancelling ends the launcher.
                System.Diagnostics.Process again = launch();
                // The window titled "Second" shows that the remembered pick is offered first.
                Assert.NotEqual("", Until(() => Xdotool("search --onlyvisible --name ^Second$"), 60));
                Xdotool("key --window " + Xdotool("search --onlyvisible --name ^DTSUpgrade$") + " Escape");
                // Escape cancels the picker, and the launcher must then exit within 15 seconds
                // without starting the control bar.
                Assert.True(again.WaitForExit(15000));
                Assert.Equal("", Stopped(install));
            }
            finally
            {
                // Kills any launcher left running, so a failed assertion doesn't leave processes
                // behind.
                foreach (System.Diagnostics.Process launcher in launchers)
                    if (!launcher.HasExited) launcher.Kill();
                File.WriteAllText(config, before);
                File.Delete(selected);
                // Removes this test's account, environment and release rows.
                foreach (string sql in clean) upgrade.ModifyTableSyncDBLib(sql, "2");
            }
        }
    }
}
