using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>The LoginSS messages of the logged-in session, from their dialogs through LoginSSHelper.dll.</summary>
    [Collection("session")]
    public class LoginSSTests
    {
        public LoginSSTests(Session session) { }

        [Fact]
        public void APasswordChangeWithAWrongOldPasswordIsRefusedThenTheRightOneChangesIt()
        {
            var dialog = new LuaFrameWork.SMGui.ChangePwdDialog("") { UserID = "demo" };
            var messages = new List<string>();
            dialog.Shown += (s, e) => Change(dialog, "wrong");
            DialogResult result = Dialogs.While(dialog, box =>
            {
                messages.Add(Dialogs.Text(box));
                if (messages.Count == 1) dialog.BeginInvoke(new System.Action(() => Change(dialog, "demo123")));
                return true;
            });
            Assert.Contains("原密码错误", messages[0]);
            Assert.Contains("修改密码成功", messages[1]);
            Assert.Equal(DialogResult.OK, result);
        }

        private static void Change(Form dialog, string oldPassword)
        {
            Session.Get<TextBox>(dialog, "textBoxOldPwd").Text = oldPassword;
            Session.Get<TextBox>(dialog, "textBoxNewPwd1").Text = "demo456";
            Session.Get<TextBox>(dialog, "textBoxNewPwd2").Text = "demo456";
            Session.Get<Button>(dialog, "buttonOK").PerformClick();
        }
    }
}
