/*
 * Holds one debug-monitor session's settings: portfolio, strategy, version and user identifiers,
 * host address and port, message subjects, window geometry and handles, log and help paths, and
 * flags kept as strings. Every property is a plain getter and setter over a private field, with no
 * validation or change notification. Values are checked only when checkParameter is called.
 * DMTools gets an instance through DebugMonitorHandler by guid and copies PortfolioID, StrategyID,
 * VersionID, UserID and ClientMode into outgoing messages.
 */
using System;
namespace DebugMonitor
{
    public class DMSystemDataHandler
    {

        /// <summary>
        /// Window position and size start at 0 and are not range-checked; negative values are
        /// stored as given.
        /// </summary>
        private int locationX = 0;
        private int locationY = 0;
        private int width = 0;
        private int height = 0;

        /// <summary>
        /// Not examined by checkParameter, so an empty guid still passes validation.
        /// </summary>
        private string guid = string.Empty;
        /// <summary>
        /// A-Root给的GUID
        /// </summary>
        public string Guid
        {
            get { return guid; }

            set { guid = value; }
        }

        private string portfolioID = string.Empty;
        /// <summary>
        /// 当前投资组合名称
        /// </summary>
        public string PortfolioID
        {
            get { return portfolioID; }

            set { portfolioID = value; }
        }

        /// <summary>
        /// DMTools sends this as the messages' CodeID and uses it with PortfolioID and VersionID to
        /// find the native client.
        /// </summary>
        private string strategyID = string.Empty;
        /// <summary>
        /// 当前策略名称
        /// </summary>
        public string StrategyID
        {
            get { return strategyID; }

            set { strategyID = value; }
        }

        private string versionID = string.Empty;
        /// <summary>
        /// 当前版本号
        /// </summary>
        public string VersionID
        {
            get { return versionID; }

            set { versionID = value; }
        }

        /// <summary>
        /// DMTools uses this as the G11 request's UserID when fetching the function catalog.
        /// </summary>
        private string userID = string.Empty;
        /// <summary>
        /// 当前用户ID
        /// </summary>
        public string UserID
        {
            get { return userID; }

            set { userID = value; }
        }

        private string hostIP = string.Empty;
        /// <summary>
        /// 主机ip
        /// </summary>
        public string HostIP
        {
            get { return hostIP; }

            set { hostIP = value; }
        }

        private string hostPort = string.Empty;
        /// <summary>
        /// 主机端口
        /// </summary>
        public string HostPort
        {
            get { return hostPort; }

            set { hostPort = value; }
        }

        private string userName = string.Empty;
        /// <summary>
        /// 当前用户名称
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private string strategyName = string.Empty;
        /// <summary>
        /// 当前策略名称
        /// </summary>
        public string StrategyName
        {
            get { return strategyName; }
            set { strategyName = value; }
        }

        /// <summary>
        /// IntPtr.Zero until set; nothing here checks that the handle is valid.
        /// </summary>
        private IntPtr parentHandler = IntPtr.Zero;
        /// <summary>
        /// 父窗口句柄
        /// </summary>
        public IntPtr ParentHandler
        {
            get { return parentHandler; }
            set { parentHandler = value; }
        }

        /// <summary>
        /// 窗口X坐标
        /// </summary>
        public int LocationX
        {
            get
            {
                return locationX;
            }

            set
            {
                locationX = value;
            }
        }

        /// <summary>
        /// 窗口Y坐标
        /// </summary>
        public int LocationY
        {
            get
            {
                return locationY;
            }

            set
            {
                locationY = value;
            }
        }

        /// <summary>
        /// 窗口宽
        /// </summary>
        public int Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }

        /// <summary>
        /// 窗口高
        /// </summary>
        public int Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }

        /// <summary>
        /// This subject and ScsMonitorSubject are required by checkParameter; SslCalpSubject is
        /// not.
        /// </summary>
        private string scsGuiEditSubject = string.Empty;
        /// <summary>
        /// 编辑主题
        /// </summary>
        public string ScsGuiEditSubject
        {
            get { return scsGuiEditSubject; }
            set { scsGuiEditSubject = value; }
        }

        private string scsMonitorSubject = string.Empty;
        /// <summary>
        /// 监视主题
        /// </summary>
        public string ScsMonitorSubject
        {
            get { return scsMonitorSubject; }
            set { scsMonitorSubject = value; }
        }

        private string sslCalpSubject = string.Empty;
        /// <summary>
        /// 编译主题
        /// </summary>
        public string SslCalpSubject
        {
            get { return sslCalpSubject; }
            set { sslCalpSubject = value; }
        }

        /// <summary>
        /// Empty until set; checkParameter does not require it.
        /// </summary>
        private string logPath = string.Empty  ;
        /// <summary>
        /// 保存日志路径
        /// </summary>
        public string LogPath
        {
            get { return logPath; }
            set { logPath = value; }
        }

        private string ssLogStatus = string.Empty    ;

        /// <summary>
        /// 保存调试日志状态
        /// </summary>
        public string SsLogStatus
        {
            get { return ssLogStatus; }
            set { ssLogStatus = value; }
        }

        /// <summary>
        /// Flag kept as a string, "0" by default; no value of it is interpreted in this class.
        /// </summary>
        private string isEncrypt = "0";
        /// <summary>
        /// 是否加密
        /// </summary>
        public string IsEncrypt
        {
            get { return isEncrypt; }
            set { isEncrypt = value; }
        }

        /// <summary>
        /// The default is a relative path that begins with a backslash, not a full path.
        /// </summary>
        private string helpPath = "\\help\\回测监视使用说明.htm";
        /// <summary>
        /// 帮助路径
        /// </summary>
        public string HelpPath
        {
            get { return helpPath; }
            set { helpPath = value; }
        }

        private string isCharge = "\\help\\回测监视使用说明.htm";
        /// <summary>
        /// 是否收费
        /// </summary>
        public string IsCharge
        {
            get { return isCharge; }
            set { isCharge = value; }
        }

        /// <summary>
        /// Empty by default; DMTools puts it and an underscore before the form handle, so an unset
        /// mode yields "_" followed by the handle.
        /// </summary>
        private string clientMode = "";
        /// <summary>
        /// ClientMode 是否只回测(BACKTEST)
        /// </summary>
        public string ClientMode
        {
            get { return clientMode; }
            set { clientMode = value; }
        }

        /// <summary>
        /// Kept apart from ParentHandler; both default to IntPtr.Zero.
        /// </summary>
        private IntPtr mainFormHandler = IntPtr.Zero;
        /// <summary>
        /// 主窗口句柄
        /// </summary>
        public IntPtr MainFormHandler
        {
            get { return mainFormHandler; }
            set { mainFormHandler = value; }
        }

        /// <summary>
        /// 检查数据结构中数据是否合法
        /// </summary>
        /// <returns></returns>
        public bool checkParameter()
        {
            // Only the portfolio ID is trimmed, so a whitespace-only value fails here, while the
            // later fields fail only when null or of length 0.
            if (portfolioID == null || portfolioID.Trim().Length < 1)
            {
                return false;
            }

            if (strategyID == null || strategyID.Length < 1)
            {
                return false;
            }

            if (versionID == null || versionID.Length < 1)
            {
                return false;
            }

            if (userID == null || userID.Length < 1)
            {
                return false;
            }

            if (hostIP == null || hostIP.Length < 1)
            {
                return false;
            }

            if (hostPort == null || hostPort.Length < 1)
            {
                return false;
            }
            if (scsGuiEditSubject == null || scsGuiEditSubject.Length < 1)
            {
                return false;
            }
            if (scsMonitorSubject == null || scsMonitorSubject.Length < 1)
            {
                return false;
            }

            // Reached only when all eight checked fields are non-empty; names, paths, flags,
            // handles and geometry are never checked.
            return true;
        }
    }
}
