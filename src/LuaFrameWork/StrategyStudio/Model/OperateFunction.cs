using System;

namespace StrategyStudio.Model
{
    /// <summary>
    /// Request naming a function operation on one strategy version in a portfolio. Type is the
    /// fixed tag "OperateFunction".
    /// </summary>
    public class OperateFunction : VELRITOROpenBase
    {
        /// <summary>
        /// 函数操作
        /// </summary>
        public string operateFunction { get;set;}
        /// <summary>
        /// 组合ID
        /// </summary>
        public string PortfolioID { get; set; }

        /// <summary>
        /// 策略代码
        /// </summary>
        public string StrategyID { get; set; }

        /// <summary>
        /// 策略版本号
        /// </summary>
        public string VersionID { get; set; }

        /// <summary>
        /// 策略参数
        /// </summary>
        public string StrategyParams { get; set; }

        /// <summary>
        /// Left null unless a caller sets it, like the other string properties here.
        /// </summary>
        public string InvestorIdType { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public override string Type
        {
            get
            {
                return "OperateFunction";
            }
        }
    }

    /// <summary>
    /// 连接委托交易
    /// </summary>
    public class OpenSM : VELRITOROpenBase
    {

        /// <summary>
        /// 连接模式
        /// </summary>
        public int ClientModel { get; set; }

        /// <summary>
        /// 策略的Gruid
        /// </summary>
        public string StrategyGUID
        {
            get;
            set;
        }

        /// <summary>
        /// 策略名称
        /// </summary>
        public string StrategyName
        {
            get;
            set;
        }

        /// <summary>
        /// 策略版本
        /// </summary>
        public string StrategyVersion
        {
            get;
            set;
        }

        /// <summary>
        /// XML文件名
        /// </summary>
        public string XmlFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Lua文件名
        /// </summary>
        public string LuaFileName
        {
            get;
            set;
        }

        /// <summary>
        /// 策略运行模式
        /// </summary>
        public string StrategyRunMode
        {
            get;
            set;
        }

        /// <summary>
        /// 组合ID
        /// </summary>
        public string PortfolioID
        {
            get;
            set;
        }

        /// <summary>
        /// 组合名称/组合代码
        /// </summary>
        public string PortfolioCode
        {
            get;
            set;
        }

        /// <summary>
        /// 策略技术名称/码
        /// </summary>
        public string StrategyID
        {
            get;
            set;
        }

        /// <summary>
        /// 策略版本号/码
        /// </summary>
        public string VersionID
        {
            get;
            set;
        }

        /// <summary>
        /// DTS用户号
        /// </summary>
        public string DTSUserID
        {
            get;
            set;
        }

        /// <summary>
        /// 开户平台类型
        /// </summary>
        public string PlatformType
        {
            get;
            set;
        }

        /// <summary>
        /// 运行系统的途径
        /// </summary>
        public string DZHRunVELRITOR { get; set; }
        /// <summary>
        /// 是否检测PSV密码
        /// </summary>
        private bool checkPSVPassword = true;
        /// <summary>
        /// Defaults to true, so a new request asks for the PSV password check unless a caller turns
        /// it off.
        /// </summary>
        public bool CheckPSVPassword
        {
            get
            {
                return checkPSVPassword;
            }
            set
            {
                checkPSVPassword = value;
            }
        }

        /// <summary>
        /// X坐标
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// Y坐标
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// 窗口宽度
        /// </summary>
        public int W { get; set; }

        /// <summary>
        /// 窗口高度
        /// </summary>
        public int H { get; set; }

        /// <summary>
        /// Null unless a caller sets it; nothing in this class fills it in.
        /// </summary>
        public BackTestStrategyInfo BackTestStrategyInfo { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public override string Type
        {
            get
            {
                // Fixed tag for this request kind, distinct from "OperateFunction". PortfolioID,
                // StrategyID and VersionID carry the same names on both requests.
                return "OpenSM";
            }
        }

    }

    /// <summary>
    /// 回测策略的信息，随打开SM的请求以JSON传给VELRITOR
    /// </summary>
    public class BackTestStrategyInfo
    {
    }
}
