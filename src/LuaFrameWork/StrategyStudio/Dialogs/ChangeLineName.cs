/*
 * Builds a fixed-size modal dialog that shows a line's current name read-only beside a box for the
 * new name. The caller fills txtOldName before showing it and reads txtNewName after an OK result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// 修改图表中一条线(序列)的名称
    /// </summary>
    public class ChangeLineName : Form
    {
        public TextBox txtOldName = new TextBox { ReadOnly = true };
        public TextBox txtNewName = new TextBox();

        public ChangeLineName()
        {
            Text = "修改线名称";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 110);
            Controls.Add(new Label { Text = "原名称：", Bounds = new Rectangle(12, 15, 70, 20) });
            Controls.Add(new Label { Text = "新名称：", Bounds = new Rectangle(12, 45, 70, 20) });
            txtOldName.SetBounds(85, 12, 203, 21);
            txtNewName.SetBounds(85, 42, 203, 21);
            Button btnOK = new Button { Text = "确定", Bounds = new Rectangle(132, 77, 75, 23) };
            // OK closes the dialog only when the new name has some non-blank text. An empty or
            // all-space entry leaves it open with no message.
            btnOK.Click += delegate { if (txtNewName.Text.Trim().Length > 0) DialogResult = DialogResult.OK; };
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(213, 77, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtOldName, txtNewName, btnOK, btnCancel });
            // Pressing Enter goes through the same click check, so it cannot accept a blank name
            // either.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
