using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static VELRITOR.Tests.LauncherStart;

namespace VELRITOR.Tests
{
    public class UserLockedByTheClientsOwnLogInCheckTests
    {
        /// <summary>
        /// VELRITOR.exe started as a site without the log-in strategy starts it (its environment's ClientConfig ISUSELB 0, the host
        /// list ip:port with -i, -t and -sslport), against the event server stand-in and a database of its own: the log-in dialog
        /// checks the user itself: his own password (kept encoded) logs demo in; started again, five wrong passwords are refused, the sixth
        /// locks demo and then his own password is refused.
        /// </summary>
        [Fact]
        public void WhenTheClientChecksTheLogInItselfFiveWrongPasswordsAreRefusedAndTheSixthLocksTheUser()
        {
            string install = Path.GetDirectoryName(Application.StartupPath.TrimEnd(Path.DirectorySeparatorChar));
            string database = Path.Combine(Path.GetTempPath(), "velritor-lock-" + System.Guid.NewGuid() + ".db");
            int gui = WebService.Tests.StandIn.FreePort(), ssl = WebService.Tests.StandIn.FreePort();
            string folder = Path.Combine(install, "LOCK_127.0.0.1_" + gui + "_" + ssl);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ClientConfig.xml"), File.ReadAllText(Path.Combine(install, "ClientConfig.xml")).Replace("<ISUSELB>1</ISUSELB>", "<ISUSELB>0</ISUSELB>"));
            Process server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(install, "EventServer.exe") + "\" " + gui + " " + ssl + " \"" + database + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Task.Run(() => server.StandardOutput.ReadLine()).Wait(60000);   // written once it listens
            Process bar = null;
            using (Form owner = new Form { ShowInTaskbar = false })
                try
                {
                    string start = "\"" + Path.Combine(install, "VELRITOR.exe") + "\" -LoginType 1 -needLogin 1 -h " + owner.Handle + " -companyCode LOCK -i 127.0.0.1 -hostiplist 127.0.0.1:" + gui + " -t " + gui + " -sslport " + ssl;
                    Shown renew = null;
                    string counted = "";
                    foreach (string password in new[] { "demo123", "guess1", "guess2", "guess3", "guess4", "guess5", "guess6", "demo123" })
                    {
                        for (int tries = 0; tries < 2 && renew == null; tries++)   // libgdiplus (GdipDeleteRegion) aborts a start now and then as it draws
                        {
                            if (bar != null && !bar.HasExited) { bar.Kill(); bar.WaitForExit(30000); }   // a bar logged in is started again
                            bar = Process.Start(new ProcessStartInfo("mono", start) { UseShellExecute = false });
                            if ((renew = Wait("^点击更换$")) != null) Enter(Wait("^用户号：$"), 80, 6, "demo");
                        }
                        string before = State(database);
                        for (int tries = 0; tries < 3 && State(database) == before && renew != null; tries++)   // a captcha misread is refused (验证码错误) and a new one shown
                        {
                            Enter(Wait("^密  码：$"), 80, 6, password);
                            Enter(Wait("^验证码：$"), 80, 6, Captcha(renew.X - 103, renew.Y - 7));
                            Click(Wait("^登录$"));
                            Shown answer = Wait("^(OK|最后一次登录时间)$", 60);   // 登录认证错误 ！, at the sixth 您的账户已锁定, then 当前用户被锁定
                            if (answer.Name == "OK") Click(answer);
                            else renew = null;   // logged in
                        }
                        counted += State(database).Split(' ')[0];
                    }
                    Assert.Equal("01234566", counted);
                    Assert.Equal("6 2", State(database));
                    Assert.NotNull(Wait("^登录$", 0));   // still asked: demo's own password is refused once he is locked
                }
                finally
                {
                    foreach (Process p in new[] { bar, server })
                        if (p != null && !p.HasExited) { p.Kill(); p.WaitForExit(30000); }
                    File.Delete(database);
                    Directory.Delete(folder, true);
                }
        }

        /// <summary>demo's failed log-ins and password state in the stand-in's database.</summary>
        private static string State(string database)
        {
            return Run("sqlite3", "\"" + database + "\" \"select FaildCount || ' ' || PasswordState from UserStateTable where UserID = 'demo'\"");
        }
    }
}
