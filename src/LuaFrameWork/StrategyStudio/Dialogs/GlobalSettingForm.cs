/*
 * Edits per-user settings kept as strings under the application's registry key: the project
 * directory, the web service timeout and the strategy upgrade prompt type. The constructor builds
 * the layout and loads the directory and the timeout. OK writes the settings and closes with OK;
 * Cancel writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DesignView.Util;
using Microsoft.Win32;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// 全局设置：项目目录、Web服务超时和策略升级的提示方式，保存在当前用户的注册表中
    /// </summary>
    public class GlobalSettingForm : Form
    {
        private readonly RegistryHelp registry = new RegistryHelp();
        private readonly TextBox txtProjectDirectory = new TextBox();
        private readonly NumericUpDown nudTimeOut = new NumericUpDown();
        private readonly StrategyUpgradePrompt upgradePrompt = new StrategyUpgradePrompt();

        public GlobalSettingForm()
        {
            Text = "全局设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 300);
            Controls.Add(new Label { Text = "项目目录：", Bounds = new Rectangle(12, 15, 90, 20) });
            txtProjectDirectory.SetBounds(105, 12, 230, 21);
            Button btnBrowse = new Button { Text = "浏览...", Bounds = new Rectangle(340, 11, 68, 23) };
            btnBrowse.Click += btnBrowse_Click;
            Controls.Add(new Label { Text = "服务超时(秒)：", Bounds = new Rectangle(12, 45, 90, 20) });
            nudTimeOut.SetBounds(105, 42, 80, 21);
            // The 1 to 3600 second range matches the 1000 to 3600000 millisecond bounds accepted
            // when loading.
            nudTimeOut.Minimum = 1;
            nudTimeOut.Maximum = 3600;
            upgradePrompt.SetBounds(12, 75, 396, 180);
            Button btnOK = new Button { Text = "确定", Bounds = new Rectangle(252, 265, 75, 23) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(333, 265, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtProjectDirectory, btnBrowse, nudTimeOut, upgradePrompt, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            txtProjectDirectory.Text = Read("ProjectDirectory");
            // A stored value that is not a number, or lies outside 1000 to 3600000 ms, falls back
            // to 60 seconds. For example, "15000" shows 15, "500" shows 60, and "15500" shows 15
            // through integer division.
            int timeOut;
            // The registry keeps the timeout in milliseconds (WebServices reads it so); the form shows seconds.
            nudTimeOut.Value = int.TryParse(Read("WebServicesTimeOut"), out timeOut) && timeOut >= 1000 && timeOut <= 3600000 ? timeOut / 1000 : 60;
        }

        private string Read(string name)
        {
            return registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, name);
        }

        private void Write(string name, string value)
        {
            // Values are always written as registry strings, so the timeout and the prompt type
            // are stored as decimal text.
            registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, name, value, RegistryValueKind.String);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The browser opens at the path currently typed. Cancelling it leaves the text
            // unchanged.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = txtProjectDirectory.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) txtProjectDirectory.Text = dialog.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank directory is not written, so clearing the box keeps the stored one. A
            // non-blank path is saved trimmed, through the shared helper rather than Write.
            if (txtProjectDirectory.Text.Trim().Length > 0) CommonFunction.WirteProjectDirectoryPathToRegistryKey(txtProjectDirectory.Text.Trim());
            // Seconds go back to milliseconds, so 30 is stored as "30000".
            Write("WebServicesTimeOut", ((int)nudTimeOut.Value * 1000).ToString());
            Write("UpgradePrompt", ((int)upgradePrompt.UpgradePromptType).ToString());
            // The OK button has no DialogResult of its own, so setting it here is what closes the
            // dialog after the writes.
            DialogResult = DialogResult.OK;
        }
    }
}
