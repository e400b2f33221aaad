/*
 * Starts the monitor window from command-line switches. Main copies each recognised switch's
 * value, which is the next argument, into the SystemConfig singleton, then checkParameter decides
 * whether the required values are present. On success initConfigData fills the TMConfig singleton
 * from TestMonitor.ini and the main form is run; on failure a message box is shown and the process
 * ends. With no arguments at all nothing is parsed and Main returns without opening any window.
 */
using System;
using System.Windows.Forms;
using LuaFrameWork.TMControl;
using TestMonitor.TMGui;

using TestMonitor.Utils;
namespace TestMonitor
{
    class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs, the
        /// clipboard and COM-based controls.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
          
            Application.EnableVisualStyles();
            // Both rendering settings must be applied before the first window is created;
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 0)
            {
                // The index moves by one each pass, so every value is also compared with the
                // switch names on the following pass. Switches are matched case-insensitively
                // through ToUpper, so -p and -P are the same.
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i].ToUpper() == "-P")
                    {
                        SystemConfig.GetInstance().PortfolioID = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-S")
                    {
                        SystemConfig.GetInstance().StrategyID = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-V")
                    {
                        SystemConfig.GetInstance().VersionID = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-U")
                    {
                        SystemConfig.GetInstance().UserID = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-I")
                    {
                        SystemConfig.GetInstance().HostIp = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-T")
                    {
                        SystemConfig.GetInstance().HostPort = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-B")
                    {
                        SystemConfig.GetInstance().UserName = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-X")
                    {
                        int x = 0;
                        // When the text is not a number, TryParse sets x to 0, so "-X abc" places
                        // the window at x = 0 rather than leaving an earlier value.
                        Int32.TryParse(args[i + 1], out x);

                        SystemConfig.GetInstance().LocationX = x;
                    }
                    if (args[i].ToUpper() == "-Y")
                    {
                        int y = 0;
                        Int32.TryParse(args[i + 1], out y);

                        SystemConfig.GetInstance().LocationY = y;
                    }
                    if (args[i].ToUpper() == "-W")
                    {
                        int width = 0;
                        Int32.TryParse(args[i + 1], out width);

                        SystemConfig.GetInstance().Width = width;
                    }
                    if (args[i].ToUpper() == "-H")
                    {
                        int height = 0;
                        Int32.TryParse(args[i + 1], out height);

                        SystemConfig.GetInstance().Height = height;
                    }
                    if (args[i].ToUpper() == "-C")
                    {
                        SystemConfig.GetInstance().ScsGuiEditSubject = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-D")
                    {
                        SystemConfig.GetInstance().ScsMonitorSubject = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-STATUS")
                    {
                        SystemConfig.GetInstance().SsLogStatus = args[i + 1];
                    }
                    if (args[i].ToUpper() == "-ENCRYPT")
                    {
                        SystemConfig.GetInstance().IsEncrypt = args[i + 1];
                    }
                }
                // A failed check stops before initConfigData, so the ini file is read only when
                // every required switch has a value.
                if (!checkParameter())
                {
                    MessageBox.Show("TestMonitor 不能正常启动！", "回测监视");
                    return;

                }
                else
                {
                    //Initialize the system configure data
                    initConfigData();
                    // Run blocks until the form closes; the ini values are already in TMConfig
                    // when the form is constructed.
                    Application.Run(new TestMonitorFrm());
                }

            }

        }

        #region Check the parameter before start the app.
        /// <summary>
        /// Eight values are required: -P, -S, -V, -U, -I, -T, -C and -D must each give a value that
        /// is not null and not only white space, while -B, -X, -Y, -W, -H, -STATUS and -ENCRYPT are
        /// optional. The else-if chain stops at the first missing value, which gives the same
        /// result as testing them all, since any single failure makes the result false.
        /// </summary>
        private static bool checkParameter()
        {
            bool parametersValid = true;

            // Example: "-P" followed by two spaces sets PortfolioID to two spaces; Trim leaves
            // length 0, so the check fails.
            if (SystemConfig.GetInstance().PortfolioID == null || SystemConfig.GetInstance().PortfolioID.Trim().Length < 1)
            {
                parametersValid = false;
            }
            else if (SystemConfig.GetInstance().StrategyID == null || SystemConfig.GetInstance().StrategyID.Trim().Length < 1)
            {
                parametersValid = false;
            }
            else if (SystemConfig.GetInstance().VersionID == null || SystemConfig.GetInstance().VersionID.Trim().Length < 1)
            {
                parametersValid = false;
            }
            else if (SystemConfig.GetInstance().UserID == null || SystemConfig.GetInstance().UserID.Trim().Length < 1)
            {
                parametersValid = false;
            }
            else if (SystemConfig.GetInstance().HostIp == null || SystemConfig.GetInstance().HostIp.Trim().Length < 1)
            {
                parametersValid = false;
            }
            else if (SystemConfig.GetInstance().HostPort == null || SystemConfig.GetInstance().HostPort.Trim().Length < 1)
            {
                parametersValid = false;
            }
            else if (SystemConfig.GetInstance().ScsGuiEditSubject == null || SystemConfig.GetInstance().ScsGuiEditSubject.Trim().Length < 1)
            {
                parametersValid = false;
            }
            else if (SystemConfig.GetInstance().ScsMonitorSubject == null || SystemConfig.GetInstance().ScsMonitorSubject.Trim().Length < 1)
            {
                parametersValid = false;
            }

            return parametersValid;
        }

        #endregion


        #region Initialize configuration data.
        /// <summary>
        /// Each setting is read from TestMonitor.ini by section and key, with the property's
        /// current value passed as the last argument; the sections used are CLIENT, LOG, DATA and
        /// SAVE.
        /// </summary>
        private static void initConfigData()
        {
            TMConfig.GetInstance().DbEventType = IniFileTools.getStrValue("TestMonitor.ini", "CLIENT", "DB_EVENT_TYPE_FILE", TMConfig.GetInstance().DbEventType);
            TMConfig.GetInstance().ClientConfig = IniFileTools.getStrValue("TestMonitor.ini", "CLIENT", "EVENT_CLIENT_FILE", TMConfig.GetInstance().ClientConfig);
            #region Log文件。
            TMConfig.GetInstance().TestAppLog = IniFileTools.getStrValue("TestMonitor.ini", "LOG", "TEST_APPLOG", TMConfig.GetInstance().TestAppLog);
            TMConfig.GetInstance().TestErrLog = IniFileTools.getStrValue("TestMonitor.ini", "LOG", "TEST_ERRLOG", TMConfig.GetInstance().TestErrLog);
            #endregion
            #region Data文件。
            TMConfig.GetInstance().TestNewOrder = IniFileTools.getStrValue("TestMonitor.ini", "DATA", "TEST_NEW_ORDER", TMConfig.GetInstance().TestNewOrder);
            TMConfig.GetInstance().TestExecution = IniFileTools.getStrValue("TestMonitor.ini", "DATA", "TEST_EXECUTION", TMConfig.GetInstance().TestExecution);
            TMConfig.GetInstance().TestPosition = IniFileTools.getStrValue("TestMonitor.ini", "DATA", "TEST_POSITION", TMConfig.GetInstance().TestPosition);
            TMConfig.GetInstance().TestReport = IniFileTools.getStrValue("TestMonitor.ini", "DATA", "TEST_REPORT", TMConfig.GetInstance().TestReport);
            #endregion

            // The timer interval is read and stored as a string, like every other setting in this
            // method.
            TMConfig.GetInstance().TimerInterval = IniFileTools.getStrValue("TestMonitor.ini", "CLIENT", "PRICE_TIMER_INTERVAL", TMConfig.GetInstance().TimerInterval);


            TMConfig.GetInstance().TestConfigDir = IniFileTools.getStrValue("TestMonitor.ini", "SAVE", "TEST_CONFIG_DIR", TMConfig.GetInstance().TestConfigDir);
            
        }
        #endregion
    }
}
