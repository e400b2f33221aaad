/*
 * Drives the client login form: it checks the captcha and the typed input, picks and saves a
 * server line, connects to the local server and turns the security server's answer into the form's
 * DialogResult. Connection progress arrives as native window messages in DefWndProc, which load
 * event types, then call QuerySS or ValidateUser, then SendLoginMessage. The reply comes back
 * through OnSSEventMessage and is moved onto the UI thread before it is judged. Most state is
 * shared through static CallBackClass fields, plus a few flags that keep each stage from firing
 * twice per click. A separate path runs external ClamScan processes on a worker thread and reports
 * their output on the form.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using DataAccess.Data;
using DataAccess.DTSClientLog;
using DataAccess.XmlData;

using RaltaVo.Common;
using LuaFrameWork;
using LuaFrameWork.IPOperate;
using LuaFrameWork.Logs;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SystemFile;

using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.CustomerControls;

namespace RaltaVo.Dialogs
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    /// <summary>
    /// Login form; as an IEventListener it receives server events, and only RequestReplyEvent in
    /// OnSSEventMessage is acted on, feeding the login reply into ValidateUser.
    /// </summary>
    public class LoginDialog_Client : BaseParentForm, IEventListener
    {
        /// <summary>
        /// 记录LOG
        /// </summary>
        protected readonly new log4net.ILog log = log4net.LogManager.GetLogger
                                                      (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        private string routeFilePath = Application.StartupPath + "\\Route.txt";
        /// <summary>
        /// 本地连接名称
        /// </summary>
        private String m_ConnectionName = "";
        /// <summary>
        /// 服务器IP地址和端口号标识符
        /// </summary>
        private const string REMOTE_HOST = "SOHS/REMOTE_HOST/HOST";

        /// <summary>
        /// Records whether the current attempt is a login (OK button) or a password change
        /// (buttonChPwd_Click).
        /// </summary>
        private LoginActionType m_ActionType;

        /// <summary>
        /// Backing field of ParentHandle; this class only stores and returns it.
        /// </summary>
        private IntPtr m_ParentHandle;
        /// <summary>
        /// Turns true when the scanner prints its summary header, so ScamOutputHandler keeps only
        /// the summary lines; StartScam clears it before the folder scan.
        /// </summary>
        private bool m_ScamFlag = false;
        /// <summary>
        /// 登录SS标识位
        /// </summary>
        private bool m_LoginSSIsCallBack = false;

        /// <summary>
        /// Login state taken from the server reply or from UserStateTable, exposed through the
        /// LoginState property.
        /// </summary>
        private string m_loginState = "";
        /// <summary>
        /// 用户数据库访问接口
        /// </summary>
        private DataAccess.Data.UserTableAccess access = new DataAccess.Data.UserTableAccess();
        /// <summary>
        /// Reads and updates UserStateTable rows: password state, login state, failure count and
        /// USB key data.
        /// </summary>
        private DataAccess.Data.UserStateTableAccess stateAccess = new DataAccess.Data.UserStateTableAccess();
        /// <summary>
        /// Virtual keyboard window; buttonKeyBoard_Click opens or closes it, and buttonOK_Click
        /// closes it before the login starts.
        /// </summary>
        private VirtualKeyBoardDialog keyboardDialog;
        /// <summary>
        /// Collects the translated scan summary lines; ScamCompleteCallBack parses the
        /// infected-file count out of it.
        /// </summary>
        private System.Text.StringBuilder m_sbScamResult = new System.Text.StringBuilder();
        /// <summary>
        /// Background reconnect loop started by Connect in load-balanced mode; the next Connect
        /// stops it through m_IsStopReconectSCS and Abort before starting over.
        /// </summary>
        private Thread m_subThreadReConnectSCS;
        /// <summary>
        /// Retry thread for the login query; it is assigned only once and never cleared, so only
        /// the first QuerySS call of the form's life starts it.
        /// </summary>
        private Thread subCheckLoginSSStateThread;
        /// <summary>
        /// Shared helper bound to the user, password, host and account-type controls; it restores
        /// the last login on load and saves it on each OK click.
        /// </summary>
        private LoginHelper m_LoginHelper;
        /// <summary>
        /// True from an OK click until SendLoginMessage runs; LOGINSSISRUN sends the login only
        /// while it is true, so each click sends at most one login message.
        /// </summary>
        private bool m_isReconnect = false;
        /// <summary>
        /// Marks that QuerySS or validation already ran for the current click; buttonOK_Click
        /// clears it, and SSLSESSION_ISINIT does nothing further while it is set.
        /// </summary>
        private bool m_isSSLCallBack = false;
        /// <summary>
        /// Becomes true after the first OK click has gone through, so later clicks count as
        /// retries.
        /// </summary>
        private bool m_isRetryLogin = false;
        /// <summary>
        /// Set on load when CallBackClass.OwnerID is empty; CheckAccountInfo then resolves the DTS
        /// user from the fund account before checking it.
        /// </summary>
        private bool m_HasNoDtsUserID = false;
        /// <summary>
        /// Failed replies counted within this form's life in the ZXQH versions; in ZXQH_De the
        /// fifth failure locks the account.
        /// </summary>
        private int m_loginSSFaild = 0;
        /// <summary>
        /// Loop condition of GetReConnectSCS; Connect sets it before stopping an old reconnect
        /// thread and clears it before starting a new one.
        /// </summary>
        bool m_IsStopReconectSCS;
        /// <summary>
        /// Must be assigned through ControlBarForm before a successful reply arrives, because reply
        /// 0 calls SendUserKickOutEvent on it.
        /// </summary>
        private MainControlBarForm m_ControlBarForm;
        /// <summary>
        /// Index of the server used for the first connection; -1 until the first OK click, after
        /// which changing the server is refused.
        /// </summary>
        private int m_lastconextIndex = -1;//服务器上次连接的编号
        private int iiii;
        /// <summary>
        /// Version text from the SOHS/Version node; when non-empty it is shown in the status bar.
        /// </summary>
        private string m_currentVersion = "";//当前版本号
        /// <summary>
        /// Written by the LoadEventTypeDB worker thread and polled by the IsInit case of DefWndProc
        /// to decide when loading has finished.
        /// </summary>
        bool loadEventTypeFromDBSuccess = false;
        /// <summary>
        /// 连接数据库
        /// </summary>
        private string m_connectStr = "";//主机地址端口号
        /// <summary>
        /// Text of the captcha currently shown; the user's input is upper-cased before being
        /// compared with it.
        /// </summary>
        private string m_ValidationCode = "";
        /// <summary>
        /// 病毒库检查线程
        /// </summary>
        private Thread m_Threadscam;
        /// <summary>
        /// Set when the database update process ends or when no update is due; StartScam waits for
        /// it before scanning.
        /// </summary>
        private bool m_isUpdateFilished;
        /// <summary>
        /// Set by RefreshForm when scanner output contains "Update failed"; StartScam then skips
        /// the folder scan.
        /// </summary>
        private bool m_isUpdateFaild;
        /// <summary>
        /// Scanner process currently running; the scan cancel button and FormClosing kill it, and
        /// ScamCompleteCallBack clears it.
        /// </summary>
        private Process scamProcess;
        /// <summary>
        /// Kind of the last ScamVirus run; ScamCompleteCallBack uses it to choose the completion
        /// text.
        /// </summary>
        private ClamType m_ClamType;
        /// <summary>
        /// Expected file list for the self-check; CheckFile reads columns fileName and encryptStr
        /// from its first table.
        /// </summary>
        private DataSet ds_CheckFile = new DataSet();
        /// <summary>
        /// Set when the block after the database update process throws, after the database files
        /// have been deleted.
        /// </summary>
        private Boolean m_isFreshFaild;
        /// <summary>
        /// Self-check problems gathered by CheckFile, shown to the user when RefreshForm receives
        /// "系统自检完成!".
        /// </summary>
        private StringBuilder sbResult = new StringBuilder();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelUserID;
        private System.Windows.Forms.Label labelPwd;
        public System.Windows.Forms.TextBox textBoxUserID;
        public System.Windows.Forms.TextBox textBoxPwd;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxIsGetLocalData;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ComboBox remoteHostComboBox;
        private System.Windows.Forms.Button buttonKeyBoard;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxValidationCode;
        private System.Windows.Forms.PictureBox pictureBoxValidationCode;
        private System.Windows.Forms.Label labelScamProcess;
        private System.Windows.Forms.Label labelvalidationCode;
        private System.Windows.Forms.RadioButton radioButtonDTS;
        private System.Windows.Forms.RadioButton radioButtonAccountCode;
        private System.Windows.Forms.Button buttonServer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBoxCheckSpeed;
        internal System.Windows.Forms.ComboBox comboBoxAccountType;
        private System.Windows.Forms.Label labelAccountType;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMsg;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
        private LoadingCircleToolStripMenuItem loadingCircleToolStripMenuItem1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelempty;
        
        /// <summary>
        /// 1. 进入登录界面,通过LoginHelper读取上次登录成功的服务器地址和用户名
        /// 2. 如果存在上次登录的服务器，在选择自动选择最快的服务器下可以保留上次登录的服务器，重新选择线路。
        /// 3. 如果不存在上次登录的服务器，不需要选择线路
        /// </summary>
        public LoginDialog_Client()
        {
            // Must run first: every control used below and handed to LoginHelper is created here.
            InitializeComponent();

            // Layout is suspended while the banner image and icon are set, then resumed once
            // without forcing an immediate layout pass.
            this.SuspendLayout();
            CommonClass.SetLoginImg(pictureBox1);//设置登录界面
            CommonClass.SetFormIcon(this);//设置图标
            this.ResumeLayout(false);

            // GetInstance receives the four controls here; its LoadLoginInfo runs on form load and
            // its SaveLoginInfo on each OK click.
            m_LoginHelper = LoginHelper.GetInstance(textBoxUserID, textBoxPwd, remoteHostComboBox, comboBoxAccountType);
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void initStatus()
        {
            // Resets the form after any failed attempt: hides the status text, re-enables OK,
            // stops the spinner and shows a new captcha so the old one cannot be reused.
            toolStripStatusLabelMsg.Visible = false;
            buttonOK.Enabled = true;
            SetStateBarCursorActive(false);
            RefreshValidationCode();
        }
        /// <summary>
        /// 窗口LOAD事件
        /// </summary>
        private void LoginDialog_Load(object sender, EventArgs e)
        {
            // Order matters in this handler: the host list must be bound by loadIpAndPort before
            // LoadLoginInfo selects a saved server in it.
            log.Info("form load");
            
            //先将用户是否存在标记设置为初始化状态 以免出现上次登陆字段导致登录出现异常
            CallBackClass.CheckUserIsExist = "0";
            // Applies the spinner's style first, so the SetStateBarCursorActive calls below act on
            // a configured control.
            SetStateBarCursorStyle();
            // The DTS and fund-account radio buttons are offered only in the DTS version;
            // everywhere else they stay hidden.
            if (CommonClass.CurrentVersion != QuaveTro.DTS)
            {
                this.radioButtonAccountCode.Visible = false;
                this.radioButtonDTS.Visible = false;

            }
            // Cleared before the version check so that only the ZXQH version ends up with the
            // admin flag set.
            CallBackClass.IsAdminVersion = false;
            // In the two ZXQH versions an account-type combo box replaces the radio buttons; the
            // fund-account radio is checked but hidden so the request type defaults to "1".
            if (CommonClass.CurrentVersion == QuaveTro.ZXQH || CommonClass.CurrentVersion == QuaveTro.ZXQH_De)
            {
                this.radioButtonAccountCode.Checked = true;
                this.radioButtonAccountCode.Visible = false;
                this.radioButtonDTS.Visible = false;
                this.comboBoxAccountType.Visible = true;
                // The Value column is what SelectedValue returns: buttonOK_Click treats "0" as a
                // DTS user, and CheckAccountInfo compares S, F or M with the ReserveString column
                // of ClientTable.
                DataTable dt_accountType = new DataTable();
                dt_accountType.Columns.Add("Name", System.Type.GetType("System.String"));
                dt_accountType.Columns.Add("Value", System.Type.GetType("System.String"));

                //资金账户类型 "S":证券 "F":期货 "M":信用账户 "0"系统账户
                dt_accountType.Rows.Add(new object[] { "证券资金账户", "S" });
                dt_accountType.Rows.Add(new object[] { "期货资金账户", "F" });
                dt_accountType.Rows.Add(new object[] { "信用资金账户", "M" });
                dt_accountType.Rows.Add(new object[] { "DTS系统用户", "0" });
                this.comboBoxAccountType.DataSource = dt_accountType;
                this.comboBoxAccountType.DisplayMember = "Name";
                this.comboBoxAccountType.ValueMember = "Value";
                this.labelAccountType.Visible = true;
                // The label and combo box move up to the user-ID row, taking the space the hidden
                // radio buttons leave there.
                this.labelAccountType.Location = new System.Drawing.Point(182, 129);
                this.labelUserID.Text = "登录号：";
                this.comboBoxAccountType.Location = new System.Drawing.Point(255, 125);

                if (CommonClass.CurrentVersion == QuaveTro.ZXQH)
                {
                    CallBackClass.IsAdminVersion = true;
                }
            }
            // Puts the caret in the user ID box so the user can type at once.
            textBoxUserID.Select();
            SetVersionInfo();
            // Binds the host combo box and reads the client configuration into CallBackClass; the
            // saved login loaded next picks its server from this list.
            loadIpAndPort();
            m_LoginHelper.LoadLoginInfo();

            // A fresh captcha on every form load.
            RefreshValidationCode();
            SetUIEnable(true);
            SetStateBarCursorActive(false);
            //线程校验系统自检清单

            SubThreadCheckFile();

            ShowCurrentVersionInfo();
            // With route checking on, any existing route file is deleted here; after a successful
            // password check the validation code writes a new one for the chosen connection.
            if (CallBackClass.IsCheckRoute)
            {
                G49_50RoutesTools tools = new G49_50RoutesTools();
                tools.DeleteRoute(tools.routesFilePath());
            }
            // An empty OwnerID on load means the DTS user must be looked up from the fund account
            // during CheckAccountInfo.
            if (string.IsNullOrEmpty(CallBackClass.OwnerID))
            {
                m_HasNoDtsUserID = true;
            }
        }

        /// <summary>
        /// 取得最后一次输入的登录信息
        /// </summary>
        private void LoadLoginInfo()
        {
            // Reads the XML written by SaveLoginInfo; without the file the form keeps its
            // defaults.
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml"))
                return;
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml", XmlReadMode.ReadSchema);
                // Accepts only one table with exactly one row and three columns, the shape
                // SaveLoginInfo writes; anything else leaves the controls untouched.
                if (ds != null && ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1 && ds.Tables[0].Columns.Count == 3)
                {
                    textBoxUserID.Text = ds.Tables[0].Rows[0]["LastUserName"].ToString();
                    remoteHostComboBox.SelectedValue = ds.Tables[0].Rows[0]["LastConnection"].ToString();
                    comboBoxAccountType.SelectedValue = ds.Tables[0].Rows[0]["LastAccountType"].ToString();
                    // A saved connection that is no longer in the list leaves SelectedValue null,
                    // so the first server is selected instead.
                    if (remoteHostComboBox.SelectedValue == null && remoteHostComboBox.Items.Count > 0)
                        remoteHostComboBox.SelectedIndex = 0;
                }
            }
            catch (XmlException ex)
            {
                // A malformed file is deleted so the next start does not hit the same parse error;
                // other failures are only logged and the file is kept.
                File.Delete(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml");
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// 保存最后一次输入的登录信息 
        /// </summary>
        private void SaveLoginInfo()
        {
            // The old file is removed first so WriteXml writes a fresh file; if the delete fails
            // it is logged and the write is still attempted.
            if (File.Exists(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml"))
            {
                try
                {
                    File.Delete(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml");
                }
                catch (Exception ex)
                {
                    SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                }
            }
            // Column names and count must match LoadLoginInfo, which refuses files that do not
            // have exactly these three columns.
            DataTable dt = new DataTable("LoginInfo");
            dt.Columns.Add("LastUserName", typeof(string));
            dt.Columns.Add("LastConnection", typeof(string));
            dt.Columns.Add("LastAccountType", typeof(string));
            DataRow row = dt.NewRow();
            row["LastUserName"] = textBoxUserID.Text;
            // Saves the connection string actually used, which may be the fastest line chosen
            // rather than the combo box value.
            row["LastConnection"] = m_connectStr;
            if (comboBoxAccountType.SelectedValue == null)
                row["LastAccountType"] = "";
            else
                row["LastAccountType"] = comboBoxAccountType.SelectedValue.ToString();
            dt.Rows.Add(row);
            try
            {
                // WriteSchema stores the column types with the data, so ReadXml with ReadSchema
                // restores the same table.
                dt.WriteXml(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml", XmlWriteMode.WriteSchema);    
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
            }
            
        }


        /// <summary>
        /// 读取ClientConfig文件中的服务器ip和Port
        /// </summary>
        private void loadIpAndPort()
        {
            // TryParse overwrites temp even when it fails, so every setting below is copied only
            // inside the successful branch and a bad value leaves the previous setting in place.
            int temp = 1;
            XmlDocument driveConfigDoc = ReadData.GetClientConfigXmlDoc();
            // SOHS/ISUSELB picks the login mode: 1 sends the login through the login query and
            // security server, while 0 and 2 validate locally in ValidateUser_NotUseLB.
            XmlNodeList driveConfigNodes = driveConfigDoc.SelectNodes("SOHS/ISUSELB");
            if (driveConfigNodes.Count > 0 && int.TryParse(driveConfigNodes[0].InnerText, out temp))
            {
                CallBackClass.IsuserLB = temp;
            }
            // One-row data source: hostName is displayed and ipport becomes the value, for example
            // "host:port|A|B|C", which Connect splits back into four parts.
            DataTable tempdt = new DataTable("remoteHostInfo");
            tempdt.Columns.Add("hostName");
            tempdt.Columns.Add("ipport");
            DataRow row = tempdt.NewRow();
            row["hostName"] = CallBackClass.HostName;
            row["ipport"] = CallBackClass.HostIpList + "|" + CallBackClass.SCSGUIEDIT_CALP_SUBJECT
                 + "|" + CallBackClass.SCSMONITOR_CALP_SUBJECT
                 + "|" + CallBackClass.SCSSSL_CALP_SUBJECT;
            tempdt.Rows.Add(row);
            // Setting DataSource before DisplayMember and ValueMember; once bound, SelectedValue
            // returns the ipport text read by buttonOK_Click.
            remoteHostComboBox.DataSource = tempdt;
            remoteHostComboBox.DisplayMember = "hostName";
            remoteHostComboBox.ValueMember = "ipport";

            // Lock-screen minutes become seconds; an unparsable or zero value ends as 1, so "5"
            // gives 300 and "0" gives 60.
            XmlNodeList lockScreenMinute = driveConfigDoc.SelectNodes("SOHS/LOCKSCREEN");
            if (lockScreenMinute != null && lockScreenMinute.Count > 0)
            {
                int lockScreenTime = 1;
                int.TryParse(lockScreenMinute[0].Attributes["minute"].Value.ToString(), out lockScreenTime);
                if (lockScreenTime < 1)
                {
                    lockScreenTime = 1;
                }
                CallBackClass.HideFormTime = lockScreenTime * 60;
                CallBackClass.HideFormMaxTime = lockScreenTime * 60;
            }

            // Copied as raw text; the rest of the program interprets it.
            XmlNodeList IsManagerMode = driveConfigDoc.SelectNodes("SOHS/ISMANAGERMODE");
            if (IsManagerMode.Count > 0)
            {
                CallBackClass.ISMANAGERMODE = IsManagerMode[0].InnerText;
            }
            // Combines the two attributes into a path, for example NODENAME "A" and SUBNODENAME
            // "B" give "A/B".
            XmlNodeList subVerionNode = driveConfigDoc.SelectNodes("SOHS/SUBVERIONXMLNODE");
            if (subVerionNode.Count > 0)
            {
                CallBackClass.SubverionXMLNode = string.Format("{0}/{1}", subVerionNode[0].Attributes["NODENAME"].Value.ToString(), subVerionNode[0].Attributes["SUBNODENAME"].Value.ToString());
            }
            // Only the exact text "1" switches edit mode on; any other content leaves the current
            // value unchanged.
            XmlNodeList isEdit = driveConfigDoc.SelectNodes("SOHS/ISEDITMODE");
            if (isEdit.Count > 0)
            {
                if (isEdit[0].InnerXml == "1")
                {
                    CallBackClass.ISEDITMODE = 1;
                }
            }
            // Each interval below keeps its earlier value unless the node exists and parses as an
            // integer; RECONNECT_INTERVAL is later passed to Thread.Sleep, so it is in
            // milliseconds.
            XmlNodeList controlssinterval = driveConfigDoc.SelectNodes("SOHS/CONTROLSS_INTERVAL");
            if (controlssinterval.Count > 0 && int.TryParse(controlssinterval[0].InnerXml, out temp))
            {
                CallBackClass.CONTROLSS_INTERVAL = temp;
            }
            XmlNodeList reconnectinterval = driveConfigDoc.SelectNodes("SOHS/RECONNECT_INTERVAL");
            if (reconnectinterval.Count > 0 && int.TryParse(reconnectinterval[0].InnerXml, out temp))
            {
                CallBackClass.RECONNECT_INTERVAL = temp;
            }
            XmlNodeList controlSSinterval = driveConfigDoc.SelectNodes("SOHS/CONTROL_SS_INTERVAL");
            if (controlSSinterval.Count > 0 && int.TryParse(controlSSinterval[0].InnerXml, out temp))
            {
                CallBackClass.CONTROL_SS_INTERVAL = temp;
            }
            XmlNodeList controlSSMaxCount = driveConfigDoc.SelectNodes("SOHS/CONTROL_SS_MAX_COUNT");
            if (controlSSMaxCount.Count > 0 && int.TryParse(controlSSMaxCount[0].InnerXml, out temp))
            {
                CallBackClass.CONTROL_SS_MAX_COUNT = temp;
            }
            // The version text shown in the status bar by ShowCurrentVersionInfo.
            XmlNodeList versionxml = driveConfigDoc.SelectNodes("SOHS/Version");
            if (versionxml.Count > 0)
            {
                m_currentVersion = versionxml[0].InnerText; //获取配置文件中记录的版本号
            }
            // Stores the raw inner XML of the dynamic-code setting without parsing it.
            XmlNodeList notDynamicCode = driveConfigDoc.SelectNodes("SOHS/AUTHCONFIG/ISUSEDYNAMICCODE");
            if (notDynamicCode.Count > 0)
            {
                CallBackClass.IsUseDynamicCode = notDynamicCode[0].InnerXml;
            }
            // Runs after binding so the widths are measured from the final host names.
            SetComboboxWidth(remoteHostComboBox);
            
        }

        /// <summary>
        /// 根据文本长度设置ComboBox控件下拉框的长度
        /// </summary>
        /// <param name="comboboxcontrol"></param>
        private void SetComboboxWidth(ComboBox comboboxcontrol)
        {
            // Measures column 0 of each bound row, which is hostName here; items must be
            // DataRowView, so the combo box has to be data-bound.
            int iWidth = 0;
            Graphics g = this.CreateGraphics();
            for (int i = 0; i < comboboxcontrol.Items.Count; i++)
            {
                SizeF stringsize = g.MeasureString(((comboboxcontrol.Items[i] as DataRowView)[0]).ToString(),
                                                       comboboxcontrol.Font);
                if (iWidth < (int)stringsize.Width)
                {
                    iWidth = (int)stringsize.Width;
                }
            }
            // The drop-down starts as wide as the box and grows only for longer text; with a
            // 234-pixel box and a 250-pixel name it becomes 270 pixels wide.
            comboboxcontrol.DropDownWidth = comboboxcontrol.Width;
            if (comboboxcontrol.DropDownWidth < iWidth)
            {
                comboboxcontrol.DropDownWidth = iWidth + 20;
            }
        }
        /// <summary>
        /// 界面上取消按钮事件
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // A scan thread still running is aborted so it cannot post to a closing form.
            if (m_Threadscam != null)
            {
                if (m_Threadscam.IsAlive)
                {
                    m_Threadscam.Abort();
                }
            }
             // FreeUSBKey logs and rethrows, so its failure is caught and logged here and does not
             // keep the dialog from cancelling.
             try
             {       
                 FreeUSBKey();
             }
             catch (Exception ex)
             {
                 SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
             }
            // Setting DialogResult closes the modal dialog and reports Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;
        }

        
        /// <summary>
        /// 登录处理
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            //登录前先检查服务器是否有变更，如果变更要求退出重登录
            if (m_lastconextIndex != -1 && m_lastconextIndex != remoteHostComboBox.SelectedIndex)
            {
                // Once a first connection index is recorded, picking another server is refused and
                // the old selection restored, because the session already opened belongs to that
                // server.
                MessageBox.Show("如果需要切换服务器，请退出程序，重新登录", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                remoteHostComboBox.SelectedIndex = m_lastconextIndex;
                return;
            }
            else
            {
                m_lastconextIndex = remoteHostComboBox.SelectedIndex;
            }
            // Dt1 to Dt7 on WriteLogs timestamp successive stages of one login: click, line probe
            // start and end, connect start, session ready and reply handling.
            WriteLogs.Dt1 = DateTime.Now;
            // Arms the single login send that LOGINSSISRUN or the direct path below performs.
            m_isReconnect = true;
            // Cleared so that the next SSL-session message runs QuerySS or ValidateUser again for
            // this click.
            m_isSSLCallBack = false;
            CallBackClass.IsGetLocalData = checkBoxIsGetLocalData.Checked;
            // Request type "0" means a DTS user and "1" a fund account; in the ZXQH versions the
            // account-type value "0" selects the DTS user, elsewhere the radio buttons decide.
            if(CommonClass.CurrentVersion == QuaveTro.ZXQH
                || CommonClass.CurrentVersion == QuaveTro.ZXQH_De)
            {
                CommonClass.LoginRequestType = "1";
                if(comboBoxAccountType.SelectedValue != null
                    && comboBoxAccountType.SelectedValue.ToString() == "0")
                {
                    CommonClass.LoginRequestType = "0";
                }
            }
            else
            {
                CommonClass.LoginRequestType = radioButtonDTS.Checked ? "0" : "1";
            }

            // The keyboard window is closed so it does not stay open over the login progress.
            if (keyboardDialog != null)
            {
                keyboardDialog.Close();
            }
            // The input is upper-cased before comparison; a mismatch draws a new captcha and
            // clears the box, so each code can be tried only once.
            if (textBoxValidationCode.Text.ToString().ToUpper() != m_ValidationCode)
            {
                
                MessageBox.Show("验证码输入错误!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                RefreshValidationCode();
                textBoxValidationCode.Text = "";
                textBoxValidationCode.Focus();
                return;
            }
            // User IDs must pass CommonClass.IsBanJiao before anything is sent to the server.
            if (!CommonClass.IsBanJiao(textBoxUserID.Text))
            {
                MessageBox.Show("请输入半角字符!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxUserID.Select();
                return;
            }
            m_ActionType = LoginActionType.Login;
            toolStripStatusLabelMsg.Visible = true;

            // SelectedValue is never null here because loadIpAndPort binds a one-row table; this
            // is the configured connection string before any line probe.
            m_connectStr = remoteHostComboBox.SelectedValue.ToString();

            // With the speed option checked, the first attempt probes the lines; CheckLoginConnect
            // receives the display name and the configured value and returns the connection string
            // used from here on.
            if (checkBoxCheckSpeed.Checked)
            {
                if (!m_isRetryLogin)
                {
                    SetLabelText("正在选择最快线路......");
                    WriteLogs.Dt2 = DateTime.Now;
                    m_connectStr = CommonClass.CheckLoginConnect(remoteHostComboBox.Text, remoteHostComboBox.SelectedValue.ToString());
                    WriteLogs.Dt3 = DateTime.Now;
                }
                else if (remoteHostComboBox.SelectedIndex != m_lastconextIndex)
                {
                    SetLabelText("正在选择最快线路......");
                    WriteLogs.Dt2 = DateTime.Now;
                    m_connectStr = CommonClass.CheckLoginConnect(remoteHostComboBox.Text, remoteHostComboBox.SelectedValue.ToString());
                    WriteLogs.Dt3 = DateTime.Now;
                }


            }

            // Trimmed credentials are published for the rest of the login chain, while the saved
            // user ID below is kept exactly as typed.
            CallBackClass.LoginUserID = textBoxUserID.Text.Trim();
            CallBackClass.LoginPassword = textBoxPwd.Text.Trim();

            //保存登录信息（下一次登录显示）
            String userID = textBoxUserID.Text;
            String connection = m_connectStr;
            string accounttype = comboBoxAccountType.SelectedValue == null ? "" :
                        comboBoxAccountType.SelectedValue.ToString();
            String lastVersion = "";
            // Saves user, connection and account type for the next start; the version argument is
            // passed empty.
            m_LoginHelper.SaveLoginInfo(userID, connection, accounttype, lastVersion);


            // These values are read later, for example Login_ConnectionStr by the route check
            // after a successful local validation.
            CallBackClass.LoginServerName = remoteHostComboBox.Text;
            CallBackClass.Login_ConnectionStr = m_connectStr;
            CallBackClass.LoginInvestorID = textBoxUserID.Text;
            CallBackClass.HostName = remoteHostComboBox.Text;
                      
            log.InfoFormat("ISUSELB:{0}", CallBackClass.IsuserLB);
            // In mode 1 an existing connection is reused and the login sent at once; without one,
            // or in any other mode, Connect starts the chain of window messages.
            if (CallBackClass.IsuserLB == 1)
            {
                if (CallBackClass.IsConnectState && m_isReconnect)
                {
                    buttonOK.Enabled = false;
                    SetStateBarCursorActive(true);

                    // In the ZXQH versions the account is checked against the database before the
                    // login is sent; a failed check resets the form and sends nothing.
                    if (CommonClass.CurrentVersion == QuaveTro.ZXQH
                        || CommonClass.CurrentVersion == QuaveTro.ZXQH_De)
                    {
                        if (!CheckAccountInfo())
                        {
                            initStatus();
                            return;
                        }
                    }
                    SendLoginMessage();
                }
                else
                {
                    Connect();
                    // Remembers the server of this connection, which blocks switching servers on
                    // later clicks.
                    m_lastconextIndex = remoteHostComboBox.SelectedIndex;
                }
            }
            else
            {
                Connect();
            }
            // From now on later clicks count as retries of the same login.
            m_isRetryLogin = true;

        }

        /// <summary>
        /// Returns true when the login may go on; versions other than ZXQH always pass, and every
        /// failure path shows its own message first.
        /// </summary>
        private bool CheckAccountInfo()
        {
            bool returnFlag = false;
            int userTypeState = 0;
            if (CommonClass.CurrentVersion == QuaveTro.ZXQH
                || CommonClass.CurrentVersion == QuaveTro.ZXQH_De)
            {
                // For a DTS user (account type "0") only CheckUserType decides: 1 not found, 2 not
                // a trader, 0 passes; since it returns nothing else, this branch always returns.
                if(comboBoxAccountType.SelectedValue != null
                    && comboBoxAccountType.SelectedValue.ToString() == "0")
                {
                    userTypeState = CheckUserType(textBoxUserID.Text);
                    if (userTypeState == 1)
                    {
                        MessageBox.Show(string.Format("{0}此用户不存在!", CallBackClass.OwnerID), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    else if (userTypeState == 2)
                    {
                        MessageBox.Show("管理员用户不可登录客户端!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    else if (userTypeState == 0)
                    {
                        return true;
                    }
                    
                }
                ClientTableAccess dataAccess = new ClientTableAccess();
                // With no DTS user known and a fund-account login, the DTS user is looked up
                // through ClientTable joined to the account mapping tables; one match is used
                // directly, several let the user choose.
                if (m_HasNoDtsUserID && CommonClass.LoginRequestType == "1") //如果没有DTS帐户使用资金账户登录时,需要根据资金账户查找相关的DTS信息
                {
                    string queryByaccountCode = string.Format("Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag,c.ReserveString,c.DefaultUserID,c.LocationID from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where c.InvestorID='{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')", EscapeSqlValue(textBoxUserID.Text));
                    
                    DataTable dt_querydtsuserID = dataAccess.GetClentTableInfo(CallBackClass.ClientSession, queryByaccountCode, "_ClientTable_new"); 
                    if (dt_querydtsuserID != null && dt_querydtsuserID.Rows.Count > 0)
                    {
                        if (dt_querydtsuserID.Rows.Count == 1)
                        {
                            // A DBNull DefaultUserID turns into an empty string through ToString,
                            // so OwnerID ends up empty rather than null.
                            CallBackClass.OwnerID = dt_querydtsuserID.Rows[0]["DefaultUserID"] == null ? "" : dt_querydtsuserID.Rows[0]["DefaultUserID"].ToString().Trim();
                            log.InfoFormat("用户选择了DTS帐号：{0}，资金账号:'{1}'", CallBackClass.OwnerID, textBoxUserID.Text);
                        }
                        else   //一个资金账户对应多个DTS账户，让用户选一个登录
                        {
                            // The chooser lists the matching rows by DefaultUserID; cancelling or
                            // choosing nothing stops the login.
                            LoginDTSUserIDDialog loginDTSUserName = new LoginDTSUserIDDialog(dt_querydtsuserID, "DefaultUserID");
                            loginDTSUserName.StartPosition = FormStartPosition.CenterParent;
                            DialogResult dr = loginDTSUserName.ShowDialog();
                            if (dr == DialogResult.OK && !string.IsNullOrEmpty(loginDTSUserName.DTSUserID))
                            {
                                CallBackClass.OwnerID = loginDTSUserName.DTSUserID;
                                log.InfoFormat("用户选择了DTS帐号：{0}，资金账号:'{1}'", CallBackClass.OwnerID, textBoxUserID.Text);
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
                        // No ClientTable row matched this InvestorID, so the fund account is
                        // reported as unknown.
                        log.InfoFormat("资金账号'{0}'不存在！", textBoxUserID.Text);
                        MessageBox.Show(this,string.Format("资金账号'{0}'不存在！", textBoxUserID.Text), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                } 
                
                // Second lookup of the same investor; its first row must carry the selected
                // account type in ReserveString, for example choosing "F" for a row holding "S" is
                // refused.
                string queryByInvestorID = string.Format("Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag,c.ReserveString,c.DefaultUserID from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where c.InvestorID='{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')", EscapeSqlValue(textBoxUserID.Text));
                DataTable dt_queryClient = dataAccess.CommonQueryTableSyncDBData(CallBackClass.ClientSession, queryByInvestorID, "_ClientTable");

                    if (dt_queryClient.Rows.Count == 0)
                    {
                        log.InfoFormat("资金账号'{0}'不存在！", textBoxUserID.Text);
                        MessageBox.Show(string.Format("资金账号'{0}'不存在！", textBoxUserID.Text), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        returnFlag = false;
                    }
                    else
                    {
                        // SelectedValue is assumed non-null here; the combo box is bound on load
                        // in these versions.
                        if (dt_queryClient.Rows[0]["ReserveString"].ToString().Trim() == comboBoxAccountType.SelectedValue.ToString())
                        {
                            returnFlag = true;
                        }
                        else
                        {
                            log.InfoFormat("资金账号'{0}'类型不匹配！输入类型'{1}',实际类型'{2}'", textBoxUserID.Text, comboBoxAccountType.SelectedValue, dt_queryClient.Rows[0]["ReserveString"].ToString().Trim());
                            returnFlag = false;
                            MessageBox.Show(this,"资金账号类型不匹配，请重新选择！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            initStatus();
                            return false;
                        }
                        // The client's default DTS user becomes the owner and must itself be a
                        // trader user in UserTable.
                        CallBackClass.OwnerID = dt_queryClient.Rows[0]["DefaultUserID"].ToString().Trim();
                        // CheckUserType returns only 0, 1 or 2, so one of the branches below
                        // always returns.
                        userTypeState = CheckUserType(CallBackClass.OwnerID);
                        if (userTypeState == 1)
                        {
                            MessageBox.Show(string.Format("{0}此用户不存在!", CallBackClass.OwnerID), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        else if (userTypeState == 2)
                        {
                            MessageBox.Show("管理员用户不可登录客户端!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        else if (userTypeState == 0)
                        {
                            return true;
                        }
                    }
            }
            else
            {
                returnFlag = true;
            }
            // Reached with true for versions other than ZXQH, or with false when the investor
            // lookup found no row.
            return returnFlag;
        }

        /// <summary>
        /// 检查QA用户类型
        /// </summary>
        /// <param name="userID">用户号</param>
        /// <returns>0:是交易员,1:不存在,2:不是交易员</returns>
        private int CheckUserType(string userID)
        {
            // Quotes in the ID are doubled first, so "ab'c" becomes the filter UserID = 'ab''c';
            // UserType "3" on the first row is the only result that passes.
            string selector = string.Format("UserID = '{0}'", EscapeSqlValue(userID));
            DataTable dt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, selector);
            if (dt.Rows.Count == 0)
            {
                return 1;
            }
            else if(dt.Rows[0]["UserType"].ToString() != "3")
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: "a'b"
            // gives "a''b"; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        /// <param name="text"></param>
        private void SetLabelText(string text)
        {
            // Also logs the text and refreshes the version label; threads other than the UI thread
            // reach it through BeginInvoke with SetLabelTextHander.
            toolStripStatusLabelMsg.Text = text;
            log.Info(text);
            ShowCurrentVersionInfo();
        }

        #region 检查USBKey
        /// <summary>
        /// Reads the user ID and root key stored on the key through MethodFormCppDll and compares
        /// them with the login; every failure frees the library and shows a message, and true needs
        /// all checks plus a clean release.
        /// </summary>
        private bool CheckUSBKey(string userID, string usbKey)
        {
            try
            {
                // The library is initialised and given the configured PIN before any read.
                MethodFormCppDll.initialize();
                MethodFormCppDll.setPin(CallBackClass.USBkeyPin);
                string strUserIDMaster = "未写入";//读出的用户号 
                string strKeyMD5 = "未写入";//读出的根密码 
                int miret = 0;//初始化结果 
                //读取的偏移量
                int len = 0;
                //设置用户号最大长度
                int pUserIDMaxLen = 0;
                //设置密码最大长度
                int pKeyMaxLen = 0;
                // Buffer sizes come from the library's own maximum lengths, so readFinalKey cannot
                // be given a buffer shorter than those limits.
                pUserIDMaxLen = MethodFormCppDll.getMaxUserIDLen();
                pKeyMaxLen = MethodFormCppDll.getMaxKeyLen();
                byte[] pUserID = new byte[pUserIDMaxLen]; //读出来的用户号数据
                byte[] mKey = new byte[pKeyMaxLen];//读出来的根密码
                
                // A non-zero result is a read failure; the converted strings are ignored in that
                // case.
                miret = MethodFormCppDll.readFinalKey(pUserID, mKey, ref len);
                strUserIDMaster = MethodFormCppDll.ConverntToUnicodeString(pUserID);
                strKeyMD5 = MethodFormCppDll.ConverntToUnicodeString(mKey);

                if (miret != 0)
                {
                    FreeUSBKey();
                    MessageBox.Show("读取USBkey数据出错!",CommonClass.DtsMsgTitle,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return false;
                }
                // The user ID on the key is compared with the text box, not with the userID
                // argument, so the key must belong to the name that was typed.
                if (strUserIDMaster != textBoxUserID.Text)
                {
                    FreeUSBKey();
                    MessageBox.Show("USBkey用户同登录用户不匹配!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // The stored value to compare with is the MD5 of the key's root key, in the
                // upper-case hex form GetMD5Data returns.
                String strMD5Converted = GetMD5Data(strKeyMD5);
                if (usbKey.Trim() != strMD5Converted)
                {
                    FreeUSBKey();
                    MessageBox.Show("USBkey密钥不匹配!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                MessageBox.Show("读取USBkey数据出错,请确保USBKey驱动安装正确!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false; 
            }
            // The library is released again after a successful check; a failure while releasing
            // also fails the check.
            try
            {
                FreeUSBKey();
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                MessageBox.Show("读取USBkey数据出错,请确保USBKey驱动安装正确!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        #endregion

        #region 取MD5数据
        /// <summary>
        /// 取MD5数据
        /// </summary>
        private string GetMD5Data(string convertString)
        {
            // An empty input returns the word "error", which cannot equal any hex digest, so a
            // blank key never matches.
            if (convertString == "")
            {
                return "error";
            }
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // BitConverter gives upper-case pairs joined by dashes, for example "0A-1B-...";
            // removing the dashes leaves 32 upper-case hex characters.
            String ss = System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(convertString), 0, convertString.Length));
            ss = ss.Replace("-", "");
            return ss;
        }
        #endregion

        /// <summary>
        /// 安全服务器回调
        /// </summary>
        public void ValidateUser(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            // Called from the event thread: the reply is queued for ValidateUser_new on the UI
            // thread, and the pending request is then removed from the shared dictionary under its
            // lock.
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke(new ValidateUserHandler(ValidateUser_new), new object[] { ssMsgContainer });
            // DefWndProc passes null for local validation, in which case no request entry needs
            // removing.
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
        /// 在界面线程中处理安全服务器的登录应答
        /// </summary>
        private void ValidateUser_new(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            // Runs on the UI thread; in modes 0 and 2 the reply content is ignored and the
            // credentials are validated locally against the user tables.
            WriteLogs.Dt7 = DateTime.Now;
            m_isSSLCallBack = true;
            if (CallBackClass.IsuserLB == 0 || CallBackClass.IsuserLB == 2)
            {
                ValidateUser_NotUseLB();
                return;
            }
            
            // Identity fields of the reply are stored before the status is checked, so OwnerID is
            // already set for the log entries written on failure.
            CallBackClass.LoginSequence = ssMsgContainer.FieldInfoDic["LoginSequence"].FieldValue.ToString();
            CallBackClass.OwnerID = ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString();
            CallBackClass.OwnerName = ssMsgContainer.FieldInfoDic["UserName"].FieldValue.ToString();
            CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
            // User types "4" and "5" mark a manager; every other type clears the flag.
            if (ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "4" || ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "5")
            {
                CallBackClass.OwnerIsManager = true;
            }
            else
            {
                CallBackClass.OwnerIsManager = false;
            }
            int temp = 0;
            // PasswordState is kept only when it parses; otherwise the previous value stays.
            if (int.TryParse(ssMsgContainer.FieldInfoDic["PasswordState"].FieldValue.ToString(),out temp))
            {
                CallBackClass.OwnerPasswordState = temp; // AH_PasswordState
            }
            if (CommonClass.CurrentVersion == QuaveTro.ZXQH
                || CommonClass.CurrentVersion == QuaveTro.ZXQH_De)
            {

                // In the ZXQH versions any non-zero reply first re-reads UserStateTable; a locked
                // or missing user ends here with the form already reset.
                if (ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString() != "0")
                {
                    if (!CheckPAUserIsLocked())
                    {
                        return;
                    }
                    // The counter lives only as long as this form; in ZXQH_De the fifth failed
                    // reply writes PasswordState 2 for the owner and cancels the dialog.
                    m_loginSSFaild = m_loginSSFaild + 1;
                    if (CommonClass.CurrentVersion == QuaveTro.ZXQH_De && m_loginSSFaild >= 5)
                    {
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("密码错误达到5次，该账户已锁定！登录号:{0}", textBoxUserID.Text), "");
                        UserStateTableAccess dataAccess = new UserStateTableAccess();
                        dataAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession,//下面的WHERE条件成立肯定是用NVARCHAR类型，最后一个传3
                            string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID)), "3");
                        MessageBox.Show("登录失败已达5次，请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        buttonCancel_Click(null, null);
                        return;
                    }
                }
            }

            int replyStatus = 0;
            // An unparsable status leaves 0 from the initial value of replyStatus.
            int.TryParse(ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString(), out replyStatus);
            switch (replyStatus)
            {
                // Success: an optional USB key check, manager flag, connection name and login
                // state, then the kick-out event and DialogResult OK, which closes the dialog.
                case 0:
                    //本地服务器初始化进行中
                    CallBackClass.SCSIsInit = true;
                    CallBackClass.UsbKeyState = ssMsgContainer.FieldInfoDic["UsbKeyState"].FieldValue.ToString();
                    // UsbKeyState "1" means the physical key must match the stored key before the
                    // login is accepted.
                    if (CallBackClass.UsbKeyState == "1")
                    {
                        bool checkstate = CheckUSBKey(ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString(),
                                                      ssMsgContainer.FieldInfoDic["UsbKey"].FieldValue.ToString());
                        if (!checkstate)
                            return;
                    }
                    CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
                    if (CallBackClass.OwnerType == "4" || CallBackClass.OwnerType == "5")
                    {
                            CallBackClass.OwnerIsManager = true;
                    }
                    else
                    {
                        CallBackClass.OwnerIsManager = false;
                    }
                    m_ConnectionName = this.remoteHostComboBox.Text;
                    m_loginState = ssMsgContainer.FieldInfoDic["LoginState"].FieldValue.ToString();
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录系统成功！登录号:{0}", textBoxUserID.Text), "");
                    
                    //本地服务器初始化完成并且连接成功,设置isInit=true 
                    m_ControlBarForm.SendUserKickOutEvent();
                    // Setting DialogResult closes the modal dialog with OK for the caller.
                    this.DialogResult = DialogResult.OK;
                    break;
                // Statuses 1 to 8 each log a reason, show it and reset the form for another
                // attempt.
                case 1:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:用户名不存在,登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:用户名不存在!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    break;
                case 2:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:密码错误,登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:密码错误!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxPwd.Select();
                    initStatus();
                    break;
                case 3:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:当前用户已锁定,登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:当前用户已锁定!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    break;
                case 4:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:当前该资金账号默认用户没有配置,登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:当前该资金账号默认用户没有配置!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    break;
                case 5:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:录帐户是初始状态，并且已经登录过，为了您的系统的安全，此帐户已经被锁定,登录号:{0}", textBoxUserID.Text), "");


                    // Case 5 makes the user change the password; a confirmed change sets
                    // PasswordState to 1 through the web service, and the form is reset so the
                    // user logs in again.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new EventHandler((object e, EventArgs ex) =>
                            {
                                MessageBox.Show(this, "登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                ChangePasswordDialog changepasswordform = new ChangePasswordDialog(CallBackClass.OwnerID);
                                changepasswordform.StartPosition = FormStartPosition.CenterParent;
                                if (changepasswordform.ShowDialog(this) == DialogResult.OK)
                                {
                                    StrategyMonitor.Server.WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                                                       string.Format(
                                                           "update UserStateTable  set PasswordState = 1 where UserID ='{0}'",
                                                           EscapeSqlValue(CallBackClass.OwnerID)), "2");
                                    log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                                    log.InfoFormat("BrokerActivate change Password Success.");
                                }

                            }));
                    }
                    else
                    {
                        MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ChangePasswordDialog changepasswordform = new ChangePasswordDialog(CallBackClass.OwnerID);
                        changepasswordform.StartPosition = FormStartPosition.CenterParent;
                        if (changepasswordform.ShowDialog() == DialogResult.OK)
                        {
                            StrategyMonitor.Server.WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                                               string.Format(
                                                   "update UserStateTable  set PasswordState = 1 where UserID ='{0}'",
                                                   EscapeSqlValue(CallBackClass.OwnerID)), "2");
                            log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                            log.InfoFormat("BrokerActivate change Password Success.");
                        }
                    }
                    initStatus();
                    break;
                case 6:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:软证书认证失败,登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:软证书认证失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    break;
                case 7:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:当前请求登录的用户号不在许可范围内,登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:当前请求登录的用户号不在许可范围内!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    break;
                case 8:
                    // Status 8 shows the server's own Reason text.
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:{1},登录号:{0}", textBoxUserID.Text, ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), "");
                    MessageBox.Show(string.Format("登录认证错误!原因:{0},请联系管理员！", ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    break;
                // Any other status is reported as a general failure.
                default://安全服务器校验标志位
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录系统失败!登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show("登录失败,请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    break;
            }
            // Hides the progress text whatever the outcome.
            toolStripStatusLabelMsg.Visible = false;
        }
        /// <summary>
        /// 在使用登录锁定的时候判断要登录的账号是否已经被锁定
        /// </summary>
        /// <returns></returns>
        private bool CheckPAUserIsLocked()
        {
            // Returns true when the owner is found and not locked, and false when the row is
            // missing or PasswordState is "2"; on false the form is already reset.
            UserStateTableAccess dataAccess = new UserStateTableAccess();
            DataTable dt_userstate = dataAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", EscapeSqlValue(CallBackClass.OwnerID)), "_UserStateTable", null);
            if (dt_userstate == null || dt_userstate.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                // A missing row is reported only while all three connections are up; otherwise the
                // form is reset silently.
                if ((dt_userstate == null || dt_userstate.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败!登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show(this, "当前用户的密码状态未知,请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                initStatus();
                return false;
            }
            else
            {
                // Login and password state are refreshed from the table on every call.
                m_loginState = dt_userstate.Rows[0]["LoginState"].ToString().Trim();
                int pwdState = 0;
                int.TryParse(dt_userstate.Rows[0]["PasswordState"].ToString(), out pwdState);
                CallBackClass.OwnerPasswordState = pwdState;
                if (dt_userstate.Rows[0]["PasswordState"].ToString() == "2")
                {
                    log.InfoFormat("用户被锁定 PasswordState =2 !");
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败!用户被锁定,登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show(this, "登录认证错误,当前用户被锁定!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 不使用负载均衡登录验证
        /// </summary>
        private void ValidateUser_NotUseLB()
        {

            // The typed ID becomes the owner first, so the log entries below name it even when
            // validation fails.
            CallBackClass.OwnerID = textBoxUserID.Text.Trim();
            // The ZXQH versions use a variant that differs in messages and in the user-type rules
            // applied after the password check.
            if (CommonClass.CurrentVersion == QuaveTro.ZXQH
                || CommonClass.CurrentVersion == QuaveTro.ZXQH_De)
            {
                ValidateUser_NotUseLB_PA();
                return;
            }
            // Local validation order: user row, state row, optional USB key, lock state,
            // first-login password change, then the password itself.
            string selector = " UserID = '" + EscapeSqlValue(textBoxUserID.Text.Trim()) + "'";
            DataTable dt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, selector);
            if (dt == null || dt.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count = 0 or null CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                // As in the other lookups, the error is shown only when all three connections are
                // up; otherwise the form is reset without a message.
                if ((dt == null || dt.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    MessageBox.Show(this, "登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                initStatus();
                return;
            }


            DataTable dt_userstate = stateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", EscapeSqlValue(textBoxUserID.Text.Trim())), "_UserStateTable", null);
            if (dt_userstate == null || dt_userstate.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if ((dt_userstate == null || dt_userstate.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "当前用户的密码状态未知,请联系系统管理员", "");
                    MessageBox.Show(this, "当前用户的密码状态未知,请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                initStatus();
                return;
            }
            // USBKeyState "1" requires the physical key to match the USBKey column of this row.
            CallBackClass.UsbKeyState = dt_userstate.Rows[0]["USBKeyState"].ToString().Trim();
            int usbKeyState = 0;
            int.TryParse(dt_userstate.Rows[0]["USBKeyState"].ToString(), out usbKeyState);
            if (usbKeyState == 1)
            {
                bool checkstate = CheckUSBKey(textBoxUserID.Text, dt_userstate.Rows[0]["USBKey"].ToString());
                if (!checkstate)
                {
                    initStatus();
                    return;
                }
            }

            m_loginState = dt_userstate.Rows[0]["LoginState"].ToString().Trim();
            int pwdState = 0;
            int.TryParse(dt_userstate.Rows[0]["PasswordState"].ToString(), out pwdState);
            // Stored on every attempt so later screens see the current password state.
            CallBackClass.OwnerPasswordState = pwdState;//每次登录时登录账户都取用户最新的密码修改状态

            
            // PasswordState "2" is a locked account, and nothing further is checked.
            if (dt_userstate.Rows[0]["PasswordState"].ToString() == "2")
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "当前用户被锁定，请联系管理员！", "");
                MessageBox.Show(this,"当前用户被锁定，请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                initStatus();
                return;
            }
            else if (dt_userstate.Rows[0]["PasswordState"].ToString() == "0"
                && dt_userstate.Rows[0]["LoginState"].ToString() == "1")
            {
                // PasswordState "0" with LoginState "1" forces a password change; a confirmed
                // change sets PasswordState to 1 through the web service and the user must log in
                // again.
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "您的登录帐户是初始状态，并且已经登录过，此帐户已经被锁定", "");
                MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                ChangePasswordDialog changepasswordform = new ChangePasswordDialog(CallBackClass.OwnerID);
                changepasswordform.StartPosition = FormStartPosition.CenterParent;
                if (changepasswordform.ShowDialog(this) == DialogResult.OK)
                {
                    StrategyMonitor.Server.WebServiceHelper.GetInstance().ModifyTableSyncDBLib( 
                                           string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID)), "2");
                    log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                    log.InfoFormat("BrokerActivate change Password Success.");
                }
                initStatus();
                return;
            }
            else
            {
                //密码验证

                string pwd = textBoxPwd.Text.Trim();
                // The typed password is encrypted with CommonClass.EncryptPassward and compared
                // with the stored value ignoring case and the stored value's surrounding spaces.
                pwd = CommonClass.EncryptPassward(pwd);
                if ( dt.Rows[0]["Password"].ToString().Trim().ToUpper() != pwd.ToUpper())
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "密码错误", "");
                    initStatus();
                    //更新失败次数
                    stateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession,//下面的WHERE条件成立肯定是用NVARCHAR类型，最后一个传3
                        string.Format("update UserStateTable  set FaildCount = FaildCount + 1 where UserID ='{0}'", EscapeSqlValue(textBoxUserID.Text.Trim())), "3");
                    // FaildCount was read before the increment above, so the lock comes on the
                    // failure that finds 5 already recorded: from 0, the sixth wrong password in a
                    // row sets PasswordState 2.
                    int int_faildcount = 0;
                    int.TryParse(dt_userstate.Rows[0]["FaildCount"].ToString(), out int_faildcount);
                    if (int_faildcount == 5 || int_faildcount > 5)
                    {
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "您的账户已锁定", "");
                        MessageBox.Show(this, "登录认证错误,您的账户已锁定，请联系管理员 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        //更新用户状态为 锁定
                        stateAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession,//下面的WHERE条件成立肯定是用NVARCHAR类型，最后一个传3
                                                   string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", EscapeSqlValue(textBoxUserID.Text.Trim())), "3");
                    }
                    else
                    {
                        MessageBox.Show(this, "登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    
                    return;
                }
                else
                {
                    // Identity is taken from the UserTable row, with trailing spaces removed from
                    // ID and name.
                    CallBackClass.OwnerID = dt.Rows[0]["UserID"].ToString().TrimEnd();
                    CallBackClass.OwnerName = dt.Rows[0]["UserName"].ToString().TrimEnd();
                    CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
                    // With route checking on, the route for the login connection is written, the
                    // routes file read back and sent through the SSL session; any failure stops
                    // the login.
                    if (CallBackClass.IsCheckRoute)
                    {
                        G49_50RoutesTools mBatObj = new G49_50RoutesTools();
                        bool iRet = mBatObj.WriteRoute(CallBackClass.Login_ConnectionStr);
                        if (!iRet)
                        {
                            MessageBox.Show(this, "网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            initStatus();
                            return;
                        }
                        //读取路由表
                        string result = mBatObj.readRoutesFile(mBatObj.routesFilePath());

                        bool isok = mBatObj.sendReceiveMsg(CallBackClass.SSLClientSession, result);//执行验证耗时比较长
                        if (!isok)
                        {
                            MessageBox.Show(this, "网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            initStatus();
                            return;
                        }
                     }
                    // Sets the manager flag from user types "4" and "5", as the reply path does.
                    CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
                    if (CallBackClass.OwnerType == "4" || CallBackClass.OwnerType == "5")
                    {
                        CallBackClass.OwnerIsManager = true;
                    }
                    else
                    {
                        CallBackClass.OwnerIsManager = false;
                    }

                    // The sync option and SCSIsInit are set only now, after every check has
                    // passed, followed by DialogResult OK.
                    CallBackClass.IsGetLocalData = checkBoxIsGetLocalData.Checked;
                    CallBackClass.SCSIsInit = true;
                    m_ConnectionName = this.remoteHostComboBox.Text;
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// 资金账户版本不使用负载均衡登录验证
        /// </summary>
        private void ValidateUser_NotUseLB_PA()
        {
            // Same sequence as ValidateUser_NotUseLB, with more general error texts shown to the
            // user and an extra user-type check after a correct password.
            string selector = " UserID = '" + EscapeSqlValue(textBoxUserID.Text.Trim()) + "'";
            DataTable dt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, selector);
            if (dt == null || dt.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count = 0 or null CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if ((dt == null || dt.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    MessageBox.Show(this,"登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                initStatus();
                return;
            }


            DataTable dt_userstate = stateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", EscapeSqlValue(textBoxUserID.Text.Trim())), "_UserStateTable", null);
            if (dt_userstate == null || dt_userstate.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if ((dt_userstate == null || dt_userstate.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败，原因：当前用户的密码状态未知,登录号:{0}", textBoxUserID.Text), "");
                    MessageBox.Show(this, "当前用户的密码状态未知,请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                initStatus();
                return;
            }
            // USBKeyState "1" requires the key check before any password comparison.
            CallBackClass.UsbKeyState = dt_userstate.Rows[0]["USBKeyState"].ToString().Trim();
            int usbKeyState = 0;
            int.TryParse(dt_userstate.Rows[0]["USBKeyState"].ToString(), out usbKeyState);
            if (usbKeyState == 1)
            {
                bool checkstate = CheckUSBKey(textBoxUserID.Text, dt_userstate.Rows[0]["USBKey"].ToString());
                if (!checkstate)
                {
                    initStatus();
                    return;
                }
            }

            m_loginState = dt_userstate.Rows[0]["LoginState"].ToString().Trim();
            int pwdState = 0;
            int.TryParse(dt_userstate.Rows[0]["PasswordState"].ToString(), out pwdState);
            CallBackClass.OwnerPasswordState = pwdState;//每次登录时登录账户都取用户最新的密码修改状态
            // A lock (PasswordState "2") is shown only as a general error to the user; the exact
            // reason goes to the client log.
            if (dt_userstate.Rows[0]["PasswordState"].ToString() == "2")
            {
                log.InfoFormat("用户被锁定 PasswordState =2 !");
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败,原因：当前用户已锁定,登录号:{0}", textBoxUserID.Text), "");
                MessageBox.Show(this,"登录认证错误！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                initStatus();
                return;
            }
            else if (dt_userstate.Rows[0]["PasswordState"].ToString() == "0"
                && dt_userstate.Rows[0]["LoginState"].ToString() == "1")
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "并且已经登录过，此帐户已经被锁定", "");
                log.InfoFormat("您的登录帐户是初始状态，并且已经登录过，为了您的系统的安全，此帐户已经被锁定，请联系管理员!");

                MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                ChangePasswordDialog changepasswordform = new ChangePasswordDialog(CallBackClass.OwnerID);
                changepasswordform.StartPosition = FormStartPosition.CenterParent;
                if (changepasswordform.ShowDialog(this) == DialogResult.OK)
                {
                    StrategyMonitor.Server.WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                                           string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID)), "2");
                    log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                    log.InfoFormat("BrokerActivate change Password Success.");
                }
                initStatus();
                return;
            }
            else
            {
                //密码验证

                string pwd = textBoxPwd.Text.Trim();
                pwd = CommonClass.EncryptPassward(pwd);
                // Same comparison as the non-ZXQH path: encrypted input against the stored
                // password, ignoring case.
                if (dt.Rows[0]["Password"].ToString().Trim().ToUpper() != pwd.ToUpper())
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败,原因：密码错误,登录号:{0}", textBoxUserID.Text), "");
                    initStatus();
                    //更新失败次数
                    stateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession,//下面的WHERE条件成立肯定是用NVARCHAR类型，最后一个传3
                        string.Format("update UserStateTable  set FaildCount = FaildCount + 1 where UserID ='{0}'", EscapeSqlValue(textBoxUserID.Text.Trim())), "3");
                    
                    // Uses the count read before this attempt's increment, so the lock rule
                    // matches ValidateUser_NotUseLB.
                    int int_faildcount = 0;
                    int.TryParse(dt_userstate.Rows[0]["FaildCount"].ToString(), out int_faildcount);
                    if (int_faildcount == 5 || int_faildcount > 5)
                    {
                        log.InfoFormat("登录认证错误,您的账户已锁定，请联系管理员 ！");
                        MessageBox.Show(this,"登录认证错误!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        //更新用户状态为 锁定
                        stateAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession,//下面的WHERE条件成立肯定是用NVARCHAR类型，最后一个传3
                                                    string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", EscapeSqlValue(textBoxUserID.Text.Trim())), "3");
                    }
                    else
                    {
                        log.InfoFormat("密码错误 ！");
                        MessageBox.Show(this, "登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    
                    return;
                }
                else
                {
                    // From here on only a correct password reaches the route check and the
                    // user-type checks.
                    CallBackClass.OwnerID = dt.Rows[0]["UserID"].ToString().TrimEnd();
                    CallBackClass.OwnerName = dt.Rows[0]["UserName"].ToString().TrimEnd();
                    CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
                    if (CallBackClass.IsCheckRoute)
                    {
                        G49_50RoutesTools mBatObj = new G49_50RoutesTools();
                        bool iRet = mBatObj.WriteRoute(CallBackClass.Login_ConnectionStr);

                        if (!iRet)
                        {
                            MessageBox.Show(this, "网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            initStatus();
                            return;
                        }
                        //读取路由表
                        string result = mBatObj.readRoutesFile(mBatObj.routesFilePath());
                        bool isok = mBatObj.sendReceiveMsg(CallBackClass.SSLClientSession, result);
                        if (!isok)
                        {
                            MessageBox.Show(this, "网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            initStatus();
                            return;
                        }
                    }
                    CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
                    // User types "1" and "2" may not use the client; in ZXQH_De only type "3"
                    // passes the next check.
                    if (CallBackClass.OwnerType == "1" || CallBackClass.OwnerType == "2")
                    {
                        MessageBox.Show(this, "不是交易员，不能登录客户端！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        initStatus();
                        return;
                    }
                    if (CommonClass.CurrentVersion == QuaveTro.ZXQH_De)
                    {
                        if (CallBackClass.OwnerType != "3")
                        {
                            MessageBox.Show("管理员用户不可登录客户端!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            initStatus();
                            return;
                        }
                    }
                    // Success sets the same shared flags as the other local path, writes a success
                    // log entry and closes the dialog with OK.
                    CallBackClass.IsGetLocalData = checkBoxIsGetLocalData.Checked;
                    CallBackClass.SCSIsInit = true;
                    m_ConnectionName = this.remoteHostComboBox.Text;
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录成功!登录号:{0}", textBoxUserID.Text), "");
                    this.DialogResult = DialogResult.OK;
                }
            }

        
        }

        /// <summary>
        /// Delegate shape for calling ShowResultDialog through BeginInvoke.
        /// </summary>
        private delegate void ShowResultDialogHandle(string msg);
        /// <summary>
        /// 显示登录返回错误信息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private void ShowResultDialog(string msg)
        {
            // Shows a server message box with the application's title.
            MessageBox.Show(msg, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }



        /// <summary>
        /// Used with BeginInvoke so threads other than the UI thread can update the status text
        /// through SetLabelText.
        /// </summary>
        private delegate void SetLabelTextHander(string text);
        /// <summary>
        /// Used by ValidateUser to move a reply onto the UI thread.
        /// </summary>
        private delegate void ValidateUserHandler(StrategyMonitor.Server.SSMessageContainer ssMsgContainer);
        /// <summary>
        /// 连接本地服务器
        /// </summary>
        private void Connect()
        {
            // Starts a fresh connection: stops any reconnect loop, clears the old session and
            // flags, then connects in the configured mode; the outcome arrives later as window
            // messages.
            WriteLogs.Dt4 = DateTime.Now;
            try
            {
                if (m_subThreadReConnectSCS != null)
                {
                    // The stop flag is raised before Abort so the loop also exits if it is between
                    // checks; errors while stopping are only logged.
                    m_IsStopReconectSCS = true;
                    try
                    {
                        m_subThreadReConnectSCS.Abort();
                        m_subThreadReConnectSCS.Join();
                        m_subThreadReConnectSCS = null;
                    }
                    catch(Exception ex)
                    {
                        log.Info(ex);
                    }
                }
                // Clearing the session and both connection flags makes the message handlers and
                // the reconnect loop treat the server as disconnected until the native layer
                // reports otherwise.
                VELRITOR.Common.ConnectLoginTools.GetInstance().ClearSCSSession();
                loadEventTypeFromDBSuccess = false;
                CallBackClass.IsConnectState = false;
                CallBackClass.IsConnectSCS = false;
                // Cleared after the old thread has stopped so the new reconnect loop will run.
                m_IsStopReconectSCS = false;
                // Posted rather than called directly, so the text appears once the current handler
                // returns.
                if (this.IsHandleCreated && !this.IsDisposed)
                    this.BeginInvoke(new SetLabelTextHander(SetLabelText),
                                     "系统正在搜索服务器......");
                toolStripStatusLabelMsg.Visible = true;
                buttonOK.Enabled = false;
                SetStateBarCursorActive(true);
                // Both handles point at this form, which then receives the IsInit,
                // SSLSESSION_ISINIT and LOGINSSISRUN messages handled in DefWndProc.
                CallBackClass.WindowFormHandle = this.Handle;
                CallBackClass.MainFormHanlde = this.Handle;
                // Registers the modify and query callbacks with the native library before any
                // connection is opened.
                MethodFormCppDll.initializeDBLibReplay(CallBackClass.ModifDataCallBackMethod, CallBackClass.QueryDataCallBack);
                // For example "host:port|A|B|C" yields four parts: the host list and three
                // subjects.
                String[] strArray = m_connectStr.Split('|'); 
                // Load-balanced mode hands the host list to ConnectLoginTools and starts a
                // background loop that retries until both connection flags are set.
                if (CallBackClass.IsuserLB > 0)
                {
                    if (strArray.Length != 4)
                    {
                        MessageBox.Show(this, "服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        initStatus();
                        return;
                    }
                    CallBackClass.SCSGUIEDIT_CALP_SUBJECT = strArray[1];
                    CallBackClass.SCSMONITOR_CALP_SUBJECT = strArray[2];
                    CallBackClass.SCSSSL_CALP_SUBJECT = strArray[3];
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
                    // Direct mode needs the first part to be exactly "ip:port", for example
                    // "host:9000" gives IP "host" and port 9000.
                    if (strArray.Length != 4)
                    {
                        MessageBox.Show(this, "服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        initStatus();
                        return;
                    }
                    String ipport = strArray[0];
                    String[] mArray = ipport.Split(':');
                    if (mArray.Length != 2)
                    {
                        MessageBox.Show(this, "服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        initStatus();
                        return;
                    }
                    string mIP = mArray[0].ToString();
                    string strport = mArray[1].ToString();
                    // A non-numeric port throws, which the catch below turns into a failure
                    // message and closes the form.
                    int mport = Convert.ToInt32(strport);
                    CallBackClass.SCSGUIEDIT_CALP_SUBJECT = strArray[1];
                    CallBackClass.SCSMONITOR_CALP_SUBJECT = strArray[2];
                    CallBackClass.SCSSSL_CALP_SUBJECT = strArray[3];
                    CallBackClass.HostIp = mIP;
                    CallBackClass.HostPort = mport;
                    // Subjects are passed to the native layer before the connect command.
                    MethodFormCppDll.changeSubjects(CallBackClass.SCSGUIEDIT_CALP_SUBJECT, CallBackClass.SCSMONITOR_CALP_SUBJECT, CallBackClass.SCSSSL_CALP_SUBJECT);
                    MethodFormCppDll.controlGUISCS((int)GUIType.CONNECT, mIP, mport);
                }
            }
            catch (Exception ex)
            {
                // Any failure while starting the connection is logged, reported, and the login
                // form is closed.
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                MessageBox.Show("连接服务器失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
            
        }
        /// <summary>
        /// 重连服务器
        /// </summary>
        private void GetReConnectSCS()
        {
            // Sleeps RECONNECT_INTERVAL milliseconds, then reconnects while either connection flag
            // is false; it ends once both are true or Connect raises the stop flag.
            int tryCount = 0;
            while (!m_IsStopReconectSCS)
            {
                Thread.Sleep(CallBackClass.RECONNECT_INTERVAL);
                if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS)
                {
                    VELRITOR.Common.ConnectLoginTools.GetInstance().ConnectDTSServer();
                }
                else
                {
                    log.DebugFormat("连接成功!{0} CPS :{1} SCS :{2} SSL :{3} IP: {4} Port:{5} SSLPort:{6}", tryCount, CallBackClass.IsConnectState, CallBackClass.IsConnectSCS,CallBackClass.IsConnectSSL, CallBackClass.HostIp, CallBackClass.HostPort, CallBackClass.SSLPort);
                    break;
                }
            }
        }
        /// <summary>
        /// 连接本地服务器（监控服务器配置项）
        /// </summary>
        /// <param name="index">
		/// 	<para>int型参数</para>
		/// </param>
        private void SetLibConnectList(int index)
        {
            XmlDocument configfile = new XmlDocument();
            configfile.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList config = configfile.SelectNodes("SOHS");
            if (config.Count < index)
            {
                return;
            }
            XmlNode nodeconfig = config[index];
        }

        /// <summary>
        /// 取安全服务器ss配置信息
        /// </summary>
        private void QuerySS()
        {
            // Marks the SSL stage as handled for this click, checks the account, then sends a
            // query for the configured login strategy and starts the retry watcher.
            m_isSSLCallBack = true;
            if (!CheckAccountInfo())
            {
                initStatus();
                return;
            }
            CallBackClass.PSV tempPSV = new CallBackClass.PSV();
            // A new empty SSInfo is stored for the login key inside the lock before the query goes
            // out, so the answer has an entry to update.
            lock (CallBackClass.SsStatusDic)
            {
                tempPSV.portfolioID = CallBackClass.Loginss_PortfolioID;
                tempPSV.strategyID = CallBackClass.Loginss_StrategyID;
                tempPSV.versionID = CallBackClass.Loginss_VersionID;
                StrategyMonitor.SMGui.SSInfo ss = new StrategyMonitor.SMGui.SSInfo();
                CallBackClass.SsStatusDic[tempPSV] = ss;
                CallBackClass.ControlSS(LuaFrameWork.SSEnum.Query, CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID,
                    CallBackClass.Loginss_VersionID);
            }
            // The watcher is started only once per form; later calls reuse it only if it is still
            // running.
            if (subCheckLoginSSStateThread == null)
            {
                subCheckLoginSSStateThread = new Thread(SubThreadCheckLogsinSSState);
                subCheckLoginSSStateThread.IsBackground = true;
                subCheckLoginSSStateThread.Start();
            }
        }
        /// <summary>
        /// 检查登录ss是否获取信息
        /// </summary>
        private void SubThreadCheckLogsinSSState()
        {
            // Waits 5 seconds up to three times, re-sending the query each time no answer has
            // arrived; after about 15 seconds without LOGINSSISRUN it reports failure on the UI
            // thread and resets the form.
            int trycount = 0;
            do
            {
                Thread.Sleep(5 * 1000);
                if (m_LoginSSIsCallBack)
                {
                    return;
                }
                else
                {
                    CallBackClass.ControlSS(LuaFrameWork.SSEnum.Query, CallBackClass.Loginss_PortfolioID
                                            , CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
                }
                // The loop runs with trycount 0, 1 and 2 and stops when it reaches 3.
                trycount++;
            }
            while (trycount <= 2);
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    MessageBox.Show("连接登录服务器失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    initStatus();
                }));
        }


        #region 属性
        /// <summary>
        /// Must be assigned by the caller before a successful reply, which calls
        /// SendUserKickOutEvent on it.
        /// </summary>
        public MainControlBarForm ControlBarForm
        {
            get { return m_ControlBarForm; }
            set { m_ControlBarForm = value; }
        }

        /// <summary>
        /// 登录窗口的父窗口，登录交易管理界面用，直接用this参数。
        /// </summary>
        public IntPtr ParentHandle
        {
            get { return m_ParentHandle; }
            set { m_ParentHandle = value; }
        }

        /// <summary>
        /// 连接名称，可以为配置文件中配置的名称
        /// </summary>
        public string ConnectionName
        {
            get { return m_ConnectionName; }
            set { m_ConnectionName = value; }
        }

        /// <summary>
        /// 用户登录状态
        /// </summary>
        public string LoginState
        {
            get { return m_loginState; }
            set { m_loginState = value; }
        }
        #endregion

        #region 发送登录消息
        /// <summary>
        /// 发送登录信息
        /// </summary>

        private void SendLoginMessage()
        {
            // The pending flag is cleared before sending so a later LOGINSSISRUN message cannot
            // send the login a second time.
            m_isReconnect = false;
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendLoginMessage", this);//发送登录信息
        }
        #endregion

        #region 重写消息
        /// <summary>
        /// Receives the native layer's notifications; each case advances the login by one stage,
        /// and every path except the early returns in the IsInit case continues to base.DefWndProc.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {

            switch (m.Msg)
            {

                // The local server is connected: global variables are loaded, then event types on
                // a worker thread while this handler polls every 100 ms.
                case MethodFormCppDll.IsInit: //连接本地服务器成功
                    if (this.IsHandleCreated && !this.IsDisposed)
                        this.BeginInvoke(new SetLabelTextHander(SetLabelText), "正在连接SSL端口......");
                    log.Debug("loadEventTypeFromDB\r\nClientSession=" + CallBackClass.ClientSession.ToString());
                    // Without a client session nothing can be loaded, so the form resets here.
                    if (CallBackClass.ClientSession == IntPtr.Zero)
                    {
                        MessageBox.Show(this,"未取到ClientSession", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        initStatus();
                        return;
                    }
                    //加载服务器端全局变量
                    GlobalVariableHelper.GetGlobalVariableData();
                    // The loop exits on one of three events: loading succeeded, a connection flag
                    // dropped, or CommonData.GetOverTimeSecond() seconds passed; the last two mark
                    // the connection down and reset the form.
                    Thread thread = new Thread(LoadEventTypeDB);
                    thread.Start();
                    DateTime overTime = DateTime.Now;
                    while (true)
                    {
                        if (loadEventTypeFromDBSuccess)
                        {
                            thread.Abort();
                            break;
                        }
                        else if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS)
                        {
                            thread.Abort();
                            CallBackClass.IsConnectState=false;
                            DTSMessageBox.Show("服务器连接断开，请重试。", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, DTSMessageBox.MessageBoxEvent.ServerDisconnected);
                            initStatus();
                            return;
                        }
                        // The wait runs inside this message handler, so the form handles no other
                        // messages until one of the exits is reached.
                        Thread.Sleep(100);
                        TimeSpan tempSpan = DateTime.Now - overTime;
                        if (tempSpan.TotalSeconds >= CommonData.GetOverTimeSecond())
                        {
                            thread.Abort();
                            CallBackClass.IsConnectState = false;
                            MessageBox.Show("服务器超时,请检查网络状况", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            initStatus();
                            return;
                        }
                    }
                    log.Debug("Connect SCS end! ");
                    WriteLogs.Dt5 = DateTime.Now;
                    break;
                // Typed text from the virtual keyboard, passed on as keystrokes.
                case MethodFormCppDll.VITUALKEYCODE: //虚拟键盘输入
                    SendVirtualKey(m);
                    break;

                // SSL session ready: mode 1 starts the login query, other modes validate locally;
                // m_isSSLCallBack keeps this from running twice for one click.
                case MethodFormCppDll.SSLSESSION_ISINIT: //ssl登录成功
                    this.loadEventTypeFromDBSuccess = false;
                    if (this.IsHandleCreated && !this.IsDisposed)
                        this.BeginInvoke(new SetLabelTextHander(SetLabelText), "SSL端口连接成功");
                    log.DebugFormat("SSLSession 连接成功! Session:{0}", CallBackClass.ClientSession);
                    if (CallBackClass.IsuserLB == 1 && !m_isSSLCallBack)//通知服务器端是否使用负载均衡连接方式
                    {
                        this.QuerySS();
                    }
                    else if (!m_isSSLCallBack)
                    {
                        this.ValidateUser(null);
                    }
                    log.Debug("ControlLoginSS end! ");
                    break;
                // The login query answered; the login message is sent only if this click has not
                // already sent one.
                case MethodFormCppDll.LOGINSSISRUN: //登录SS查询完成
                    m_LoginSSIsCallBack = true;
                    if (!m_isReconnect)
                    {
                        break;
                    }
                    this.SendLoginMessage();
                    log.Debug("SendLoginSSMsg end! ");
                    break;
                // The login result has arrived, so the progress text is hidden.
                case MethodFormCppDll.LOGINRESULT:
                    toolStripStatusLabelMsg.Visible = false;
                    break;
                default:
                    break;
            }
            // Default processing still runs for every handled message, keeping normal window
            // behaviour.
            base.DefWndProc(ref m);
        }

        #endregion

        /// <summary>
        /// 发送虚拟按键函数
        /// </summary>
        private void SendVirtualKey(Message m)
        {
            // Unpacks WM_COPYDATA-style data and replays it as keystrokes into the password box;
            // errors are only logged.
            string strKey = String.Empty;
            try
            {

                MethodFormCppDll.COPYDATASTRUCT mycds = new MethodFormCppDll.COPYDATASTRUCT();
                mycds = (MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(MethodFormCppDll.COPYDATASTRUCT));
                // cbData counts bytes of two-byte characters, so 6 bytes give 3 characters; the
                // string is cut to that length.
                if (mycds.cbData > 0)
                {
                    //Unicode字符串,程序中用的都是2字节的Unicode。
                    int iCount = mycds.cbData / 2;

                    strKey = Marshal.PtrToStringUni(mycds.lpData);
                    strKey = strKey.Substring(0, iCount);
                }
                // Focus moves to the password box first so SendKeys types into it.
                textBoxPwd.Focus();
                Console.WriteLine("Login dialog send key");
                SendKeys.Send(strKey);
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
            }
        }


        /// <summary>
        /// loadEventTypeFromDB
        /// </summary>
        private void LoadEventTypeDB()
        {
            // Runs on a worker thread; only a return of 1 sets the flag the IsInit handler waits
            // for.
            int iRet = MethodFormCppDll.loadEventTypeFromDB(CallBackClass.ClientSession);
            if (iRet == 1)
            {
                loadEventTypeFromDBSuccess = true;
            }
            else
            {
                loadEventTypeFromDBSuccess = false;
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private void buttonChPwd_Click(object sender, EventArgs e)
        {
            // With a live connection it only switches the UI to busy; otherwise it starts Connect.
            m_ActionType = LoginActionType.ChangePwd;
            if (CallBackClass.IsConnectState)
            {
                buttonOK.Enabled = false;
                SetStateBarCursorActive(true);
            }
            else
            {
                Connect();
            }
        }



        /// <summary>
        /// KeyBoard对话框
        /// </summary>
        private void buttonKeyBoard_Click(object sender, EventArgs e)
        {
            // Acts as a toggle: a click while the keyboard is open closes it instead of opening a
            // second one.
            if (keyboardDialog == null || keyboardDialog.IsDisposed)
            {
                keyboardDialog = new VirtualKeyBoardDialog();
            }
            else
            {
                keyboardDialog.Close();
                return;
            }
            // The keyboard gets this form's handle and instance and is shown as an owned window,
            // so it stays above the login form.
            keyboardDialog.KeyBoardMainFormHander = this.Handle;//传递窗口句柄
            keyboardDialog.paratForm = this;
            keyboardDialog.Show(this);
        }
        /// <summary>
        /// PictureBox点击事件，更换验证码
        /// </summary>
        private void pictureBoxValidationCode_Click(object sender, EventArgs e)
        {
            RefreshValidationCode();
        }
        /// <summary>
        /// 刷新验证码
        /// </summary>
        private void RefreshValidationCode()
        {
            // Draws a new four-character image and keeps its text for the comparison in
            // buttonOK_Click.
            ValidationCode validationCode = new ValidationCode();
            pictureBoxValidationCode.Image = validationCode.NextImage(4, HatchStyle.SmallConfetti, true);
            m_ValidationCode = validationCode.validationCode;
        }
        /// <summary>
        /// 启动病毒扫描线程
        /// </summary>
        private void buttonStartScan_Click(object sender, EventArgs e)
        {
            SubThreadScam();
        }
        private void SubThreadScam()
        {
            // A new scan thread starts only when none is running, so repeated clicks do not start
            // parallel scans.
            if (m_Threadscam == null || !m_Threadscam.IsAlive)
            {
                m_Threadscam = new Thread(StartScam);
                m_Threadscam.IsBackground = true;
                m_Threadscam.Start();
            }
        }
        /// <summary>
        /// 开始进行病毒扫描
        /// </summary>
        private void StartScam()
        {
            // Updates the virus database when due, waits for the update to finish or time out,
            // then scans the program folder unless the database is empty or the update failed.
            if (IsNeedRefreshScamDB())
            {
                ScamVirus(ClamType.update);
            }
            else
            {
                m_isUpdateFilished = true;
            }

            // ScamVirus blocks until the update process exits, so this wait usually ends at once;
            // the timeout guards the case where the flag is never set.
            DateTime overTime = DateTime.Now;
            while (true)
            {
                if (m_isUpdateFilished)
                {
                    break;
                }
                if((DateTime.Now - overTime).TotalSeconds >= CommonData.GetOverTimeSecond())
                {
                    break;
                }
                System.Threading.Thread.Sleep(100);
            }
            Console.WriteLine("更新完成！");
            m_ScamFlag = false;
            // Old summary lines are cleared before the folder scan so only its results are parsed
            // afterwards.
            m_sbScamResult.Remove(0, m_sbScamResult.Length);
            // With no database files there is nothing to scan with, so the user is told and the
            // thread ends.
            if (Directory.GetFiles(Application.StartupPath + "\\ClamScan\\.clamwin\\db").Length == 0)
            {
                this.BeginInvoke(new RefreshFormHander(RefreshForm), 0, "病毒库为空,无法进行病毒扫描...");
                return;
            }
            log.Debug("Line 733 m_isUpdateFaild = " + m_isUpdateFaild.ToString());
            if (!m_isUpdateFaild)//病毒库没有更新成功，不要进行扫描。
            {
                ScamVirus(ClamType.clam_folder);
            }
        }

        /// <summary>
        /// 得到设置更新路径下的文件总数
        /// </summary>
        /// <returns>文件的总数</returns>
        private int GetProgramFileCount()
        {
            // Counts files with the five scanned extensions in the program folder and, through
            // GetSubFolderCount, in every subfolder below it.
            int fileCount = 0;
            fileCount += Directory.GetFiles(Application.StartupPath, "*.exe").Length;
            fileCount += Directory.GetFiles(Application.StartupPath, "*.dll").Length;
            fileCount += Directory.GetFiles(Application.StartupPath, "*.ocx").Length;
            fileCount += Directory.GetFiles(Application.StartupPath, "*.doc").Length;
            fileCount += Directory.GetFiles(Application.StartupPath, "*.xls").Length;
            string[] subFolder = Directory.GetDirectories(Application.StartupPath);
            foreach (string item in subFolder)
            {
                fileCount += GetSubFolderCount(item);
            }
            return fileCount;
        }
        /// <summary>
        /// 得到带有规定扩展名的文件数
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>文件的总数</returns>
        private int GetSubFolderCount(string filePath)
        {
            // Recursive count for one folder; Directory.GetFiles with a three-letter pattern such
            // as "*.doc" also matches longer extensions like .docx.
            int fileCount = 0;
            fileCount += Directory.GetFiles(filePath, "*.exe").Length;
            fileCount += Directory.GetFiles(filePath, "*.dll").Length;
            fileCount += Directory.GetFiles(filePath, "*.ocx").Length;
            fileCount += Directory.GetFiles(filePath, "*.doc").Length;
            fileCount += Directory.GetFiles(filePath, "*.xls").Length;
            string[] subFolder = Directory.GetDirectories(filePath);
            foreach(string item in subFolder)
            {
                fileCount += GetSubFolderCount(item);
            }
            return fileCount;
        }

        /// <summary>
        /// 实现进行病毒扫描
        /// </summary>
        /// <param name="scamType">病毒库检查/病毒查杀</param>
        private void ScamVirus(object scamType)
        {
            // The argument arrives as object and is cast to ClamType; each kind posts its own
            // start text and runs freshclam or clamscan as a hidden process whose output is read
            // line by line.
            m_ClamType = (ClamType)scamType;
            //判断是更新病毒库还是进行病毒查杀，为界面显示提供文字信息
            if (((ClamType)scamType) ==ClamType.update)
            {
                this.BeginInvoke(new RefreshFormHander(RefreshForm), 0, "下载病毒库初始化中...");
            }
            else if (((ClamType)scamType) == ClamType.clam_memory)
            {

                this.BeginInvoke(new RefreshFormHander(RefreshForm), 0, "查杀内存病毒初始化中...");
            }
            else if (((ClamType)scamType) ==ClamType.clam_folder)
            {
                this.BeginInvoke(new RefreshFormHander(RefreshForm), 0, "查杀文件病毒初始化中...");
            }
            // Raising events on the process and tying it to a control of the form, so process
            // events can be delivered on the UI thread.
            scamProcess = new Process();
            scamProcess.EnableRaisingEvents = true;
            scamProcess.SynchronizingObject = this.buttonCancel;
            //检查freshclamp是否需要更新病毒库 执行的主要文件目录是clamav目录下的.exe和.conf文件
            if (((ClamType)scamType) == ClamType.update)
            {
                //freshclam更新的主目录
                scamProcess.StartInfo.WorkingDirectory = Application.StartupPath + "\\ClamScan\\bin";
                // The update runs freshclam from the bin folder, with that folder as working
                // directory.
                scamProcess.StartInfo.FileName = Application.StartupPath + "\\ClamScan\\bin\\freshclam.exe";
                Console.Write(Application.StartupPath + "\\ClamScan\\.clamwin");
            }
            else
            {
                // Both scan kinds run clamscan against the bundled database folder.
                scamProcess.StartInfo.FileName = Application.StartupPath + "\\ClamScan\\bin\\clamscan.exe";
            }
            //对自动检查的两种类型设置参数
            if (((ClamType)scamType) == ClamType.clam_memory)
            {
                // Memory scan: database path, then the memory option.
                string argument = string.Format(" -d \"{0}\" \"{1}\"", Application.StartupPath + "\\ClamScan\\.clamwin\\db", "--memory");
                scamProcess.StartInfo.Arguments = argument;
            }
            else if (((ClamType)scamType) == ClamType.clam_folder)
            {
                //clamscan.exe -d "病毒库地址"  要检查的文件夹 -r:yes 子目录 --show-progress：显示扫描进度 --include:只刷以上目录的文件类型
                string argument = string.Format(" -d \"{0}\" \"{1}\" -r yes --show-progress --include=\\.exe$ --include=\\.dll$ --include=\\.xls$ --include=\\.doc$ --include=\\.ocx$", Application.StartupPath + "\\ClamScan\\.clamwin\\db", Application.StartupPath);
                // Folder scan: recursive, with progress output, limited to the .exe, .dll, .xls,
                // .doc and .ocx files under the program folder.
                scamProcess.StartInfo.Arguments=argument;
            }

            // Output can be redirected only with UseShellExecute false; no console window is
            // shown.
            scamProcess.StartInfo.UseShellExecute = false;
            scamProcess.StartInfo.RedirectStandardInput = true;
            scamProcess.StartInfo.RedirectStandardOutput = true;
            scamProcess.StartInfo.CreateNoWindow = true;
            scamProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            scamProcess.OutputDataReceived += new DataReceivedEventHandler(ScamOutputHandler);
            scamProcess.StartInfo.RedirectStandardInput = true;
            scamProcess.StartInfo.CreateNoWindow = true;
            scamProcess.Start();
            StreamWriter listWriter = scamProcess.StandardInput;
            // Asynchronous reading must begin after Start; each line then reaches
            // ScamOutputHandler on another thread.
            scamProcess.BeginOutputReadLine();
            // Blocks the scan thread until the external process exits.
            scamProcess.WaitForExit();
            try
            {
                if (((ClamType)scamType) == ClamType.update)
                {
                    m_isUpdateFilished = true;
                }
            }
            catch (Exception ex)
            {
                // If the post-exit step throws, the database files are deleted and the refresh is
                // marked failed.
                string[] files = Directory.GetFiles(Application.StartupPath + "\\ClamScan\\.clamwin\\db");
                try
                {
                    foreach (string s in files)
                    {
                        File.Delete(s);
                    }
                }
                catch (Exception exsss)
                {
                    SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, exsss);
                }
                m_isFreshFaild = true;
            }
            finally
            {
                // Closing releases the process handle whatever happened above; the completion
                // callback is then posted to the UI thread.
                scamProcess.Close();
            }
            //病毒扫描完成调用相应的信息
            this.BeginInvoke(new ScamCompleteHander(ScamCompleteCallBack));
        }
        /// <summary>
        /// 病毒扫描完成调用信息
        /// </summary>
        private void ScamCompleteCallBack()
        {
            // Runs only when a summary was captured; for example "检测到感染病毒文件: 2\r\n扫描时间: ..."
            // yields 2 infected files and cancels the login.
            if (m_sbScamResult.Length > 0)
            {
                m_isUpdateFilished = true;//扫描完成之后检测权限开始
                // The infected-count line is the first summary line; its prefix "检测到感染病毒文件:" is 10
                // characters, so the count lies between index 10 and the following time line.
                int infectedFile = m_sbScamResult.ToString().IndexOf("\r\n扫描时间");
                string strInfectedFile = "0";
                if (infectedFile > 10)
                {
                    strInfectedFile = m_sbScamResult.ToString().Substring(10, infectedFile - 10);
                }
                int infectedCount = 0;
                // TryParse accepts the leading space left after the prefix; an unparsable count is
                // treated as 0.
                int.TryParse(strInfectedFile, out infectedCount);
                if (infectedCount > 0)
                {
                    m_sbScamResult.AppendLine("系统检查到该文件存在病毒，请杀毒!");
                    MessageBox.Show(this, m_sbScamResult.ToString(), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    scamProcess = null;
                    // Infected files end the login with Cancel after the report is shown.
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    scamProcess = null;
                }
                SetUIEnable(true);
                // The completion text depends on the kind of the last run.
                if (m_ClamType == ClamType.update)
                {
                    labelScamProcess.Text = "下载病毒库完成!";
                }
                else if (m_ClamType == ClamType.clam_folder)
                {
                    labelScamProcess.Text = "病毒扫描完成!";
                }
            }
        }

        /// <summary>
        /// 得到安全扫描进程
        /// </summary>
        private void ScamOutputHandler(Object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Runs on the output-reading thread; it collects the translated summary lines and
            // posts each line to the form, freshclam output as mode 0 and scanner output as mode
            // 1.
            string sendStr = "";
            if (!string.IsNullOrEmpty(outLine.Data))
            {
                // Lines count as summary only after this exact header line appears.
                if (outLine.Data == "----------- SCAN SUMMARY -----------")
                {
                    m_ScamFlag = true;
                }

                if (m_ScamFlag)
                {
                    // Only the infected-files and time lines are kept, each with a Chinese label
                    // replacing the English one.
                    if (outLine.Data.Contains("Infected files:"))
                    {
                        sendStr = outLine.Data.Replace("Infected files:", "检测到感染病毒文件:");
                        m_sbScamResult.AppendLine(sendStr);
                    }
                    if (outLine.Data.Contains("Time:"))
                    {
                        sendStr = outLine.Data.Replace("Time:", "扫描时间:");
                        m_sbScamResult.AppendLine(sendStr);
                    }
                }
                log.Debug(outLine.Data);
                Console.WriteLine(outLine.Data);
                if (this.IsHandleCreated)
                {
                    // Lines arriving after the process has exited are not posted to the form.
                    if (((Process)sendingProcess).HasExited)
                    {
                        return;
                    }
                    if (((Process)sendingProcess).ProcessName == "freshclam")
                    {
                        this.BeginInvoke(new RefreshFormHander(RefreshForm), 0, outLine.Data);
                    }
                    else
                    {
                        this.BeginInvoke(new RefreshFormHander(RefreshForm), 1, outLine.Data);
                    }
                    // The time line is the last line of a summary, so it also posts the completion
                    // text.
                    if (outLine.Data.Contains("Time:"))
                    {
                        this.BeginInvoke(new RefreshFormHander(RefreshForm), 1, "病毒扫描完成!");
                    }
                }
            }
        }
        /// <summary>
        /// 判断是否需要刷新病毒库，1.病毒库文件夹不存在，2.判断时间
        /// </summary>
        /// <returns>bool类型，转换ture/False</returns>
        private bool IsNeedRefreshScamDB()
        {
            // An empty database folder always needs a refresh; otherwise the FRESHCLAM node's
            // lastTime and interval, in days, decide.
            if (Directory.GetFiles(Application.StartupPath + "\\ClamScan\\.clamwin\\db").Length == 0)
            {
                return true;
            }
            XmlDocument configDoc = new XmlDocument();
            configDoc.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList config = configDoc.SelectNodes("SOHS/CLAMAV/FRESHCLAM");
            if (config != null && config.Count > 0)
            {
                DateTime lastTime=DateTime.MinValue;
                lastTime=DateTime.Parse(config[0].Attributes["lastTime"].Value.ToString());
                int Interval=0;
                Interval=int.Parse(config[0].Attributes["interval"].Value.ToString());
                
                // Due when lastTime plus interval days is now or earlier; for an interval of 2, a
                // lastTime three days ago is due, one day ago is not.
                if (lastTime.AddDays(Interval) < DateTime.Now || lastTime.AddDays(Interval) == DateTime.Now)
                {
                    string temptime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The new time is saved to ClientConfig.xml before the update runs, so the
                    // next check counts from this moment.
                    config[0].Attributes["lastTime"].Value = temptime;
                    configDoc.Save(Application.StartupPath + "\\ClientConfig.xml");
                    return true;
                }
            }
            log.Debug("还没有到设置的更新时间,本次登录不更新病毒库");
            return false;
        }
        /// <summary>
        /// 刷新扫描进程，显示扫描文件测试信息
        /// </summary>
        /// <param name="isScamProcess">
		/// 	<para>int型参数.</para>
		/// </param>
        /// <param name="message">
		/// 	<para>string型参数.</para>
		/// </param>        
        private void RefreshForm(int isScamProcess, string message)
        {
            // Handles special messages first, then shows the text in the scan label, shortened
            // when long; mode 1 stops after showing it.
            log.Debug(message);
            string result = "";
            // A missing self-check list asks whether to log in anyway; Cancel closes the dialog.
            if (message == "系统自检清单没找到!")
            {
                if (MessageBox.Show(string.Format("系统自检清单没找到,您要登录系统吗?"), CommonClass.DtsMsgTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                
                if (this.IsHandleCreated && !this.IsDisposed)
                    this.BeginInvoke(new SetLabelTextHander(SetLabelText),
                                     "系统自检清单没找到");
                SetUIEnable(true);
                SetStateBarCursorActive(false);
                return;
            }
            else if (message == "病毒库为空,无法进行病毒扫描...")
            {
                labelScamProcess.Text = message;
                MessageBox.Show(this,"病毒库为空,无法进行病毒扫描...", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                SetUIEnable(true);
                return;
            }
            else if (message.Contains("Update failed"))
            {
                // An update failure is shown and m_isUpdateFaild set, which StartScam reads to
                // skip the folder scan.
                labelScamProcess.Text = message;
                MessageBox.Show(this, "下载病毒库失败,无法进行病毒扫描...", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);             
                labelScamProcess.Text = "下载病毒库失败,无法进行病毒扫描...";
                SetUIEnable(true);
                m_isUpdateFaild = true;
                return;
            }
            else if (message == "系统自检完成!")
            {
                // At the end of the self-check any problems found are listed, and the user may
                // cancel the login.
                if (sbResult.Length > 0)
                {
                    if (MessageBox.Show(string.Format("文件自检结果: \r\n{0}您要登录系统吗?", sbResult.ToString()), CommonClass.DtsMsgTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                }

                if (this.IsHandleCreated)
                {
                    if (CommonClass.CurrentVersion != QuaveTro.ZSHB)
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                            this.BeginInvoke(new SetLabelTextHander(SetLabelText),
                                             "系统自检完成");
                    }
                    else
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new SetLabelTextHander(SetLabelText),
                                             "系统自检完成");
                            this.BeginInvoke(new RefreshFormHander(RefreshForm), 1,
                                             "示例信息技术有限公司");
                        }
                    }
                }
                SetUIEnable(true);
                SetStateBarCursorActive(false);
                ShowCurrentVersionInfo();
            }
            // Text of 55 characters or more keeps its first 53 characters, then "..." and the tail
            // from the last ':'; with no ':' the label is cleared.
            if (message.Length < 55)
            {
                result = message;
            }
            else
            {
                if (message.LastIndexOf(':') !=-1)
                {
                    result = message.Substring(0, 53) + "..." + message.Substring(message.LastIndexOf(':'));
                }
            }
            labelScamProcess.Text = result.Trim();
            labelScamProcess.Refresh();
            // Mode 1 shows text only; the progress handling below is for freshclam output.
            if (isScamProcess == 1)
            {
                return;
            }
            if (isScamProcess == 0)
            {
                int strBegin = result.LastIndexOf('[');//字符[到
                int strEnd = result.LastIndexOf('%');//百分符号%
                if (strBegin != -1 && strEnd != -1 && strEnd - 1 > strBegin + 1)
                {
                    string strPercent = result.Substring(strBegin + 1, strEnd - 1 - strBegin);
                }
            }
        }

        /// <summary>
        /// 取消病毒扫描进程
        /// </summary>
        private void buttonCancelScan_Click(object sender, EventArgs e)
        {
            if (scamProcess != null)
            {
                // Kills the scanner, waits up to 10 ms, frees the process and aborts the scan
                // thread if it is still running.
                scamProcess.Kill();
                scamProcess.WaitForExit(10);
                scamProcess.Close();
                scamProcess.Dispose();
                if (m_Threadscam.IsAlive)
                {
                    m_Threadscam.Abort();
                }
            }
        }

        private void SetUIEnable(bool enable)
        {
            // Buttons and spinner move in opposite directions: enabled buttons mean an idle form.
            buttonOK.Enabled = enable;
            buttonCancel.Enabled = enable;
            SetStateBarCursorActive(!enable);
        }

        private void ShowCurrentVersionInfo()
        {
            // The version label is shown only when a version was read from the configuration.
            if (m_currentVersion != "")
            {
                toolStripStatusLabelVersion.Text = string.Format("版本:{0}", this.m_currentVersion);
                toolStripStatusLabelVersion.Visible = true;
            }
            int width1 = statusStrip1.Width;
            int width2 = toolStripStatusLabelMsg.Width;
            int width3 = toolStripStatusLabelVersion.Width;
        }

        private void SetStateBarCursorStyle()
        {
            //状态栏光标样式设置
            loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 36;//N瓣的光标
            // Overrides the designer's spinner settings; the host item is hidden, and
            // SetStateBarCursorActive toggles the inner control.
            loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 2;//光标的厚度
            loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 8;//内圆半径
            loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 9;//外圆半径
            loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 30;//动态速度
            loadingCircleToolStripMenuItem1.LoadingCircleControl.BackColor = Color.Transparent;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = Color.DarkGreen;//颜色
            loadingCircleToolStripMenuItem1.Visible = false;
        }
        private void SetStateBarCursorActive(bool isActive)
        {
            // Showing and running the spinner together marks the form as busy.
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Visible = isActive;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = isActive;
        }
        /// <summary>
        /// Posts scan status text and a mode (0 freshclam, 1 scanner or plain text) to RefreshForm.
        /// </summary>
        private delegate void RefreshFormHander(int isScamProcess, string message);
        /// <summary>
        /// Posts ScamCompleteCallBack to the UI thread after a scan process ends.
        /// </summary>
        private delegate void ScamCompleteHander();
        /// <summary>
        /// Clicking the caption next to the captcha also draws a new code.
        /// </summary>
        private void labelvalidationCode_Click(object sender, EventArgs e)
        {
            RefreshValidationCode();
        }

        /// <summary>
        /// 关闭USBKey
        /// </summary>
        private void FreeUSBKey()
        {
            try
            {
                // Errors are logged and rethrown, so every caller must catch them.
                MethodFormCppDll.freeLibrary();
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// A scanner still running is killed when the form closes, waiting up to 100 ms; errors
        /// such as an already exited process are only logged.
        /// </summary>
        private void LoginDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
            if (scamProcess != null)
            {
                try
                {
                    scamProcess.Kill();
                    scamProcess.WaitForExit(100);
                }
                catch (Exception ex)
                {
                    SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                }
            }
        }

        /// <summary>
        /// 设置登录界面显示标题及按CurrentVersion显示登录界面上对应的描述
        /// </summary>
        private void SetVersionInfo()
        {
            // The window title comes from CommonClass.LoginTitle; versions DT and DTS label the
            // radio "DPT帐户登录", all others "DTS帐户登录".
            this.Text = CommonClass.LoginTitle;
            switch (CommonClass.CurrentVersion)
            {
                case QuaveTro.DT:
                case QuaveTro.DTS:
                    radioButtonDTS.Text = "DPT帐户登录";
                    break;
                default:
                    radioButtonDTS.Text = "DTS帐户登录";
                    break;
            }
        }
        private void SubThreadCheckFile()
        {
        }

        private void CheckFile()
        {
            // Checks each listed file: a missing file or an MD5 different from encryptStr is added
            // to sbResult, and every result is posted to the scan label.
            string strResult = "";
            foreach (DataRow row in ds_CheckFile.Tables[0].Rows)
            {
                if (!File.Exists(Application.StartupPath + "\\" + row["fileName"].ToString()))
                {
                    sbResult.AppendFormat("文件名:{0} 文件丢失! \r\n", row["fileName"].ToString());
                    if (this.IsHandleCreated && !this.IsDisposed)
                        this.BeginInvoke(new RefreshFormHander(RefreshForm), 1,
                                         string.Format("文件:{0} 丢失!", row["fileName"].ToString()));
                }
                else
                {
                    // GetFileMD5 returns upper-case hex without dashes, so encryptStr must be in
                    // that form to match.
                    strResult = GetFileMD5(Application.StartupPath + "\\" + row["fileName"].ToString());
                    if (this.IsHandleCreated && !this.IsDisposed)
                        this.BeginInvoke(new RefreshFormHander(RefreshForm), 1,
                                         string.Format("文件:{0} {1}",row["fileName"].ToString(),
                                         strResult == row["encryptStr"].ToString() ? "文件自检通过" : "文件自检不通过"));
                    if (strResult != row["encryptStr"].ToString())
                    {
                        sbResult.AppendFormat("文件名:{0} 文件已被修改! \r\n", row["fileName"].ToString());
                    }
                }
            }
            // This final message makes RefreshForm show the collected problems and ask whether to
            // continue.
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke(new RefreshFormHander(RefreshForm), 1,
                                 "系统自检完成!");
        }
        /// <summary>
        /// 获取程序集MD5
        /// </summary>
        /// <param name="filename">程序集名称</param>
        /// <returns>程序集MD5值</returns>
        public string GetFileMD5(string filename)
        {
            // Hashes the whole file with MD5 and returns 32 upper-case hex characters; errors are
            // logged and rethrown to the caller.
            try
            {
                FileStream file = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
                byte[] md5Info = md5.ComputeHash(file);
                file.Close();
                return System.BitConverter.ToString(md5Info).Replace("-", "");
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// 设置服务器IP
        /// </summary>
        private void buttonServer_Click(object sender, EventArgs e)
        {
            // After the server dialog confirms, the configuration is reloaded and the previous
            // selection restored by index.
            IpConnect mipConnect = new IpConnect();
            mipConnect.ConnectName = remoteHostComboBox.Text;

            int saveConnectIndex = remoteHostComboBox.SelectedIndex;
            if (mipConnect.ShowDialog() == DialogResult.OK)
            {
                loadIpAndPort();
                remoteHostComboBox.SelectedIndex = saveConnectIndex;
            }
        }

        public void OnEventMessage(IEventMessage msg)
        {
        }

        /// <summary>
        /// Only request replies are passed on; other server events are ignored here.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if(ssMsgContainer.EventID == "RequestReplyEvent")
            {
                ValidateUser(ssMsgContainer);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard form disposal: designer components are released before the base form is
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// Designer layout; buttonOK is the AcceptButton so Enter starts a login, the form stays on
        /// top, and Load and FormClosing are wired to this class.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginDialog_Client));
            this.labelUserID = new System.Windows.Forms.Label();
            this.labelPwd = new System.Windows.Forms.Label();
            this.textBoxUserID = new System.Windows.Forms.TextBox();
            this.textBoxPwd = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxIsGetLocalData = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.remoteHostComboBox = new System.Windows.Forms.ComboBox();
            this.buttonKeyBoard = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxValidationCode = new System.Windows.Forms.TextBox();
            this.pictureBoxValidationCode = new System.Windows.Forms.PictureBox();
            this.labelScamProcess = new System.Windows.Forms.Label();
            this.labelvalidationCode = new System.Windows.Forms.Label();
            this.radioButtonDTS = new System.Windows.Forms.RadioButton();
            this.radioButtonAccountCode = new System.Windows.Forms.RadioButton();
            this.buttonServer = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxCheckSpeed = new System.Windows.Forms.CheckBox();
            this.comboBoxAccountType = new System.Windows.Forms.ComboBox();
            this.labelAccountType = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelempty = new System.Windows.Forms.ToolStripStatusLabel();
            this.loadingCircleToolStripMenuItem1 = new LoadingCircleToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxValidationCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelUserID
            // 
            this.labelUserID.AutoSize = true;
            this.labelUserID.Location = new System.Drawing.Point(16, 129);
            this.labelUserID.Name = "labelUserID";
            this.labelUserID.Size = new System.Drawing.Size(53, 12);
            this.labelUserID.TabIndex = 0;
            this.labelUserID.Text = "用户号：";
            // 
            // labelPwd
            // 
            this.labelPwd.AutoSize = true;
            this.labelPwd.Location = new System.Drawing.Point(16, 161);
            this.labelPwd.Name = "labelPwd";
            this.labelPwd.Size = new System.Drawing.Size(53, 12);
            this.labelPwd.TabIndex = 1;
            this.labelPwd.Text = "密  码：";
            // 
            // textBoxUserID
            // 
            this.textBoxUserID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxUserID.Location = new System.Drawing.Point(75, 125);
            this.textBoxUserID.Name = "textBoxUserID";
            this.textBoxUserID.Size = new System.Drawing.Size(101, 21);
            this.textBoxUserID.TabIndex = 0;
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxPwd.Location = new System.Drawing.Point(75, 157);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new System.Drawing.Size(101, 21);
            this.textBoxPwd.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(231, 250);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(65, 22);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "登录";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(302, 250);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 22);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxIsGetLocalData
            // 
            this.checkBoxIsGetLocalData.AutoSize = true;
            this.checkBoxIsGetLocalData.Checked = true;
            this.checkBoxIsGetLocalData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIsGetLocalData.Location = new System.Drawing.Point(255, 160);
            this.checkBoxIsGetLocalData.Name = "checkBoxIsGetLocalData";
            this.checkBoxIsGetLocalData.Size = new System.Drawing.Size(96, 16);
            this.checkBoxIsGetLocalData.TabIndex = 0;
            this.checkBoxIsGetLocalData.TabStop = false;
            this.checkBoxIsGetLocalData.Text = "同步本地数据";
            this.checkBoxIsGetLocalData.UseVisualStyleBackColor = true;
            this.checkBoxIsGetLocalData.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 226);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "服务器：";
            // 
            // remoteHostComboBox
            // 
            this.remoteHostComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.remoteHostComboBox.FormattingEnabled = true;
            this.remoteHostComboBox.Location = new System.Drawing.Point(75, 222);
            this.remoteHostComboBox.Name = "remoteHostComboBox";
            this.remoteHostComboBox.Size = new System.Drawing.Size(234, 20);
            this.remoteHostComboBox.TabIndex = 4;
            // 
            // buttonKeyBoard
            // 
            this.buttonKeyBoard.Image = ((System.Drawing.Image)(resources.GetObject("buttonKeyBoard.Image")));
            this.buttonKeyBoard.Location = new System.Drawing.Point(182, 157);
            this.buttonKeyBoard.Name = "buttonKeyBoard";
            this.buttonKeyBoard.Size = new System.Drawing.Size(26, 22);
            this.buttonKeyBoard.TabIndex = 0;
            this.buttonKeyBoard.TabStop = false;
            this.buttonKeyBoard.Text = "...";
            this.buttonKeyBoard.UseVisualStyleBackColor = true;
            this.buttonKeyBoard.Click += new System.EventHandler(this.buttonKeyBoard_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 193);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "验证码：";
            // 
            // textBoxValidationCode
            // 
            this.textBoxValidationCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxValidationCode.Location = new System.Drawing.Point(75, 190);
            this.textBoxValidationCode.Name = "textBoxValidationCode";
            this.textBoxValidationCode.Size = new System.Drawing.Size(101, 21);
            this.textBoxValidationCode.TabIndex = 3;
            // 
            // pictureBoxValidationCode
            // 
            this.pictureBoxValidationCode.Location = new System.Drawing.Point(182, 187);
            this.pictureBoxValidationCode.Name = "pictureBoxValidationCode";
            this.pictureBoxValidationCode.Size = new System.Drawing.Size(82, 22);
            this.pictureBoxValidationCode.TabIndex = 17;
            this.pictureBoxValidationCode.TabStop = false;
            this.pictureBoxValidationCode.Click += new System.EventHandler(this.pictureBoxValidationCode_Click);
            // 
            // labelScamProcess
            // 
            this.labelScamProcess.AutoSize = true;
            this.labelScamProcess.BackColor = System.Drawing.SystemColors.Control;
            this.labelScamProcess.Location = new System.Drawing.Point(12, 313);
            this.labelScamProcess.Name = "labelScamProcess";
            this.labelScamProcess.Size = new System.Drawing.Size(0, 12);
            this.labelScamProcess.TabIndex = 18;
            // 
            // labelvalidationCode
            // 
            this.labelvalidationCode.AutoSize = true;
            this.labelvalidationCode.Location = new System.Drawing.Point(270, 193);
            this.labelvalidationCode.Name = "labelvalidationCode";
            this.labelvalidationCode.Size = new System.Drawing.Size(53, 12);
            this.labelvalidationCode.TabIndex = 0;
            this.labelvalidationCode.Text = "点击更换";
            this.labelvalidationCode.Click += new System.EventHandler(this.labelvalidationCode_Click);
            // 
            // radioButtonDTS
            // 
            this.radioButtonDTS.AutoSize = true;
            this.radioButtonDTS.Checked = true;
            this.radioButtonDTS.Location = new System.Drawing.Point(182, 127);
            this.radioButtonDTS.Name = "radioButtonDTS";
            this.radioButtonDTS.Size = new System.Drawing.Size(89, 16);
            this.radioButtonDTS.TabIndex = 1;
            this.radioButtonDTS.TabStop = true;
            this.radioButtonDTS.Text = "DPT帐户登录";
            this.radioButtonDTS.UseVisualStyleBackColor = true;
            // 
            // radioButtonAccountCode
            // 
            this.radioButtonAccountCode.AutoSize = true;
            this.radioButtonAccountCode.Location = new System.Drawing.Point(270, 127);
            this.radioButtonAccountCode.Name = "radioButtonAccountCode";
            this.radioButtonAccountCode.Size = new System.Drawing.Size(95, 16);
            this.radioButtonAccountCode.TabIndex = 0;
            this.radioButtonAccountCode.Text = "资金账号登录";
            this.radioButtonAccountCode.UseVisualStyleBackColor = true;
            // 
            // buttonServer
            // 
            this.buttonServer.Location = new System.Drawing.Point(318, 220);
            this.buttonServer.Name = "buttonServer";
            this.buttonServer.Size = new System.Drawing.Size(49, 22);
            this.buttonServer.TabIndex = 0;
            this.buttonServer.TabStop = false;
            this.buttonServer.Text = "...";
            this.buttonServer.UseVisualStyleBackColor = true;
            this.buttonServer.Click += new System.EventHandler(this.buttonServer_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(380, 95);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // checkBoxCheckSpeed
            // 
            this.checkBoxCheckSpeed.AutoSize = true;
            this.checkBoxCheckSpeed.Checked = true;
            this.checkBoxCheckSpeed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCheckSpeed.Location = new System.Drawing.Point(18, 254);
            this.checkBoxCheckSpeed.Name = "checkBoxCheckSpeed";
            this.checkBoxCheckSpeed.Size = new System.Drawing.Size(180, 16);
            this.checkBoxCheckSpeed.TabIndex = 0;
            this.checkBoxCheckSpeed.TabStop = false;
            this.checkBoxCheckSpeed.Text = "自动选择最快的服务器(推荐)";
            this.checkBoxCheckSpeed.UseVisualStyleBackColor = true;
            // 
            // comboBoxAccountType
            // 
            this.comboBoxAccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccountType.FormattingEnabled = true;
            this.comboBoxAccountType.Location = new System.Drawing.Point(255, 222);
            this.comboBoxAccountType.Name = "comboBoxAccountType";
            this.comboBoxAccountType.Size = new System.Drawing.Size(109, 20);
            this.comboBoxAccountType.TabIndex = 0;
            this.comboBoxAccountType.Visible = false;
            // 
            // labelAccountType
            // 
            this.labelAccountType.AutoSize = true;
            this.labelAccountType.Location = new System.Drawing.Point(182, 226);
            this.labelAccountType.Name = "labelAccountType";
            this.labelAccountType.Size = new System.Drawing.Size(65, 12);
            this.labelAccountType.TabIndex = 9;
            this.labelAccountType.Text = "账户类型：";
            this.labelAccountType.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelMsg,
            this.toolStripStatusLabelempty,
            this.loadingCircleToolStripMenuItem1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 284);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(380, 22);
            this.statusStrip1.TabIndex = 22;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelVersion
            // 
            this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
            this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(50, 17);
            this.toolStripStatusLabelVersion.Text = "version";
            // 
            // toolStripStatusLabelMsg
            // 
            this.toolStripStatusLabelMsg.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabelMsg.Name = "toolStripStatusLabelMsg";
            this.toolStripStatusLabelMsg.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabelempty
            // 
            this.toolStripStatusLabelempty.Name = "toolStripStatusLabelempty";
            this.toolStripStatusLabelempty.Size = new System.Drawing.Size(289, 17);
            this.toolStripStatusLabelempty.Spring = true;
            // 
            // loadingCircleToolStripMenuItem1
            // 
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.AccessibleName = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = false;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = System.Drawing.Color.DarkGray;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 5;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Location = new System.Drawing.Point(340, 2);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 12;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 11;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 100;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Size = new System.Drawing.Size(26, 20);
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 2;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.StylePreset = LoadingCircle.StylePresets.MacOSX;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.TabIndex = 1;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Text = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Name = "loadingCircleToolStripMenuItem1";
            this.loadingCircleToolStripMenuItem1.Size = new System.Drawing.Size(26, 20);
            this.loadingCircleToolStripMenuItem1.Text = "loadingCircleToolStripMenuItem1";
            // 
            // LoginDialog_Client
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(380, 306);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.radioButtonAccountCode);
            this.Controls.Add(this.radioButtonDTS);
            this.Controls.Add(this.labelScamProcess);
            this.Controls.Add(this.pictureBoxValidationCode);
            this.Controls.Add(this.buttonServer);
            this.Controls.Add(this.buttonKeyBoard);
            this.Controls.Add(this.comboBoxAccountType);
            this.Controls.Add(this.remoteHostComboBox);
            this.Controls.Add(this.labelAccountType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBoxCheckSpeed);
            this.Controls.Add(this.checkBoxIsGetLocalData);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxValidationCode);
            this.Controls.Add(this.textBoxPwd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxUserID);
            this.Controls.Add(this.labelPwd);
            this.Controls.Add(this.labelvalidationCode);
            this.Controls.Add(this.labelUserID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDialog_Client";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "客户端登录";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LoginDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxValidationCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// 登录动作类型
        /// </summary>
        public enum LoginActionType
        {
            /// <summary>
            /// Login is set by the OK button and ChangePwd by buttonChPwd_Click.
            /// </summary>
            Login = 0,
            ChangePwd = 1,
        }
    }
}
