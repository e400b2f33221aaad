/*
 * Builds a list of the distinct, non-blank values of one column from the given rows and lets the
 * user pick one DTS user to log in as. Double-click, Enter and the login button all run the same
 * handler, which sets DTSUserID and closes with OK only when an item is selected.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// When one investor account belongs to several DTS users, lets the user choose the DTS user
    /// to log in as (the values of one column of the rows found).
    /// </summary>
    public class LoginDTSUserIDDialog : BaseDialog
    {
        private readonly ListBox listBoxUserID = new ListBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public LoginDTSUserIDDialog(DataTable users, string columnName)
        {
            Text = "选择DTS账号";
            ClientSize = new Size(260, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            listBoxUserID.SetBounds(10, 10, 240, 180);
            listBoxUserID.DoubleClick += buttonOK_Click;
            // Values are trimmed before the checks, so "U1" and "U1 " appear once, and blank
            // values are skipped.
            foreach (DataRow row in users.Rows)
            {
                string userID = row[columnName].ToString().Trim();
                if (userID != "" && !listBoxUserID.Items.Contains(userID))
                {
                    listBoxUserID.Items.Add(userID);
                }
            }
            // The first user is preselected, so pressing Enter at once logs in as that user.
            if (listBoxUserID.Items.Count > 0)
            {
                listBoxUserID.SelectedIndex = 0;
            }
            buttonOK.Text = "登录";
            buttonOK.SetBounds(80, 202, 80, 28);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(170, 202, 80, 28);
            Controls.AddRange(new Control[] { listBoxUserID, buttonOK, buttonCancel });
            // The login button has no DialogResult of its own, so Enter runs its handler, and an
            // empty list leaves the dialog open.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The DTS user chosen.
        /// </summary>
        public string DTSUserID { get; private set; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (listBoxUserID.SelectedItem == null)
            {
                return;
            }
            DTSUserID = listBoxUserID.SelectedItem.ToString();
            DialogResult = DialogResult.OK;
        }
    }
}
