/*
 * Checks the log-in that the Session fixture ran once when it was made, without logging in again:
 * exactly one refusal, the dialog still open after it, an OK result, a non-empty sequence and a
 * connected DTS server.
 */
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
    }
}
