/*
 * Lists the user's investor accounts in a grid, where the user ticks them and types passwords
 * through an overlay control. OK sends every ticked account to LoginSSHelper in one message, and
 * the reply comes back through ValidateInvestorID. The ID→password dictionary sent is kept in
 * m_checkingAccounts, so the callback can build InvestorAccounts from it once no reply failed. In
 * "Edit" mode the rows are prefilled from the shared CallBackClass.InvestorsLoginCheckedList, read
 * under a lock that ConfirmAccountDialog_New also takes when it writes that list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using StrategyMonitor.Server;

namespace LoginSSHelper.Forms
{
    /// <summary>
    /// Confirms the user's investor accounts at login ("Init") or when he edits them ("Edit"): he
    /// ticks the accounts to log in and types their trading passwords, which the login strategy
    /// checks (InvestorIDCheck). It closes with OK only when every ticked account passed, and
    /// InvestorAccounts then holds "a:ID,p:PWD" pairs joined by ';'.
    /// </summary>
    public class ConfirmAccountDialog : BaseParentForm
    {
        private readonly DataGridView dataGridView = new DataGridView();
        private readonly InputPwdControl inputPwdControl = new InputPwdControl();
        private readonly Label labelMessage = new Label();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();
        /// <summary>
        /// Only the value "Edit" changes behaviour: it prefills passwords already checked; any
        /// other value lists every account unticked and empty.
        /// </summary>
        private readonly string m_type;
        /// <summary>
        /// The accounts of the latest OK click, replaced on each click; the callback reads it to
        /// build InvestorAccounts.
        /// </summary>
        private Dictionary<string, string> m_checkingAccounts = new Dictionary<string, string>();

        public ConfirmAccountDialog(string type)
        {
            m_type = type;
            Text = "资金账号认证";
            ClientSize = new Size(420, 300);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            dataGridView.SetBounds(10, 10, 400, 210);
            dataGridView.AllowUserToAddRows = false;
            dataGridView.RowHeadersVisible = false;
            // Column order matters: the formatting and click handlers find the password column by
            // index 2, so these three columns must stay in this order.
            dataGridView.Columns.Add(new DataGridViewCheckBoxColumn { Name = "ColumnIsChecked", HeaderText = "登录", Width = 50 });
            dataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "ColumnInvestorID", HeaderText = "资金账号", Width = 170, ReadOnly = true });
            // Read-only so the grid's own editor never opens; passwords are typed only through
            // inputPwdControl.
            dataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "ColumnPassword", HeaderText = "交易密码", Width = 170, ReadOnly = true });
            dataGridView.CellClick += dataGridView_CellClick;
            dataGridView.CellFormatting += dataGridView_CellFormatting;
            inputPwdControl.Visible = false;
            // The overlay is a child of the grid, so the cell rectangle set on it in
            // dataGridView_CellClick is already in the grid's coordinates.
            inputPwdControl.DataGridView = dataGridView;
            inputPwdControl.EnterKeyDown = (sender, e) => inputPwdControl.Visible = false;
            dataGridView.Controls.Add(inputPwdControl);
            labelMessage.SetBounds(10, 228, 400, 20);
            labelMessage.ForeColor = Color.Red;
            buttonOK.Text = "确定";
            buttonOK.SetBounds(240, 260, 80, 28);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(330, 260, 80, 28);
            Controls.AddRange(new Control[] { dataGridView, labelMessage, buttonOK, buttonCancel });
            // Escape or Cancel closes the dialog with Cancel and sends nothing.
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The accounts that passed, "a:ID,p:PWD" joined by ';'.
        /// </summary>
        public string InvestorAccounts { get; private set; }

        /// <summary>
        /// The investor accounts of a user (ClientTable rows: ClientID, InvestorID, ReserveString as
        /// account type, LocationID as counterparty code...).
        /// </summary>
        internal static DataTable LoadUserInvestors(string userID)
        {
            // Single quotes in the ID are doubled so it stays inside the quoted literal; a null ID
            // formats as an empty string, giving UserID = ''. DISTINCT drops the duplicate rows
            // the joins yield when several mappings lead to the same client.
            string sql = string.Format("SELECT DISTINCT ClientTable.ClientID,ClientName,InvestorID,ClientTable.Password,HedgeFlag,Currency,ClientTable.DeleteFlag,ClientTable.ReserveString, DefaultUserID,ClientTable.LocationID from ClientTable INNER JOIN AccountTable a ON ClientTable.ClientID = a.ClientID INNER JOIN BAMapTable ba ON ba.KeyValue1 = a.AccountCode INNER JOIN UserBAMapTable ub ON ub.BAMapID = ba.BAMapID INNER JOIN UserTable u ON u.UserID = ub.UserID WHERE u.UserID = '{0}' AND ba.KeyID1 = '5' ", userID == null ? null : userID.Replace("'", "''"));
            // Callers treat a null table as no accounts.
            return new ClientTableAccess().QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sql, "_UserInvestorInfo");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The accounts belong to CallBackClass.OwnerID; a null table leaves the grid empty but
            // the dialog usable.
            DataTable accounts = LoadUserInvestors(CallBackClass.OwnerID);
            if (accounts == null)
            {
                return;
            }
            foreach (DataRow row in accounts.Rows)
            {
                string investorID = row["InvestorID"].ToString().Trim();
                string password = "";
                // The list is shared across threads; ConfirmAccountDialog_New writes it under this
                // same lock.
                lock (CallBackClass.InvestorsLoginCheckedList)
                {
                    if (m_type == "Edit" && CallBackClass.InvestorsLoginCheckedList.ContainsKey(investorID))
                    {
                        password = CallBackClass.InvestorsLoginCheckedList[investorID].Password;
                    }
                }
                // A row starts ticked only when a stored password was found, so in "Init" mode
                // every row starts unticked and empty.
                dataGridView.Rows.Add(password != "", investorID, password);
            }
        }

        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Passwords show as stars.
            if (e.ColumnIndex == 2 && e.Value != null)
            {
                // Only the displayed text changes; the cell value keeps the real password, e.g.
                // "abc123" shows as "******".
                e.Value = new string('*', e.Value.ToString().Length);
            }
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row; clicks outside the password column are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != 2)
            {
                return;
            }
            // The password is typed into InputPwdControl laid over the cell; it writes the cell
            // back and ticks the row.
            DataGridViewCell cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The overlay writes the typed password back into the cell it finds in Tag.
            inputPwdControl.Tag = cell;
            inputPwdControl.RowIndex = e.RowIndex;
            inputPwdControl.Bounds = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            inputPwdControl.Password = cell.Value == null ? "" : cell.Value.ToString();
            inputPwdControl.Visible = true;
            inputPwdControl.Focus();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            inputPwdControl.Visible = false;
            Dictionary<string, string> checking = new Dictionary<string, string>();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Convert.ToBoolean turns a null check-box value into false, so such rows count as
                // unticked.
                if (Convert.ToBoolean(row.Cells["ColumnIsChecked"].Value))
                {
                    // Keyed by investor ID, so a repeated ID keeps only the password of its last
                    // ticked row.
                    checking[row.Cells["ColumnInvestorID"].Value.ToString()] = row.Cells["ColumnPassword"].Value == null ? "" : row.Cells["ColumnPassword"].Value.ToString();
                }
            }
            m_checkingAccounts = checking;
            // With nothing ticked the dialog closes with OK and an empty InvestorAccounts, and no
            // message is sent.
            if (checking.Count == 0)
            {
                InvestorAccounts = "";
                DialogResult = DialogResult.OK;
                return;
            }
            // OK stays disabled until the callback answers, so a second click cannot send a second
            // batch.
            buttonOK.Enabled = false;
            labelMessage.Text = "正在认证...";
            // The dialog itself goes along with the accounts; the reply comes back through
            // ValidateInvestorID.
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendCheckAccountMessage", new object[] { checking, this });
        }

        /// <summary>
        /// LoginSSHelper's callback with one InvestorIDCheck reply per account sent; Status "0" passes.
        /// </summary>
        public void ValidateInvestorID(List<SSMessageContainer> replies)
        {
            List<string> failed = new List<string>();
            foreach (SSMessageContainer reply in replies)
            {
                // Any status other than "0" fails that account; every reply is checked before the
                // UI is touched.
                if (reply.FieldInfoDic["Status"].FieldValue.ToString().Trim() != "0")
                {
                    failed.Add(reply.FieldInfoDic["InvestorID"].FieldValue.ToString().Trim());
                }
            }
            // The UI updates are marshalled onto the form's thread with BeginInvoke.
            BeginInvoke(new MethodInvoker(() =>
            {
                buttonOK.Enabled = true;
                if (failed.Count > 0)
                {
                    // For example, failed IDs 1001 and 1002 show "认证失败：1001,1002"; the dialog
                    // stays open with OK enabled again so the user can correct and retry.
                    labelMessage.Text = "认证失败：" + string.Join(",", failed.ToArray());
                    return;
                }
                // Built from the accounts that were sent, not from the replies, e.g. {1001:"pw1",
                // 1002:"pw2"} gives "a:1001,p:pw1;a:1002,p:pw2".
                StringBuilder accounts = new StringBuilder();
                foreach (KeyValuePair<string, string> account in m_checkingAccounts)
                {
                    if (accounts.Length > 0)
                    {
                        accounts.Append(';');
                    }
                    accounts.AppendFormat("a:{0},p:{1}", account.Key, account.Value);
                }
                InvestorAccounts = accounts.ToString();
                DialogResult = DialogResult.OK;
            }));
        }
    }
}
