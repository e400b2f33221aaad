/*
 * Builds a fixed-size Yes/No/Cancel question box. The caller sets the title through FormText and
 * the message through Information, then shows it. It reads the answer from the dialog result, and
 * IsRemind tells whether the same answer should apply to the remaining files.
 */
using System.Drawing;
using System.Windows.Forms;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// A Yes/No/Cancel question with a "do the same for the rest" box (IsRemind).
    /// </summary>
    public class FrmInfoMesssageBox : Form
    {
        private readonly Label lblInformation = new Label { Bounds = new Rectangle(12, 12, 396, 60) };
        private readonly CheckBox chkRemind = new CheckBox { Text = "以后的文件都执行此操作", Bounds = new Rectangle(12, 80, 396, 22) };

        public FrmInfoMesssageBox()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 145);
            // Each button carries its own DialogResult, so any of them closes the dialog with Yes,
            // No or Cancel without a handler. No Accept or Cancel button is set, so Enter and Esc
            // are not mapped to any of them.
            Controls.AddRange(new Control[] { lblInformation, chkRemind,
                new Button { Text = "是", DialogResult = DialogResult.Yes, Bounds = new Rectangle(171, 112, 75, 23) },
                new Button { Text = "否", DialogResult = DialogResult.No, Bounds = new Rectangle(252, 112, 75, 23) },
                new Button { Text = "取消", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(333, 112, 75, 23) } });
        }

        public string FormText
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Information
        {
            get { return lblInformation.Text; }
            set { lblInformation.Text = value; }
        }

        public bool IsRemind
        {
            get { return chkRemind.Checked; }
        }
    }
}
