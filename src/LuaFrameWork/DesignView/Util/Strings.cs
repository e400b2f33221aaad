/*
 * Constants for the studio: relative paths that callers append to the start-up folder, registry
 * key and value names, a message format, and Win32 message and hit-test codes. It also holds
 * static keyword tables that stay empty until filled at start-up and are then shared by every
 * caller in the process. Most paths begin with a backslash, so plain string concatenation onto
 * Application.StartupPath gives a full path. The few without one are bare file or folder names
 * that need a separator when joined.
 */
using System.Collections.Generic;

namespace DesignView.Util
{
    /// <summary>
    /// 工作室的路径、注册表名与关键字表。路径以目录分隔符开头，接在 Application.StartupPath 之后。
    /// </summary>
    public static class Strings
    {
        #region 路径
        /// <summary>
        /// Folder of the shared configuration files. The next three entries are files inside it,
        /// written out in full, so moving the folder means changing each of them.
        /// </summary>
        public const string CommonPath = "\\Data\\CommonConfig\\";
        public const string CommonConfigPath = "\\Data\\CommonConfig\\CommonConfig.xml";
        public const string UserConfigPath = "\\Data\\CommonConfig\\UserConfig.xml";
        public const string proxyFile = "\\Data\\CommonConfig\\ProxySetting.xml";
        /// <summary>环境目录 Logs\&lt;环境&gt;\ 下的代理设置文件名</summary>
        public const string ProxyConfig = "ProxySetting.xml";
        public const string DTSLayOutConfig = "\\Data\\CommonConfig\\DTSLayOutConfig.xml";
        public const string SysLayOutConfigPath = "\\Data\\CommonConfig\\SysLayOutConfig.xml";
        /// <summary>Folder of the navigator files (StrategyEnvironment.xml, LocalStrategy.xml, SystemStrategy.xml), with both slashes.</summary>
        public const string NavigatorPath = "\\Data\\Navigator\\";
        public const string StrategyConfigPath = "\\Data\\Navigator\\LocalStrategy.xml";
        public const string SysStrategyConfigPath = "\\Data\\Navigator\\SystemStrategy.xml";
        /// <summary>策略目录下的平台配置文件名</summary>
        public const string platformConfig = "platformConfig.xml";
        /// <summary>
        /// Lua script folders. Each ends with a backslash, so a file name can be appended directly.
        /// </summary>
        public const string UserModelRelativePath = "\\lua\\";
        public const string sysssPath = "\\lua\\sysss\\";
        public const string SystemModeLuaPath = "\\lua\\system\\";
        public const string BackTest = "\\lua\\backtest\\";
        public const string UserModelLuaPath = "\\lua\\user\\";
        public const string TempFilePath = "\\Temp\\";
        public const string SubmitStategyTempPath = "\\Temp\\Submit\\";
        public const string ImagePath = "\\Images\\";
        /// <summary>相对启动目录的备份目录</summary>
        public const string BackUp = "BackUp";
        /// <summary>策略目录下的回测报告目录名</summary>
        public const string TestReport = "TestReport";
        public const string LuaKeywordsPath = "\\Lib\\LuaKeyWords.xml";
        public const string XmlKeyWordsPath = "\\Lib\\XmlKeyWords.xml";
        /// <summary>新建 Sub、图形、In 事件的模板（相对启动目录）</summary>
        public const string NewSub = "Template\\NewSub.xml";
        /// <summary>
        /// Like NewSub, this has no leading backslash, so it needs a separator when joined to the
        /// start-up folder.
        /// </summary>
        public const string NewGraph = "Template\\NewGraph.xml";
        public const string NewInEvent = "Template\\NewInEvent.xml";
        #endregion

        #region 注册表
        public const string almetroRegistry = "Almetro";
        public const string StrategyStudio = "StrategyStudio";
        /// <summary>
        /// Registry subkey built at compile time from the two names above, giving
        /// Software\&lt;first&gt;\&lt;second&gt;. Changing either name changes this path too.
        /// </summary>
        public const string AlmetroKeyPath = "Software\\" + almetroRegistry + "\\" + StrategyStudio;
        public const string ServicesIP = "ServicesIP";
        public const string Protocol = "Protocol";
        public const string LastLoginEnvironment = "LastLoginEnvironment";
        public const string LocalStrategyConfigPathRegistry = "LocalStrategyConfigPath";
        #endregion

        #region 提示与口令
        /// <summary>
        /// Format string: {0} takes the name of the checked field and {1} the offending characters.
        /// </summary>
        public const string IsHzOrSpecCharErrMsg = "{0}不能含有汉字或特殊字符：{1}";
        /// <summary>嵌入网页校验登录数据的口令（随登录数据加密后交给网页）</summary>
        public const string WebValidatePassword = "StrategyStudio";
        #endregion

        #region 关键字表（启动时装入，编辑器自动完成用）
        /// <summary>
        /// Keyword tables keyed by keyword. Each is a single static instance shared by every
        /// caller, so entries added at start-up are seen everywhere until removed.
        /// </summary>
        public static Dictionary<string, string> Keywords = new Dictionary<string, string>();
        public static Dictionary<string, string> LuaKeyWords = new Dictionary<string, string>();
        public static Dictionary<string, string> XmlKeywords = new Dictionary<string, string>();
        public static Dictionary<string, string> DyncKeyWords = new Dictionary<string, string>();
        public static Dictionary<string, string> NewFuncKeyWords = new Dictionary<string, string>();
        public static Dictionary<string, string> WorkSpceKeyWords = new Dictionary<string, string>();
        public static Dictionary<string, string> DzhChsKeyWords = new Dictionary<string, string>();
        #endregion

        #region Win32
        /// <summary>
        /// Standard Win32 window message identifiers (WM_COPYDATA, WM_NCHITTEST, WM_SYSCOMMAND) and
        /// the SC_RESTORE system command.
        /// </summary>
        public const int Win32_WM_COPYDATA = 0x004A;
        public const int Win32_WM_NCHITTEST = 0x0084;
        public const int Win32_WM_SYSCOMMAND = 0x0112;
        public const int Win32_SC_RESTORE = 0xF120;
        /// <summary>
        /// WM_NCHITTEST return codes for the window's borders and corners. Returning one makes the
        /// system treat the point as a resize edge.
        /// </summary>
        public const int Win32_HTLEFT = 10;
        public const int Win32_HTRIGHT = 11;
        public const int Win32_HTTOP = 12;
        public const int Win32_HTTOPLEFT = 13;
        public const int Win32_HTTOPRIGHT = 14;
        public const int Win32_HTBOTTOM = 15;
        public const int Win32_HTBOTTOMLEFT = 16;
        public const int Win32_HTBOTTOMRIGHT = 17;
        #endregion
    }
}
