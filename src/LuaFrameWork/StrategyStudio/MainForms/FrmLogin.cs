/*
 * Checks a user name and password against the server reached through the given web-services URL.
 * The stored password is looked up by user ID, decrypted with the encryption method named in that
 * server's global variable table, and compared with what was typed. On a match, UserID and
 * Password are set and the dialog closes with OK. On any failure a message is shown and the dialog
 * stays open, and Cancel closes it without setting either property.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using StrategyStudio.Common;

namespace StrategyStudio.MainForms
{
    /// <summary>
    /// 不需要VELRITOR登录的环境：用户名和密码按该环境服务器的用户表验证
    /// </summary>
    public class FrmLogin : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This URL indexes WebServices.Instance on every login attempt, so both queries go to the
        /// one server the dialog was built for.
        /// </summary>
        private readonly string webServicesURL;
        private readonly TextBox txtUserID = new TextBox();
        private readonly TextBox txtPassword = new TextBox();

        public FrmLogin(string webServicesURL)
        {
            this.webServicesURL = webServicesURL;
            Text = "登录";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 120);
            Controls.Add(new Label { Text = "用户名：", Bounds = new Rectangle(12, 15, 70, 20) });
            Controls.Add(new Label { Text = "密码：", Bounds = new Rectangle(12, 45, 70, 20) });
            txtUserID.SetBounds(90, 12, 198, 21);
            txtPassword.SetBounds(90, 42, 198, 21);
            txtPassword.PasswordChar = '*';
            Button btnOK = new Button { Text = "登录", Bounds = new Rectangle(132, 82, 75, 23) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(213, 82, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtUserID, txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// UserID and Password stay null until a check succeeds, so read them only after ShowDialog
        /// has returned OK.
        /// </summary>
        public string UserID { get; private set; }

        public string Password { get; private set; }

        /// <summary>
        /// The login button has no DialogResult, so the dialog closes only when the last line of
        /// this handler sets one; every failure path returns early and leaves it open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string userID = txtUserID.Text.Trim();
            if (userID.Length == 0)
            {
                MessageBox.Show(this, "请输入用户名。", Text);
                return;
            }
            string stored = null;
            try
            {
                // Single quotes in the user ID are doubled before the ID is placed inside the SQL
                // string literal, e.g. ab'c becomes ab''c.
                WebServicesInterface.Result result = WebServices.Instance[webServicesURL].QueryCommonTableSyncDBLib(
                    string.Format("select Password from UserTable where UserID='{0}'", userID.Replace("'", "''")), "_UserTable");
                // A failed query is treated like an unknown user: table stays null, so stored
                // stays null and the later check reports a wrong name or password.
                DataTable table = result.Success ? CommonFunction.DeserializeDataTable(result.StrData) : null;
                if (table != null && table.Rows.Count > 0)
                {
                    // The environment is not yet known to the Studio: its password encryption comes from its server.
                    WebServicesInterface.Result variables = WebServices.Instance[webServicesURL].QueryCommonTableSyncDBLib(SQLSentence.QueryGbolalVariableTable, "_GlobalVariableTable");
                    DataRow[] rows = variables.Success ? CommonFunction.DeserializeDataTable(variables.StrData).Select("VariableName='EncryptMethod'") : new DataRow[0];
                    // Only the first returned row's Password is used. When no EncryptMethod
                    // variable comes back, null is passed as the method.
                    stored = CommonFunction.DecryptBackgroundPassward(table.Rows[0]["Password"].ToString(), rows.Length > 0 ? rows[0]["VariableValue"].ToString().Trim() : null);
                }
            }
            catch (Exception ex)
            {
                // An exception from either query or from decryption is logged and shown. The
                // dialog stays open and the password box is left as it is.
                log.Error(ex);
                MessageBox.Show(this, "连接服务器失败：" + ex.Message, Text);
                return;
            }
            // An unknown user and a wrong password give the same message, and the typed password
            // is selected so it can be typed over.
            if (stored == null || !string.Equals(stored, txtPassword.Text, StringComparison.OrdinalIgnoreCase))   // the client's password cipher keeps no case
            {
                MessageBox.Show(this, "用户名或密码错误。", Text);
                txtPassword.SelectAll();
                return;
            }
            UserID = userID;
            Password = txtPassword.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
