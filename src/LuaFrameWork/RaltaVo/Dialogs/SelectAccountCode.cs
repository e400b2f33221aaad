/*
 * Shows a message and a drop-down of account codes from GetDataTable.DtAccountType, and closes
 * with OK only once a code is picked. The caller sets ErrorMessage before showing the form, then
 * reads AccountCode and accountCodeCheckBox afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Asks for an account of the user when an imported line names an unknown one; the check box
    /// keeps the choice for the rest of the file.
    /// </summary>
    public class SelectAccountCode : BaseDialog
    {
        private Label labelMessage = new Label();
        private ComboBox comboBoxAccountCode = new ComboBox();
        public CheckBox accountCodeCheckBox = new CheckBox();

        public SelectAccountCode()
        {
            this.Text = "选择账号";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no close box and no CancelButton, the form can end only through OK.
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(340, 150);
            this.labelMessage.SetBounds(15, 10, 310, 36);
            this.comboBoxAccountCode.SetBounds(15, 50, 310, 20);
            this.comboBoxAccountCode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.accountCodeCheckBox.Text = "以后的账号都使用此账号";
            this.accountCodeCheckBox.SetBounds(15, 80, 310, 20);
            Button buttonOK = new Button { Text = "确定", Location = new Point(250, 112) };
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.Controls.AddRange(new Control[] { this.labelMessage, this.comboBoxAccountCode, this.accountCodeCheckBox, buttonOK });
            // When the table is null the list stays empty, and OK keeps being refused.
            DataTable accounts = DataAccess.Data.GetDataTable.DtAccountType;
            if (accounts != null)
            {
                // AccountCode serves as both the shown text and the value.
                this.comboBoxAccountCode.DataSource = accounts.DefaultView;
                this.comboBoxAccountCode.DisplayMember = "AccountCode";
                this.comboBoxAccountCode.ValueMember = "AccountCode";
            }
        }

        public string ErrorMessage
        {
            get { return this.labelMessage.Text; }
            set { this.labelMessage.Text = value; }
        }

        public string AccountCode
        {
            // No selection gives an empty string; the value is trimmed so padded codes come back
            // bare.
            get { return this.comboBoxAccountCode.SelectedValue == null ? "" : this.comboBoxAccountCode.SelectedValue.ToString().Trim(); }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty code keeps the form open.
            if (this.AccountCode == "")
            {
                MessageBox.Show("请选择账号!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
