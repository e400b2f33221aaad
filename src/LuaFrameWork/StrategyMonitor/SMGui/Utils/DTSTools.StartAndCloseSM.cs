/*
 * Starts, finds and closes strategy monitor windows for three request types: L2C, VMSERVER, and
 * any other value, which is treated as local S_VM. StartAllTypeSM and CloseSM both fill default
 * keys and then turn the request into a match key. CanOpenDuplicateSM and CloseSM compare that key
 * with the open handlers in BaseForm.DicSystemDataHanlder. A new monitor starts either through an
 * argument string (StartSM or StartVMSM) or through a StrategyRunParam run in-process. Both paths
 * read shared static state from CallBackClass (owner, session, host, login values). The remaining
 * helpers open TM/DM windows, read and prune VELRITOR process rows in SQLite, parse start-argument
 * fields, look up a user's password and append investor details to a session string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork;
using DebugMonitor;
using log4net;
using LuaFrameWork.SMGui.Utils;
using System.Data;
using StrategyMonitor.SMGui.CustomerControls;
using SMLibrary;
using LuaFrameWork.SMGui;
using LuaFrameWork.SystemFile;
using TestMonitor;
using LuaFrameWork.LocalLuaVM;
using System.Runtime.InteropServices;
using StrategyMonitor.SMGui;
using ObdaNor.BRIVIFENGui;

namespace StrategyMonitor.SMGui.Utils
{
    public partial class DTSTools
    {
        /// <summary>
        /// Start SM
        /// </summary>
        /// <param name="paramDic">TYPE为SM类型，l2c:传过来的是portfolioid+strategyid.vm:传过来的是portfoliocode+VersionID(psv)-策略监控，s_vm:传过来的是portfolioCode+strategyguid+strategyversion-策略工作室代码；CanOpenDuplicateSM 1:可打开同一策略多次;0:不能打开同一策略多次</param>
        /// <returns>1:已经打开SM或启动成功 其他:未打开SM</returns>
        public static string StartAllTypeSM(Dictionary<string, string> paramDic)
        {
            //获取参数,检查参数
            string ret = "0";
            // Missing keys get defaults so every later paramDic[...] read finds its key. This
            // changes the caller's dictionary. CanOpenDuplicateSM defaults to "0", which refuses
            // duplicates. StrategyVisible defaults to "1". Every other key defaults to empty.
            if (!paramDic.ContainsKey("TYPE"))
            {
                paramDic["TYPE"] = "";
            }
            if (!paramDic.ContainsKey("CanOpenDuplicateSM"))
            {
                paramDic["CanOpenDuplicateSM"] = "0";
            }
            if (!paramDic.ContainsKey("PortfolioID"))
            {
                paramDic["PortfolioID"] = "";
            }
            if (!paramDic.ContainsKey("StrategyID"))
            {
                paramDic["StrategyID"] = "";
            }
            if (!paramDic.ContainsKey("StrategyGUID"))
            {
                paramDic["StrategyGUID"] = "";
            }
            if (!paramDic.ContainsKey("StrategyName"))
            {
                paramDic["StrategyName"] = "";
            }
            if (!paramDic.ContainsKey("StrategyVersion"))
            {
               paramDic["StrategyVersion"] = "";
            }
            if (!paramDic.ContainsKey("StrategyVisible"))
            {
                paramDic["StrategyVisible"] = "1";
            }
            // TYPE is compared after ToUpper, so "l2c" and "L2C" mean the same. Any value other
            // than L2C or VMSERVER, including an empty string, takes the S_VM branches below.
            string smType = paramDic["TYPE"].ToString();
            string portfolioID = "";
            string portfolioCode = "";
            string strategyID = "";
            string strategyGUID = "";
            string strategyVersion = "";
            string canOpenDuplicateSM = paramDic["CanOpenDuplicateSM"].ToString();

            // smParams holds only the keys that CanOpenDuplicateSM reads for this type. L2C uses
            // PortfolioID, StrategyID and VersionID. All other types use StrategyGUID.
            Dictionary<string, string> smParams = new Dictionary<string, string>();
            if (smType.ToUpper() == "L2C")
            {
                portfolioID = paramDic["PortfolioID"] == null ? string.Empty : paramDic["PortfolioID"].ToString();
                strategyID = paramDic["StrategyID"] == null ? string.Empty : paramDic["StrategyID"].ToString();
                // The version comes from the database row for the current owner. If no row exists,
                // VersionID stays empty, so only open handlers with an empty VersionID can match.
                Dictionary<string, string> psvInfo = GetPSVInfoFromDB(portfolioID, strategyID);
                smParams["PortfolioID"] = portfolioID;
                smParams["StrategyID"] = strategyID;
                smParams["VersionID"] = psvInfo.ContainsKey("SVNVersion") ? psvInfo["SVNVersion"] : string.Empty;
            }
            else if (smType.ToUpper() == "VMSERVER")
            {
                // For VMSERVER the PortfolioID key is read as a portfolio code. If it is present,
                // the caller's StrategyGUID is used as given. If it is empty, the GUID is looked
                // up by strategy name through the web service.
                portfolioCode = paramDic["PortfolioID"] == null ? string.Empty : paramDic["PortfolioID"].ToString();
                if (!string.IsNullOrEmpty(portfolioCode))
                {
                    smParams["StrategyGUID"] = paramDic["StrategyGUID"] == null ? string.Empty : paramDic["StrategyGUID"].ToString();
                }
                else
                {
                    string name = paramDic["StrategyName"] == null ? string.Empty : paramDic["StrategyName"].ToString();
                    WebServices4SM psvWS = WebServices4SM.Instance;
                    DataTable dt = null;
                    try
                    {
                        // Any exception from the web service call is logged at Info level and
                        // swallowed. dt then stays null, and the check below ends the call.
                        dt = WebServices4SM.MainInterface.GDTSStrategyMapServerpsvGetByStrategyName(name, CallBackClass.OwnerID);
                    }
                    catch (Exception e)
                    {
                        log.Info(e);
                    }
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        log.ErrorFormat("Start vm byname failed ! can not find strategyinfo strategyGUID :{0}", strategyGUID);
                        // This returns "" rather than "0". Under the documented contract, anything
                        // other than "1" means no monitor was opened.
                        return "";
                    }
                    // When several rows match the name, only the first row's GUID is used.
                    smParams["StrategyGUID"] = dt.Rows[0]["StrategyGUID"].ToString().Trim();
                }
            }
            else
            {
                //S_VM模式
                string name = paramDic["StrategyName"] == null ? string.Empty : paramDic["StrategyName"].ToString();
                strategyGUID = paramDic["StrategyGUID"] == null ? string.Empty : paramDic["StrategyGUID"].ToString();
                // A non-empty StrategyName takes precedence over StrategyGUID. The GUID is then
                // taken from the StrategyNode found by name.
                if (!string.IsNullOrEmpty(name))
                {
                    StrategyNode sn = GetStrategyInfoByStrategyName(name, true,false);
                    smParams["StrategyGUID"] = sn.StrategyGuid;
                }
                else
                {
                    smParams["StrategyGUID"] = strategyGUID;
                }
            }
            ////首先检查是否已经打开了SM
            bool bHaveOpenedSM = CanOpenDuplicateSM(smType, canOpenDuplicateSM, smParams);
            if (bHaveOpenedSM)
            {
                //如果已经打开SM返回“1”
                ret = "1";
                return ret;
            }
            // The launch phase reads the inputs again from paramDic. It does not reuse the values
            // resolved above; only smParams fed the duplicate check.
            if (smType.ToUpper() == "L2C")
            {
                portfolioID = paramDic["PortfolioID"] == null ? string.Empty : paramDic["PortfolioID"].ToString();
                strategyID = paramDic["StrategyID"] == null ? string.Empty : paramDic["StrategyID"].ToString();
                // L2C goes through StartSM with client mode "3" and an empty GUID and version.
                // StartSM looks up the database row again and returns "0" if the row is missing.
                ret = StartSM("3", portfolioID, strategyID, "", "",paramDic);
            }
            else if (smType.ToUpper() == "VMSERVER")
            {
                portfolioID = paramDic["PortfolioID"] == null ? string.Empty : paramDic["PortfolioID"].ToString();
                strategyID = paramDic["StrategyID"] == null ? string.Empty : paramDic["StrategyID"].ToString();
                strategyGUID = paramDic["StrategyGUID"] == null ? string.Empty : paramDic["StrategyGUID"].ToString();
                strategyVersion = paramDic["StrategyVersion"] == null ? string.Empty : paramDic["StrategyVersion"].ToString();
                // When a portfolio ID is given, StartSM is called with mode "11" and the caller's
                // GUID and version. StartSM still needs a matching row in
                // DTSUserPortfolioStrategyTable for the current owner.
                if (!string.IsNullOrEmpty(portfolioID))
                {
                    ret = StartSM("11", portfolioID, strategyID, strategyGUID, strategyVersion,paramDic);
                }
                else
                {
                    // Without a portfolio ID, the name lookup runs again, because the table from
                    // the duplicate-check phase was not kept. Every launch value is then taken
                    // from the first row it returns.
                    string name = paramDic["StrategyName"] == null ? string.Empty : paramDic["StrategyName"].ToString();
                    WebServices4SM psvWS = WebServices4SM.Instance;
                    DataTable dt = null;
                    try
                    {
                        dt = WebServices4SM.MainInterface.GDTSStrategyMapServerpsvGetByStrategyName(name, CallBackClass.OwnerID);
                    }
                    catch (Exception e)
                    {
                        log.Info(e);
                    }
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        log.ErrorFormat("Start vm byname failed ! can not find strategyinfo strategyGUID :{0}", strategyGUID);
                        return "";
                    }
                    strategyID = dt.Rows[0]["StrategyID_DTSServer"].ToString().Trim();
                    portfolioID = dt.Rows[0]["PortfolioID_DTSServer"].ToString().Trim();
                    // portfolioCode is set here, but psParam below fills both PortfolioID and
                    // PortfolioCode from portfolioID. Both values come from the same
                    // PortfolioID_DTSServer column.
                    portfolioCode = dt.Rows[0]["PortfolioID_DTSServer"].ToString().Trim();
                    string versionID = dt.Rows[0]["VersionID_DTSServer"].ToString().Trim();
                    strategyGUID = dt.Rows[0]["StrategyGUID"].ToString().Trim();
                    strategyVersion = dt.Rows[0]["StrategyVersion"].ToString().Trim();

                    // StartVMSM reads each of these keys with the indexer, so this dictionary must
                    // carry all of them. ClientMode is fixed to "11", the same mode StartSM gets
                    // in the portfolio branch.
                    Dictionary<string, string> psParam = new Dictionary<string, string>();
                    psParam["StrategyID"] = strategyID;
                    psParam["StrategyName"] = name;
                    psParam["PortfolioID"] = portfolioID;
                    psParam["PortfolioCode"] = portfolioID;
                    psParam["SVNVersion"] = versionID;
                    psParam["StrategyGUID"] = strategyGUID;
                    psParam["StrategyVersion"] = strategyVersion;
                    psParam["UserID"] = CallBackClass.OwnerID;
                    psParam["ClientMode"] = "11";
                    string strVisible = paramDic["StrategyVisible"] == null ? string.Empty : paramDic["StrategyVisible"].ToString();
                    if (!string.IsNullOrEmpty(strVisible))
                    {
                        psParam["StrategyVisible"] = strVisible;
                    }
                    ret = StartVMSM(psParam);
                }
            }
            else
            {
                // The local path builds a StrategyRunParam and opens the monitor in-process
                // through StrategyMonitorHandler, instead of passing an argument string as StartSM
                // and StartVMSM do.
                StrategyRunParam rp = new StrategyRunParam();
                strategyGUID = paramDic["StrategyGUID"] == null ? string.Empty : paramDic["StrategyGUID"].ToString();
                // This one GUID skips the strategy lookup and runs the ChooseStock XML/Lua pair
                // from lua\backtest under the application's startup path, with fixed name and
                // version values.
                if (strategyGUID == "db5f48ecde164902997deb77029d9e3b")
                {
                    rp.ClientMode = ClientMode.LocalHostSM;
                    rp.StrategyGUID = "db5f48ecde164902997deb77029d9e3b";
                    rp.StrategyName = "策略回测";
                    rp.StrategyUserVersion = "1.0.0801";
                    rp.XmlFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.xml";
                    rp.LuaFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.lua";
                    rp.StrategyRunMode = StrategyRunMode.PureLuaLocal;
                    rp.PortfolioID = "";
                    rp.StrategyID = "";
                    rp.SVNVersion = "";
                    rp.X = 0;
                    rp.Y = 0;
                    // The window is placed at (0,0) and sized to the primary screen's working
                    // area.
                    rp.Width = Screen.PrimaryScreen.WorkingArea.Width;
                    rp.Height = Screen.PrimaryScreen.WorkingArea.Height;
                    rp.ParamFormHandle = CallBackClass.MainControlFormHanlde;
                    rp.UserID = CallBackClass.OwnerID;
                    string strVisible = paramDic["StrategyVisible"] == null ? string.Empty : paramDic["StrategyVisible"].ToString();
                    if (!string.IsNullOrEmpty(strVisible))
                    {
                        rp.StrategyVisible = strVisible;
                    }
                    // RunStrategyMonitor returns the form. The FormClosed handler is attached
                    // after the form has been created, and both handlers passed here have empty
                    // bodies.
                    LuaFrameWork.SMGui.MainForm mainForm = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, new EventHandler(PureLuaSMOpenEvent));
                    //最后SM退出的事件
                    mainForm.FormClosed += new FormClosedEventHandler(mainForm_FormClosed);
                    // Success is reported as soon as the form object exists; nothing checks
                    // whether the strategy actually started.
                    ret = "1";
                }
                else
                {
                    string name = paramDic["StrategyName"] == null ? string.Empty : paramDic["StrategyName"].ToString();
                    StrategyNode sn;
                    // As in the duplicate check, a strategy name takes precedence over the GUID
                    // when choosing which lookup to run.
                    if (!string.IsNullOrEmpty(name))
                    {
                        sn = GetStrategyInfoByStrategyName(name, true,false);
                    }
                    else 
                    {
                        sn = GetStrategyInfoByStrategyGuid(strategyGUID,true,false);
                    }                    
                    // An empty StrategyName on the returned node is read as "not found". In that
                    // case ret keeps its initial "0".
                    if (!string.IsNullOrEmpty(sn.StrategyName))
                    {
                        rp.ClientMode = ClientMode.LocalHostSM;
                        rp.StrategyGUID = sn.StrategyGuid;
                        rp.StrategyName = sn.StrategyName;
                        rp.StrategyUserVersion = sn.Version;
                        rp.XmlFileName = sn.XmlFileName;
                        rp.LuaFileName = sn.LuaFileName;
                        rp.StrategyRunMode = StrategyRunMode.PureLuaLocal;
                        rp.PortfolioID = "";
                        rp.StrategyID = "";
                        rp.SVNVersion = "";
                        rp.X = 0;
                        rp.Y = 0;
                        rp.Width = Screen.PrimaryScreen.WorkingArea.Width;
                        rp.Height = Screen.PrimaryScreen.WorkingArea.Height;
                        rp.ParamFormHandle = CallBackClass.MainControlFormHanlde;
                        rp.UserID = CallBackClass.OwnerID;
                        string strVisible = paramDic["StrategyVisible"] == null ? string.Empty : paramDic["StrategyVisible"].ToString();
                        if (!string.IsNullOrEmpty(strVisible))
                        {
                            rp.StrategyVisible = strVisible; 
                        }
                        LuaFrameWork.SMGui.MainForm mainForm = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, new EventHandler(PureLuaSMOpenEvent));
                        //最后SM退出的事件
                        mainForm.FormClosed += new FormClosedEventHandler(mainForm_FormClosed);
                        ret = "1";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal. For
            // example, O'Neil becomes O''Neil. null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取PSV信息
        /// </summary>
        /// <param name="portfolioID">PortfolioID</param>
        /// <param name="strategyID">StrategyID</param>
        /// <returns>PSV相关数据</returns>
        static Dictionary<string, string> GetPSVInfoFromDB(string portfolioID, string strategyID)
        {
            // The query is filtered by the current owner (CallBackClass.OwnerID). The same
            // portfolio/strategy pair belonging to another user therefore returns no row.
            string sqlPSV = string.Format(@" select ps.UserID,ps.PortfolioID,p.PortfolioCode,s.StrategyID,s.StrategyName,ps.SVNVersion from DTSUserPortfolioStrategyTable ps " +
                @" inner join DTSStrategyListTable s   on ps.StrategyID = s.StrategyID " +
                @" inner join DTSPortfolioTable p on p.PortfolioID = ps.PortfolioID " +
                @" where ps.UserID ='{0}' and ps.PortfolioID = '{1}' and ps.StrategyID ='{2}' ", EscapeSqlValue(CallBackClass.OwnerID), EscapeSqlValue(portfolioID), EscapeSqlValue(strategyID));

            DataTable dtPSVInfo = dbAccess.GetUserPSInfoData(CallBackClass.ClientSession, sqlPSV);
            Dictionary<string, string> psvInfo = new Dictionary<string, string>();
            // With no row, the dictionary is empty. Callers check Count == 0 or ContainsKey before
            // reading. When several rows match, only the first is read.
            if (dtPSVInfo.Rows.Count > 0)
            {
                psvInfo["UserID"] = dtPSVInfo.Rows[0]["UserID"].ToString();
                psvInfo["PortfolioCode"] = dtPSVInfo.Rows[0]["PortfolioCode"].ToString();
                psvInfo["StrategyName"] = dtPSVInfo.Rows[0]["StrategyName"].ToString();
                psvInfo["SVNVersion"] = dtPSVInfo.Rows[0]["SVNVersion"].ToString();
            }
            return psvInfo;
        }

        /// <summary>
        /// Returns true only when a matching open handler was found and activated. Passing "1" for
        /// canOpenDuplicateSM skips the scan, so the result is then always false and a new instance
        /// is started.
        /// </summary>
        private static bool CanOpenDuplicateSM(string smType, string canOpenDuplicateSM, Dictionary<string, string> smParams)
        {
            bool isHaveOpening = false;
            if (canOpenDuplicateSM != "1")
            {
                // Every open monitor handler is scanned. The first one that matches is activated,
                // and the method returns at once.
                foreach (SystemDataHanlder sdh in BaseForm.DicSystemDataHanlder.Values)
                {
                    if (smType.ToUpper() == "L2C")
                    {
                        // L2C matches on the full portfolio, strategy and version triple, whatever
                        // the handler's client mode.
                        if (sdh.PortfolioID == smParams["PortfolioID"] && sdh.StrategyID == smParams["StrategyID"] && sdh.VersionID == smParams["VersionID"])
                        {
                            ActivateMainForm(sdh);
                            isHaveOpening = true;
                            return isHaveOpening;

                        }

                    }
                    else if (smType.ToUpper() == "VMSERVER")
                    {
                        // VMSERVER matches only BackgroundRunVM handlers, and compares by GUID
                        // alone.
                        if (sdh.ClientMode == ClientMode.BackgroundRunVM && sdh.StrategyGUID == smParams["StrategyGUID"])
                        {
                            ActivateMainForm(sdh);
                            isHaveOpening = true;
                            return isHaveOpening;
                        }
                    }
                    else
                    {
                        // Every other type matches LocalHostSM or LocalStrategyStudio handlers by
                        // GUID. This lets a local request find an instance opened from the
                        // strategy studio.
                        if (sdh.ClientMode == ClientMode.LocalHostSM || sdh.ClientMode == ClientMode.LocalStrategyStudio)
                        {
                            if (sdh.StrategyGUID == smParams["StrategyGUID"])
                            {
                                ActivateMainForm(sdh);
                                isHaveOpening = true;
                                return isHaveOpening;
                            }
                        }
                    }
                }
            }
            return isHaveOpening;
        }

        private static void ActivateMainForm(SystemDataHanlder sdh)
        {
            if (sdh == null)
            {
                return;
            }
            // For background L2C/VM handlers, ControlSS Start is sent with the handler's triple
            // before the window is shown. If any part of the triple is empty, the method returns
            // without showing a window.
            if (sdh.ClientMode == ClientMode.BackgroundRunL2C || sdh.ClientMode == ClientMode.BackgroundRunVM)
            {
                if (string.IsNullOrEmpty(sdh.PortfolioID) || string.IsNullOrEmpty(sdh.StrategyID) || string.IsNullOrEmpty(sdh.VersionID))
                {
                    return;
                }
                CallBackClass.ControlSS(SSEnum.Start, sdh.PortfolioID, sdh.StrategyID, sdh.VersionID);
            }
            // A handler can have no form. In that case only the ControlSS call above takes effect.
            if (sdh.MainFormInstance == null)
            {
                return;
            }
            // ShowWindow is called only for a minimized form, with the handle cast to int to fit
            // BaseForm.ShowWindow. Activate is then called in every case.
            if (sdh.MainFormInstance.WindowState == FormWindowState.Minimized)
            {
                BaseForm.ShowWindow((int)sdh.MainFormInstance.Handle, 9);
            }
            sdh.MainFormInstance.Activate();
        }

        /// <summary>
        /// Start SM
        /// </summary>
        /// <param name="clientMode">3 正常模式 </param>
        /// <param name="portfolioID">portfolioID</param>
        /// <param name="strategyID">strategyID</param>
        /// <returns>1: ok 0:failure</returns>
        static public string StartSM(string clientMode, string portfolioID, string strategyID, string strategyGUID, string strategyVersion,Dictionary<string, string> paramDic)
        {
            // If no database row matches, the method returns "0" before any ControlSS call or
            // launch takes place.
            Dictionary<string, string> psvInfo = GetPSVInfoFromDB(portfolioID, strategyID);
            if (psvInfo.Count == 0)
            {
                log.InfoFormat("not find psvinfo by userID:{0} pid:{1} sid:{2} ", CallBackClass.OwnerID, portfolioID, strategyID);
                return "0";
            }
            // The portfolio code, name, version and user all come from the joined database row,
            // not from the caller.
            string portfolioCode = psvInfo["PortfolioCode"];
            string name = psvInfo["StrategyName"];
            string versionID = psvInfo["SVNVersion"];
            string userId = psvInfo["UserID"];
            // ControlSS Start is sent before the monitor is launched, using the version taken from
            // the database.
            CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, versionID);

            // The route string has its spaces replaced with '◎' so it stays a single token in the
            // argument string.
            string strRouteInfo = CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
            strRouteInfo = strRouteInfo.Replace(' ', '◎');
            // Arguments are space-separated flag/value pairs. An empty value leaves two separators
            // in a row; spaces in the name and the owner's name go as '◎', which the monitor swaps
            // back, but any space inside portfolioCode or another value splits it across tokens.
            string strParam = "-p " + portfolioID + " -s " + strategyID + " -v " + versionID + " -u " + userId +
                                 " -n " + name.Replace(' ', '◎') + " -a " + CallBackClass.MainControlFormHanlde + " -i " + CallBackClass.HostIp + " -t " + CallBackClass.HostPort +
                                 " -b " + CallBackClass.OwnerName.Replace(' ', '◎') +
                " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT + " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT +
                " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT +
                " -ut " + CallBackClass.OwnerType +
                                     " -m " + portfolioCode +
                " -sslport " + CallBackClass.SSLPort +
                " -LoginSeq " + CallBackClass.LoginSequence +
                                " -LoginRoute " + strRouteInfo +
                                " -LoginSSP " + CallBackClass.Loginss_PortfolioID +
                                " -LoginSSS " + CallBackClass.Loginss_StrategyID +
                                " -LoginSSV " + CallBackClass.Loginss_VersionID
                                + " ClientMode " + clientMode +
                                " -strategyGUID " + strategyGUID +
                                " -strategyVersion " + strategyVersion;
                // The visibility flag is appended as " STRATEGYVISIBLE " without a dash. StartVMSM
                // appends " -StrategyVisible " instead.
                string visible = paramDic["StrategyVisible"] == null ? string.Empty : paramDic["StrategyVisible"].ToString();
                if (!string.IsNullOrEmpty(visible))
                {
                    strParam += " STRATEGYVISIBLE " + visible;
                }
            // "1" is returned as soon as RunStrategyMonitor returns. The only "0" result comes
            // from a missing database row.
            StrategyMonitorHandler.GetInstance().RunStrategyMonitor(strParam);
            log.InfoFormat("open sm ,parameter:{0}", strParam);
            return "1";
        }

        /// <summary>
        /// Start SM
        /// </summary>
        /// <param name="psvInfo">key:"UserID""PortfolioCode""StrategyID""StrategyName"SVNVersion"</param>
        /// <returns>1: ok 0:failure</returns>
        static public string StartVMSM(Dictionary<string, string> psvInfo)
        {
            // Every key is read with the indexer, so a missing key throws. The values are used as
            // given, with no database lookup, so a VMSERVER strategy with no
            // DTSUserPortfolioStrategyTable row can still start.
            string portfolioID = psvInfo["PortfolioID"];
            string strategyID = psvInfo["StrategyID"];
            string strategyGUID = psvInfo["StrategyGUID"];
            string strategyVersion = psvInfo["StrategyVersion"];
            string portfolioCode = psvInfo["PortfolioCode"];
            string name = psvInfo["StrategyName"];
            string versionID = psvInfo["SVNVersion"];
            string userId = psvInfo["UserID"];
            string clientMode = psvInfo["ClientMode"];
            CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, versionID);

            // The argument string is built like StartSM's, except that clientMode comes from the
            // dictionary and the visibility flag below is spelled differently.
            string strRouteInfo = CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
            strRouteInfo = strRouteInfo.Replace(' ', '◎');
            string strParam = "-p " + portfolioID + " -s " + strategyID + " -v " + versionID + " -u " + userId +
                                 " -n " + name.Replace(' ', '◎') + " -a " + CallBackClass.MainControlFormHanlde + " -i " + CallBackClass.HostIp + " -t " + CallBackClass.HostPort +
                                 " -b " + CallBackClass.OwnerName.Replace(' ', '◎') +
                " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT + " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT +
                " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT +
                " -ut " + CallBackClass.OwnerType +
                                     " -m " + portfolioCode +
                " -sslport " + CallBackClass.SSLPort +
                " -LoginSeq " + CallBackClass.LoginSequence +
                                " -LoginRoute " + strRouteInfo +
                                " -LoginSSP " + CallBackClass.Loginss_PortfolioID +
                                " -LoginSSS " + CallBackClass.Loginss_StrategyID +
                                " -LoginSSV " + CallBackClass.Loginss_VersionID
                                + " ClientMode " + clientMode +
                                " -strategyGUID " + strategyGUID +
                                " -strategyVersion " + strategyVersion;
                // The flag is appended only when visible is non-empty. StartAllTypeSM adds the key
                // only in that case.
                string visible = psvInfo["StrategyVisible"];
                if (!string.IsNullOrEmpty(visible))
                {
                    strParam += " -StrategyVisible " + visible;
                }
            StrategyMonitorHandler.GetInstance().RunStrategyMonitor(strParam);
            log.InfoFormat("open sm ,parameter:{0}", strParam);
            return "1";
        }

        /// <summary>
        /// 从xml文档获取数据
        /// </summary>
        /// <param name="xmlDoc">xmlDoc</param>
        /// <param name="path">path</param>
        ///<returns>数据内容</returns>
        static string GetXmlInnerText(XmlDocument xmlDoc, string path)
        {
            // path is an XPath expression. The first matching node's text is returned, or "" when
            // nothing matches.
            XmlNode node = xmlDoc.SelectSingleNode(path);
            if (node != null)
            {
                return node.InnerText;
            }
            return "";
        }

        /// <summary>
        /// 关闭SM
        /// </summary>
        /// <param name="paramDic">TYPE为SM类型，l2c:传过来的是portfolioid+strategyid.vm:传过来的是portfoliocode+VersionID(psv)-策略监控，s_vm:传过来的是portfolioCode+strategyguid+strategyversion-策略工作室代码</param>
        public static void CloseSM(Dictionary<string, string> paramDic)
        {
            // CloseSM fills the same identity defaults as StartAllTypeSM, but has no duplicate,
            // version or visibility keys.
            if (!paramDic.ContainsKey("TYPE"))
            {
                paramDic["TYPE"] = "";
            }
            if (!paramDic.ContainsKey("PortfolioID"))
            {
                paramDic["PortfolioID"] = "";
            }
            if (!paramDic.ContainsKey("StrategyID"))
            {
                paramDic["StrategyID"] = "";
            }
            if (!paramDic.ContainsKey("StrategyGUID"))
            {
                paramDic["StrategyGUID"] = "";
            }
            if (!paramDic.ContainsKey("StrategyName"))
            {
                paramDic["StrategyName"] = "";
            }
            string smType = paramDic["TYPE"] == null ? string.Empty : paramDic["TYPE"].ToString();
            string portfolioID = paramDic["PortfolioID"] == null ? string.Empty : paramDic["PortfolioID"].ToString();
            string strategyID = paramDic["StrategyID"] == null ? string.Empty : paramDic["StrategyID"].ToString();
            string versionID = string.Empty;
            string strategyGUID = paramDic["StrategyGUID"] == null ? string.Empty : paramDic["StrategyGUID"].ToString();

            // The GUID or version is resolved by the same rules StartAllTypeSM uses, so that the
            // match below finds the instance that method started.
            if (smType.ToUpper() == "L2C")
            {
                Dictionary<string,string> psvInfo = GetPSVInfoFromDB(portfolioID,strategyID);
                versionID = psvInfo.ContainsKey("SVNVersion") ? psvInfo["SVNVersion"] : string.Empty;
            }
            else if (smType.ToUpper() == "VMSERVER")
            {
                    // With a portfolio ID given, the caller's StrategyGUID is used unchanged.
                    // Without one, the GUID is looked up by strategy name.
                    if (string.IsNullOrEmpty(portfolioID)) 
                {
                    string name = paramDic["StrategyName"] == null ? string.Empty : paramDic["StrategyName"].ToString();
                    WebServices4SM psvWS = WebServices4SM.Instance;
                    DataTable dt = null;
                    try
                    {
                        dt = WebServices4SM.MainInterface.GDTSStrategyMapServerpsvGetByStrategyName(name,CallBackClass.OwnerID);
                    }
                    catch (Exception e)
                    {
                        log.Info(e);
                    }
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        log.ErrorFormat("Start vm byname failed ! can not find strategyinfo strategyGUID :{0}", strategyGUID);
                        // If the lookup fails, the method returns without closing anything and
                        // without telling the caller.
                        return;
                    }
                    strategyGUID = dt.Rows[0]["StrategyGUID"].ToString().Trim();
                }    
            }
            else
            {
                //S_VM模式
                string name = paramDic["StrategyName"] == null ? string.Empty : paramDic["StrategyName"].ToString();
                // In the S_VM branch, a name replaces the caller's GUID. With no name, the
                // StrategyGUID from paramDic is used.
                if (!string.IsNullOrEmpty(name))
                {
                    StrategyNode sn = GetStrategyInfoByStrategyName(name, true, false);
                    strategyGUID = sn.StrategyGuid;
                }
            }
            // Matching follows the same per-type rules as CanOpenDuplicateSM, and only the first
            // matching handler's form is closed.
            foreach (SystemDataHanlder sdh in BaseForm.DicSystemDataHanlder.Values)
            {
                if (smType.ToUpper() == "L2C")
                {
                    if (sdh.PortfolioID == portfolioID && sdh.StrategyID == strategyID && sdh.VersionID == versionID)
                    {
                        log.InfoFormat("CloseSM type：{0}， portfoloid:{1}, StrategyID:{2}, VersionID:{3}",smType,sdh.PortfolioID,sdh.StrategyID,sdh.VersionID);
                        // isNeedShowDialog is set to false on the form before Close is called.
                        sdh.MainFormInstance.isNeedShowDialog = false;
                        sdh.MainFormInstance.Close();
                        return;
                    }
                }
                else if (smType.ToUpper() == "VMSERVER")
                {
                    if (sdh.ClientMode == ClientMode.BackgroundRunVM && sdh.StrategyGUID == strategyGUID)
                    {
                        log.InfoFormat("CloseSM type：{0}， StrategyGuid:{1}, clientmode", smType, sdh.StrategyGUID, sdh.ClientMode);
                        sdh.MainFormInstance.isNeedShowDialog = false;
                        sdh.MainFormInstance.Close(); 
                        return;
                    }
                    
                }
                else
                {
                    if (sdh.ClientMode == ClientMode.LocalHostSM || sdh.ClientMode == ClientMode.LocalStrategyStudio)
                    {
                        if (sdh.StrategyGUID == strategyGUID)
                        {
                            log.InfoFormat("CloseSM type：{0}， StrategyGuid:{1}, clientmode", smType, sdh.StrategyGUID, sdh.ClientMode);
                            sdh.MainFormInstance.isNeedShowDialog = false;
                            sdh.MainFormInstance.Close();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both handlers have empty bodies. They are subscribed by the local launch path of
        /// StartAllTypeSM.
        /// </summary>
        static void mainForm_FormClosed(object sender, FormClosedEventArgs e)
        { 
        }

        static void PureLuaSMOpenEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Start TM
        /// </summary>
        public static void StartTM(string parameters)
        {
            // The parameter string is passed to the TestMonitor handler unchanged and then logged.
            // StartDM does the same for the DebugMonitor.
            TestMonitorHandler.GetInstance().ShowMainForm(parameters);
            log.InfoFormat("open tm ,parameter:{0}", parameters);
        }

        /// <summary>
        /// Start DM
        /// </summary>
        public static void StartDM(string parameters)
        {
            DebugMonitorHandler.GetInstance().ShowMainForm(parameters);
            log.InfoFormat("open dm ,parameter:{0}", parameters);
        }

        /// <summary>
        /// 获取所有DTS策略精灵的环境信息
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, VELRITORInfo> GetVELRITOREnvironmentInfo()
        {
            //获取策略精灵环境变量
            Dictionary<string, VELRITORInfo> DTSUserAndHandle = new Dictionary<string, VELRITORInfo>();
            // Rows are checked one by one. A row is deleted when its handle does not parse as an
            // int, is no longer a window, or belongs to a module whose path lacks "velritor".
            DataTable dt1 = SQLLiteHelper.GetInstance().GetData4SMProcess("select * from VELRITORProcessInfo");
            if (dt1 != null)
            {
                foreach (DataRow dr in dt1.Rows)
                {
                    // The handle is stored as text and parsed as a 32-bit int before being cast to
                    // IntPtr for the window checks.
                    int handle = 0;                    
                    if (int.TryParse(dr["ControlBarHandle"].ToString(), out handle))
                    {
                        if (IsWindow((IntPtr)handle))
                        {
                            // The module path is compared in lower case, so the "velritor" check
                            // ignores case.
                            if (GetWindowModuleFileName((IntPtr)handle).ToLower().IndexOf("velritor") >= 0)
                            {
                                // StartArgument is split on single spaces. Flags are compared in
                                // lower case, and each flag's value is the token that follows it.
                                string startArgument =  dr["StartArgument"] == null ? string.Empty : dr["StartArgument"].ToString();
                                string[] temp1 = startArgument.Split(' ');
                                string strCompanyCode = "", strUserCode = "", strDzhUserID = "";
                                for (int i = 0; i < temp1.Length; i++)
                                {
                                    if (temp1[i].ToLower() == "-companycode")
                                    {
                                        strCompanyCode = temp1[i + 1];
                                    }
                                    if (temp1[i].ToLower() == "-u")
                                    {
                                        strUserCode = temp1[i + 1];
                                    }
                                    if (temp1[i].ToLower() == "-dzhu")
                                    {
                                        strDzhUserID = temp1[i + 1];
                                    }
                                    if (temp1[i].ToLower() == "-opensm")
                                    {
                                        string strTemp;
                                        strTemp = temp1[i + 1].Trim();
                                        string[] arrTemp = strTemp.Split(',');
                                        if (arrTemp.Length >= 14)
                                        {
                                            string strDLLPath;
                                            strDLLPath = arrTemp[13];
                                        }
                                    }
                                }

                                // The key joins company and user with "_". For example, "A1" and
                                // "u7" give "A1_u7". A later row with the same key replaces the
                                // earlier one, and rows missing both flags share the key "_".
                                string Instance = strCompanyCode + "_" + strUserCode;
                                VELRITORInfo info = new VELRITORInfo();
                                info.CompanyCode = strCompanyCode;
                                info.DTSUserID = strUserCode;
                                info.DZHUserID = strDzhUserID;
                                info.MainControlBarHandle = (IntPtr)handle;
                                info.StartArgument = startArgument;
                                DTSUserAndHandle[Instance] = info;
                            }
                            else
                            {
                                // The row is deleted by its ID, with the ID escaped like every
                                // other value placed in SQL text in this class.
                                SQLLiteHelper.GetInstance().ExecuteNonQuery(string.Format("delete from VELRITORProcessInfo where ID='{0}'", EscapeSqlValue(dr["ID"].ToString())));
                            }
                        }
                        else
                        {
                            SQLLiteHelper.GetInstance().ExecuteNonQuery(string.Format("delete from VELRITORProcessInfo where ID='{0}'", EscapeSqlValue(dr["ID"].ToString())));
                        }
                    }
                    else
                    {
                        SQLLiteHelper.GetInstance().ExecuteNonQuery(string.Format("delete from VELRITORProcessInfo where ID='{0}'", EscapeSqlValue(dr["ID"].ToString())));
                    }
                }
            }
            return DTSUserAndHandle;
        }

        /// <summary>
        /// 从策略精灵启动参数获取某字段的值
        /// </summary>
        /// <param name="startArgument">策略精灵启动参数</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>字端取值</returns>
        public static string GetFieldValueFromSMArgs(string startArgument, string fieldName)
        {
            // Both strings are lower-cased, so the match ignores case and the value returned is
            // lower case. For "-U ABC -n x" with "u", the search finds "-u" at 0, the split gives
            // ["-u","abc",...], and the method returns "abc".
            startArgument = startArgument.ToLower();
            fieldName = fieldName.ToLower();
            // IndexOf takes the first occurrence of "-"+fieldName anywhere in the string. It can
            // therefore match the start of a longer flag: a search for "n" would also hit "-nm".
            int index = startArgument.IndexOf("-" + fieldName);
            if (index < 0)
            {
                return string.Empty;
            }
            string startArgument1=startArgument.Substring(index);
            string[] temp = startArgument1.Split(' ');
            if (temp.Length >= 2)
            {
                return temp[1];
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取DTS用户登录的密码
        /// </summary>
        /// <param name="dtsUserID">DTS用户登录帐号</param>
        /// <returns>DTS用户登录密码</returns>
        public static string GetPwdByDTSUserId(string dtsUserID)
        {
            // The Password column is read for the given user ID and passed through
            // CommonClass.DecryptPassword. An empty string is returned when no row matches.
            UserTableAccess userAccess = new UserTableAccess();
            string sqlUserPwd = string.Format("select Password from UserTable where UserID='{0}'", EscapeSqlValue(dtsUserID));
            DataTable dtDTSUser = new DataTable();
            string DTSUserLoginPwd = string.Empty; 
            DataTable dt =  userAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sqlUserPwd, "_UserTable", dtDTSUser);
                                    if (dt.Rows.Count > 0)
                                    {
                                        DTSUserLoginPwd = dt.Rows[0]["Password"].ToString(); 
                                        DTSUserLoginPwd = CommonClass.DecryptPassword(DTSUserLoginPwd);
                                        return DTSUserLoginPwd;
                                    }
            return DTSUserLoginPwd;
        }

        /// <summary>
        /// 在远程会话信息后追加投资人信息
        /// </summary>
        /// <param name="m_ObjCode">远程会话信息</param>
        /// <returns>远程会话信息</returns>
        public static string SaveInvestorList(string m_ObjCode)
        {
            string strReturn = string.Empty;
            strReturn = m_ObjCode;
            string InvestorList = string.Empty;
            // Count is checked before taking the lock and again inside it, so the list is
            // enumerated only while locked and only if it still has entries.
            if (CallBackClass.InvestorsLoginCheckedList.Count > 0)
            {
                lock (CallBackClass.InvestorsLoginCheckedList)
                {
                    if (CallBackClass.InvestorsLoginCheckedList.Count > 0)
                    {
                        string tempinvestors = "";
                        foreach (var item in CallBackClass.InvestorsLoginCheckedList)
                        {
                            // Each investor appends "Investor:key,Password:pw;" to the returned
                            // text and "key,BAMapID,AccountType,CounterPartyCode|" to the list
                            // saved in SQLite. For example, investors A and B give
                            // "obj;Investor:A,Password:p1;Investor:B,Password:p2".
                            tempinvestors += "Investor:" + item.Key + ",Password:" + item.Value.Password + ";";
                            InvestorList += item.Key + "," + (item.Value.BAMapID) + "," + item.Value.AccountType + "," + item.Value.CounterPartyCode + "|";
                        }
                        if (!string.IsNullOrEmpty(tempinvestors))
                        {
                            // Only the trailing ';' is removed. The saved investor list keeps its
                            // trailing '|'.
                            tempinvestors = tempinvestors.TrimEnd(';');
                        }
                        strReturn += ";" + tempinvestors;
                    }
                }
                // UpdateInvestorList runs outside the lock, and runs whenever the first count
                // check passed, even if the list emptied before the lock was taken.
                SQLLiteHelper.GetInstance().UpdateInvestorList(InvestorList);
            }
            return strReturn;
        }
    }
}
