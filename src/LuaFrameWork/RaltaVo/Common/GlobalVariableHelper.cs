/*
 * Loads program-wide settings once, at startup. It polls the server's global variable table
 * through the client session and copies the value of each known VariableName into static fields of
 * CallBackClass and CommonClass. When a row is absent, it falls back to the client config XML, to
 * an optional XML file in the startup folder, or to defaults that depend on
 * CommonClass.CurrentVersion. The login and SSManager portfolio/strategy pairs are resolved to a
 * version and a user ID by one extra query per pair. The class also reads a saved form position
 * from a layout XML string. Callers must run GetGlobalVariableData before they read these statics,
 * and a static flag turns every later call into a no-op.
 */
using System;
using LuaFrameWork;
using DataAccess.XmlData;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using DataAccess.Data;
using System.IO;
using System.Threading;
using System.Drawing;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

namespace RaltaVo.Common
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    /// <summary>
    /// 功能描述：全局变量数据获取类
    /// </summary>
    public class GlobalVariableHelper
    {
        /// <summary>
        /// Set from ISClientVersion during the load. It decides which build-specific route row,
        /// ISCHECKROUTE_CLIENT or ISCHECKROUTE_ADMIN, may override the generic route flag.
        /// </summary>
        private static bool m_isClientVersion = false;

        /// <summary>
        /// Tells whether any of the three route rows was present. It is reset just before the route
        /// lookups, so the XML fallback runs only when the table has none of them.
        /// </summary>
        private static bool m_isfind = false;

        /// <summary>
        /// Layout XML text that GetSMLastLocationInfo reads. While it is null or empty, that method
        /// returns without touching its ref arguments.
        /// </summary>
        private static string m_StrLayout = string.Empty;

        /// <summary>
        /// Makes GetGlobalVariableData do its work once per process. The flag is raised before any
        /// loading starts, so a load that ends early because the table is null is not retried by
        /// later calls.
        /// </summary>
        private static bool m_loadGlobalFlag = false;

        #region 从全局配置表中获得全局变量

        /// <summary>
        /// 从全局表中获得全局变量
        /// </summary>
        /// <returns></returns>
        public static void GetGlobalVariableData()
        {
            if (m_loadGlobalFlag)
                return;
            m_loadGlobalFlag = true;

            // Cached for the route branch near the end of the method. Its value depends on
            // CommonClass.CurrentVersion being set before this call.
            m_isClientVersion = ISClientVersion();
            // Under the SOHS root, this document supplies the fallbacks for ISUSELB, LoginPSV,
            // SSManagerPSV and ISCHECKROUTE.
            XmlDocument table = ReadData.GetClientConfigXmlDoc();

            UserTableAccess fbAccess = new UserTableAccess();
            DataTable pDataTable = null;
            DateTime startTime = DateTime.Now;
            // Retries the query every 60 ms until it returns at least one row. After more than 180
            // seconds it shows an error box and stops with whatever the last attempt returned.
            while (true)
            {
                pDataTable = fbAccess.GetGlobalVariableTable(CallBackClass.ClientSession, "Select VariableName,VariableValue from dbo.GlobalVariableTable", "_GlobalVariableTable");
                // An empty table counts as a failed attempt, so a server whose table has no rows
                // keeps the loop running until the timeout.
                if (pDataTable != null && pDataTable.Rows.Count > 0)
                    break;
                var t = DateTime.Now - startTime;
                if (t.TotalSeconds > 180)
                {
                    BaseMessageBox.Show("程序运行发生错误！网络不稳定导致DTSSM没有取到服务器配置信息！");
                    // After a timeout the table may be non-null but empty. In that case every
                    // Select below finds nothing and only the fallbacks and build defaults take
                    // effect.
                    break;
                }
                Thread.Sleep(60);
            }
            // A null table ends the load here, and because m_loadGlobalFlag is already true,
            // nothing is loaded later either.
            if (pDataTable == null)
                return;

            // Each setting is fetched with DataTable.Select on VariableName and only the first
            // matching row is read. A missing row leaves the matching CallBackClass member at its
            // previous value, unless an else branch supplies a default.
            DataRow[] rows = pDataTable.Select("VariableName='EncryptMethod'");
            //没有找到相应的值，则不加密
            if (rows.Length > 0)
            {
                // Most values are trimmed and upper-cased before they are stored, so " des " is
                // stored as "DES". Code that compares these flags must compare against upper-case
                // text.
                CallBackClass.EncryptType = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            rows = pDataTable.Select("VariableName='DTSClientEncryptPassword'");
            if (rows.Length > 0)
            {
                CallBackClass.DTSClientEncryptPassword = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            rows = pDataTable.Select("VariableName='ServerDataBaseType'");
            if (rows.Length > 0)
            {
                //注意服务器的数据库类型石英Sybase
                string variableValue = rows[0]["VariableValue"].ToString().Trim();
                // The match ignores case. Any other text, such as "MSSQL", leaves
                // CommonClass.ServerDBType unchanged.
                if (variableValue.ToUpper() == "ORACLE")
                {
                    CommonClass.ServerDBType = ServerDataBaseType.Oracle;
                }
                else if (variableValue.ToUpper() == "SYBASE")
                {
                    CommonClass.ServerDBType = ServerDataBaseType.Sybase;
                }
                else if (variableValue.ToUpper() == "MYSQL")
                {
                    CommonClass.ServerDBType = ServerDataBaseType.Mysql;
                }
            }

            //得到是否允许打开重复的tmap，serverSM==DTStmap
            rows = pDataTable.Select("VariableName='CanOpenDuplicateSM'");
            if (rows.Length > 0)
            {
                CallBackClass.CanOpenDuplicateSM = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            rows = pDataTable.Select("VariableName='MarkerInfoSMPSV'");
            if (rows.Length > 0)
            {
                // The value must split into exactly three comma-separated parts: portfolio,
                // strategy, version. For example, "P1,S2,V3" fills a new PSV, while a value with
                // two or four parts is ignored. The parts are not trimmed after the split, so
                // spaces around commas stay in the IDs.
                string[] arrr = rows[0]["VariableValue"].ToString().Trim().Split(',');
                if (arrr.Length == 3)
                {
                    CallBackClass.PSV psv = new CallBackClass.PSV();
                    psv.portfolioID = arrr[0];
                    psv.strategyID = arrr[1];
                    psv.versionID = arrr[2];
                    CallBackClass.MarkerInfoSMPSV = psv;
                }
            }

            //获取生效日期的设置方法(TM启动前和TM启动后的设置方法)
            rows = pDataTable.Select("VariableName='GetValidDateBeforeTMStart'");
            // Only the exact value "1" changes this flag. A "0" or any other value leaves the
            // earlier value in place rather than clearing it. The same rule holds for the next two
            // flags.
            if (rows.Length > 0 && rows[0]["VariableValue"].ToString().Trim().ToUpper() == "1")
            {
                CallBackClass.GetValidDateBeforeTMStart = "1";
            }

            //是否启用权限控制[交易员角色只能看到自己的组合]
            rows = pDataTable.Select("VariableName='EnablePriviledgeControl'");
            if (rows.Length > 0 && rows[0]["VariableValue"].ToString().Trim().ToUpper() == "1")
            {
                CallBackClass.EnablePriviledgeControl = "1";
            }

            //EnableClientRecordLog
            rows = pDataTable.Select("VariableName='EnableClientRecordLog'");
            if (rows.Length > 0 && rows[0]["VariableValue"].ToString().Trim().ToUpper() == "1")
            {
                CallBackClass.EnableClientRecordLog = "1";
            }

            //DTSClientHelpURL
            rows = pDataTable.Select("VariableName='DTSClientHelpURL'");
            // A help URL configured on the server wins. Without one, the default is chosen by the
            // current build, and builds not listed fall into the default case.
            if (rows.Length > 0)
            {
                CallBackClass.DTSClientHelpURL = rows[0]["VariableValue"].ToString().Trim();
            }
            else
            {
                #region DTSClientHelpURL
                // Several builds share each address. The large group of builds on the second case
                // and the default case get the same address.
                switch (CommonClass.CurrentVersion)
                {
                    case QuaveTro.DH: case QuaveTro.TH:
                        CallBackClass.DTSClientHelpURL = @"http://www.vendor-docs.example/dtsdoc/2.0.1.DH/";
                        break;
                    case QuaveTro.DTS: case QuaveTro.OC: case QuaveTro.SK:
                    case QuaveTro.ZJ: case QuaveTro.CJ: case QuaveTro.JH:
                    case QuaveTro.TX: case QuaveTro.EM: case QuaveTro.QC:
                    case QuaveTro.SD: case QuaveTro.CSF:
                        CallBackClass.DTSClientHelpURL = @"http://www.vendor-docs.example/dtsdoc/2.0.1.DTS/";
                        break;
                    case QuaveTro.KK: case QuaveTro.JS:
                        CallBackClass.DTSClientHelpURL = @"http://www.vendor-docs.example/dtsdoc/2.0.1.BraroZa/";
                        break;
                    case QuaveTro.XC: case QuaveTro.HF:
                        CallBackClass.DTSClientHelpURL = @"http://www.vendor-docs.example/dtsdoc/2.0.1.XC/";
                        break;
                    default:
                        CallBackClass.DTSClientHelpURL = @"http://www.vendor-docs.example/dtsdoc/2.0.1.DTS/";
                        break;
                }
                #endregion
            }

            //SMHelpURL
            rows = pDataTable.Select("VariableName='SMHelpURL'");
            if (rows.Length > 0)
            {
                CallBackClass.SMHelpURL = rows[0]["VariableValue"].ToString().Trim();
            }
            else
            {
                // Without an SMHelpURL row, a fixed default help address is always assigned,
                // whatever the build.
                CallBackClass.SMHelpURL = @"http://www.vendor-docs.example/dtsdoc/StrategyMonitorHelp/";
            }
            //ISUSELB
            int islb = 0;
            rows = pDataTable.Select("VariableName='ISUSELB'");
            if (rows.Length > 0)
            {
                // If the row exists but its value is not an integer, IsuserLB keeps its value and
                // the XML fallback is not used, because the fallback runs only when the row is
                // missing.
                if (int.TryParse(rows[0]["VariableValue"].ToString().Trim(), out islb))
                {
                    CallBackClass.IsuserLB = islb;
                }
            }
            else
            {
                // Used only when there is no ISUSELB row. The node text is parsed as an integer
                // without trimming, and it is ignored if parsing fails.
                XmlNodeList xnl = table.SelectNodes("SOHS/ISUSELB");
                if (xnl.Count > 0 && int.TryParse(xnl[0].InnerText, out islb))
                {
                    CallBackClass.IsuserLB = islb;
                }
            }
            //登陆的策略所属的组合[从DTSGlobalTable中的配置表中]
            rows = pDataTable.Select("VariableName='LoginPSV'");
            if (rows.Length > 0)
            {
                // The value must be exactly "portfolio,strategy". For example, "10,20" sets both
                // IDs and then looks up their version.
                string[] arr = rows[0]["VariableValue"].ToString().Trim().Split(',');
                if (arr.Length == 2)
                {
                    CallBackClass.Loginss_PortfolioID = arr[0];
                    CallBackClass.Loginss_StrategyID = arr[1];
                    // Both IDs must be assigned first, because GetLoginSSVersion compares its
                    // arguments with the Loginss fields to decide whether to fill Loginss_UserID.
                    CallBackClass.Loginss_VersionID = GetLoginSSVersion(CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID);
                }
            }
            // The XML is consulted when either ID is still an empty string, that is, when the row
            // was missing or did not split into two parts.
            if (CallBackClass.Loginss_PortfolioID == "" || CallBackClass.Loginss_StrategyID == "")
            {
                //登陆的策略所属的组合[从Server.config中的配置表中]
                XmlNodeList xnl = table.SelectNodes("SOHS/LoginPSV");
                if (xnl.Count > 0)
                {
                    // The LoginPSV node must have both portfolioID and strategyID attributes; if
                    // one is missing, reading its Value throws a NullReferenceException.
                    CallBackClass.Loginss_PortfolioID = xnl[0].Attributes["portfolioID"].Value.ToString();
                    CallBackClass.Loginss_StrategyID = xnl[0].Attributes["strategyID"].Value.ToString();
                    CallBackClass.Loginss_VersionID = GetLoginSSVersion(CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID);
                }

            }

            //SSM所属的组合[从DTSGlobalTable中的配置表中]
            rows = pDataTable.Select("VariableName='SSManagerPSV'");
            if (rows.Length > 0)
            {
                string[] arr = rows[0]["VariableValue"].ToString().Trim().Split(',');
                if (arr.Length == 2)
                {
                    // Same two-part rule as LoginPSV. If this pair equals the login pair, the
                    // lookup sets both Loginss_UserID and SSManager_UserID from the same row.
                    CallBackClass.SSManager_PortfolioID = arr[0];
                    CallBackClass.SSManager_StrategyID = arr[1];
                    CallBackClass.SSManager_VersionID = GetLoginSSVersion(CallBackClass.SSManager_PortfolioID, CallBackClass.SSManager_StrategyID);
                }
            }
            // The XML fallback follows the same empty-string test and attribute rules as the login
            // pair above.
            if (CallBackClass.SSManager_PortfolioID == "" || CallBackClass.SSManager_StrategyID == "")
            {
                //SSM所属的组合[从Server.config中的配置表中]
                XmlNodeList xnl = table.SelectNodes("SOHS/SSManagerPSV");
                if (xnl.Count > 0)
                {
                    CallBackClass.SSManager_PortfolioID = xnl[0].Attributes["portfolioID"].Value.ToString();
                    CallBackClass.SSManager_StrategyID = xnl[0].Attributes["strategyID"].Value.ToString();
                    CallBackClass.SSManager_VersionID = GetLoginSSVersion(CallBackClass.SSManager_PortfolioID, CallBackClass.SSManager_StrategyID);
                }
            }

            //是否对投资者ID进行不能重复检查
            rows = pDataTable.Select("VariableName='IsCheckInvestorPassword'");
            if (rows.Length > 0)
            {
                CallBackClass.IsCheckInvestorPassword = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //是否只允许在交易菜单的 添加 修改 删除投资者功能
            rows = pDataTable.Select("VariableName='IsCheckInTradeMenu'");
            if (rows.Length > 0)
            {
                CallBackClass.IsCheckInTradeMenu = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //是否对组合策略的认证码及投资者名称的唯一性进行限制
            rows = pDataTable.Select("VariableName='IsCheckPSVPassword'");
            if (rows.Length > 0)
            {
                CallBackClass.IsCheckPSVPassword = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //是否设置用户必须有一个组
            rows = pDataTable.Select("VariableName='UserMustHaveGroup'");
            if (rows.Length > 0)
            {
                CallBackClass.UserMustHaveGroup = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //帐号管理允许的类型
            rows = pDataTable.Select("VariableName='AccoutManager'");
            if (rows.Length > 0)
            {
                CallBackClass.AccoutManager = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //PriviledgeManager
            rows = pDataTable.Select("VariableName='PriviledgeManager'");
            if (rows.Length > 0)
            {
                CallBackClass.PriviledgeManager = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //允许哪些人开一个登陆策略
            rows = pDataTable.Select("VariableName='LoginSSManager'");
            if (rows.Length > 0)
            {
                CallBackClass.LoginSSManager = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //投资者ID是否唯一
            rows = pDataTable.Select("VariableName='InvestorIDIsOnly'");
            if (rows.Length > 0)
            {
                CallBackClass.InvestorIDIsOnly = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //交易方面报表[持仓明细]采用按交易顺序排序
            rows = pDataTable.Select("VariableName='SortedByTradeOrder4TMReport'");
            if (rows.Length > 0)
            {
                CallBackClass.SortedByTradeOrder4TMReport = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            // This file in the startup folder is optional. When its nodes are present, their inner
            // text is copied as is, without trimming or upper-casing.
            if (File.Exists(Application.StartupPath + "\\DTSWebSiteConfig.xml"))
            {
                XmlDocument tb = new XmlDocument();
                tb.Load(Application.StartupPath + "\\DTSWebSiteConfig.xml");
                //是否支持DTSWebSite
                XmlNodeList xl = tb.SelectNodes("DTSWebSiteConfig/IsSupportDTSWebSite");
                if (xl.Count > 0)
                {
                    CallBackClass.IsSupportDTSWebSite = xl[0].InnerText;
                }
                //DTSWebService的URL路径
                XmlNodeList xl2 = tb.SelectNodes("DTSWebSiteConfig/DTSWebServiceURL");
                if (xl2.Count > 0)
                {
                    CallBackClass.DTSWebServiceURL = xl2[0].InnerText;
                }
            }

            //控制用户的同时在线数目
            //0是不控制，1是控制
            rows = pDataTable.Select("VariableName='UserLimitCount'");
            if (rows.Length > 0)
            {
                CallBackClass.UserLimitCount = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //允许使用踢人功能
            //0是不控制，1是控制
            rows = pDataTable.Select("VariableName='EnableUserKick'");
            if (rows.Length > 0)
            {
                CallBackClass.EnableUserKick = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //存在登陆记录表
            rows = pDataTable.Select("VariableName='ISEnableLoginHistoryTable'");
            if (rows.Length > 0)
            {
                CallBackClass.ISEnableLoginHistoryTable = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //策略是收费模式
            rows = pDataTable.Select("VariableName='StrategyIsChargeMode'");
            // Without a StrategyIsChargeMode row, builds DH and TH get "1", and every other build
            // keeps the earlier value.
            if (rows.Length > 0)
            {
                CallBackClass.StrategyIsChargeMode = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }
            else
            {
                //在这两个版本中，策略的新建有强制要求为 收费策略。
                if (CommonClass.CurrentVersion == QuaveTro.DH || CommonClass.CurrentVersion == QuaveTro.TH)
                    CallBackClass.StrategyIsChargeMode = "1";
            }

            //是否转换拼音
            rows = pDataTable.Select("VariableName='EnableConvertPinYin'");
            if (rows.Length > 0)
            {
                CallBackClass.EnableConvertPinYin = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //EnableImportSMOCXLicence
            rows = pDataTable.Select("VariableName='EnableImportSMOCXLicence'");
            if (rows.Length > 0)
            {
                CallBackClass.EnableImportSMOCXLicence = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            // Cleared before the route lookups so that only rows found in this pass decide whether
            // the XML fallback runs.
            m_isfind = false;
            //服务器是否采用了路由功能
            rows = pDataTable.Select("VariableName='ISCHECKROUTE'");
            if (rows.Length > 0)
            {
                // The generic row is read first, and a build-specific row read next overrides it.
                // For example, on a client build, ISCHECKROUTE=1 together with
                // ISCHECKROUTE_CLIENT=0 leaves IsCheckRoute false.
                CallBackClass.IsCheckRoute = rows[0]["VariableValue"].ToString().Trim().ToUpper() == "1" ? true : false;
                m_isfind = true;
            }
            if (m_isClientVersion)
            {
                //服务器是否采用了路由功能，只在客户端部分生效
                rows = pDataTable.Select("VariableName='ISCHECKROUTE_CLIENT'");
                if (rows.Length > 0)
                {
                    CallBackClass.IsCheckRoute = rows[0]["VariableValue"].ToString().Trim().ToUpper() == "1" ? true : false;
                    m_isfind = true;
                }
            }
            else
            {
                //服务器是否采用了路由功能，只在SSM部分生效
                rows = pDataTable.Select("VariableName='ISCHECKROUTE_ADMIN'");
                if (rows.Length > 0)
                {
                    CallBackClass.IsCheckRoute = rows[0]["VariableValue"].ToString().Trim().ToUpper() == "1" ? true : false;
                    m_isfind = true;
                }
            }

            // The config XML is read only when none of the three route rows was found. Its text
            // must be exactly "1", with no trimming, to enable routing.
            if (!m_isfind)
            {
                XmlNodeList xnl = table.SelectNodes("SOHS/ISCHECKROUTE");
                if (xnl.Count > 0)
                {
                    CallBackClass.IsCheckRoute = xnl[0].InnerText == "1" ? true : false;
                }
            }

            //常用策略远程模式URL
            rows = pDataTable.Select("VariableName='OftenUsedStrategyURL'");
            if (rows.Length > 0)
            {
                CallBackClass.OftenUsedStrategyURL = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }
            //远程URL是一个
            rows = pDataTable.Select("VariableName='OftenUsedStrategyBackURL'");
            if (rows.Length > 0)
            {
                // Builds a primary,backup list joined by a comma. For example, primary "A" and
                // backup "B" give "A,B", and an empty primary with backup "B" gives "B". Both
                // parts are upper-cased.
                if (CallBackClass.OftenUsedStrategyURL != "")
                {
                    CallBackClass.OftenUsedStrategyURL += ",";
                }
                CallBackClass.OftenUsedStrategyURL += rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //策略交易情况URL[远程URL]--有一个主备的概念
            rows = pDataTable.Select("VariableName='WebTMURL'");
            if (rows.Length > 0)
            {
                CallBackClass.WebTMURL = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }
            //远程URL是一个
            rows = pDataTable.Select("VariableName='WebTMBackURL'");
            if (rows.Length > 0)
            {
                // Same joining rule as OftenUsedStrategyURL. An empty primary with backup "X"
                // gives "X", and primary "P" with backup "X" gives "P,X".
                if (CallBackClass.WebTMURL != "")
                {
                    CallBackClass.WebTMURL += ",";
                }
                CallBackClass.WebTMURL += rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //控制发布版本功能是否看到
            //IsShowPublishVersionMenu
            rows = pDataTable.Select("VariableName='IsShowPublishVersionMenu'");
            if (rows.Length > 0)
            {
                // On builds DH and TH the configured value is overwritten with "1", so the menu
                // shows there whatever the row says. With no row, these builds get "1" and every
                // other build gets "0".
                CallBackClass.IsShowPublishVersionMenu = rows[0]["VariableValue"].ToString().Trim().ToUpper();
                //在这两个版本中，发布版本功能总是可见
                if (CommonClass.CurrentVersion == QuaveTro.DH || CommonClass.CurrentVersion == QuaveTro.TH)
                    CallBackClass.IsShowPublishVersionMenu = "1";
            }
            else
            {
                //基金业协会要求
                if (CommonClass.CurrentVersion == QuaveTro.DH || CommonClass.CurrentVersion == QuaveTro.TH)
                    CallBackClass.IsShowPublishVersionMenu = "1";
                else
                    CallBackClass.IsShowPublishVersionMenu = "0";
            }
            //ISEnableCreditAmount
            rows = pDataTable.Select("VariableName='ISEnableCreditAmount'");
            if (rows.Length > 0)
            {
                CallBackClass.ISEnableCreditAmount = rows[0]["VariableValue"].ToString().Trim().ToUpper();
            }

            //是否开启锁定功能
            rows = pDataTable.Select("VariableName='IsMinimizedLock'");
            if (rows.Length > 0)
            {
                // The value is trimmed but not upper-cased. Only "1" or "0" changes
                // IsMinimizedLock, and any other text keeps the earlier value.
                string isreportExit = rows[0]["VariableValue"].ToString().Trim();
                if (isreportExit == "1")
                {
                    CallBackClass.IsMinimizedLock = true;
                }
                else if (isreportExit == "0")
                {
                    CallBackClass.IsMinimizedLock = false;
                }
            }
            //系统事件数据版本控制值
            rows = pDataTable.Select("VariableName='DTSSysEventVersion'");
            if (rows.Length > 0)
            {
                // Trimmed but kept in its original case, unlike most flags above. The same holds
                // for IsSMCheckLoginSS below.
                CallBackClass.DTSSysEventVersion = rows[0]["VariableValue"].ToString().Trim();
            }

            //是否配置SSM登陆才能看到
            rows = pDataTable.Select("VariableName='IsSMCheckLoginSS'");
            if (rows.Length > 0)
            {
                CallBackClass.IsSMCheckLoginSS = rows[0]["VariableValue"].ToString().Trim();
            }

            //是否显示大智慧下单的策略
            rows = pDataTable.Select("VariableName like 'DzhSendOrderStrategyVisible'");
            // The filter uses LIKE with no wildcard, so it matches the name exactly, as the "="
            // filters above do.
            if (rows.Length > 0)
            {
                CallBackClass.DzhSendOrderStrategyVisible = rows[0]["VariableValue"].ToString().Trim();
            }
        }

        //获取登陆策略的版本号
        private static string GetLoginSSVersion(string portfolioID, string strategyID)
        {
            // Queries the user-portfolio-strategy table through the client session with a filter
            // on PortfolioID, StrategyID and the SVNVersion pattern. Quotes in the IDs are doubled
            // by EscapeSql, and the "_1" suffix goes into the pattern as a constant.
            DTSUserPortfolioStrategyTable tb = new DTSUserPortfolioStrategyTable();
            string sqlStr = string.Format(" PortfolioID= '{0}' and StrategyID ='{1}' and SVNVersion like '%{2}'", EscapeSql(portfolioID), EscapeSql(strategyID), "_1");
            DataTable tb2 = tb.QueryTableSyncDBData(CallBackClass.ClientSession, sqlStr);
            // Only the first returned row is used. With no rows the method returns "" and leaves
            // both user-ID fields unchanged.
            if (tb2.Rows.Count > 0)
            {
                //获取登陆策略的组的用户
                if (portfolioID == CallBackClass.Loginss_PortfolioID && strategyID == CallBackClass.Loginss_StrategyID)
                {
                    // Runs only when the caller has already stored this pair in the Loginss
                    // fields, so the matching user ID is filled as a side effect of the version
                    // lookup.
                    CallBackClass.Loginss_UserID = tb2.Rows[0]["UserID"].ToString().Trim();
                }
                //获取登陆策略的组的用户
                if (portfolioID == CallBackClass.SSManager_PortfolioID && strategyID == CallBackClass.SSManager_StrategyID)
                {
                    // Independent of the check above, so a pair shared by the login and SSManager
                    // settings fills both user IDs from the same row.
                    CallBackClass.SSManager_UserID = tb2.Rows[0]["UserID"].ToString().Trim();
                }
                return tb2.Rows[0]["SVNVersion"].ToString().Trim();
            }
            return "";
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal; "O'Neil"
            // becomes "O''Neil". A null input is returned as null, which string.Format writes as
            // an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 是否为标准版
        /// </summary>
        /// <returns></returns>
        private static bool ISClientVersion()
        {
            // Returns true for the nine builds listed here and false for all others, including DH,
            // CJ and KK. That result makes the route lookup read ISCHECKROUTE_CLIENT instead of
            // ISCHECKROUTE_ADMIN.
            if (CommonClass.CurrentVersion == QuaveTro.QC || CommonClass.CurrentVersion == QuaveTro.OC
                || CommonClass.CurrentVersion == QuaveTro.DTS || CommonClass.CurrentVersion == QuaveTro.ZJ
                || CommonClass.CurrentVersion == QuaveTro.SK || CommonClass.CurrentVersion == QuaveTro.TH
                || CommonClass.CurrentVersion == QuaveTro.JS || CommonClass.CurrentVersion == QuaveTro.XC
                || CommonClass.CurrentVersion == QuaveTro.CSF)
            {
                return true;
            }
            return false;
        }

        private static string GetFormLayout()
        {
            // Returns the cached layout text as is. Callers treat null or empty as "no saved
            // layout".
            return m_StrLayout;
        }

        /// <summary>
        /// Looks up the saved position of a strategy's form in the cached layout. If the layout is
        /// null or empty, p and s are left as the caller passed them. If the layout exists but no
        /// entry matches, they are set to a sentinel position and size of -1.
        /// </summary>
        public static void GetSMLastLocationInfo(string portfolioID, string strategyID, ref Point p, ref Size s)
        {
            string strLayout = GetFormLayout();
            if (string.IsNullOrEmpty(strLayout))
                return;
            //读取布局文件，查找位置，如果存在用最后的位置，否则[-32000,-32000]位置，以系统显示为准
            XmlDocument document = new XmlDocument();
            // LoadXml throws if the cached text is not well-formed XML, so the layout string must
            // hold a complete document.
            document.LoadXml(strLayout);
            // The match is made on a Tab child whose PID and SID elements equal the given IDs. Its
            // parent Form element holds the X, Y, W and H children read below.
            XmlNodeList Nodes = document.SelectNodes(string.Format("Layout/Form/Tab[PID='{0}' and SID='{1}']", portfolioID, strategyID));
            if (Nodes != null && Nodes.Count > 0)
            {
                int x = 0, y = 0, w = 0, h = 0;
                // A value that is not an integer becomes 0, because TryParse sets its output to 0
                // on failure. If the X, Y, W or H child is missing, SelectSingleNode returns null
                // and reading InnerText throws.
                int.TryParse(Nodes[0].ParentNode.SelectSingleNode("X").InnerText.Trim(), out x); 
                int.TryParse(Nodes[0].ParentNode.SelectSingleNode("Y").InnerText.Trim(), out y);
                int.TryParse(Nodes[0].ParentNode.SelectSingleNode("W").InnerText.Trim(), out w);
                int.TryParse(Nodes[0].ParentNode.SelectSingleNode("H").InnerText.Trim(), out h);
                p.X = x;
                p.Y = y;
                s.Width = w;
                s.Height = h;
            }
            else
            {
                // With no saved entry, the position is set to (-32000, -32000).
                p.X = -32000;
                p.Y = -32000;
                // The size -1 by -1 marks that no saved size exists, so callers must check for it
                // before they apply the size to a form.
                s.Width = -1;
                s.Height = -1;
            }
        }
        #endregion
    }
}
