/*
 * Runs the administrator login form. On load it reads client configuration XML into shared
 * CallBackClass settings and fills a one-entry server list; the login button picks a connection
 * string, stores the credentials and calls Connect. Connect splits that string into a host, a port
 * and three subjects, then either hands off to ConnectLoginTools with a background reconnect
 * thread or calls the native library directly. Progress arrives as window messages in DefWndProc,
 * which chains event-type loading, SSL session setup, QuerySS or direct validation, and the login
 * message. ValidateUser_new ends the flow, setting DialogResult OK on success or calling
 * initStatus so the user can retry.
 */
namespace RaltaVo.Dialogs
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    using DataAccess;
    using DataAccess.Data;
    using DataAccess.DTSClientLog;
    using DataAccess.XmlData;
    using VELRITOR.Common;
    using RaltaVo;
    using RaltaVo.Common;
    using log4net;
    using LuaFrameWork;
    using DebugMonitor.DMGui;
    using LuaFrameWork.IPOperate;
    using LuaFrameWork.Logs;
    using LuaFrameWork.SMGui;
    using LuaFrameWork.SMGui.Common;
    using LuaFrameWork.SystemFile;
    using StrategyMonitor.Server;
    using StrategyMonitor.SMGui;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    public class LoginDialog_Admin : BaseParentForm, IEventListener
    {
        /// <summary>
        /// One logger per declaring type. Status text from SetLabelText and the connection-state
        /// dumps are written here.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private CheckBox checkBoxIsGetLocalData;
        private CheckBox checkBoxSavePwd;
        internal ComboBox comboBoxAccountType;
        private IContainer components;
        private string m_ConnectionName = "";
        private string m_connectStr = "";
        private string m_currentVersion = "";
        private IntPtr m_ParentHandle;
        private bool m_SSLSessionIsCallBack;
        private bool m_LoginSSIsCallBack;
        /// <summary>
        /// Volatile because the reconnect thread reads it in its loop while Connect writes it on
        /// the UI thread. Setting it true ends GetReConnectSCS at its next loop check.
        /// </summary>
        private volatile bool m_IsStopReconectSCS;
        /// <summary>
        /// Set true by every login click and cleared by SendLoginMessage. This limits each click to
        /// one login message, whether it comes from the click itself or from a later LOGINSSISRUN
        /// message.
        /// </summary>
        private bool m_isReconnect;
        /// <summary>
        /// Reset to false on each login click and set true once ValidateUser_new runs. In modes
        /// other than 1, SSLSESSION_ISINIT checks it so the same attempt is not validated twice.
        /// </summary>
        private bool m_isSSLCallBack;
        /// <summary>
        /// False until the first login click finishes. After that, the route is only chosen again
        /// when the selected server index differs from m_lastconextIndex.
        /// </summary>
        private bool m_isRetryLogin;
        private Thread m_subThreadReConnectSCS;
        /// <summary>
        /// Created the first time QuerySS runs and never cleared, so each form instance starts at
        /// most one checker thread.
        /// </summary>
        private Thread subCheckLoginSSStateThread;
        private LoginHelper m_LoginHelper;
        private LoginActionType m_ActionType;
        private DataAccess.Data.UserTableAccess access = new DataAccess.Data.UserTableAccess();
        private DataAccess.Data.UserStateTableAccess stateAccess = new DataAccess.Data.UserStateTableAccess();
        /// <summary>
        /// Starts at -1 so the first comparison against SelectedIndex (0 or more) always counts as
        /// a server change. Only the IsuserLB == 1 path updates it.
        /// </summary>
        private int m_lastconextIndex = -1;
        private VirtualKeyBoardDialog keyboardDialog;
        /// <summary>
        /// Written by the LoadEventTypeDB worker thread and polled by the IsInit loop in
        /// DefWndProc. Connect and SSLSESSION_ISINIT reset it to false.
        /// </summary>
        private bool loadEventTypeFromDBSuccess;
        private bool m_isUpdateFilished;
        private Label labelPwd;
        private Label labelSearch;
        private Label labelServer;
        private Label labelUid;
        private Label labelVersion;
        private PictureBox pictureBox1;
        internal ComboBox remoteHostComboBox;
        private Button buttonCancel;
        private Button buttonOK;
        private TextBox textBoxPwd;
        public TextBox textBoxUserID;
        private string routeFilePath = (Application.StartupPath + @"\Route.txt");
        private const string REMOTE_HOST = "SOHS/REMOTE_HOST/HOST";

        /// <summary>
        /// Builds the controls first, so the image, the optional alternative layout and the
        /// LoginHelper all work on existing controls. The layout is suspended while the image and
        /// style are applied, then resumed without an immediate layout pass.
        /// </summary>
        public LoginDialog_Admin()
        {
            this.InitializeComponent();
            base.SuspendLayout();
            CommonClass.SetLoginImg(this.pictureBox1);
            // Only these two version values switch to the wider SetHYStyle layout, which is also
            // the only place the save-password checkbox becomes visible.
            if ((CommonClass.CurrentVersion == QuaveTro.ZgjYhxTg) || (CommonClass.CurrentVersion == QuaveTro.ZgjYhxNoTg))
            {
                this.SetHYStyle();
            }
            CommonClass.SetFormIcon(this);
            base.ResumeLayout(false);
            // LoginHelper receives the ID, password, server and account-type controls.
            // SaveLoginInfo in the login handler later stores what was entered in them.
            this.m_LoginHelper = LoginHelper.GetInstance(this.textBoxUserID, this.textBoxPwd, this.remoteHostComboBox, this.comboBoxAccountType);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it and returns Cancel to the caller.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Records the change-password action. If the shared connection flag is already set, it
        /// only disables OK; otherwise it starts a connection the same way login does.
        /// </summary>
        private void buttonChPwd_Click(object sender, EventArgs e)
        {
            this.m_ActionType = LoginActionType.ChangePwd;
            if (CallBackClass.IsConnectState)
            {
                this.buttonOK.Enabled = false;
            }
            else
            {
                this.Connect();
            }
        }

        /// <summary>
        /// Works as a toggle: the first press creates and shows the on-screen keyboard, and a press
        /// while it is open closes it. A keyboard that was closed by other means is disposed, so a
        /// new one is created.
        /// </summary>
        private void buttonKeyBoard_Click(object sender, EventArgs e)
        {
            if ((this.keyboardDialog == null) || this.keyboardDialog.IsDisposed)
            {
                this.keyboardDialog = new VirtualKeyBoardDialog();
            }
            else
            {
                this.keyboardDialog.Close();
                return;
            }
            // The keyboard gets this form's handle and owner before it is shown. DefWndProc
            // handles VITUALKEYCODE messages by typing into the password box.
            this.keyboardDialog.KeyBoardMainFormHander = base.Handle;
            this.keyboardDialog.paratForm = this;
            this.keyboardDialog.TopMost = true;
            this.keyboardDialog.Show(this);
        }

        /// <summary>
        /// Validates the user ID, chooses a route if needed, stores the credentials in shared state
        /// and saved login info, then either reuses the current connection or reconnects. The Dt1
        /// to Dt3 timestamps mark the phases for timing logs.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            WriteLogs.Dt1 = DateTime.Now;
            // Re-arms the single login send for this click and clears the validated-this-attempt
            // flag. Stale values from an earlier attempt would otherwise block or duplicate
            // validation.
            this.m_isReconnect = true;
            this.m_isSSLCallBack = false;
            if (this.keyboardDialog != null)
            {
                this.keyboardDialog.Close();
            }
            CallBackClass.IsGetLocalData = this.checkBoxIsGetLocalData.Checked;
            // A user ID that fails the half-width check is rejected before any network work, and
            // focus goes back to the ID box.
            if (!CommonClass.IsBanJiao(this.textBoxUserID.Text))
            {
                MessageBox.Show("请输入半角字符!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.textBoxUserID.Select();
            }
            else
            {
                this.m_ActionType = LoginActionType.Login;
                this.labelSearch.Visible = true;
                // Route selection is skipped on retries to the same server. For example, the first
                // click with index 0 selects a route; a second click on index 0 in mode 1 reuses
                // m_connectStr; choosing index 1 selects again. In other modes m_lastconextIndex
                // stays -1, so every click selects again.
                if (!this.m_isRetryLogin)
                {
                    this.SetLabelText("正在选择最快线路......");
                    WriteLogs.Dt2 = DateTime.Now;
                    // SelectedValue is the ipport column set up in loadIpAndPort, and the result
                    // becomes the connection string that Connect splits on '|'.
                    this.m_connectStr = CommonClass.CheckLoginConnect(this.remoteHostComboBox.Text, this.remoteHostComboBox.SelectedValue.ToString());
                    WriteLogs.Dt3 = DateTime.Now;
                }
                else if (this.remoteHostComboBox.SelectedIndex != this.m_lastconextIndex)
                {
                    this.SetLabelText("正在选择最快线路......");
                    WriteLogs.Dt2 = DateTime.Now;
                    this.m_connectStr = CommonClass.CheckLoginConnect(this.remoteHostComboBox.Text, this.remoteHostComboBox.SelectedValue.ToString());
                    WriteLogs.Dt3 = DateTime.Now;
                }
                // The trimmed ID and password go to shared state. The untrimmed ID text is what
                // SaveLoginInfo receives below.
                CallBackClass.LoginUserID = this.textBoxUserID.Text.Trim();
                CallBackClass.LoginPassword = this.textBoxPwd.Text.Trim();
                string loginUserId = this.textBoxUserID.Text;
                string serverId = this.m_connectStr;
                // The account type combo is hidden by default and may have no selection, so a null
                // value becomes an empty string.
                string accountType = (this.comboBoxAccountType.SelectedValue == null) ? "" : this.comboBoxAccountType.SelectedValue.ToString();
                string loginPwd = "";
                // The password is only stored when the save-password box is both visible
                // (SetHYStyle layout) and checked; otherwise an empty password is saved.
                if (this.checkBoxSavePwd.Visible && this.checkBoxSavePwd.Checked)
                {
                    loginPwd = this.textBoxPwd.Text.Trim();
                }
                this.m_LoginHelper.SaveLoginInfo(loginUserId, serverId, accountType, loginPwd);
                CallBackClass.LoginServerName = this.remoteHostComboBox.Text;
                CallBackClass.Login_ConnectionStr = this.m_connectStr;
                // In mode 1 an existing connection to the same server index is reused by sending
                // the login message directly. m_isReconnect was set true at the top of this
                // handler, so here it never blocks reuse.
                if (CallBackClass.IsuserLB == 1)
                {
                    if (CallBackClass.IsConnectState && (this.remoteHostComboBox.SelectedIndex == this.m_lastconextIndex) && this.m_isReconnect)
                    {
                        this.buttonOK.Enabled = false;
                        this.SendLoginMessage();
                    }
                    else
                    {
                        this.Connect();
                        this.m_lastconextIndex = this.remoteHostComboBox.SelectedIndex;
                    }
                }
                else
                {
                    this.Connect();
                }
                // Set after every attempt, successful or not, so later clicks use the retry rule
                // above.
                this.m_isRetryLogin = true;
            }
        }

        private void buttonStartScan_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Initializes the native library with the user ID and the stored PIN, reads the user name
        /// and key into buffers sized by the library's maximum lengths, and converts both buffers
        /// to strings before checking the read status. The check fails if the status is non-zero,
        /// if the name differs from the typed ID, or if the MD5 hex of the key differs from the
        /// trimmed usbKey.
        /// </summary>
        private bool CheckUSBKey(string userID, string usbKey)
        {
            MethodFormCppDll.initialize();
            MethodFormCppDll.setUserID(userID);
            MethodFormCppDll.setPin(CallBackClass.USBkeyPin);
            string userName = "";
            string userKey = "";
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int pKeyLen = 0;
            num2 = MethodFormCppDll.getMaxUserIDLen();
            num3 = MethodFormCppDll.getMaxKeyLen();
            byte[] buffer = new byte[num2];
            byte[] pKeyData = new byte[num3];
            num = MethodFormCppDll.readFinalKey(buffer, pKeyData, ref pKeyLen);
            userName = MethodFormCppDll.ConverntToUnicodeString(buffer);
            userKey = MethodFormCppDll.ConverntToUnicodeString(pKeyData);
            if (num != 0)
            {
                MessageBox.Show("读取USBkey数据出错!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (userName != this.textBoxUserID.Text)
            {
                MessageBox.Show("USBkey用户同登录用户不匹配!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            string convertString = this.GetMD5Data(userKey);
            if (!usbKey.Trim().Equals(convertString))
            {
                MessageBox.Show("USBkey密钥不匹配!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tears down any previous reconnect thread and SCS session, then parses m_connectStr. In
        /// load-balanced modes (IsuserLB &gt; 0) it uses ConnectLoginTools plus a reconnect thread;
        /// in mode 0 it passes the subjects, host and port straight to the native library. Any
        /// exception shows a failure message and closes the dialog.
        /// </summary>
        private void Connect()
        {
            WriteLogs.Dt4 = DateTime.Now;
            try
            {
                // The stop flag is set before Abort and Join so the loop would also end on its
                // own. Exceptions from stopping the thread are logged and the connection attempt
                // continues.
                if (this.m_subThreadReConnectSCS != null)
                {
                    this.m_IsStopReconectSCS = true;
                    try
                    {
                        this.m_subThreadReConnectSCS.Abort();
                        this.m_subThreadReConnectSCS.Join();
                        this.m_subThreadReConnectSCS = null;
                    }
                    catch (Exception ex)
                    {
                        this.log.Info(ex);
                    }

                }
                // Clears the old session and the event-type flag so results from a previous
                // attempt cannot satisfy the IsInit polling loop.
                ConnectLoginTools.GetInstance().ClearSCSSession();
                this.loadEventTypeFromDBSuccess = false;
                this.m_IsStopReconectSCS = false;
                // BeginInvoke needs a created handle, so the status text is skipped for a form
                // without one or one already disposed.
                if (base.IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(new SetLabelTextHander(this.SetLabelText), new object[] { "系统正在搜索服务器......" });
                }
                this.labelSearch.Visible = true;
                this.buttonOK.Enabled = false;
                // Both shared handles are set to this form, whose DefWndProc is where the
                // connection progress messages are handled.
                CallBackClass.WindowFormHandle = base.Handle;
                CallBackClass.MainFormHanlde = base.Handle;
                MethodFormCppDll.initializeDBLibReplay(CallBackClass.ModifDataCallBackMethod, CallBackClass.QueryDataCallBack);
                // The expected format is "host:port|subject1|subject2|subject3". For example,
                // "hostA:9000|S1|S2|S3" splits into four parts, and the first part splits on ':'
                // into "hostA" and "9000", giving port 9000.
                string[] result = this.m_connectStr.Split(new char[] { '|' });
                if (CallBackClass.IsuserLB > 0)
                {
                    // In the load-balanced branch a malformed string shows the message and resets
                    // the buttons, then drops to the end of the try block without connecting.
                    if (result.Length != 0x4)
                    {
                        MessageBox.Show(this, "服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.initStatus();
                    }
                    else
                    {
                        CallBackClass.SCSGUIEDIT_CALP_SUBJECT = result[1];
                        CallBackClass.SCSMONITOR_CALP_SUBJECT = result[2];
                        CallBackClass.SCSSSL_CALP_SUBJECT = result[3];
                        ConnectLoginTools.GetInstance().InitialCBIPPortList();
                        ConnectLoginTools.GetInstance().ConnectDTSServer();
                        // A reconnect thread is only started when none is recorded. The clean-up
                        // above normally clears the field, so each Connect usually starts a fresh
                        // one.
                        if (this.m_subThreadReConnectSCS == null)
                        {
                            this.m_subThreadReConnectSCS = new Thread(new ThreadStart(this.GetReConnectSCS));
                            this.m_subThreadReConnectSCS.IsBackground = true;
                            this.m_subThreadReConnectSCS.Start();
                        }
                    }
                }
                else
                {
                    if (result.Length != 0x4)
                    {
                        MessageBox.Show(this, "服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.initStatus();
                        return;
                    }
                    string[] strHostIpPort = result[0].Split(new char[] { ':' });
                    if (strHostIpPort.Length != 2)
                    {
                        MessageBox.Show(this, "服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.initStatus();
                        return;
                    }
                    string strHostIp = strHostIpPort[0].ToString();
                    string vPort = strHostIpPort[1].ToString();
                    // A non-numeric port makes Convert.ToInt32 throw FormatException, which the
                    // outer catch turns into the failure message and closes the form.
                    int nPort = Convert.ToInt32(vPort);
                    CallBackClass.SCSGUIEDIT_CALP_SUBJECT = result[1];
                    CallBackClass.SCSMONITOR_CALP_SUBJECT = result[2];
                    CallBackClass.SCSSSL_CALP_SUBJECT = result[3];
                    CallBackClass.HostIp = strHostIp;
                    CallBackClass.HostPort = nPort;
                    MethodFormCppDll.changeSubjects(CallBackClass.SCSGUIEDIT_CALP_SUBJECT, CallBackClass.SCSMONITOR_CALP_SUBJECT, CallBackClass.SCSSSL_CALP_SUBJECT);
                    MethodFormCppDll.controlGUISCS(1, strHostIp, nPort);
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(base.GetType().Name, ex);
                MessageBox.Show("连接服务器失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                base.Close();
            }
        }

        /// <summary>
        /// Reads the portfolio and strategy IDs from the first SOHS/LoginPSV node into shared
        /// state, then looks up the matching version. Both attributes must exist on that node. With
        /// no node, the shared values are left unchanged.
        /// </summary>
        private void GetLoginSSPSV()
        {
            XmlDocument doc = ReadData.GetClientConfigXmlDoc();
            XmlNodeList mXmlNodeList = doc.SelectNodes("SOHS/LoginPSV");
            if (mXmlNodeList.Count > 0)
            {
                CallBackClass.Loginss_PortfolioID = mXmlNodeList[0].Attributes["portfolioID"].Value.ToString();
                CallBackClass.Loginss_StrategyID = mXmlNodeList[0].Attributes["strategyID"].Value.ToString();
                CallBackClass.Loginss_VersionID = this.GetLoginSSVersion(CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID);
            }
        }

        /// <summary>
        /// Filters the portfolio-strategy table by both IDs, with single quotes doubled, and keeps
        /// only versions whose value ends with the "_1" suffix after a wildcard. Only the first row
        /// is used. Returns an empty string when no row matches.
        /// </summary>
        private string GetLoginSSVersion(string portfolioID, string strategyID)
        {
            DTSUserPortfolioStrategyTable access = new DTSUserPortfolioStrategyTable();
            string sqlquery = string.Format(" PortfolioID= '{0}' and StrategyID ='{1}' and SVNVersion like '%{2}'", portfolioID.Replace("'", "''"), strategyID.Replace("'", "''"), "_1");
            DataTable dt = access.QueryTableSyncDBData(CallBackClass.ClientSession, sqlquery);
            if (dt.Rows.Count > 0)
            {
                // The owning user ID is recorded only when the arguments are the current shared
                // login IDs, which is always true when called from GetLoginSSPSV.
                if ((portfolioID == CallBackClass.Loginss_PortfolioID) && (strategyID == CallBackClass.Loginss_StrategyID))
                {
                    CallBackClass.Loginss_UserID = dt.Rows[0]["UserID"].ToString().Trim();
                }
                return dt.Rows[0]["SVNVersion"].ToString().Trim();
            }
            return "";
        }

        /// <summary>
        /// Returns the literal "error" for empty input; otherwise it hashes the Encoding.Default
        /// bytes with MD5. BitConverter gives uppercase pairs such as "9E-10-7D", and removing the
        /// dashes leaves 32 uppercase hex characters, the form compared in CheckUSBKey.
        /// </summary>
        private string GetMD5Data(string convertString)
        {
            if (convertString == "")
            {
                return "error";
            }
            MD5CryptoServiceProvider md5Pro = new MD5CryptoServiceProvider();
            string convertResult = BitConverter.ToString(md5Pro.ComputeHash(Encoding.Default.GetBytes(convertString), 0, convertString.Length));
            convertResult = convertResult.Replace("-", "");
            return convertResult;
        }

        /// <summary>
        /// Background loop started by Connect. After each RECONNECT_INTERVAL sleep it retries
        /// ConnectDTSServer until both the connection and SCS flags are true, then logs the
        /// connection state and exits. It also exits when m_IsStopReconectSCS is set.
        /// </summary>
        private void GetReConnectSCS()
        {
            int i = 0;
            while (!this.m_IsStopReconectSCS)
            {
                Thread.Sleep(CallBackClass.RECONNECT_INTERVAL);
                if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS)
                {
                    ConnectLoginTools.GetInstance().ConnectDTSServer();
                }
                else
                {
                    this.log.DebugFormat("连接成功!{0} CPS :{1} SCS :{2} SSL :{3} IP: {4} Port:{5} SSLPort:{6}", new object[] { i, CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL, CallBackClass.HostIp, CallBackClass.HostPort, CallBackClass.SSLPort });
                    return;
                }
            }
        }

        /// <summary>
        /// Counts every file under the application folder: the top-level files plus a recursive
        /// count for each subfolder. A folder that cannot be listed makes Directory throw.
        /// </summary>
        private int GetProgramFileCount()
        {
            int fileCount = 0;
            fileCount = Directory.GetFiles(Application.StartupPath).Length;
            string[] subDirPath = Directory.GetDirectories(Application.StartupPath);
            foreach (string spath in subDirPath)
            {
                fileCount += this.GetSubFolderCount(spath);
            }
            return fileCount;
        }

        /// <summary>
        /// Depth-first recursion: the files in this folder plus the totals of all nested
        /// subfolders. A folder with no subfolders ends the recursion.
        /// </summary>
        private int GetSubFolderCount(string filePath)
        {
            int fileCount = Directory.GetFiles(filePath).Length;
            string[] subDirPath = Directory.GetDirectories(filePath);
            foreach (string spath in subDirPath)
            {
                fileCount += this.GetSubFolderCount(spath);
            }
            return fileCount;
        }

        /// <summary>
        /// Creates and positions the controls and wires OK, Cancel, Load and FormClosing.
        /// AcceptButton and CancelButton let Enter start a login and Esc cancel. The local-data
        /// box, save-password box, version label, account combo and status label start hidden;
        /// later code shows them as needed.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelUid = new Label();
            this.labelServer = new Label();
            this.textBoxUserID = new TextBox();
            this.textBoxPwd = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.checkBoxIsGetLocalData = new CheckBox();
            this.labelSearch = new Label();
            this.labelPwd = new Label();
            this.remoteHostComboBox = new ComboBox();
            this.pictureBox1 = new PictureBox();
            this.labelVersion = new Label();
            this.comboBoxAccountType = new ComboBox();
            this.checkBoxSavePwd = new CheckBox();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.labelUid.AutoSize = true;
            this.labelUid.Location = new Point(0x10, 0x81);
            this.labelUid.Name = "labelUid";
            this.labelUid.Size = new Size(0x35, 12);
            this.labelUid.TabIndex = 0;
            this.labelUid.Text = "用户号：";
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new Point(0x10, 0x9e);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new Size(0x35, 12);
            this.labelServer.TabIndex = 1;
            this.labelServer.Text = "服务器：";
            this.textBoxUserID.ImeMode = ImeMode.Disable;
            this.textBoxUserID.Location = new Point(0x46, 0x7f);
            this.textBoxUserID.Name = "textBoxUserID";
            this.textBoxUserID.Size = new Size(0x63, 0x15);
            this.textBoxUserID.TabIndex = 1;
            this.textBoxPwd.ImeMode = ImeMode.Disable;
            this.textBoxPwd.Location = new Point(0xfd, 0x7f);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new Size(0x63, 0x15);
            this.textBoxPwd.TabIndex = 2;
            this.buttonOK.Location = new Point(0xd8, 190);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x41, 0x16);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "登录";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(0x11f, 190);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x41, 0x16);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.checkBoxIsGetLocalData.AutoSize = true;
            this.checkBoxIsGetLocalData.Checked = true;
            this.checkBoxIsGetLocalData.CheckState = CheckState.Checked;
            this.checkBoxIsGetLocalData.Location = new Point(0x72, 180);
            this.checkBoxIsGetLocalData.Name = "checkBoxIsGetLocalData";
            this.checkBoxIsGetLocalData.Size = new Size(0x60, 0x10);
            this.checkBoxIsGetLocalData.TabIndex = 6;
            this.checkBoxIsGetLocalData.Text = "同步本地数据";
            this.checkBoxIsGetLocalData.UseVisualStyleBackColor = true;
            this.checkBoxIsGetLocalData.Visible = false;
            this.labelSearch.AutoSize = true;
            this.labelSearch.ForeColor = Color.Black;
            this.labelSearch.Location = new Point(0xd0, 0x9d);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new Size(0x95, 12);
            this.labelSearch.TabIndex = 8;
            this.labelSearch.Text = "系统正在搜索服务器......";
            this.labelSearch.Visible = false;
            this.labelPwd.AutoSize = true;
            this.labelPwd.Location = new Point(0xc5, 0x81);
            this.labelPwd.Name = "labelPwd";
            this.labelPwd.Size = new Size(0x35, 12);
            this.labelPwd.TabIndex = 9;
            this.labelPwd.Text = "密  码：";
            this.remoteHostComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.remoteHostComboBox.FormattingEnabled = true;
            this.remoteHostComboBox.Location = new Point(70, 0x9c);
            this.remoteHostComboBox.Name = "remoteHostComboBox";
            this.remoteHostComboBox.Size = new Size(0x11a, 20);
            this.remoteHostComboBox.TabIndex = 5;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(380, 0x5f);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(0x10, 190);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(0x23, 12);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "版本:";
            this.labelVersion.Visible = false;
            this.comboBoxAccountType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxAccountType.FormattingEnabled = true;
            this.comboBoxAccountType.Location = new Point(0xf3, 0x95);
            this.comboBoxAccountType.Name = "comboBoxAccountType";
            this.comboBoxAccountType.Size = new Size(0x6d, 20);
            this.comboBoxAccountType.TabIndex = 11;
            this.comboBoxAccountType.Visible = false;
            this.checkBoxSavePwd.AutoSize = true;
            this.checkBoxSavePwd.Checked = true;
            this.checkBoxSavePwd.CheckState = CheckState.Checked;
            this.checkBoxSavePwd.Location = new Point(0x72, 0xc2);
            this.checkBoxSavePwd.Name = "checkBoxSavePwd";
            this.checkBoxSavePwd.Size = new Size(0x48, 0x10);
            this.checkBoxSavePwd.TabIndex = 6;
            this.checkBoxSavePwd.Text = "保存密码";
            this.checkBoxSavePwd.UseVisualStyleBackColor = true;
            this.checkBoxSavePwd.Visible = false;
            base.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(380, 220);
            base.Controls.Add(this.comboBoxAccountType);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.remoteHostComboBox);
            base.Controls.Add(this.labelPwd);
            base.Controls.Add(this.labelSearch);
            base.Controls.Add(this.checkBoxSavePwd);
            base.Controls.Add(this.checkBoxIsGetLocalData);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.textBoxPwd);
            base.Controls.Add(this.textBoxUserID);
            base.Controls.Add(this.labelVersion);
            base.Controls.Add(this.labelServer);
            base.Controls.Add(this.labelUid);
            this.Font = new Font("宋体", 9f);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "LoginDialog_Admin";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DTS管理终端";
            base.Load += new EventHandler(this.LoginDialog_Load);
            base.FormClosing += new FormClosingEventHandler(this.LoginDialog_Admin_FormClosing);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Shared failure reset: hides the status label and re-enables OK so the user can try
        /// again. Every error path in the login flow ends here.
        /// </summary>
        private void initStatus()
        {
            this.labelSearch.Visible = false;
            this.buttonOK.Enabled = true;
        }

        /// <summary>
        /// Reads ClientConfig.xml directly with external resolution off. If the first FRESHCLAM
        /// node's lastTime plus interval days has passed, it writes the current time back, saves
        /// the file and returns true; otherwise it returns false. For example, with lastTime T and
        /// interval 7 it returns true once the current time reaches T + 7 days. Unparsable
        /// attributes throw.
        /// </summary>
        private bool IsNeedRefreshScamDB()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Application.StartupPath + @"\ClientConfig.xml");
            XmlNodeList freshClamNodes = doc.SelectNodes("SOHS/CLAMAV/FRESHCLAM");
            if ((freshClamNodes != null) && (freshClamNodes.Count > 0))
            {
                DateTime lastTime = DateTime.MinValue;
                lastTime = DateTime.Parse(freshClamNodes[0].Attributes["lastTime"].Value.ToString());
                int interval = 0;
                interval = int.Parse(freshClamNodes[0].Attributes["interval"].Value.ToString());
                if (lastTime.AddDays((double)interval) <= DateTime.Now)
                {
                    string nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    freshClamNodes[0].Attributes["lastTime"].Value = nowTime;
                    doc.Save(Application.StartupPath + @"\ClientConfig.xml");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Loads settings from the client configuration into CallBackClass, builds the single
        /// server row from already-populated shared values, and binds it to the server combo. Most
        /// numeric settings keep their previous value when the XML text is not an integer.
        /// </summary>
        private void loadIpAndPort()
        {
            int tmp = 0;
            XmlDocument doc = ReadData.GetClientConfigXmlDoc();
            XmlNodeList onodelist = doc.SelectNodes("SOHS/ISUSELB");
            if (onodelist.Count > 0)
            {               
                if (int.TryParse(onodelist[0].InnerText, out tmp))
                    CallBackClass.IsuserLB =tmp;
            }
            DataTable remotehost = new DataTable("remoteHostInfo");
            remotehost.Columns.Add("hostName");
            remotehost.Columns.Add("ipport");
            
            // In mode 1 the native host/port list is cleared before the server list is rebuilt.
            if (CallBackClass.IsuserLB == 1)
            {
                MethodFormCppDll.clrCalpHostPort();
            }
            DataRow row = remotehost.NewRow();
            row["hostName"] = CallBackClass.HostName;
            // Produces the four-part '|' string that Connect later expects, with the host list as
            // the first part.
            row["ipport"] = CallBackClass.HostIpList + "|" + CallBackClass.SCSGUIEDIT_CALP_SUBJECT + "|" + CallBackClass.SCSMONITOR_CALP_SUBJECT + "|" + CallBackClass.SCSSSL_CALP_SUBJECT;
            remotehost.Rows.Add(row);
            this.remoteHostComboBox.DataSource = remotehost;
            this.remoteHostComboBox.DisplayMember = "hostName";
            this.remoteHostComboBox.ValueMember = "ipport";
            // Selecting index 0 makes SelectedValue non-null, which the login click relies on when
            // it calls ToString on it.
            this.remoteHostComboBox.SelectedIndex = 0;
           
            XmlNodeList mXmlNodeList = doc.SelectNodes("SOHS/LOCKSCREEN");
            if (mXmlNodeList != null && mXmlNodeList.Count > 0)
            {
                // TryParse writes 0 on failure, so a bad value is clamped to 1 like any value
                // below 1. Minutes become seconds: "5" gives 300, and an invalid value gives 60.
                int time = 1;
                int.TryParse(mXmlNodeList[0].Attributes["minute"].Value.ToString(), out time);
                if (time < 1)
                {
                    time = 1;
                }
                CallBackClass.HideFormTime = time * 60;
                CallBackClass.HideFormMaxTime = time * 60;
            }
            XmlNodeList isManager = doc.SelectNodes("SOHS/ISMANAGERMODE");
            if (isManager.Count > 0)
            {
                CallBackClass.ISMANAGERMODE = isManager[0].InnerText;
            }
            XmlNodeList mSubverionXMLNode = doc.SelectNodes("SOHS/SUBVERIONXMLNODE");
            if (mSubverionXMLNode.Count > 0)
            {
                CallBackClass.SubverionXMLNode = string.Format("{0}/{1}", mSubverionXMLNode[0].Attributes["NODENAME"].Value.ToString(), mSubverionXMLNode[0].Attributes["SUBNODENAME"].Value.ToString());
            }
            XmlNodeList isEditMode = doc.SelectNodes("SOHS/ISEDITMODE");
            if (isEditMode.Count > 0)
            {
                // Only "1" turns edit mode on; any other value leaves the shared setting as it
                // was.
                if (isEditMode[0].InnerXml == "1")
                {
                    CallBackClass.ISEDITMODE =  1;
                }
            }
            XmlNodeList controlSSInterVel = doc.SelectNodes("SOHS/CONTROLSS_INTERVAL");
            if (controlSSInterVel.Count > 0)
            {
                if (int.TryParse(controlSSInterVel[0].InnerXml, out tmp))
                    CallBackClass.CONTROLSS_INTERVAL =  tmp;
            }
            XmlNodeList reconnectScsInterval = doc.SelectNodes("SOHS/RECONNECT_INTERVAL");
            if (reconnectScsInterval.Count > 0)
            {
              
                if (int.TryParse(reconnectScsInterval[0].InnerXml, out tmp))
                    CallBackClass.RECONNECT_INTERVAL = tmp;
            }
            XmlNodeList mControlSSInterval = doc.SelectNodes("SOHS/CONTROL_SS_INTERVAL");
            if (mControlSSInterval.Count > 0)
            {
                if (int.TryParse(mControlSSInterval[0].InnerXml, out tmp))
                    CallBackClass.CONTROL_SS_INTERVAL = tmp;
            }
            XmlNodeList mControlSSMaxCount = doc.SelectNodes("SOHS/CONTROL_SS_MAX_COUNT");
            if (mControlSSMaxCount.Count > 0)
            {
                if (int.TryParse(mControlSSMaxCount[0].InnerXml, out tmp))
                    CallBackClass.CONTROL_SS_MAX_COUNT = tmp;
            }
            XmlNodeList mCurrentVersion = doc.SelectNodes("SOHS/Version");
            if (mCurrentVersion.Count > 0)
            {
                this.m_currentVersion = mCurrentVersion[0].InnerText;
            }
            XmlNodeList isUseDynamicCode = doc.SelectNodes("SOHS/AUTHCONFIG/ISUSEDYNAMICCODE");
            if (isUseDynamicCode.Count > 0)
            {
                CallBackClass.IsUseDynamicCode = isUseDynamicCode[0].InnerXml;
            }
            // Runs after the DataSource is bound so the measured items are the real host names.
            this.SetComboboxWidth(this.remoteHostComboBox);       
        }

        /// <summary>
        /// Runs on the worker thread started in the IsInit case. A native return of 1 means
        /// success; anything else clears the flag the UI loop polls.
        /// </summary>
        private void LoadEventTypeDB()
        {
            if (MethodFormCppDll.loadEventTypeFromDB(CallBackClass.ClientSession) == 1)
            {
                this.loadEventTypeFromDBSuccess = true;
            }
            else
            {
                this.loadEventTypeFromDBSuccess = false;
            }
        }

        /// <summary>
        /// Marks the session as the admin version and disables the buttons while the configuration
        /// is read. It then sets the title and version text, deletes the route file when route
        /// checking is on, and focuses the password box for two version values.
        /// </summary>
        private void LoginDialog_Load(object sender, EventArgs e)
        {
            this.log.Info("form load");
            CallBackClass.IsAdminVersion = true;
            this.SetUIEnable(false);
            this.loadIpAndPort();
            this.SetUIEnable(true);
            this.SetVersionInfo();
            this.ShowCurrentVersionInfo();
            if (CallBackClass.IsCheckRoute)
            {
                G49_50RoutesTools tools = new G49_50RoutesTools();
                string filePath = tools.routesFilePath();
                tools.DeleteRoute(filePath);
            }
            if ((CommonClass.CurrentVersion == QuaveTro.B41) || (CommonClass.CurrentVersion == QuaveTro.B46))
            {
                this.textBoxPwd.Select();
            }
        }

        private void LoginDialog_Admin_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.log.Info("form close");
        }

        public void OnEventMessage(IEventMessage msg)
        {
        }

        /// <summary>
        /// Only RequestReplyEvent messages are forwarded to validation; all other event IDs are
        /// ignored.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (ssMsgContainer.EventID == "RequestReplyEvent")
            {
                this.ValidateUser(ssMsgContainer);
            }
        }

        /// <summary>
        /// Drives the connection sequence from native window messages. The early returns in the
        /// IsInit case skip base.DefWndProc; every other path falls through to it.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case MethodFormCppDll.VITUALKEYCODE:
                    this.SendVirtualKey(m);
                    break;

                // Requires a non-zero ClientSession. It loads global variables, starts event-type
                // loading on a worker thread, and polls every 100 ms on the UI thread until
                // loading succeeds, the connection drops, or the timeout from CommonData passes.
                // With a 30-second timeout that is about 300 checks.
                case MethodFormCppDll.IsInit:
                    if (base.IsHandleCreated && !IsDisposed)
                    {
                        BeginInvoke(new SetLabelTextHander(this.SetLabelText), new object[] { "正在连接SSL端口......" });
                    }
                    this.log.Debug("loadEventTypeFromDB\r\nClientSession=" + CallBackClass.ClientSession);
                    if (CallBackClass.ClientSession == IntPtr.Zero)
                    {
                        MessageBox.Show(this, "未取到ClientSession", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.initStatus();
                        return;
                    }
                    GlobalVariableHelper.GetGlobalVariableData();
                    Thread thread = new Thread(new ThreadStart(this.LoadEventTypeDB));
                    thread.Start();
                    DateTime dateTime = DateTime.Now;
                    do
                    {
                        if (this.loadEventTypeFromDBSuccess)
                        {
                            thread.Abort();
                            break;
                        }
                        if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS)
                        {
                            thread.Abort();
                            CallBackClass.IsConnectState = false;
                            DTSMessageBox.Show("服务器连接断开，请重试。", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, DTSMessageBox.MessageBoxEvent.delegate1);
                            this.initStatus();
                            return;
                        }
                        Thread.Sleep(100);
                        TimeSpan usedTime = DateTime.Now - dateTime;
                        if (usedTime.TotalSeconds >= CommonData.GetOverTimeSecond())
                        {
                            thread.Abort();
                            CallBackClass.IsConnectState = false;
                            MessageBox.Show("服务器超时,请检查网络状况", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.initStatus();
                            return;
                        }
                    }
                    while (true);
                    this.log.Debug("Connect SCS end! ");
                    WriteLogs.Dt5 = DateTime.Now;
                    break;

                // Clears the event-type flag for the next attempt. Mode 1 queries the login
                // service through QuerySS; other modes validate directly, unless this attempt has
                // already been validated.
                case MethodFormCppDll.SSLSESSION_ISINIT:
                    this.loadEventTypeFromDBSuccess = false;
                    if (base.IsHandleCreated && !IsDisposed)
                    {
                        BeginInvoke(new SetLabelTextHander(this.SetLabelText), new object[] { "SSL端口连接成功" });
                    }
                    this.log.Debug("SSLSession 连接成功! ");
                    if (CallBackClass.IsuserLB == 1)
                    {
                        this.QuerySS();
                    }
                    else if (!this.m_isSSLCallBack)
                    {
                        this.ValidateUser(null);
                    }
                    this.log.Debug("ControlLoginSS end! ");
                    break;

                // Sets the flag that stops the QuerySS checker thread. A login message is sent
                // only if this click has not sent one yet.
                case MethodFormCppDll.LOGINSSISRUN:
                    this.m_LoginSSIsCallBack = true;
                    this.log.Info("MethodFormCppDll.LOGINSSISRUN");
                    if (this.m_isReconnect)
                    {
                        this.SendLoginMessage();
                        this.log.Debug("SendLoginSSMsg end! ");
                    }
                    break;

                case MethodFormCppDll.LOGINRESULT:
                    this.log.Debug("ValidateUser end! ");
                    break;
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Registers an empty status entry for the login portfolio, strategy and version under the
        /// shared dictionary's lock, then sends the control request with the value -1 cast to
        /// SSEnum. A checker thread resends the request until the login service answers.
        /// </summary>
        private void QuerySS()
        {
            this.GetLoginSSPSV();
            lock (CallBackClass.SsStatusDic)
            {
                CallBackClass.PSV lPsv = new CallBackClass.PSV();
                lPsv.portfolioID = CallBackClass.Loginss_PortfolioID;
                lPsv.strategyID = CallBackClass.Loginss_StrategyID;
                lPsv.versionID = CallBackClass.Loginss_VersionID;
                SSInfo tmpInfo = new SSInfo();
                CallBackClass.SsStatusDic[lPsv] = tmpInfo;
                CallBackClass.ControlSS((SSEnum)(-1), CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
            }
            if (this.subCheckLoginSSStateThread == null)
            {
                this.subCheckLoginSSStateThread = new Thread(new ThreadStart(this.SubThreadCheckLogsinSSState));
                this.subCheckLoginSSStateThread.IsBackground = true;
                this.subCheckLoginSSStateThread.Start();
            }
        }

        /// <summary>
        /// Every 5000 ms it checks whether LOGINSSISRUN has arrived and otherwise resends the
        /// request. Counter goes 1, 2, 3, so the loop stops after the third resend, about 15 s, and
        /// then shows the failure message on the UI thread and resets the buttons.
        /// </summary>
        private void SubThreadCheckLogsinSSState()
        {
            int Counter = 0;
            do
            {
                Thread.Sleep(0x1388);
                if (this.m_LoginSSIsCallBack)
                {
                    return;
                }
                CallBackClass.ControlSS((SSEnum)(-1), CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
                Counter++;
            }
            while (Counter <= 2);
            if (base.IsHandleCreated && !IsDisposed)
            {
                base.BeginInvoke(new MethodInvoker(delegate
                {
                    MessageBox.Show(this, "连接登录服务器失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.initStatus();
                }));
            }
        }

        /// <summary>
        /// Clears m_isReconnect before sending, so a LOGINSSISRUN that arrives later does not send
        /// the login message a second time.
        /// </summary>
        private void SendLoginMessage()
        {
            this.m_isReconnect = false;
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendLoginMessage", this);
        }

        /// <summary>
        /// Copies the COPYDATASTRUCT from LParam. cbData is a byte count of UTF-16 text, so it is
        /// halved to get characters; for example, 6 bytes gives 3 characters. The password box is
        /// focused before SendKeys so the keys are typed there. Errors are recorded in the
        /// exception log.
        /// </summary>
        private void SendVirtualKey(Message m)
        {
            string str = string.Empty;
            try
            {
                MethodFormCppDll.COPYDATASTRUCT cdata = new MethodFormCppDll.COPYDATASTRUCT();
                cdata = (MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(MethodFormCppDll.COPYDATASTRUCT));
                if (cdata.cbData > 0)
                {
                    int realByteLength = cdata.cbData / 2;
                    str = Marshal.PtrToStringUni(cdata.lpData).Substring(0, realByteLength);
                }
                this.textBoxPwd.Focus();
                Console.WriteLine("Login dialog send key = {0}", str);
                SendKeys.Send(str);
            }
            catch (Exception exception)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(base.GetType().Name, exception);
            }
        }

        /// <summary>
        /// Items are DataRowView rows whose column 0 is hostName. The drop-down is at least as wide
        /// as the control and grows to the widest text plus 20 px; for example, a 282 px control
        /// with a 300 px longest name gets 320.
        /// </summary>
        private void SetComboboxWidth(ComboBox comboboxcontrol)
        {
            int maxwidth = 0;
            int temp = 0;
            Graphics g = base.CreateGraphics();
            for (int i = 0; i < comboboxcontrol.Items.Count; i++)
            {
                temp = (int)g.MeasureString(((comboboxcontrol.Items[i] as System.Data.DataRowView)[0]).ToString(), comboboxcontrol.Font).Width;
                if (maxwidth < temp)
                {
                    maxwidth = temp;
                }
            }
            comboboxcontrol.DropDownWidth = comboboxcontrol.Width;
            if (comboboxcontrol.DropDownWidth < maxwidth)
            {
                comboboxcontrol.DropDownWidth = maxwidth + 20;
            }
        }

        /// <summary>
        /// Wide layout with the picture on top and one row of inputs. It shows the save-password
        /// box, which the login click checks before saving a password, hides Cancel, and sets the
        /// tab order from server to OK.
        /// </summary>
        private void SetHYStyle()
        {
            base.Width = 0x2b7;
            base.Height = 504;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Size = new Size(0x2b4, 0x1ad);
            this.labelServer.Location = new Point(6, 0x1c0);
            this.remoteHostComboBox.Location = new Point(0x41, 0x1bc);
            this.remoteHostComboBox.Size = new Size(0x6f, 20);
            this.labelUid.Location = new Point(0xd9, 0x1c0);
            this.textBoxUserID.Location = new Point(0x10f, 0x1bc);
            this.textBoxUserID.Size = new Size(0x4d, 0x15);
            this.labelPwd.Location = new Point(0x16c, 0x1c0);
            this.textBoxPwd.Location = new Point(0x1a4, 0x1bc);
            this.textBoxPwd.Size = new Size(0x4d, 0x15);
            this.checkBoxSavePwd.Visible = true;
            this.checkBoxSavePwd.Location = new Point(0x1ff, 0x1be);
            this.buttonOK.Location = new Point(600, 0x1bb);
            this.labelVersion.Visible = false;
            this.checkBoxIsGetLocalData.Visible = false;
            this.buttonCancel.Visible = false;
            this.remoteHostComboBox.TabIndex = 0;
            this.textBoxUserID.TabIndex = 1;
            this.textBoxPwd.TabIndex = 2;
            this.checkBoxSavePwd.TabIndex = 3;
            this.buttonOK.TabIndex = 4;
        }

        /// <summary>
        /// Must run on the UI thread; background callers go through BeginInvoke. The immediate
        /// Refresh repaints the label while the login click continues with blocking work on the
        /// same thread.
        /// </summary>
        private void SetLabelText(string text)
        {
            this.labelSearch.ForeColor = Color.Red;
            this.labelSearch.Text = text;
            this.labelSearch.Refresh();
            this.log.Info(text);
        }

        private void SetUIEnable(bool enable)
        {
            this.buttonOK.Enabled = enable;
            this.buttonCancel.Enabled = enable;
        }
        /// <summary>
        /// The title comes from the shared login title, replacing the designer text.
        /// </summary>
        private void SetVersionInfo()
        {
            this.Text = LuaFrameWork.CommonClass.LoginTitle;

        }
        /// <summary>
        /// For SztsTg the version goes into labelSearch and labelVersion shows fixed text; for
        /// other versions labelVersion shows the version. Nothing is shown when no Version node was
        /// read. labelSearch is reused later for status text.
        /// </summary>
        private void ShowCurrentVersionInfo()
        {
            if (CommonClass.CurrentVersion == QuaveTro.SztsTg)
            {
                if (this.m_currentVersion != "")
                {
                    this.labelSearch.Text = string.Format("版本:{0}", this.m_currentVersion);
                    this.labelSearch.Visible = true;
                }
                this.labelVersion.Text = "示例信息技术有限公司";
                this.labelVersion.Visible = true;
            }
            else if (this.m_currentVersion != "")
            {
                this.labelVersion.Text = string.Format("版本:{0}", this.m_currentVersion);
                this.labelVersion.Visible = true;
            }
        }

        /// <summary>
        /// Can be called from non-UI threads, so the real work is queued to ValidateUser_new with
        /// BeginInvoke. The request entry is then removed here too; the ContainsKey check makes the
        /// second removal in ValidateUser_new harmless. Without a handle, no validation runs.
        /// </summary>
        public void ValidateUser(SSMessageContainer ssMsgContainer)
        {
            if (base.IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new ValidateUserHandler(this.ValidateUser_new), new object[] { ssMsgContainer });
            }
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
        /// Marks this attempt as validated. Modes 0 and 2 check the password locally and do not
        /// read the container, which is where the null from DefWndProc arrives. Other modes read
        /// the reply fields into shared owner state and branch on ReplyStatus.
        /// </summary>
        private void ValidateUser_new(SSMessageContainer ssMsgContainer)
        {
            WriteLogs.Dt7 = DateTime.Now;
            this.m_isSSLCallBack = true;
            if ((CallBackClass.IsuserLB == 0) || (CallBackClass.IsuserLB == 2))
            {
                this.ValidateUser_NotUseLB();
            }
            else
            {
                CallBackClass.LoginSequence = ssMsgContainer.FieldInfoDic["LoginSequence"].FieldValue.ToString();
                CallBackClass.OwnerID = ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString();
                CallBackClass.OwnerName = ssMsgContainer.FieldInfoDic["UserName"].FieldValue.ToString();
                CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
                // User types "4" and "5" mark the owner as a manager; every other type clears the
                // flag.
                if (ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "4" || ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "5")
                {
                    CallBackClass.OwnerIsManager = true;
                }
                else
                {
                    CallBackClass.OwnerIsManager = false;
                }
                int tmp = 0;
                if (int.TryParse(ssMsgContainer.FieldInfoDic["PasswordState"].FieldValue.ToString(), out tmp))
                    CallBackClass.OwnerPasswordState =tmp;
                int tmp2 = 0; 
                // tmp2 starts at 0 and TryParse writes 0 on failure, so a ReplyStatus that does
                // not parse takes the same branch as 0.
                int.TryParse(ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString(), out tmp2);
                switch (tmp2)
                {
                    case 0:
                        CallBackClass.SCSIsInit = true;
                        CallBackClass.UsbKeyState = ssMsgContainer.FieldInfoDic["UsbKeyState"].FieldValue.ToString();
                        // Success closes the modal dialog with OK. The failure branches instead
                        // log a reason, show it, and call initStatus.
                        base.DialogResult = DialogResult.OK;                    
                        break;

                    case 1:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:用户名不存在,登录号:{0}", this.textBoxUserID.Text), "");
                        MessageBox.Show("登录认证错误,原因:用户名不存在!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.initStatus();
                        break;

                    case 2:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:密码错误,登录号:{0}", this.textBoxUserID.Text), "");
                        MessageBox.Show("登录认证错误,原因:密码错误!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxPwd.Select();
                        this.initStatus();
                        break;

                    case 3:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:当前用户已锁定,登录号:{0}", this.textBoxUserID.Text), "");
                        MessageBox.Show("登录认证错误,原因:当前用户已锁定!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.initStatus();
                        break;
                        
                    case 4:
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:当前该资金账号默认用户没有配置,登录号:{0}", this.textBoxUserID.Text), "");
                        MessageBox.Show("登录认证错误,原因:当前该资金账号默认用户没有配置!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.initStatus();
                        break;

                    case 5:
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:录帐户是初始状态，并且已经登录过，为了您的系统的安全，此帐户已经被锁定,登录号:{0}", this.textBoxUserID.Text), "");
                        // This code normally runs on the UI thread through BeginInvoke, so the
                        // else branch is the usual one. Both branches show the message, open the
                        // change-password dialog and, if it returns OK, set PasswordState to 1
                        // through the web service. The user still has to log in again.
                        if (base.InvokeRequired)
                        {
                            base.BeginInvoke(new EventHandler(delegate(object source, EventArgs e)
                      {
                          MessageBox.Show(this, "登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                          ChangePasswordDialog dialog = new ChangePasswordDialog(CallBackClass.OwnerID);
                          dialog.StartPosition = FormStartPosition.CenterParent;
                          if (dialog.ShowDialog(this) == DialogResult.OK)
                          {
                              WebServiceHelper.GetInstance().ModifyTableSyncDBLib(string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", CallBackClass.OwnerID.Replace("'", "''")), "2");
                              this.log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                              this.log.InfoFormat("BrokerActivate change Password Success.");
                          }
                      }
                         ));
                        }
                        else
                        {
                            MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            ChangePasswordDialog dialog2 = new ChangePasswordDialog(CallBackClass.OwnerID);
                            dialog2.StartPosition = FormStartPosition.CenterParent;
                            if (dialog2.ShowDialog() == DialogResult.OK)
                            {
                                WebServiceHelper.GetInstance().ModifyTableSyncDBLib(string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", CallBackClass.OwnerID.Replace("'", "''")), "2");
                                this.log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                                this.log.InfoFormat("BrokerActivate change Password Success.");
                            }
                        }
                        this.initStatus();
                        break;


                    case 6:
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:软证书认证失败,登录号:{0}", this.textBoxUserID.Text), "");
                        MessageBox.Show("登录认证错误,原因:软证书认证失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.initStatus();
                        break;

                    case 7:
                       DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:当前请求登录的用户号不在许可范围内,登录号:{0}", this.textBoxUserID.Text), "");
                        MessageBox.Show("登录认证错误,原因:当前请求登录的用户号不在许可范围内!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.initStatus();
                        break;

                    case 8:
                        // Status 8 shows and logs the server-supplied Reason field, so the reply
                        // must contain it.
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:{1},登录号:{0}", this.textBoxUserID.Text, ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), "");
                        MessageBox.Show(string.Format("登录认证错误!原因:{0},请联系管理员！", ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.initStatus();
                        break;

                    default:
                        MessageBox.Show("登录失败,请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "登录失败", "");
                        this.initStatus();
                        break;
                }
                lock (CallBackClass.EventFieldInfoDic)
                {
                    if (CallBackClass.EventFieldInfoDic.ContainsKey(ssMsgContainer.RequestID))
                    {
                        CallBackClass.EventFieldInfoDic.Remove(ssMsgContainer.RequestID);
                    }
                }
                // Hides the status label after every handled reply; on success the dialog is
                // already closing.
                this.labelSearch.Visible = false;
            }
        }

        /// <summary>
        /// Looks up the trimmed user ID, with quotes doubled, in the user table. No row resets the
        /// buttons and shows an error only when all three connections are up. Otherwise the
        /// encrypted typed password is compared case-insensitively to the stored one; on a match,
        /// state-table values and owner details are copied to shared state and the dialog returns
        /// OK.
        /// </summary>
        private void ValidateUser_NotUseLB()
        {
            CallBackClass.OwnerID = this.textBoxUserID.Text.Trim();
            string sqlSelect = " UserID = '" + this.textBoxUserID.Text.Trim().Replace("'", "''") + "'";

            DataTable dt = this.access.QueryTableSyncDBData(CallBackClass.ClientSession, sqlSelect);
            if ((dt == null) || (dt.Rows.Count < 1))
            {
                this.log.DebugFormat("UserTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if (((dt == null) || (dt.Rows.Count < 1)) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    MessageBox.Show(this, "登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                this.initStatus();
            }
            else
            {
                CallBackClass.OwnerID = this.textBoxUserID.Text.Trim();
                string password = this.textBoxPwd.Text.Trim();
                password = CommonClass.EncryptPassward(password);
                if (dt.Rows[0]["Password"].ToString().Trim().ToUpper() == password.ToUpper())
                {
                    // The state query uses the SSL session rather than the client session. When no
                    // state row exists, the USB key state and password state keep their previous
                    // values.
                    DataTable stateTable = this.stateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", this.textBoxUserID.Text.Trim().Replace("'", "''")), "_UserStateTable", null);
                    if (stateTable.Rows.Count > 0)
                    {
                        CallBackClass.UsbKeyState = stateTable.Rows[0]["USBKeyState"].ToString().Trim();
                        int tmp = 0;
                        int.TryParse(stateTable.Rows[0]["PasswordState"].ToString(), out tmp);
                        CallBackClass.OwnerPasswordState = tmp;
                    }
                    // TrimEnd with an empty array trims trailing whitespace, so fixed-width
                    // padding from the table is dropped.
                    CallBackClass.OwnerID = dt.Rows[0]["UserID"].ToString().TrimEnd(new char[0]);
                    CallBackClass.OwnerName = dt.Rows[0]["UserName"].ToString().TrimEnd(new char[0]);
                    CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
                    CallBackClass.IsGetLocalData = this.checkBoxIsGetLocalData.Checked;
                    CallBackClass.SCSIsInit = true;
                    // The server display name is kept for the caller through the ConnectionName
                    // property.
                    this.m_ConnectionName = this.remoteHostComboBox.Text;
                    base.DialogResult = DialogResult.OK;
                }
                else
                {
                    string sRetMsg = "密码错误，登录认证失败";
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, sRetMsg, "");
                    MessageBox.Show(this, "登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.initStatus();
                }
            }
        }

        public System.IntPtr ParentHandle
        {
            get { return m_ParentHandle; }
            set { m_ParentHandle = value; }
        }

        public string ConnectionName
        {
            get { return m_ConnectionName; }
            set { m_ConnectionName = value; }
        }

        /// <summary>
        /// Lets SetLabelText be queued with BeginInvoke from code that may run on threads other
        /// than the UI thread.
        /// </summary>
        private delegate void SetLabelTextHander(string text);

        /// <summary>
        /// Queues ValidateUser_new onto the UI thread with the reply container as its argument.
        /// </summary>
        private delegate void ValidateUserHandler(SSMessageContainer ssMsgContainer);

      

        /// <summary>
        /// Set by the login and change-password handlers to record which action started the
        /// connection.
        /// </summary>
        public enum LoginActionType
        {
            Login,
            ChangePwd
        }
    }
}
