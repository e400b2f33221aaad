using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;
using RaltaVo.Dialogs;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>
    /// The log-in dialog checking the user itself (ClientConfig's ISUSELB 0, the client's own host), against
    /// the session's event server, as a client starts that is not yet logged in: its connections replace
    /// the bar's, so this file sorts after UserKickOutTests, whose kick-out has closed the session's bar.
    /// </summary>
    [Collection("session")]
    public class UserLockedByTheClientsOwnLogInCheckTests
    {
        private readonly Session session;
        public UserLockedByTheClientsOwnLogInCheckTests(Session session) { this.session = session; }

        /// <summary>Sets the stand-in's data over its own line protocol: the bar's connections have closed.</summary>
        private static void Prepare(string sql)
        {
            using (System.Net.Sockets.TcpClient tcp = new System.Net.Sockets.TcpClient(CallBackClass.HostIp, CallBackClass.HostPort) { ReceiveTimeout = 30000 })
            {
                System.IO.StreamWriter writer = new System.IO.StreamWriter(tcp.GetStream());
                writer.Write("SQL\t1\tM\tUserStateTable\t_Query\t" + sql + "\n");
                writer.Flush();
                new System.IO.StreamReader(tcp.GetStream()).ReadLine();
            }
        }

        [Fact]
        public void WhenTheClientChecksTheLogInItselfFiveWrongPasswordsAreRefusedAndTheSixthLocksTheUser()
        {
            string config = System.IO.Path.Combine(CallBackClass.GetDBDirectory(), "ClientConfig.xml");
            string last = System.IO.Path.Combine(CallBackClass.GetDBDirectory(), "LoginInfo.xml");
            string kept = System.IO.File.ReadAllText(config), keptLast = System.IO.File.Exists(last) ? System.IO.File.ReadAllText(last) : null;
            string hosts = CallBackClass.HostIpList, password = CallBackClass.LoginPassword;
            int balanced = CallBackClass.IsuserLB;
            Prepare("update UserStateTable set PasswordState = 1, FaildCount = 0 where UserID = 'demo'");
            // The site's settings: ClientConfig's ISUSELB 0 and the client's own host (-hostiplist ip:port -i ip -t port -sslport ...).
            System.IO.File.WriteAllText(config, kept.Replace("<ISUSELB>1</ISUSELB>", "<ISUSELB>0</ISUSELB>"));
            CallBackClass.HostIpList = CallBackClass.HostIp + ":" + CallBackClass.HostPort;
            List<string> told = new List<string>();
            LoginDialog_Client login = new LoginDialog_Client { ControlBarForm = session.Bar };
            login.textBoxUserID.Text = "demo";
            login.Shown += (s, e) => Enter(login, "guess1");
            // A box the handler misses would keep the modal loop for ever: after two minutes the forms this test opened are closed.
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            System.Windows.Forms.Timer limit = new System.Windows.Forms.Timer { Interval = 120000, Enabled = true };
            limit.Tick += (s, e) => Application.OpenForms.Cast<Form>().Except(before).ToList().ForEach(f => f.Close());
            try
            {
                // Each refusal's box closed, the next password is typed with the new captcha; the seventh is the right one.
                Tools.Tests.Dialogs.While(login, box =>
                {
                    told.Add(Tools.Tests.Dialogs.Text(box));
                    int tries = told.Count;
                    Tools.Tests.Dialogs.When(() => !box.Visible, () => { if (tries < 7) Enter(login, tries < 6 ? "guess" + (tries + 1) : "demo123"); else login.Close(); });
                    return true;
                });
            }
            finally
            {
                System.IO.File.WriteAllText(config, kept);
                if (keptLast != null) System.IO.File.WriteAllText(last, keptLast);
                CallBackClass.HostIpList = hosts;
                CallBackClass.LoginPassword = password;
                CallBackClass.IsuserLB = balanced;
                limit.Dispose();
                login.Dispose();
            }
            string state = new CommonAccess().QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "select FaildCount || ' ' || PasswordState as State from UserStateTable where UserID = 'demo'", "_Query").Rows[0][0].ToString();
            Prepare("update UserStateTable set PasswordState = 1, FaildCount = 0 where UserID = 'demo'");
            Assert.Equal(Enumerable.Repeat("登录认证错误 ！", 5).Concat(new[] { "登录认证错误,您的账户已锁定，请联系管理员 ！", "当前用户被锁定，请联系管理员！" }), told);
            Assert.Equal("6 2", state);
        }

        private static void Enter(LoginDialog_Client login, string password)
        {
            login.textBoxPwd.Text = password;
            Session.Get<TextBox>(login, "textBoxValidationCode").Text = Session.Get<string>(login, "m_ValidationCode");
            Session.Get<Button>(login, "buttonOK").PerformClick();
        }
    }
}
