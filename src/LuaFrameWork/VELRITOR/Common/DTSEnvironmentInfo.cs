using System;

namespace VELRITOR.Common
{
    /// <summary>
    /// Value type, so copies are independent. A default instance has every string null, and IsNull
    /// is then true.
    /// </summary>
    [Serializable]
    public struct DTSEnvironmentInfo
    {
        /// <summary>
        /// L2C地址
        /// </summary>
        public string L2CURL { get; set; }
        /// <summary>
        /// webservice网址
        /// </summary>
        public string WebServicesURL { get; set; }
        /// <summary>
        /// 网关程序地址
        /// </summary>
        public string GDTSWebURL { get; set; }
        /// <summary>
        /// 解决方案地址
        /// </summary>
        public string SolutionURL { get; set; }
        /// <summary>
        /// 环境ID
        /// </summary>
        public string DTSSystemID { get; set; }
        /// <summary>
        /// 中间件名称
        /// </summary>
        public string DTSHostName { get; set; }
        /// <summary>
        /// 中间件IP地址
        /// </summary>
        public string DTSHostIPPort { get; set; }
        public string SCSGUIEDIT_CALP_SUBJECT { get; set; }
        public string SCSMONITOR_CALP_SUBJECT { get; set; }
        public string SCSSSL_CALP_SUBJECT { get; set; }
        /// <summary>
        /// 当前用户ID
        /// </summary>
        public string DTSUserID { get; set; }
        /// <summary>
        /// 当前用户的交易帐号
        /// </summary>
        public string DZHAccount { get; set; }
        /// <summary>
        /// 权限
        /// </summary>
        public string Permission { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string HostIP { get; set; }
        /// <summary>
        /// 端口号
        /// </summary>
        public string HostPort { get; set; }
        /// <summary>
        /// SSL端口
        /// </summary>
        public string SSLPORT { get; set; }
        /// <summary>
        /// 非0为需要登录
        /// </summary>
        public string NeedLogin { get; set; }
        /// <summary>
        /// 中间件类型
        /// </summary>
        public string MiddleWareType { get; set; }
        /// <summary>
        /// 登陆的方式
        /// </summary>
        public string LoginType { get; set; }
        /// <summary>
        /// 账户类型 默认为0
        /// </summary>
        private string loginAccountsType;
        /// <summary>
        /// 账户类型 默认为0
        /// </summary>
        public string LoginAccountsType
        {
            // A null or empty account type reads back as "0", so assigning "" cannot be told apart
            // from assigning "0".
            get { return string.IsNullOrEmpty(loginAccountsType) ? "0" : loginAccountsType; }
            set { loginAccountsType = value; }
        }
        private string isShowAgreement;
        /// <summary>
        /// 控制登陆的协议书是否显示 默认为0
        /// </summary>
        public string IsShowAgreement
        {
            // Same rule as LoginAccountsType: an unset or empty value reads as "0".
            get { return string.IsNullOrEmpty(isShowAgreement) ? "0" : isShowAgreement; }
            set { isShowAgreement = value; }
        }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get;
            set;
        }
        public string CompanyCode
        {
            get;
            set;
        }

        public string TestOrProduction
        {
            get;
            set;
        }
        /// <summary>
        /// 是否使用USBKey认证 (-USBKEYCERTIFY)
        /// </summary>
        public string USBKeyCertify { get; set; }
        /// <summary>
        /// 投资者表单 (-IF)
        /// </summary>
        public string InvestorForm { get; set; }
        /// <summary>
        /// 当前用户在该环境的用户类型
        /// </summary>
        public string UserType { get; set; }
        /// <summary>
        /// The server's availability flag of the account in this environment ("1" while it has not
        /// expired).
        /// </summary>
        public string Available { get; set; }
        /// <summary>
        /// 环境未过期: only what the server marked available counts; an unset flag is expired.
        /// </summary>
        public bool IsAvailable
        {
            get { return Available == "1"; }
        }
        /// <summary>
        /// 生产环境 (TestOrProduction 2; 1 is simulation)
        /// </summary>
        public bool IsProduct
        {
            get { return TestOrProduction == "2"; }
        }
        public bool IsNull
        {
            get
            {
                // Only DTSSystemID decides emptiness; an instance with URLs set but no system ID
                // still counts as null.
                return string.IsNullOrEmpty(DTSSystemID);
            }
        }
        public bool IsNeedLogin
        {
            get
            {
                // Only the exact string "0" disables login, so a null or unset NeedLogin means
                // login is required.
                return NeedLogin != "0";
            }
        }
        public bool IsAdmin
        {
            get
            {
                // Exact ordinal string match; padded or differently formatted IDs do not count.
                return DTSUserID == "999";
            }
        }
    }

    [Serializable]
    public struct EnvironmentSite
    {
        public string L2CURL { get; set; }
        public string WebServicesURL { get; set; }
        public string GDTSWebURL { get; set; }
        public string DTSSystemID { get; set; }
        public string NeedLogin { get; set; }
        public string CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string EnvrionmentName { get; set; }
        public string LoginAccountsType { get; set; }
        public string CompanyCode { get; set; }
        public bool IsL2C { get; set; }
        public bool IsNull
        {
            get
            {
                // Null only when both IDs are empty; a category-only site is not null.
                return string.IsNullOrEmpty(DTSSystemID) && string.IsNullOrEmpty(CategoryID);
            }
        }
        public static EnvironmentSite FromDTSEnvrionmentInfo(DTSEnvironmentInfo environment)
        {
            // DTSHostName becomes EnvrionmentName. LoginAccountsType goes through the getter, so
            // an empty value arrives as "0". CategoryID, CategoryName and IsL2C stay at their
            // defaults.
            return new EnvironmentSite()
            {
                L2CURL = environment.L2CURL,
                WebServicesURL = environment.WebServicesURL,
                GDTSWebURL = environment.GDTSWebURL,
                DTSSystemID = environment.DTSSystemID,
                NeedLogin = environment.NeedLogin,
                EnvrionmentName = environment.DTSHostName,
                LoginAccountsType = environment.LoginAccountsType,
                CompanyCode = environment.CompanyCode
            };
        }
    }

}
