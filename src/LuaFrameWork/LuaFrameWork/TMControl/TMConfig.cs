/*
 * Process-wide settings for the test monitor. Section and key names for TestMonitor.ini are
 * constants, default file paths and K-line settings are instance fields on a lazily created
 * singleton, and HDS identifiers are static fields. Nothing here reads the INI file, so defaults
 * stay until callers assign values through the setters. TestPosition and TestReport turn a ".\"
 * path into an absolute one on read; the other paths are returned as stored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LuaFrameWork.TMControl
{
    public class TMConfig
    {
        /// <summary>
        /// Created once, by GetInstance.
        /// </summary>
        private static TMConfig instance;
        private static Object thisLock = new Object();

        //---------------------------------------------变量
        public const string TESTMONITOR_FILE_NAME = "TestMonitor.ini";
        //[CLIENT]
        public const string CLIENT_SECTION = "CLIENT";

        /// <summary>
        /// Key names for the CLIENT section.
        /// </summary>
        public const string DB_EVENT_TYPE_FILE = "DB_EVENT_TYPE_FILE";
        public const string EVENT_CLIENT_FILE = "EVENT_CLIENT_FILE";
        public const string PRICE_TIMER_INTERVAL = "PRICE_TIMER_INTERVAL";

        //[LOG]
        public const string LOG_SECTION = "LOG";

        /// <summary>
        /// Key names for the LOG section.
        /// </summary>
        public const string TEST_APPLOG = "TEST_APPLOG";
        public const string TEST_ERRLOG = "TEST_ERRLOG";

        //[DATA]
        public const string DATA_SECTION = "DATA";

        /// <summary>
        /// Key names for the DATA section.
        /// </summary>
        public const string TEST_NEW_ORDER = "TEST_NEW_ORDER";
        public const string TEST_EXECUTION = "TEST_EXECUTION";
        public const string TEST_POSITION = "TEST_POSITION";
        public const string TEST_REPORT = "TEST_REPORT";

        //[SAVE]
        public const string SAVE_SECTION = "SAVE";

        public const string TEST_CONFIG_DIR = "TEST_CONFIG_DIR";

        //[KLINE]
        public const string KLINE_SECTION = "KLINE";

        public const string TEST_KLINE_TYPES = "TEST_KLINE_TYPES"; //里面要含有 k1hEvent; k1dEvent; k1mEvent;
        /// <summary>
        /// Key name for the K-line data version; the default value is kept in kLineVersion.
        /// </summary>
        public const string TEST_KLINE_DATAVERSION = "TEST_KLINE_DATAVERSION"; //k线的数据版本

        //[HDSDataInfoKey]
        public const string HDS_PORTFOLIOID = "HDS_PORTFOLIOID";
        public const string HDS_STRATEGYID = "HDS_STRATEGYID";
        public const string HDS_VERSION = "HDS_VERSION";
        /// <summary>
        /// Static storage shared by every caller, separate from the instance KlineHDSP, KlineHDSS
        /// and KlineHDSV values.
        /// </summary>
        private static string m_HDSPortfolionID = string.Empty;
        private static string m_HDSStrategyID = string.Empty;
        private static string m_HDSVersion =  string.Empty;
        
        public static string HDSPortfolioID
        {
            get { return m_HDSPortfolionID; }
            set { m_HDSPortfolionID = value; }
        }
        public static string HDSStrategyID
        {
            get { return m_HDSStrategyID; }
            set { m_HDSStrategyID = value; }
        }
        public static string HDSVersion
        {
            get { return m_HDSVersion; }
            set { m_HDSVersion = value; }
        }

        /// <summary>
        /// Relative defaults resolve against the current working directory. TestPosition and
        /// TestReport are the exception, because their getters anchor them to the startup folder.
        /// </summary>
        private string dbEventType = ".\\DB_EventType.xml";
        private string clientConfig = ".\\ClientConfig.xml";
        /// <summary>
        /// Stored as the string "1"; no numeric check is made here.
        /// </summary>
        private string timerInterval = "1";

        private string testAppLog = ".\\logs\\";
        private string testErrLog = ".\\logs\\";

        private string testNewOrder = ".\\data";
        private string testExecution = ".\\data";
        private string testPosition = ".\\data";
        private string testReport = ".\\report\\report.xls";

        private string testConfigDir = ".\\";

        /// <summary>
        /// The default lists five K-line event names separated by semicolons; it is not split or
        /// validated in this class.
        /// </summary>
        private string kLineTypes = "k1mEvent;k5mEvent;k15mEvent;k1hEvent;k1dEvent"; //里面要含有 k1hEvent; k1dEvent; k1mEvent;
        private string kLineVersion = "0"; //k线的数据版本

        private string klineHDSP = "@HDS";
        private string klineHDSS = "@HDS";
        private string klineHDSV = "@HDS";

        public string KlineHDSP
        {
            get { return klineHDSP; }
            set { klineHDSP = value; }
        }
        public string KlineHDSS
        {
            get { return klineHDSS; }
            set { klineHDSS = value; }
        }
        public string KlineHDSV
        {
            get { return klineHDSV; }
            set { klineHDSV = value; }
        }

        //---------------------------------------------构造函数
        private TMConfig()
        {

        }

        //---------------------------------------------构造函数
        //---------------------------------------------GetInstance
        public static TMConfig GetInstance()
        {
            // The lock is taken on every call, so concurrent first calls still create only one
            // instance.
            lock (thisLock)
            {
                if (instance == null)
                {
                    instance = new TMConfig();
                }
            }
            return instance;
        }

        //---------------------------------------------GetInstance
        //---------------------------------------------Properties
        /// <value>The DB Event type.</value>
        public string DbEventType
        {
            get
            {
                return dbEventType;
            }
            set
            {
                dbEventType = value;
            }
        }

        /// <value>The CLient config.</value>
        public string ClientConfig
        {
            get
            {
                return clientConfig;
            }
            set
            {
                clientConfig = value;
            }
        }

        /// <value>The TimerInterval.</value>
        public string TimerInterval
        {
            get
            {
                return timerInterval;
            }
            set
            {
                timerInterval = value;
            }
        }

        /// <value>The Test App Log.</value>
        public string TestAppLog
        {
            get
            {
                return testAppLog;
            }
            set
            {
                this.testAppLog = value;
            }
        }

        /// <value>The Test Error Log.</value>
        public string TestErrLog
        {
            get
            {
                return testErrLog;
            }
            set
            {
                this.testErrLog = value;
            }
        }

        /// <value>The Test New Order.</value>
        public string TestNewOrder
        {
            get
            {
                return testNewOrder;
            }
            set
            {
                this.testNewOrder = value;
            }
        }

        /// <value>The Test Execution.</value>
        public string TestExecution
        {
            get
            {
                return testExecution;
            }
            set
            {
                this.testExecution = value;
            }
        }

        /// <value>The Test Position.</value>
        public string TestPosition
        {
            get
            {
                // Rewrites a ".\" prefix to the startup folder and stores the result, so later
                // reads skip the rewrite. For example, ".\data" becomes StartupPath + "\data",
                // since Remove(0, 1) drops only the dot.
                if (testPosition.StartsWith(".\\"))
                {
                    testPosition = Application.StartupPath + testPosition.Remove(0, 1);
                }
                return testPosition;
            }
            set
            {
                this.testPosition = value;
            }
        }

        /// <value>The Test Report.</value>
        public string TestReport
        {
            get
            {
                // Same rewrite: ".\report\report.xls" becomes StartupPath + "\report\report.xls".
                // A value set later with a ".\" prefix is rewritten again on its next read.
                if (testReport.StartsWith(".\\"))
                {
                    testReport = Application.StartupPath + testReport.Remove(0, 1);
                }
                return testReport;
            }
            set
            {
                this.testReport = value;
            }
        }

        //---------------------------------------------Properties
        //---------------------------------------------Properties
        public string TestConfigDir
        {
            get
            {
                return testConfigDir;
            }
            set
            {
                testConfigDir = value;
            }
        }

        public string KLineTypes
        {
            get
            {
                return kLineTypes;
            }
            set
            {
                kLineTypes = value;
            }
        }

        /// <summary>
        /// Starts as "0" and is returned as stored.
        /// </summary>
        public string KLineVersion
        {
            get
            {
                return kLineVersion;
            }
            set
            {
                kLineVersion = value;
            }
        }

        //---------------------------------------------Properties
    }
}
