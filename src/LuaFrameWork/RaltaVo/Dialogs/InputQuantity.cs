/*
 * Asks for a replacement quantity for an imported line and shows the caller's reason in
 * ErrorMessage. OK accepts only a whole number of zero or more, and the caller reads Quantity and
 * the public check box after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Asks for a new quantity when an imported line's quantity is not a whole number of lots; the
    /// check box keeps it for the rest of the file.
    /// </summary>
    public class InputQuantity : BaseDialog
    {
        private Label labelMessage = new Label();
        private TextBox textBoxQuantity = new TextBox();
        /// <summary>
        /// Public so that the caller can read Checked and reuse the quantity for later lines.
        /// </summary>
        public CheckBox quantityCheckBox = new CheckBox();

        public InputQuantity()
        {
            this.Text = "输入数量";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(340, 150);
            this.labelMessage.SetBounds(15, 10, 310, 36);
            this.textBoxQuantity.SetBounds(15, 50, 310, 20);
            this.quantityCheckBox.Text = "以后的数量都使用此数量";
            this.quantityCheckBox.SetBounds(15, 80, 310, 20);
            Button buttonOK = new Button { Text = "确定", Location = new Point(160, 112) };
            Button buttonCancel = new Button { Text = "取消", Location = new Point(250, 112), DialogResult = DialogResult.Cancel };
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.Controls.AddRange(new Control[] { this.labelMessage, this.textBoxQuantity, this.quantityCheckBox, buttonOK, buttonCancel });
            this.CancelButton = buttonCancel;
        }

        public string ErrorMessage
        {
            get { return this.labelMessage.Text; }
            set { this.labelMessage.Text = value; }
        }

        public string IssueCode { get; set; }

        public string Quantity
        {
            // The text is trimmed, so " 20 " reads as "20".
            get { return this.textBoxQuantity.Text.Trim(); }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int quantity;
            // The value must parse as an int and must not be negative, so 0 passes. "10.5", "-3"
            // and an empty box are refused.
            if (!int.TryParse(this.Quantity, out quantity) || quantity < 0)
            {
                MessageBox.Show("数量输入错误!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
