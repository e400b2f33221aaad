/*
 * Builds the grant form, fills the two user lists and writes one UserAccessTable row through SQL
 * strings that m_access formats. The new-grant constructor loads every user into both drop-downs.
 * The edit constructor puts in the single pair and locks it, so only the two rights can change. On
 * OK the rights become "1" or "0". An update is sent, or, after a duplicate check, an insert
 * carrying CallBackClass.OwnerID. The form closes with OK only when the write reports success.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.USBKeyTool
{
    /// <summary>
    /// Grants a managing user read and write rights over another user (UserAccessTable), or
    /// changes the rights of an existing grant. The rights come in as the grid shows them (是/否).
    /// </summary>
    public class AddUserAccessDialog : BaseDialog
    {
        private UserAccessTableAccess m_access = new UserAccessTableAccess();
        private ComboBox comboBoxUserID = new ComboBox();
        private ComboBox comboBoxAccessUserID = new ComboBox();
        private CheckBox checkBoxRead = new CheckBox();
        private CheckBox checkBoxWrite = new CheckBox();
        private bool m_isEdit;

        /// <summary>A new grant; owner is the window to return to and may be null.</summary>
        public AddUserAccessDialog(IWin32Window owner)
        {
            this.InitializeComponent();
            // Ordered by UserID, so both lists appear in ID order.
            DataTable users = new DataAccess.Data.UserTableAccess().QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "Select UserID,UserName from dbo.UserTable order by UserID ASC", "_UserTable", null);
            this.Bind(this.comboBoxUserID, users.Copy());
            this.Bind(this.comboBoxAccessUserID, users);
            // New grants start with read access checked.
            this.checkBoxRead.Checked = true;
        }

        /// <summary>Changes the rights of the grant of userID over accessUserID.</summary>
        public AddUserAccessDialog(string userID, string userName, string accessUserID, string accessUserName, string readRight, string writeRight, IWin32Window owner)
        {
            this.InitializeComponent();
            this.m_isEdit = true;
            this.comboBoxUserID.Items.Add(new KeyValue(userID, userName));
            this.comboBoxAccessUserID.Items.Add(new KeyValue(accessUserID, accessUserName));
            this.comboBoxUserID.SelectedIndex = 0;
            this.comboBoxAccessUserID.SelectedIndex = 0;
            this.comboBoxUserID.Enabled = false;
            this.comboBoxAccessUserID.Enabled = false;
            // Accepts either the grid's text "是" or a raw "1"; anything else leaves the box
            // unchecked.
            this.checkBoxRead.Checked = readRight == "是" || readRight == "1";
            this.checkBoxWrite.Checked = writeRight == "是" || writeRight == "1";
        }

        /// <summary>
        /// The item stored in each combo: Key is the user ID used in the SQL, and the shown text is
        /// "ID:Name". Both parts are trimmed to drop column padding.
        /// </summary>
        private class KeyValue
        {
            public string Key;
            public string Text;

            public KeyValue(string key, string text)
            {
                this.Key = key.Trim();
                this.Text = text.Trim();
            }

            public override string ToString()
            {
                return this.Key + ":" + this.Text;
            }
        }

        private void Bind(ComboBox combo, DataTable users)
        {
            foreach (DataRow row in users.Rows)
            {
                combo.Items.Add(new KeyValue(row["UserID"].ToString(), row["UserName"].ToString()));
            }
        }

        private void InitializeComponent()
        {
            this.Text = "用户管理权限";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 160);
            this.comboBoxUserID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxAccessUserID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Controls.Add(new Label { Text = "管理用户:", Location = new Point(15, 18), AutoSize = true });
            this.Controls.Add(new Label { Text = "被管理用户:", Location = new Point(15, 48), AutoSize = true });
            this.comboBoxUserID.SetBounds(100, 15, 200, 20);
            this.comboBoxAccessUserID.SetBounds(100, 45, 200, 20);
            this.checkBoxRead.Text = "读权限";
            this.checkBoxRead.SetBounds(100, 75, 90, 20);
            this.checkBoxWrite.Text = "写权限";
            this.checkBoxWrite.SetBounds(200, 75, 90, 20);
            Button buttonOK = new Button { Text = "确定", Location = new Point(130, 120) };
            Button buttonCancel = new Button { Text = "取消", Location = new Point(220, 120), DialogResult = DialogResult.Cancel };
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.Controls.AddRange(new Control[] { this.comboBoxUserID, this.comboBoxAccessUserID, this.checkBoxRead, this.checkBoxWrite, buttonOK, buttonCancel });
            this.CancelButton = buttonCancel;
        }

        private static string Escape(string value)
        {
            // Doubles single quotes so that a value containing ' stays inside one SQL string
            // literal.
            return value.Replace("'", "''");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            KeyValue user = this.comboBoxUserID.SelectedItem as KeyValue;
            KeyValue accessUser = this.comboBoxAccessUserID.SelectedItem as KeyValue;
            // When the lists are empty, SelectedItem is null and nothing is written.
            if (user == null || accessUser == null)
            {
                MessageBox.Show("请选择用户!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string read = this.checkBoxRead.Checked ? "1" : "0";
            string write = this.checkBoxWrite.Checked ? "1" : "0";
            string sql;
            if (this.m_isEdit)
            {
                // The format strings come from m_access. The update expects read, write, user,
                // accessUser; the insert below expects user, accessUser, read, write, owner. The
                // placeholders must keep these orders.
                sql = string.Format(this.m_access.GetUpdateSql(), read, write, Escape(user.Key), Escape(accessUser.Key));
            }
            else
            {
                // Looks for an existing grant for the same pair so the same grant isn't inserted
                // twice.
                DataTable existing = this.m_access.CommonQueryTableSyncDBData(CallBackClass.ClientSession, this.m_access.GetUserAccessByCondition(string.Format(" UserID='{0}' and AccessUserID='{1}'", Escape(user.Key), Escape(accessUser.Key))), this.m_access.GetResultEventName());
                if (existing.Rows.Count > 0)
                {
                    MessageBox.Show("该权限已存在!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                sql = string.Format(this.m_access.GetInsetSql(), Escape(user.Key), Escape(accessUser.Key), read, write, Escape(CallBackClass.OwnerID));
            }
            // The operation type is passed as the enum's text.
            if (!this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, (this.m_isEdit ? DataTableOperationType.UPDATE : DataTableOperationType.INSERT) + ""))
            {
                MessageBox.Show("保存失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
