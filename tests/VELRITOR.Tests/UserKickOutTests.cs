using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork.SystemFile;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>
    /// LoginSS's kick-out ends the session's bar, so this file's name sorts after every other test file
    /// of the session collection (test classes run in the order of their files).
    /// </summary>
    [Collection("session")]
    public class UserKickOutTests
    {
        private readonly Session session;

        public UserKickOutTests(Session session) { this.session = session; }

        /// <summary>
        /// The bar registered for UserKickOut at its log-in; a later log-in of the same user (its LoginSS
        /// message, as another client sends it) makes LoginSS kick the bar's log-in out: the bar tells its
        /// user, logs out and closes.
        /// </summary>
        [Fact]
        public void ALaterLogInOfTheUserKicksTheBarOutWhichLogsOutAndCloses()
        {
            LuaFrameWork.CallBackClass.LoginPassword = session.Password;   // the other client's, the user's password now
            var messages = new List<string>();
            Tools.Tests.Dialogs.While(() =>
            {
                CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendLoginMessage", null);
                for (int i = 0; i < 300 && !session.Bar.IsDisposed; i++, Thread.Sleep(100)) Application.DoEvents();
                return DialogResult.None;
            }, box => { messages.Add(Tools.Tests.Dialogs.Text(box)); return true; });
            Assert.Contains("强制下线", Assert.Single(messages));
            Assert.True(session.Bar.IsDisposed);
        }
    }
}
