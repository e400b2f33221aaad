/*
 * Shows a small fixed-size dialog with one text box. OK trims the entry and checks it. An empty
 * name, or one holding any character that is invalid in a file name, gets a message box and leaves
 * the dialog open. Any other name is passed to the editor's RenameLua before the dialog closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

namespace LuaFrameWork.SMGui.CustomerControls.LuaScript
{
    /// <summary>
    /// The editor's "rename script" dialog: OK hands the new name to the editor, which renames the
    /// selected script's file, tab, menu entry and tree node.
    /// </summary>
    public class RenameLua : BaseParentForm
    {
        private readonly CodeEdit codeEdit;
        private readonly TextBox txtName = new TextBox();

        public RenameLua(CodeEdit codeEdit, string guid)
        {
            this.codeEdit = codeEdit;
            Text = "重命名脚本";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 80);
            Controls.Add(new Label { Text = "新名称:", Location = new Point(12, 15), AutoSize = true });
            txtName.SetBounds(70, 12, 215, 21);
            Button ok = new Button { Text = "确定" };
            ok.SetBounds(130, 45, 75, 23);
            ok.Click += Ok_Click;
            // Because this button has a DialogResult, clicking it closes the modal dialog with no
            // handler. The OK button has none, so Ok_Click alone decides whether to close.
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(210, 45, 75, 23);
            Controls.AddRange(new Control[] { txtName, ok, cancel });
            // Enter runs Ok_Click and Esc acts as the cancel button.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // For example, "  a/b " trims to "a/b", and '/' is an invalid file-name character, so
            // the message shows and the rename is skipped.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                BaseMessageBox.Show("请输入有效的脚本名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            codeEdit.RenameLua(name);
            Close();
        }
    }
}
