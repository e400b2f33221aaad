/*
 * Launcher window that starts StrategyStudio or a VELRITOR process for the account passed on the
 * command line, or asks an already running VELRITOR to open the requested window instead. The
 * constructor parses the switches and keeps the form hidden. Load decodes the account, talks to
 * running VELRITOR control bars through WM_COPYDATA, and probes the configured web service URLs;
 * the first URL that answers leads to the client version check and the environment fetch in
 * GetDTSInfoFromWebService. The fetched list is bound to the environment combo box, whose selected
 * DTSSystemID is what GetCurrentEnvironmentinfo, ConcatParameter, StartClient and
 * SendMessageToVELRITOR all read. StartClient, reached directly or from the OK button, builds the
 * argument string in m_parameter, starts the process and ends the launcher through ExitPrg, while
 * running VELRITOR instances are found by re-reading the start arguments stored in the
 * VELRITORProcessInfo SQLite table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using log4net;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Utils;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SystemFile;
using ObdaNor.Dialogs;
using ObdaNor.BRIVIFENGui.CustomControl;
using ObdaNor.BRIVIFENGui.Handler;
using ObdaNor.BRIVIFENGui.Helper;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using BrokerActivateDialog = ObdaNor.Dialogs.BrokerActivate;
using System.Net.Security;

namespace ObdaNor.BRIVIFENGui
{
    public class MainForm : BaseParentForm
    {
        /// <summary>
        /// Its presence in the startup folder, in no-terminal mode, makes Load run the updater
        /// dialog and start StrategyStudio without probing any web service.
        /// </summary>
        private const string UPDATE_SERVER_CONFIG_FILENAME = "UpdateServiceConfig.xml";
        /// <summary>
        /// Compared in DefWndProc; the outgoing sends in this class use the literal 0x004A for the
        /// same message.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Nine placeholders, {0} to {8}, filled in this order by GetLoginInfoString: account,
        /// hardware id, IP, then version and last-write time of VELRITOR.exe, LuaFrameWork.dll and
        /// DTSUpgrade.exe.
        /// </summary>
        private const string LOGININFO = @"<?xml version=""1.0"" encoding=""UTF-8""?><LoginPCInfo><Info BRIVIFENAccount ='{0}' HardwareID ='{1}' IPAddress='{2}' VELRITORVersion ='{3}' VELRITORFileMDDate ='{4}' LuaFrameWorkVersion ='{5}' LuaFrameWorkMDDate='{6}' DTSUpgradeVersion ='{7}' DTSUpgradeFileMDDate='{8}' /></LoginPCInfo>";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip tpContent;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbbEnvironment;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox cbxRemember;
        /// <summary>
        /// Set in GetDTSInfoFromWebService to a HostHandler built from the environment list; the
        /// child count of its first node decides whether the environment picker is skipped.
        /// </summary>
        private BaseHandler baseHandler;

        /// <summary>
        /// Logger named after the declaring type, so every entry from this form carries the form's
        /// class name.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The -U value exactly as passed, never decoded; it is what StrategyStudio receives as -u
        /// and what VELRITORHandler receives as the initial account.
        /// </summary>
        private string m_BRIVIFENAccountInit = "";
        /// <summary>
        /// Starts as the -U value; Load replaces it with the decoded account except in no-terminal
        /// and DTS_IDC modes. IsNoBRIVIFENMode compares this field.
        /// </summary>
        private string m_BRIVIFENAccount = "";
        /// <summary>
        /// The -T value, forwarded as -t to StrategyStudio and handed to each VELRITORHandler.
        /// </summary>
        private string m_cookeInfo = "";
        /// <summary>
        /// The -H value, the terminal's main window handle: target of SentMessage2BRIVIFENMainForm,
        /// passed on as -h or -dzhh, and used to find the terminal's folder.
        /// </summary>
        private IntPtr m_brivifenHandle = IntPtr.Zero;
        /// <summary>
        /// Filled by InitConnectStr as "ip:port:sslport|subject|subject|subject".
        /// </summary>
        private string m_connectStr = ""; //query webservice parama.
        /// <summary>
        /// The command line being built. ConcatParameter overwrites it and StartClient then appends
        /// to it; in no-terminal mode Load and GetDTSInfoFromWebService set it to the fixed -u
        /// value that StartStrategyStudioOnDTSMode launches with.
        /// </summary>
        private string m_parameter = "";
        private int m_currentCount = 0;
        /// <summary>
        /// Milliseconds. The default is 5000, and ClientConfig.xml SOHS/WebServcieTimeOut can
        /// override it when the value is an integer.
        /// </summary>
        private int m_WebServiceTimeOut = 5000;
        /// <summary>
        /// The -S value, or, when -S is absent, the strategy id from CommonConfig.xml read in Load;
        /// it becomes the fourth field of -OpenSM.
        /// </summary>
        private string m_SID = "";
        /// <summary>
        /// The -O value, forwarded as -o.
        /// </summary>
        private string m_ObjCode = "";
        /// <summary>
        /// The -GUID value; in DTS_IDC mode CheckWebService looks up the local strategy with it.
        /// </summary>
        private string m_LocalHostSM_Guid = "";
        /// <summary>
        /// Filled by CheckWebService in DTS_IDC mode. WebServicesURL and DTSUserID are present only
        /// if one of the strategy's web servers answered, while the other keys are always set
        /// there.
        /// </summary>
        private Dictionary<string, string> m_LocalHostSM_paramDic = new Dictionary<string, string>();
        /// <summary>
        /// DTSSystemID maps to (needLogin flag, web-login URL), filled in GetDTSInfoFromWebService.
        /// </summary>
        private Dictionary<string, KeyValuePair<string, string>> m_dtsNeedLoginDic = new Dictionary<string, KeyValuePair<string, string>>();
        /// <summary>
        /// Control bar handle of the VELRITOR to reuse; set by a 1005 reply or by
        /// GetVELRITOREnvironmentInfo for a remembered process, and read by
        /// SendMessageForClientMode.
        /// </summary>
        private IntPtr m_VelritorControlHandle = IntPtr.Zero;
        private int m_currentIndex;
        /// <summary>
        /// The URL last passed to CreateWebService, used to rebuild the shared client when it is
        /// null.
        /// </summary>
        private string m_WebServiceUrl = "";
        /// <summary>
        /// Stays true until the forced password change after broker activation succeeds;
        /// StartClient then sends needLogin 0.
        /// </summary>
        private bool m_needLoginAfterChangePwd = true;
        /// <summary>
        /// Company and terminal user of the remembered VELRITOR, compared with the current account
        /// in SendMessageForClientMode and put into the 1009 close message.
        /// </summary>
        private string m_rememberVELRITORCompanyCode = "";
        private string m_rememberDTSSMDZHUserID = "";
        private string m_rememberDTSSMDTSUserID = "";
        /// <summary>
        /// Sent as -LoginAccountsType; starts at "0", may be set from the server's f= setting in
        /// ConcatParameter, and is forced to "1" after a password change.
        /// </summary>
        private string loginAccountsType = "0";
        /// <summary>
        /// The single shared SOAP client. CreateWebService replaces it, and
        /// GetLastStrategyStudioLayout may re-point its Url.
        /// </summary>
        private ObdaNor.WebReference.WebServices4SLSM m_WebService;
        /// <summary>
        /// Runs ShowProgressBar on an STA background thread, so the modal progress dialog has its
        /// own message loop and does not keep the process alive.
        /// </summary>
        private Thread m_TShowProgressBarThread;
        private bool isGetVELRITORCompanyCode = false;
        /// <summary>
        /// Reset to false in Load, then set to true by a 1005 reply or by a remembered process
        /// found in GetVELRITOREnvironmentInfo.
        /// </summary>
        private bool rememberCompanyCode;
        private List<LabelContent> labels = new List<LabelContent>();
        private Thread threadProcess;
        private int intervalContentH = 40;
        private UpdateMode updateMode;
        private Point point;
        /// <summary>
        /// Set to true by the first URL that answers 200; later answers are ignored. Load shows the
        /// time-out message or falls back to StrategyStudio only while it is still false.
        /// </summary>
        private bool m_IsFoundAvailableURL = false;
        /// <summary>
        /// The environment list from the server. Init binds the table named "ds", while
        /// StartClient, the upgrade loop and the error check read Tables[0].
        /// </summary>
        private DataSet ds;

        /// <summary>
        /// 保存每个WebService是否可用，0未做，-1错误，1正常
        /// </summary>
        private Dictionary<string, int> m_WebServicesURL_IsOK_Dic = new Dictionary<string, int>();

        /// <summary>
        /// 存储当前所有的WebServiceURL的线程。
        /// </summary>
        private Dictionary<string, Thread> m_WebServicesThread_Dic = new Dictionary<string, Thread>();

        /// <summary>
        /// One instance for the whole run, shared by ShowProgressBar, SetProgressText and
        /// ProgressBarClose.
        /// </summary>
        private LoginProgressBar progressForm = new LoginProgressBar();

        /// <summary>
        /// The file names here are not read anywhere in this class.
        /// </summary>
        private string[] m_BRIVIFENDll = { "dump.ini", "dfix",  };

        /// <summary>
        /// Names of terminal files whose version check failed, each followed by a comma, written in
        /// front of the log message in UpdateBRIVIFENDll.
        /// </summary>
        private string m_VersionCompareMsg = string.Empty;

        /// <summary>
        /// Static and shared by all instances. Each stage writes a timestamp under a fixed key, and
        /// WriteLog prints them together with end minus begin. WriteLog requires both "begin" and
        /// "end" to be present.
        /// </summary>
        public static Dictionary<string, DateTime> m_loadProcess = new Dictionary<string, DateTime>();//程序启动时间。计算程序的每个阶段大约花了多长时间。

        /// <summary>
        /// Wraps baseHandler; GetDTSInfoFromWebService sets it and reads Data[0].Children.
        /// </summary>
        public BaseHandler XmlHandler
        {
            get
            {
                return baseHandler;
            }
            set
            {
                baseHandler = value;
            }
        }

        #region 方法

        /// <summary>
        /// Only parses and prepares; nothing is contacted until Load. The arguments are joined with
        /// single spaces and split again in GetParamters, so an argument that itself contains a
        /// space becomes several words, and the trailing space adds one empty word at the end.
        /// </summary>
        public MainForm(string[] args)
        {
            m_loadProcess["begin"] = DateTime.Now;
            m_loadProcess["MainForm收到消息"] = DateTime.Now;
            InitializeComponent();

            CommonClass.SetFormIcon(this);

            StringBuilder sb = new StringBuilder();

            GetApplicationBuildTime();

            foreach (string arg in args)
            {
                sb.Append(arg + " ");
            }

            log.Info(sb.ToString());

            GetParamters(sb.ToString());
            log.InfoFormat("AppPath:{0} Parameters:{1} ", Application.StartupPath, sb.ToString());

            // The form stays hidden until an environment must be picked. The progress thread is
            // only created here and is started by CheckWebService.
            Visible = false;
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;

            // Created once here; a Thread can be started only once, so CheckWebService, which
            // starts it, can run only once for each form.
            m_TShowProgressBarThread = new Thread(new ThreadStart(ShowProgressBar));
            m_TShowProgressBarThread.SetApartmentState(ApartmentState.STA);
            m_TShowProgressBarThread.IsBackground = true;
            
            m_loadProcess["MainForm收到结束"] = DateTime.Now;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Texts and positions come from the form's resources; OK is the
        /// AcceptButton and Cancel the CancelButton, so Enter and Esc trigger them, and Load and
        /// FormClosing are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tpContent = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbbEnvironment = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.cbxRemember = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpContent
            // 
            this.tpContent.AutoPopDelay = 5000;
            this.tpContent.InitialDelay = 100;
            this.tpContent.ReshowDelay = 100;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxRemember);
            this.groupBox1.Controls.Add(this.cbbEnvironment);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbbEnvironment
            // 
            this.cbbEnvironment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbEnvironment.FormattingEnabled = true;
            resources.ApplyResources(this.cbbEnvironment, "cbbEnvironment");
            this.cbbEnvironment.Name = "cbbEnvironment";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // cbxRemember
            // 
            resources.ApplyResources(this.cbxRemember, "cbxRemember");
            this.cbxRemember.Name = "cbxRemember";
            this.cbxRemember.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads "-switch value" pairs from the space-joined arguments, case-insensitively. A
        /// switch that appears more than once keeps its last value. -C accepts 1 to 4 and leaves
        /// ClientMode unchanged for any other value. A non-numeric -H gives a zero handle.
        /// </summary>
        public void GetParamters(string parameters)
        {
            string args = parameters;
            string[] arr;
            // Splitting on single spaces keeps empty words for repeated spaces, and those match no
            // switch. A switch's value is always the next word, so "-U -H" takes "-H" as the
            // account.
            arr = args.Split(new char[] { ' ' });
            int i = 0;
            if (arr.Length > 0)
            {
                for (int j = 0; j < arr.Length; j++)
                {
                    if (arr[j].ToUpper().Trim() == "-U")
                    {
                        m_BRIVIFENAccount = arr[j + 1].Trim();
                        m_BRIVIFENAccountInit = m_BRIVIFENAccount;
                    }
                    if (arr[j].ToUpper().Trim() == "-H")
                    {
                        int.TryParse(arr[j + 1].Trim(), out i);
                        m_brivifenHandle = new IntPtr(i);
                    }

                    if (arr[j].ToUpper().Trim() == "-T")
                    {
                        m_cookeInfo = arr[j + 1].Trim();
                    }

                    if (arr[j].ToUpper().Trim() == "-C")
                    {
                        // The value is upper-cased and trimmed before the compare, so only the
                        // exact digits 1 to 4 change the mode.
                        if (arr[j + 1].ToUpper().Trim() == "1")
                        {
                            CommonClass.ClientMode = ClientMode.DZHDTSSM;
                        }
                        else if (arr[j + 1].ToUpper().Trim() == "2")
                        {
                            CommonClass.ClientMode = ClientMode.StrategyStudio;
                        }
                        else if (arr[j + 1].ToUpper().Trim() == "3")
                        {
                            CommonClass.ClientMode = ClientMode.DZHDTSSM_SENDORDER;
                        }
                        else if (arr[j + 1].ToUpper().Trim() == "4")
                        {
                            CommonClass.ClientMode = ClientMode.DTS_IDC;
                        }
                    }

                    if (arr[j].ToUpper().Trim() == "-S")
                    {
                        m_SID = arr[j + 1].Trim();
                    }
                    if (arr[j].ToUpper().Trim() == "-O")
                    {
                        m_ObjCode = arr[j + 1].Trim();
                    }
                    if (arr[j].ToUpper().Trim() == "-GUID")
                    {
                        m_LocalHostSM_Guid = arr[j + 1].Trim();
                    }
                }
            }
        }

        /// <summary>
        /// DisplayMember shows DTSHostName and ValueMember makes SelectedValue the DTSSystemID on
        /// which every later lookup filters. LoadLoginInfo must run after the binding, because it
        /// selects by value.
        /// </summary>
        private void Init(DataSet ds)
        {
            cbbEnvironment.DataSource = ds.Tables["ds"];
            cbbEnvironment.DisplayMember = "DTSHostName";
            cbbEnvironment.ValueMember = "DTSSystemID";
            LoadLoginInfo();
        }

        /// <summary>
        /// Each tracked LabelContent is told LMouseLeave once, then the list is emptied, so a
        /// second MouseEnter does nothing until labels are added again.
        /// </summary>
        private void MainForm_MouseEnter(object sender, EventArgs e)
        {
            if (labels.Count > 0)
            {
                foreach (LabelContent lc in labels)
                {
                    lc.LMouseLeave();
                }
                labels.Clear();
            }
        }

        /// <summary>
        /// Centres a fixed 600×400 window in the primary working area. For a 1920×1040 working area
        /// the location is ((1920-600)/2, (1040-400)/2) = (660, 320), measured from the screen
        /// origin, not from the working area's origin.
        /// </summary>
        private void SetPosition()
        {
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            WindowState = FormWindowState.Normal;
            int width = workingArea.Width;
            int height = workingArea.Height;
            //主窗口大小固定，避免看行情时还需要弹出选择环境窗口
            Size = new Size(600, 400);
            Location = new Point((workingArea.Width - Width) / 2, (workingArea.Height - Height) / 2);
            Visible = true;
            ShowInTaskbar = true;
            TopMost = true;
        }

        /// <summary>
        /// When any VELRITOR process exists, enumeration runs with the first one's process id. The
        /// callback always returns true, so EnumWindows reports success and the form closes.
        /// StartClient runs only when no VELRITOR process exists.
        /// </summary>
        private void StartVELRITOR()
        {
            string processName = "VELRITOR";
            string applicationPath = Application.StartupPath;
            // GetProcessesByName takes the name without ".exe".
            Process[] p = Process.GetProcessesByName(processName);
            m_currentCount = p.Length;
            if (p.Length > 0)
            {
                // The first VELRITOR's process id is passed as lParam, and EnumWindowsProc reads
                // it as a process id for every window it visits.
                bool success = EnumWindows(EnumWindowsProc, (uint)p[0].Id);
                if (success)
                {
                    Close();
                    return;
                }
            }
            else
            {
                StartClient();
            }
        }

        // 定义EumWindows方法使用的回调方法的一个委托
        public delegate bool WndCallBack(IntPtr hwnd, uint lParam);

        //声明一个EnumWindows方法
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool EnumWindows(WndCallBack lpCallBack, uint lParam);
        /// <summary>
        /// Two GetWindowThreadProcessId overloads differ only in how the process id comes back;
        /// GetBRIVIFENFolder uses the out int form.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr GetParent(IntPtr hWnd);
        [DllImport("kernel32.dll")]
        public static extern void SetLastError(uint dwErrCode);

        [DllImport("user32.dll")]
        public static extern int GetWindowText(IntPtr hwnd, StringBuilder lpString, int cch); //获得窗体标题

        /// <summary>
        /// Used to tell whether a stored or passed handle still names a live window: the terminal
        /// handle and the control bars read from SQLite.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        /// <summary>
        /// EnumWindows的回调方法 方法用于枚举找到的窗口信息
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        private bool EnumWindowsProc(IntPtr hwnd, uint lParam)
        {
            // Only the title comes from the visited window. The process name comes from lParam,
            // the first VELRITOR found by StartVELRITOR, not from the window's own process.
            StringBuilder sb = new StringBuilder(200);
            GetWindowText(hwnd, sb, sb.Capacity);

            // GetProcessById throws if that process has exited during the enumeration, and nothing
            // here catches it.
            string processName = Process.GetProcessById((int)lParam).ProcessName;
            if (sb.ToString() == "DPT控制面板" && processName == "VELRITOR")
            {
                //向DTSSM请求当前运行信息。
                string m_getVELRITORInfo = this.Handle + ",get current VELRITOR info";
                // The UTF-16 text is "<this form's handle>,get current VELRITOR info", so the
                // receiver knows which window to answer; dwData 1000 identifies the request.
                IntPtr lParam1 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(m_getVELRITORInfo);
                MethodFormCppDll.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)1000;
                // cbData is the byte length of the UTF-16 text. For example, 30 characters give 60
                // bytes. No terminating null is counted.
                cds.cbData = m_getVELRITORInfo.Length * 2;
                cds.lpData = lParam1;
                UIntPtr res;
                // Flags 0 and a 5000 ms limit for each window; the value in res is not examined.
                MethodFormCppDll.SendMessageTimeout(hwnd, 0x004A, 0, ref cds, 0, 5000, out res);
                return true;
            }
            return true;

        }

        private void StartClient()
        {
            // Filled only in send-order mode. ExitPrg, queued at the end, waits for each handler
            // in it, so with an empty list the process exits as soon as the pool thread runs.
            List<VELRITORHandler> threadList = new List<VELRITORHandler>();
            if (CommonClass.ClientMode == ClientMode.StrategyStudio)
            {
                m_loadProcess["StartClient启动StrategyStudio"] = DateTime.Now;
                ConcatParameter();
                m_loadProcess["StartClient开始启动StrategyStudio进程"] = DateTime.Now;
                log.InfoFormat("Start StrategyStudio parameter:{0}", m_parameter);
                // Only this mode checks that its executable exists; a missing file shows a message
                // and the method still goes on to ExitPrg.
                if (File.Exists(Application.StartupPath + "\\StrategyStudio.exe"))
                {
                    Process.Start(Path.Combine(Application.StartupPath, "StrategyStudio.exe"), m_parameter);
                    log.InfoFormat("m_parameter,parameter:{0}", m_parameter);
                    m_loadProcess["StartClient启动StrategyStudio结束"] = DateTime.Now;
                }
                else
                {
                    log.Info("找不到投研平台执行文件StrategyStudio.exe");
                    MessageBox.Show("找不到投研平台执行文件StrategyStudio.exe", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                m_loadProcess["StartClient启动DTSSM"] = DateTime.Now;
                // Stays false unless some environment row's WebServicesURL equals the URL
                // CheckWebService found for the local strategy.
                bool tmpflg = false;
                // DTS_IDC picks the environment whose WebServicesURL equals the URL found for the
                // local strategy. A running VELRITOR is reused when SendMessageToVELRITOR succeeds.
                // Otherwise VELRITOR is started with an -OpenSM value that has 9 in its first field.
                if (ds != null && ds.Tables[0] != null && m_LocalHostSM_paramDic.ContainsKey("WebServicesURL") && !string.IsNullOrEmpty(m_LocalHostSM_paramDic["WebServicesURL"]))
                {
                    // All rows are scanned, so two rows with the same URL would each select
                    // themselves and each try to launch.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        if (m_LocalHostSM_paramDic["WebServicesURL"] == row["WebServicesURL"].ToString())
                        {
                            tmpflg = true;
                            // The selection must come first, because SendMessageToVELRITOR and
                            // ConcatParameter read the environment through
                            // GetCurrentEnvironmentinfo.
                            cbbEnvironment.SelectedValue = row["DTSSystemID"];
                            if (!SendMessageToVELRITOR())
                            {
                                ConcatParameter();

                                string opensmArg = m_parameter;

                                // The same fields are passed twice, once inside -OpenSM and once
                                // as separate switches (-dzhu, -webServicesURL, -StrategyGUID).
                                // GetVELRITOREnvironmentInfo later reads -dzhu back from the running
                                // process.
                                string tmpPara = " -OpenSM \"{0},{1},{2},{3},{4},{5},{6},,,,,,,,{7},{8},{9},{10}\" -dzhu {11} -webServicesURL {12} -StartType {13} -needlogin {14} -StrategyGUID {15}";
                                // With GUID G, name N, version V, files X and L, and encode flag
                                // E, the -OpenSM value is "9,G,N,V,X,L,1,,,,,,,,0,0,0,E". Seven
                                // empty fields sit between the 1 and the first 0, so index 13 is
                                // empty and GetVELRITOREnvironmentInfo never treats such a process
                                // as the remembered one.
                                tmpPara = string.Format(tmpPara, 9, m_LocalHostSM_paramDic["StrategyGUID"], m_LocalHostSM_paramDic["StrategyName"], m_LocalHostSM_paramDic["StrategyUserVersion"], m_LocalHostSM_paramDic["XmlFileName"], m_LocalHostSM_paramDic["LuaFileName"], "1", "0", "0", "0", m_LocalHostSM_paramDic["Encode"], m_BRIVIFENAccount, m_LocalHostSM_paramDic["WebServicesURL"], "1", "0", m_LocalHostSM_paramDic["StrategyGUID"]);
                                opensmArg += tmpPara;

                                // This adds a second -dzhu with the same account.
                                // GetVELRITOREnvironmentInfo keeps the last -dzhu it meets, which
                                // is the same value.
                                if (!IsNoBRIVIFENMode())
                                {
                                    opensmArg = opensmArg + " -dzhu " + m_BRIVIFENAccount;
                                }

                                opensmArg += " -ExecutionMode 1 ";

                                m_loadProcess["StartClient开始启动DTSSM进程"] = DateTime.Now;

                                if (File.Exists(Application.StartupPath + "\\VELRITOR.exe"))
                                {
                                    Process.Start(Path.Combine(Application.StartupPath, "VELRITOR.exe"), opensmArg);
                                    log.InfoFormat("StartVELRITOR,parameter:{0}", opensmArg);
                                    m_loadProcess["StartClient启动DTSSM结束"] = DateTime.Now;
                                }
                                else
                                {
                                    log.Info("找不到执行文件DTSSM.exe");
                                    MessageBox.Show("找不到执行文件DTSSM.exe", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }
                }
                // Also reached when the strategy map has no WebServicesURL at all. After the
                // message, the launcher still exits through ExitPrg.
                if (!tmpflg)
                {
                    log.Info("认证服务器中找不到配置环境信息");
                    MessageBox.Show("认证服务器中找不到配置环境信息", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER)
            {
                m_loadProcess["StartClient启动DTSSM"] = DateTime.Now;
                // Besides saving the layout file, this sets CallBackClass.VELRITORConfigDirectory
                // and OwnerID from the selected row before any handler is created.
                GetFormLayoutFromWebService();

                // Every row of the bound table is considered, not only the selected one. Each
                // production row gets its own handler, and StartClient_SendOrder is called on it.
                DataTable envDT = (cbbEnvironment.DataSource as DataTable);
                foreach (DataRow row in envDT.Rows)
                {
                    //下单服务环境只能指向生产，所以在这里要确保获取的环境都是生产环境
                    if (row["TestOrProduction"].ToString().Trim() != "2")
                    {
                        log.InfoFormat("环境'{0}'不是生产环境,不打开公共服务", row["CompanyName"].ToString());
                        continue;
                    }
                    // Every handler gets the same launcher state and this form; the list keeps
                    // them so that ExitPrg can wait for each.
                    VELRITORHandler handler = new VELRITORHandler(row, m_BRIVIFENAccount, cbxRemember.Checked, m_LocalHostSM_paramDic,
                                            m_SID, m_ObjCode, m_brivifenHandle, Handle, loginAccountsType, m_BRIVIFENAccountInit,
                                            m_dtsNeedLoginDic, m_cookeInfo, this);
                    handler.StartClient_SendOrder();
                    threadList.Add(handler);
                }
            }
            else
            {
                m_loadProcess["StartClient启动DTSSM"] = DateTime.Now;
                GetFormLayoutFromWebService();
                ConcatParameter();
                // Returning here skips ExitPrg, so with no selection the launcher stays open,
                // unlike on every other path through this method.
                DataRow currentRow = GetCurrentEnvironmentinfo();
                if (currentRow == null)
                {
                    return;
                }

                // The indexer throws if the selected system id was not in the data loaded by
                // GetDTSInfoFromWebService. Both that method and this one rely on the same table,
                // so they stay consistent.
                var pair = m_dtsNeedLoginDic[currentRow["DTSSystemID"].ToString()];
                string needLogin = pair.Key;
                // Once the forced password change in GetDTSInfoFromWebService has succeeded,
                // needLogin is sent as 0 whatever the server row says.
                if (!m_needLoginAfterChangePwd)
                {
                    needLogin = "0";
                }

                // With SID S1 and DTS user U1 the -OpenSM value is "3,,,S1,,,U1,,,,,,,1", whose
                // index 13 is 1. -dzhh carries the terminal handle as a 32-bit number,
                // -StrategyGUID a new GUID for every launch, and -LOGINURL the URL derived in
                // GetDTSInfoFromWebService.
                m_parameter += string.Format(" -OpenSM 3,,,{0},,,{1},,,,,,,1 -dzhh {2} -StrategyGUID {3} -webServicesURL {4} -needLogin {5} -o {6} -LOGINURL {7}",
                                            m_SID, currentRow["DTSUserID"].ToString(), ((IntPtr)m_brivifenHandle).ToInt32(),
                                            Guid.NewGuid(), currentRow["WebServicesURL"].ToString(), needLogin, m_ObjCode, m_dtsNeedLoginDic[currentRow["DTSSystemID"].ToString()].Value);

                if (!IsNoBRIVIFENMode())
                {
                    m_parameter = m_parameter + " -dzhu " + m_BRIVIFENAccount;
                }

                // -RememberCompanyCode 1, together with the 1 at -OpenSM index 13, is what later
                // makes GetVELRITOREnvironmentInfo treat this process as the remembered VELRITOR.
                if (cbxRemember.Checked)
                {
                    m_parameter += " -RememberCompanyCode 1";
                }

                m_loadProcess["StartClient开始启动DTSSM进程"] = DateTime.Now;

                if (File.Exists(Application.StartupPath + "\\VELRITOR.exe"))
                {
                    // The return value is not used in this mode. The call still runs so that
                    // mismatched VELRITOR processes of the same company are told to close, and a
                    // matching one in DZHDTSSM mode takes over and exits the launcher.
                    SendMessageToVELRITOR();
                    Process.Start(Path.Combine(Application.StartupPath, "VELRITOR.exe"), m_parameter);
                    log.InfoFormat("StartVELRITOR,parameter:{0}", m_parameter);
                    m_loadProcess["StartClient启动DTSSM结束"] = DateTime.Now;
                }
                else
                {
                    log.Info("找不到执行文件DTSSM.exe");
                    MessageBox.Show("找不到执行文件DTSSM.exe", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            // The constructor set "begin", so WriteLog can subtract. Every branch that does not
            // return early reaches this point.
            m_loadProcess["end"] = DateTime.Now;
            WriteLog();
            // Queued to a pool thread so that this UI thread returns; the wait and
            // Environment.Exit happen there.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ExitPrg), threadList);
        }

        /// <summary>
        /// Polls every 50 ms until every handler reports completion. Environment.Exit ends the
        /// process, including the message loop and the background progress thread.
        /// </summary>
        private void ExitPrg(object obj)
        {
            List<VELRITORHandler> threadList = obj as List<VELRITORHandler>;
            bool isRuning = false;
            do
            {
                isRuning = false;
                // Each pass stops at the first unfinished handler, sleeps 50 ms, and rescans from
                // the start.
                foreach (VELRITORHandler handler in threadList)
                {
                    if (!handler.IsProcComplete())
                    {
                        isRuning = true;
                        Thread.Sleep(50);
                        break;
                    }
                }
            }
            while (isRuning);

            Environment.Exit(0);
        }

        /// <summary>
        /// 真正启动DTSSM的进程
        /// </summary>
        /// <param name="parameter"></param>
        internal void StartVELRITORProcess(string parameter, VELRITORHandler velritor_handler)
        {
            // The handler is told through SetStartSMComplete only after Process.Start returns; if
            // Process.Start throws, the handler is not told.
            log.InfoFormat("StartVELRITOR,parameter:{0}", parameter);
            Process.Start(Path.Combine(Application.StartupPath, "VELRITOR.exe"), parameter);
            velritor_handler.SetStartSMComplete();
        }

        /// <summary>
        /// 根据策略名称或策略GUID获取本地策略信息。
        /// </summary>
        /// <param name="clientMode"></param>
        /// <param name="strategyName"></param>
        /// <param name="strategyGUID"></param>
        /// <returns></returns>
        private LuaFrameWork.SMGui.Utils.StrategyNode LoadVmLocalStrategyList(LuaFrameWork.ClientMode clientMode, string strategyName, string strategyGUID)
        {
            // A non-empty name is tried first. The GUID lookup runs when no name is given, or when
            // the name lookup returns a node with an empty StrategyName.
            LuaFrameWork.SMGui.Utils.StrategyNode RetStrategy;
            if (!string.IsNullOrEmpty(strategyName))
            {
                RetStrategy = StrategyMonitor.SMGui.Utils.DTSTools.GetStrategyInfoByStrategyName(strategyName, true, true);
                if (string.IsNullOrEmpty(RetStrategy.StrategyName))
                {
                    RetStrategy = StrategyMonitor.SMGui.Utils.DTSTools.GetStrategyInfoByStrategyGuid(strategyGUID, true, true);
                }
            }
            else
            {
                RetStrategy = StrategyMonitor.SMGui.Utils.DTSTools.GetStrategyInfoByStrategyGuid(strategyGUID, true, true);
            }
            return RetStrategy;
        }

        /// <summary>
        /// 初始化当前策略的StrategyID
        /// </summary>
        private void InitStrategyID()
        {
            // Uses the same rule as the lookup in MainForm_Load, but without the check for an
            // existing m_SID. Send-order mode reads SendOrderStrategyName and the other modes read
            // DefaultStrategyID; a missing node leaves m_SID as it was, and load errors are only
            // logged.
            if (File.Exists(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml"))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml");
                    XmlNode strategyNode = null;
                    if (CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER)
                    {
                        strategyNode = doc.SelectSingleNode("CommonConfig/SendOrderStrategyName");
                    }
                    else
                    {
                        strategyNode = doc.SelectSingleNode("CommonConfig/DefaultStrategyID");
                    }

                    if (strategyNode != null)
                    {
                        m_SID = strategyNode.InnerText;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// 获取下单公共服务的配置信息
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetCommonServerInfo(string webserviceurl, string userID)
        {
            // Returns null when CommonConfig.xml or its SendOrderStrategyName node is missing,
            // when the server returns no rows, or on any exception. On success it has two side
            // effects: the shared client is replaced by one for webserviceurl, and ControlSS is
            // called with "1" for the service's portfolio, strategy and version.
            string strategyName2StartRun = "";
            if (File.Exists(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml"))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml");
                    XmlNode strategyNode = doc.SelectSingleNode("CommonConfig/SendOrderStrategyName");
                    if (strategyNode == null)
                    {
                        return null;
                    }
                    strategyName2StartRun = strategyNode.InnerText;
                    CreateWebService(webserviceurl);

                    log.InfoFormat("webservice url :{0}, timeout : {1}", webserviceurl, m_WebService.Timeout);

                    DataTable tblCommonService = m_WebService.GDTSStrategyMapServerpsvGetByStrategyName(strategyName2StartRun, userID);
                    if (tblCommonService == null || tblCommonService.Rows.Count == 0)
                        return null;

                    Dictionary<string, string> strategyId = new Dictionary<string, string>();
                    // Only the first returned row is used, and every value is trimmed.
                    strategyId["StrategyID"] = tblCommonService.Rows[0]["StrategyID_DTSServer"].ToString().Trim();
                    strategyId["StrategyName"] = tblCommonService.Rows[0]["StrategyName"].ToString().Trim();
                    strategyId["PortfolioID"] = tblCommonService.Rows[0]["PortfolioID_DTSServer"].ToString().Trim();
                    strategyId["VersionID"] = tblCommonService.Rows[0]["VersionID_DTSServer"].ToString().Trim();
                    strategyId["StrategyGUID"] = tblCommonService.Rows[0]["StrategyGUID"].ToString().Trim();
                    strategyId["LastVersion"] = tblCommonService.Rows[0]["LastVersion"].ToString().Trim();

                    log.InfoFormat("Start ClientCommonService_SID PID:{0}, SID:{1}, VID:{2} , UID:{3}",
                                    strategyId["PortfolioID"], strategyId["StrategyID"], strategyId["VersionID"], userID);
                    m_WebService.ControlSS("1", strategyId["PortfolioID"], strategyId["StrategyID"], strategyId["VersionID"], userID);
                    return strategyId;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// 启动用户配置的小VM策略。
        /// </summary>
        /// <param name="tmpstrategyList"></param>
        /// <param name="userID"></param>
        /// <param name="webserviceurl"></param>
        private void StartSmallVMStrategy(List<string> tmpstrategyList, string userID, string webserviceurl)
        {
            // CallBackClass.WebServiceURL is set before the DTSTools query. ControlSS below goes
            // through m_WebService, whichever URL that currently points to.
            CallBackClass.WebServiceURL = webserviceurl;
            DataSet localList = DTSTools.GetUserSmallVMSSByWebServices(tmpstrategyList);
            if (localList == null)
                return;

            if (localList.Tables[0].Rows.Count > 0)
            {
                string strategyId2StartNormal2DataBase = "";
                string StratgyName2StartNormal2Database = "";
                string reasetPortfolioID = "";
                string reasetVersionID = "";
                foreach (DataRow dr in localList.Tables[0].Rows)
                {
                    StratgyName2StartNormal2Database = dr["StrategyName"].ToString().Trim();
                    reasetPortfolioID = dr["PortfolioID_DTSServer"].ToString().Trim();
                    strategyId2StartNormal2DataBase = dr["StrategyID_DTSServer"].ToString().Trim();
                    reasetVersionID = dr["VersionID_DTSServer"].ToString().Trim();
                    // Every returned row is started with ControlSS "1" and its own portfolio,
                    // strategy and version ids, one server call per row.
                    m_WebService.ControlSS("1", reasetPortfolioID, strategyId2StartNormal2DataBase, reasetVersionID, userID);
                    log.InfoFormat("ControlSS Start StrategyName :{0}, PID:{1}, SID:{2}, VID:{3}"
                        , StratgyName2StartNormal2Database, reasetPortfolioID, strategyId2StartNormal2DataBase, reasetVersionID);
                }
            }
        }

        private void WriteLog()
        {
            // m_loadProcess is static, so stamps written by any earlier instance in the same
            // process are printed too, each with its latest time.
            foreach (var kvp in m_loadProcess)
            {
                log.InfoFormat("发生事件:{0} 时间 :{1}", kvp.Key, kvp.Value.ToString());
            }

            // Only begin and end are subtracted; for example, 2.5 seconds between them logs 2.5.
            log.InfoFormat("总共耗时:{0} 秒", (m_loadProcess["end"] - m_loadProcess["begin"]).TotalSeconds);

        }

        /// <summary>
        /// 从WebService获取界面布局，并存放至特定目录
        /// </summary>
        private void GetFormLayoutFromWebService()
        {
            // Needs a selected row with a parsable DTSHostIPPort; otherwise it returns before
            // setting any CallBackClass value.
            DataRow currentEnvironment = GetCurrentEnvironmentinfo();
            if (currentEnvironment == null)
            {
                return;
            }

            Dictionary<string, string> hostIpPort = GetHostIpPort(currentEnvironment["DTSHostIPPort"].ToString());
            if (hostIpPort == null)
            {
                return;
            }

            // CompanyCode C1 with host string "h:80:443" gives the directory name "C1_h_80_443".
            CallBackClass.VELRITORConfigDirectory = currentEnvironment["CompanyCode"].ToString() + "_" +
                                                hostIpPort["HostIp"].ToString() + "_" +
                                                hostIpPort["HostPort"].ToString() + "_" +
                                                hostIpPort["SSlPort"].ToString();
            CallBackClass.OwnerID = currentEnvironment["DTSUserID"].ToString();
            try
            {
                // The folder is not created here. If it does not exist, the StreamWriter throws
                // and the catch below only logs the error.
                string layoutpath = Application.StartupPath + "\\" + CallBackClass.VELRITORConfigDirectory + "\\" + CallBackClass.OwnerID + "_FormLayout.xml";
                if (m_WebService == null)
                {
                    return;
                }

                string layout = m_WebService.GetFormLayout(CallBackClass.VELRITORConfigDirectory, CallBackClass.OwnerID);
                // An empty layout leaves any existing file untouched. A non-empty one overwrites
                // the file, and WriteLine adds a line break at the end.
                if (layout != "")
                {
                    using (StreamWriter sw = new StreamWriter(layoutpath))
                    {
                        sw.WriteLine(layout);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Uses the account's environment with the lowest DTSSystemID and fetches its
        /// "StrategyStudio" layout from that environment's own web service URL. The shared client
        /// is re-pointed to that URL as a side effect.
        /// </summary>
        private string GetLastStrategyStudioLayout()
        {
            if (!File.Exists(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml"))
            {
                return "";
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml");

            // Only the node's presence is checked; the URL actually used comes from the account's
            // environment row below.
            XmlNode webSeviceNode = doc.SelectSingleNode("CommonConfig/WebService");
            if (webSeviceNode == null)
            {
                return "";
            }

            if (IsNoBRIVIFENMode())
            {
                return "";
            }

            string userID = "";
            string sUrl = "";
            try
            {
                // Reuses the client created by the URL probe; otherwise one is built from the last
                // URL given to CreateWebService.
                if (m_WebService == null)
                {
                    CreateWebService(m_WebServiceUrl);
                }

                // This is the one-argument account query, unlike GetDTSInfoFromWebService, which
                // also sends the login information.
                DataSet ds = m_WebService.GetDTSInfoByBRIVIFENAccount(m_BRIVIFENAccount);
                if (ds == null)
                {
                    return "";
                }
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // DefaultView sorting is a string sort on the column as typed in the returned
                    // table.
                    ds.Tables[0].DefaultView.Sort = "DTSSystemID ASC";
                    userID = ds.Tables[0].DefaultView[0]["DTSUserID"].ToString();
                    string companyCode = ds.Tables[0].DefaultView[0]["CompanyCode"].ToString();
                    string ipPort = ds.Tables[0].DefaultView[0]["DTSHostIPPort"].ToString();
                    sUrl = ds.Tables[0].DefaultView[0]["WebServicesURL"].ToString();
                }
                else
                {
                    return "";
                }
                // Re-pointing the shared client means later calls on it also go to this
                // environment's URL.
                if (m_WebService.Url != sUrl)
                {
                    m_WebService.Url = sUrl;
                }
                string layout = m_WebService.GetFormLayout("StrategyStudio", userID);
                log.InfoFormat("WebServiceURL:{0} ,UserID:{1} layout:{2}", sUrl, userID, layout);
                return layout;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return "";
        }

        /// <summary>
        /// 拼接打开DTSSM的相关参数
        /// </summary>
        private void ConcatParameter()
        {
            // StrategyStudio gets the window bounds saved in its server-side layout. If there is
            // no layout, or it cannot be parsed, the full primary working area at 0,0 is used.
            if (CommonClass.ClientMode == ClientMode.StrategyStudio)
            {
                // An empty layout keeps the screen defaults below.
                string layout = GetLastStrategyStudioLayout();
                string x = "0";
                string y = "0";
                string w = Screen.PrimaryScreen.WorkingArea.Width.ToString();
                string h = Screen.PrimaryScreen.WorkingArea.Height.ToString();
                if (layout != "")
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        // A null XmlResolver stops the layout XML from resolving external entities
                        // or DTDs.
                        doc.XmlResolver = null;
                        doc.LoadXml(layout);

                        XmlNode StrategyStudioFormNode = doc.SelectSingleNode("Layout/Form[@name='StrategyStudio']");
                        if (StrategyStudioFormNode != null)
                        {
                            // The four children are read in order. If W is missing, the
                            // NullReferenceException is caught after X and Y were taken, so X and
                            // Y come from the layout while W and H keep the screen size.
                            x = StrategyStudioFormNode.SelectSingleNode("X").InnerText;
                            y = StrategyStudioFormNode.SelectSingleNode("Y").InnerText;
                            w = StrategyStudioFormNode.SelectSingleNode("W").InnerText;
                            h = StrategyStudioFormNode.SelectSingleNode("H").InnerText;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
                // With terminal handle 1234, a 1920×1040 working area and no layout, this gives "
                // -h 1234 -u <account as passed> -x 0 -y 0 -w 1920 -height 1040 -t <cookie>". The
                // account is m_BRIVIFENAccountInit, the -U value before decoding.
                m_parameter = " -h " + m_brivifenHandle + " -u " + m_BRIVIFENAccountInit + " -x " + x + " -y " + y + " -w " + w + " -height " + h + " -t " + m_cookeInfo;
                return;
            }

            // Without a selected row or a parsable host string, the method returns early and
            // m_parameter keeps its earlier value.
            DataRow row = GetCurrentEnvironmentinfo();

            if (row == null)
            {
                return;
            }

            Dictionary<string, string> hostIpPort = GetHostIpPort(row["DTSHostIPPort"].ToString());
            if (hostIpPort == null)
            {
                return;
            }
            //公共服务特殊处理
            if (CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER)
            {
                // Send-order mode passes this form's own handle as -h and the terminal handle as
                // -dzhh.
                m_parameter = " -h " + Handle + " -dzhh " + m_brivifenHandle + " -u " + row["DTSUserID"].ToString()
                           + " -i " + hostIpPort["HostIp"].ToString() + " -hostiplist " + row["DTSHostIPPort"].ToString()
                           + " -t " + hostIpPort["HostPort"].ToString() + " -sslport " + hostIpPort["SSlPort"].ToString()
                           + " -c " + row["SCSGUIEDIT_CALP_SUBJECT"].ToString() + " -d " + row["SCSMONITOR_CALP_SUBJECT"].ToString()
                           + " -ssl " + row["SCSSSL_CALP_SUBJECT"].ToString() + " -hostName \"" + row["DTSHostName"].ToString() + "\" -companyCode " + row["CompanyCode"].ToString()
                           + " -DTSSYSTEMID " + row["DTSSystemID"].ToString();
            }
            else if (CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                // DTS_IDC takes the user from the web server that answered for the local strategy,
                // not from the row.
                m_parameter = " -h " + Handle + " -dzhh " + m_brivifenHandle + " -u " + m_LocalHostSM_paramDic["DTSUserID"]
                           + " -i " + hostIpPort["HostIp"].ToString() + " -hostiplist " + row["DTSHostIPPort"].ToString()
                           + " -t " + hostIpPort["HostPort"].ToString() + " -sslport " + hostIpPort["SSlPort"].ToString()
                           + " -c " + row["SCSGUIEDIT_CALP_SUBJECT"].ToString() + " -d " + row["SCSMONITOR_CALP_SUBJECT"].ToString()
                           + " -ssl " + row["SCSSSL_CALP_SUBJECT"].ToString() + " -hostName \"" + row["DTSHostName"].ToString() + "\" -companyCode " + row["CompanyCode"].ToString()
                           + " -DTSSYSTEMID " + row["DTSSystemID"].ToString();
            }
            else
            {
                // Here -h is the terminal handle; the other switches are built the same way as in
                // the two branches above.
                m_parameter = " -h " + m_brivifenHandle + " -u " + row["DTSUserID"].ToString()
                            + " -i " + hostIpPort["HostIp"].ToString() + " -hostiplist " + row["DTSHostIPPort"].ToString()
                            + " -t " + hostIpPort["HostPort"].ToString() + " -sslport " + hostIpPort["SSlPort"].ToString()
                            + " -c " + row["SCSGUIEDIT_CALP_SUBJECT"].ToString() + " -d " + row["SCSMONITOR_CALP_SUBJECT"].ToString()
                            + " -ssl " + row["SCSSSL_CALP_SUBJECT"].ToString() + " -hostName \"" + row["DTSHostName"].ToString() + "\" -companyCode " + row["CompanyCode"].ToString()
                            + " -DTSSYSTEMID " + row["DTSSystemID"].ToString();
            }
            // These defaults are sent when the row has no UpgradeFTPUserID column, when the column
            // is empty, or when no entry sets them.
            string middlewaretype = "O";
            string LoginType = "0";
            string isShowLegalAgreement = "0";
            string environmentType = "S";
            string useUsbkeyCertify = "0";
            string useIfOrder = "0";
            // Example: "m=S;l=1;f=1;if=1" sets MiddleWareType S, LoginType 1, LoginAccountsType 1
            // and IF 1. Entries that do not split into exactly two parts are skipped, and unknown
            // keys are ignored.
            if (row.Table.Columns.Contains("UpgradeFTPUserID"))
            {
                string upgradeFTPUserID = row["UpgradeFTPUserID"].ToString();
                if (!string.IsNullOrEmpty(upgradeFTPUserID))
                {
                    string[] arr1 = upgradeFTPUserID.Split(';');
                    if (arr1.Length > 0)
                    {
                        foreach (string item1 in arr1)
                        {
                            if (!string.IsNullOrEmpty(item1))
                            {
                                string[] arr2 = item1.Split('=');
                                if (arr2.Length == 2)
                                {
                                    // Keys are matched after lower-casing and trimming, and values
                                    // are trimmed, so "M = S" also sets MiddleWareType to S.
                                    switch (arr2[0].ToLower().Trim())
                                    {
                                        case "m":
                                            middlewaretype = arr2[1].Trim();
                                            break;
                                        case "l":
                                            LoginType = arr2[1].Trim();
                                            break;
                                        case "f":
                                            // After a password change has set the type to "1", it
                                            // stays "1" whatever the server sends.
                                            if (loginAccountsType != "1") //"1":密码修改过则走修改后的逻辑loginType=1
                                                loginAccountsType = arr2[1].Trim();//loginType:0一服务器账户 1-二服务器账户
                                            break;
                                        case "r":
                                            isShowLegalAgreement = arr2[1].Trim();
                                            break;
                                        case "c":
                                            environmentType = arr2[1].Trim();
                                            break;
                                        case "u":
                                            useUsbkeyCertify = arr2[1].Trim();
                                            break;
                                        case "if":
                                            useIfOrder = arr2[1].Trim();
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // DTS_IDC always sends account type 0 and no agreement page.
            if (CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                m_parameter += string.Format(" -MiddleWareType {0} -LoginType {1} -LoginAccountsType {2} -IsShowAgreement {3} -EnvironmentType {4}",
                     middlewaretype, LoginType, "0", "0", environmentType);
            }
            else
            {
                m_parameter += string.Format(" -MiddleWareType {0} -LoginType {1} -LoginAccountsType {2} -IsShowAgreement {3} -EnvironmentType {4}", middlewaretype, LoginType, loginAccountsType, isShowLegalAgreement, environmentType);
            }
            //环境类型：1测试环境，2生产环境
            string testOrProduction = row["TestOrProduction"].ToString();
            // Taken as is from the row, with no default applied.
            m_parameter += string.Format(" -TestOrProduction {0}", testOrProduction);
            m_parameter += string.Format(" -USBKEYCERTIFY {0}", useUsbkeyCertify);
            m_parameter += string.Format(" -IF {0}", useIfOrder);
        }

        /// <summary>
        /// 获取当前选择的环境
        /// </summary>
        /// <returns></returns>
        private DataRow GetCurrentEnvironmentinfo()
        {
            try
            {
                // The selected value is placed inside a quoted filter expression. No selection, or
                // an unknown id, returns null, and a missing DataSource is caught and also returns
                // null.
                DataRow[] rows = (cbbEnvironment.DataSource as DataTable).Select(string.Format("DTSSystemID='{0}'", cbbEnvironment.SelectedValue));
                if (rows.Length > 0)
                {
                    return rows[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取服务器配置的IP端口
        /// </summary>
        /// <param name="ipport"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetHostIpPort(string ipport)
        {
            // Only the first ';' entry is used. "h1:8080:8443;h2:1:2" gives HostIp h1, HostPort
            // 8080 and SSlPort 8443. An entry with fewer than three ':' parts gives null, and
            // parts after the third are ignored.
            string[] arr = ipport.Split(';');
            if (arr.Length > 0)
            {
                string[] arr2 = arr[0].Split(':');
                if (arr2.Length >= 3)
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic["HostIp"] = arr2[0];
                    dic["HostPort"] = arr2[1];
                    dic["SSlPort"] = arr2[2];
                    return dic;
                }
            }
            return null;
        }

        /// <summary>
        /// WM_COPYDATA is routed here so that replies from VELRITOR (for example to the "get current
        /// VELRITOR info" request) update the remember-company fields. This happens during the
        /// synchronous SendMessageTimeout call that asked for them.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            int i = m.Msg;
            if (i == WM_COPYDATA)//检测DTSSM是否存在及环境信息
            {
                ReceiveVELRITORFormMsg(m);
            }
            // The base call still runs, so the message also gets default processing after it has
            // been read.
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Decodes a WM_COPYDATA payload from a running VELRITOR. The payload is a comma-separated
        /// UTF-16 string, and its first field must be a positive window handle; otherwise the
        /// message is ignored. Only event 1005 is acted on. It must carry exactly five fields with
        /// "1" in the third field, and then it records that VELRITOR's control handle plus the
        /// remembered company code (field 4) and terminal user (field 5).
        /// </summary>
        private void ReceiveVELRITORFormMsg(Message m)
        {
            string param = string.Empty;
            int nEvent = -1;
            try
            {
                MethodFormCppDll.COPYDATASTRUCT cds = new MethodFormCppDll.COPYDATASTRUCT();
                // LParam points at the sender's COPYDATASTRUCT, which is valid only while the
                // message is being handled, so it is copied out at once.
                cds = (MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(MethodFormCppDll.COPYDATASTRUCT));
                if (cds.cbData > 0)
                {
                    // cbData is a byte count and each UTF-16 character takes two bytes. For
                    // example, cbData = 40 gives 20 characters, and the string is cut to that
                    // length.
                    int count = cds.cbData / 2;
                    // PtrToStringUni reads up to the first null character; the cut below then
                    // drops anything beyond cbData.
                    param = Marshal.PtrToStringUni(cds.lpData);
                    param = param.Substring(0, Math.Min(count, param.Length));
                    log.InfoFormat("param:{0}", param);
                }
                nEvent = (int)cds.dwData;
            }
            catch (SEHException ex)
            {
                log.Error(ex);
                return;
            }

            // An empty payload splits into one empty word, which fails the parse below and ends
            // the method there.
            string[] arr = param.Split(new char[] { ',' });
            if (arr.Length <= 0)
            {
                return;
            }
            IntPtr handle;
            int icommandHandle = 0;
            if (!int.TryParse(arr[0], out icommandHandle))
            {
                return;
            }
            if (icommandHandle <= 0)
            {
                return;
            }
            handle = new IntPtr(icommandHandle);

            switch (nEvent)
            {
                case 1005:
                    {
                        // "123,x,1,C1,U1" sets the control handle to 123, the company to C1 and
                        // the terminal user to U1; a payload with four or six fields is ignored.
                        if (arr.Length == 5 && arr[2] == "1")
                        {
                            m_VelritorControlHandle = handle;
                            rememberCompanyCode = true;
                            m_rememberVELRITORCompanyCode = arr[3];
                            m_rememberDTSSMDZHUserID = arr[4];
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// With host string "h:80:443" and subjects A, B and C this gives "h:80:443|A|B|C". No
        /// selection empties m_connectStr, and an unparsable host string leaves its earlier value.
        /// </summary>
        private void InitConnectStr()
        {
            DataRow row = GetCurrentEnvironmentinfo();
            if (row == null)
            {
                m_connectStr = "";
                return;
            }
            Dictionary<string, string> hostIpPort = GetHostIpPort(row["DTSHostIPPort"].ToString());
            if (hostIpPort == null)
            {
                return;
            }

            m_connectStr = hostIpPort["HostIp"].ToString() + ":" + hostIpPort["HostPort"].ToString() + ":"
                           + hostIpPort["SSlPort"].ToString() + "|" + row["SCSGUIEDIT_CALP_SUBJECT"].ToString()
                           + "|" + row["SCSMONITOR_CALP_SUBJECT"].ToString() + "|" + row["SCSSSL_CALP_SUBJECT"].ToString();
        }

        /// <summary>
        /// Load keeps the form hidden. It decrypts the terminal account (except in no-terminal and
        /// DTS_IDC modes), pushes the terminal handle to running DTSSMs and probes the web
        /// services. If an update configuration file exists in no-terminal mode, it runs the
        /// updater and starts StrategyStudio directly.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time the window is made anew (ShowInTaskbar below).
            Load -= new EventHandler(this.MainForm_Load);
            Visible = false;
            if (IsNoBRIVIFENMode())
            {
                // "dts123456" is the fixed account that IsNoBRIVIFENMode treats as running without
                // the market terminal.
                m_parameter = "-u dts123456";
            }

            // CommonConfig.xml supplies the strategy id only when -S was not given; send-order
            // mode reads SendOrderStrategyName instead of DefaultStrategyID.
            if (string.IsNullOrEmpty(m_SID) && File.Exists(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml"))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml");
                    XmlNode strategyNode = null;
                    if (CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER)
                    {
                        strategyNode = doc.SelectSingleNode("CommonConfig/SendOrderStrategyName");
                    }
                    else
                    {
                        strategyNode = doc.SelectSingleNode("CommonConfig/DefaultStrategyID");
                    }

                    if (strategyNode != null)
                    {
                        m_SID = strategyNode.InnerText;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }

            //行情终端传过来的用户名是编码过的，先解码。
            if ((!IsNoBRIVIFENMode()) && (CommonClass.ClientMode != ClientMode.DTS_IDC))
            {
                // From here on, m_BRIVIFENAccount holds the decoded account and
                // m_BRIVIFENAccountInit the encoded one.
                m_BRIVIFENAccount = AESHelper.DecryptDZHAccountCode(m_BRIVIFENAccount);
            }
            rememberCompanyCode = false;
            // Only DZHDTSSM mode offers the remember checkbox and first asks the running
            // VELRITORs; SendMessageForClientMode can end the process right there.
            if (CommonClass.ClientMode == ClientMode.DZHDTSSM)
            {
                cbxRemember.Visible = true;
                SendMessageForClientMode();
            }
            else
            {
                cbxRemember.Visible = false;
            }

            m_loadProcess["MainForm_Load加载窗体"] = DateTime.Now;
            // Must run before CheckWebService creates the SOAP client, because CreateWebService
            // copies the timeout when the client is created.
            InitWebServiceTimeout();
            if (!IsNoBRIVIFENMode())
            {
                // Pushes the current terminal handle to every live VELRITOR control bar before
                // anything else is started.
                SendMsg2VELRITORUpdateBRIVIFENHandle();
            }

            Visible = false;
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;
            // The && short-circuits, so the update file is looked at only in no-terminal mode.
            if (IsNoBRIVIFENMode() && ProcUpdateByUpdateConfigFile())
            {
                StartStrategyStudioOnDTSMode();
                return;
            }

            // Runs synchronously on the UI thread. On success it continues into the version check,
            // the environment fetch and usually StartClient before control returns here.
            CheckWebService();
            // These run only when no URL answered during CheckWebService. No-terminal mode then
            // falls back to StrategyStudio, and the other modes report the time-out and close.
            // BeginInvoke defers both until Load returns.
            if (IsNoBRIVIFENMode())
            {
                if (!IsDisposed && IsHandleCreated && !m_IsFoundAvailableURL)
                {
                    BeginInvoke(new VoidHanlder(StartStrategyStudioOnDTSMode));
                }
            }
            else
            {
                if (!IsDisposed && IsHandleCreated && !m_IsFoundAvailableURL)
                {
                    BeginInvoke(new VoidHanlder(CloseByTimeOut));
                }
            }
            m_loadProcess["MainForm_Load加载窗体结束"] = DateTime.Now;
        }

        /// <summary>
        /// Polls the per-URL status table every 100 ms while pumping messages, and waits until at
        /// least one URL has been tried. In no-terminal mode it falls back to StrategyStudio after
        /// 30 s or once every URL has failed. In that mode a first success also aborts the probe
        /// threads that have not yet succeeded. In the other mode it gives up after 30 s with no
        /// success and shows the time-out message.
        /// </summary>
        private void ProcWebServiceURLDicConnect()
        {
            try
            {
                // Fixed once; every timeout check measures from this moment.
                DateTime beginTime = DateTime.Now;
                while (true)
                {
                    // Sleep plus DoEvents keeps the form painting and handling messages while this
                    // loop holds the UI thread.
                    Thread.Sleep(100);
                    Application.DoEvents();
                    bool hasSuccess = false;
                    bool allFailed = false;
                    bool isAllNotDo = true;
                    // Every writer of the status table locks this same Values collection object,
                    // so reads and writes of the status codes must lock it as well.
                    lock (m_WebServicesURL_IsOK_Dic.Values)
                    {
                        hasSuccess = this.HasSuccess();
                        allFailed = this.IsAllFailed();
                        isAllNotDo = this.IsAllNotDo();
                    }

                    // While every status is still 0, or the table is empty, neither exit condition
                    // is checked and the loop keeps waiting.
                    if (!isAllNotDo)
                    {
                        TimeSpan timeSpan = DateTime.Now - beginTime;
                        // TimeSpan.Seconds is only the seconds component (0–59), not the total
                        // elapsed seconds. For example, 65 s elapsed reads as 5.
                        if (IsNoBRIVIFENMode())
                        {
                            if (timeSpan.Seconds >= 30 || allFailed)
                            {
                                if (!IsDisposed && IsHandleCreated)
                                {
                                    BeginInvoke(new VoidHanlder(StartStrategyStudioOnDTSMode));
                                }
                                return;
                            }
                            //收到hasSuccess消息后，剩余没有执行成功的线程继续，防止一个线程卡死后长时间等待。
                            if (hasSuccess)
                            {
                                //abort没执行完成的线程。
                                lock (m_WebServicesURL_IsOK_Dic.Values)
                                {
                                    foreach (string key in m_WebServicesURL_IsOK_Dic.Keys)
                                    {
                                        if (m_WebServicesURL_IsOK_Dic[key] != 1)
                                        {
                                            if (m_WebServicesThread_Dic[key].IsAlive)
                                            {
                                                // Thread.Abort raises ThreadAbortException in that
                                                // probe thread; the status entry of its URL is not
                                                // changed here.
                                                m_WebServicesThread_Dic[key].Abort();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (timeSpan.Seconds >= 30 && !hasSuccess)
                            {
                                // Breaking here is the only route to the CloseByTimeOut call
                                // below.
                                break;
                            }
                        }
                    }
                }

                if (!IsDisposed && IsHandleCreated)
                {
                    BeginInvoke(new VoidHanlder(CloseByTimeOut));
                }
            }
            catch (Exception ex)
            {
                // Outside no-terminal mode an exception is only logged, and the launcher stays as
                // it is.
                log.Error(ex);
                if (IsNoBRIVIFENMode())
                {
                    BeginInvoke(new VoidHanlder(StartStrategyStudioOnDTSMode));
                }
            }
        }

        /// <summary>
        /// These three helpers read status codes: 0 means not tried, -1 means failed, 1 means
        /// succeeded. An empty table makes both IsAllFailed and IsAllNotDo return true and
        /// HasSuccess return false.
        /// </summary>
        private bool IsAllFailed()
        {
            foreach (int status in m_WebServicesURL_IsOK_Dic.Values)
            {
                if (status != -1)
                {
                    return false;
                }
            }
            return true;
        }

        private bool HasSuccess()
        {
            foreach (int status in m_WebServicesURL_IsOK_Dic.Values)
            {
                if (status == 1)
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsAllNotDo()
        {
            foreach (int status in m_WebServicesURL_IsOK_Dic.Values)
            {
                if (status != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike StartClient, this does not check that the executable exists, so a missing
        /// StrategyStudio.exe makes Process.Start throw. It launches with whatever m_parameter Load
        /// or GetDTSInfoFromWebService left, normally the fixed -u value.
        /// </summary>
        private void StartStrategyStudioOnDTSMode()
        {
            Process.Start(Path.Combine(Application.StartupPath, "StrategyStudio.exe"), m_parameter);
            log.InfoFormat("m_parameter,parameter:{0}", m_parameter);
            ProgressBarClose();
            Close();
        }

        /// <summary>
        /// The progress dialog is closed before the modal message. Close then ends the form once
        /// the user confirms.
        /// </summary>
        private void CloseByTimeOut()
        {
            ProgressBarClose();
            MessageBox.Show("策略管理Web服务器未启动,请联系管理员!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Close();
        }

        /// <summary>
        /// 如果DTSSM进程在运行状态，向DTSSM发送行情终端主窗口句柄
        /// </summary>
        private void SendMsg2VELRITORUpdateBRIVIFENHandle()
        {
            try
            {
                // Only control bars that GetVELRITOREnvironmentInfo still finds alive are
                // addressed, and that call also deletes stale rows from SQLite.
                Dictionary<string, VELRITORInfo> processInfoDir = GetVELRITOREnvironmentInfo();
                foreach (VELRITORInfo item in processInfoDir.Values)
                {
                    IntPtr controlHandle = item.MainControlBarHandle;
                    if (IsWindow(controlHandle))
                    {
                        // For handle 1234 the text is "1234,BRIVIFENHandle", 19 UTF-16 characters,
                        // so cbData is 38; dwData 8 identifies the message.
                        string sendMsg = this.m_brivifenHandle.ToString() + ",BRIVIFENHandle";
                        log.DebugFormat("brivifenHandle:{0}", sendMsg);
                        IntPtr handle = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(sendMsg);

                        MethodFormCppDll.COPYDATASTRUCT cds;
                        cds.dwData = (IntPtr)8;
                        cds.cbData = sendMsg.Length * 2;
                        cds.lpData = handle;
                        UIntPtr res;
                        MethodFormCppDll.SendMessageTimeout(controlHandle, 0x004A, 0, ref cds, 0, 5000, out res);
                    }

                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 检测Web服务器信息
        /// </summary>
        private void CheckWebService()
        {
            m_TShowProgressBarThread.Start();
            SetProgressText(@"正在检测Web服务状态...");
            // In DTS_IDC mode the local strategy named by -GUID supplies the run parameters. Its
            // own list of web servers is tried in order, and the first one that answers is kept
            // together with its DTS user. If none answers, "WebServicesURL" is never set and
            // StartClient later reports that no environment was found.
            if (CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                // An empty name makes LoadVmLocalStrategyList go straight to the GUID lookup.
                StrategyNode locStrtgy = this.LoadVmLocalStrategyList(LuaFrameWork.ClientMode.DTS_IDC, "", m_LocalHostSM_Guid);
                m_LocalHostSM_paramDic["StrategyGUID"] = locStrtgy.StrategyGuid;
                m_LocalHostSM_paramDic["StrategyName"] = locStrtgy.StrategyName;
                m_LocalHostSM_paramDic["StrategyUserVersion"] = locStrtgy.Version;
                m_LocalHostSM_paramDic["XmlFileName"] = locStrtgy.XmlFileName;
                m_LocalHostSM_paramDic["LuaFileName"] = locStrtgy.LuaFileName;
                m_LocalHostSM_paramDic["StrategyRunMode"] = "1";
                m_LocalHostSM_paramDic["Encode"] = locStrtgy.IsEncode;
                // The servers are tried one at a time, each with a blocking GET of up to 15 s, and
                // the first that answers 200 is kept.
                if (!locStrtgy.IsNUll && locStrtgy.WebServerInfoList != null)
                {
                    foreach (var tmps in locStrtgy.WebServerInfoList)
                    { 
                        log.InfoFormat("CheckWebService url:{0}, userid:{1}", tmps.WebServiceUrl, tmps.DTSUserID);
                        if (CheckGDSWebServiceURL(tmps.WebServiceUrl))
                        {
                            m_LocalHostSM_paramDic["WebServicesURL"] = tmps.WebServiceUrl;
                            m_LocalHostSM_paramDic["DTSUserID"] = tmps.DTSUserID;
                            break;
                        }
                    }
                }
            }

            // CommonConfig.xml is loaded here without an existence check. If it is missing, Load
            // throws out of MainForm_Load.
            XmlDocument doc = new XmlDocument();
            doc.Load(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml");
            List<XmlNode> webSeviceURLList = new List<XmlNode>();
            XmlNode webSeviceURLNode = doc.SelectSingleNode("CommonConfig/WebService");
            if (webSeviceURLNode != null)
            {
                // Marked 0 (not tried) before the probe; CheckWebServiceURL then sets 1 or -1.
                m_WebServicesURL_IsOK_Dic[webSeviceURLNode.InnerText] = 0;
                // Synchronous: on success the whole chain up to StartClient runs inside this call.
                CheckWebServiceURL(webSeviceURLNode.InnerText);
                if (m_IsFoundAvailableURL)
                {
                    return;
                }
            }

            // The spare URL is tried only when the primary did not lead to a success. An answer
            // other than 200 that raises no exception leaves the status at 0.
            XmlNode spareWebSeviceURLNode = doc.SelectSingleNode("CommonConfig/SpareWebService");
            if (spareWebSeviceURLNode != null)
            {
                m_WebServicesURL_IsOK_Dic[spareWebSeviceURLNode.InnerText] = 0;
                CheckWebServiceURL(spareWebSeviceURLNode.InnerText);
                if (m_IsFoundAvailableURL)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Every call replaces the shared SOAP client and re-points m_WebServiceUrl to the new URL.
        /// Later calls such as GetFormLayout and GetDTSInfo… then use whichever URL was created
        /// last.
        /// </summary>
        private void CreateWebService(string url)
        {
            m_WebService = new ObdaNor.WebReference.WebServices4SLSM();
            // ServicePointManager.ServerCertificateValidationCallback is process-wide, so this
            // also governs every other HTTPS request in the process. The callback accepts a
            // certificate only when SslPolicyErrors is None.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
            m_WebService.Url = url;
            // In milliseconds, taken from m_WebServiceTimeOut as it stands at this moment.
            m_WebService.Timeout = m_WebServiceTimeOut;
            m_WebService.MySoapHeaderValue = GetWebServicesHeader();
            m_WebServiceUrl = m_WebService.Url;
        }

        /// <summary>
        /// A name mismatch, a chain error or a missing certificate each rejects the connection.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// The SOAP header carries today's short date as Session and the current
        /// CallBackClass.OwnerID as UserID. OwnerID is set only by GetFormLayoutFromWebService, so
        /// clients created before that call send whatever OwnerID was then.
        /// </summary>
        private ObdaNor.WebReference.MySoapHeader GetWebServicesHeader()
        {
            ObdaNor.WebReference.MySoapHeader sysAb = new ObdaNor.WebReference.MySoapHeader();
            // The date string follows the current culture's short date format.
            sysAb.Session = DateTime.Today.ToShortDateString();
            sysAb.UserID = CallBackClass.OwnerID;
            sysAb.Password = string.Empty;
            return sysAb;
        }

        /// <summary>
        /// An integer value replaces the 5000 ms default even when it is zero or negative. Any
        /// other value, and any read error, keeps the default; errors are logged at Debug level.
        /// </summary>
        private void InitWebServiceTimeout()
        {
            string m_controlCfgFileName = Application.StartupPath + "\\ClientConfig.xml";
            if (!File.Exists(m_controlCfgFileName))
            {
                log.InfoFormat("{0} is not exist.", m_controlCfgFileName);
                return;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Application.StartupPath + "\\ClientConfig.xml");
                XmlNode node = doc.SelectSingleNode("SOHS/WebServcieTimeOut");
                if (node != null)
                {
                    int timeOut = 0;
                    if (int.TryParse(node.InnerText.Trim(), out timeOut))
                    {
                        m_WebServiceTimeOut = timeOut;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
        }

        /// <summary>
        /// Called from several exit paths, sometimes more than once. The IsDisposed check and the
        /// empty catch let repeated calls pass without error.
        /// </summary>
        private void ProgressBarClose()
        {
            try
            {
                if (!progressForm.IsDisposed)
                {
                    progressForm.Close();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 保证同一时间只有一个进度条显示
        /// </summary>
        private void ShowProgressBar()
        {
            // In these modes the thread ends at once and no progress dialog ever appears, so
            // ProgressBarClose and SetProgressText act on a dialog that was never shown.
            if (CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER || CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                return;
            }
            try
            {
                if (IsDisposed || (!IsHandleCreated))
                {
                    return;
                }

                // ShowDialog runs its own modal message loop on this STA thread and returns only
                // when the dialog closes.
                progressForm.ShowDialog();

                progressForm.WindowsMainHandle = Handle;
                progressForm.Activate();
                return;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 显示进度条的值
        /// </summary>
        /// <param name="text">用户的显示数据</param>
        private void SetProgressText(string text)
        {
            try
            {
                progressForm.SetProgressText(text);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 检查Web服务是否可用 满足条件返回 true
        /// </summary>
        /// <returns></returns>
        private bool CheckGDSWebServiceURL(string urlStr)
        {
            // Used for the DTS_IDC server list. Unlike CheckWebServiceURL it changes no shared
            // state: only a 200 answer returns true, and any exception, including a timeout after
            // 15 s, returns false.
            try
            {

                log.InfoFormat(string.Format("正在检测'{0}'的连接状态...", urlStr));
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlStr);
                request.Method = "GET";
                request.Timeout = 15000;
                DateTime beginDate = DateTime.Now;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {

                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                log.InfoFormat("gds中配置服务 URL:'{0}' is not available !", urlStr);
            }
            return false;
        }
        /// <summary>
        /// 检查Web服务是否可用
        /// </summary>
        /// <returns></returns>
        private void CheckWebServiceURL(string urlStr)
        {
            try
            {
                log.InfoFormat(string.Format("正在检测'{0}'的连接状态...", urlStr));
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlStr);
                request.Method = "GET";
                request.Timeout = 15000;
                DateTime beginDate = DateTime.Now;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Once a URL has been accepted, a later 200 answer does nothing and leaves its
                    // status at 0.
                    if (response.StatusCode == System.Net.HttpStatusCode.OK && !m_IsFoundAvailableURL)
                    {
                        log.InfoFormat("{0}连接成功!", urlStr);
                        lock (m_WebServicesURL_IsOK_Dic.Values)
                        {
                            m_WebServicesURL_IsOK_Dic[urlStr] = 1;
                        }
                        // The flag is raised before the version check, so a rejected version still
                        // counts as found and Load does not show the time-out message.
                        m_IsFoundAvailableURL = true;
                        // From here on the shared client points at this URL.
                        CreateWebService(urlStr);
                        // A client older than the server requires closes the form before any
                        // environment data is fetched.
                        if (!IsLastestCheck(m_BRIVIFENAccount,m_WebService))
                        {
                            // Mono disables every form while the progress bar's dialog runs on
                            // its thread, and a disabled form ignores Close: the bar goes first,
                            // and its thread ends once it has enabled the forms again.
                            ProgressBarClose();
                            // Waits up to 5 s for the progress thread to end before asking the
                            // form to close.
                            m_TShowProgressBarThread.Join(5000);
                            // BeginInvoke defers Close until the current Load handler has
                            // returned.
                            BeginInvoke(new VoidHanlder(Close));
                            return;
                        }
                        // Any exception thrown inside GetDTSInfoFromWebService lands in the
                        // catches below and marks this URL -1, even though it was already
                        // accepted.
                        GetDTSInfoFromWebService();
                    }
                }
            }
            catch (WebException ex)
            {
                // GetResponse reports timeouts, refused connections and non-success HTTP status
                // codes as WebException.
                lock (m_WebServicesURL_IsOK_Dic.Values)//超时异常应该算是WebServcie服务不可用
                {
                    m_WebServicesURL_IsOK_Dic[urlStr] = -1;
                }
                log.Error(ex);
                log.InfoFormat("URL:'{0}' is not available !", urlStr);
            }
            catch (Exception ex)
            {
                lock (m_WebServicesURL_IsOK_Dic.Values)//WebServcie服务不可用
                {
                    m_WebServicesURL_IsOK_Dic[urlStr] = -1;
                }
                log.Error(ex);
                log.InfoFormat("URL:'{0}' is not available !", urlStr);
            }

        }

        /// <summary>
        /// Asks the server whether the installed StrategyStudio.exe file version is accepted for
        /// this user. A non-empty server message is always shown in the update dialog. Any
        /// exception counts as not latest, so an unreachable check blocks the login.
        /// </summary>
        private bool IsLastestCheck(string userID, ObdaNor.WebReference.WebServices4SLSM webService)
        {
            // Outside the try: a missing StrategyStudio.exe throws FileNotFoundException to
            // CheckWebServiceURL, which marks the URL -1.
            FileVersionInfo fi = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\StrategyStudio.exe");
            bool isLatest = false;
            try
            {
                ObdaNor.WebReference.Result result = webService.CheckDTSClientVersion(fi.FileVersion, userID);
                if (!string.IsNullOrEmpty(result.ReturnMessage))
                {
                    StrategyStudio.Dialogs.FrmUpdate dialog = new StrategyStudio.Dialogs.FrmUpdate(result.ReturnMessage);
                    dialog.ShowDialog();
                }
                // Only Success decides the result; the message dialog, when shown, does not change
                // it.
                isLatest = result.Success;
            }
            catch (Exception ex)
            {
                log.Error("比较文件版本出错，信息如下：\n" + ex);
            }
            if(!isLatest)
            {
                log.Info("程序版本过低，需要升级方可使用，当前版本号为："+fi.FileVersion);
            }

            return isLatest;
        }

        /// <summary>
        /// Logs this assembly's version, the last-write time of DTSUpgrade.exe and the current
        /// time, both times as yyyy/MM/dd HH:mm:ss.
        /// </summary>
        private void GetApplicationBuildTime()
        {
            DateTime dt = System.DateTime.Now;
            string strCreateTime;
            string strVersion;

            strCreateTime = dt.ToString("yyyy/MM/dd HH:mm:ss");
            strVersion = File.GetLastWriteTime(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "DTSUpgrade.exe").ToString("yyyy/MM/dd HH:mm:ss");

            log.InfoFormat("DTSUpgrade Version {0}({1}),Start at:{2}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), strVersion, strCreateTime);
        }

        /// <summary>
        /// 获取服务器配置信息
        /// </summary>
        private void GetDTSInfoFromWebService()
        {
            m_loadProcess["GetDTSInfoFromWebService检测连接状态结束"] = DateTime.Now;
            Visible = false;
            ShowInTaskbar = false;
            try
            {
                // Closed before any dialog below (activation, password change, upgrade) can
                // appear.
                ProgressBarClose();
                string loginInfoStr = string.Empty;
                // No-terminal mode always launches with the fixed account parameter and fetches
                // the environment list for DTS user "999".
                if ((IsNoBRIVIFENMode()))
                {
                    m_parameter = "-u dts123456";
                }
                else
                {
                    // Built before the query, because GetDTSInfoByBRIVIFENAccount2 sends it with
                    // the account. An exception here, for example from GetDllVesion loading a
                    // missing VELRITOR.exe, skips the query, so ds stays null and the error box
                    // below closes the launcher.
                    loginInfoStr = GetLoginInfoString(m_BRIVIFENAccount);
                }
                if (m_WebService == null)
                {
                    CreateWebService(m_WebServiceUrl);
                }
                log.InfoFormat("m_WebService.url:{0}",  m_WebService.Url);
                if (IsNoBRIVIFENMode())
                {
                    try
                    {
                        ds = m_WebService.GetDTSInfoByDTSUserID("999");
                    }
                    catch (Exception ex)
                    {
                        log.Info(ex);
                        DTSTools.ShowWebDisconMessage();
                    }
                }
                else if (CommonClass.ClientMode == ClientMode.DTS_IDC)//独立运行，得到API环境列表
                {
                    // There is no inner try here: a failure goes to the outer catch and, with ds
                    // still null, to the error box below.
                    ds = new DataSet();
                    ds.Tables.Add(m_WebService.DTSDZHSystemsGetALL());
                }
                else
                {
                    try
                    {
                        // A query error shows the disconnect message and leaves ds unchanged,
                        // which is null on the first call.
                        ds = m_WebService.GetDTSInfoByBRIVIFENAccount2(m_BRIVIFENAccount, loginInfoStr);
                    }
                    catch (Exception ex)
                    {
                        log.Info(ex);
                        DTSTools.ShowWebDisconMessage();
                    }
                }

                if (CommonClass.ClientMode == ClientMode.DZHDTSSM)
                {
                    // An empty result in DZHDTSSM mode means the account has no activated broker
                    // yet. The activation dialog must return OK, and the list is then fetched
                    // again. If the list is still empty, or the chosen DTSSystemID has no row, the
                    // launcher closes.
                    if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                    {
                        BrokerActivateDialog f = new BrokerActivateDialog(m_BRIVIFENAccount);
                        f.StartPosition = FormStartPosition.CenterParent;
                        // Only DialogResult.OK continues; any other result closes the launcher.
                        DialogResult dr = f.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            try
                            {
                                try
                                {
                                    // The same account and login information as the first query.
                                    ds = m_WebService.GetDTSInfoByBRIVIFENAccount2(m_BRIVIFENAccount, loginInfoStr);
                                }
                                catch (Exception ex)
                                {
                                    log.Info(ex);
                                    DTSTools.ShowWebDisconMessage();
                                }
                                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                                {
                                    log.Info("账号激活成功后仍然没有获取到相关环境信息");
                                    Close();
                                    return;
                                }

                                log.Debug(string.Format("DTSSystemID='{0}'", f.RalmedexSystemID));
                                // f.RalmedexSystemID is placed inside a quoted DataTable filter.
                                DataRow[] dtUids = ds.Tables[0].Select(string.Format("DTSSystemID='{0}'", f.RalmedexSystemID));
                                log.DebugFormat("DTSSystemID = '{0}', DtsUserID Count : {1}", f.RalmedexSystemID, dtUids.Length);
                                if (dtUids.Length > 0)
                                {
                                    //改密码与马上登录
                                    ObdaNor.WebReference.WebServices4SLSM ws = new ObdaNor.WebReference.WebServices4SLSM();
                                    // A separate client for the activated environment's own URL,
                                    // with the same timeout and header; the shared m_WebService is
                                    // left as it was.
                                    System.Net.ServicePointManager.ServerCertificateValidationCallback =
                                    new RemoteCertificateValidationCallback(ValidateServerCertificate);
                                    ws.Url = dtUids[0]["WebServicesURL"] != null ? dtUids[0]["WebServicesURL"].ToString() : "";
                                    ws.Timeout = m_WebServiceTimeOut;
                                    ws.MySoapHeaderValue = GetWebServicesHeader();
                                    log.InfoFormat("激活点卡的WebService地址:{0}", ws.Url);
                                    
                                    string pwdFlg = "";
                                    //3、检查是否要修改密码
                                    string userId = dtUids[0]["DTSUserID"].ToString();
                                    // Single quotes in the user id are doubled because the id is
                                    // placed inside a quoted SQL literal that is executed by the
                                    // server.
                                    string sql = string.Format(@" select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", userId.Replace("'", "''"));
                                    log.Debug(sql);
                                    ObdaNor.WebReference.Result pwdResult = new ObdaNor.WebReference.Result();
                                    try
                                    {
                                        // If the call throws, pwdResult stays the newly
                                        // constructed Result, and its Success is what gets logged
                                        // and tested below.
                                        pwdResult = ws.QueryCommonTableSyncDBLib(sql, "_UserStateTable");
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Info(ex);
                                        DTSTools.ShowWebDisconMessage();
                                    }

                                    log.InfoFormat("Get Pwd Status : {0}", pwdResult.Success);
                                    if (pwdResult.Success)
                                    {
                                        // StrData must be a table serialised together with its
                                        // schema, as DeserializeDataTable requires.
                                        DataTable pwdDt = DeserializeDataTable(pwdResult.StrData);
                                        if (pwdDt.Rows.Count > 0)
                                        {
                                            // PasswordState "0" means the password was never
                                            // changed and must be changed now. "1" means it was
                                            // already changed. Any other value, including the
                                            // empty default when the query fails, skips the change
                                            // dialog.
                                            pwdFlg = pwdDt.Rows[0]["PasswordState"].ToString().Trim(); //0未改密码，要求修改密码,1已改过密码
                                            pwdDt.Dispose();
                                        }
                                    }

                                    log.InfoFormat("Password Status : {0}", pwdFlg);
                                    if (pwdFlg == "0")//0未改密码，要求修改密码,1已改过密码
                                    {
                                        DialogResult drPwd = new ObdaNor.Dialogs.ChangePwdDialog(userId, ws) { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
                                        // After a successful change, the state is set to 1 on the
                                        // server. VELRITOR is then started with -needLogin 0 and
                                        // -LoginAccountsType 1. ConcatParameter keeps that 1 and
                                        // ignores the f= setting from the server.
                                        if (drPwd == DialogResult.OK)
                                        {
                                            try
                                            {
                                                sql = string.Format(@"update UserStateTable  set PasswordState = 1 where UserID ='{0}'", userId.Replace("'", "''"));//0未改密码，要求修改密码,1已改过密码
                                                ws.ModifyTableSyncDBLib(sql, "2");
                                            }
                                            catch (Exception ex)
                                            {
                                                log.Info(ex);
                                                DTSTools.ShowWebDisconMessage();
                                            }
                                            m_needLoginAfterChangePwd = false;
                                            loginAccountsType = "1";
                                            log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", userId);
                                            log.InfoFormat("BrokerActivate change Password Success.");
                                        }
                                        else
                                        {
                                            // Cancelling the forced password change ends the
                                            // launcher without starting anything.
                                            Close();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    log.DebugFormat("初次激活一定要修改密码, DTSSystemID : {0} 没有找到对应的DTSUserID", f.RalmedexSystemID);
                                    Close();
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                // An error in the activation path is logged, and the method
                                // carries on with whatever ds holds.
                                log.Error(ex);
                            }
                        }
                        else
                        {
                            log.InfoFormat("DTSUpgrade close. BrokerActivate DialogResult : Cancel");
                            Close();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other error is logged; the checks below then decide from ds alone.
                log.Error(ex);
            }

            // No-terminal mode continues even with no data by substituting an empty table. All
            // other modes stop here with an error box when no table came back.
            if (IsNoBRIVIFENMode())
            {
                if (ds == null)
                {
                    ds = new DataSet();
                }

                if (ds.Tables.Count == 0)
                {
                    DataTable tbl = new DataTable("");
                    ds.Tables.Add(tbl);
                }
            }

            if (ds == null || ds.Tables.Count == 0)
            {
                log.Info("取得服务器信息数据错误,请联系管理员!");
                // DefaultDesktopOnly shows the box on the default desktop even though this form is
                // hidden.
                MessageBox.Show("取得服务器信息数据错误,请联系管理员!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                Close();
                return;
            }
            m_loadProcess["GetDTSInfoFromWebService自动更新开始"] = DateTime.Now;

            //检测是否要升级
            {
                // Collected from every row, then handed to SilentDownload and, in no-terminal mode
                // without the terminal, to the upgrade dialog.
                ArrayList upgradeList = new ArrayList();
                log.InfoFormat("server count :{0}", ds.Tables[0].Rows.Count);
                // Rebuilt on every call. Each DTSSystemID maps to (needLogin, web-login URL). The
                // URL is derived by replacing "client.aspx" in gDTSWebURL, so ".../client.aspx"
                // becomes ".../WebLogin_new/Login.aspx". For a duplicate system id only the first
                // row counts.
                m_dtsNeedLoginDic.Clear();
                if (CommonClass.ClientMode == ClientMode.StrategyStudio)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // StrategyStudio mode reads GSPUpgradePath; the other modes read
                        // UpgradePath and UpgradePathBack. SetUpgradeList skips paths already in
                        // the list.
                        SetUpgradeList(row["GSPUpgradePath"].ToString(), ref upgradeList, "");
                        if (!m_dtsNeedLoginDic.ContainsKey(row["DTSSystemID"].ToString()))
                        {
                            KeyValuePair<string, string> needLoginPair = new KeyValuePair<string, string>(row["needLogin"].ToString(), row["gDTSWebURL"].ToString().Replace("client.aspx", "WebLogin_new/Login.aspx"));
                            m_dtsNeedLoginDic.Add(row["DTSSystemID"].ToString(), needLoginPair);
                        }
                    }
                }
                else
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        SetUpgradeList(row["UpgradePath"].ToString(), ref upgradeList, string.Empty);
                        SetUpgradeList(row["UpgradePathBack"].ToString(), ref upgradeList, string.Empty);
                        if (!m_dtsNeedLoginDic.ContainsKey(row["DTSSystemID"].ToString()))
                        {
                            KeyValuePair<string, string> needLoginPair = new KeyValuePair<string, string>(row["needLogin"].ToString(), row["gDTSWebURL"].ToString().Replace("client.aspx", "WebLogin_new/Login.aspx"));
                            m_dtsNeedLoginDic.Add(row["DTSSystemID"].ToString(), needLoginPair);
                        }
                    }
                }
                // Stored in a static field, so the list is reachable through SilentDownload after
                // this method returns.
                SilentDownload.downloadInfoBeanList = upgradeList;

                // The terminal's own executable is looked for one directory above this program.
                // When it is there and the terminal window is alive, the terminal version is
                // checked. When neither applies in no-terminal mode, the upgrade dialog is shown
                // instead.
                string parentPath = Directory.GetParent(Application.StartupPath).FullName;
                // The parent of the startup folder: with the program in "…\T\DTS", the file looked
                // for is "…\T\brivifen2.exe".
                if (File.Exists(parentPath + "\\brivifen2.exe"))
                {
                    if (IsWindow(m_brivifenHandle) && !IsNoBRIVIFENMode())
                    {
                        UpdateBRIVIFENDll();
                    }
                }
                else if (!IsWindow(m_brivifenHandle) && IsNoBRIVIFENMode())
                {
                    InformationDialog fui = new InformationDialog();
                    fui.HttpFtpList = upgradeList;
                    fui.ShowDialog();
                }
                // Binds the list and restores the last selection before any launch, because
                // StartClient reads the selection.
                Init(ds);
                // These modes never show the picker. In the remaining mode the picker is skipped
                // only when the HostHandler tree's first node has exactly one child, and in that
                // case the terminal is not sent the "Open" message.
                if (CommonClass.ClientMode == ClientMode.StrategyStudio || CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER || CommonClass.ClientMode == ClientMode.DTS_IDC)
                {
                    StartClient();
                }
                else
                {
                    try
                    {
                        // HostHandler builds its tree from ds. An exception here is logged, and
                        // the picker is then shown.
                        this.XmlHandler = new HostHandler(ds);
                        if (this.XmlHandler.Data[0].Children.Count == 1)
                        {
                            StartClient();
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                    // The picker appears only here; buttonOK_Click then saves the choice and calls
                    // StartClient.
                    Visible = true;
                    WindowState = FormWindowState.Normal;
                    ShowInTaskbar = true;
                    TopMost = true;
                }
                //给行情终端发消息
                SentMessage2BRIVIFENMainForm("Open");
            }
        }

        /// <summary>
        /// The XML must carry its own schema for ReadXml to build the columns. The readers are
        /// closed only on success.
        /// </summary>
        public static DataTable DeserializeDataTable(string pxml)
        {
            StringReader strm = new StringReader(pxml);
            XmlReader reader = XmlReader.Create(strm);
            DataTable dt = new DataTable();
            // DataTable.ReadXml cannot infer a schema, so XML without an inline schema throws
            // here.
            dt.ReadXml(reader);
            reader.Close();
            strm.Close();
            return dt;
        }

        /// <summary>
        /// When UpdateServiceConfig.xml exists, every UPDATESERVER URL is added to the upgrade list
        /// and the update dialog is shown. Returning true tells Load to skip the web-service check
        /// completely.
        /// </summary>
        private bool ProcUpdateByUpdateConfigFile()
        {
            ArrayList httpFtpList = new ArrayList();
            if (File.Exists(Path.Combine(Application.StartupPath, UPDATE_SERVER_CONFIG_FILENAME)))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(Application.StartupPath, UPDATE_SERVER_CONFIG_FILENAME));
                XmlNodeList urlList = doc.SelectNodes("UPDATESERVERS/UPDATESERVER");
                if (urlList != null)
                {
                    foreach (XmlNode tmpNode in urlList)
                    {
                        // Every URL attribute goes through SetUpgradeList, so the ';', '|' and FTP
                        // rules apply and duplicates are dropped. A node without a URL attribute
                        // makes Attributes["URL"] null and throws.
                        SetUpgradeList(tmpNode.Attributes["URL"].Value, ref httpFtpList, "");
                    }
                }

                InformationDialog fui = new InformationDialog();
                fui.HttpFtpList = httpFtpList;
                // Modal; true is returned whatever the dialog does.
                fui.ShowDialog();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the LOGININFO template: account, hardware id, the first address with four dotted
        /// parts (IPv4), and the assembly version and last-write time of VELRITOR.exe,
        /// LuaFrameWork.dll and DTSUpgrade.exe. Failures in the hardware or IP lookup leave those
        /// fields empty.
        /// </summary>
        private string GetLoginInfoString(string dzhaccount)
        {
            string hardwareID = "";
            string ipAddressText = "";

            string VELRITORVersion = "";
            string VELRITORFileMDDate = "";

            string LuaFrameWorkVersion = "";
            string LuaFrameWorkMDDate = "";

            string DTSUpgradeVersion = "";
            string DTSUpgradeFileMDDate = "";

            try
            {
                hardwareID = HardwareIdentification.GetHardwareId();

                // Addresses come in the order DNS returns them, and the first with four dotted
                // parts is used.
                IPAddress[] ipAddress = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (IPAddress ad in ipAddress)
                {
                    if (ad.ToString().Split('.').Length == 4)
                    {
                        ipAddressText = ad.ToString();
                        break;
                    }
                }
            }
            catch (Exception)
            {

            }

            // These six lookups are outside the try, so a missing file makes GetDllVesion throw to
            // the caller.
            VELRITORVersion = GetDllVesion("VELRITOR.exe");
            VELRITORFileMDDate = GetFileMDDate("VELRITOR.exe");

            LuaFrameWorkVersion = GetDllVesion("LuaFrameWork.dll");
            LuaFrameWorkMDDate = GetFileMDDate("LuaFrameWork.dll");

            DTSUpgradeVersion = GetDllVesion("DTSUpgrade.exe");
            DTSUpgradeFileMDDate = GetFileMDDate("DTSUpgrade.exe");

            // The arguments follow the order of placeholders {0} to {8} in LOGININFO.
            string str = string.Format(LOGININFO, dzhaccount, hardwareID, ipAddressText,
                            VELRITORVersion, VELRITORFileMDDate,LuaFrameWorkVersion, LuaFrameWorkMDDate,
                            DTSUpgradeVersion, DTSUpgradeFileMDDate);
            log.InfoFormat("LoginInfo:{0}", str);
            return str;
        }

        private string GetDllVesion(string dllName)
        {
            //使用指定路径的程序集加载命名空间
            Assembly assembly = Assembly.LoadFile((Application.StartupPath) + "\\" + dllName);
            //获取AssemblyName实例
            AssemblyName dllname = assembly.GetName();
            //获取程序集版本
            Version ver = dllname.Version;
            return ver.ToString();
        }

        private string GetFileMDDate(string dllName)
        {
            // A missing file does not throw; File.GetLastWriteTime returns a fixed placeholder
            // time, which is formatted like any other.
            string LastWriteTimeTime = File.GetLastWriteTime((Application.StartupPath) + "\\" + dllName).ToString("yyyy/MM/dd HH:mm:ss");
            return LastWriteTimeTime;
        }

        private void SetUpgradeList(string upgradePath, ref ArrayList upgradelist, string urlProtocol)
        {
            if (upgradePath.ToUpper().Contains("FTP"))
            {
                urlProtocol = "FTP";
            }
            else
            {
                urlProtocol = "HTTP";
            }

            string[] upgradeEntries = upgradePath.Split(';');

            foreach (string item1 in upgradeEntries)
            {
                bool isExist = false;
                string[] entryParts = item1.Split('|');

                DownloadInfoBean db = new DownloadInfoBean();
                db.UrlProtocol = urlProtocol;
                if (entryParts.Length == 3)
                {
                    db.NewVersionPath = entryParts[0];
                    db.User = entryParts[1];
                    db.Password = entryParts[2];
                }
                else
                {
                    db.User = "";
                    db.Password = "";
                    db.NewVersionPath = item1;
                }

                // Duplicates are judged by path alone, across all earlier calls that shared this
                // list. An empty upgradePath adds one entry with an empty path.
                foreach (DownloadInfoBean dif in upgradelist)
                {
                    if (dif.NewVersionPath == db.NewVersionPath)
                    {
                        isExist = true;
                        break;
                    }
                }

                if (!isExist)
                {
                    upgradelist.Add(db);
                }
            }
        }

        /// <summary>
        /// The XML declaration follows the system ANSI code page (936 or 932) so the receiving
        /// process decodes the text correctly. {0} to {2} are filled by string.Format below, so no
        /// literal braces may be added to this template.
        /// </summary>
        private void SentMessage2BRIVIFENMainForm(string eventName)
        {
            StringBuilder sb = new StringBuilder();
            if (Encoding.Default.CodePage == 936)
            {
                sb.Append(@"<?xml version=""1.0"" encoding=""GB2312""?>");
            }
            else if (Encoding.Default.CodePage == 932)
            {
                sb.Append(@"<?xml version=""1.0"" encoding=""Shift-JIS""?>");
            }
            else
            {
                sb.Append(@"<?xml version=""1.0"">");
            }
            sb.Append(@"<DTSMessageData DataType=""Layout"">");
            sb.Append(@"<Event>{0}</Event>");
            sb.Append(@"<DTSMainHandle>{1}</DTSMainHandle>");
            sb.Append(@"<DTSSystem>{2}</DTSSystem>");
            sb.Append(@"</DTSMessageData>");

            // {1} is this form's handle as a decimal number, and {2} is always empty.
            string sendText = string.Format(sb.ToString(), eventName, Handle, "");
            log.InfoFormat("Send message to brivifen BRIVIFENMainFormHandle :{0} strSend :{1}", m_brivifenHandle, sendText);
            MethodFormCppDll.SendMessageToOtherProcess(m_brivifenHandle, sendText);
        }

        /// <summary>
        /// 给DTSSM发送最新的行情终端主窗口句柄
        /// </summary>
        private bool SendNewestBRIVIFENHandleToVELRITOR(IntPtr hwnd, uint lParam)
        {
            // Uses the same title and process-name rule as EnumWindowsProc. A failed process
            // lookup leaves the name empty, so the window is skipped, and the method always
            // returns true, so an enumeration visits every window.
            StringBuilder sb = new StringBuilder(200);
            GetWindowText(hwnd, sb, sb.Capacity);
            string processName = string.Empty;
            try
            {
                processName = Process.GetProcessById((int)lParam).ProcessName;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            if (sb.ToString() == "DPT控制面板" && processName == "VELRITOR")
            {
                string m_getVELRITORInfo = m_brivifenHandle.ToString();
                IntPtr lParam1 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(m_getVELRITORInfo);
                MethodFormCppDll.COPYDATASTRUCT cds;
                // dwData 8 with only the terminal handle as text; for example "1234" gives cbData
                // 8.
                cds.dwData = (IntPtr)8;
                cds.cbData = m_getVELRITORInfo.Length * 2;
                cds.lpData = lParam1;
                UIntPtr res;
                MethodFormCppDll.SendMessageTimeout(hwnd, 0x004A, 0, ref cds, 0, 5000, out res);
            }
            return true;
        }

        /// <summary>
        /// 关闭当前窗口时，通知行情终端主窗口
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sent on every close of this form, whether or not a client was started.
            SentMessage2BRIVIFENMainForm("Close");
        }

        /// <summary>
        /// 打开新投研之前，先检查DTSSM运行状态。只打开一个新投研进程。重复的直接激活
        /// </summary>
        /// <returns></returns>
        private bool SendMessageToVELRITOR()
        {
            // The flag is raised only around the first scan. That scan's result is discarded and
            // serves only to prune stale rows and refresh the remembered handle before the real
            // scan below.
            isGetVELRITORCompanyCode = true;
            GetVELRITOREnvironmentInfo();
            isGetVELRITORCompanyCode = false;
            var row = GetCurrentEnvironmentinfo();
            if (row == null)
            {
                log.Info("EnvironmentInfo is null!");
                return false;
            }
            string companyCode = row["CompanyCode"].ToString();
            string dtsUserId = string.Empty;
            // In DTS_IDC the DTS user comes from the web server that answered, not from the
            // selected row; the company always comes from the row.
            if (CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                dtsUserId = m_LocalHostSM_paramDic["DTSUserID"];
            }
            else
            {
                dtsUserId = row["DTSUserID"].ToString();
            }

            bool isExist = false;
            IntPtr controlHandle = IntPtr.Zero;

            // Keys are company_user, and only live control bars are returned.
            Dictionary<string, VELRITORInfo> dic = GetVELRITOREnvironmentInfo();
            foreach (var kvp in dic)
            {
                // Only processes of the selected company are compared; processes of other
                // companies are left alone.
                if (kvp.Value.CompanyCode == companyCode)
                {
                    // Send-order mode needs both the terminal user and the DTS user to match. The
                    // other modes accept either one. A running VELRITOR of the same company that does
                    // not match is told to close (event 1009).
                    if (CommonClass.ClientMode ==  ClientMode.DZHDTSSM_SENDORDER)
                    {
                        if (kvp.Value.BRIVIFENUserID == m_BRIVIFENAccount && kvp.Value.DTSUserID == dtsUserId)
                        {
                            isExist = true;
                            controlHandle = kvp.Value.MainControlBarHandle;
                        }
                        else
                        {
                            SendMessageToSMSub(kvp.Value);
                        }
                    }
                    else
                    {
                        if (kvp.Value.BRIVIFENUserID == m_BRIVIFENAccount || kvp.Value.DTSUserID == dtsUserId)
                        {
                            isExist = true;
                            controlHandle = kvp.Value.MainControlBarHandle;
                        }
                        else
                        {
                            SendMessageToSMSub(kvp.Value);
                        }
                    }
                }
            }

            // For these three modes, event 1003 asks the existing VELRITOR control bar to open a
            // window with the given -OpenSM arguments instead of starting a second process.
            if (isExist && controlHandle != IntPtr.Zero && CommonClass.ClientMode == ClientMode.DZHDTSSM)
            {
                // With object O1, SID S1 and DTS user U1 this is "-o O1 -OpenSM
                // 3,,,S1,,,U1,,,,,,,1", the same layout StartClient would launch with.
                string m_Parameter = string.Format("-o {0} -OpenSM 3,,,{1},,,{2},,,,,,,1", m_ObjCode, m_SID, row["DTSUserID"].ToString());
                if (cbxRemember.Checked)
                {
                    m_Parameter += " -RememberCompanyCode 1";
                }

                log.Info(m_Parameter);
                IntPtr lParam1 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(m_Parameter);

                MethodFormCppDll.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)1003;
                cds.cbData = m_Parameter.Length * 2;
                cds.lpData = lParam1;
                UIntPtr res;
                MethodFormCppDll.SendMessageTimeout(controlHandle, 0x004A, 0, ref cds, 0, 5000, out res);//让DTSSM的DPTDlg打开新投研窗口
                // The launcher ends here, right after handing the request over.
                Environment.Exit(0);
                return false;
            }
            //公共服务特殊处理
            else if (isExist && controlHandle != IntPtr.Zero && CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER)
            {
                // This call also runs ControlSS on the server and re-points the shared client. A
                // null result returns false without contacting VELRITOR.
                var tmp_commonService = GetCommonServerInfo(row["WebServicesURL"].ToString().Trim(), row["DTSUserID"].ToString().Trim());
                if (tmp_commonService == null)
                {
                    log.InfoFormat("在环境{0}中没有的到下单通道公共服务配置", row["CompanyCode"].ToString());
                    return false;
                }
                // The leading space in the format string is required because this string is sent
                // as-is to VELRITOR. Empty fields keep the positional layout of the comma list, which
                // the receiver reads by index.
                string m_Parameter = string.Format(" -OpenSM 11,{0},,{1},{2},,{3},{4},{5},,,,,2", tmp_commonService["PortfolioID"],
                    tmp_commonService["StrategyID"], tmp_commonService["StrategyName"], row["DTSUserID"].ToString(), tmp_commonService["StrategyGUID"],
                    tmp_commonService["LastVersion"]);
                if (cbxRemember.Checked)
                {
                    m_Parameter += " -RememberCompanyCode 1";
                }

                // With portfolio P, strategy S, name N, user U, GUID G and last version L, the
                // value is " -OpenSM 11,P,,S,N,,U,G,L,,,,,2", so index 13 holds 2.
                log.Info(m_Parameter);
                IntPtr lParam1 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(m_Parameter);

                MethodFormCppDll.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)1003;
                cds.cbData = m_Parameter.Length * 2;
                cds.lpData = lParam1;
                UIntPtr res;
                MethodFormCppDll.SendMessageTimeout(controlHandle, 0x004A, 0, ref cds, 0, 5000, out res);//让DTSSM的DPTDlg打开新投研窗口
                return true;
            }
            else if (isExist && controlHandle != IntPtr.Zero && CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                // The same field layout as the -OpenSM value StartClient builds for DTS_IDC,
                // without the separate switches that follow it there.
                string m_Parameter = @"-OpenSM {0},{1},{2},{3},{4},{5},{6},,,,,,,,{7},{8},{9},{10}";
                string tmppara = string.Format(m_Parameter, 9, m_LocalHostSM_paramDic["StrategyGUID"], m_LocalHostSM_paramDic["StrategyName"], m_LocalHostSM_paramDic["StrategyUserVersion"], m_LocalHostSM_paramDic["XmlFileName"], m_LocalHostSM_paramDic["LuaFileName"], "1", "0", "0", "0", m_LocalHostSM_paramDic["Encode"]);
                if (cbxRemember.Checked)
                {
                    tmppara += " -RememberCompanyCode 1";
                }
                log.Info(tmppara);
                IntPtr lParam1 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(tmppara);

                MethodFormCppDll.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)1003;
                cds.cbData = tmppara.Length * 2;
                cds.lpData = lParam1;
                UIntPtr res;
                MethodFormCppDll.SendMessageTimeout(controlHandle, 0x004A, 0, ref cds, 0, 5000, out res);//让DTSSM的DPTDlg打开新投研窗口
                log.InfoFormat("当前环境'{0}'的DTSSM进程已打开!", row["DTSHostName"]);
                return true;
            }
            else
            {
                // No running VELRITOR of this company matched, or the matching one's handle was
                // zero.
                return false;
            }
        }

        /// <summary>
        /// The form is hidden while SendMessageTimeout blocks, for up to 5000 ms, waiting for the
        /// old VELRITOR to handle event 1009.
        /// </summary>
        private void SendMessageToSMSub(VELRITORInfo kvp_value)
        {
            Visible = false;
            // Comma-separated like the other messages, with this launcher's account in the first
            // field.
            string message = $"{m_BRIVIFENAccount},Close VELRITOR. BRIVIFENUserID : {kvp_value.BRIVIFENUserID}, CompanyCode : {kvp_value.CompanyCode}";
            log.Info(message);
            IntPtr lParam1 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(message);

            MethodFormCppDll.COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)1009;
            cds.cbData = message.Length * 2;
            cds.lpData = lParam1;
            UIntPtr res;
            MethodFormCppDll.SendMessageTimeout(kvp_value.MainControlBarHandle, 0x004A, 0, ref cds, 0, 5000, out res);
            Visible = true;
        }

        /// <summary>
        /// 只要进入投研平台，就实时公布下面的消息
        /// </summary>
        private void SendMessageForClientMode()
        {
            // This scan also deletes stale rows and may set the remembered fields.
            // rememberCompanyCode stays set even though the handle is cleared next.
            Dictionary<string, VELRITORInfo> dic = GetVELRITOREnvironmentInfo();
            // Reset before asking, so that only replies to this round can select a handle.
            m_VelritorControlHandle = IntPtr.Zero;
            foreach (VELRITORInfo item in dic.Values)
            {
                IntPtr controlHandle = item.MainControlBarHandle;
                if (IsWindow(controlHandle))
                {
                    string getControlHanldeMsg = this.Handle + ",get current VELRITOR info";
                    IntPtr lParam1 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(getControlHanldeMsg);

                    MethodFormCppDll.COPYDATASTRUCT cds;
                    // Request 1004 asks each live control bar about itself. A 1005 reply reaches
                    // ReceiveVELRITORFormMsg while SendMessageTimeout is still waiting.
                    cds.dwData = (IntPtr)1004;
                    cds.cbData = getControlHanldeMsg.Length * 2;
                    cds.lpData = lParam1;
                    UIntPtr res;
                    MethodFormCppDll.SendMessageTimeout(controlHandle, 0x004A, 0, ref cds, 0, 5000, out res);
                }
            }

            // Needs both a handle from a 1005 reply in this round and the remember flag; otherwise
            // the method returns and Load carries on.
            if (m_VelritorControlHandle != IntPtr.Zero && rememberCompanyCode)//记住公司
            {
                // An empty remembered user does not count as a different user. In that case the
                // remembered VELRITOR is reused.
                if (!string.IsNullOrEmpty(m_rememberDTSSMDZHUserID) && m_BRIVIFENAccount != m_rememberDTSSMDZHUserID)
                {
                    #region 将开启的记住公司DTSSM关闭
                    string message = $"{m_BRIVIFENAccount},Close VELRITOR. BRIVIFENUserID : {m_rememberDTSSMDZHUserID}, CompanyCode : {m_rememberVELRITORCompanyCode}";
                    log.Info(message);
                    IntPtr lParam1 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(message);

                    MethodFormCppDll.COPYDATASTRUCT cds;
                    cds.dwData = (IntPtr)1009;
                    cds.cbData = message.Length * 2;
                    cds.lpData = lParam1;
                    UIntPtr res;
                    MethodFormCppDll.SendMessageTimeout(m_VelritorControlHandle, 0x004A, 0, ref cds, 0, 5000, out res);
                    // After asking the other user's VELRITOR to close, Load continues with the
                    // normal web-service path.
                    return;
                    #endregion
                }

                // With object O1 and SID S1 this is "-o O1 -OpenSM 3,,,S1,,,,,,,,,,1": no DTS user
                // is given, and index 13 is 1.
                string m_Parameter = string.Format("-o {0} -OpenSM 3,,,{1},,,,,,,,,,1", m_ObjCode, m_SID);
                log.Info(m_Parameter);
                IntPtr lParam2 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(m_Parameter);

                MethodFormCppDll.COPYDATASTRUCT cds2;
                cds2.dwData = (IntPtr)1003;
                cds2.cbData = m_Parameter.Length * 2;
                cds2.lpData = lParam2;
                UIntPtr res2;
                MethodFormCppDll.SendMessageTimeout(m_VelritorControlHandle, 0x004A, 0, ref cds2, 0, 5000, out res2);//让DTSSM的DPTDlg打开新投研窗口
                // The process ends once the remembered VELRITOR has been asked to open the window.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 获取Running状态进程的相关信息。
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, VELRITORInfo> GetVELRITOREnvironmentInfo()
        {
            Dictionary<string, VELRITORInfo> dic = new Dictionary<string, VELRITORInfo>();
            // A null table gives an empty dictionary.
            DataTable dt = SQLLiteHelper.GetInstance().GetData4SMProcess("select * from VELRITORProcessInfo");
            if (dt != null)
            {
                int m_controlHandle = 0;
                foreach (DataRow row in dt.Rows)
                {
                    // A ControlBarHandle that is not an integer gets its row deleted below.
                    if (int.TryParse(row["ControlBarHandle"].ToString(), out m_controlHandle))
                    {
                        // The handle must name a live window whose module file name contains
                        // "velritor" in any letter case; otherwise the row is deleted as stale.
                        if (IsWindow((IntPtr)m_controlHandle) && (DTSTools.GetWindowModuleFileName((IntPtr)m_controlHandle).ToLower().IndexOf("velritor") >= 0))
                        {
                            // Company, DTS user, terminal user and the remember flag are recovered
                            // by re-parsing the command line the process was started with. Each
                            // value is the token that follows its switch. This only works while
                            // the launch strings built in ConcatParameter and StartClient keep
                            // these switch names.
                            string startArgument = row["StartArgument"] == null ? "" : row["StartArgument"].ToString();
                            string[] arr = startArgument.Split(' ');
                            string companyCode = "";
                            string dtsUserId = "";
                            string brivifenUserId = "";
                            string isRememberCompanyCode = "0";
                            string isNotExistsBRIVIFEN = "0";
                            for (int i = 0; i < arr.Length; i++)
                            {
                                if (arr[i].ToLower() == "-companycode")
                                {
                                    companyCode = arr[i + 1];
                                }
                                else if (arr[i].ToLower() == "-u")
                                {
                                    dtsUserId = arr[i + 1];
                                }
                                else if (arr[i].ToLower() == "-dzhu")
                                {
                                    brivifenUserId = arr[i + 1];
                                }
                                else if (arr[i].ToLower() == "-remembercompanycode")
                                {
                                    isRememberCompanyCode = arr[i + 1];
                                }
                                else if (arr[i].ToLower() == "-opensm")
                                {
                                    string tmpstr = arr[i + 1].Trim();
                                    string[] tmpstrarr = tmpstr.Split(',');
                                    // The fourteenth comma field of the -OpenSM value (index 13)
                                    // is read as the "no terminal" flag. For example, in
                                    // "3,,,S1,,,U1,,,,,,,1" index 13 is "1". Only such processes,
                                    // when also started with -RememberCompanyCode 1, become the
                                    // remembered VELRITOR.
                                    if (tmpstrarr.Length > 13)
                                    {
                                        isNotExistsBRIVIFEN = tmpstrarr[13];
                                    }
                                }
                            }
                            // Keyed by company and DTS user, such as "C1_U1"; when two live rows
                            // share the pair, the later row wins.
                            string key = companyCode + "_" + dtsUserId;
                            VELRITORInfo DTSiSM = new VELRITORInfo();
                            DTSiSM.CompanyCode = companyCode;
                            DTSiSM.DTSUserID = dtsUserId;
                            DTSiSM.BRIVIFENUserID = brivifenUserId;
                            DTSiSM.MainControlBarHandle = (IntPtr)m_controlHandle;
                            DTSiSM.StartArgument = startArgument;
                            dic[key] = DTSiSM;

                            // This has a side effect on instance state. Calling the method can set
                            // m_VelritorControlHandle and rememberCompanyCode, which
                            // SendMessageForClientMode relies on after it calls this.
                            if (isNotExistsBRIVIFEN == "1")
                            {
                                if (isRememberCompanyCode == "1")
                                {
                                    m_VelritorControlHandle = (IntPtr)m_controlHandle;
                                    rememberCompanyCode = true;
                                    m_rememberVELRITORCompanyCode = companyCode;
                                    m_rememberDTSSMDZHUserID = brivifenUserId;
                                    m_rememberDTSSMDTSUserID = dtsUserId;
                                }
                            }
                        }
                        else
                        {
                            // The ID goes inside single quotes, with any single quote in it
                            // doubled.
                            SQLLiteHelper.GetInstance().ExecuteNonQuery(string.Format("delete from VELRITORProcessInfo where ID='{0}'", row["ID"].ToString().Replace("'", "''")));
                        }
                    }
                    else
                    {
                        SQLLiteHelper.GetInstance().ExecuteNonQuery(string.Format("delete from VELRITORProcessInfo where ID='{0}'", row["ID"].ToString().Replace("'", "''")));
                    }
                }
            }
            return dic;
        }
        #endregion 方法
        #region 事件

        /// <summary>
        /// The selection is saved before launching so that the next start preselects it.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveLoginInfo();
            StartClient();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 读取配置文件更新配置服务器
        /// </summary>
        private void LoadLoginInfo()
        {
            // Without a saved selection, UserConfig.xml's LocalDefaultService (at any depth under
            // UserConfig) picks the environment; otherwise the first row is used.
            if (!File.Exists(Application.StartupPath + "\\SelectedEnvironmentInfo.xml"))
            {
                //行情终端启动DTS
                if (File.Exists(Application.StartupPath + "\\Data\\CommonConfig\\UserConfig.xml"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Application.StartupPath + "\\Data\\CommonConfig\\UserConfig.xml");
                    XmlNode node = doc.SelectSingleNode("UserConfig//LocalDefaultService");
                    if (node != null && node.InnerText != "")
                    {
                        // An id that is not in the list leaves SelectedIndex at -1, which the
                        // check below turns into the first row.
                        cbbEnvironment.SelectedValue = node.InnerText;
                    }
                    else if (cbbEnvironment.DataSource is DataTable && (cbbEnvironment.DataSource as DataTable).Rows.Count > 0)
                    {
                        cbbEnvironment.SelectedIndex = 0;
                    }
                }
                else if (cbbEnvironment.DataSource is DataTable && (cbbEnvironment.DataSource as DataTable).Rows.Count > 0)
                {
                    cbbEnvironment.SelectedIndex = 0;
                }
                if (cbbEnvironment.Items.Count > 0 && cbbEnvironment.SelectedIndex == -1)
                {
                    cbbEnvironment.SelectedIndex = 0;
                }

                return;
            }

            try
            {
                DataSet ds_SelectedEnv = new DataSet();
                ds_SelectedEnv.ReadXml(Application.StartupPath + "\\SelectedEnvironmentInfo.xml", XmlReadMode.ReadSchema);
                // Only a file with exactly one table holding exactly one row is used; anything
                // else keeps the current selection.
                if (ds_SelectedEnv != null && ds_SelectedEnv.Tables.Count == 1 && ds_SelectedEnv.Tables[0].Rows.Count == 1)
                {
                    cbbEnvironment.SelectedValue = ds_SelectedEnv.Tables[0].Rows[0]["LastSystemID"].ToString();
                }
            }
            catch (XmlException ex)
            {
                log.Error(ex);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            if (cbbEnvironment.Items.Count > 0 && cbbEnvironment.SelectedIndex == -1)
            {
                cbbEnvironment.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Stores only the chosen DTSSystemID, with its schema, so that LoadLoginInfo can read it
        /// back using ReadSchema.
        /// </summary>
        private void SaveLoginInfo()
        {
            // The old file is deleted first. If the delete fails, WriteXml below still tries to
            // overwrite it.
            if (File.Exists(Application.StartupPath + "\\SelectedEnvironmentInfo.xml"))
            {
                try
                {
                    File.Delete(Application.StartupPath + "\\SelectedEnvironmentInfo.xml");
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            DataTable dt = new DataTable("SelectedEnvironmentInfo");
            dt.Columns.Add("LastSystemID", typeof(string));
            DataRow row = dt.NewRow();
            row["LastSystemID"] = cbbEnvironment.SelectedValue.ToString();
            dt.Rows.Add(row);
            try
            {
                dt.WriteXml(Application.StartupPath + "\\SelectedEnvironmentInfo.xml", XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void UpdateBRIVIFENDll()
        {
            try
            {
                // Empty when the terminal window's process cannot be found; dump.ini is then
                // looked for as "\dump.ini".
                string brivifenPath = GetBRIVIFENFolder();
                //判断行情终端版本
                bool isNewVersion = CheckBRIVIFENVersion(brivifenPath);
                if (!isNewVersion)
                {
                    log.Info(m_VersionCompareMsg+"您安装的星河客户端版本太低，继续使用可能会出现取数异常，强烈建议退出星河，将星河客户端升级到最新版本再使用此功能。请确认是否退出？");
                    ObdaNor.Dialogs.UpdateBRIVIFEN f = new ObdaNor.Dialogs.UpdateBRIVIFEN();
                    // Only Yes ends the process; any other answer lets the launch continue with
                    // the old terminal.
                    if (f.ShowDialog() == DialogResult.Yes)
                    {
                        Environment.Exit(0);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the client exception log and shown, and the launch then
                // continues.
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                BaseMessageBox.Show("更新星河dll出错。错误信息为：" + ex.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private bool CheckBRIVIFENVersion(string brivifenPath)
        {
            IniFile iniFile = new IniFile(brivifenPath + "\\dump.ini");
            string version = iniFile.IniReadValue("setting", "ver");
            // All non-digits are removed: "8.8.10" gives 8810, which passes, while "8.7.9" gives
            // 879, which is below 8810 and fails. An empty or missing value fails the parse and
            // also returns false.
            string brivifenVersion = Regex.Replace(version, @"\D", "");
            try
            {
                int ver = 0;
                if(int.TryParse(brivifenVersion, out ver))
                {
                    if (ver < 8810)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return false;
        }

        /// <summary>
        /// 遍历行情终端目录
        /// </summary>
        /// <param name="brivifenPath">行情终端目录</param>
        /// <param name="localPath">本地目录</param>
        /// <param name="fileName">文件名称</param>
        private void TraversalFoder(string brivifenPath, string localPath, string fileName)
        {
            // Paths are joined by plain concatenation, so both folder arguments must end with a
            // backslash.
            string localFile = localPath + fileName;
            string brivifenFile = brivifenPath + fileName;
            if (File.Exists(brivifenFile))
            {
                bool isNeedUpdate = true;
                // Only .exe files are version-checked, against "7.9" through CompareFileVersion;
                // an exe without a file version counts as needing the update.
                if (brivifenFile.EndsWith(".exe", true, null))//exe文件比较版本信息
                {
                    FileVersionInfo fi = FileVersionInfo.GetVersionInfo(brivifenFile);
                    if (!string.IsNullOrEmpty(fi.FileVersion))
                    {
                        isNeedUpdate = CompareFileVersion(fi.FileVersion, "7.9");
                    }
                }
                // The name of each failing file is added to m_VersionCompareMsg, followed by a
                // comma.
                if (!isNeedUpdate)
                {
                    m_VersionCompareMsg = m_VersionCompareMsg + fileName+",";
                    return;   
                }
                // Exe files are never copied. Other files are copied from the terminal folder over
                // the local one when their MD5 values differ.
                if (!brivifenFile.EndsWith(".exe", true, null))
                {
                    CopyFile(localFile, brivifenFile);
                }
            }
            else if (Directory.Exists(brivifenFile))
            {
                if (!Directory.Exists(localFile))
                {
                    //创建目标文件夹
                    Directory.CreateDirectory(localFile);
                }
                // The local folder is created before this check, so an svn folder still gets an
                // empty local copy.
                if (brivifenFile.IndexOf("svn")>=0)
                {
                    return;
                }
                DirectoryInfo brivifenDir = new DirectoryInfo(brivifenFile);
                FileSystemInfo[] fiArr = brivifenDir.GetFileSystemInfos();
                foreach (FileSystemInfo f1 in fiArr)
                {
                    TraversalFoder(
                        brivifenFile + "\\",
                        localFile + "\\",
                        f1.Name);
                }
            }
        }

        private void CopyFile(string localfile, string dzhfile)
        {
            if (isUpdateFile(localfile, dzhfile))
            {
                try
                {
                    // Copies the terminal's file over the local one (dzhfile to localfile),
                    // overwriting it; a failure is logged and rethrown to the caller.
                    File.Copy(dzhfile, localfile, true);
                    log.Debug("已更新" + localfile);
                }
                catch (Exception ex)
                {
                    log.Debug("UpdateBrivifenDLL 时出错，文件为" + localfile, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 检查文件是否需要更新
        /// </summary>
        /// <returns></returns>
        private bool isUpdateFile(string localFile, string brivifenFile)
        {
            if (!File.Exists(brivifenFile))
            {
                log.Debug(brivifenFile + "文件不存在");
                return false;
            }
            if (!File.Exists(localFile))
            {
                return true;
            }
            // Equal MD5 hex strings mean the contents match and nothing is copied; a missing local
            // file is always copied.
            string brivifenMD5 = GetFileMD5(brivifenFile);
            string localMD5 = GetFileMD5(localFile);
            if (!brivifenMD5.Equals(localMD5))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 获取行情终端目录
        /// </summary>
        /// <returns></returns>
        private string GetBRIVIFENFolder()
        {
            int pid = 0;
            // pid stays 0 when the terminal handle no longer names a window, and the result is
            // then empty.
            GetWindowThreadProcessId(m_brivifenHandle, out pid);
            if (pid > 0)
            {
                System.Diagnostics.ProcessModule path = Process.GetProcessById(pid).MainModule;
                // Matches the drive letter and every directory up to the last backslash:
                // "C:\a\b\x.exe" gives "C:\a\b\". A path that does not start with a drive letter
                // gives an empty match.
                string regStr = @"^[a-z]:\\([^\\]+?\\)*";
                string dzhfolder = Regex.Match(path.FileName, regStr, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture).Value;
                return dzhfolder;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取文件的md5值
        /// </summary>
        /// <param name="filename">文件名称</param>
        /// <returns>md5值</returns>
        public string GetFileMD5(string filename)
        {
            try
            {
                FileStream _fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                var _md5 = System.Security.Cryptography.MD5.Create();
                byte[] _bytes = _md5.ComputeHash(_fs);
                _fs.Close();
                // The 16 hash bytes become 32 upper-case hex digits with the dashes removed. The
                // stream is closed only on success; on failure the error is logged and rethrown.
                return BitConverter.ToString(_bytes).Replace("-", "");
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                throw ex;
            }
        }

        #endregion 事件
        /// <summary>
        /// Used with BeginInvoke to defer Close, CloseByTimeOut and StartStrategyStudioOnDTSMode
        /// until the current handler has returned.
        /// </summary>
        private delegate void VoidHanlder();

        private delegate void StringHanlder(string str);


        /// <summary>
        /// 是否是无行情终端模式
        /// </summary>
        /// <returns></returns>
        private bool IsNoBRIVIFENMode()
        {
            // Case-insensitive. Load skips decoding when this already matches, so in that mode the
            // raw -U value decides.
            if (m_BRIVIFENAccount.ToLower() == "dts123456")
                return true;

            return false;
        }

        /// <summary>
        /// Compares the two versions part by part, with leading zeros removed. It returns false as
        /// soon as any part of the DTS version is greater. Versions with different part counts
        /// always count as up to date. For example, "7.10" against "7.9" gives true.
        /// </summary>
        private bool CompareFileVersion(string brivifenFileVersion, string dtsFileVersion)
        {
            string[] brivifenFileVersionArray = brivifenFileVersion.Split('.');
            string[] dtsFileVersionArray = dtsFileVersion.Split('.');
            if (brivifenFileVersionArray.Length== dtsFileVersionArray.Length)
            {
                for (int i = 0; i < brivifenFileVersionArray.Length; i++)
                {
                    string brivifenTmp = brivifenFileVersionArray[i].Trim().TrimStart('0');
                    string dtsTmp = dtsFileVersionArray[i].Trim().TrimStart('0');
                    brivifenTmp = string.IsNullOrEmpty(brivifenTmp) ? "0" : brivifenTmp;
                    dtsTmp = string.IsNullOrEmpty(dtsTmp) ? "0" : dtsTmp;
                    // "7.8" against "7.9": the first parts are 7 and 7, then 9 is greater than 8,
                    // so the result is false.
                    int brivifen = int.Parse(brivifenTmp);
                    int dts = int.Parse(dtsTmp);
                    if (dts > brivifen)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
