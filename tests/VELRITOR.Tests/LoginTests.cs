using System.Collections.Generic;
using System.Windows.Forms;
using RaltaVo.Dialogs;
using LuaFrameWork;
using Xunit;

namespace VELRITOR.Tests
{
    [Collection("session")]
    public class LoginTests
    {
        private readonly Session session;

        public LoginTests(Session session) { this.session = session; }

        [Fact]
        public void TheDialogRefusesAWrongPasswordThenLogsInAndConnects()
        {
            Assert.True(session.OpenAfterWrongPassword);
            Assert.Contains("密码错误", Assert.Single(session.LoginMessages));
            Assert.Equal(DialogResult.OK, session.LoginResult);
            Assert.NotEqual("", CallBackClass.LoginSequence);
            Assert.True(CallBackClass.CheckIsDTSServerConnected());
        }

        /// <summary>An initial password (PasswordState 0 after a first log-in) is refused by LoginSS (ReplyStatus 5):
        /// the dialog says it must be changed and opens the password change for the user.</summary>
        [Fact]
        public void ALogInWithAnInitialPasswordIsAskedToChangeItFirst()
        {
            var server = new DataAccess.Data.DTSLoginHistoryTableAccess();
            server.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, "update UserStateTable set PasswordState = 0 where UserID = 'demo'", "2");
            var messages = new List<string>();
            string changing = null, sequence = CallBackClass.LoginSequence;   // the session's log-in, which the refused one leaves in place at the server
            LoginDialog_Client login = new LoginDialog_Client { ControlBarForm = session.Bar };
            login.textBoxUserID.Text = CallBackClass.OwnerID;
            login.Shown += (s, e) => Enter(login, session.Password);
            try
            {
                Tools.Tests.Dialogs.While(login, f =>
                {
                    if (f is ChangePasswordDialog)
                    {
                        changing = Session.Get<TextBox>(f, "textBoxUserID").Text;
                        Tools.Tests.Dialogs.When(() => !f.Visible, login.Close);   // its user gives up
                    }
                    else messages.Add(Tools.Tests.Dialogs.Text(f));
                    return true;
                });
            }
            finally
            {
                login.Dispose();
                CallBackClass.LoginSequence = sequence;
                server.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, "update UserStateTable set PasswordState = 1 where UserID = 'demo'", "2");
            }
            Assert.Contains("需要修改密码", Assert.Single(messages));
            Assert.Equal("demo", changing);
        }

        private static void Enter(LoginDialog_Client login, string password)
        {
            login.textBoxPwd.Text = password;
            Session.Get<TextBox>(login, "textBoxValidationCode").Text = Session.Get<string>(login, "m_ValidationCode");
            Session.Get<Button>(login, "buttonOK").PerformClick();
        }
    }
}
