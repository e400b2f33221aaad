/*
 * Lists one row for each account the user owns, plus the rows added with the add button. OK queues
 * every ticked row and checks the accounts one at a time: CheckNext sends the head of m_checking,
 * and ValidateInvestorID dequeues it when its reply arrives. Each passed account is recorded in
 * CallBackClass.InvestorsLoginCheckedList and appended to m_passed. The first failure stops the
 * chain, and when the queue empties the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using LuaFrameWork.WebServicesInterface4SM;
using StrategyMonitor.Server;

namespace LoginSSHelper.Forms
{
    /// <summary>
    /// The investor accounts dialog: one AccountItemControl_New row per account the user owns, one
    /// AddAccountItemControl_New row per account he adds. On OK each ticked account is checked by
    /// the login strategy in turn (BRIVIFENLoginByInvestorID); the dialog closes with OK once all
    /// passed, and InvestorAccounts then holds "a:ID,p:PWD" pairs joined by ';'.
    /// </summary>
    public class ConfirmAccountDialog_New : BaseParentForm
    {
        private readonly FlowLayoutPanel panelAccounts = new FlowLayoutPanel();
        private readonly Label labelMessage = new Label();
        private readonly Button buttonAdd = new Button();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();
        /// <summary>
        /// Supplies the counterparty settings at load and is handed to every added row.
        /// </summary>
        private readonly WebServices4SLSM m_WebService = new WebServices4SLSM();
        /// <summary>
        /// Accounts still to check; the head stays in the queue while its check is in flight and is
        /// removed by the callback.
        /// </summary>
        private readonly Queue<Dictionary<string, string>> m_checking = new Queue<Dictionary<string, string>>();
        /// <summary>
        /// The "a:ID,p:PWD" pairs of the accounts that passed in the current run.
        /// </summary>
        private readonly StringBuilder m_passed = new StringBuilder();
        private readonly string m_dtsUserID;

        public ConfirmAccountDialog_New(string webServiceURL, string dtsUserID)
        {
            m_dtsUserID = dtsUserID;
            // An empty URL keeps the proxy's default Url.
            if (!string.IsNullOrEmpty(webServiceURL))
            {
                m_WebService.Url = webServiceURL;
            }
            Text = "资金账号认证";
            ClientSize = new Size(640, 380);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            panelAccounts.SetBounds(10, 10, 620, 290);
            panelAccounts.AutoScroll = true;
            panelAccounts.FlowDirection = FlowDirection.TopDown;
            panelAccounts.WrapContents = false;
            labelMessage.SetBounds(10, 308, 620, 20);
            labelMessage.ForeColor = Color.Red;
            buttonAdd.Text = "添加账号";
            buttonAdd.SetBounds(10, 340, 90, 28);
            // Each click appends a new blank row; the dialog is passed along so the row can remove
            // itself through DeleteAccountItem.
            buttonAdd.Click += (sender, e) => panelAccounts.Controls.Add(new AddAccountItemControl_New(m_WebService, this));
            buttonOK.Text = "确定";
            buttonOK.SetBounds(460, 340, 80, 28);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(550, 340, 80, 28);
            Controls.AddRange(new Control[] { panelAccounts, labelMessage, buttonAdd, buttonOK, buttonCancel });
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The accounts that passed, "a:ID,p:PWD" joined by ';'.
        /// </summary>
        public string InvestorAccounts { get; private set; }

        /// <summary>
        /// An account the caller already knows (ticked and filled in when it is listed).
        /// </summary>
        public string InputInvestorID { get; set; }

        public string InputPassword { get; set; }

        public string InvestorType { get; set; }

        public string CounterPartyCode { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Uses the shared loader with the user ID given to this dialog rather than the owner
            // ID.
            DataTable accounts = ConfirmAccountDialog.LoadUserInvestors(m_dtsUserID);
            Dictionary<string, string> counterDic = new Dictionary<string, string>();
            // Parses "name:code;name:code" into a code→name map, e.g. "X:01;Y:02" gives
            // {"01":"X","02":"Y"}; items without exactly one ':' are skipped, and a null setting
            // parses as one empty item.
            foreach (string item in (m_WebService.GetWebSettings("11") ?? "").Split(';'))
            {
                string[] code = item.Split(':');
                if (code.Length == 2)
                {
                    counterDic[code[1]] = code[0];
                }
            }
            // The counterparty map is built first; with no table, no rows are listed but accounts
            // can still be added.
            if (accounts == null)
            {
                return;
            }
            foreach (DataRow row in accounts.Rows)
            {
                string investorID = row["InvestorID"].ToString().Trim();
                AccountItemControl_New item = new AccountItemControl_New(row["ClientID"].ToString().Trim(), investorID,
                    investorID == InputInvestorID ? InputPassword : "", row["ReserveString"].ToString().Trim(), row["LocationID"].ToString().Trim(), counterDic, this);
                // The account the caller passed in starts ticked with its password.
                if (investorID == InputInvestorID)
                {
                    item.textBoxPwd.Text = InputPassword;
                    item.cbxLogin.Checked = true;
                }
                panelAccounts.Controls.Add(item);
            }
        }

        /// <summary>
        /// Removes the row of an account (its delete button).
        /// </summary>
        public void DeleteAccountItem(string accountGuid)
        {
            // Both row types carry an AccountGuid, and only the first match is removed.
            foreach (Control control in panelAccounts.Controls)
            {
                if ((control is AccountItemControl_New && ((AccountItemControl_New)control).AccountGuid == accountGuid)
                    || (control is AddAccountItemControl_New && ((AddAccountItemControl_New)control).AccountGuid == accountGuid))
                {
                    panelAccounts.Controls.Remove(control);
                    control.Dispose();
                    // Returns at once, because the foreach must not go on over a collection it has
                    // just changed.
                    return;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // State from an earlier run, including a failed one, is cleared before a new run
            // starts.
            m_checking.Clear();
            m_passed.Length = 0;
            foreach (Control control in panelAccounts.Controls)
            {
                AccountItemControl_New item = control as AccountItemControl_New;
                AddAccountItemControl_New added = control as AddAccountItemControl_New;
                // Controls of neither row type are skipped.
                if (item != null && item.cbxLogin.Checked)
                {
                    m_checking.Enqueue(Account(item.InvestorID, item.textBoxPwd.Text, Convert.ToString(item.labelAccountType.Tag), Convert.ToString(item.labelCounterPartyCode.Tag)));
                }
                else if (added != null && added.cbxLogin.Checked)
                {
                    // Added rows trim the typed ID; listed rows carry IDs that were already
                    // trimmed at load.
                    m_checking.Enqueue(Account(added.txtAccountCode.Text.Trim(), added.textBoxPwd.Text, added.AccountType, added.CounterPartyCode));
                }
            }
            // With nothing ticked the dialog closes with OK and an empty InvestorAccounts.
            if (m_checking.Count == 0)
            {
                InvestorAccounts = "";
                DialogResult = DialogResult.OK;
                return;
            }
            // OK stays disabled until the chain ends in a failure or closes the dialog.
            buttonOK.Enabled = false;
            CheckNext();
        }

        /// <summary>
        /// Builds the message fields for one account; a null type or counterparty code becomes "".
        /// </summary>
        private Dictionary<string, string> Account(string investorID, string password, string accountType, string counterPartyCode)
        {
            Dictionary<string, string> account = new Dictionary<string, string>();
            account["InvestorID"] = investorID;
            account["TradingPWD"] = password;
            account["UserID"] = m_dtsUserID;
            account["AccountType"] = accountType ?? "";
            account["CounterPartyCode"] = counterPartyCode ?? "";
            return account;
        }

        private void CheckNext()
        {
            // Peek leaves the account in the queue, so the callback can dequeue the one that was
            // sent.
            labelMessage.Text = "正在认证：" + m_checking.Peek()["InvestorID"];
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("BRIVIFENLoginByInvestorID", new object[] { m_checking.Peek(), this });
        }

        /// <summary>
        /// LoginSSHelper's callback with the InvestorIDCheck reply of the account being checked;
        /// Status "0" passes.
        /// </summary>
        public void ValidateInvestorID(List<SSMessageContainer> replies)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                // The reply is taken to belong to the head of the queue, since only one check is
                // ever in flight.
                Dictionary<string, string> account = m_checking.Dequeue();
                // An empty reply list counts as a failure too; the queue is cleared so the
                // remaining accounts are not checked.
                if (replies.Count == 0 || replies[0].FieldInfoDic["Status"].FieldValue.ToString().Trim() != "0")
                {
                    m_checking.Clear();
                    buttonOK.Enabled = true;
                    labelMessage.Text = "认证失败：" + account["InvestorID"];
                    return;
                }
                // Accounts that passed before a later failure stay recorded here; an entry for the
                // same ID is overwritten.
                lock (CallBackClass.InvestorsLoginCheckedList)
                {
                    InvestorInfo info = new InvestorInfo();
                    info.InvestorID = account["InvestorID"];
                    info.Password = account["TradingPWD"];
                    info.AccountType = account["AccountType"];
                    info.CounterPartyCode = account["CounterPartyCode"];
                    info.Status = true;
                    info.CheckedTime = DateTime.Now;
                    CallBackClass.InvestorsLoginCheckedList[account["InvestorID"]] = info;
                }
                if (m_passed.Length > 0)
                {
                    m_passed.Append(';');
                }
                m_passed.AppendFormat("a:{0},p:{1}", account["InvestorID"], account["TradingPWD"]);
                // Chains the next check from the callback; InvestorAccounts is set only after the
                // last account passes.
                if (m_checking.Count > 0)
                {
                    CheckNext();
                    return;
                }
                InvestorAccounts = m_passed.ToString();
                DialogResult = DialogResult.OK;
            }));
        }
    }
}
