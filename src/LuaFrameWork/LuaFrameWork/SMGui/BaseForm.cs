/*
 * Runs a single hidden host form that opens and tracks strategy monitor windows (MainForm). It
 * parses space-separated launch arguments, or a StrategyRunParam, into SystemDataHanlder objects.
 * These are kept in a static dictionary keyed by a new GUID string. The static lookup helpers take
 * keys of the form "guid◎suffix" and use the part before the first '◎' to find the handler. Two
 * background threads start in the constructor. One advances a shared server clock string each
 * second. The other polls strategy status under a lock, plays audio alerts and sends pending event
 * requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.Server;
using log4net;
using LuaFrameWork.SystemFile;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using ScintillaNet;
using SMTcpServer.Server;
using LuaInterface;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.LocalLuaVM;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Drawing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Utils;

namespace LuaFrameWork.SMGui
{
	public class BaseForm : BaseParentForm
	{
		#region 定义变量
		private static bool preview_Flag = false;
		private static bool optimizeFlag = false;

		[DllImport("user32.dll")]
		public static extern int ShowWindow(int hwnd, int nCmdShow);

		private const int SW_HIDE = 0;
		private const int SW_SHOWNORMAL = 1;
		private const int SW_NORMAL = 1;
		private const int SW_SHOWMINIMIZED = 2;
		private const int SW_SHOWMAXIMIZED = 3;
		private const int SW_MAXIMIZE = 3;
		private const int SW_SHOWNOACTIVATE = 4;
		private const int SW_SHOW = 5;
		private const int SW_MINIMIZE = 6;
		private const int SW_SHOWMINNOACTIVE = 7;
		private const int SW_SHOWNA = 8;
		private const int SW_RESTORE = 9;
		private const int SW_SHOWDEFAULT = 10;
		private const int SW_FORCEMINIMIZE = 11;
		private const int SW_MAX = 11;

        /// <summary>
        /// Maps each watched portfolio/strategy/version triple to the beep state of every view
        /// watching it. CheckSSStatus only polls the triples that are keys here.
        /// </summary>
        private Dictionary<CallBackClass.PSV, List<BeepBean>> wsPSVList = new Dictionary<CallBackClass.PSV, List<BeepBean>>();
        public  Dictionary<CallBackClass.PSV, List<BeepBean>> WsPSVList
        {
            get { return wsPSVList; }
            set { wsPSVList = value; }
        }


        /// <summary>
        /// Per-view alert state. isBeep starts true and is set false once the status-1 tune has
        /// played, so the tune sounds once each time status 1 is entered.
        /// </summary>
        public class BeepBean
        {
            public int No = 0;
            public bool isBeep = true;
        }

        private SSConnectionPool ssConnectionPool = null;
        private Thread checkSSStatusThread = null;
        private Thread serverTimeThread = null;
        /// <summary>
        /// GetOpenNoIndex hands out 0, 1, 2, … in turn.
        /// </summary>
        private volatile int  OpenNoIndex = 0;
        private AsynTcpServer tcpServer;
        private TcpMessageHandler tcpMessageHandler;
        public IntPtr ParentHandler;
        public int GetOpenNoIndex()
        {
            // Post-increment: the current value is returned and the field moves on, so the first
            // call returns 0.
            int No = OpenNoIndex++;
            return No;
        }
        public Scintilla Scintilla = new Scintilla("PagedTextBox.xml");
        #endregion
        #region 构造
        /// <summary>
        /// The logger is named after the declaring type, which is found through reflection.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created lazily by GetInstance while ThisLock is held, so only one BaseForm is ever
        /// built.
        /// </summary>
        private static BaseForm instance = null;

        public static object ThisLock = new object();
        /// <summary>
        /// Starts unsignalled.
        /// </summary>
        public static ManualResetEvent SCSLock = new ManualResetEvent(false);

        

      

        /// <summary>
        /// Private so that GetInstance is the only way in. Both threads are background threads, so
        /// they do not keep the process alive after the UI exits.
        /// </summary>
        private BaseForm()
        {
            InitializeComponent();
            serverTimeThread = new Thread(dealWithServerTime) { IsBackground = true };
            serverTimeThread.Start();
            checkSSStatusThread = new Thread(CheckSSStatus) { IsBackground = true };
            checkSSStatusThread.Start();
        }

        /// <summary>
        /// Aborts only threads that are still running. Dispose also aborts them, without the
        /// IsAlive check.
        /// </summary>
        public void CloseThread()
        {
            if (serverTimeThread != null && serverTimeThread.IsAlive)
            {
                serverTimeThread.Abort();
            }
            if (checkSSStatusThread != null && checkSSStatusThread.IsAlive)
            {
                checkSSStatusThread.Abort();
            }
        }

        public static bool Preview_Flag
        {
            get { return preview_Flag; }
            set { preview_Flag = value; }
        }

        public static bool OptimizeFlag
        {
            get { return optimizeFlag; }
            set { optimizeFlag = value; }
        }
        #endregion

        /// <summary>
        /// The null check and the construction both happen inside the lock, so concurrent first
        /// callers cannot create two instances.
        /// </summary>
        public static BaseForm GetInstance()
        {
            lock (ThisLock)
            {
                if (instance == null)
                {
                    instance = new BaseForm();
                }
                return instance;
            }
        }




        /// <summary>
        /// Advances the shared server time by one second per loop. Between server updates, the
        /// clock keeps moving from the last value it received.
        /// </summary>
        private void dealWithServerTime()
        {
            while (true)
            {
                Thread.Sleep(1000);
                // A ServerDateTime equal to DateTime.MinValue as a string means no server time has
                // arrived yet, so the clock is not advanced.
                if (CallBackClass.ServerDateTime != DateTime.MinValue.ToString())
                {
                    try
                    {
                        // Example: a stored "10:00:00" becomes "10:00:01" after one pass. If
                        // parsing fails, the value is reset to local time.
                        DateTime dateTime=CallBackClass.GetServerDateTime();
                        DateTime nextTime = dateTime.AddSeconds(1);
                        CallBackClass.ServerDateTime=nextTime.ToString();
                    }
                    catch (Exception ex)
                    {
                        CallBackClass.ServerDateTime = DateTime.Now.ToString();
                    }
                   
                }
            }
        }

        /// <summary>
        /// Holds every open monitor's data, keyed by the Guid set in GetSDHByParamters.
        /// ShowMainForm writes to it under a lock on the dictionary itself.
        /// </summary>
        private static Dictionary<String, SystemDataHanlder> dicSystemDataHanlder = new Dictionary<string, SystemDataHanlder>();

        public static Dictionary<String, SystemDataHanlder> DicSystemDataHanlder
        {
            get { return BaseForm.dicSystemDataHanlder; }
            set { BaseForm.dicSystemDataHanlder = value; }
        }
        #region Tcp
        public AsynTcpServer TcpServer
        {
            set { tcpServer = value; }
            get { return tcpServer; }
        }

        public TcpMessageHandler TcpMessageHandler
        {
            set { tcpMessageHandler = value; }
            get { return tcpMessageHandler; }
        }

        #endregion


        /// <summary>
        /// Scans space-separated tokens. Each recognised flag takes the token after it as its
        /// value, and flags match regardless of case. A flag that appears twice keeps its last
        /// value, except -U, which keeps its first. Example: "-P 100 -S 7 -N my◎plan" gives
        /// PortfolioID "100", StrategyID "7" and StrategyName "my plan". A fresh Guid is assigned
        /// after the scan.
        /// </summary>
        public static SystemDataHanlder GetSDHByParamters(string parameters)
        {
            string sysDataStr = parameters;
            string[] sysDataStrArray = sysDataStr.Split(' ');
            // The handler is built with the investor-form setting from the config file. The
            // StrategyRunParam overload passes false instead.
            bool isNeedInvestorForm = ConfigFileHandler.GetInstance().isNeedInvestorForm();
            SystemDataHanlder systemDataHanlder = new SystemDataHanlder(isNeedInvestorForm);
            if (sysDataStrArray.Length > 0)
            {
                for (int i = 0; i < sysDataStrArray.Length; i++)
                {
                    if (sysDataStrArray[i].ToUpper().Trim() == "-P")
                    {
                        systemDataHanlder.PortfolioID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-S")
                    {
                        systemDataHanlder.StrategyID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-V")
                    {
                        systemDataHanlder.VersionID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-U"
                        && systemDataHanlder.UserID == string.Empty
                        )
                    {
                        systemDataHanlder.UserID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-I")
                    {
                        systemDataHanlder.HostIp = sysDataStrArray[i + 1].Trim();

                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-T")
                    {
                        systemDataHanlder.HostPort = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-B")
                    {
                        // The senders put '◎' for each space in a name, as for -LoginRoute.
                        systemDataHanlder.UserName = sysDataStrArray[i + 1].Trim().Replace("◎", " ");
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-N")
                    {
                        systemDataHanlder.StrategyName = sysDataStrArray[i + 1].Trim().Replace("◎", " ");

                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-A")
                    {
                        string handlerStr = sysDataStrArray[i + 1].Trim();
                        // Convert.ToInt32 throws on text that is not a number. The numeric flags
                        // below use TryParse, so invalid text there leaves the value at 0.
                        IntPtr handler = new IntPtr(Convert.ToInt32(handlerStr));
                        systemDataHanlder.ParentHandle = handler;
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-X")
                    {
                        int locationX = 0;
                        int.TryParse(sysDataStrArray[i + 1].Trim(), out locationX);
                        systemDataHanlder.LocationX = locationX;

                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-Y")
                    {
                        int locationY = 0;
                        int.TryParse(sysDataStrArray[i + 1].Trim(), out locationY);
                        systemDataHanlder.LocationY = locationY;
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-W")
                    {
                        int width = 0;
                        int.TryParse(sysDataStrArray[i + 1].Trim(), out width);
                        systemDataHanlder.Width = width;
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-H")
                    {
                        int height = 0;
                        int.TryParse(sysDataStrArray[i + 1].Trim(), out height);
                        systemDataHanlder.Height = height;
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-C")
                    {
                        systemDataHanlder.ScsGuiEditSubject = sysDataStrArray[i + 1].Trim();

                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-D")
                    {
                        systemDataHanlder.ScsMonitorSubject = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-M")
                    {
                        systemDataHanlder.ModelName = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-UT")
                    {
                        systemDataHanlder.UserType = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-SSL")
                    {
                        systemDataHanlder.SslCalpSubject = sysDataStrArray[i + 1].Trim();
                    }

                    if (sysDataStrArray[i].ToUpper().Trim() == "-SSLPORT")
                    {
                        systemDataHanlder.SSLPort = sysDataStrArray[i + 1].Trim();
                    }

                    if (sysDataStrArray[i].ToUpper().Trim() == "-LOGINSEQ")
                    {
                        systemDataHanlder.LoginSequence = sysDataStrArray[i + 1].Trim();
                    }

                    if (sysDataStrArray[i].ToUpper().Trim() == "-LOGINROUTE")
                    {
                        systemDataHanlder.RouteInfo = sysDataStrArray[i + 1].Trim().Replace("◎", " ");
                    }

                    if (sysDataStrArray[i].ToUpper().Trim() == "-LOGINSSP")
                    {
                        // The three -LOGINSS* flags write static CallBackClass fields rather than
                        // the returned handler, so they affect global state.
                        CallBackClass.Loginss_PortfolioID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-LOGINSSS")
                    {
                        CallBackClass.Loginss_StrategyID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-LOGINSSV")
                    {
                        CallBackClass.Loginss_VersionID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-NEWSSM")
                    {
                        systemDataHanlder.IsNewsSm = sysDataStrArray[i + 1].Trim();
                    }
                    // Matched as "CLIENTMODE" with no leading dash. The number is cast straight to
                    // the ClientMode enum.
                    if (sysDataStrArray[i].ToUpper().Trim() == "CLIENTMODE")
                    {
                        int clientMode = 0;
                        int.TryParse(sysDataStrArray[i + 1].Trim(), out clientMode);
                        systemDataHanlder.ClientMode = (ClientMode)clientMode;
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-STRATEGYGUID")
                    {
                        systemDataHanlder.StrategyGUID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-STRATEGYVERSION")
                    {
                        systemDataHanlder.StrategyUserVersion = sysDataStrArray[i + 1].Trim();
                    }

                    if (sysDataStrArray[i].ToUpper().Trim().ToUpper() == "-ISDZHSM")
                    {
                        systemDataHanlder.IsDzhSm = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim().ToUpper() == "-RECEIVEPARAMS")
                    {
                        systemDataHanlder.ParamDatas = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim().ToUpper() == "-STRATEGYVISIBLE")
                    {
                        systemDataHanlder.StrategyVisible = sysDataStrArray[i + 1].Trim();
                    }


                }
                // Becomes the key under which ShowMainForm registers this handler in
                // dicSystemDataHanlder.
                systemDataHanlder.Guid = Guid.NewGuid().ToString();
            }
            return systemDataHanlder;
        }

        /// <summary>
        /// Reads only the identity flags (-P, -S, -V, -NEWSSM, -ISDZHSM) using the same token
        /// rules. ShowMainForm uses it to look for an existing window without creating a full
        /// handler or a new Guid.
        /// </summary>
        public static Utils.CommonSystemDataHandler GetCSDHByParamters(string parameters)
        {
            string sysDataStr = parameters;
            string[] sysDataStrArray = sysDataStr.Split(' ');

            Utils.CommonSystemDataHandler systemDataHanlder = new Utils.CommonSystemDataHandler();
            if (sysDataStrArray.Length > 0)
            {
                for (int i = 0; i < sysDataStrArray.Length; i++)
                {
                    if (sysDataStrArray[i].ToUpper().Trim() == "-P")
                    {
                        systemDataHanlder.PortfolioID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-S")
                    {
                        systemDataHanlder.StrategyID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-V")
                    {
                        systemDataHanlder.VersionID = sysDataStrArray[i + 1].Trim();
                    }
                    if (sysDataStrArray[i].ToUpper().Trim() == "-NEWSSM")
                    {
                        systemDataHanlder.IsNewsSm = sysDataStrArray[i + 1].Trim();
                    }

                    if (sysDataStrArray[i].ToUpper().Trim().ToUpper() == "-ISDZHSM")
                    {
                        systemDataHanlder.IsDzhSm = sysDataStrArray[i + 1].Trim();
                    }

                }

            }
            return systemDataHanlder;
        }

        /// <summary>
        /// Example: "abc◎x" is looked up as "abc". A string with no '◎' is used whole. Returns null
        /// when no handler is registered under that key.
        /// </summary>
        public static SystemDataHanlder GetSystemDataHandler(string parameters)
        {
            if (parameters.IndexOf('◎') != -1)
            {
                parameters = parameters.Split('◎')[0];
            }
            if (dicSystemDataHanlder.ContainsKey(parameters))
            {
                return dicSystemDataHanlder[parameters];
            }

            return null;
        }

        public static XmlHandler GetXmlHandler(string parameters)
        {
            if (parameters.IndexOf("◎") != -1)
            {
                parameters = parameters.Split('◎')[0];
            }
            if (dicSystemDataHanlder.ContainsKey(parameters))
            {
                return dicSystemDataHanlder[parameters].XmlHandler;

            }

            return null;
        }
        /// <summary>
        /// Needs at least one '◎'. The key is rebuilt from the first two segments, so "g◎a◎b"
        /// becomes "g◎a" and is looked up in the XmlHandler of handler "g". Returns null on any
        /// miss.
        /// </summary>
        public static SingleXmlPart GetSingleXmlPart(string parameters)
        {
            if (parameters.IndexOf("◎") != -1)
            {
                string dicKey = parameters.Split('◎')[0];
                string xmlName = parameters.Split('◎')[1];
                parameters = dicKey + "◎" + xmlName;
                if (dicSystemDataHanlder.ContainsKey(dicKey) && dicSystemDataHanlder[dicKey].XmlHandler.DicSingleXmlPart.ContainsKey(parameters))
                {
                    return dicSystemDataHanlder[dicKey].XmlHandler.DicSingleXmlPart[parameters];
                }
            }

            return null;
        }
        /// <summary>
        /// The outer dictionary is found with the prefix before '◎', but the inner
        /// DicDialogWorkSpace is looked up with the whole string.
        /// </summary>
        public static DialogWorkSpace GetDialogWorkSpace(string parameters)
        {
            if (parameters.IndexOf('◎') != -1)
            {
                string dicKey = parameters.Split('◎')[0];
                if (dicSystemDataHanlder.ContainsKey(dicKey) && dicSystemDataHanlder[dicKey].DicDialogWorkSpace.ContainsKey(parameters))
                {
                    return dicSystemDataHanlder[dicKey].DicDialogWorkSpace[parameters];
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the live dictionary of the handler named by the prefix, not a copy. Input
        /// without '◎' gives null.
        /// </summary>
        public static Dictionary<String, DialogWorkSpace> GetAllDialogWorkSpace(string parameters)
        {
            if (parameters.IndexOf('◎') != -1)
            {
                string dicKey = parameters.Split('◎')[0];
                if (dicSystemDataHanlder.ContainsKey(dicKey))
                {
                    return dicSystemDataHanlder[dicKey].DicDialogWorkSpace;
                }
            }

            return null;
        }


        /// <summary>
        /// Reuses an existing window when duplicates are disabled (CanOpenDuplicateSM "0") or when
        /// the request is a news monitor. A match needs equal portfolio, strategy and version IDs.
        /// When there is no match, the full arguments are parsed and registered, and a new MainForm
        /// is shown.
        /// </summary>
        public MainForm ShowMainForm(string parameters, EventHandler smForm_Shown)
        {
            CommonSystemDataHandler commonSystemDataHandler = GetCSDHByParamters(parameters);
            if ((CallBackClass.CanOpenDuplicateSM != null && CallBackClass.CanOpenDuplicateSM == "0") || commonSystemDataHandler.IsNewsSm == "1")
            {
                foreach (SystemDataHanlder systemDataHanlderTemp in dicSystemDataHanlder.Values)
                {
                    if (commonSystemDataHandler.PortfolioID == systemDataHanlderTemp.PortfolioID
                    && commonSystemDataHandler.StrategyID == systemDataHanlderTemp.StrategyID
                    && commonSystemDataHandler.VersionID == systemDataHanlderTemp.VersionID
                    )
                    {
                        if (systemDataHanlderTemp.IsNewsSm != null && systemDataHanlderTemp.IsNewsSm == "1")
                        {
                            systemDataHanlderTemp.MainFormInstance.Visible = true;
                        }
                        // A minimized window is restored through ShowWindow before Activate brings
                        // it to the front.
                        if (systemDataHanlderTemp.MainFormInstance.WindowState == FormWindowState.Minimized)//窗口最小化，激活显示
                        {
                            ShowWindow(systemDataHanlderTemp.MainFormInstance.Handle.ToInt32(), SW_RESTORE);
                        }
                        systemDataHanlderTemp.MainFormInstance.Activate();

                        return systemDataHanlderTemp.MainFormInstance;
                    }
                }
            }





            SystemDataHanlder systemDataHanlder = GetSDHByParamters(parameters);
            // Registration happens before MainForm is constructed, so code running during
            // construction can already find the handler by its Guid.
            lock (dicSystemDataHanlder)
            {
                dicSystemDataHanlder[systemDataHanlder.Guid] = systemDataHanlder;
            }
            MainForm mForm = new MainForm(systemDataHanlder, systemDataHanlder.Guid, smForm_Shown);


            // Show runs before the visibility checks, so a news monitor or a StrategyVisible "0"
            // window is created and then hidden.
            mForm.Show();
            if (systemDataHanlder.IsNewsSm != null && systemDataHanlder.IsNewsSm == "1")
            {
                mForm.Visible = false;
            }
            if (systemDataHanlder.StrategyVisible == "0")
            {
                mForm.Visible = false;
            }
           
            return mForm;
        }

        private void BaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

      
      

       
        /// <summary>
        /// Polls once a second while holding the lock on CallBackClass.SsStatusDic. Each watched
        /// triple in wsPSVList is compared with every status entry. Status 0 or 2 can trigger a
        /// control call and alert beeps. Status 1 plays a tune and sends each pending event request
        /// once. The beeps and sleeps below run while the lock is held.
        /// </summary>
        private void CheckSSStatus(Object state)
        {
            // One counter shared by every watched triple and every pass, so the ten-pass threshold
            // counts matching status-0/2 hits overall.
            int msgErrorCount = 0;
            while (true)
            {

                lock (CallBackClass.SsStatusDic)
                {
                    foreach (CallBackClass.PSV psvtemp in wsPSVList.Keys)
                    {
                        string portfolioID = psvtemp.portfolioID;
                        string strategyID = psvtemp.strategyID;
                        string versionID = psvtemp.versionID;
                        foreach (CallBackClass.PSV psvKey in CallBackClass.SsStatusDic.Keys)
                        {
                            SSInfo ssInfo = CallBackClass.SsStatusDic[psvKey];
                            int ssStatus = ssInfo.SsStatus;
                            if (ssStatus == 2 || ssStatus == 0)
                            {
                                if (psvKey.portfolioID == portfolioID && psvKey.strategyID == strategyID
                                    && psvKey.versionID == versionID && wsPSVList[psvtemp] != null &&
                                    wsPSVList[psvtemp].Count > 0)
                                {
                                    // Counts only while all three connections are up. On the pass
                                    // after the counter reaches 10 (the value of SW_SHOWDEFAULT),
                                    // ControlSSMethod is called with 0 for this strategy and the
                                    // count restarts.
                                    if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                                    {
                                        if (msgErrorCount >= SW_SHOWDEFAULT)
                                        {
                                            ControlSSInstance.GetInstance().ControlSSMethod(0, psvKey.portfolioID, psvKey.strategyID, psvKey.versionID, CallBackClass.OwnerID);
                                            msgErrorCount = 0;
                                        }
                                        else
                                        {
                                            msgErrorCount++;
                                        }

                                    }






                                    foreach (BeepBean beanTemp in wsPSVList[psvtemp])
                                    {
                                        IniFileTools ifTools = new IniFileTools("");
                                        string indexArea = string.Empty;
                                        // The AUDIO setting for this portfolio/strategy picks the
                                        // mode. "1" beeps once when leaving status 1, "2" stays
                                        // silent, and any other value beeps on every pass.
                                        ifTools.GetSingleValue("AUDIO", psvtemp.portfolioID, psvtemp.strategyID, out indexArea);
                                        if (indexArea == "1")
                                        {
                                            if (!beanTemp.isBeep)
                                            {
                                                Console.Beep(256, 600);
                                            }
                                        }
                                        else if (indexArea == "2")
                                        {

                                        }
                                        else
                                        {
                                            Console.Beep(256, 600);
                                        }
                                        // Re-arms the status-1 tune. Trace in mode "1": isBeep
                                        // true → status 1 plays the tune and sets false → status 2
                                        // beeps because isBeep is false, then sets true → the next
                                        // status-2 pass is silent.
                                        beanTemp.isBeep = true;
                                    }


                                }
                            }
                            else if (ssStatus == 1)
                            {
                                if (psvKey.portfolioID == portfolioID && psvKey.strategyID == strategyID
                                    && psvKey.versionID == versionID && wsPSVList[psvtemp] != null &&
                                    wsPSVList[psvtemp].Count > 0)
                                {
                                    foreach (BeepBean beanTemp in wsPSVList[psvtemp])
                                    {
                                        if (beanTemp.isBeep)
                                        {
                                            Console.Beep(2000, 80);
                                            Thread.Sleep(100);
                                            Console.Beep(1200, 150);
                                            Thread.Sleep(60);
                                            Console.Beep(2000, 80);
                                            beanTemp.isBeep = false;
                                        }
                                    }
                                }





                                // This block does not depend on the triple matching psvKey.
                                // IsSendRequest keeps each qualifying event from being sent more
                                // than once.
                                if (ssInfo.RequestEventInfoList != null && ssInfo.RequestEventInfoList.Count > 0)
                                {

                                    foreach (SSInfo.RequestEventInfo evnetTemp in ssInfo.RequestEventInfoList)
                                    {
                                        if (evnetTemp.IsDonetStock && !evnetTemp.IsSendRequest)
                                        {
                                            IntPtr ssSession = ssInfo.SsSession;
                                            // The event type is reloaded on the client session
                                            // before the request goes out on this strategy's own
                                            // session.
                                            MethodFormCppDll.reloadEventType(CallBackClass.ClientSession, psvKey.strategyID, evnetTemp.EventID, psvKey.versionID);
                                           
                                            MethodFormCppDll.sendRequest(evnetTemp.EventID, psvKey.strategyID, psvKey.versionID, evnetTemp.Condition, ssSession, evnetTemp.RequestID);
                                            evnetTemp.IsSendRequest = true;
                                            log.Debug("BaseForm requestID:"+evnetTemp.RequestID+"eventID:" +evnetTemp.EventID+" ssSession: " + ssSession);
                                        }
                                    }

                                }
                               }
                        }

                    }
                }
                Thread.Sleep(1000);
               
            }

           
        }


        /// <summary>
        /// Looks through the workspace's popup dialogs for a PopupOrderEntryDialog whose
        /// IsSameDialog accepts receiverObject. The keys are copied to a list first, so the
        /// dictionary itself is not being enumerated during the search.
        /// </summary>
        public static PopupOrderEntryDialog GetPopupOrderEntryDlg(string Guid,string receiverObject)
        {
            if (GetDialogWorkSpace(Guid)!=null)
            {
                List<IntPtr> handlerList = new List<IntPtr>();
                foreach (IntPtr handlerTemp in GetDialogWorkSpace(Guid).PopUpDialogs.Keys)
                {
                    handlerList.Add(handlerTemp);
                }
                foreach (IntPtr handlerTemp in handlerList)
                {
                    if (GetDialogWorkSpace(Guid).PopUpDialogs[handlerTemp] is PopupOrderEntryDialog)
                    {
                        PopupOrderEntryDialog popupOrderEntryDialogTemp = (PopupOrderEntryDialog)GetDialogWorkSpace(Guid).PopUpDialogs[handlerTemp];
                        if (popupOrderEntryDialogTemp.IsSameDialog(receiverObject))
                        {
                            return (PopupOrderEntryDialog)GetDialogWorkSpace(Guid).PopUpDialogs[handlerTemp];
                           
                        }
                    }
                }
            }
           
                // With no match, or no workspace (the Guid must contain '◎' to find one), a new
                // dialog is returned. It is not registered here.
                PopupOrderEntryDialog newPopupOrderEntryDialog = new PopupOrderEntryDialog(Guid, receiverObject);
                return newPopupOrderEntryDialog;
            

          
        }



        /// <summary>
        /// Same flow as the string overload, with different rules. Reuse is controlled by
        /// ClientMode with the matching duplicate setting, or by IsNewsSm. A match needs the same
        /// StrategyGUID and StrategyUserVersion. The window geometry and mode are copied from the
        /// parameter object.
        /// </summary>
        public MainForm ShowMainForm(StrategyRunParam parameters, EventHandler smForm_Shown)
        {
            if ((parameters.ClientMode == ClientMode.LocalHostSMNotConnectServer && !SMConfig.GetInstance().CanOpenDuplicateSM)
                 ||
                 (parameters.ClientMode == ClientMode.LocalStrategyStudio && CallBackClass.CanOpenDuplicateSM == "0")
                 ||
                 (parameters.IsNewsSm))
            {
                foreach (SystemDataHanlder systemDataHanlderTemp in dicSystemDataHanlder.Values)
                {
                    if (parameters.StrategyGUID == systemDataHanlderTemp.StrategyGUID
                     && parameters.StrategyUserVersion == systemDataHanlderTemp.StrategyUserVersion)
                    {
                        log.InfoFormat("find sm window,parameters.StrategyGUID:{0}",parameters.StrategyGUID);
                        if (systemDataHanlderTemp.IsNewsSm != null && systemDataHanlderTemp.IsNewsSm == "1")
                        {
                            systemDataHanlderTemp.MainFormInstance.Visible = true;
                        }
                        if (systemDataHanlderTemp.MainFormInstance.WindowState == FormWindowState.Minimized)//窗口最小化，激活显示
                        {
                            ShowWindow(systemDataHanlderTemp.MainFormInstance.Handle.ToInt32(), SW_RESTORE);
                        }
                        systemDataHanlderTemp.MainFormInstance.Activate();

                        return systemDataHanlderTemp.MainFormInstance;
                    }
                }
            }
            




            // The handler gets its identity from the parameter object. The fields below then add
            // window placement and the encryption flags that the handler builder does not set.
            SystemDataHanlder systemDataHanlder = GetSDHByParamters(parameters);
            systemDataHanlder.LocationX = parameters.X;
            systemDataHanlder.LocationY = parameters.Y;
            systemDataHanlder.Width = parameters.Width;
            systemDataHanlder.Height = parameters.Height;
            systemDataHanlder.ParentHandle = parameters.ParamFormHandle;
            systemDataHanlder.ClientMode = parameters.ClientMode;
            systemDataHanlder.LuaFileIsEncrypted = parameters.LuaFileIsEncrypted;
            systemDataHanlder.IsEncode = parameters.IsEncode;
            systemDataHanlder.IsDzhSm = parameters.IsDzhSm;
            // The layout is prepared before MainForm is constructed.
            LayoutConfig.GetInstance().InitialPureLuaSMLayout();
            lock (dicSystemDataHanlder)
            {
                dicSystemDataHanlder[systemDataHanlder.Guid] = systemDataHanlder;
            }
            MainForm mForm = new MainForm(systemDataHanlder, smForm_Shown);
            mForm.Show();
            if (systemDataHanlder.IsNewsSm != null && systemDataHanlder.IsNewsSm == "1")
            {
                mForm.Visible = false;
            }
            if (systemDataHanlder.StrategyVisible == "0")
            {
                mForm.Visible = false;
            }
       
            return mForm;
        }

        /// <summary>
        /// Builds the handler directly from typed fields, with no token parsing. VersionID comes
        /// from SVNVersion. IsNewsSm is stored as "1" or "0" so the string comparisons in
        /// ShowMainForm work for both overloads.
        /// </summary>
        public static SystemDataHanlder GetSDHByParamters(StrategyRunParam parameters)
        {
            SystemDataHanlder systemDataHanlder = new SystemDataHanlder(false);
            systemDataHanlder.StrategyGUID = parameters.StrategyGUID;
            systemDataHanlder.StrategyName = parameters.StrategyName;
            systemDataHanlder.StrategyUserVersion = parameters.StrategyUserVersion;
            systemDataHanlder.XmlFileName = parameters.XmlFileName;
            systemDataHanlder.LuaFileName = parameters.LuaFileName;
            systemDataHanlder.StrategyRunMode = parameters.StrategyRunMode;
            systemDataHanlder.PortfolioID = parameters.PortfolioID;
            systemDataHanlder.StrategyID = parameters.StrategyID;
            systemDataHanlder.VersionID = parameters.SVNVersion;
            systemDataHanlder.UserID = parameters.UserID;
            systemDataHanlder.Guid = Guid.NewGuid().ToString();
       
            systemDataHanlder.ClientMode = parameters.ClientMode;
            systemDataHanlder.IsDzhSm = parameters.IsDzhSm;
            systemDataHanlder.StrategyVisible = parameters.StrategyVisible;
            systemDataHanlder.IsNewsSm = parameters.IsNewsSm ? "1" : "0";

            return systemDataHanlder;
        }


        #region 安全释放
        /// <summary>
        /// Lua instances mapped to DateTime values. Only the getters are exposed; the dictionaries
        /// themselves are mutable.
        /// </summary>
        public static Dictionary<Lua, DateTime> ToDisposedXMLLuaDic
        {
            get { return m_ToDisposedXMLLuaDic; }
        }
        public static Dictionary<Lua, DateTime> ToDisposedVMLuaDic
        {
            get { return m_ToDisposedVMLuaDic; }
        }
        protected static Dictionary<Lua, DateTime> m_ToDisposedXMLLuaDic = new Dictionary<Lua, DateTime>();
        protected static Dictionary<Lua, DateTime> m_ToDisposedVMLuaDic = new Dictionary<Lua, DateTime>();
        #endregion

        #region 释放资源
        /// <summary>
        /// Each thread abort has its own try, so a failure on one does not stop the other. The
        /// finally block makes sure components and the base form are disposed even if the earlier
        /// steps throw.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (Scintilla!=null &&!Scintilla.IsDisposed)
                {
                    Scintilla.Dispose();
                }
                try
                {
                    if (this.checkSSStatusThread != null)
                    {
                        this.checkSSStatusThread.Abort();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                try
                {
                    if (this.serverTimeThread != null)
                    {
                        this.serverTimeThread.Abort();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                
            }
            catch (Exception ex)
            {
                log.Error(ex);

            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

        }

        /// <summary>
        /// Designer layout for a small tool window with no icon and no taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 86);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "BaseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BaseForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BaseForm_FormClosed);
            this.ResumeLayout(false);

        }
        #endregion

        private IContainer components = null;
       
       
        

      
    }
}
