using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DesignView.Dialogs
{
    /// <summary>
    /// Asks for one name, used by the navigator for a new strategy or model category.
    /// FieldNameStr holds the trimmed name after OK and stays empty after Cancel. The caller shows
    /// chk_hideCategory (hide the category from ordinary users) only for system strategies.
    /// </summary>
    public class NewAddText : Form
    {
        private readonly TextBox txtName = new TextBox();
        private readonly Label lblName = new Label();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        /// <summary>"Hide this category" (system strategies only); hidden unless the caller shows it.</summary>
        public CheckBox chk_hideCategory = new CheckBox();

        /// <summary>The name typed, trimmed; empty when the dialog was cancelled.</summary>
        public string FieldNameStr { get; private set; }

        public NewAddText()
        {
            FieldNameStr = string.Empty;

            lblName.Text = "名称：";
            lblName.AutoSize = true;
            lblName.Location = new Point(12, 17);

            txtName.Location = new Point(60, 14);
            txtName.Size = new Size(220, 21);
            txtName.MaxLength = 64;

            chk_hideCategory.Text = "隐藏分类";
            chk_hideCategory.AutoSize = true;
            chk_hideCategory.Location = new Point(60, 44);
            chk_hideCategory.Visible = false;

            btnOk.Text = "确定";
            btnOk.Location = new Point(124, 72);
            btnOk.Size = new Size(75, 23);
            btnOk.Click += BtnOk_Click;

            btnCancel.Text = "取消";
            btnCancel.Location = new Point(205, 72);
            btnCancel.Size = new Size(75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(chk_hideCategory);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(294, 106);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "新建分类";
        }

        /// <summary>The name must not be empty and must not hold characters a file name cannot hold or XML markup characters.</summary>
        public static string CheckName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "名称不能为空。";
            }
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '&' }) >= 0)
            {
                return "名称不能包含 \\ / : * ? \" < > | & 字符。";
            }
            return null;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            string error = CheckName(name);
            if (error != null)
            {
                MessageBox.Show(this, error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtName.Focus();
                return;
            }
            FieldNameStr = name;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
