/*
 * Collects the parameters handed to the strategy client at startup. The two-argument constructor
 * queues an optional open request, stores the client mode, then reads the main window handle and,
 * for DZH logins, the DZH account and handle from global state. No constructor fills environment
 * data; GetEnvironmentInfo must be called afterwards to copy it into a nested object or clear it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using StrategyStudio.Common;
using Newtonsoft.Json;
using System.Windows.Forms;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.Model
{
    /// <summary>
    /// 策略吧初始化启动参数
    /// </summary>
    public class VELRITORStartParams
    {
        private List<VELRITOROpenBase> velriTorOpenBase;

        /// <summary>
        /// Leaves every property at its default and skips GetSystemInfo, so the window handle and
        /// DZH fields stay unset.
        /// </summary>
        public VELRITORStartParams() { }
        public VELRITORStartParams(VELRITOROpenBase VELRITOROpenBase)
            : this(VELRITOROpenBase, null)
        {
           
        }

        /// <summary>
        /// A null open request is skipped, leaving OpenOperateParam empty; clientMode may be null,
        /// as the one-argument constructor passes.
        /// </summary>
        public VELRITORStartParams(VELRITOROpenBase VELRITOROpenBase, string clientMode)
        {
            
            if (VELRITOROpenBase != null)
            {
                OpenOperateParam.Add(VELRITOROpenBase);
            }

            ClientMode = clientMode;
            GetSystemInfo();

        }
        /// <summary>
        /// 主窗口句柄
        /// </summary>
        public IntPtr StrategyStudioHandle { get; set; }
        /// <summary>
        /// 如果Type为dzh时是登录大智慧的帐户
        /// </summary>
        public string DZHU { get; set; }
        /// <summary>
        /// 如果Type为dzh时是登录头部面板的句柄
        /// </summary>
        public IntPtr DZHH { get; set; }
        /// <summary>
        /// 打开的客户端类型
        /// </summary>
        public string ClientMode { get; set; }
        /// <summary>
        /// 启动环境信息
        /// </summary>
        public VELRITORStartEnvironment EnvironmentInfo { get; set; }
        /// <summary>
        /// 启动时是否带有设计器 设计器的一级数据也在这里
        /// </summary>
        [JsonProperty(TypeNameHandling=TypeNameHandling.All)]
        public List<VELRITOROpenBase> OpenOperateParam
        {
            // TypeNameHandling.All makes Json.NET write each item's type name, so subclasses such
            // as OpenDM are read back as their own type.
            get
            {
                // Creating the list on first read lets the constructor Add to it, and turns a null
                // assigned through the setter back into an empty list.
                if (velriTorOpenBase == null)
                {
                    velriTorOpenBase = new List<VELRITOROpenBase>();
                }
                return velriTorOpenBase;
            }
            set { velriTorOpenBase = value; }
        }
        /// <summary>
        /// 策略唯一识别号
        /// </summary>
        public string StrategyGUID { get; set; }
     
        /// <summary>
        /// 获取系统相关信息
        /// </summary>
        public void GetSystemInfo()
        {
            StrategyStudioHandle = GlobalVariables.MainFormHandle;
            // DZHU and DZHH are only written for DZH logins; otherwise they keep their current
            // values, null and zero on a new instance.
            if (GlobalVariables.LogInType == LogType.DZH)
            {
                DZHU = LogInfo.DZHUserID;
                DZHH = LogInfo.DZHHandle;
            }

            
        }
        /// <summary>
        /// 获取环境信息
        /// </summary>
        /// <param name="environment"></param>
        public void GetEnvironmentInfo(DTSEnvironmentInfo environment)
        {
            // An environment flagged IsNull clears EnvironmentInfo instead of copying anything.
            if (environment.IsNull)
            {
                EnvironmentInfo = null;
                return;
            }
            // An existing EnvironmentInfo is reused, so repeated calls overwrite the same object's
            // fields.
            if (EnvironmentInfo == null)
            {
                EnvironmentInfo = new VELRITORStartEnvironment();
            }
            EnvironmentInfo.HostIP = environment.HostIP;
            EnvironmentInfo.DTSUserID = environment.DTSUserID;
            // Some targets differ from the source names: DTSHostIPPort goes to HostIPList,
            // DTSHostName to HostName and InvestorForm to IF.
            EnvironmentInfo.HostIPList = environment.DTSHostIPPort;
            EnvironmentInfo.HostPort = environment.HostPort;
            EnvironmentInfo.SSLPort = environment.SSLPORT;
            EnvironmentInfo.SCSGUIEDIT_CALP_SUBJECT = environment.SCSGUIEDIT_CALP_SUBJECT;
            EnvironmentInfo.SCSMONITOR_CALP_SUBJECT = environment.SCSMONITOR_CALP_SUBJECT;
            EnvironmentInfo.SCSSSL_CALP_SUBJECT = environment.SCSSSL_CALP_SUBJECT;

            EnvironmentInfo.HostName = environment.DTSHostName;
            EnvironmentInfo.CompanyCode = environment.CompanyCode;
            EnvironmentInfo.DTSSystemID = environment.DTSSystemID;
            EnvironmentInfo.WebServicesURL = environment.WebServicesURL;
            EnvironmentInfo.MiddleWareType = environment.MiddleWareType;
            EnvironmentInfo.LoginAccountsType = environment.LoginAccountsType;
            EnvironmentInfo.IsShowAgreement = environment.IsShowAgreement;
            // A web URL ending in client.aspx becomes one ending in WebLogin_new/Login.aspx.
            EnvironmentInfo.LoginURL = environment.GDTSWebURL.Replace("client.aspx", "WebLogin_new/Login.aspx");
            EnvironmentInfo.NeedLogin = environment.NeedLogin;
            EnvironmentInfo.USBKeyCertify = environment.USBKeyCertify;
            EnvironmentInfo.TestOrProduction = environment.TestOrProduction;
            EnvironmentInfo.IF = environment.InvestorForm;
        }

    }
}
