/*
 * Drives two LoginSS exchanges of the shared logged-in session through reflection and the dialog
 * helpers: locking the control bar and then unlocking it, and reconnecting to LoginSS. Both tests
 * use the one Session fixture of the "session" collection, so the bar and its log-in state carry
 * over from test to test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>The LoginSS messages of the logged-in session, from their dialogs through LoginSSHelper.dll.</summary>
    [Collection("session")]
    public class LoginSSTests
    {
        private readonly Session session;

        public LoginSSTests(Session session) { this.session = session; }

        [Fact]
        public void TheLockedControlBarRefusesAWrongPasswordAndUnlocksWithTheUsersOwn()
        {
            // The lock must leave ScreenIsUnLocked false; otherwise the final assertion could pass
            // without any unlock.
            session.Bar.GetType().GetMethod("LockScrean", Session.Any).Invoke(session.Bar, null);
            Assert.False(LuaFrameWork.CallBackClass.ScreenIsUnLocked);
            var messages = new List<string>();
            // The first form seen is the unlock dialog. It is left open, and the wrong password
            // goes in through BeginInvoke, so the refusal box it raises comes back to this
            // callback.
            Tools.Tests.Dialogs.While(() => { session.Bar.GetType().GetMethod("ShowUnLockDialog", Session.Any).Invoke(session.Bar, null); return DialogResult.None; }, form =>
            {
                if (form is DebugMonitor.DMGui.UnLockFormDialog)
                {
                    form.BeginInvoke(new System.Action(() => Unlock(form, "wrong")));
                    return false;
                }
                messages.Add(Tools.Tests.Dialogs.Text(form));
                Form dialog = Application.OpenForms.OfType<DebugMonitor.DMGui.UnLockFormDialog>().Single();
                // The right password goes in only after the refusal box has closed and the
                // password box has been cleared, so the one recorded message is the refusal.
                Tools.Tests.Dialogs.When(() => !form.Visible && Session.Get<TextBox>(dialog, "textBoxPwd").Text == "", () => Unlock(dialog, session.Password));
                return true;
            });
            Assert.Contains("密码错误", Assert.Single(messages));
            Assert.True(LuaFrameWork.CallBackClass.ScreenIsUnLocked);
        }

        [Fact]
        public void TheReconnectDialogWaitsForLoginSSThenGetsANewLoginSequence()
        {
            // Taken before reconnecting, so a changed value shows that the reconnect issued a new
            // sequence.
            string before = LuaFrameWork.CallBackClass.LoginSequence;
            var messages = new List<string>();
            DialogResult result = Tools.Tests.Dialogs.While(new RaltaVo.Dialogs.GlobalConfig.ConnectLoginSSDialog(), box => { messages.Add(Tools.Tests.Dialogs.Text(box)); return true; });
            Assert.Equal(DialogResult.OK, result);
            Assert.Empty(messages);
            Assert.NotEqual(before, LuaFrameWork.CallBackClass.LoginSequence);
        }

        /// <summary>
        /// Fills the dialog's password box and clicks OK, finding both controls by field name
        /// through Session.Get.
        /// </summary>
        private static void Unlock(Form dialog, string password)
        {
            Session.Get<TextBox>(dialog, "textBoxPwd").Text = password;
            Session.Get<Button>(dialog, "buttonOK").PerformClick();
        }
    }
}
