/*
 * Drives a borderless WinForms login window whose inputs live in an HTML page hosted by a
 * WebBrowser control. After each page load, Init looks up named elements and wires their events,
 * and a click on the hidden hLogin element starts a login. On load the form connects on a
 * background thread (Connect, with GetReConnectSCS retrying in load-balanced mode). Custom window
 * messages handled in DefWndProc then move from connection, to event-type loading, to enabling the
 * page, and on to QuerySS or ValidateUser. Credentials are checked either by a request whose reply
 * reaches ValidateUser_new, or locally against UserTable and UserStateTable in
 * ValidateUser_NotUseLB. State is shared through static CallBackClass and CommonClass members,
 * notably the three connection flags and LoginRequestType ("0" DTS account, "1" investor account),
 * and ET99 token threads feed ET99Verify when USB certification applies.
 */
namespace RaltaVo.Dialogs {
    using QuaveTro = LuaFrameWork.QuaveTro;
    using System;
    using System.IO;
    using System.Data;
    using System.Net;
    using System.Text;
    using System.Drawing;
    using System.Windows.Forms;
    using log4net;
    using StrategyMonitor.SMGui;
    using System.Security.Cryptography;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;
    using System.Collections.Concurrent;
    using ICSharpCode.SharpZipLib.Zip;
    using System.Xml;
    using LuaFrameWork.IPOperate;
    using LuaFrameWork;
    using DebugMonitor.DMGui;
    using LuaFrameWork.SystemFile;
    using StrategyMonitor.Server;
    using DataAccess.Data;
    using ObdaNor.BRIVIFENGui;
    using SystemFile = LuaFrameWork.SystemFile;
    using SMGui = LuaFrameWork.SMGui;

    /// <summary>
    /// ComVisible is needed because LoginDialog_Web_Load assigns this form to the browser's
    /// ObjectForScripting, and the WebBrowser control only accepts a COM-visible object there,
    /// which is what lets page script call public members of this class.
    /// </summary>
    [ComVisibleAttribute(true)]
    public class LoginDialog_Web : System.Windows.Forms.Form {

        /// <summary>
        /// Used with BeginInvoke from DefWndProc, CheckFile and RefreshForm to run SetLabelText on
        /// the UI thread, since those callers may run on worker threads or inside message
        /// processing.
        /// </summary>
        delegate void SetLabelTextHander(string text);
        //定义WEB中的控件
        private HtmlElement hfLoginSS;

        /// <summary>
        /// Logger named after the declaring type; connection progress, login outcomes and token
        /// events are written here, mostly at Info and Debug level.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private string loginXML = string.Empty;

        /// <summary>
        /// Holds the hfLoginSS value read at the last login click; stays empty until the first
        /// click on a page that has the hidden field.
        /// </summary>
        private string loginSS = string.Empty;

        private string m_ConnectionName = "";

        /// <summary>
        /// Filled from the reply's LoginState, from the deserialized DBLoginState, or from
        /// UserStateTable.LoginState during validation, and exposed through LoginState; it stays
        /// empty when validation stops before any of those reads.
        /// </summary>
        private string m_loginState = "";

        /// <summary>
        /// Copied from the password field at each login click; ValidateUser_NotUseLB encrypts it
        /// with CommonClass.EncryptPassward before comparing. A caller can set it through Password
        /// so that the direct-check mode prefills and locks the password field in
        /// DocumentCompleted.
        /// </summary>
        private string m_password = "";

        /// <summary>
        /// Investor id supplied through InputInvestorID for the direct-check mode. Empty makes
        /// DocumentCompleted list the S-type accounts; non-empty makes it lock that id in the name
        /// field. The account checks also fall back to it when no user name was captured.
        /// </summary>
        private string m_inputInvestorID = "";

        /// <summary>
        /// Cleared by SetLoginWebEnableTrue when the owner has no investor accounts; once false,
        /// SetButtonEnable no longer touches the account-type dropdown or the account-code radio,
        /// so they stay disabled for the rest of the dialog.
        /// </summary>
        private bool m_HasInvestorID = true;

        /// <summary>
        /// Set only by SetIsAdmin and never reset to false in this form.
        /// </summary>
        private bool isAdmin;
        /// <summary>
        /// Marks that the current login attempt has been taken over by QuerySS or ValidateUser_new.
        /// Each login click resets it to false, so MSG_SSL_CONNECTED_SUCCESS starts at most one of
        /// them per attempt.
        /// </summary>
        bool m_isSSLCallBack;
        /// <summary>
        /// Set when MSG_LOGINSS_CONNECTED arrives; SubThreadCheckLogsinSSState polls it every 5 s
        /// to decide whether the login service answered in time.
        /// </summary>
        bool m_LoginSSIsCallBack;

        /// <summary>
        /// True from a login click until SendLoginMessage queues the request. While true, a
        /// MSG_LOGINSS_CONNECTED message calls SendLoginMessage, so a connection callback that
        /// arrives after the send does not send a second time.
        /// </summary>
        bool m_isReconnect;

        /// <summary>
        /// Created once by QuerySS and never replaced, so at most one login-service watcher runs
        /// for the lifetime of this dialog.
        /// </summary>
        Thread subCheckLoginSSStateThread;

        Thread m_TShowProgressBarThread;
        LoginProgressBar progressForm;

        private bool m_isConnecting;

        /// <summary>
        /// Set by the first hLogin click. ValidateUser_new and ValidateUser_NotUseLB return at once
        /// while it is false, so connection callbacks that arrive before any click never validate
        /// or end the dialog.
        /// </summary>
        bool m_hLoginIsClick;
        /// <summary>
        /// True when G49_50RoutesTools reports client and server in one network; then Load starts
        /// no token search and ET99Verify passes without touching a token.
        /// </summary>
        private bool m_isInOneNet = false;

        /// <summary>
        /// True when the direct-check login took its id from the free-text field, false when it
        /// came from the investor list; readable by the caller through BrivifenLoginInvestorIDIsNew
        /// after the dialog ends.
        /// </summary>
        private bool m_brivifenLoginInvestorIDIsNew = false;

        /// <summary>
        /// True when CallBackClass.OwnerID was empty at construction, meaning no DTS user id is
        /// known in advance. It keeps the user-name field editable and routes investor logins
        /// through the DTS-user lookups in the account checks.
        /// </summary>
        private bool m_HasNoDtsUserID;

        /// <summary>
        /// Set when SendLoginMessage resolved the login through the investor configuration or
        /// LoginInvestorInfoDialog; a successful reply then sets
        /// CallBackClass.StrategyStudioUpdateInvestors.
        /// </summary>
        private bool m_HasNewInvestorIDCheck;
        //定义WEB中的控件结束

        private UserTableAccess access = new UserTableAccess();

        /// <summary>
        /// UserStateTable accessor shared by ValidateUser_NotUseLB and its PA variant;
        /// CheckPAUserIsLocked and the CJ_New lock path in ValidateUser_new create local instances
        /// instead.
        /// </summary>
        private UserStateTableAccess stateAccess = new UserStateTableAccess();

        /// <summary>
        /// Page document captured by Init at each DocumentCompleted; the click handlers look up
        /// elements through it, so they always see the page that completed last.
        /// </summary>
        HtmlDocument htmlDoc;

        /// <summary>
        /// Hosts the login page; created and docked in InitializeComponent, navigated in the
        /// constructor, and exposed to script in Load.
        /// </summary>
        System.Windows.Forms.WebBrowser webBrowserCtl;

        //添加缓存返回的资金账号
        System.Data.DataTable m_dtInvestorIDlist;

        /// <summary>
        /// Remembers the user name last typed for each account-type value. DocumentCompleted seeds
        /// every option with the initial name, txtUserName_LostFocus updates the entry for the
        /// selected type, and sAccountType_Click restores the entry when that type is chosen again.
        /// </summary>
        private Dictionary<string, string> typeAndAccountDic = new Dictionary<string, string>();

        /// <summary>
        /// Same idea keyed by the radio ids "rbDTS" and "rbAccountCode", so switching radios brings
        /// back the name typed under each one.
        /// </summary>
        private Dictionary<string, string> dptAndAccountDic = new Dictionary<string, string>();

        /// <summary>
        /// When false, sAccountType_Click returns at once. DocumentCompleted clears it in the
        /// direct-check mode when an investor id is supplied, which freezes the account type; it is
        /// set back to true when no id is supplied.
        /// </summary>
        private bool m_isResponseChangeAccountType = true;

        /// <summary>
        /// Records whether the last account-type choice came from the dropdown (true) or a radio
        /// button (false); hLogin_Click lets the radio state override LoginRequestType only when it
        /// is false.
        /// </summary>
        private bool m_IsComboboxType = true;

        /// <summary>
        /// Parsed from the cbIsGetLocalData checkbox at each login click with bool.Parse, so the
        /// checkbox's checked attribute must read "True" or "False".
        /// </summary>
        bool IsGetLocalData;

        HtmlElement cbIsGetLocalData;

        HtmlElement cbCheckSpeed;

        VirtualKeyBoardDialog keyboardDialog;

        /// <summary>
        /// Radio for the DTS-account login; when the page has it, its checked state decides
        /// LoginRequestType in DocumentCompleted, rbDTS_Click, hLogin_Click and DefWndProc.
        /// </summary>
        HtmlElement rbDTS;

        HtmlElement rbAccountCode;

        HtmlElement txtUserName;

        HtmlElement txtRemoteHost;

        HtmlElement sAccountType;

        HtmlElement hCheckLoginInvestor;

        HtmlElement txtValidationCode;

        HtmlElement txtPassWord;

        HtmlElement cobInvestorIDList;

        /// <summary>
        /// Reconnect loop started by Connect in load-balanced mode; Connect stops, aborts and joins
        /// any earlier one before starting a new one, so only one runs.
        /// </summary>
        Thread m_subThreadReConnectSCS;
        /// <summary>
        /// Stop flag checked by GetReConnectSCS after each sleep; Connect sets it before aborting
        /// the old loop and clears it before starting a new one.
        /// </summary>
        private bool m_IsStopReconectSCS;

        /// <summary>
        /// Written by the LoadEventTypeDB thread and polled by the MSG_SSL_CONNECTED handler every
        /// 100 ms until it turns true, a connection flag drops, or the timeout passes;
        /// MSG_SSL_CONNECTED_SUCCESS clears it again.
        /// </summary>
        bool loadEventTypeFromDBSuccess;

        private string m_investorType = "";
        /// <summary>
        /// Account type passed with CounterPartyCode to MainControlBarForm.CheckInvestorID in the
        /// direct-check login; set by the caller, never by this form.
        /// </summary>
        public string InvestorType {
            get { return m_investorType; }
            set { m_investorType = value; }
        }
        private string m_counterPartyCode = "";
        /// <summary>
        /// Counterparty code passed to CheckInvestorID in the direct-check login, next to
        /// InvestorType; set by the caller.
        /// </summary>
        public string CounterPartyCode {
            get { return m_counterPartyCode; }
            set { m_counterPartyCode = value; }
        }

        /// <summary>
        /// 连接名称
        /// </summary>
        public string ConnectionName {
            get { return m_ConnectionName; }
            set { m_ConnectionName = value; }
        }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password {
            get { return m_password; }
            set { m_password = value; }
        }

        /// <summary>
        /// 登录状态
        /// </summary>
        public string LoginState {
            get { return m_loginState; }
            set { m_loginState = value; }
        }

        /// <summary>
        /// 登录的资金账号是否是新输入的
        /// </summary>
        public bool BrivifenLoginInvestorIDIsNew {
            get { return m_brivifenLoginInvestorIDIsNew; }
            set { m_brivifenLoginInvestorIDIsNew = value; }
        }

        private WebClient client = new WebClient();

        /// <summary>
        /// Snapshot of the user-name field taken at each login click. The account checks treat it
        /// as the investor id, and ValidateUser_new keys InvestorsLoginCheckedList by it; when
        /// empty, the checks substitute m_inputInvestorID.
        /// </summary>
        private string lastUserName = string.Empty;

        /// <summary>
        /// Connection string in the form HostIpList|GUI-edit subject|monitor subject|SSL subject,
        /// built in Load and at each click; Connect splits it on '|' and refuses to connect unless
        /// there are exactly four parts.
        /// </summary>
        private string lastConnection = string.Empty;

        /// <summary>
        /// Account-type value last chosen or read at login; S, F and M mark investor accounts, "0"
        /// the DTS account, and any other value is treated like "0" in sAccountType_Click.
        /// </summary>
        private string lastAccountType = string.Empty;

        /// <summary>
        /// Filled by SubThreadCheckFile from the check-list file, schema included; CheckFile walks
        /// its first table's fileName and encryptStr columns.
        /// </summary>
        DataSet ds_CheckFile = new DataSet();
        /// <summary>
        /// Gets one line per missing or changed file from CheckFile; RefreshForm shows the whole
        /// text when it is non-empty at the completion message.
        /// </summary>
        StringBuilder sbResult = new StringBuilder();

        /// <summary>
        /// Page login button; only its Enabled state is used, as a guard in the click handlers and
        /// in SetButtonEnable, and it stays null if the page lacks the element.
        /// </summary>
        HtmlElement btnLogin;

        /// <summary>
        /// Set once SetLoginWebEnableTrue has enabled the page. Until then DocumentCompleted keeps
        /// every input disabled after a reload, and once set it stops SetLoginWebEnableTrue from
        /// running its body again.
        /// </summary>
        private bool m_SetLoginWebEnableTrueHasRun;

        //登录服务的尝试次数
        private int m_loginSSFaild;
        /// <summary>
        /// Cached delegate for posting SetButtonEnable to the UI thread; ValidateUser_new and the
        /// login-service watcher create it on first use and reuse it after.
        /// </summary>
        private SetButtonEnableHandle m_SetButtonEnableHandle;

        /// <summary>
        /// Window message number handled in WndProc to receive keystrokes from the virtual keyboard
        /// dialog, which gets this form's handle in imgKeyboard_Click.
        /// </summary>
        private const int WM_SENDVIRTUALKEY = 1047;

        /// <summary>
        /// Message handled in DefWndProc that starts loading event types from the database and sets
        /// the request type.
        /// </summary>
        private const int MSG_SSL_CONNECTED = 1032;

        /// <summary>
        /// Message handled in DefWndProc after the SSL session is up; it enables the page and
        /// starts QuerySS or ValidateUser for a pending attempt.
        /// </summary>
        private const int MSG_SSL_CONNECTED_SUCCESS = 1058;

        /// <summary>
        /// Message handled in DefWndProc when the login service reports back; it sets
        /// m_LoginSSIsCallBack and sends the login request if a click is pending.
        /// </summary>
        private const int MSG_LOGINSS_CONNECTED = 1059;

        /// <summary>
        /// Win32 SendMessage import; here it only sends the mouse-down message that lets the
        /// borderless form be moved from its status labels and page header.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wparam, int lparam);

        /// <summary>
        /// Owning control-bar form, set through ControlBarForm. This dialog calls its
        /// CheckInvestorID, SendUserKickOutEvent, SendLoginDialogIsClosed and BringFormTop, so it
        /// must be set before the direct-check login or a successful reply, which use it without a
        /// null check.
        /// </summary>
        MainControlBarForm m_ControlBarForm;

        /// <summary>
        /// 是否直接校验资金账号登录
        /// </summary>
        bool m_isBRIVIFENCheckAccount = false;

        /// <summary>
        /// 是否已发送登录请求
        /// </summary>
        bool m_CheckedAccountflag;

        /// <summary>
        /// 资金账户配置界面的配置
        /// </summary>
        private Dictionary<KeyValuePair<string, string>, List<KeyValuePair<string, string>>> m_InvestorConfigDic 
            = new Dictionary<KeyValuePair<string, string>, List<KeyValuePair<string, string>>>();

        /// <summary>
        /// Set at the very start of GetInvestorIDConfig, so the configuration is fetched at most
        /// once per dialog even when the fetch or the parsing fails.
        /// </summary>
        bool m_IsGetInvestorConfig;

        /// <summary>
        /// 登录页面是否加载完成
        /// </summary>
        private volatile bool m_WebDocumentCompleted = false;

        /// <summary>
        /// Designer components; Dispose releases this container when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem loadingCircleToolStripMenuItem1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMsg;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelempty;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;

        /// <summary>
        /// Navigate returns before the page loads, so the handlers attached after it still receive
        /// the load events, which arrive later through the UI message loop. An empty
        /// CallBackClass.OwnerID at this point marks the dialog as having no known DTS user for its
        /// whole lifetime.
        /// </summary>
        public LoginDialog_Web(string url) {
            InitializeComponent();

            if (string.IsNullOrEmpty(CallBackClass.OwnerID))
            {
                m_HasNoDtsUserID = true;
            }

            log.Info("web login url:" + url);
            webBrowserCtl.Navigate(url);
            webBrowserCtl.AllowWebBrowserDrop = false;
            webBrowserCtl.DocumentCompleted+=new WebBrowserDocumentCompletedEventHandler(webBrowserCtl_DocumentCompleted);
            webBrowserCtl.Navigating +=new WebBrowserNavigatingEventHandler(webBrowserCtl_Navigating);
            webBrowserCtl.Navigated += new WebBrowserNavigatedEventHandler(webBrowserCtl_Navigated);
            webBrowserCtl.WebBrowserShortcutsEnabled = false;

            #region Run程序根据版本显示不同Logo
            CommonClass.SetFormIcon(this);
            #endregion
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL or DataTable
            // filter literal; e.g. a'b becomes a''b, and null stays null. Every SQL string built
            // in this form passes its ids through it.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns isAdmin on when CommonClass.CurrentVersion is one of the listed QuaveTro values;
        /// for any other version the field keeps whatever value it had.
        /// </summary>
        private void SetIsAdmin() {
            if (CommonClass.CurrentVersion == QuaveTro.DPT
             || CommonClass.CurrentVersion == QuaveTro.TransactionPlatform
            || CommonClass.CurrentVersion == QuaveTro.EDIT
            || CommonClass.CurrentVersion == QuaveTro.Normal_New
            || CommonClass.CurrentVersion == QuaveTro.TransactionPlatform_New
            || CommonClass.CurrentVersion == QuaveTro.EDIT_New
            || CommonClass.CurrentVersion == QuaveTro.Normal
            || CommonClass.CurrentVersion == QuaveTro.CJ
            || CommonClass.CurrentVersion == QuaveTro.RPT
            || CommonClass.CurrentVersion == QuaveTro.RPT_New
            || CommonClass.CurrentVersion == QuaveTro.ADMIN
            || CommonClass.CurrentVersion == QuaveTro.ADMIN_New) {
                isAdmin = true;
            }
        }

        void webBrowserCtl_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            log.Info(e.Url.ToString() + " 加载完毕");
        }

        void webBrowserCtl_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Starts the status-bar spinner for every navigation; the failure and success
            // handlers, SetLoginWebEnableTrue and the error paths of the login stop it again.
            SetStateBarCursorActive(true);
        }

        /// <summary>
        /// Runs after each page load. Init re-binds the element fields, the account-type and radio
        /// state is applied to the user-name field, and the inputs stay disabled until
        /// SetLoginWebEnableTrue has run. In the direct-check mode it also lists the investor
        /// accounts, or locks the supplied id and password and fixes the account type.
        /// </summary>
        void webBrowserCtl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Init();
            //html加载成功以后，改变控件属性可读状态
            bool isSeletedDTS = false;
            if (sAccountType != null)
            {
                // Every option seeds typeAndAccountDic with the name currently in the field.
                // Option "0" is selected and run through sAccountType_Click, which sets
                // LoginRequestType and the read-only state for the DTS type; this requires
                // txtUserName, which is read for every option.
                foreach (HtmlElement option in sAccountType.Children)
                {
                    typeAndAccountDic[option.GetAttribute("value")] = txtUserName.GetAttribute("value");
                    if (option.GetAttribute("value") == "0")//增加账户类型下拉默认值
                    {
                        option.SetAttribute("selected", "selected");
                        sAccountType_Click(null, null);
                        isSeletedDTS = true;
                    }
                }

                // For company codes starting with idcs, in any letter case, the account type
                // cannot be changed by the user.
                if (CallBackClass.CompalyCode.ToLower().StartsWith("idcs"))
                {
                    sAccountType.Enabled = false;
                }
            }

            if (rbDTS != null && txtUserName != null)
            {
                // Both radio entries are seeded with the initial name, so switching radios before
                // any typing still restores a value.
                dptAndAccountDic["rbDTS"] = txtUserName.GetAttribute("value").Trim();
            }

            if (rbAccountCode != null && txtUserName != null)
            {
                dptAndAccountDic["rbAccountCode"] = txtUserName.GetAttribute("value").Trim();
            }

            if (rbDTS != null && txtUserName != null)
            {
                // With the DTS radio checked and a known DTS user, the name is fixed and the
                // request type is the DTS one; otherwise the field becomes editable and gets
                // focus. The page script setRead is invoked after each change of the ReadOnly
                // attribute.
                if (rbDTS.GetAttribute("checked").ToUpper() == "TRUE" && !m_HasNoDtsUserID)
                {
                    CommonClass.LoginRequestType = "0";
                    txtUserName.SetAttribute("ReadOnly", "true");
                    webBrowserCtl.Document.InvokeScript("setRead");
                    isSeletedDTS = true;
                }
                else
                {
                    txtUserName.SetAttribute("ReadOnly", "");
                    webBrowserCtl.Document.InvokeScript("setRead");
                    SetUIControlFucus(txtUserName);
                }
            }

            log.InfoFormat("wbLogin_DocumentCompleted called isSeletedDTS :{0}",isSeletedDTS);

            // Until SetLoginWebEnableTrue has run, a loaded page keeps all inputs disabled and the
            // rest is skipped; SetLoginWebEnableTrue enables them once the connection is up.
            if (!m_SetLoginWebEnableTrueHasRun)
            {
                SetButtonEnable(false);
                return;
            }

            // Focus goes to the user name when no DTS user is known, else to the password.
            // m_WebDocumentCompleted is set only in the second case, and FindET99Token waits for
            // it before showing the reinsert message.
            if (m_HasNoDtsUserID && txtUserName != null)
            {
                SetUIControlFucus(txtUserName);
            }
            else
            {
                SetUIControlFucus(txtPassWord);
                m_WebDocumentCompleted = true;
            }

            //直接校验资金账号的登录处理
            if (m_isBRIVIFENCheckAccount)
            {
                //走这个逻辑需要登录的时候设置此参数为,并且传入资金账号和密码【登录现金账户的ClientTable】
                if (m_inputInvestorID == "")
                {
                    // With no supplied investor id, the type stays changeable and the list shows
                    // the S-type accounts from the cached query.
                    m_isResponseChangeAccountType = true;
                    BindInvestorIDList("S");
                    return;
                }

                // With a supplied id, the cached account list is searched for that InvestorID; the
                // name and password fields are filled from the caller's values, made read-only and
                // greyed, and the page's dropdown is hidden.
                GetInvestorIDlist();
                var varTmp = m_dtInvestorIDlist.Select(string.Format("InvestorID='{0}'", SqlText(m_inputInvestorID)));
                txtUserName.SetAttribute("value", m_inputInvestorID);
                txtUserName.SetAttribute("ReadOnly", "true");
                webBrowserCtl.Document.InvokeScript("setRead");
                webBrowserCtl.Document.InvokeScript("dropdownhide");

                txtPassWord.SetAttribute("value", m_password);
                txtPassWord.SetAttribute("ReadOnly", "true");
                txtPassWord.Style = txtPassWord.Style + ";background:#ccc;";

                // A matching account also locks the type dropdown and passes its ReserveString to
                // the page script dropdowndisable. Either way m_isResponseChangeAccountType
                // becomes false, so later dropdown clicks are ignored.
                if (varTmp.Length > 0)
                {
                    m_isResponseChangeAccountType = false;
                    sAccountType.SetAttribute("ReadOnly", "true");
                    sAccountType.Style = sAccountType.Style + ";background:#ccc;";
                    webBrowserCtl.Document.InvokeScript("dropdowndisable", new string[] { varTmp[0]["ReserveString"].ToString() });
                }
                else
                {
                    m_isResponseChangeAccountType = false;
                }

                // The validation-code element is looked up again when Init did not find it, and
                // then focused; SetUIControlFucus skips a null element.
                if (txtValidationCode == null)
                {
                    txtValidationCode = htmlDoc.All["txtValidationCode"];
                }

                SetUIControlFucus(txtValidationCode);
            }
        }

        /// <summary>
        /// 设置控件的焦点
        /// </summary>
        /// <param name="control"></param>
        private void SetUIControlFucus(HtmlElement control)
        {
            // Returns without effect when no window handle exists yet or the form is disposed,
            // because BeginInvoke needs a handle. Otherwise focusing is queued to the UI thread,
            // so worker threads such as GetReConnectSCS (through SetLoginWebEnableTrue) can call
            // it.
            if (!IsHandleCreated || IsDisposed) {
                return;
            }
            
            BeginInvoke((SetControlFucusHandle)SetControlFucus, control);
        }

        delegate void SetControlFucusHandle(HtmlElement control);
        private void SetControlFucus(HtmlElement control)
        {
            // The dialog is brought above the control bar before focusing so the focused element
            // is on top; a null or disabled element is not focused.
            if (m_ControlBarForm != null)
            {
                m_ControlBarForm.BringFormTop(Handle);
            }
            if (control != null && control.Enabled)
            {
                control.Focus();
            }
        }

        /// <summary>
        /// 初始化定义的元素
        /// </summary>
        private void Init()
        {
            // Any exception while looking up or wiring elements is logged at debug level only, and
            // the remaining lookups in this method are then skipped for this load.
            try
            {
                htmlDoc = webBrowserCtl.Document;

                HtmlElement divBackGround = htmlDoc.All["divBackGround"];
                if (divBackGround != null)
                {
                    // Sizes the background div to the browser width less 20 px and its full
                    // height; e.g. the designer's 594 x 370 control gives width 574 px and height
                    // 370 px.
                    divBackGround.Style = "width:" + (webBrowserCtl.Width - 20) + "px; height:" + this.webBrowserCtl.Height + "px;";
                }

                //退出事件
                HtmlElement btnCancel = htmlDoc.All["btnCancel"];
                if (btnCancel != null)
                {
                    // Each handler is removed before it is added, so repeated DocumentCompleted
                    // calls on reloads never subscribe it twice; removing a handler that is not
                    // attached does nothing.
                    btnCancel.Click -= new HtmlElementEventHandler(btnCancel_Click);
                    btnCancel.Click += new HtmlElementEventHandler(btnCancel_Click);
                }

                //绑定登录按钮
                btnLogin = htmlDoc.All["btnLogin"];

                //测试服务器
                HtmlElement btnTestServer = htmlDoc.All["btnTestServer"];
                if (btnTestServer != null)
                {
                    btnTestServer.Click -= new HtmlElementEventHandler(btnTestServer_Click);
                    btnTestServer.Click += new HtmlElementEventHandler(btnTestServer_Click);
                }

                //登录用户名输入框-虚拟键盘按钮
                HtmlElement imgKeyboard = htmlDoc.All["imgKeyboard"];
                if (imgKeyboard != null)
                {
                    imgKeyboard.Click -= new HtmlElementEventHandler(imgKeyboard_Click);
                    imgKeyboard.Click += new HtmlElementEventHandler(imgKeyboard_Click);
                }

                //隐藏控件登录按钮
                HtmlElement hLogin = htmlDoc.All["hLogin"];
                if (hLogin != null)
                {
                    hLogin.Click -= new HtmlElementEventHandler(hLogin_Click);
                    hLogin.Click += new HtmlElementEventHandler(hLogin_Click);
                }

                //隐藏控件登录按钮--成功
                HtmlElement hLoginSuccess = htmlDoc.All["hLoginSuccess"];
                if (hLoginSuccess != null)
                {
                    hLoginSuccess.Click -= new HtmlElementEventHandler(hLoginSuccess_Click);
                    hLoginSuccess.Click += new HtmlElementEventHandler(hLoginSuccess_Click);
                }

                //隐藏控件登录按钮--失败
                HtmlElement hLoginFailure = htmlDoc.All["hLoginFailure"];
                if (hLoginFailure != null)
                {
                    hLoginFailure.Click -= new HtmlElementEventHandler(hLoginFailure_Click);
                    hLoginFailure.Click += new HtmlElementEventHandler(hLoginFailure_Click);
                }

                txtUserName = htmlDoc.All["txtUserName"];
                if (txtUserName != null)
                {
                    // In the direct-check mode DocumentCompleted fills the name from the supplied
                    // id, so the owner id is not written here.
                    if (!m_isBRIVIFENCheckAccount)
                    {
                        //给用户名输入框赋值
                        txtUserName.SetAttribute("value", CallBackClass.OwnerID);
                    }
                    txtUserName.LostFocus -= new HtmlElementEventHandler(txtUserName_LostFocus);
                    txtUserName.LostFocus += new HtmlElementEventHandler(txtUserName_LostFocus);
                }

                //登录资金账户
                hCheckLoginInvestor = htmlDoc.All["cbCheckLoginInvestor"];

                //验证码输入框
                txtValidationCode = htmlDoc.All["txtValidationCode"];

                //密码输入框
                txtPassWord = htmlDoc.All["txtPassWord"];
                txtPassWord.Focus();

                //服务器IP
                txtRemoteHost = htmlDoc.All["txtRemoteHost"];
                if (txtRemoteHost != null)
                {
                    // The server field shows CallBackClass.HostName and is made read-only; the
                    // actual hosts come from lastConnection.
                    txtRemoteHost.SetAttribute("value", CallBackClass.HostName);
                    txtRemoteHost.SetAttribute("ReadOnly", "true");
                    webBrowserCtl.Document.InvokeScript("setRead");
                }

                //账户类型
                sAccountType = htmlDoc.All["sAccountType"];
                if (sAccountType != null)
                {
                    sAccountType.Click -= new HtmlElementEventHandler(sAccountType_Click);
                    sAccountType.Click += new HtmlElementEventHandler(sAccountType_Click);
                }

                //高速连接
                cbCheckSpeed = htmlDoc.All["cbCheckSpeed"];
                cbIsGetLocalData = htmlDoc.All["cbIsGetLocalData"];

                hfLoginSS = htmlDoc.All["hfLoginSS"];

                //获取最近登录的信息
                LoadLoginInfo();

                rbDTS = htmlDoc.All["rbDTS"];
                if (rbDTS != null)
                {
                    rbDTS.Click -= new HtmlElementEventHandler(rbDTS_Click);
                    rbDTS.Click += new HtmlElementEventHandler(rbDTS_Click);
                }

                rbAccountCode = htmlDoc.All["rbAccountCode"];
                if (rbAccountCode != null)
                {
                    rbAccountCode.Click -= new HtmlElementEventHandler(rbAccountCode_Click);
                    rbAccountCode.Click += new HtmlElementEventHandler(rbAccountCode_Click);
                }

                //资金账号列表
                cobInvestorIDList = htmlDoc.All["selUserName"];

                // Mouse-down on these two page elements sends the same move message as the status
                // labels, so the borderless form can be dragged by its page header.
                webBrowserCtl.Document.GetElementById("leftimg").MouseDown += new HtmlElementEventHandler(Document_MouseDown);
                webBrowserCtl.Document.GetElementById("dvtop").MouseDown += new HtmlElementEventHandler(Document_MouseDown);

                // SetVersionInfo labels the DTS radio and needs rbDTS, which is looked up above.
                SetVersionInfo();
            }
            catch (Exception exp)
            {
                log.Debug(exp);
            }
        }

        /// <summary>
        /// 拖动窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void statusStrip1_MouseDown(object sender, MouseEventArgs e)
        {
            // Sends message 0xA1 with wParam 2 synchronously to this form's own handle; Load wires
            // all three status labels to it because the form has no border.
            SendMessage(this.Handle, 0xA1, 2, 0);//如果鼠标按下,发送此消息  
        }

        /// <summary>
        /// 拖动窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Document_MouseDown(object sender, HtmlElementEventArgs e)
        {
            // Same message as statusStrip1_MouseDown, raised from the page's leftimg and dvtop
            // elements.
            SendMessage(this.Handle, 0xA1, 2, 0);//如果鼠标按下,发送此消息  
        }

        /// <summary>
        /// 添加客户屏蔽单选框之外的Combobox控件的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbDTS_Click(object sender, HtmlElementEventArgs e)
        {
            // Marks a radio as the last account-type source, so hLogin_Click applies the radio's
            // request type instead of the dropdown's.
            m_IsComboboxType = false;

            if (rbDTS != null && txtUserName != null)
            {
                // Only a known DTS user gets the fixed, read-only name; without one, the field
                // stays editable even when the DTS radio is checked, and LoginRequestType is left
                // unchanged.
                if (rbDTS.GetAttribute("checked").ToUpper() == "TRUE" && !m_HasNoDtsUserID)
                {
                    //处理DTS账户登录
                    CommonClass.LoginRequestType = "0";
                    txtUserName.SetAttribute("ReadOnly", "true");
                    webBrowserCtl.Document.InvokeScript("setRead");
                    if (dptAndAccountDic.ContainsKey("rbDTS"))
                    {
                        txtUserName.SetAttribute("value", dptAndAccountDic["rbDTS"]);
                    }
                }
                else
                {
                    //处理客户账户的选择
                    txtUserName.SetAttribute("ReadOnly", "");
                    webBrowserCtl.Document.InvokeScript("setRead");
                }

            }
        }

        /// <summary>
        /// 添加客户屏蔽单选框之外的Combobox控件的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbAccountCode_Click(object sender, HtmlElementEventArgs e)
        {
            // A disabled rbAccountCode is ignored; SetLoginWebEnableTrue disables it when the
            // owner has no investor accounts.
            m_IsComboboxType = false;
            if (rbAccountCode != null && txtUserName != null && rbAccountCode.Enabled == true)
            {
                if (rbAccountCode.GetAttribute("checked").ToUpper() == "TRUE")
                {
                    //处理客户账户的选择
                    CommonClass.LoginRequestType = "1";
                    txtUserName.SetAttribute("ReadOnly", "");
                    webBrowserCtl.Document.InvokeScript("setRead");
                    // Restores the name last typed while this radio was checked; without a stored
                    // entry the current text stays.
                    if (dptAndAccountDic.ContainsKey("rbAccountCode"))
                    {
                        txtUserName.SetAttribute("value", dptAndAccountDic["rbAccountCode"]);
                    }
                }
                else
                {
                    //处理DTS账户登录
                    txtUserName.SetAttribute("ReadOnly", "true");
                    webBrowserCtl.Document.InvokeScript("setRead");
                }
            }
        }

        /// <summary>
        /// 添加不同账户类型的Combobox切换控件的事件
        /// 除了当投资者账户类型是DTS的时候，lognrequesttype 是0 以外
        /// 当投资者账户类型是资金账户的时候，lognrequesttype是1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sAccountType_Click(object sender, HtmlElementEventArgs e)
        {
            // Set before the early return, so even an ignored dropdown click marks the dropdown as
            // the last source for hLogin_Click.
            m_IsComboboxType = true;
            if (!m_isResponseChangeAccountType)
            {
                return;
            }
            //记录选择的类型
            lastAccountType = sAccountType.GetAttribute("value");


            // In normal mode the chosen type decides editability and LoginRequestType; in the
            // direct-check mode it only rebinds the investor list and leaves the request type
            // alone.
            if (!m_isBRIVIFENCheckAccount)
            {
                #region 设置账户类型

                if (!string.IsNullOrEmpty(lastAccountType) && txtUserName != null)
                {
                    // E.g. S, F or M make the field editable with LoginRequestType "1"; "0" gives
                    // "0" and a read-only field unless no DTS user is known; any other value gives
                    // "0" and a read-only field.
                    switch (lastAccountType.ToUpper())
                    {
                        case "S":
                        case "F":
                        case "M":
                            txtUserName.SetAttribute("ReadOnly", "");
                            webBrowserCtl.Document.InvokeScript("setRead");
                            CommonClass.LoginRequestType = "1";
                            break;
                        case "0":
                            if (!m_HasNoDtsUserID)
                            {
                                txtUserName.SetAttribute("ReadOnly", "true");
                                webBrowserCtl.Document.InvokeScript("setRead");
                            }
                            else
                            {
                                txtUserName.SetAttribute("ReadOnly", "");
                                webBrowserCtl.Document.InvokeScript("setRead");
                            }
                            CommonClass.LoginRequestType = "0";
                            break;
                        default:
                            txtUserName.SetAttribute("ReadOnly", "true");
                            webBrowserCtl.Document.InvokeScript("setRead");
                            CommonClass.LoginRequestType = "0";
                            break;
                    }
                }
                #endregion

                //根据类型初始化用户名
                if (typeAndAccountDic.ContainsKey(lastAccountType))
                {
                    // Restores the name remembered for this type; the lookup uses the raw option
                    // value as the key.
                    txtUserName.SetAttribute("value", typeAndAccountDic[lastAccountType]);
                }
            }
            else
            {
                //获取所有类型的资金账号
                if (!string.IsNullOrEmpty(lastAccountType))
                {
                    // Only S, M and F rebind the list; any other value leaves the page list as it
                    // was.
                    switch (lastAccountType.ToUpper())
                    {
                        case "S":
                        case "M":
                        case "F":
                            //绑定资金账号列表
                            BindInvestorIDList(lastAccountType.ToUpper());
                            break;
                        default:
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// 获取投资者账户列表
        /// </summary>
        private void GetInvestorIDlist()
        {
            // Loads the owner's investor accounts on first use and caches them in
            // m_dtInvestorIDlist; later calls reuse the cache. The query joins ClientTable through
            // AccountTable, BAMapTable and UserBAMapTable to the owner's UserTable row, keeping
            // BAMapTable rows with KeyID1 '5'.
            if (m_dtInvestorIDlist == null)
            {
                var clientTableAccess = new ClientTableAccess();
                var query1 = string.Format("SELECT DISTINCT ClientTable.ClientID,ClientName,InvestorID,ClientTable.Password,HedgeFlag,Currency,ClientTable.DeleteFlag,ClientTable.ReserveString, DefaultUserID,ClientTable.LocationID from ClientTable INNER JOIN AccountTable a ON ClientTable.ClientID = a.ClientID INNER JOIN BAMapTable ba ON ba.KeyValue1 = a.AccountCode INNER JOIN UserBAMapTable ub ON ub.BAMapID = ba.BAMapID INNER JOIN UserTable u ON u.UserID = ub.UserID WHERE u.UserID = '{0}' AND ba.KeyID1 = '5' ", SqlText(CallBackClass.OwnerID));
                m_dtInvestorIDlist = clientTableAccess.GetClentTableInfo(CallBackClass.ClientSession, query1, "_ClientTable_new");
            }
        }

        /// <summary>
        /// 绑定资金账号列表
        /// </summary>
        private void BindInvestorIDList(string requesttype)
        {
            // The filter below needs the cached table, so GetInvestorIDlist runs first and fills
            // it if empty.
            GetInvestorIDlist();
            // Keeps accounts whose ReserveString equals the type and passes their InvestorIDs
            // joined by ';' to the page script BindInvestorList; e.g. rows A1 and B2 give "A1;B2",
            // and no rows give an empty string.
            DataRow[] rows = m_dtInvestorIDlist.Select(string.Format("ReserveString='{0}'", requesttype));
            StringBuilder investorIDs = new StringBuilder();
            foreach (DataRow row in rows)
            {
                if (investorIDs.Length > 0)
                {
                    investorIDs.Append(";");
                }
                investorIDs.Append(row["InvestorID"]);
            }

            String[] _Argv = new String[1];
            _Argv[0] = investorIDs.ToString();

            webBrowserCtl.Document.InvokeScript("BindInvestorList", _Argv);


            // When an investor id is already logged in, every element under the list whose value
            // equals it is marked selected.
            if (CallBackClass.LoginInvestorID != "")
            {
                //绑定已登录的资金账号
                foreach (HtmlElement item in cobInvestorIDList.All)
                {
                    if (item.GetAttribute("value").ToString() == CallBackClass.LoginInvestorID)
                    {
                        item.SetAttribute("Selected", "TRUE");
                    }
                }
            }
        }



        /// <summary>
        /// 设置用户名的输入框，当输入文本框内容也切换之前设置过的账户类型，具体看需求中的描述
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUserName_LostFocus(object sender, HtmlElementEventArgs e)
        {
            //根据选择的类型
            if (!string.IsNullOrEmpty(lastAccountType) && txtUserName != null)
            {
                // Stores the trimmed name under the selected type, upper-cased, so the next type
                // switch can bring it back.
                typeAndAccountDic[lastAccountType.ToUpper()] = txtUserName.GetAttribute("value").Trim();
            }

            // The name is also stored under whichever radio is checked; the two checks are
            // independent, so both entries are updated if both report checked.
            if (rbDTS != null && txtUserName != null && rbDTS.GetAttribute("checked").ToUpper() == "TRUE")
            {
                dptAndAccountDic["rbDTS"] = txtUserName.GetAttribute("value").Trim();
            }


            if (rbAccountCode != null && txtUserName != null && rbAccountCode.GetAttribute("checked").ToUpper() == "TRUE")
            {
                dptAndAccountDic["rbAccountCode"] = txtUserName.GetAttribute("value").Trim();
            }
        }

        /// <summary>
        /// 登录失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hLoginFailure_Click(object sender, HtmlElementEventArgs e)
        {
            //恢复光标，不登录的情况下
            SetStateBarCursorActive(false);
            // Reached when the page clicks its hidden failure element; it only stops the spinner
            // and shows the failure text, leaving the inputs as they are.
            toolStripStatusLabelMsg.Text = "登录服务器失败!";
        }

        /// <summary>
        /// 成功登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hLoginSuccess_Click(object sender, HtmlElementEventArgs e)
        {
            //恢复光标，登录成功的情况下
            SetStateBarCursorActive(false);
            // The page passes the user row as a serialized string in the hidden hLoginInfo field.
            // If the field is missing, does not deserialize to a DataTable, or has no rows, the
            // login is accepted directly through LoginSucceed.
            HtmlElement loginInfo = htmlDoc.All["hLoginInfo"];
            if (loginInfo != null)
            {
                string commonSerializeString = loginInfo.GetAttribute("value");
                System.Data.DataTable commonDataTable = new System.Data.DataTable("UserTable");
                object obj = StrategyStudio.Common.DataTableConvert.Deserialize2Object(commonSerializeString, commonDataTable);
                if (obj is System.Data.DataTable)
                {
                    commonDataTable = obj as System.Data.DataTable;
                    if (commonDataTable.Rows.Count > 0)
                    {
                        // Copies the user name, type and login sequence from the first row into
                        // the shared CallBackClass state used after the dialog ends.
                        CallBackClass.OwnerName = commonDataTable.Rows[0]["UserName"].ToString();
                        CallBackClass.OwnerType = commonDataTable.Rows[0]["UserType"].ToString();
                        CallBackClass.LoginSequence = commonDataTable.Rows[0]["LoginSequence"].ToString();

                        m_loginState = commonDataTable.Rows[0]["DBLoginState"].ToString().Trim();

                        int passwordState = 0;
                        // A PasswordState that does not parse leaves 0 in OwnerPasswordState.
                        int.TryParse(commonDataTable.Rows[0]["PasswordState"].ToString(), out passwordState);
                        CallBackClass.OwnerPasswordState = passwordState;

                        // PasswordState "0" with LoginState "1" forces a password change; the
                        // handler returns without LoginSucceed whether or not the change succeeds,
                        // so the user has to log in again.
                        if (commonDataTable.Rows[0]["PasswordState"].ToString() == "0" && commonDataTable.Rows[0]["LoginState"].ToString() == "1")//用户登录过，但是还是没有激活，并且现在是未激活状态
                        {
                            DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                "您的登录帐户是初始状态，并且已经登录过，此帐户已经被锁定", "");
                            System.Windows.Forms.MessageBox.Show("登录认证错误，原因：登录帐户是初始状态，需要修改密码后重新登录！", CommonClass.DtsMsgTitle,
                                      System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            ChangePasswordDialog changePasswordDialog = new ChangePasswordDialog(CallBackClass.OwnerID,
                                                                                                 m_USBHandle, m_ET99KeyID);
                            changePasswordDialog.StartPosition = FormStartPosition.CenterParent;
                            // After a successful change the state row is set to PasswordState 1
                            // through the web service, ending the initial state.
                            if (changePasswordDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) //修改密码成功              
                            {
                                //修改登录次数
                                WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                                    string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", SqlText(CallBackClass.OwnerID))
                                    ,"2");
                                log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                                log.InfoFormat("BrokerActivate change Password Success.");
                            }
                            return;
                        }
                    }
                }
            }

            LoginSucceed();
        }

        /// <summary>
        /// 从服务器下载文件 只有从Web站点下载
        /// </summary>
        /// <param name="address"></param>
        /// <param name="fileName"></param>
        private void DownloadLuaFile(Uri address, string fileName)
        {          
            address = new Uri("http://localhost:8407/luaTest.lua");
            fileName = Application.StartupPath + @"\luaTest.lua";

           client.DownloadFileAsync(address, fileName);

        }

        /// <summary>
        /// 登录处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hLogin_Click(object sender, HtmlElementEventArgs e)
        {
            // Init may not have found the validation-code element, so it is looked up again before
            // the empty-field check.
            if (txtValidationCode == null)
            {
                txtValidationCode = htmlDoc.All["txtValidationCode"];
            }
            // Outside the direct-check mode nothing happens while the login button is disabled or
            // while any present field among name, password and validation code is empty; fields
            // missing from the page are not checked.
            if (!m_isBRIVIFENCheckAccount)
            {
                if ((btnLogin != null && !btnLogin.Enabled)
                    ||
                    (txtUserName != null && string.IsNullOrEmpty(txtUserName.GetAttribute("value")) || (txtPassWord != null && string.IsNullOrEmpty(txtPassWord.GetAttribute("value"))) || (txtValidationCode != null && string.IsNullOrEmpty(txtValidationCode.GetAttribute("value")))))
                {
                    return;
                }
            }

            // Marks that a login was really requested; ValidateUser_new and ValidateUser_NotUseLB
            // do nothing until this is set.
            m_hLoginIsClick = true;

            // The checkbox is re-read from the page only when it had been found before; when
            // present, its checked state sets IsLoginOtherInvestor and HasCheckLoginInvestor
            // becomes true.
            if (hCheckLoginInvestor != null)
            {
                hCheckLoginInvestor = htmlDoc.All["cbCheckLoginInvestor"];
            }

            CallBackClass.HasCheckLoginInvestor = false;
            if (hCheckLoginInvestor != null)
            {
                CallBackClass.HasCheckLoginInvestor = true;
                CallBackClass.IsLoginOtherInvestor = hCheckLoginInvestor.GetAttribute("checked").ToLower() == "true" ? true : false;

            }

            // When logging in to other investor accounts is not requested, and not in the
            // direct-check mode, a modal tip dialog is shown first; its result does not change the
            // flow.
            if (!CallBackClass.IsLoginOtherInvestor && !m_isBRIVIFENCheckAccount)
            {
                //提示确认是否登录其他资金账户
                ConfirmInvestorTipDialog dlg = new ConfirmInvestorTipDialog();
                dlg.TopMost = true;
                dlg.ShowDialog();
            }

            // Closes an open virtual keyboard before the login proceeds.
            if (keyboardDialog != null)
            {
                keyboardDialog.Close();
            }

            //用户登录成功后,记住本次输入的内容
            if (txtUserName != null)
            {
                lastUserName = txtUserName.GetAttribute("value");
            }

            if (txtRemoteHost != null)
            {
                // Rebuilds the four-part connection string from CallBackClass, so a reconnect
                // started by this click uses the current hosts and subjects.
                lastConnection = CallBackClass.HostIpList + "|" + CallBackClass.SCSGUIEDIT_CALP_SUBJECT + "|" + CallBackClass.SCSMONITOR_CALP_SUBJECT + "|" + CallBackClass.SCSSSL_CALP_SUBJECT;
            }

            if (sAccountType != null)
            {
                lastAccountType = sAccountType.GetAttribute("value");
            }

            if (cbIsGetLocalData != null)
            {
                IsGetLocalData = bool.Parse(cbIsGetLocalData.GetAttribute("checked"));
            }

            if (hfLoginSS != null)
            {
                loginSS = hfLoginSS.GetAttribute("value");
            }

            //是否是重连
            m_isReconnect = true;
            //默认是不走登录流程
            m_isSSLCallBack = false;

            //登录密码
            if (txtPassWord != null)
            {
                CallBackClass.LoginPassword = txtPassWord.GetAttribute("value").Trim();
            }

            CallBackClass.IsLoginedInvestor = false;

            //登录是否是采用投资者账户的还是DTS账户的
            if (txtPassWord != null)
            {
                // Investor account types, or an earlier "1", make this an investor login; e.g.
                // type S gives LoginRequestType "1" and IsLoginedInvestor true, while type "0"
                // with an earlier "0" gives "0".
                if (lastAccountType.ToUpper() == "S" || lastAccountType.ToUpper() == "F" || lastAccountType.ToUpper() == "M"
                    || CommonClass.LoginRequestType == "1")
                {
                    CommonClass.LoginRequestType = "1";
                    CallBackClass.IsLoginedInvestor = true;
                    m_isSSLCallBack = false;
                }
                else
                {
                    CommonClass.LoginRequestType = "0";
                    //判断如果是"非投资者账户"那么走下面的流程，登录流程一致。
                }
            }
            else
            {
                CommonClass.LoginRequestType = "0";
            }

            m_CheckedAccountflag = false;

            // Kept for ValidateUser_NotUseLB, which compares its encrypted form with
            // UserTable.Password.
            m_password = txtPassWord.GetAttribute("value");

            // The connecting text appears only when at least one of the three connections is down.
            if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS || !CallBackClass.IsConnectSSL)
            {
                toolStripStatusLabelMsg.Text = "正在连接服务器...";
            }

            //设置光标
            SetStateBarCursorActive(true);

            //设置控件不可用
            SetButtonEnable(false);

            // A radio choice made after the last dropdown choice overrides the type set above: the
            // DTS radio gives "0"; the account-code radio gives "1" and, outside the direct-check
            // mode, takes the typed name as the login investor id.
            if ((rbDTS != null && (txtUserName != null && rbDTS.GetAttribute("checked").ToUpper() == "TRUE") && !m_IsComboboxType))
            {
                //交易员模式登录
                CommonClass.LoginRequestType = "0";
            }

            if ((rbAccountCode != null && (txtUserName != null && rbAccountCode.GetAttribute("checked").ToUpper() == "TRUE"))
                && !m_IsComboboxType)
            {
                //现金账户模式登录
                CommonClass.LoginRequestType = "1";
                if (!m_isBRIVIFENCheckAccount)
                {
                    CallBackClass.LoginInvestorID = txtUserName.GetAttribute("value");
                }
            }

            // Records the host this login is made against for later use by other parts of the
            // client.
            CallBackClass.LoginServerName = CallBackClass.HostName;

            // m_isReconnect was just set, so this branch depends only on IsConnectState; with the
            // connection down, Connect runs on the UI thread to start over.
            if (CallBackClass.IsConnectState && m_isReconnect)//手动点击登录按钮，需要重新连接登录服务器
            {
                if (m_isBRIVIFENCheckAccount)
                {
                    #region 资金账号直接登录的检验方式
                    //检查登录服务是否打开
                    int iret = CheckLoginSSStatus();
                    // CheckLoginSSStatus blocks this UI-thread handler for up to about 30 s. A
                    // result of 0 means no answer and 2 an internal error; both re-enable the
                    // inputs, stop the spinner and end the attempt.
                    if (iret == 0)
                    {
                        SetButtonEnable(true);
                        SetStateBarCursorActive(false);
                        MessageBox.Show("无法连接登录服务器!", CommonClass.DtsMsgTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else if (iret == 2)
                    {
                        //内部错误
                        SetButtonEnable(true);
                        SetStateBarCursorActive(false);
                        MessageBox.Show("登录服务器未启动!", CommonClass.DtsMsgTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // The id comes from the page: a hidden field value "1" picks the text box, any
                    // other value the list. Without the hidden field, a list styled display:none
                    // means the typed text is used; otherwise the list value is taken.
                    HtmlElement txtreq = htmlDoc.All["hidentext"];
                    string userName = "";

                    if (txtreq != null)
                    {
                        var value11 = txtreq.GetAttribute("value");
                        if (value11 == "1")
                        {
                            userName = txtUserName.GetAttribute("value");
                        }
                        else
                        {
                            userName = cobInvestorIDList.GetAttribute("value");
                        }

                    }
                    else
                    {
                        string controlDisplayTxt = GetControlDISPLAY(cobInvestorIDList.Style ?? "");
                        if (controlDisplayTxt == "NONE")
                        {
                            if (txtUserName != null)
                            {
                                userName = txtUserName.GetAttribute("value");
                                // Typed ids longer than 16 characters are rejected before any
                                // check; e.g. a 17-character id re-enables the inputs and shows
                                // the length message.
                                if (userName.Length > 16)
                                {
                                    SetButtonEnable(true);
                                    SetStateBarCursorActive(false);
                                    MessageBox.Show("资金帐户号长度不能超过16位!", CommonClass.DtsMsgTitle,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                                m_brivifenLoginInvestorIDIsNew = true;
                            }
                        }
                        else if (userName == "" && cobInvestorIDList != null)
                        {
                            userName = cobInvestorIDList.GetAttribute("value");
                            m_brivifenLoginInvestorIDIsNew = false;
                        }
                    }

                    string password = txtPassWord.GetAttribute("value");

                    // The control bar validates id and password together with the caller's
                    // InvestorType and CounterPartyCode. Only a true result records the id and
                    // ends the dialog with OK; a false result just re-enables the inputs.
                    bool isCheckUserNamePassword = m_ControlBarForm.CheckInvestorID(userName, password, m_investorType, m_counterPartyCode);

                    SetButtonEnable(true);

                    if (isCheckUserNamePassword)
                    {
                        CallBackClass.LoginInvestorID = userName;
                        this.DialogResult = DialogResult.OK;
                    }
                    #endregion
                }
                else
                {
                    // IsuserLB 1 sends the request through the login service; any other value
                    // validates locally against the database tables and re-enables the inputs
                    // afterwards.
                    if (CallBackClass.IsuserLB == 1)//用用户均衡
                    {
                        if (CommonClass.LoginRequestType == "1")
                        {
                            CallBackClass.LoginInvestorID = txtUserName.GetAttribute("value");
                        }

                        SendLoginMessage();
                    }
                    else//不使用用户均衡
                    {
                        ValidateUser_NotUseLB();
                        SetButtonEnable(true);
                    }
                }
            }
            else//正常的方式重新连接服务
            {
                // Runs Connect on the UI thread; the login itself waits for a later click once the
                // connection messages have enabled the page again.
                Connect();
            }
        }

        /// <summary>
        /// Splits an inline style on ';' and ':' and returns the upper-cased word after the first
        /// display key, or empty when there is none; e.g. "display: none; width:10px" gives parts
        /// display, none, width, 10px and returns NONE.
        /// </summary>
        private string GetControlDISPLAY(string controlStyle)
        {
            string[] aryStyles = controlStyle.Split(new char[] { ';', ':' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < aryStyles.Length; i++)
            {
                if (aryStyles[i].ToUpper().Trim() == "DISPLAY" && i + 1 < aryStyles.Length)
                {
                    return aryStyles[i + 1].Trim().ToUpper();
                }
            }
            return "";
        }
        /// <summary>
        /// Seeds a fresh SSInfo under the login service's portfolio, strategy and version key,
        /// sends a Query, then polls every 100 ms: status 1 returns 1, status 2 returns 2, and
        /// after 300 polls (about 30 s) it returns 0. The query is resent every 10 polls, about
        /// once a second.
        /// </summary>
        private int CheckLoginSSStatus()
        {
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = CallBackClass.Loginss_PortfolioID;
            psv.strategyID = CallBackClass.Loginss_StrategyID;
            psv.versionID = CallBackClass.Loginss_VersionID;
            lock (CallBackClass.SsStatusDic)
            {
                //初始化策略执行状态为No diff。
                SSInfo loginss = new SSInfo();
                // Replacing the entry discards any status left from an earlier query before the
                // new Query is sent; the shared dictionary is locked on every access.
                CallBackClass.SsStatusDic[psv] = loginss;

                CallBackClass.ControlSS(SSEnum.Query, CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
            }

            int loopcount = 0;
            do
            {
                Thread.Sleep(100);
                lock (CallBackClass.SsStatusDic)
                {
                    if (CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        if (CallBackClass.SsStatusDic[psv].SsStatus == 1) return 1;
                        if (CallBackClass.SsStatusDic[psv].SsStatus == 2) return 2;//内部错误
                    }
                }
                loopcount++;
                if (loopcount % 10 == 0)
                {
                    CallBackClass.ControlSS(SSEnum.Query, CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
                }
            } while (loopcount < 300); //30秒没反应

            return 0;
        }

        /// <summary>
        /// Ends the dialog with OK after SaveLoginInfo; when shown modally, setting DialogResult
        /// closes it.
        /// </summary>
        private void LoginSucceed()
        {
            SaveLoginInfo();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 登录按钮事件，使用服务器均衡负载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, HtmlElementEventArgs e)
        {
            if (txtValidationCode == null)
            {
                txtValidationCode = htmlDoc.All["txtValidationCode"];
            }

            if ((btnLogin != null && !btnLogin.Enabled)
                ||
                (txtUserName != null && string.IsNullOrEmpty(txtUserName.GetAttribute("value")) 
                || (txtPassWord != null && string.IsNullOrEmpty(txtPassWord.GetAttribute("value")))
                || (txtValidationCode != null && string.IsNullOrEmpty(txtValidationCode.GetAttribute("value")))))
            {
                return;
            }

            if (hCheckLoginInvestor != null)
            {
                hCheckLoginInvestor = htmlDoc.All["cbCheckLoginInvestor"];
            }

            CallBackClass.HasCheckLoginInvestor = false;
            if (hCheckLoginInvestor != null)
            {
                CallBackClass.HasCheckLoginInvestor = true;
                CallBackClass.IsLoginOtherInvestor = hCheckLoginInvestor.GetAttribute("checked").ToLower() == "true" ? true : false;

            }

            if (!CallBackClass.IsLoginOtherInvestor && !m_isBRIVIFENCheckAccount)
            {
                //提示确认是否登录其他资金账户
                ConfirmInvestorTipDialog dlg = new ConfirmInvestorTipDialog();
                dlg.TopMost = true;
                dlg.ShowDialog(this);
            }

            if (keyboardDialog != null)
            {
                keyboardDialog.Close();
            }

            //用户登录成功后,记住本次输入的内容
            if (txtUserName != null)
            {
                lastUserName = txtUserName.GetAttribute("value");
            }

            if (txtRemoteHost != null)
            {
                lastConnection = CallBackClass.HostIpList + "|" + CallBackClass.SCSGUIEDIT_CALP_SUBJECT + "|" + CallBackClass.SCSMONITOR_CALP_SUBJECT + "|" + CallBackClass.SCSSSL_CALP_SUBJECT;
            }

            if (sAccountType != null)
            {
                lastAccountType = sAccountType.GetAttribute("value");
            }

            if (cbIsGetLocalData != null)
            {
                IsGetLocalData = bool.Parse(cbIsGetLocalData.GetAttribute("checked"));
            }

            if (hfLoginSS != null)
            {
                loginSS = hfLoginSS.GetAttribute("value");
            }

            //是否是重连

            m_isReconnect = true;

            //默认是不走登录流程
            m_isSSLCallBack = false;
            //登录密码
            if (txtPassWord != null)
            {
                CallBackClass.LoginPassword = txtPassWord.GetAttribute("value").Trim();
            }

            //登录是否是采用投资者账户的还是DTS账户的
            if (txtPassWord != null)
            {
                if (lastAccountType.ToUpper() == "S" || lastAccountType.ToUpper() == "F" || lastAccountType.ToUpper() == "M"
                    || CommonClass.LoginRequestType == "1")
                {
                    CommonClass.LoginRequestType = "1";
                    CallBackClass.IsLoginedInvestor = true;
                    m_isSSLCallBack = false;
                }
                else
                {
                    CommonClass.LoginRequestType = "0";
                    //判断如果是"非投资者账户"那么走下面的流程，登录流程一致。
                }
            }
            else
            {
                CommonClass.LoginRequestType = "0";
            }
        }


        /// <summary>
        /// 虚拟键盘按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgKeyboard_Click(object sender, HtmlElementEventArgs e)
        {
            // Toggles the virtual keyboard: with one open, a click closes it; otherwise a new one
            // is created, given this form's handle so its keys arrive as WM_SENDVIRTUALKEY in
            // WndProc, and shown as an owned window. A closed modeless form is disposed, so the
            // next click recreates it.
            if (keyboardDialog == null || keyboardDialog.IsDisposed)
            {
                keyboardDialog = new VirtualKeyBoardDialog();
            }
            else
            {
                keyboardDialog.Close();
                return;
            }
            keyboardDialog.KeyBoardMainFormHander = Handle;
            keyboardDialog.paratForm = this;
            keyboardDialog.Show(this);
        }

        /// <summary>
        /// 网络拓扑检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestServer_Click(object sender, HtmlElementEventArgs e)
        {
            // Opens the network check dialog modally; the login page is blocked until it closes.
            IpConnect IpCheckDlg = new IpConnect();
            IpCheckDlg.ShowDialog();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, HtmlElementEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoginDialog_Web_Load(object sender, EventArgs e) {

            log.Info("form load");

            // Resets shared flags for this session; IsAdminVersion becomes true only for the CJ
            // version, not for CJ_New.
            CallBackClass.CheckUserIsExist = "0";

            CallBackClass.IsAdminVersion = false;

            if (CommonClass.CurrentVersion == QuaveTro.CJ || CommonClass.CurrentVersion == QuaveTro.CJ_New) {
                if (CommonClass.CurrentVersion == QuaveTro.CJ) {
                    CallBackClass.IsAdminVersion = true;

                }
            }
            // Fetches the investor configuration on a background thread; SendLoginMessage fetches
            // it synchronously when this has not started yet.
            new Thread(GetInvestorIDConfig) { IsBackground = true }.Start();
            // Token checking applies only when USB certification is configured and the client is
            // outside the server's network; then FindET99Token keeps searching on a background
            // thread.
            m_isInOneNet = G49_50RoutesTools.IsClientAndServerIsInOneNet();

            if (CallBackClass.USBKeyCertify && !m_isInOneNet)
            {
                log.Info("外网环境需要U盾认证");
                new Thread(FindET99Token) { IsBackground = true }.Start();
            }
            // Reads lock-screen time, intervals and flags from the client config before any
            // connection starts, so Connect and GetReConnectSCS see the configured
            // RECONNECT_INTERVAL.
            LoadClientConfig();

            this.Text = CommonClass.LoginTitle;

            // Without a client session the form stores its handle in WindowFormHandle and
            // MainFormHanlde, then starts Connect on a new foreground thread; with a session the
            // page is enabled directly.
            if (CallBackClass.ClientSession == IntPtr.Zero)
            {
                lastConnection = CallBackClass.HostIpList + "|" + CallBackClass.SCSGUIEDIT_CALP_SUBJECT + "|"
                    + CallBackClass.SCSMONITOR_CALP_SUBJECT + "|" + CallBackClass.SCSSSL_CALP_SUBJECT;
                SetLabelText("正在连接服务器...");
                SetStateBarCursorActive(true);
                CallBackClass.WindowFormHandle = this.Handle;
                CallBackClass.MainFormHanlde = this.Handle;
                //连接服务器
                Thread connectThread = new Thread(Connect);
                connectThread.Start();
            }
            else
            {
                SetLoginWebEnableTrue();
            }
            webBrowserCtl.AllowWebBrowserDrop = false;
            webBrowserCtl.IsWebBrowserContextMenuEnabled = false;
            webBrowserCtl.WebBrowserShortcutsEnabled = false;
            // Exposes this form to page script, which relies on the ComVisible attribute on the
            // class.
            webBrowserCtl.ObjectForScripting = this;
            //为状态信息移动窗体赋值
            toolStripStatusLabelVersion.MouseDown += new MouseEventHandler(statusStrip1_MouseDown);
            toolStripStatusLabelMsg.MouseDown += new MouseEventHandler(statusStrip1_MouseDown);
            toolStripStatusLabelempty.MouseDown += new MouseEventHandler(statusStrip1_MouseDown);

        }

        /// <summary>
        /// Closes the dialog when the progress form closes while any of the three connections is
        /// still down.
        /// </summary>
        private void progressForm_FormClosed(object sender, EventArgs e)
        {
            if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS || !CallBackClass.IsConnectSSL)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 设置页面数据
        /// </summary>
        private void SetVersionInfo() {
            // Labels the DTS radio by version; a page without that radio is left unchanged.
            if (rbDTS == null) {
                return;
            }
            switch (CommonClass.CurrentVersion)
            {
                // DPT and DPT_New share the DPT label; every other version gets the DTS label.
                case QuaveTro.DPT:
                //临时的不区分DPT_New
                case QuaveTro.DPT_New:
                    rbDTS.SetAttribute("value", "DPT帐户登录");
                    break;
                default:
                    rbDTS.SetAttribute("value", "DTS帐户登录");
                    break;
            }
        }

        private void LoadLoginInfo()
        {
        }

        private void SaveLoginInfo()
        {
        }

        /// <summary>
        /// 处理发送消息给虚拟键盘
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Only WM_SENDVIRTUALKEY is intercepted; every message, that one included, still goes
            // on to base.WndProc.
            int i = m.Msg;
            switch (i)
            {
                case WM_SENDVIRTUALKEY:
                    {
                        SendVirtualKey(m);
                    }
                    break;
            }
            base.WndProc(ref m);

        }

        /// <summary>
        /// 虚拟键盘
        /// </summary>
        /// <param name="m"></param>
        private void SendVirtualKey(Message m)
        {
            // Reads the COPYDATASTRUCT pointed to by LParam; cbData counts bytes of UTF-16 text,
            // so e.g. 4 bytes yield 2 characters, and an empty payload sends nothing. The password
            // field is focused first so SendKeys types into it; exceptions are logged, not thrown.
            string sKey = string.Empty;

            try
            {
                LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT mystr = new LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT();
                //从m.LParam获取并转型为结构体类型的数据。
                mystr = (LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT)m.GetLParam(mystr.GetType());
                if (mystr.cbData > 0)
                {
                    //消息内容的字节数的一半是实际的字符数 
                    int n = mystr.cbData / 2;
                    //获取消息内容。 
                    sKey = System.Runtime.InteropServices.Marshal.PtrToStringUni(mystr.lpData).Substring(0, n);
                }

                if (txtPassWord != null)
                {
                    txtPassWord.Focus();
                }

                System.Console.WriteLine("Login dialog send key = {0}", sKey);
                //用SendKeys输出按键信息
                System.Windows.Forms.SendKeys.Send(sKey);
            }
            catch (Exception exp)
            {
                SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, exp);
            }
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        private void Connect()
        {
            // Any earlier reconnect loop is stopped by flag, Abort and Join, so only one runs;
            // errors while stopping it are only logged.
            try
            {
                //测试服务器的过程重新连接服务器将会有异常
                if (m_subThreadReConnectSCS != null)
                {
                    m_IsStopReconectSCS = true;
                    try
                    {
                        m_subThreadReConnectSCS.Abort();
                        m_subThreadReConnectSCS.Join();
                        m_subThreadReConnectSCS = null;
                    }
                    catch (Exception exp)
                    {
                        log.Info(exp);
                    }
                }
                // Clears the SCS session and the shared connection flags, so every check after
                // this sees a fresh start.
                VELRITOR.Common.ConnectLoginTools.GetInstance().ClearSCSSession();
                loadEventTypeFromDBSuccess = false;
                CallBackClass.IsConnectState = false;
                CallBackClass.IsConnectSCS = false;
                m_IsStopReconectSCS = false;

                // Registers the modify and query callbacks with the native library before any
                // connection is attempted.
                SystemFile.MethodFormCppDll.initializeDBLibReplay(CallBackClass.ModifDataCallBackMethod,
                                                                  CallBackClass.QueryDataCallBack);

                // lastConnection must have exactly four '|'-separated parts; otherwise a
                // configuration message is shown and nothing connects.
                string[] arrConnection = lastConnection.Split('|');

                // Any positive IsuserLB, including 2, connects through ConnectLoginTools and
                // starts GetReConnectSCS to retry, while hLogin_Click sends login requests only
                // for 1.
                if (CallBackClass.IsuserLB > 0)
                {
                    if (arrConnection.Length != 4)
                    {
                        MessageBox.Show(this, "服务器REMOTE_HOST配置不正确，请联系管理员",
                        CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    CallBackClass.SCSGUIEDIT_CALP_SUBJECT = arrConnection[1];
                    CallBackClass.SCSMONITOR_CALP_SUBJECT = arrConnection[2];
                    CallBackClass.SCSSSL_CALP_SUBJECT = arrConnection[3];

                    VELRITOR.Common.ConnectLoginTools.GetInstance().InitialCBIPPortList();
                    VELRITOR.Common.ConnectLoginTools.GetInstance().ConnectDTSServer();

                    if (m_subThreadReConnectSCS == null)
                    {
                        m_subThreadReConnectSCS = new Thread(GetReConnectSCS);
                        m_subThreadReConnectSCS.IsBackground = true;
                        m_subThreadReConnectSCS.Start();
                    }
                }
                else
                {
                    //不使用服务器均衡算法
                    if (arrConnection.Length != 4)
                    {
                        MessageBox.Show(this, "服务器REMOTE_HOST配置不正确，请联系管理员",
                             CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Direct mode takes the first part as host:port; e.g. "srv:9000" gives host
                    // srv and port 9000. A part without exactly one ':' is rejected, and a
                    // non-numeric port throws into the catch below, which reports failure and
                    // closes the form.
                    string tempIP = arrConnection[0];
                    string[] tempIPPort = tempIP.Split(':');
                    if (tempIPPort.Length != 2)
                    {
                        MessageBox.Show(this, "服务器REMOTE_HOST配置不正确，请联系管理员",
                             CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    string hostip = tempIPPort[0].ToString();


                    string tmpPort = tempIPPort[1].ToString();
                    int hostPort = Convert.ToInt32(tmpPort);

                    CallBackClass.SCSGUIEDIT_CALP_SUBJECT = arrConnection[1];
                    CallBackClass.SCSMONITOR_CALP_SUBJECT = arrConnection[2];
                    CallBackClass.SCSSSL_CALP_SUBJECT = arrConnection[3];
                    CallBackClass.HostIp = hostip;
                    CallBackClass.HostPort = hostPort;

                    // The subjects are handed to the native side before controlGUISCS is called
                    // with 1, the host and the port.
                    SystemFile.MethodFormCppDll.changeSubjects(CallBackClass.SCSGUIEDIT_CALP_SUBJECT, CallBackClass.SCSMONITOR_CALP_SUBJECT, CallBackClass.SCSSSL_CALP_SUBJECT);
                    SystemFile.MethodFormCppDll.controlGUISCS(1, hostip, hostPort);
                }
            }
            catch (Exception exp)
            {
                SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, exp);
                MessageBox.Show(this, "连接服务器失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }


        }

        /// <summary>
        /// 获取重新连接CSC相关
        /// </summary>
        private void GetReConnectSCS()
        {
            // Every RECONNECT_INTERVAL ms it retries ConnectDTSServer while the connection or SCS
            // flag is down; once both are up it logs, enables the page and ends. It also ends when
            // m_IsStopReconectSCS is set after a sleep.
            int iThreadCount = 0;
            //如果没有连接成功，死循环一直连接              
            while (!m_IsStopReconectSCS)
            {
                // 重连的时间间隔
                Thread.Sleep(CallBackClass.RECONNECT_INTERVAL);
                if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS)
                {
                    VELRITOR.Common.ConnectLoginTools.GetInstance().ConnectDTSServer();
                }
                else
                {
                    log.DebugFormat("连接成功!{0} CPS :{1} SCS :{2} SSL :{3} IP: {4} Port:{5} SSLPort:{6}",
                                  iThreadCount, CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL,
                                  CallBackClass.HostIp, CallBackClass.HostPort, CallBackClass.SSLPort);
                    //登录界面Button设置为可用状态
                    SetLoginWebEnableTrue();
                    return;
                }
            }
        }

        delegate void ValidateUserHandler(SSMessageContainer ssMsgContainer);
        /// <summary>
        /// 设置Login窗体页面控件可用
        /// </summary>
        private void SetLoginWebEnableTrue()
        {
            // The body runs at most once and only after the connection and SCS flags are both up;
            // an earlier caller (DefWndProc, Load or the reconnect loop) just returns and leaves
            // it to the next.
            if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && !m_SetLoginWebEnableTrueHasRun)
            {

                try
                {
                    // The account query also needs the SSL session; when it returns no rows, the
                    // account-code radio and type dropdown are disabled on the UI thread and
                    // m_HasInvestorID is cleared.
                    if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                    {

                        var clientTableAccess = new ClientTableAccess();
                        var query1 = string.Format("SELECT DISTINCT ClientTable.ClientID,ClientName,InvestorID,ClientTable.Password,HedgeFlag,Currency,ClientTable.DeleteFlag,ClientTable.ReserveString, DefaultUserID,ClientTable.LocationID from ClientTable INNER JOIN AccountTable a ON ClientTable.ClientID = a.ClientID INNER JOIN BAMapTable ba ON ba.KeyValue1 = a.AccountCode INNER JOIN UserBAMapTable ub ON ub.BAMapID = ba.BAMapID INNER JOIN UserTable u ON u.UserID = ub.UserID WHERE u.UserID = '{0}' AND ba.KeyID1 = '5' ", SqlText(CallBackClass.OwnerID));

                        var dttmp = clientTableAccess.GetClentTableInfo(CallBackClass.ClientSession, query1, "_ClientTable_new");

                        // The query runs on the calling thread; only the element changes are
                        // posted to the UI thread.
                        BeginInvoke(new EventHandler((e, g) =>
                        {
                            if (dttmp == null || dttmp.Rows.Count == 0)
                            {
                                m_HasInvestorID = false;
                                if (rbAccountCode != null)
                                {
                                    rbAccountCode.Enabled = false;
                                }

                                if (sAccountType != null)
                                {
                                    sAccountType.Enabled = false;
                                }

                            }
                        }));
                    }

                    EventHandler enableButtons = (e, g) => { SetButtonEnable(true); };
                    BeginInvoke(enableButtons);

                    // Set after posting the enable, so a second call cannot post it again.
                    m_SetLoginWebEnableTrueHasRun = true;

                    SetStateBarCursorActive(false);

                    // Focus follows the same rule as DocumentCompleted: name without a known DTS
                    // user, password otherwise.
                    if (m_HasNoDtsUserID && txtUserName != null)
                    {
                        SetUIControlFucus(txtUserName);
                    }
                    else if (txtPassWord != null)
                    {
                        this.Activate();
                        SetUIControlFucus(txtPassWord);
                    }
                }
                catch (Exception exp)
                {
                    log.Error(exp);
                }
            }
        }

        /// <summary>
        /// 收听本地连接MDB的后返回的消息接受事件
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref Message m) {
            // The three custom connection messages are handled here rather than in WndProc; each
            // case ends by passing the message to base.DefWndProc.
            switch (m.Msg) {
                // Step one of the connection sequence: the ClientSession must exist, global
                // variables are fetched, and event types load on a separate thread while this
                // handler waits.
                case MSG_SSL_CONNECTED://LoginSS连接成功
                    {
                        //更改页面的状态
                        if (IsHandleCreated && !IsDisposed)
                        {
                            BeginInvoke(new SetLabelTextHander(SetLabelText), "正在连接SSL端口......");
                        }

                        log.Debug("loadEventTypeFromDB\r\nClientSession=" + CallBackClass.ClientSession.ToString());
                        if (CallBackClass.ClientSession == IntPtr.Zero) {
                            MessageBox.Show(this, "未取到ClientSession", CommonClass.DtsMsgTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        RaltaVo.Common.GlobalVariableHelper.GetGlobalVariableData();

                        Thread loadEventTypeDBThread = new Thread(LoadEventTypeDB);
                        loadEventTypeDBThread.Start();

                        DateTime BeginTime = DateTime.Now;
                        bool loadSucceed = false;

                        // Polls every 100 ms until success, a lost connection, or
                        // GetOverTimeSecond seconds; this loop runs on the UI thread and blocks it
                        // meanwhile. A lost connection shows a box that closes the application.
                        do
                        {
                            //如果不成功，则继续请求							
                            if (loadEventTypeFromDBSuccess)
                            {
                                loadEventTypeDBThread.Abort();
                                loadSucceed = true;
                                break;
                            }
                            if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS)
                            {
                                loadEventTypeDBThread.Abort();
                                CallBackClass.IsConnectState = false;
                                SMGui.DTSMessageBox.Show("服务器连接断开，请重试。", CommonClass.DtsMsgTitle,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error, SMGui.DTSMessageBox.MessageBoxEvent.CloseApplication);
                                return;
                            }
                            Thread.Sleep(100);
                        } while ((DateTime.Now - BeginTime).TotalSeconds < DataAccess.Data.CommonData.GetOverTimeSecond());

                        // On timeout the loader thread is aborted and the connection marked down,
                        // so the next login click reconnects.
                        if (!loadSucceed)
                        {
                            loadEventTypeDBThread.Abort();


                            CallBackClass.IsConnectState = false;

                            MessageBox.Show(this, "服务器超时，请检查网络状况", CommonClass.DtsMsgTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        log.Debug("Connect SCS end! ");
                        // CJ versions log in with type "1" unless the last account type was "0";
                        // other versions follow the DTS radio when present.
                        if (CommonClass.CurrentVersion == QuaveTro.CJ
                        || CommonClass.CurrentVersion == QuaveTro.CJ_New)
                        {
                            CommonClass.LoginRequestType = "1";
                            if (lastAccountType == "0")
                            {
                                CommonClass.LoginRequestType = "0";
                            }
                        }
                        else if (rbDTS != null) {
                            //0 - DTS账号方式
                            //1 - 客户账号方式
                            CommonClass.LoginRequestType = rbDTS.GetAttribute("checked").ToUpper() == "TRUE" ? "0" : "1";
                        }

                        //登陆服务器
                        if (IsHandleCreated && !IsDisposed)
                        {
                            BeginInvoke(new SetLabelTextHander(SetLabelText), "正在登录系统...");
                        }
                    }
                    break;
                // Step two: SSL is up and the page is enabled. If no attempt has taken over,
                // IsuserLB 1 starts QuerySS and other modes call ValidateUser(null); its posted
                // ValidateUser_new does nothing before a click and does not read the container in
                // modes 0 and 2.
                case MSG_SSL_CONNECTED_SUCCESS://SSL连接成功
                    {
                        // Cleared so a later MSG_SSL_CONNECTED waits for a fresh load.
                        loadEventTypeFromDBSuccess = false;

                        //更改页面的状态
                        if (IsHandleCreated && !IsDisposed)
                        {
                            BeginInvoke(new SetLabelTextHander(SetLabelText), "SSL端口连接成功");
                        }
                        log.DebugFormat("SSLSession 连接成功! Session:{0}",CallBackClass.ClientSession);

                        //设置登录页面可用页面可用
                        SetLoginWebEnableTrue();
                        if (CallBackClass.IsuserLB == 1 && !m_isSSLCallBack)//SSL连接登录成功
                        {
                            //在此启动QuerySS
                            QuerySS();
                        }
                        else if (!m_isSSLCallBack)
                        {
                            ValidateUser(null);
                        }
                        log.Debug("ControlLoginSS end! ");
                    }
                    break;
                // Step three: the login service answered; a pending click, marked by
                // m_isReconnect, now sends the login request.
                case MSG_LOGINSS_CONNECTED://LoginSS连接成功
                    {
                        //LoginSS连接成功
                        m_LoginSSIsCallBack = true;

                        if (m_isReconnect)
                        {
                            //手动点击登录事件,发送登录请求到服务器                    
                            SendLoginMessage();
                            log.Debug("SendLoginSSMsg end! ");
                        }
                    }
                    break;

                default:
                    break;
            }

            base.DefWndProc(ref m);
        }

        private void LoadEventTypeDB() {

            // Only a return value of 1 from the native call counts as success; any other value
            // leaves the flag false.
            var state = SystemFile.MethodFormCppDll.loadEventTypeFromDB(CallBackClass.ClientSession);

            if (state == 1)
            {
                loadEventTypeFromDBSuccess = true;
            }
            else
            {
                loadEventTypeFromDBSuccess = false;
            }
        }


        //显示状态信息
        private void SetLabelText(string text)
        {
            // Must run on the UI thread; callers off it reach it through BeginInvoke with
            // SetLabelTextHander.
            log.Info(text);
            toolStripStatusLabelMsg.Text = text;
        }

        private void LoadClientConfig()
        {
            // callBackSendCount is reused as the parse target for each interval setting; a value
            // that fails to parse leaves the matching CallBackClass field unchanged.
            int callBackSendCount = 1;

            System.Xml.XmlDocument xmlDoc = DataAccess.XmlData.ReadData.GetClientConfigXmlDoc();

            //设置客户端锁屏时间
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes("SOHS/LOCKSCREEN");
            // Lock-screen minutes are clamped to at least 1 and stored in seconds: "5" gives 300,
            // and "0" or unparsable text gives 60.
            if (xmlNodeList != null && xmlNodeList.Count > 0)
            {
                int tmp = 1;
                int.TryParse(xmlNodeList[0].Attributes["minute"].Value.ToString(), out tmp);
                if (tmp < 1) tmp = 1;
                CallBackClass.HideFormTime = tmp * 60;
                CallBackClass.HideFormMaxTime = tmp * 60;
            }

            // Each optional node below takes effect only when present, and only its first match is
            // read.
            XmlNodeList xmlNodeList1 = xmlDoc.SelectNodes("SOHS/ISMANAGERMODE");
            if (xmlNodeList1.Count > 0)
            {
                CallBackClass.ISMANAGERMODE = xmlNodeList1[0].InnerText;
            }

            XmlNodeList xnVersion = xmlDoc.SelectNodes("SOHS/SUBVERIONXMLNODE");
            if (xnVersion.Count > 0)
            {
                // Combines the NODENAME and SUBNODENAME attributes as "a/b".
                CallBackClass.SubverionXMLNode = string.Format("{0}/{1}", xnVersion[0].Attributes["NODENAME"].Value.ToString(),
                    xnVersion[0].Attributes["SUBNODENAME"].Value.ToString());
            }
            XmlNodeList xmlNodeList2 = xmlDoc.SelectNodes("SOHS/ISEDITMODE");
            if (xmlNodeList2.Count > 0)
            {
                // Only the exact text "1" turns edit mode on; anything else leaves the flag as it
                // was.
                if (xmlNodeList2[0].InnerXml == "1")
                {
                    CallBackClass.ISEDITMODE = 1;
                }
            }

            XmlNodeList xmlNodeList3 = xmlDoc.SelectNodes("SOHS/CONTROLSS_INTERVAL");
            if (xmlNodeList3.Count > 0)
            {
                if (int.TryParse(xmlNodeList3[0].InnerXml, out callBackSendCount))
                    CallBackClass.CONTROLSS_INTERVAL = callBackSendCount;
            }

            XmlNodeList xmlNodeList4 = xmlDoc.SelectNodes("SOHS/RECONNECT_INTERVAL");
            if (xmlNodeList4.Count > 0)
            {
                if (int.TryParse(xmlNodeList4[0].InnerXml, out callBackSendCount))
                    CallBackClass.RECONNECT_INTERVAL = callBackSendCount;
            }

            XmlNodeList xmlNodeList5 = xmlDoc.SelectNodes("SOHS/CONTROL_SS_INTERVAL");
            if (xmlNodeList5.Count > 0)
            {
                if (int.TryParse(xmlNodeList5[0].InnerXml, out callBackSendCount))
                    CallBackClass.CONTROL_SS_INTERVAL = callBackSendCount;
            }

            XmlNodeList xmlNodeList6 = xmlDoc.SelectNodes("SOHS/CONTROL_SS_MAX_COUNT");
            if (xmlNodeList6.Count > 0)
            {
                if (int.TryParse(xmlNodeList6[0].InnerXml, out callBackSendCount))
                    CallBackClass.CONTROL_SS_MAX_COUNT = callBackSendCount;
            }



            //版本信息

            XmlNodeList xmlNodeList7 = xmlDoc.SelectNodes("SOHS/Version");
            // Shows the configured version text in the status bar.
            if (xmlNodeList7.Count > 0)
            {
                string result = xmlNodeList7[0].InnerText;
                toolStripStatusLabelVersion.Text = string.Format("版本:{0}", result);
                toolStripStatusLabelVersion.Visible = true;
            }

            //是否使用动态码相关
            XmlNodeList xmlNodeList8 = xmlDoc.SelectNodes("SOHS/AUTHCONFIG/ISUSEDYNAMICCODE");
            if (xmlNodeList8.Count > 0)
            {
                CallBackClass.IsUseDynamicCode = xmlNodeList8[0].InnerXml;
            }
        }

        /// <summary>
        /// 系统自检
        /// </summary>
        private void SubThreadCheckFile() {

            // Without the check-list file, RefreshForm asks whether to continue; otherwise the
            // list is read with its schema and checked on a background thread.
            if (!File.Exists(Application.StartupPath + @"\FileEncrypt.key")) {
                RefreshForm(1, "系统自检清单没找到!");
                return;
            }

            ds_CheckFile.ReadXml(Application.StartupPath + @"\FileEncrypt.key",
                 XmlReadMode.ReadSchema);
            Thread subThreadFormlaod = new Thread(CheckFile);
            subThreadFormlaod.IsBackground = true;
            subThreadFormlaod.Start();

        }

       private void CheckFile() {
            string encryptStr = "";
            // For each row, a missing file or an MD5 differing from encryptStr adds a line to
            // sbResult, and a per-file status is posted; the final completion message triggers the
            // summary in RefreshForm.
            foreach (DataRow dr in ds_CheckFile.Tables[0].Rows) {
                if (!File.Exists(Application.StartupPath + @"\" + dr["fileName"].ToString())) {
                    sbResult.AppendFormat("文件名:{0} 文件丢失! \r\n", dr["fileName"].ToString());
                    if (IsHandleCreated && !IsDisposed)
                    {
                        BeginInvoke(new RefreshFormHander(RefreshForm), 1, string.Format("文件:{0} 丢失!", dr["fileName"].ToString()));
                    }
                   
                    continue;
                }
                encryptStr = GetFileMD5(Application.StartupPath + @"\" + dr["fileName"].ToString());

                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(new RefreshFormHander(RefreshForm), 1, string.Format("文件:{0} {1}", dr["fileName"].ToString(), (encryptStr == dr["encryptStr"].ToString() ? "文件自检通过" : "文件自检不通过")));
                }
               

                if (encryptStr != dr["encryptStr"].ToString()) {
                    sbResult.AppendFormat("文件名:{0} 文件已被修改! \r\n", dr["fileName"].ToString());
                }
            }

            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new RefreshFormHander(RefreshForm), 1, "系统自检完成!");
            }   
        }
        delegate void RefreshFormHander(int isScamProcess, string message);
        /// <summary>
        /// Only two exact messages do more than log: the missing-list message asks whether to log
        /// in, and the completion message shows sbResult when it has entries. Cancel in either box
        /// ends the login with DialogResult.Cancel; per-file messages are only logged.
        /// </summary>
        private void RefreshForm(int isScamProcess, string message) {
            log.Debug(message);
            if (message == "系统自检清单没找到!") {
                BeginInvoke((EventHandler)((e, g) =>
                    {
                        DialogResult dr = MessageBox.Show(this, string.Format("系统自检清单没找到，您要登录系统吗？",
                                    sbResult.ToString()), CommonClass.DtsMsgTitle, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk);
                        if (dr == DialogResult.Cancel) {
                            this.DialogResult = DialogResult.Cancel;                            
                        }
                    }));
              
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(new SetLabelTextHander(SetLabelText), "系统自检清单没找到");
                }
                return;
            } else if (message == "系统自检完成!") {
                if (sbResult.Length > 0) {
                    BeginInvoke((EventHandler)((e, g) =>
                    {

                       DialogResult dr = MessageBox.Show(string.Format("文件自检结果: \r\n{0}您要登录系统吗?",
                                    sbResult.ToString()), CommonClass.DtsMsgTitle, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk);
                       if (dr == DialogResult.Cancel)
                       {
                           this.DialogResult = DialogResult.Cancel; 
                       }
                    }));

                }

                if (IsHandleCreated)
                {
                    if (CommonClass.CurrentVersion != QuaveTro.FENZHONG)
                    {
                        if (IsHandleCreated && !IsDisposed)
                        {
                            BeginInvoke(new SetLabelTextHander(SetLabelText), "系统自检完成");
                        }
                    
                        
                    }
                    else
                    {
                        if (IsHandleCreated && !IsDisposed)
                        {
                            BeginInvoke(new SetLabelTextHander(SetLabelText), "系统自检完成");
                        }
                        if (IsHandleCreated && !IsDisposed)
                        {
                            BeginInvoke(new RefreshFormHander(RefreshForm), 1, "Example Corp");
                        }
                        
                    }
                }
            }
        }


        /// <summary>
        /// 获取文件的MD5
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string GetFileMD5(string filename)
        {
            // Returns the file's MD5 as 32 upper-case hex digits without dashes; errors are logged
            // and rethrown to the caller.
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();

                byte[] retVal = md5.ComputeHash(fs);

                fs.Close();

                return System.BitConverter.ToString(retVal).Replace("-", "");
            }
            catch (Exception ex)
            {
                SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                throw ex;
            }
        }


        /// <summary>
        /// Applies a 36-spoke style to the spinner and hides its tool-strip item.
        /// </summary>
        private void SetStateBarCursorStyle()
        {
            loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 36;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 2;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 8;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 9;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 30;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.BackColor = Color.Transparent;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = Color.FromArgb(0, 100, 0);
            loadingCircleToolStripMenuItem1.Visible = false;
        }

        /// <summary>
        /// True shows and animates the spinner, false hides and stops it; it touches controls, so
        /// it belongs on the UI thread.
        /// </summary>
        private void SetStateBarCursorActive(bool isActive)
        {
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Visible = isActive;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = isActive;
        }

        /// <summary>
        /// 监听键盘的enter和esc键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoginDialog_Web_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    {
                        if (btnLogin != null)
                        {
                            return;
                        }
                    }
                    break;
                case Keys.Escape:
                    {
                        // Escape closes the dialog.
                        this.Close();
                    }
                    break;
            }
        }

        #region 登录处理

        /// <summary>
        /// Checks the typed investor id before a login. All three connections must be up; an owner
        /// without a DTS id must resolve the account's DTS user; the id must belong to the owner
        /// and, for dropdown logins, match the chosen type. Each failure shows a message and
        /// returns false.
        /// </summary>
        private bool CheckAccountInfo()
        {
            if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS || !CallBackClass.IsConnectSSL)
            {
                log.Info("连接服务器失败！");
                MessageBox.Show(this, "连接服务器失败！", CommonClass.DtsMsgTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (lastUserName == "" && m_inputInvestorID != "")
            {
                lastUserName = m_inputInvestorID;
            }

            var clientTableAccess = new ClientTableAccess();

            // With no known DTS user and an investor request, one matching account sets
            // LoginUserID from its DefaultUserID; several let the user pick in
            // LoginDTSUserIDDialog, and cancelling stops the login.
            if (m_HasNoDtsUserID && CommonClass.LoginRequestType == "1")//有帐户的客户选择了客户登录
            {
                string sql1 = string.Format("Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag,c.ReserveString,c.DefaultUserID,c.LocationID from ClientTable c " +
                " inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where c.InvestorID='{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')",
                     SqlText(lastUserName));
                DataTable cdt = clientTableAccess.GetClentTableInfo(CallBackClass.ClientSession, sql1, "_ClientTable_new");
                if (cdt != null && cdt.Rows.Count > 0)
                {
                    if (cdt.Rows.Count == 1)
                    {
                        CallBackClass.LoginUserID = cdt.Rows[0]["DefaultUserID"] == null ? "" : cdt.Rows[0]["DefaultUserID"].ToString().Trim();
                        log.InfoFormat("用户选择了DTS帐号：{0}，资金账号:'{1}'", CallBackClass.LoginUserID, lastUserName);
                    }
                    else
                    {
                        var frmTmp = new LoginDTSUserIDDialog(cdt, "DefaultUserID");
                        frmTmp.StartPosition = FormStartPosition.CenterParent;
                        var drTmp = frmTmp.ShowDialog();
                        if (drTmp == DialogResult.OK && !string.IsNullOrEmpty(frmTmp.DTSUserID))
                        {
                            CallBackClass.LoginUserID = frmTmp.DTSUserID;
                            log.InfoFormat("用户选择了DTS帐号：{0}，资金账号:'{1}'", CallBackClass.LoginUserID, lastUserName);
                        }
                        else
                        {
                            log.Info("用户未选择DTS帐号！");
                            return false;
                        }
                    }
                }
                else
                {
                    log.InfoFormat("资金账号'{0}'不存在！", lastUserName);
                    MessageBox.Show(this, string.Format("资金账号'{0}'不存在！", lastUserName), CommonClass.DtsMsgTitle,
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // Second lookup restricted to the owner's accounts and this investor id.
            string query = string.Format("SELECT DISTINCT ClientTable.ClientID,ClientName,InvestorID,ClientTable.Password,HedgeFlag,Currency,ClientTable.DeleteFlag,ClientTable.ReserveString, DefaultUserID,ClientTable.LocationID from ClientTable INNER JOIN AccountTable a ON ClientTable.ClientID = a.ClientID INNER JOIN BAMapTable ba ON ba.KeyValue1 = a.AccountCode INNER JOIN UserBAMapTable ub ON ub.BAMapID = ba.BAMapID INNER JOIN UserTable u ON u.UserID = ub.UserID WHERE u.UserID = '{0}' AND ba.KeyID1 = '5' ", SqlText(CallBackClass.OwnerID));
            query = string.Format("{0} and InvestorID= '{1}'", query, SqlText(lastUserName));
            DataTable dt = clientTableAccess.GetClentTableInfo(CallBackClass.ClientSession, query, "_ClientTable_new");
            // Radio layout: the id must exist and its DefaultUserID must equal the owner.
            if (rbAccountCode != null && CommonClass.LoginRequestType == "1") {
                if (dt.Rows.Count == 0) {
                    log.InfoFormat("资金账号'{0}'不存在！", lastUserName);
                    MessageBox.Show(this, string.Format("资金账号'{0}'不存在！", lastUserName), CommonClass.DtsMsgTitle,
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                if (dt.Rows[0]["DefaultUserID"].ToString().Trim() != CallBackClass.OwnerID)
                {
                    var str = string.Format("资金账号'{0}'不属于DTS账号'{1}'，请重新输入！", lastUserName, CallBackClass.OwnerID);
                    log.Info(str);
                    MessageBox.Show(this, str, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                return true;
            } else {
                // Dropdown layout: for S, M and F the first row must match both the type and the
                // owner; other types pass without checks.
                var accountType = sAccountType.GetAttribute("Value");
                switch (accountType) {
                    case "S":
                    case "M":
                    case "F":
                        if (dt.Rows.Count == 0) {
                            log.InfoFormat("资金账号'{0}'不存在！", lastUserName);
                            MessageBox.Show(this, string.Format("资金账号'{0}'不存在！", lastUserName), CommonClass.DtsMsgTitle,
                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (dt.Rows[0]["ReserveString"].ToString().Trim() == accountType && dt.Rows[0]["DefaultUserID"].ToString().Trim() == CallBackClass.OwnerID) {
                            return true;
                        } else {
                            if (dt.Rows[0]["DefaultUserID"].ToString().Trim() != CallBackClass.OwnerID)
                            {
                                var str = string.Format("资金账号'{0}'不属于DTS账号'{1}'，请重新输入！", lastUserName, CallBackClass.OwnerID);
                                log.Info(str);
                                MessageBox.Show(this, str, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }

                            // A type mismatch gets its own message; other mismatches get the
                            // generic one.
                            if (dt.Rows[0]["ReserveString"].ToString().Trim() != accountType) {
                                log.InfoFormat("资金账号'{0}'类型不匹配！输入类型'{1}',实际类型'{2}'", lastUserName, CommonClass.LoginRequestType, dt.Rows[0]["ReserveString"].ToString().Trim());
                                MessageBox.Show(this, "资金账号类型不匹配，请重新选择！", CommonClass.DtsMsgTitle,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            } else {
                                MessageBox.Show(this, "输入资金账号不对，请重新输入！", CommonClass.DtsMsgTitle,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            return false;
                        }
                    default:
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查客户端用户是否具有客户端访问权限
        /// </summary>
        private int CheckUserType(string userID) {
            // Returns 1 when no UserTable row matches, 2 when the first row's UserType is not "3",
            // and 0 otherwise.
            string strCondition = "UserID = '" + SqlText(userID) + "'";
            DataTable commondt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, strCondition);
            if (commondt.Rows.Count == 0) {
                return 1;
            }

            if (commondt.Rows[0]["UserType"].ToString() != "3") {
                return 2;
            }

            return 0;
        }

        /// <summary>
        /// 检查USBKey数据
        /// </summary>
        /// <returns></returns>
        private bool CheckUSBKey(string userID, string usbKey)
        {
            // Reads the user id and key stored on the USB key through the native library, then
            // requires the id to equal the owner and the MD5 of the key to equal the trimmed
            // usbKey. Each failure frees the library, posts a message and returns false; success
            // frees it as well.
            try
            {
                SystemFile.MethodFormCppDll.initialize();
                SystemFile.MethodFormCppDll.setPin(CallBackClass.USBkeyPin);

                string _userID = "";
                string _USBKey = "";

                int result = 0;

                //最大长度
                int maxUserIDLen = 0;
                int maxKeyLen = 0;
                int _USBKeyLen = 0;

                maxUserIDLen = SystemFile.MethodFormCppDll.getMaxUserIDLen();
                maxKeyLen = SystemFile.MethodFormCppDll.getMaxKeyLen();

                // The buffers are sized from the maximum lengths the library reports before
                // reading.
                byte[] pid = new byte[maxUserIDLen];
                byte[] key = new byte[maxKeyLen];
                result = SystemFile.MethodFormCppDll.readFinalKey(pid, key, ref _USBKeyLen);

                _userID = SystemFile.MethodFormCppDll.ConverntToUnicodeString(pid);
                _USBKey = SystemFile.MethodFormCppDll.ConverntToUnicodeString(key);


                // A non-zero result from readFinalKey means the read failed.
                if (result != 0)
                {
                    FreeUSBKey();
                    BeginInvoke(new UIThreadShowMessageBoxHandle(UIThreadShowMessageBox), "读取USBkey数据出错!");

                    return false;
                }

                if (_userID != CallBackClass.OwnerID)
                {
                    FreeUSBKey();
                    BeginInvoke(new UIThreadShowMessageBoxHandle(UIThreadShowMessageBox), "USBkey用户同登录用户不匹配!");

                    return false;
                }

                string md5Value = GetMD5Data(_USBKey);
                if (usbKey.Trim() != md5Value)
                {
                    FreeUSBKey();
                    BeginInvoke(new UIThreadShowMessageBoxHandle(UIThreadShowMessageBox), "USBkey密钥不匹配!");

                    return false;
                }
            }
            catch (Exception exp)
            {
                SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, exp);
                BeginInvoke(new UIThreadShowMessageBoxHandle(UIThreadShowMessageBox), "读取USBkey数据出错,请确保USBKey驱动安装正确!");

                return false;
            }

            try
            {
                FreeUSBKey();
            }
            catch (Exception exp)
            {
                SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, exp);
                BeginInvoke(new UIThreadShowMessageBoxHandle(UIThreadShowMessageBox), "读取USBkey数据出错,请确保USBKey驱动安装正确!");

                return false;
            }

            return true;
        }

        //获取转换后的字符
        private string GetMD5Data(string convertString)
        {
            // Hashes the text's bytes in the system default code page and returns upper-case hex
            // without dashes; an empty string returns "error" instead of a hash.
            MD5CryptoServiceProvider tmpMD5CryptoServiceProvider = new MD5CryptoServiceProvider();

            if (convertString == "")
            {
                return "error";
            }

            string md5Value = BitConverter.ToString(tmpMD5CryptoServiceProvider.ComputeHash(Encoding.Default.GetBytes(convertString), 0, convertString.Length));
            md5Value = md5Value.Replace("-", "");
            return md5Value;
        }

        /// <summary>
        /// 登录验证用户
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        public void ValidateUser(SSMessageContainer ssMsgContainer) {
            // Entry point for login replies. It posts ValidateUser_new to the UI thread when a
            // handle exists and removes the reply's request id from the shared EventFieldInfoDic
            // under its lock. The container itself is passed on, so the removal does not affect
            // validation; a null container skips it.
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new ValidateUserHandler(ValidateUser_new), ssMsgContainer);
            }
            //从消息容器中移除获取reqId
            if (ssMsgContainer != null)
            {
                lock (CallBackClass.EventFieldInfoDic)
                {
                    if (CallBackClass.EventFieldInfoDic.ContainsKey(ssMsgContainer.RequestID))
                    {
                        CallBackClass.EventFieldInfoDic.Remove(ssMsgContainer.RequestID);
                    }
                }

            }
        }

        /// <summary>
        /// 添加资金账户检验，独立的方法独立出来，只验证资金账户的合法性，其他的情况走之前的流程
        /// </summary>
        public void ValidateInvestorID(SSMessageContainer ssMsgContainer)
        {
            //如果是资金账户请求走此处
            if (ssMsgContainer.EventID == "InvestorIDCheck")
            {
                // Only logs InvestorIDCheck replies with their investor id and status; login state
                // is not changed here.
                log.InfoFormat("LoginDialog_Web Recevied InvestorIDCheck. RequestID:{0} , Investor:{1}, Status:{2}", ssMsgContainer.RequestID, ssMsgContainer.FieldInfoDic["InvestorID"].FieldValue.ToString().Trim(), ssMsgContainer.FieldInfoDic["Status"].FieldValue.ToString().Trim());
            }
        }
        /// <summary>
        /// 成功登录或者在这个过程出现异常
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        private void ValidateUser_new(SSMessageContainer ssMsgContainer)
        {
            // Ignored until a login has been clicked.
            if (!m_hLoginIsClick)
            {
                return;
            }

            // Marks this attempt as handled so MSG_SSL_CONNECTED_SUCCESS starts no second one.
            m_isSSLCallBack = true;

            if (!IsDisposed && IsHandleCreated)
            {
                if (m_SetButtonEnableHandle == null)
                {
                    m_SetButtonEnableHandle = new SetButtonEnableHandle(SetButtonEnable);
                }
                // The inputs are re-enabled for every reply, successful or not.
                BeginInvoke(m_SetButtonEnableHandle, true);
            }

            // Modes 0 and 2 validate against the database and need a non-empty validation code;
            // the reply container is not read in these modes.
            if (CallBackClass.IsuserLB == 0 || CallBackClass.IsuserLB == 2)
            {
                if (txtValidationCode != null && string.IsNullOrEmpty(txtValidationCode.GetAttribute("value").Trim()))
                {
                    return;
                }


                ValidateUser_NotUseLB();

                return;
            }
            // Every FieldInfoDic lookup below expects its key to be present in the reply.
            CallBackClass.LoginSequence = ssMsgContainer.FieldInfoDic["LoginSequence"].FieldValue.ToString();

            string dtsUserID = ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString();

            CallBackClass.OwnerName = ssMsgContainer.FieldInfoDic["UserName"].FieldValue.ToString();
            CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
            // UserType 4 or 5 marks the owner as a manager.
            CallBackClass.OwnerIsManager = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "4" ||
                                           ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "5"
                                               ? true
                                               : false;
            //判断登录状态表里面用户的状态 				
            int iPasswordState = 0;
            if (int.TryParse(ssMsgContainer.FieldInfoDic["PasswordState"].FieldValue.ToString(), out iPasswordState))
            {                
                CallBackClass.OwnerPasswordState = iPasswordState;                
            }
            //连续5次登录失败将锁定账户
            if (CommonClass.CurrentVersion == QuaveTro.CJ || CommonClass.CurrentVersion == QuaveTro.CJ_New)
            {
                // For CJ versions a non-zero reply status first checks UserStateTable; a missing
                // row or a locked state ends here. CJ_New counts failures per dialog, and the
                // fifth writes PasswordState 2, shows a message and closes the dialog.
                if (ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString() != "0")
                {
                    if (!CheckPAUserIsLocked())
                    {
                        return;
                    }
                    // E.g. four earlier failed replies leave the counter at 4; the next makes it 5
                    // and locks the account.
                    m_loginSSFaild++;
                    if (CommonClass.CurrentVersion == QuaveTro.CJ_New && m_loginSSFaild >= 5)
                    {
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("密码错误达到5次，该账户已锁定！登录号:{0}",dtsUserID), "");

                        //修改账户状态为锁定状态	
                        var stateAccess = new UserStateTableAccess();
                        stateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", SqlText(dtsUserID)), "3");
                        BeginInvoke((EventHandler)((e, g) =>
                                                       {
                                                       SetStateBarCursorActive(false);
                                                       MessageBox.Show(this,"登录失败已达5次，请联系管理员！", CommonClass.DtsMsgTitle,
                                                                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }));
                        btnCancel_Click(null, null);
                        return;
                    }
                }
            }

            int controlCode = 0;
            int.TryParse(ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString(), out controlCode);
            // Reply status 0 is success; 1 unknown user, 2 wrong password, 3 locked, 4 no default
            // user for the account, 5 initial password, 6 soft certificate failed, 7 user number
            // not permitted, 8 server-given reason; any other value gets a generic failure
            // message.
            switch (controlCode)
            {
                case 0:
                    {
                        // Success adopts the reply's user id as the owner.
                        CallBackClass.OwnerID = dtsUserID;
                        if (m_HasNewInvestorIDCheck)
                        {
                            CallBackClass.StrategyStudioUpdateInvestors = true;
                        }
                        //登录成功
                        CallBackClass.SCSIsInit = true;
                 
                        CallBackClass.UsbKeyState = ssMsgContainer.FieldInfoDic["UsbKeyState"].FieldValue.ToString();

                        // UsbKeyState "1" requires CheckUSBKey against the reply's UsbKey; a
                        // failed check stops before the dialog ends.
                        if (CallBackClass.UsbKeyState == "1")
                        {
                            //需要处理USBKey
                            bool isSucc = CheckUSBKey(ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString(),
                                                      ssMsgContainer.FieldInfoDic["UsbKey"].FieldValue.ToString());
                            if (!isSucc)
                            {
                                return;
                            }
                        }

                        // Investor logins record an InvestorInfo under lastUserName in the shared
                        // checked list, then fill its BAMapID and CounterPartyCode from the
                        // owner's BA mapping whose id ends in -999; a failing query is only logged
                        // and leaves them unset.
                        if (CommonClass.LoginRequestType == "1")
                        {
                            //现金账户，因为DTS账户的报单都是经过的SCS，不会有SCS鉴权的
                            InvestorInfo info = new InvestorInfo();
                            info.AccountType = lastAccountType;
                            info.Password = CallBackClass.LoginPassword;
                            info.Status = true;
                            lock (CallBackClass.InvestorsLoginCheckedList)
                            {
                                CallBackClass.InvestorsLoginCheckedList[lastUserName] = info;
                            }

                            //获取当前登录的资金账户的BA相关数据，避免只有缓存最近的使用的资金账户的BA数据，别的资金账户都没有返回而导致持仓界面的下拉框中哪些持仓账户没有插入数据
                            try
                            {
                                var clientTableAccess = new ClientTableAccess();
                                var sqlClientTable1 =
                                string.Format("SELECT DISTINCT ClientTable.ClientID,ClientName,InvestorID,ClientTable.Password,HedgeFlag,Currency,ClientTable.DeleteFlag,ba.BAMapID as ReserveString, DefaultUserID,ClientTable.LocationID from ClientTable INNER JOIN AccountTable a ON ClientTable.ClientID = a.ClientID INNER JOIN BAMapTable ba ON ba.KeyValue1 = a.AccountCode INNER JOIN UserBAMapTable ub ON ub.BAMapID = ba.BAMapID INNER JOIN UserTable u ON u.UserID = ub.UserID WHERE u.UserID = '{0}' AND ba.KeyID1 = '5' and InvestorID = '{1}' and ba.BAMapID like '%-999'",
                                      SqlText(CallBackClass.OwnerID), SqlText(lastUserName));


                                var dt = clientTableAccess.GetClentTableInfo(CallBackClass.ClientSession, sqlClientTable1,
                                                                             "_ClientTable_new");
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    //DTS账户
                                    var tmpBAMapID = dt.Rows[0]["ReserveString"].ToString().Trim();
                                    var tmpCounterPartyCode = dt.Rows[0]["LocationID"].ToString().Trim();
                                    lock (CallBackClass.InvestorsLoginCheckedList)
                                    {
                                        CallBackClass.InvestorsLoginCheckedList[lastUserName].BAMapID = tmpBAMapID;
                                        CallBackClass.InvestorsLoginCheckedList[lastUserName].CounterPartyCode = tmpCounterPartyCode;
                                    }
                                }
                            }
                            catch(Exception exp)
                            {
                                log.Debug(exp);
                            }
                        }

                        m_loginState = ssMsgContainer.FieldInfoDic["LoginState"].FieldValue.ToString();

                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                            string.Format("登录系统成功！登录号：{0}", CallBackClass.OwnerID), "");
                        // Tells the control bar to send its kick-out event before the dialog ends
                        // with OK.
                        m_ControlBarForm.SendUserKickOutEvent();
                        this.DialogResult = DialogResult.OK;
                        break;
                    }
                case 1:
                    {
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("登录认证错误！原因：用户名不存在，登录号：{0}", dtsUserID), "");
                        BeginInvoke((EventHandler)((e, g) =>
                                                      {
                                                           SetStateBarCursorActive(false);
                                                           MessageBox.Show(this, "登录认证错误，原因：用户名不存在！", CommonClass.DtsMsgTitle,
                                                                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                      }));
                    }
                    break;
                case 2:
                    {
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("登录认证错误！原因：密码错误，登录号：{0}",dtsUserID), "");
                        BeginInvoke((EventHandler)((e, g) =>
                                                      {
                                                           SetStateBarCursorActive(false);
                                                           MessageBox.Show(this, "登录认证错误，原因：密码错误！", CommonClass.DtsMsgTitle,
                                                                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                      }));
                    }
                    break;
                case 3:
                    {
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("登录认证错误!原因:当前用户已锁定,登录号:{0}", dtsUserID), "");
                       BeginInvoke((EventHandler)((e, g) =>
                                                        {
                                                            SetStateBarCursorActive(false);
                                                            MessageBox.Show(this, "登录认证错误，原因：当前用户已锁定！", CommonClass.DtsMsgTitle,
                                                             MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                        }
                                                  ));
                    }
                    break;
                case 4:
                    {
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("登录认证错误!原因:当前该资金账号默认用户没有配置,登录号:{0}", dtsUserID), "");
                       BeginInvoke((EventHandler)((e, g) =>
                                                    {
                                                        SetStateBarCursorActive(false);
                                                        MessageBox.Show(this, "登录认证错误，原因：当前该资金账号默认用户没有配置！",
                                                                        CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                                                        MessageBoxIcon.Asterisk);
                                                    }
                                      ));
                    }
                    break;
                case 5:
                    {
                        //当初使化登录帐户时，报此错              
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录,登录号:{0}", dtsUserID), "");

                        // Reached through ValidateUser's BeginInvoke this runs on the UI thread,
                        // so the direct branch is taken; the posted branch covers other callers.
                        if (this.InvokeRequired)
                        {
                            BeginInvoke((EventHandler)((e, g) =>
                                                           {
                                                               SetStateBarCursorActive(false);
                                                               MessageBox.Show(this,
                                                                               "登录认证错误，原因：登录帐户是初始状态，需要修改密码后重新登录！",
                                                                               CommonClass.DtsMsgTitle,
                                                                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                               ChangePasswordDialog changePasswordDialog =
                                                                   new ChangePasswordDialog(dtsUserID, m_USBHandle, m_ET99KeyID);
                                                               changePasswordDialog.StartPosition =
                                                                   FormStartPosition.CenterParent;
                                                               if (changePasswordDialog.ShowDialog(this) == DialogResult.OK)
                                                               //修改密码成功
                                                               {
                                                                   //修改登录次数
                                                                   WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                                                                       string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", SqlText(dtsUserID))
                                                                       , "2");
                                                                   log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", dtsUserID);
                                                                   log.InfoFormat("BrokerActivate change Password Success.");
                                                               }
                                                           }
                                                           )
                                     );
                        }
                        else
                        {
                            SetStateBarCursorActive(false);
                            MessageBox.Show("登录认证错误，原因：登录帐户是初始状态，需要修改密码后重新登录！",
                                            CommonClass.DtsMsgTitle,
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            ChangePasswordDialog changePasswordDialog =
                                new ChangePasswordDialog(dtsUserID, m_USBHandle, m_ET99KeyID);
                            changePasswordDialog.StartPosition =
                                FormStartPosition.CenterParent;
                            if (changePasswordDialog.ShowDialog() == DialogResult.OK)
                            //修改密码成功
                            {
                                //修改登录次数
                                WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                                   string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", SqlText(dtsUserID))
                                    , "2");
                                log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", dtsUserID);
                                log.InfoFormat("BrokerActivate change Password Success.");
                            }
                        }
                    }
                    break;
                case 6:
                    {
                        //软证书认证失败，就按账户锁定处理
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("登录认证错误!原因:软证书认证失败,登录号:{0}", dtsUserID), "");
                      BeginInvoke((EventHandler)((e, g)=>{
                              SetStateBarCursorActive(false);
                              MessageBox.Show(this, "登录认证错误，原因：软证书认证失败！", CommonClass.DtsMsgTitle,
                              MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                          }));
                    }
                    break;
                case 7:
                    {
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("登录认证错误!原因:当前请求登录的用户号不在许可范围内,登录号:{0}", dtsUserID), "");
                       BeginInvoke((EventHandler)((e, g)=> {
                              SetStateBarCursorActive(false);
                              MessageBox.Show(this, "登录认证错误，原因：当前请求登录的用户号不在许可范围内！",
                                  CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                          }));
                    }
                    break;
                case 8:
                    {
                        // Status 8 shows the Reason field from the reply in both the log and the
                        // message.
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("登录认证错误!原因:{1},登录号:{0}", dtsUserID, ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), "");
                        BeginInvoke((EventHandler)((e, g) =>
                        {
                            SetStateBarCursorActive(false);
                            MessageBox.Show(this, string.Format("登录认证错误！原因：{0}  请联系管理员！", ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), CommonClass.DtsMsgTitle,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }));
                    }
                    break;
                default:
                    {
                        DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(dtsUserID,
                            string.Format("登录系统失败!登录号:{0}", dtsUserID), "");
                       BeginInvoke((EventHandler)((e, g)=>{
                              SetStateBarCursorActive(false);
                              MessageBox.Show(this, "登录失败，请联系管理员！", CommonClass.DtsMsgTitle,
                                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                          }));
                    }
                    break;
            }
            // Hides the status text after any reply that reaches the end of the switch; early
            // returns leave it visible.
            toolStripStatusLabelMsg.Visible = false;
        }


        /// <summary>
        /// 检查账户的密码信息
        /// </summary>
        /// <returns>true:当前密码状态未知,false当前密码状态锁定.</returns>
        private bool CheckPAUserIsLocked()
        {
            //非PA版的直接在登录的时候处理，PA版的不要直接加载此数据，避免占用大数据量
            var stateAccess = new UserStateTableAccess();

            // Returns false if the owner has no UserStateTable row (with a message when all
            // connections are up) or if PasswordState is "2"; otherwise it stores LoginState and
            // PasswordState and returns true.
            var dtPwd =
                stateAccess.QueryCommonTableSyncDBLib(
                    CallBackClass.SSLClientSession,
                       string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", SqlText(CallBackClass.OwnerID)), "_UserStateTable");

            if (dtPwd == null || dtPwd.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);

                if ((dtPwd == null || dtPwd.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败!登录号:{0}", CallBackClass.OwnerID), "");
                    BeginInvoke((EventHandler)((e, g) =>
             {
                                                MessageBox.Show(this, "当前用户的密码状态未知，请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            }));
                }
                return false;
            
            }
            m_loginState = dtPwd.Rows[0]["LoginState"].ToString().Trim();

            int passwordState = 0;
            int.TryParse(dtPwd.Rows[0]["PasswordState"].ToString(), out passwordState);
            CallBackClass.OwnerPasswordState = passwordState;

            if (dtPwd.Rows[0]["PasswordState"].ToString() == "2")   //用户被锁定
            {
                log.InfoFormat("用户被锁定 PasswordState =2 !");
                DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(
                    CallBackClass.OwnerID, string.Format("登录失败!用户被锁定,登录号:{0}", CallBackClass.OwnerID), "");

                BeginInvoke((EventHandler)((e, g) =>
                          {
                              MessageBox.Show(this, "登录认证错误，当前用户被锁定！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                          }));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 登录处理，不使用用户均衡算法
        /// </summary>
        private void ValidateUser_NotUseLB()
        {
            // Validates locally and does nothing until a login click: UserTable row,
            // UserStateTable row, optional USB key, lock and initial state, then the encrypted
            // password. CJ versions go to the PA variant.
            if (!m_hLoginIsClick)
            {
                return;
            }

            // The owner id is trimmed once here and again inside each query.
            CallBackClass.OwnerID = CallBackClass.OwnerID.Trim();

            if (CommonClass.CurrentVersion == QuaveTro.CJ || CommonClass.CurrentVersion == QuaveTro.CJ_New)
            {
                ValidateUser_NotUseLB_PA();
                return;
            }

            var strCondition = " UserID = '" + SqlText(CallBackClass.OwnerID.Trim()) + "'";
            // No UserTable row while all connections are up is treated as a lost connection and
            // offers to close the application.
            var dt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, strCondition);
            if (dt == null || dt.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count = 0 or null CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    BeginInvoke((EventHandler)((e, g) =>
                            {
                                SMGui.DTSMessageBox.Show("服务器连接断开，请重试。", CommonClass.DtsMsgTitle,
                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk, SMGui.DTSMessageBox.MessageBoxEvent.CloseApplication);
                            }));
                    return;
                }
                if (dt.Rows.Count < 1)
                {
                    BeginInvoke((EventHandler)((e, g) =>
                                                { MessageBox.Show(this, "没有此账号对应的资金账号 ！", CommonClass.DtsMsgTitle,
                                                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }));
                }
                return;
            }

            // Same state query as CheckPAUserIsLocked; a missing row stops the login.
            var dtPwd = stateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", SqlText(CallBackClass.OwnerID.Trim())), "_UserStateTable");

            if (dtPwd == null || dtPwd.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if ((dtPwd == null || dtPwd.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "当前用户的密码状态未知,请联系系统管理员", "");
                    BeginInvoke((EventHandler)((e, g)=>{
                                                   MessageBox.Show(this, "当前用户的密码状态未知，请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                               }));
                }
                return;
            }


            // USBKeyState 1 requires CheckUSBKey against the stored USBKey before any password
            // check.
            CallBackClass.UsbKeyState = dtPwd.Rows[0]["USBKeyState"].ToString().Trim();
            int iUSBKeyState = 0;
            int.TryParse(dtPwd.Rows[0]["USBKeyState"].ToString(), out iUSBKeyState);
            if (iUSBKeyState == 1)
            {
                String strUsbkey = dtPwd.Rows[0]["USBKey"].ToString();
                bool isSucc = CheckUSBKey(CallBackClass.OwnerID, strUsbkey);

                if (!isSucc)
                {
                    return;
                }
            }

            m_loginState = dtPwd.Rows[0]["LoginState"].ToString().Trim();
            int passwordState = 0;
            int.TryParse(dtPwd.Rows[0]["PasswordState"].ToString(), out passwordState);
            CallBackClass.OwnerPasswordState = passwordState;

            // PasswordState "2" means locked and ends the attempt with a message.
            if (dtPwd.Rows[0]["PasswordState"].ToString() == "2")//用户被锁定
            {
                DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "当前用户被锁定，请联系管理员！", "");
            BeginInvoke((EventHandler)((e, g)=>{
                                            MessageBox.Show(this, "当前用户被锁定，请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            
                                        }));
                return;
            }

            // PasswordState "0" with LoginState "1" forces a password change; the method returns
            // afterwards, so the user must log in again.
            if (dtPwd.Rows[0]["PasswordState"].ToString() == "0" && dtPwd.Rows[0]["LoginState"].ToString() == "1")//用户登录过，但是还是没有激活，并且现在是未激活状态
            {
                DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                    "您的登录帐户是初始状态，并且已经登录过，此帐户已经被锁定", "");
                MessageBox.Show("登录认证错误，原因：登录帐户是初始状态，需要修改密码后重新登录！",
                                            CommonClass.DtsMsgTitle,
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ChangePasswordDialog changePasswordDialog =
                                new ChangePasswordDialog(CallBackClass.OwnerID, m_USBHandle, m_ET99KeyID);
                                changePasswordDialog.StartPosition =
                                FormStartPosition.CenterParent;
                                if (changePasswordDialog.ShowDialog(this) == DialogResult.OK) //修改密码成功              
                                {
                                    //修改登录次数
                                    WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                                      string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", SqlText(CallBackClass.OwnerID))
                                       
                                        , "2");
                                    log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                                    log.InfoFormat("BrokerActivate change Password Success.");
                                }
                                return;
            }


            // The typed password is encrypted and compared with the trimmed UserTable.Password,
            // ignoring case.
            var tmpPwd = m_password;
            tmpPwd = CommonClass.EncryptPassward(tmpPwd);

            if (dt.Rows[0]["Password"].ToString().Trim().ToUpper() != tmpPwd.ToUpper())
            {
                DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "密码错误", "");

                // On mismatch the stored FaildCount is incremented, but the lock uses the value
                // read earlier. Starting at 0 with nothing else changing it, failures one to five
                // read 0 to 4 and only report a wrong password; the sixth reads 5 and sets
                // PasswordState 2.
                stateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format("update UserStateTable  set FaildCount = FaildCount + 1 where UserID ='{0}'", SqlText(CallBackClass.OwnerID.Trim())), "3");                
                int faildCount = 0;
                int.TryParse(dtPwd.Rows[0]["FaildCount"].ToString(), out faildCount);
                if (faildCount == 5 || faildCount > 5)
                {
                    DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "您的账户已锁定", "");
                    BeginInvoke((EventHandler)((e, g)=> {
                                                SetStateBarCursorActive(false);
                                                MessageBox.Show(this, "登录认证错误，您的账户已锁定，请联系管理员 ！", CommonClass.DtsMsgTitle,
                                              MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }));

                    //修改账户状态为锁定状态                  
                    stateAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", SqlText(CallBackClass.OwnerID.Trim())), "3");                    
                }
                else
                {
                    BeginInvoke((EventHandler)((e, g)=>{
                                                    SetStateBarCursorActive(false);
                                                    MessageBox.Show(this, "密码错误 ！", CommonClass.DtsMsgTitle,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                }));
                }
            }
            else
            {
                // On success the owner fields are refreshed from the row, routes are optionally
                // written and sent, and UserType 4 or 5 marks a manager before the dialog ends
                // with OK.
                CallBackClass.OwnerID = dt.Rows[0]["UserID"].ToString().TrimEnd();
                CallBackClass.OwnerName = dt.Rows[0]["UserName"].ToString().TrimEnd();
                CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
                #region RoutesTools功能初始化
                // With route checking on, failing to write or send the routes stops the login
                // after a message.
                if (CallBackClass.IsCheckRoute)
                {
                    G49_50RoutesTools p49_50RoutesTools = new G49_50RoutesTools();
                    var isWriteRoutesSucceed = p49_50RoutesTools.WriteRoute(CallBackClass.Login_ConnectionStr);

                    if (!isWriteRoutesSucceed)
                    {
                        
                        BeginInvoke((EventHandler)((e, g)=>{
                                                        MessageBox.Show(this, "网络存在故障 ！", CommonClass.DtsMsgTitle,
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    
                                                    }));
                        return;
                    }
                    var _reqRoutes = p49_50RoutesTools.readRoutesFile(p49_50RoutesTools.routesFilePath());

                    var isReqSuccess = p49_50RoutesTools.sendReceiveMsg(
                    CallBackClass.SSLClientSession, _reqRoutes);
                    if (!isReqSuccess)
                    {                       
                        BeginInvoke((EventHandler)((e, g)=>{
                                                       MessageBox.Show(this, "网络存在故障 ！", CommonClass.DtsMsgTitle,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                       
                                                   }));
                        return;
                    }
                }
                #endregion 
                CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
                if (dt.Rows[0]["UserType"].ToString().Trim() == "4" || dt.Rows[0]["UserType"].ToString().Trim() == "5")
                {
                    CallBackClass.OwnerIsManager = true;
                }
                else
                {
                    CallBackClass.OwnerIsManager = false;
                }
                //登录成功
                CallBackClass.SCSIsInit = true;
                this.DialogResult = DialogResult.OK;
            }
}

        /// <summary>
        /// 登录处理，不使用用户均衡算法,这个方法有在登录成功的环境下调用
        /// </summary>
        private void ValidateUser_NotUseLB_PA()
        {
            // Same sequence as ValidateUser_NotUseLB, with its own log texts and two extra
            // user-type rules after the password check.
            var strCondition = " UserID = '" + SqlText(CallBackClass.OwnerID.Trim()) + "'";
            var dt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, strCondition);
            if (dt == null || dt.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count = 0 or null CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    BeginInvoke((EventHandler)((e, g) =>
                        {
                            SMGui.DTSMessageBox.Show("服务器连接断开，请重试。", CommonClass.DtsMsgTitle,
                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk, SMGui.DTSMessageBox.MessageBoxEvent.CloseApplication);
                        }));
                    return;
                }

                if (dt.Rows.Count < 1)
                {
                    BeginInvoke((EventHandler)((e, g) =>
                                                { MessageBox.Show(this, "没有此账号对应的资金账号 ！", CommonClass.DtsMsgTitle,
                                                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }));
                }
                return;
            }

            var dtPwd = stateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", SqlText(CallBackClass.OwnerID.Trim())), "_UserStateTable");

            if (dtPwd == null || dtPwd.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if ((dtPwd == null || dtPwd.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                                string.Format("登录失败，原因：当前用户的密码状态未知,登录号:{0}", CallBackClass.OwnerID), "");
                    BeginInvoke((EventHandler)((e, g) =>
                                                   {
                                                       MessageBox.Show(this, "当前用户的密码状态未知,请联系系统管理员！",
                                                                       CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                                                       MessageBoxIcon.Asterisk);
                                                   }));
                }
                return;
            }


            CallBackClass.UsbKeyState = dtPwd.Rows[0]["USBKeyState"].ToString().Trim();
            int iUSBKeyState = 0;
            int.TryParse(dtPwd.Rows[0]["USBKeyState"].ToString(), out iUSBKeyState);
            if (iUSBKeyState == 1)
            {
                String strUsbkey = dtPwd.Rows[0]["USBKey"].ToString();
                bool isSucc = CheckUSBKey(CallBackClass.OwnerID, strUsbkey);

                if (!isSucc)
                {
                    return;
                }
            }

            m_loginState = dtPwd.Rows[0]["LoginState"].ToString().Trim();
            int passwordState = 0;
            int.TryParse(dtPwd.Rows[0]["PasswordState"].ToString(), out passwordState);
            CallBackClass.OwnerPasswordState = passwordState;

            if (dtPwd.Rows[0]["PasswordState"].ToString() == "2")//用户被锁定
            {
                log.InfoFormat("用户被锁定 PasswordState =2 !");
                DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败,原因：当前用户已锁定,登录号:{0}", CallBackClass.OwnerID), "");
                BeginInvoke((EventHandler)((e, g)=>{
                              MessageBox.Show(this, "登录认证错误！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                          }));
                return;
            }

            if (dtPwd.Rows[0]["PasswordState"].ToString() == "0" && dtPwd.Rows[0]["LoginState"].ToString() == "1")//用户登录过，但是还是没有激活，并且现在是未激活状态
            {
                DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                    "并且已经登录过，此帐户已经被锁定", "");
                log.InfoFormat("您的登录帐户是初始状态，并且已经登录过，为了您的系统的安全，此帐户已经被锁定，请联系管理员!");
                MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!",
                                            CommonClass.DtsMsgTitle,
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ChangePasswordDialog changePasswordDialog =
                                new ChangePasswordDialog(CallBackClass.OwnerID, m_USBHandle, m_ET99KeyID);
                changePasswordDialog.StartPosition =
                                FormStartPosition.CenterParent;
                if (changePasswordDialog.ShowDialog(this) == DialogResult.OK) //修改密码成功              
                {
                    //修改登录次数
                    WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                        string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", SqlText(CallBackClass.OwnerID))
                        , "2");
                    log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                    log.InfoFormat("BrokerActivate change Password Success.");
                }
                return;
            }


            var tmpPwd = m_password;
            tmpPwd = CommonClass.EncryptPassward(tmpPwd);

            if (dt.Rows[0]["Password"].ToString().Trim().ToUpper() != tmpPwd.ToUpper())
            {
                DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败,原因：密码错误,登录号:{0}", CallBackClass.OwnerID), "");

                stateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format("update UserStateTable  set FaildCount = FaildCount + 1 where UserID ='{0}'", SqlText(CallBackClass.OwnerID.Trim())), "3");                
                int faildCount = 0;
                int.TryParse(dtPwd.Rows[0]["FaildCount"].ToString(), out faildCount);
                if (faildCount == 5 || faildCount > 5)
                {
                    log.InfoFormat("登录认证错误,您的账户已锁定，请联系管理员 ！");
                    // Invoke runs the message synchronously, so the lock state is written only
                    // after the box is dismissed.
                    Invoke((EventHandler)((e, g) =>
                                                    {
                                                        SetStateBarCursorActive(false);
                                                        MessageBox.Show(this, "登录认证错误!", CommonClass.DtsMsgTitle,
                                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    }));
                    //修改账户状态为锁定状态                  
                    stateAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", SqlText(CallBackClass.OwnerID.Trim())), "3");                    
                }
                else
                {
                    log.InfoFormat("密码错误 ！");
                    BeginInvoke((EventHandler)((e, g)=>{
                                                    SetStateBarCursorActive(false);
                                                    MessageBox.Show(this, "密码错误 ！", CommonClass.DtsMsgTitle,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                }));
                }
            }
            else
            {
                CallBackClass.OwnerID = dt.Rows[0]["UserID"].ToString().TrimEnd();
                CallBackClass.OwnerName = dt.Rows[0]["UserName"].ToString().TrimEnd();
                CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
                #region RoutesTools功能初始化
                if (CallBackClass.IsCheckRoute)
                {
                    G49_50RoutesTools p49_50RoutesTools = new G49_50RoutesTools();
                    var isWriteRoutesSucceed = p49_50RoutesTools.WriteRoute(CallBackClass.Login_ConnectionStr);

                    if (!isWriteRoutesSucceed)
                    {                       
                        BeginInvoke((EventHandler)((e, g)=>{
                                                        MessageBox.Show(this, "网络存在故障 ！", CommonClass.DtsMsgTitle,
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    }));
                        return;
                    }
                    var _reqRoutes = p49_50RoutesTools.readRoutesFile(p49_50RoutesTools.routesFilePath());

                    var isReqSuccess = p49_50RoutesTools.sendReceiveMsg(
                    CallBackClass.SSLClientSession, _reqRoutes);
                    if (!isReqSuccess)
                    {                      
                        BeginInvoke((EventHandler)((e, g)=>{
                                                       MessageBox.Show(this, "网络存在故障 ！", CommonClass.DtsMsgTitle,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                   }));
                        return;
                    }
                }
                #endregion 
                CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
                // UserType 1 or 2 may not log in to the client, and CJ_New further accepts only
                // UserType "3".
                if (CallBackClass.OwnerType == "1" || CallBackClass.OwnerType == "2")
                {
                    BeginInvoke((EventHandler)((e, g)=>{
                                                    MessageBox.Show(this, "不是交易员，不能登录客户端！", CommonClass.DtsMsgTitle,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                }));
                    return;
                }

                if (CommonClass.CurrentVersion == QuaveTro.CJ_New && CallBackClass.OwnerType != "3")
                {
                    BeginInvoke((EventHandler)((e, g)=>{
                                    MessageBox.Show(this, "管理员用户不可登录客户端!", CommonClass.DtsMsgTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }));
                    return;
                }
                //登录成功
                CallBackClass.SCSIsInit = true;
                DataAccess.DTSClientLog.DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                string.Format("登录成功!登录号:{0}", CallBackClass.OwnerID), "");
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 释放USBKey
        /// </summary>
        private void FreeUSBKey()
        {
            // Frees the native library; failures are logged and rethrown, and CheckUSBKey turns
            // them into a message and false.
            try
            {
                SystemFile.MethodFormCppDll.freeLibrary();
            }
            catch (Exception exp)
            {
                SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, exp);
                throw exp;
            }
        }

        #endregion

        private void QuerySS()
        {
            // Takes over the current attempt, resets the login-service status entry, sends a
            // Query, and starts the watcher if it has not run yet.
            m_isSSLCallBack = true;
            lock (CallBackClass.SsStatusDic)
            {
                //初始化策略执行状态为No diff。
                CallBackClass.PSV psv = new CallBackClass.PSV();
                psv.portfolioID = CallBackClass.Loginss_PortfolioID;
                psv.strategyID = CallBackClass.Loginss_StrategyID;
                psv.versionID = CallBackClass.Loginss_VersionID;
                SSInfo loginss = new SSInfo();
                CallBackClass.SsStatusDic[psv] = loginss;

                CallBackClass.ControlSS(SSEnum.Query, CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
            }
            if (subCheckLoginSSStateThread == null)
            {
                subCheckLoginSSStateThread = new Thread(SubThreadCheckLogsinSSState);
                subCheckLoginSSStateThread.IsBackground = true;
                subCheckLoginSSStateThread.Start();
            }
        }

        private void SubThreadCheckLogsinSSState()
        {
            //如果没有检查到LOGINSS处理建立成功，则连续重连
            int iCount = 0;
            // Every 5 s checks m_LoginSSIsCallBack; when set, the inputs are re-enabled and the
            // loop ends. Otherwise a new Query goes out. iCount goes 0 to 6, so after seven waits
            // (about 35 s) the inputs are re-enabled and a failure message is shown.
            do
            {
                Thread.Sleep(5000);

                if (m_LoginSSIsCallBack)
                {
                    if (!this.IsDisposed && this.IsHandleCreated)
                    {
                     if (m_SetButtonEnableHandle == null)
                {
                    m_SetButtonEnableHandle = new SetButtonEnableHandle(SetButtonEnable);
                }
              BeginInvoke(m_SetButtonEnableHandle, true);
                    }

                    return;
                }

                //在收到StrateStudio登录后，在Debug模式下卡住，导致连接LoginSS超时了。
                CallBackClass.ControlSS(SSEnum.Query, CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);

                iCount++;

            } while (iCount <= 6);

            if (!this.IsDisposed && this.IsHandleCreated)
            {
             if (m_SetButtonEnableHandle == null)
                {
                    m_SetButtonEnableHandle = new SetButtonEnableHandle(SetButtonEnable);
                }
              BeginInvoke(m_SetButtonEnableHandle, true);
                BeginInvoke(new UIThreadShowMessageBoxHandle(UIThreadShowMessageBox), "连接登录服务器失败!");
            }
        
        }

        delegate void UIThreadShowMessageBoxHandle(string message);
        /// <summary>
        /// Target for BeginInvoke from token checks and the watcher thread, so message boxes open
        /// on the UI thread.
        /// </summary>
        private void UIThreadShowMessageBox(string message)
        {
            MessageBox.Show(this, message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        delegate void SetButtonEnableHandle(bool setenable);
        /// <summary>
        /// Enables or disables every login input the page has; the account-type dropdown and
        /// account-code radio change only while the owner has investor accounts, so once
        /// m_HasInvestorID is false they stay disabled.
        /// </summary>
        private void SetButtonEnable(bool setenable)
        {
            if (txtUserName != null)
            {
                txtUserName.Enabled = setenable;
            }
            //增加客户账户过滤
            if (sAccountType != null && m_HasInvestorID)
            {
                sAccountType.Enabled = setenable;
            }
            if (txtPassWord != null)
            {
                txtPassWord.Enabled = setenable;
            }
            if (txtValidationCode != null)
            {
                txtValidationCode.Enabled = setenable;
            }
            if (hCheckLoginInvestor != null)
            {
                hCheckLoginInvestor.Enabled = setenable;
            }
            if (btnLogin != null)
            {
                btnLogin.Enabled = setenable;
            }
            if (rbDTS != null)
            {
                rbDTS.Enabled = setenable;
            }
            if (rbAccountCode != null && m_HasInvestorID)
            {
                rbAccountCode.Enabled = setenable;
            }
            if (cobInvestorIDList != null)
            {
                cobInvestorIDList.Enabled = setenable;
            }
        }

        #region 多个投资者账户登录处理
        /// <summary>
        /// 主控制条窗体
        /// </summary>
        public MainControlBarForm ControlBarForm
        {
            get
            {
                return m_ControlBarForm;
            }
            set
            {
                m_ControlBarForm = value;
            }
        }

        /// <summary>
        /// 设置提供的资金账号数据
        /// </summary>
        public string InputInvestorID
        {
            get
            {
                return m_inputInvestorID;
            }
            set
            {
                m_inputInvestorID = value;
            }
        }

        /// <summary>
        /// 是否直接调用登录
        /// </summary>
        public bool IsBRIVIFENCheckAccount
        {
            get
            {
                return m_isBRIVIFENCheckAccount;
            }
            // Init and DocumentCompleted read this once per page load, so it takes effect only
            // when set before the page finishes loading.
            set
            {
                m_isBRIVIFENCheckAccount = value;
            }
        }

        private void SendLoginMessage()
        {
            //避免登录窗体没有关闭导致再次发请求
            if (m_CheckedAccountflag)
            {
                return;
            }
            // Set before any check, so even a failing path blocks further sends until the next
            // click resets it in hLogin_Click.
            m_CheckedAccountflag = true;

            // All three connections must be up; otherwise a message is shown and nothing is sent.
            if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS || !CallBackClass.IsConnectSSL)
            {
                log.Info("连接服务器失败！");
                System.Windows.Forms.MessageBox.Show(this, "连接服务器失败！", CommonClass.DtsMsgTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string errorInfo = "";
            bool needLogin = true;
            // NewCheckAccountInfo returns true when the typed id cannot be used directly;
            // needLogin false means the DTS user choice was cancelled, and errorInfo carries a
            // type mismatch.
            bool checkInvestorId = NewCheckAccountInfo(out errorInfo, out needLogin);
            if (!needLogin)
            {
                SetButtonEnable(true);
                return;
            }
            if (!string.IsNullOrEmpty(errorInfo))
            {
                SetButtonEnable(true);
                MessageBox.Show(this, errorInfo, CommonClass.DtsMsgTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A DTS request logs in as the typed name; investor requests log in as the owner
            // unless changed below.
            if (txtUserName != null && CommonClass.LoginRequestType == "0")
            {
                CallBackClass.LoginUserID = txtUserName.GetAttribute("value").Trim();
            }
            else
            {
                CallBackClass.LoginUserID = CallBackClass.OwnerID;
            }


            //发送服务的时候不重连
            m_isReconnect = false;

            // A DTS login or a directly usable investor id needs only the token check; the request
            // is then queued to the thread pool so the UI thread does not wait on the send.
            if (CommonClass.LoginRequestType == "0" || !checkInvestorId)
            {
                string dtsUserID = CallBackClass.LoginUserID;
                
                if (!ET99Verify(dtsUserID))
                {
                    SetButtonEnable(true);
                    return;
                }
                ThreadPool.QueueUserWorkItem(SendLoginMessage, this);
                
            }
            else if (checkInvestorId && m_HasNoDtsUserID)
            {
                //只有cj new的版本才会有这种情况，负责会设置为DTS登录
                SetButtonEnable(true);
                // Without a known DTS user an unusable investor id cannot be resolved, so the
                // dropdown is switched to "0" and run through sAccountType_Click.
                System.Windows.Forms.MessageBox.Show(this, "第一次登录请使用DTS帐号！", CommonClass.DtsMsgTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (sAccountType != null)
                {
                    sAccountType.SetAttribute("value", "0");
                    sAccountType_Click(sAccountType, null);
                }
            }
            else
            {
                string dtsUserID = "";
                string accountType = "";
                string counterPartyCode = "";

                bool isUse = false;

                // Otherwise the login needs a DTS user id, account type and counterparty code,
                // taken from the owner, the page and the configuration.
                if (!m_HasNoDtsUserID)
                {
                    dtsUserID = CallBackClass.OwnerID;
                }

                // With the radio layout the type stays empty, so the selection dialog below always
                // opens.
                if (rbAccountCode != null)
                {
                    accountType = "";
                }
                else if (sAccountType != null)
                {
                    var accountType1 = sAccountType.GetAttribute("Value");

                    switch (accountType1)
                    {
                        case "S":
                        case "M":
                        case "F":
                            accountType = accountType1;
                            break;
                        default:
                            break;
                    }
                }

                // Fetched synchronously here when the background fetch from Load has not started.
                if (!m_IsGetInvestorConfig)
                {
                    GetInvestorIDConfig();
                }

                // A configured type with exactly one counterparty entry is used without asking;
                // that entry's key becomes the counterparty code.
                if (!string.IsNullOrEmpty(accountType) && !string.IsNullOrEmpty(dtsUserID))
                {
                    foreach (var item in m_InvestorConfigDic)
                    {
                        var keyItem = item.Key;
                        if (keyItem.Key == accountType && item.Value.Count == 1)
                        {
                            counterPartyCode = item.Value[0].Key;
                            isUse = true;
                            break;
                        }
                    }
                }


                //如果请求类型不是DTS类型的，从服务器端获取资金账户的信息，处理多种处理情况
                if (string.IsNullOrEmpty(counterPartyCode))
                {
                    // Otherwise LoginInvestorInfoDialog supplies all three values; cancelling
                    // leaves isUse false and only re-enables the inputs.
                    LoginInvestorInfoDialog loginInvestorInfoDialog = new LoginInvestorInfoDialog(m_InvestorConfigDic, dtsUserID, accountType);
                    loginInvestorInfoDialog.StartPosition = FormStartPosition.CenterParent;

                    if (loginInvestorInfoDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        dtsUserID = loginInvestorInfoDialog.DTSUserID;
                        accountType = loginInvestorInfoDialog.InvestorType;
                        counterPartyCode = loginInvestorInfoDialog.CounterPartyCode;
                        isUse = true;
                    }
                }

                if (isUse)
                {
                    if (!ET99Verify(dtsUserID))
                    {
                        SetButtonEnable(true);
                        return;
                    }
                    CallBackClass.LoginUserID = dtsUserID;
                    CallBackClass.LoginAccountType = accountType;
                    CallBackClass.LoginCounterPartyCode = counterPartyCode;
                    // Marks that the investor list changed, which a successful reply passes on
                    // through StrategyStudioUpdateInvestors.
                    m_HasNewInvestorIDCheck = true;
                    ThreadPool.QueueUserWorkItem(SendLoginMessage, this);
                }
                else
                {
                    SetButtonEnable(true);
                }

            }
        }

        /// <summary>
        /// 生成U盾认证的随机挑战数
        /// </summary>
        /// <returns></returns>
        private static int NextChallenge()
        {
            // Draws four random bytes, reads them as an unsigned int and maps it into 1..999999999
            // with % 999999999 + 1, so the result always fits in an int and has one to nine
            // decimal digits; e.g. 999999999 maps to 1.
            byte[] bytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return 1 + (int)(BitConverter.ToUInt32(bytes, 0) % 999999999u);
        }

        /// <summary>
        /// Token check before a login request; it returns false after showing a message on any
        /// failure, and true when the token answers the challenge correctly or certification does
        /// not apply.
        /// </summary>
        private bool ET99Verify(string dtsUserID)
        {
            // Always passes when USB certification is off or the client shares a network with the
            // server.
            if (!CallBackClass.USBKeyCertify||m_isInOneNet)
            {
                return true;
            }
            // Without a known DTS user, the owner type is taken from the chosen user's UserTable
            // row.
            if (m_HasNoDtsUserID)
            {
                string strCondition = " UserID = '" + SqlText(dtsUserID) + "'";
                DataTable commondt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, strCondition);
                if (commondt != null && commondt.Rows.Count > 0)
                {
                    CallBackClass.OwnerType = commondt.Rows[0]["UserType"].ToString().Trim();
                }
            }

            // DTS logins use the token found by FindET99Token together with its stored PID, PIN
            // and key slot.
            if (CommonClass.LoginRequestType == "0")//DTS帐户登录
            {
                // The login user must equal the id bound to the token's serial; before
                // FindET99Token finds a token that id is empty, so the check fails.
                if (CallBackClass.LoginUserID != m_ET99UserID)
                {
                    log.InfoFormat("当前要登录的DTS账号：{0},当前U盾的账号：{1}", CallBackClass.LoginUserID, m_ET99UserID);
                    MessageBox.Show(this, "请插入当前要登录的账号的U盾！", CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                string strPID = "";
                lock (m_ET99PID)
                {
                    strPID = m_ET99PID;
                }

                // The PID must be exactly 8 characters.
                if (string.IsNullOrEmpty(strPID) || strPID.Length != 8)
                {
                    log.InfoFormat("登录时U盾PID有错，PID：{0}", strPID);
                    MessageBox.Show(this, "请插入当前要登录的账号的U盾！", CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                byte[] pkey = System.Text.Encoding.ASCII.GetBytes(strPID);
                int count = 0;
                uint status = ET99API.et_FindToken(pkey, out count);
                if (status != 0)
                {
                    log.InfoFormat("登录未找到U盾，PID：{0}", strPID);
                    MessageBox.Show(this, "请检查是否插好U盾！", CommonClass.DtsMsgTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // Uses the handle opened by FindET99Token instead of opening the token again.
                IntPtr hToken = USBHandle;
                string strPIN = "";
                lock (m_ET99UserPIN)
                {
                    strPIN = m_ET99UserPIN;
                }
                byte[] userPIN = System.Text.Encoding.ASCII.GetBytes(strPIN);
                status = ET99API.et_Verify(hToken, (byte)0, userPIN);
                if (status != 0)
                {
                    log.InfoFormat("登录认证U盾失败，PID：{0}", strPID);
                    MessageBox.Show(this, "U盾已失效！", CommonClass.DtsMsgTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                int _index = m_ET99KeyID;
                // Slots 1 to 8 are accepted; each slot's user id is 3 bytes at offset 1 + (slot -
                // 1) * 3, e.g. slot 1 reads bytes 1-3 and slot 8 bytes 22-24.
                if (_index <= 0 || _index > 8)
                {
                    log.InfoFormat("读取的KeyID不在1-8范围内，PID：{0}, Index:{1}", strPID, _index);
                    MessageBox.Show(this, "当前环境不能使用此U盾！", CommonClass.DtsMsgTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                byte[] rdbufDTSUserID = new byte[3];
                byte _offset = Convert.ToByte(1 + (_index - 1) * 3);
                status = ET99API.et_Read(hToken, _offset, 3, rdbufDTSUserID);
                {
                    if (0 != status)
                    {
                        log.InfoFormat("读取KeyID失败，PID：{0}", strPID);
                        MessageBox.Show(this, "请检查是否插好U盾！", CommonClass.DtsMsgTitle,
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // Only a three-character ASCII user id can equal the 3 bytes read.
                    string localDTSUserName = System.Text.Encoding.ASCII.GetString(rdbufDTSUserID);
                    if (dtsUserID != localDTSUserName)
                    {
                        log.InfoFormat("此U盾没有绑定账号：{0}！，PSN：{1}", dtsUserID, m_ET99SN);
                        MessageBox.Show(this, string.Format("此U盾没有绑定账号：{0}！", dtsUserID) , CommonClass.DtsMsgTitle,
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                //挑战应答认证
                int ranK = NextChallenge();
                // The challenge's decimal digits are the message: the token signs them with its
                // slot key, and MD5_HMAC signs them locally with the typed login password. Both
                // 16-byte results are compared as 32 upper-case hex characters, so the check
                // passes only when both produce the same digest.
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(ranK.ToString());
                byte[] signature = new byte[16];
                status = ET99API.et_HMAC_MD5(hToken, _index, ranK.ToString().Length, buffer, signature);
                if (status != 0)
                {
                    log.InfoFormat("U盾获取摘要失败，PID：{0}", strPID);
                    MessageBox.Show(this, "请检查是否插好U盾！", CommonClass.DtsMsgTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                string res1 = "";
                for (int i = 0; i < 16; i++)
                {
                    res1 += String.Format("{0:X2}", signature[i]);
                }
                byte[] cbh_key = new byte[32];
                byte[] mac = new byte[16];
                byte[] buffKey = System.Text.Encoding.ASCII.GetBytes(CallBackClass.LoginPassword);
                status = ET99API.MD5_HMAC(buffer, (byte)(ranK.ToString()).Length, buffKey, (byte)(CallBackClass.LoginPassword.Length), cbh_key, mac);
                string res2 = "";
                for (int i = 0; i < 16; i++)
                {
                    res2 += String.Format("{0:X2}", mac[i]);
                }
                if (res1 == res2)
                {
                    log.InfoFormat("DTS账号登录U盾认证成功，PID：{0}", strPID);
                    ShowET99Status("U盾认证成功");
                    return true;
                }
                else
                {
                    log.InfoFormat("U盾认证失败，PID：{0}", strPID);
                    MessageBox.Show(this, string.Format("U盾认证失败，请检查输入的密码是否正确！", dtsUserID), CommonClass.DtsMsgTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else if (CallBackClass.USBKeyCertify&&!m_isInOneNet)//资金账户登录
            {

                // Investor logins open the token themselves with the fixed PID, verify the fixed
                // PIN, and read the user id from offset 1.
                IntPtr hToken = IntPtr.Zero;
                string strPID = "ET99_PID";
                int count = 0;
                byte[] pkey = System.Text.Encoding.ASCII.GetBytes(strPID);
                uint index = ET99API.et_FindToken(pkey, out count);//探测设备
                if (index != 0)//没有找到相应的USBKEY
                {
                    log.Error(ET99API.ShowResultText(index));
                    System.Windows.Forms.MessageBox.Show(this, string.Format("请插入DTS账号{0}的U盾！", dtsUserID), CommonClass.DtsMsgTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                {
                    index = ET99API.et_OpenToken(ref hToken, pkey, 1);//会返回特征字并关联句柄指向改设备
                    if (index != 0)//打开失败
                    {
                        log.Error("打开U盾失败！错误：" + ET99API.ShowResultText(index));
                        System.Windows.Forms.MessageBox.Show(this, "打开U盾失败！错误：" + ET99API.ShowResultText(index), CommonClass.DtsMsgTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    string strUserPIN = "<ET99_USER_PIN>";
                    byte[] user_pin = System.Text.Encoding.ASCII.GetBytes(strUserPIN);
                    index = ET99API.et_Verify(hToken, (byte)0, user_pin);    //验证 USER PIN 码
                    if (index != 0)//验证认证失败
                    {
                        log.Error("USER PIN码登录认证失败！错误：" + ET99API.ShowResultText(index));
                        System.Windows.Forms.MessageBox.Show(this, "USER PIN码登录认证失败！错误：" + ET99API.ShowResultText(index), CommonClass.DtsMsgTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    byte[] rdbuf = new byte[3];
                    byte offset = 1;
                    string localDTSUserName = string.Empty;
                    index = ET99API.et_Read(hToken, (ushort)offset, 3, rdbuf);
                    if (0 != index)
                    {
                        log.Info("读取DTS账号失败" + ET99API.ShowResultText(index));
                        return false;
                    }
                    else
                    {
                        localDTSUserName = System.Text.Encoding.ASCII.GetString(rdbuf);
                        if (localDTSUserName != dtsUserID)
                        {
                            log.Error("U盾认证失败，请检查插入的U盾是否是{0}的U盾！");
                            System.Windows.Forms.MessageBox.Show(this, string.Format("U盾认证失败，请检查插入的U盾是否是{0}的U盾！", dtsUserID), 
                                CommonClass.DtsMsgTitle,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        // Here the HMAC key is the password DTSTools.GetPwdByDTSUserId returns for
                        // that user, not the typed one.
                        string userPwd = StrategyMonitor.SMGui.Utils.DTSTools.GetPwdByDTSUserId(dtsUserID);

                        //HMAC-MD5算法
                        int ranK = NextChallenge();

                        byte[] buffer = System.Text.Encoding.ASCII.GetBytes(ranK.ToString());
                        byte[] signature = new byte[16];
                        int count_DTSUserID = 1;
                        // This path always signs with slot 1.
                        index = ET99API.et_HMAC_MD5(hToken, count_DTSUserID, ranK.ToString().Length, buffer, signature);


                        if (index != 0)
                        {
                            log.Info("U盾获取摘要失败");
                            return false;
                        }


                        string res1 = "";
                        for (int i = 0; i < 16; i++)
                        {
                            res1 += String.Format("{0:X2}", signature[i]);
                        }

                        byte[] cbh_key = new byte[32];
                        byte[] mac = new byte[16];
                        byte[] buffKey = System.Text.Encoding.ASCII.GetBytes(userPwd);
                        index = ET99API.MD5_HMAC(buffer, (byte)(ranK.ToString()).Length, buffKey, (byte)(userPwd.Length), cbh_key, mac);

                        string res2 = "";
                        for (int i = 0; i < 16; i++)
                        {
                            res2 += String.Format("{0:X2}", mac[i]);
                        }
                        if (res1 != res2)
                        {
                            log.Info("U盾认证失败}");
                            System.Windows.Forms.MessageBox.Show(this, string.Format("U盾认证失败，请检查插入的U盾是否是{0}的U盾！", dtsUserID), CommonClass.DtsMsgTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;

                        }
                        else
                        {
                            log.Info("资金账号登录U盾认证成功");
                            ShowET99Status("U盾认证成功");
                        }
                    }

                }
            }

            return true;
        }

        private void SendLoginMessage(object obj)
        {
            // Thread-pool target that forwards this form to CallLoginSSDllHelper under the name
            // SendLoginMessage.
            SystemFile.CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendLoginMessage", obj);
        }

        /// <summary>
        /// 重新登录的处理，如果资金账户不正确，就不走重新选择的逻辑了。
        /// </summary>
        /// <returns></returns>
        private bool NewCheckAccountInfo(out string errorInfo, out bool needLogin)
        {
            // Unlike CheckAccountInfo it shows no messages: an unusable id comes back as true, a
            // type mismatch through errorInfo, and a cancelled DTS user choice through needLogin.
            needLogin = true;
            errorInfo = "";
            bool checkResutlt = false;

            if (lastUserName == "" && m_inputInvestorID != "")
            {
                lastUserName = m_inputInvestorID;
            }

            var clientTableAccess = new ClientTableAccess();

            // No known DTS user with an investor request: one matching account sets LoginUserID
            // from its DefaultUserID, several let the user pick, and none returns true.
            if (m_HasNoDtsUserID && CommonClass.LoginRequestType == "1")//没有账户的客户选择了非交易员登录
            {
                string sql1 = string.Format("Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag,c.ReserveString,c.DefaultUserID,c.LocationID from ClientTable c " +
                " inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where c.InvestorID='{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')",
                     SqlText(lastUserName));
                DataTable cdt = clientTableAccess.GetClentTableInfo(CallBackClass.ClientSession, sql1, "_ClientTable_new");
                if (cdt != null && cdt.Rows.Count > 0)
                {
                    if (cdt.Rows.Count == 1)
                    {
                        CallBackClass.LoginUserID = cdt.Rows[0]["DefaultUserID"] == null ? "" : cdt.Rows[0]["DefaultUserID"].ToString().Trim();
                        log.InfoFormat("用户选择了DTS帐号：{0}，资金账号:'{1}'", CallBackClass.LoginUserID, lastUserName);
                    }
                    else
                    {
                        var frmTmp = new LoginDTSUserIDDialog(cdt, "DefaultUserID");
                        frmTmp.StartPosition = FormStartPosition.CenterParent;
                        var drTmp = frmTmp.ShowDialog();
                        if (drTmp == DialogResult.OK && !string.IsNullOrEmpty(frmTmp.DTSUserID))
                        {
                            CallBackClass.LoginUserID = frmTmp.DTSUserID;
                            log.InfoFormat("用户选择了DTS帐号：{0}，资金账号:'{1}'", CallBackClass.LoginUserID, lastUserName);
                        }
                        else
                        {
                            needLogin = false;
                        }
                    }
                }
                else
                {
                    checkResutlt = true;
                }
                return checkResutlt;
            }

            string query = string.Format("SELECT DISTINCT ClientTable.ClientID,ClientName,InvestorID,ClientTable.Password,HedgeFlag,Currency,ClientTable.DeleteFlag,ClientTable.ReserveString, DefaultUserID,ClientTable.LocationID from ClientTable INNER JOIN AccountTable a ON ClientTable.ClientID = a.ClientID INNER JOIN BAMapTable ba ON ba.KeyValue1 = a.AccountCode INNER JOIN UserBAMapTable ub ON ub.BAMapID = ba.BAMapID INNER JOIN UserTable u ON u.UserID = ub.UserID WHERE u.UserID = '{0}' AND ba.KeyID1 = '5' ", SqlText(CallBackClass.OwnerID));
            query = string.Format("{0} and InvestorID= '{1}'", query, SqlText(lastUserName));
            DataTable dt = clientTableAccess.GetClentTableInfo(CallBackClass.ClientSession, query, "_ClientTable_new");


            // Radio layout: a missing or foreign account returns true.
            if (rbAccountCode != null && CommonClass.LoginRequestType == "1")
            {
                if (dt.Rows.Count == 0 || dt.Rows[0]["DefaultUserID"].ToString().Trim() != CallBackClass.OwnerID)
                {
                    checkResutlt = true;
                }
            }

            // The dropdown check runs too; for S, M and F a missing or foreign account returns
            // true, and an owned account of another type sets errorInfo.
            var accountType = sAccountType.GetAttribute("Value");

            switch (accountType)
            {
                case "S":
                case "M":
                case "F":
                    if (dt.Rows.Count == 0 || dt.Rows[0]["DefaultUserID"].ToString().Trim() != CallBackClass.OwnerID)
                    {
                        checkResutlt = true;
                    }
                    else if (dt.Rows[0]["ReserveString"].ToString().Trim() != accountType)
                    {
                        log.InfoFormat("资金账号'{0}'类型不匹配！输入类型'{1}',实际类型'{2}'", lastUserName, CommonClass.LoginRequestType, dt.Rows[0]["ReserveString"].ToString().Trim());
                        errorInfo = "资金账号类型不匹配，请重新选择！";
                    }

                    break;
                default:
                    break;
            }

            return checkResutlt;
        }

        private void GetInvestorIDConfig()
        {
            // Runs once per dialog; the flag is set before fetching, so a failed fetch is not
            // retried.
            if (m_IsGetInvestorConfig)
            {
                return;
            }
            m_IsGetInvestorConfig = true;

            string Item10 = "";
            string Item11 = "";
            string Item12 = "";


            string[] item10AryValue = new string[] { };
            string[] Item11AryValue = new string[] { };
            string[] item12AryValue = new string[] { };

            try
            {
                // Settings 10, 11 and 12 are ';'-separated lists of a:b pairs; if fetching throws,
                // the lists stay empty and so does the dictionary.
                Item10 = WebServiceHelper.GetInstance().GetWebSettings("10");//交易帐户类型到分段交易编码配置
                item10AryValue = Item10.Split(';');

                Item11 = WebServiceHelper.GetInstance().GetWebSettings("11");//交易单元帐户到经纪公司编码
                Item11AryValue = Item11.Split(';');

                Item12 = WebServiceHelper.GetInstance().GetWebSettings("12");//交易单元帐户到交易账户类型
                item12AryValue = Item12.Split(';');
            }
            catch (Exception exp)
            {
                log.Debug(exp);
                StrategyMonitor.SMGui.Utils.DTSTools.ShowWebDisconMessage();
            }

            try
            {
                lock (m_InvestorConfigDic)
                {
                    // For each setting-10 pair a:b the key is (b, a); its list holds, for each
                    // setting-12 pair starting with b, every setting-11 pair c:d whose d equals
                    // that pair's second part, stored as (d, c). E.g. 10 = X:S, 12 = S:U, 11 = B:U
                    // give key (S, X) with [(U, B)].
                    foreach (var item10StrValue in item10AryValue)
                    {                       
                        var item10Value = item10StrValue.Split(':');
                        var keyValue = new KeyValuePair<string, string>(item10Value[1], item10Value[0]);
                        var alistValue = new List<KeyValuePair<string, string>>();
                        foreach (var item12StrValue in item12AryValue)
                        {
                            var item12Value = item12StrValue.Split(':');
                            if (item10Value[1] == item12Value[0])
                            {
                                foreach (var item11StrValue in Item11AryValue)
                                {
                                    var item11Value = item11StrValue.Split(':');
                                    if (item12Value[1] == item11Value[1])
                                    {
                                        alistValue.Add(new KeyValuePair<string, string>(item11Value[1], item11Value[0]));
                                    }
                                }
                            }
                        }

                        // A later setting-10 pair with the same key replaces the earlier list; a
                        // pair without ':' throws, is logged below, and keeps the entries built so
                        // far.
                        m_InvestorConfigDic[keyValue] = alistValue;
                    }
                }
            }
            catch (Exception exp)
            {
                log.Debug("解析资金帐号配置10，11，12时出错，配置可能错误");
                log.DebugFormat("10:{0}", Item10);
                log.DebugFormat("11:{0}", Item11);
                log.DebugFormat("12:{0}", Item12);
                log.Debug(exp);
            }
        }
        private void LoginDialog_Web_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the token handle if one is open, ignoring any failure, then tells the control
            // bar that the dialog closed.
            if (USBHandle != IntPtr.Zero)
            {
                try
                {
                    ET99API.et_CloseToken(USBHandle);
                }
                catch (Exception)
                {
                }
            }
            if (m_ControlBarForm != null)
            {
                //通知拥有启动LoginForm窗口的窗口,Login窗口被关闭.
                m_ControlBarForm.SendLoginDialogIsClosed();
            }
        }
        #endregion

        #region U盾登录认证

        /// <summary>
        /// Token handle opened by FindET99Token and used by ET99Verify; setting it through
        /// USBHandle starts a watcher thread.
        /// </summary>
        private IntPtr m_USBHandle = IntPtr.Zero;

        //v1.22添加U盾服务器认证

        string m_ET99PID = "ET99_PID";

        string m_ET99UserPIN = "<ET99_USER_PIN>";

        /// <summary>
        /// Token key slot; replaced by the USBKeyID found for the token's serial, and 0 when that
        /// value does not parse, which ET99Verify rejects.
        /// </summary>
        int m_ET99KeyID = 1;

        /// <summary>
        /// 读取到的值
        /// </summary>
        string m_ET99UserID = string.Empty;

        /// <summary>
        /// 通息的序列编码
        /// </summary>
        string m_ET99SN = string.Empty;



        /// <summary>
        /// U盾的句柄信息
        /// </summary>
        public IntPtr USBHandle
        {
            get
            {
                return m_USBHandle;
            }
            set
            {
                // Each assignment starts a background CheckET99Status thread that watches for
                // removal of the token.
                m_USBHandle = value;
                //激活U盾检查线程
                new Thread(CheckET99Status) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// 查找是否有已绑定的U盾设备
        /// </summary>
        private void FindET99Token()
        {
            // Loops every 2 s until a token is found, opened, read and matched, or a rule ends the
            // search. The serial is formatted from 8 bytes as 16 upper-case hex digits and looked
            // up in dtsuseridusbinfo through the web service.
            bool findUSB = false;
            byte[] pkey = System.Text.Encoding.ASCII.GetBytes(m_ET99PID);
            while (true)
            {
                int count = 0;
                //探测设备
                UInt32 iret = ET99API.et_FindToken(pkey, out count);

                if (iret == 0)//找到U盾
                {
                    ShowET99Status("正在读取U盾信息");                    
                    IntPtr hToken = IntPtr.Zero;
                    //打开并验证设备
                    uint hret = ET99API.et_OpenToken(ref hToken, pkey, 1);//会返回特征字并关联句柄;                    
                    if (hret == 0)
                    {
                        byte[] buf8 = new byte[8];
                        //读取序列号
                        iret = ET99API.et_GetSN(hToken, buf8);
                        string psn = "";
                        if (iret == 0)
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                psn += String.Format("{0:X2}", buf8[i]);
                            }
                        }
                        // An unreadable serial or a page not yet loaded closes the token and
                        // retries after 2 s.
                        if (string.IsNullOrEmpty(psn) || txtUserName == null)
                        {
                            if (txtUserName == null)
                            {
                                log.Info("txtUserName is null");
                            }
                            ET99API.et_CloseToken(hToken);
                            System.Threading.Thread.Sleep(2000);
                            continue;
                        }

                        // Stored before the lookup, which also starts the removal watcher.
                        USBHandle = hToken;

                        DataSet userDS = null;

                        try
                        {
                            string str = string.Format(@"select * from dtsuseridusbinfo where USBSN ='{0}'", 
                                SqlText(psn));
                            log.Info(str);
                            userDS = StrategyMonitor.Server.WebServiceHelper.GetInstance().Query(str);
                        }
                        catch (Exception exp)
                        {
                            log.Info(exp);
                        }
                        // An unbound serial ends the search; the watcher started above runs it
                        // again after the token is removed and reinserted.
                        if (userDS == null || userDS.Tables.Count == 0 || userDS.Tables[0].Rows.Count == 0)
                        {
                            ShowET99Status("此U盾未绑定环境");
                            return;
                        }
                        string dtsUserID = "";
                        string USBKeyID="";
                        // With several rows the last one wins.
                        foreach(DataRow dr in userDS.Tables[0].Rows)
                        {
                            dtsUserID = dr["DTSUserID"].ToString();
                            USBKeyID = dr["USBKeyID"].ToString();
                            log.InfoFormat("dtsUserID:{0} USBKeyID:{1}", dtsUserID, USBKeyID);
                        }
                        lock (m_ET99UserID)
                        {
                            m_ET99UserID = dtsUserID;
                        }
                        lock (m_ET99SN)
                        {
                            m_ET99SN = psn;
                        }
                        int.TryParse(USBKeyID, out m_ET99KeyID);

                        if (txtUserName == null) {
                            log.Info("txtUserName is null");
                            continue;
                        }
                        log.Info("CallBackClass.OwnerID:"+CallBackClass.OwnerID + " m_ET99UserID:"+m_ET99UserID);

                        // A known owner must match the token's user; otherwise the handle is
                        // cleared and the search ends.
                        if (CallBackClass.OwnerID != string.Empty && !m_ET99UserID.Equals(CallBackClass.OwnerID)) {
                            ShowET99Status("请插入Fabrikam认证的DTS账号U盾");
                            Thread.Sleep(1000);
                            USBHandle = IntPtr.Zero;
                            return;
                        }


                        // Fills the user name with the token's user when no DTS user is known and
                        // the request type is not investor.
                        if (txtUserName != null && (m_HasNoDtsUserID && CommonClass.LoginRequestType != "1"))
                        {
                            txtUserName.SetAttribute("value", dtsUserID);
                        }


                        log.InfoFormat("找到并打开ET99成功，PSN:{0}", psn);
                        findUSB = true;
                        break;
                    }
                   else
                   {
                       // A failed open is reported only once the page has finished loading; the
                       // search then retries after 2 s.
                       if (m_WebDocumentCompleted)
                       {
                           ShowET99Status("请重新插入U盾");
                       }
                   }
                }
                else//没找到U盾
                {
                    ShowET99Status("请插入U盾");
                }

                System.Threading.Thread.Sleep(2000);

            }

            if (findUSB)
            {
                ShowET99Status("信息读取成功");
            }
            else
            {
                ShowET99Status("读取U盾失败");
            }

        }

        /// <summary>
        /// 外网登录检查USBKEY的状态信息
        /// </summary>
        private void CheckET99Status()
        {
            // Polls every 2 s; when the token is gone it reports, starts ReFindET99Token and ends.
            string strPID = "";
            lock (m_ET99PID)
            {
                strPID = m_ET99PID;
            }

            byte[] pkey = System.Text.Encoding.ASCII.GetBytes(strPID);
            int count = 0;
            while (true)
            {
                uint iret = ET99API.et_FindToken(pkey, out count);
                if (iret != 0)//没找到U盾
                {
                    log.InfoFormat("U盾已被拔出，PID:{0}", strPID);
                    ShowET99Status("U盾被拔出");

                    new Thread(ReFindET99Token) { IsBackground = true }.Start();

                    return;

                }
                else
                {
                    System.Threading.Thread.Sleep(2000);
                }

            }
        }

        void ReFindET99Token()
        {
            // Waits while the user-name field is disabled, as it is while connecting or during a
            // login, before searching again.
            while (!txtUserName.Enabled)//登录控件被禁用
            {
                System.Threading.Thread.Sleep(1000);
            }

            ShowET99Status("请重新插入U盾");

            FindET99Token();
        }

        private void ShowET99Status(string status)
        {
            try
            {
                // Writes to the spare status label; returns when the form has no handle or is
                // disposed, and from other threads uses Invoke, so the token thread waits for the
                // label update.
                if (IsDisposed || !IsHandleCreated) {
                    return;
                }
                if (InvokeRequired)
                {
                    Invoke((EventHandler)((e, g) =>
                    {
                        toolStripStatusLabelempty.Text = status;
                    }));
                }
                else
                {
                    toolStripStatusLabelempty.Text = status;
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the browser fills a 594 x 370 borderless, top-most form centred on
        /// screen, with a status strip at the bottom; only the Load event is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webBrowserCtl = new System.Windows.Forms.WebBrowser();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelempty = new System.Windows.Forms.ToolStripStatusLabel();
            this.loadingCircleToolStripMenuItem1 = new StrategyMonitor.SMGui.CustomerControls.LoadingCircleToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowserCtl
            // 
            this.webBrowserCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserCtl.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserCtl.Location = new System.Drawing.Point(0, 0);
            this.webBrowserCtl.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserCtl.Name = "wbLogin";
            this.webBrowserCtl.ScrollBarsEnabled = false;
            this.webBrowserCtl.Size = new System.Drawing.Size(594, 370);
            this.webBrowserCtl.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelMsg,
            this.toolStripStatusLabelempty,
            this.loadingCircleToolStripMenuItem1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 348);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(594, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelVersion
            // 
            this.toolStripStatusLabelVersion.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
            this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(50, 17);
            this.toolStripStatusLabelVersion.Text = "version";
            // 
            // toolStripStatusLabelMsg
            // 
            this.toolStripStatusLabelMsg.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabelMsg.Name = "toolStripStatusLabelMsg";
            this.toolStripStatusLabelMsg.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabelempty
            // 
            this.toolStripStatusLabelempty.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabelempty.Name = "toolStripStatusLabelempty";
            this.toolStripStatusLabelempty.Size = new System.Drawing.Size(476, 17);
            this.toolStripStatusLabelempty.Spring = true;
            // 
            // loadingCircleToolStripMenuItem1
            // 
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.AccessibleName = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = System.Drawing.Color.DarkGreen;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 6;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Location = new System.Drawing.Point(527, 2);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 9;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 7;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 100;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Size = new System.Drawing.Size(22, 20);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 4;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.StylePreset = StrategyMonitor.SMGui.CustomerControls.LoadingCircle.StylePresets.Firefox;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.TabIndex = 1;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Text = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Size = new System.Drawing.Size(22, 20);
            this.loadingCircleToolStripMenuItem1.Text = "loadingCircleToolStripMenuItem1";
            // 
            // LoginDialog_Web
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 370);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.webBrowserCtl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDialog_Web";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "客户端登录";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LoginDialog_Web_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
