/*
 * Holds the settings handed over when a strategy is started: its kind and run mode, file names,
 * identifiers, version strings, client mode, a window rectangle, the parameter form's handle and
 * several string flags. Every property is a plain get/set over a private field with no validation,
 * so readers get back exactly what a caller stored. The empty constructor leaves everything to
 * field initializers. Unset string fields stay null, except IsEncode, which starts as "0", and
 * IsDzhSm and StrategyVisible, which start empty.
 */
using System;

namespace LuaFrameWork.LocalLuaVM
{
    /// <summary>
    /// 策略主要需要传的参数
    /// </summary>
    public class StrategyRunParam
    {
        /// <summary>
        /// Reads PureLua from the field initializer until a caller sets another kind.
        /// </summary>
        public StrategyKind StrategyKind
        {
            get { return m_StrategyKind; }
            set { m_StrategyKind = value; }
        }


        /// <summary>
        /// The default kind and run mode are paired only by these initializers; the two setters are
        /// independent, so changing one never adjusts the other.
        /// </summary>
        private StrategyKind m_StrategyKind = StrategyKind.PureLua;
        private StrategyRunMode m_StrategyRunMode = StrategyRunMode.PureLuaLocal;

        /// <summary>
        /// A string flag, not a bool, starting as "0" rather than null, so a reader comparing it
        /// gets a defined value even when it was never set.
        /// </summary>
        private string m_isEncode = "0";

        public StrategyRunMode StrategyRunMode
        {
            get { return m_StrategyRunMode; }
            set { m_StrategyRunMode = value; }
        }

        /// <summary>
        /// 策略文件名
        /// </summary>
        private string m_luaFileName;
        public string LuaFileName
        {
            get { return m_luaFileName; }
            set { m_luaFileName = value; }
        }

        /// <summary>
        /// xml文件名
        /// </summary>
        private string m_xmlFileName;
        public string XmlFileName
        {
            get { return m_xmlFileName; }
            set { m_xmlFileName = value; }
        }
        private string m_StrategyGUID;
        /// <summary>
        /// 策略唯一表识
        /// </summary>
        public string StrategyGUID
        {
            get { return m_StrategyGUID; }
            set { m_StrategyGUID = value; }
        }
        /// <summary>
        /// 策略名称
        /// </summary>
        private string m_StrategyName;
        public string StrategyName
        {
            get { return m_StrategyName; }
            set { m_StrategyName = value; }
        }

        /// <summary>
        /// 当前登录的用户的userid
        /// </summary>
        private string m_userID;
        public string UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }

        /// <summary>
        /// 用户版本
        /// </summary>
        private string m_StrategyUserVersion;
        public string StrategyUserVersion
        {
            get { return m_StrategyUserVersion; }
            set { m_StrategyUserVersion = value; }
        }

        /// <summary>
        /// Starts false until set.
        /// </summary>
        private bool m_IsNewsSm;
        public bool IsNewsSm
        {
            get { return m_IsNewsSm; }
            set { m_IsNewsSm = value; }
        }

        //组合id
        private string m_portfolioID;
        public string PortfolioID
        {
            get { return m_portfolioID; }
            set { m_portfolioID = value; }
        }

        //当前运行的策略id
        private string m_strategyID;
        public string StrategyID
        {
            get { return m_strategyID; }
            set { m_strategyID = value; }
        }

        //策略的svn版本
        private string m_svnVersion;
        public string SVNVersion
        {
            get { return m_svnVersion; }
            set { m_svnVersion = value; }
        }


        /// <summary>
        /// Left at its type's default value until a caller assigns it.
        /// </summary>
        private ClientMode m_clientMode;
        public ClientMode ClientMode
        {
            get { return m_clientMode; }
            set { m_clientMode = value; }
        }

        /// <summary>
        /// X, Y, Width and Height are stored as given, with no range checks; they are zero until
        /// set, and negative values pass through unchanged.
        /// </summary>
        private int m_x;
        public int X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        private int m_y;
        public int Y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        private int m_width;
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        private int m_height;
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        
        /// <summary>
        /// 启动策略前期存放策略参数值的Form的句柄
        /// </summary>
        private IntPtr m_ParamFormHandle;

        /// <summary>
        /// IntPtr.Zero until set; the class only stores the handle and neither opens nor closes
        /// that window.
        /// </summary>
        public IntPtr ParamFormHandle
        {
            get { return m_ParamFormHandle; }
            set { m_ParamFormHandle = value; }
        }

        /// <summary>
        /// The explicit false matches the bool default, so an unset parameter reads as not
        /// encrypted.
        /// </summary>
        private bool m_LuaFileIsEncrypted = false;

        public bool LuaFileIsEncrypted
        {
            get { return m_LuaFileIsEncrypted; }
            set { m_LuaFileIsEncrypted = value; }
        }



        #region 三代报表参数

        public string IsEncode
        {
            get { return m_isEncode; }
            set { m_isEncode = value; }
        }
        
        public string IsDzhSm
        {
            get { return isDzhSm; }
            set { isDzhSm = value; }
        }

        /// <summary>
        /// Declared after its property but initialized to an empty string, so IsDzhSm never returns
        /// null unless a caller stores null.
        /// </summary>
        private string isDzhSm = "";

        /// <summary>
        /// 窗口是否可见
        /// </summary>
        private string m_StrategyVisible = "";

        /// <summary>
        /// Empty rather than null until set, like the other string flags in this region.
        /// </summary>
        public string StrategyVisible
        {
            get { return m_StrategyVisible; }
            set { m_StrategyVisible = value; }
        }
        #endregion

        /// <summary>
        /// Does nothing; every default comes from the field initializers above.
        /// </summary>
        public StrategyRunParam()
        {
           
        }
    }
}
