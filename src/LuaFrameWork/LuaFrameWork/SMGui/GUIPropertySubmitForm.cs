/*
 * Collects a description in a fixed dialog, builds a G21 request from the identifiers and current
 * GUI XML in the monitor's system data handler, and sends it on a background thread. The reply is
 * handed back to the UI thread, where ShowResult reports it and closes the dialog on success. The
 * submit button stays disabled from sending until the reply is shown.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui;

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// Parameter submit of the monitor's menu: the monitor's current GUI XML goes to the server (G21)
    /// as a new property version with the description the user types; the reply is G22.
    /// </summary>
    public class GUIPropertySubmitForm : BaseParentForm
    {
        private readonly string guid;
        private readonly TextBox txtDescription = new TextBox();
        private readonly Button btnSubmit = new Button();
        private readonly Button btnCancel = new Button();

        public GUIPropertySubmitForm(string guid)
        {
            this.guid = guid;
            Text = "参数提交";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            Label label = new Label { Text = "描述：", Location = new Point(12, 15), AutoSize = true };
            txtDescription.SetBounds(60, 12, 285, 21);
            btnSubmit.Text = "提交";
            btnSubmit.SetBounds(184, 70, 75, 25);
            btnSubmit.Click += btnSubmit_Click;
            btnCancel.Text = "取消";
            btnCancel.SetBounds(270, 70, 75, 25);
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { label, txtDescription, btnSubmit, btnCancel });
            AcceptButton = btnSubmit;
            CancelButton = btnCancel;
            CommonClass.SetFormIcon(this);
            // Runs on every close, including after a successful submit, so an owning MainForm gets
            // its menus and window panel back.
            FormClosing += delegate
            {
                if (Owner is MainForm)
                {
                    (Owner as MainForm).MainFormCanBeUse(true);
                }
            };
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // With no handler for this key the click does nothing and no message is shown.
            SystemDataHanlder sdh = BaseForm.GetSystemDataHandler(guid);
            if (sdh == null)
            {
                return;
            }
            // Stored IDs pass through the handler's Get...ID converters; a null XML text is sent
            // as an empty Details.
            G21 request = new G21
            {
                MessageType = "G21",
                UserID = sdh.UserID,
                PortfolioID = sdh.GetPortfolioID(sdh.PortfolioID),
                CodeID = sdh.GetStrategyID(sdh.StrategyID),
                VersionID = sdh.GetVersionID(sdh.VersionID),
                Description = txtDescription.Text.Trim(),
                Details = sdh.XmlHandler.CurrentXMLTXT ?? string.Empty
            };
            // Disabled until ShowResult runs, so repeated clicks cannot send a second request
            // while one is pending.
            btnSubmit.Enabled = false;
            // The blocking send and wait stay off the UI thread, and as a background thread it
            // does not keep the process alive.
            new Thread(delegate()
            {
                request.SendMsg();
                // The as-cast yields null when no reply comes back or it is not a G21, which
                // ShowResult reports as a timeout.
                G21 response = request.GetResponse() as G21;
                BeginInvoke((MethodInvoker)delegate { ShowResult(response); });
            }) { IsBackground = true }.Start();
        }

        private void ShowResult(G21 response)
        {
            btnSubmit.Enabled = true;
            if (response == null)
            {
                BaseMessageBox.Show("服务器操作超时！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Any ResponseType other than "1" counts as a rejection, and the dialog stays open for
            // another try.
            if (response.ResponseType != "1")
            {
                BaseMessageBox.Show("错误原因:" + response.RejectReason + "\n详细信息：" + ((SCSBaseMessage)response).Details + " " + CommonClass.getMappingString(response.RejectReason), "参数提交失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            BaseMessageBox.Show("参数提交成功！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
    }
}
