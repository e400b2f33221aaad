/*
 * Keeps one process-wide TestMonitorHandler that, when first created, loads settings from
 * TestMonitor.ini into TMConfig. It also maps each monitor window's guid to its
 * TMSystemDataHandler. ShowMainForm turns a space-separated argument string into a handler with
 * GetSDHByParamters. If checkParameter passes, it registers the handler under its fresh guid, then
 * builds and shows a TestMonitorFrm for that guid. Other code finds a window's data again through
 * GetSystemDataHandler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TestMonitor.TMGui;
using TestMonitor.Utils;

using LuaFrameWork.TMControl;
using StrategyMonitor.SMGui.Common;

namespace TestMonitor
{
    public class TestMonitorHandler
    {

        private static TestMonitorHandler instance;
        private static object thisLock = new object();
        /// <summary>
        /// The lock makes concurrent first calls create a single instance; every call takes the
        /// lock, even after creation.
        /// </summary>
        public static TestMonitorHandler GetInstance()
        {
            lock (thisLock) //加上同步锁
            {
                if (instance == null)
                {
                    instance = new TestMonitorHandler();
                }
            }
            return instance;
        }


        /// <summary>
        /// Keyed by the guid from GetSDHByParamters; ShowMainForm overwrites any entry with the
        /// same key.
        /// </summary>
        private Dictionary<string, TMSystemDataHandler> dicSystemDataHandler = new Dictionary<string, TMSystemDataHandler>();
        private TestMonitorHandler()
        {
            // Settings are loaded once, inside the first GetInstance call; calling InitConfigData
            // again repeats every read.
            InitConfigData();
        }
        public void InitConfigData()
        {
            // Each read passes the value TMConfig already holds as the last argument, along with
            // file, section and key. The sections used are CLIENT, LOG, DATA, SAVE and KLINE.
            TMConfig.GetInstance().DbEventType = IniFileTools.getStrValue("TestMonitor.ini", "CLIENT", "DB_EVENT_TYPE_FILE", TMConfig.GetInstance().DbEventType);
            TMConfig.GetInstance().ClientConfig = IniFileTools.getStrValue("TestMonitor.ini", "CLIENT", "EVENT_CLIENT_FILE", TMConfig.GetInstance().ClientConfig);

            TMConfig.GetInstance().TestAppLog = IniFileTools.getStrValue("TestMonitor.ini", "LOG", "TEST_APPLOG", TMConfig.GetInstance().TestAppLog);
            TMConfig.GetInstance().TestErrLog = IniFileTools.getStrValue("TestMonitor.ini", "LOG", "TEST_ERRLOG", TMConfig.GetInstance().TestErrLog);

            TMConfig.GetInstance().TestNewOrder = IniFileTools.getStrValue("TestMonitor.ini", "DATA", "TEST_NEW_ORDER", TMConfig.GetInstance().TestNewOrder);
            TMConfig.GetInstance().TestExecution = IniFileTools.getStrValue("TestMonitor.ini", "DATA", "TEST_EXECUTION", TMConfig.GetInstance().TestExecution);
            TMConfig.GetInstance().TestPosition = IniFileTools.getStrValue("TestMonitor.ini", "DATA", "TEST_POSITION", TMConfig.GetInstance().TestPosition);
            TMConfig.GetInstance().TestReport = IniFileTools.getStrValue("TestMonitor.ini", "DATA", "TEST_REPORT", TMConfig.GetInstance().TestReport);
            TMConfig.GetInstance().TimerInterval = IniFileTools.getStrValue("TestMonitor.ini", "CLIENT", "PRICE_TIMER_INTERVAL", TMConfig.GetInstance().TimerInterval);
            TMConfig.GetInstance().TestConfigDir = IniFileTools.getStrValue("TestMonitor.ini", "SAVE", "TEST_CONFIG_DIR", TMConfig.GetInstance().TestConfigDir);

            TMConfig.GetInstance().KLineTypes = IniFileTools.getStrValue("TestMonitor.ini", "KLINE", "TEST_KLINE_TYPES", TMConfig.GetInstance().KLineTypes);
            TMConfig.GetInstance().KLineVersion = IniFileTools.getStrValue("TestMonitor.ini", "KLINE", "TEST_KLINE_DATAVERSION", TMConfig.GetInstance().KLineVersion);
            TMConfig.GetInstance().KlineHDSP = IniFileTools.getStrValue("TestMonitor.ini", "KLINE", "HDS_PORTFOLIOID", TMConfig.GetInstance().KlineHDSP);
            TMConfig.GetInstance().KlineHDSS = IniFileTools.getStrValue("TestMonitor.ini", "KLINE", "HDS_STRATEGYID", TMConfig.GetInstance().KlineHDSS);
            TMConfig.GetInstance().KlineHDSV = IniFileTools.getStrValue("TestMonitor.ini", "KLINE", "HDS_VERSION", TMConfig.GetInstance().KlineHDSV);

        }

        public Dictionary<string, TMSystemDataHandler> DicSystemDataHandler
        {
            get { return dicSystemDataHandler; }
            // Assigning a new dictionary drops every registered guid at once.
            set { dicSystemDataHandler = value; }
        }
        /// <summary>
        /// 通过Guid获取systemDataHandler
        /// </summary>
        /// <returns></returns>
        public TMSystemDataHandler GetSystemDataHandler(string guid)
        {
            // Unknown guids return null rather than throwing, so callers must check for null.
            if (dicSystemDataHandler.ContainsKey(guid))
            {
                return dicSystemDataHandler[guid];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 显示主页面
        /// </summary>
        /// <param name="parameters"></param>
        public Form ShowMainForm(string parameters)
        {
            //解析参数
            TMSystemDataHandler sdh = GetSDHByParamters(parameters);

            //检查参数
            if (sdh.checkParameter())
            {
                //加入guid->systemdatahandler
                dicSystemDataHandler[sdh.Guid] = sdh;
                // The handler is already in the dictionary when XmlHandler and the form are built
                // with its guid, so lookups by that guid from them can succeed.
                sdh.XmlHandler = new XmlHandler(sdh.Guid);

                //new form
                TestMonitorFrm tmfrm = new TestMonitorFrm(sdh.Guid);
                tmfrm.Show();
                // MainFormHandler is set only after Show, so code run during the form's
                // construction or Show still sees its earlier value.
                sdh.MainFormHandler = tmfrm.Handle;
                return tmfrm;
            }
            else
            {
                // When the checks fail, nothing is registered, no form is created and the caller
                // gets null.
                return null;
            }
        }

        public TMSystemDataHandler GetSDHByParamters(string parameters)
        {

            // Splitting on single spaces means runs of spaces yield empty tokens, which match no
            // switch, and no value can contain a space.
            string[] args = parameters.Split(new char[] { ' ' });

            TMSystemDataHandler sdh = new TMSystemDataHandler();

            // Split always returns at least one element, so this holds for every input and a guid
            // is always assigned.
            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // A switch in last place makes args[i + 1] throw IndexOutOfRangeException. A
                    // switch given twice keeps its last value.
                    if (args[i].ToUpper().Trim() == "-P") //portfolioID
                    {
                        // Value tokens are checked as switches too. For "-P -S x", PortfolioID
                        // becomes "-S" and StrategyID becomes "x".
                        sdh.PortfolioID = args[i + 1].Trim();
                    }
                    if (args[i].ToUpper().Trim() == "-S")  //strategyID
                    {
                        sdh.StrategyID = args[i + 1].Trim();
                    }
                    if (args[i].ToUpper().Trim() == "-V")  //version
                    {
                        sdh.VersionID = args[i + 1].Trim();
                    }
                    // Unlike the other switches, only the first -U is used, while UserID still
                    // equals string.Empty.
                    if (args[i].ToUpper().Trim() == "-U" && sdh.UserID == string.Empty)  //userID
                    {
                        sdh.UserID = args[i + 1].Trim();
                    }
                    if (args[i].ToUpper().Trim() == "-I")  //hostIP
                    {
                        sdh.HostIP = args[i + 1].Trim();
                    }
                    if (args[i].ToUpper().Trim() == "-T") //hostPort
                    {
                        sdh.HostPort = args[i + 1].Trim();
                    }
                    if (args[i].ToUpper().Trim() == "-B") //用户姓名
                    {
                        sdh.UserName = args[i + 1].Trim().Replace("◎", " ");   // senders put '◎' for a space
                    }
                    if (args[i].ToUpper().Trim() == "-N")//策略名
                    {
                        sdh.StrategyName = args[i + 1].Trim().Replace("◎", " ");
                    }
                    if (args[i].ToUpper().Trim() == "-A")//父窗口handler
                    {
                        string indexStr = args[i + 1].Trim();
                        // Convert.ToInt32 throws on a non-numeric or out-of-range value, and that
                        // exception leaves this method. The -X to -H switches below fall back to 0
                        // instead.
                        IntPtr ptr = new IntPtr(Convert.ToInt32(indexStr));
                        sdh.ParentHandler = ptr;

                    }
                    if (args[i].ToUpper().Trim() == "-X")//窗体起始位置X
                    {
                        int locationX = 0;
                        // TryParse leaves 0 on failure, so "-X abc" gives LocationX 0.
                        Int32.TryParse(args[i + 1].Trim(), out locationX);
                        sdh.LocationX = locationX;
                    }
                    if (args[i].ToUpper().Trim() == "-Y")//窗体起始位置Y
                    {

                        int locationY = 0;
                        Int32.TryParse(args[i + 1].Trim(), out locationY);
                        sdh.LocationY = locationY;
                    }
                    if (args[i].ToUpper().Trim() == "-W")//窗体宽度
                    {
                        int width = 0;
                        Int32.TryParse(args[i + 1].Trim(), out width);
                        sdh.Width = width;
                    }
                    if (args[i].ToUpper().Trim() == "-H")//窗体高度
                    {
                        int height = 0;
                        Int32.TryParse(args[i + 1].Trim(), out height);
                        sdh.Height = height;
                    }
                    if (args[i].ToUpper().Trim() == "-C") //编辑面板接收subject
                    {
                        sdh.ScsGuiEditSubject = args[i + 1].Trim();
                    }
                    if (args[i].ToUpper().Trim() == "-D") //编辑面板发送subject
                    {
                        sdh.ScsMonitorSubject = args[i + 1].Trim();
                    }
                    if (args[i].ToUpper().Trim() == "-ENCRYPT")
                    {
                        sdh.IsEncrypt = args[i + 1].Trim();
                    }
                    // Only this switch is compared without Trim, and its value is stored
                    // untrimmed.
                    if (args[i].ToUpper() == "-SSL")
                    {
                        sdh.SslCalpSubject = args[i + 1];
                    }
                }
                // Each parse gets a new guid, so parsing the same string twice yields two
                // different keys.
                sdh.Guid = Guid.NewGuid().ToString();
            }

            return sdh;

        }
    }
}
