/*
 * Subscribes once to answer events from each strategy it is told about, and sends each log-in as
 * one in-event per subscribed strategy. Each subscription has its own request ID. That ID keys
 * both the form's own table of strategies and the shared routing dictionary that sends answers
 * back to this form. Answers arrive through OnSSEventMessage and are written to a list row named
 * by investor ID. On a real close, every request ID is unsubscribed and its routing entry removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;
using StrategyMonitor.Server;

namespace StrategyMonitor.SMGui
{
    /// <summary>
    /// The monitor's investor log-in (SMConfig NEED_INVESTOR_FORM): the trading password of an
    /// investor account is sent to the running strategy as the in-event InputTradingPassword;
    /// the strategy answers each with InvestorIDCheck (Status "1" refused), shown in the list.
    /// The form lives hidden from the monitor's start; closing it only hides it, until the
    /// monitor closes it for real (IsCloseInvestorIDForm).
    /// </summary>
    public class InvestorIDForm : BaseParentForm, IEventListener
    {
        private const string CheckEventID = "InvestorIDCheck";
        private readonly TextBox investorIDBox = new TextBox();
        private readonly TextBox passwordBox = new TextBox();
        private readonly Button loginButton = new Button();
        private readonly ListView resultList = new ListView();
        /// <summary>
        /// Keyed by the request ID that registerInvesterID obtained. The same key is used to
        /// unsubscribe on close.
        /// </summary>
        private readonly Dictionary<int, ControlSSInstance.ControlSSBean> registered = new Dictionary<int, ControlSSInstance.ControlSSBean>();

        public InvestorIDForm()
        {
            this.Text = "投资者登录";
            this.ShowInTaskbar = false;
            this.Opacity = 0;
            this.StartPosition = FormStartPosition.CenterScreen;
            Label idLabel = new Label() { Text = "资金账号：", Location = new Point(12, 15), AutoSize = true };
            Label pwdLabel = new Label() { Text = "交易密码：", Location = new Point(12, 45), AutoSize = true };
            investorIDBox.SetBounds(90, 12, 160, 21);
            passwordBox.SetBounds(90, 42, 160, 21);
            passwordBox.PasswordChar = '*';
            loginButton.Text = "登录";
            loginButton.SetBounds(265, 40, 75, 25);
            loginButton.Click += new EventHandler(loginButton_Click);
            resultList.View = View.Details;
            resultList.Columns.Add("资金账号", 150);
            resultList.Columns.Add("状态", 150);
            resultList.SetBounds(12, 75, 460, 280);
            resultList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { idLabel, pwdLabel, investorIDBox, passwordBox, loginButton, resultList });
            // Pressing Enter in either text box runs the log-in.
            this.AcceptButton = loginButton;
            this.FormClosing += new FormClosingEventHandler(InvestorIDForm_FormClosing);
        }

        /// <summary>Set by the monitor before it closes the form for good.</summary>
        public bool IsCloseInvestorIDForm { get; set; }

        /// <summary>
        /// Listens to the investor check answers of a running strategy; the log-ins go to the
        /// strategies registered here.
        /// </summary>
        public void registerInvesterID(string portfolioID, string strategyID, string versionID, string guid, IntPtr session)
        {
            // A strategy already registered under the same portfolio, strategy and version is
            // skipped, so repeated calls never open a second subscription.
            foreach (ControlSSInstance.ControlSSBean known in registered.Values)
            {
                if (known.PortfolioID == portfolioID && known.StrategyID == strategyID && known.VersionID == versionID)
                {
                    return;
                }
            }
            ControlSSInstance.ControlSSBean bean = NewBean(portfolioID, strategyID, versionID, session);
            bean.IsOnlyRegistOutEvent = true;
            // The routing entry is stored under the new request ID before the request is sent, so
            // an answer arriving under that ID already finds this form as its receiver.
            int requestID = CallBackClass.GetRequestID();
            SSEventFieldInfo fieldInfo = new SSEventFieldInfo();
            fieldInfo.ReceiverFormList.Add(this);
            fieldInfo.EventID = CheckEventID;
            lock (CallBackClass.EventFieldInfoDic)
            {
                CallBackClass.EventFieldInfoDic[requestID] = fieldInfo;
            }
            registered[requestID] = bean;
            ControlSSInstance.GetInstance().SendSynRequestMethod(CheckEventID, strategyID, versionID, "", session, requestID, bean);
        }

        private static ControlSSInstance.ControlSSBean NewBean(string portfolioID, string strategyID, string versionID, IntPtr session)
        {
            ControlSSInstance.ControlSSBean bean = new ControlSSInstance.ControlSSBean();
            bean.PortfolioID = bean.InEventPortfolioID = portfolioID;
            bean.StrategyID = bean.InEventStrategyID = strategyID;
            bean.VersionID = bean.InEventVersionID = versionID;
            bean.InEventEventID = "InputTradingPassword";
            bean.EventID = CheckEventID;
            bean.Session = session;
            return bean;
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            string investorID = investorIDBox.Text.Trim();
            // Nothing is sent for a blank investor ID, or before any strategy has been registered.
            if (investorID.Length == 0 || registered.Count == 0)
            {
                return;
            }
            string pwd = passwordBox.Text;
            // The password is encrypted only when the client setting is "1". Otherwise it is sent
            // as typed.
            if (CallBackClass.DTSClientEncryptPassword == "1")
            {
                pwd = CommonClass.EncryptPassward(pwd);
            }
            foreach (ControlSSInstance.ControlSSBean known in registered.Values)
            {
                // A fresh bean is built for each send, copying only identity and session, so the
                // log-in fields never land in the registered beans. For example, with two
                // strategies registered and investor "A", two InputTradingPassword in-events go
                // out, each carrying A, the password and the logged-in user ID.
                ControlSSInstance.ControlSSBean bean = NewBean(known.PortfolioID, known.StrategyID, known.VersionID, known.Session);
                bean.InEventCharDic["InvestorID"] = investorID;
                bean.InEventCharDic["TradingPWD"] = pwd;
                bean.InEventCharDic["UserID"] = CallBackClass.LoginUserID;
                ControlSSInstance.GetInstance().DealInEvent(bean);
            }
            // The password box is cleared, and the row shows a pending state until an answer
            // replaces it.
            passwordBox.Clear();
            ShowStatus(investorID, "登录中");
        }

        private void ShowStatus(string investorID, string status)
        {
            // The string indexer looks the item up by its Name and gives null when there is none.
            ListViewItem item = resultList.Items[investorID];
            if (item == null)
            {
                // The investor ID is used as the item's Name, so later answers for that ID find
                // this same row.
                item = resultList.Items.Add(investorID, investorID, 0);
                item.SubItems.Add(status);
            }
            item.SubItems[1].Text = status;
        }

        public void OnEventMessage(IEventMessage msg)
        {
        }

        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            // Answers to other events, or without an InvestorID, are ignored. BeginInvoke needs a
            // window handle, so nothing is done before one exists.
            if (ssMsgContainer.EventID != CheckEventID || !ssMsgContainer.FieldInfoDic.ContainsKey("InvestorID") || !IsHandleCreated)
            {
                return;
            }
            string investorID = Convert.ToString(ssMsgContainer.FieldInfoDic["InvestorID"].FieldValue).Trim();
            bool refused = ssMsgContainer.FieldInfoDic.ContainsKey("Status") && Convert.ToString(ssMsgContainer.FieldInfoDic["Status"].FieldValue).Trim() == "1";
            // The list update is queued onto the form's own thread, and the caller does not wait
            // for it.
            BeginInvoke(new Action(() => ShowStatus(investorID, refused ? "登录失败" : "登录成功")));
        }

        private void InvestorIDForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Until the monitor sets the flag, closing is cancelled and the form is only hidden,
            // so its subscriptions stay live.
            if (!IsCloseInvestorIDForm)
            {
                e.Cancel = true;
                this.Visible = false;
                return;
            }
            // Each subscription is cancelled and its routing entry removed, so no later answer is
            // routed to the closed form.
            foreach (KeyValuePair<int, ControlSSInstance.ControlSSBean> item in registered)
            {
                ControlSSInstance.GetInstance().SendUnrequestMethod(CheckEventID, item.Value.StrategyID, item.Value.VersionID, item.Value.Session, item.Key);
                lock (CallBackClass.EventFieldInfoDic)
                {
                    CallBackClass.EventFieldInfoDic.Remove(item.Key);
                }
            }
        }
    }
}
