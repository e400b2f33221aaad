/*
 * Gives Lua scripts entry points to start and close strategy monitor, test monitor and debug
 * monitor windows, to cancel output-event subscriptions, and to open reminder, event and workspace
 * dialogs. Most methods reach per-workspace state through BaseForm.GetSystemDataHandler and
 * BaseForm.GetDialogWorkSpace, keyed by this instance's workspace id (Guid/guid), together with
 * static state in CallBackClass. A strategy monitor launch looks up or receives portfolio,
 * strategy and version data, sends a start command through CallBackClass.ControlSS, then hands a
 * space-separated flag string to StrategyMonitorHandler. Shared collections are read under locks:
 * CallBackClass.SsStatusDic for unrequests, m_ServerStatusObj for market status and m_wsDialogLock
 * for workspace dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LuaInterface;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Common;
using System.Xml;
using System.Diagnostics;
using System.Runtime.InteropServices;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Utils;
using log4net;

namespace SMLibrary.SMGui.Utils
{
    /// <summary>
    /// 为Lua调用提供的工具集
    /// </summary>
    public partial class LuaTools
    {
        /// <summary>
        /// 当Lua界面层需要Hide的窗口Dialog，需要先调这个方法
        /// </summary>
        public void UnrequestOutEventWhenHide()
        {
            // Holding the lock on CallBackClass.SsStatusDic keeps other code that locks the same
            // object from changing the status entries while this workspace's request ids are
            // matched against them. Unlike UnrequestAllOutEvent, this method removes nothing:
            // RequestEventInfoList, AllPsvList and SsRequestIdDic keep their entries.
            lock (CallBackClass.SsStatusDic)
            {
                // 遍历当前接收输出事件总字典
                foreach (CallBackClass.PSV psv in BaseForm.GetSystemDataHandler(Guid).SsRequestIdDic.Keys)
                {
                    // 根据Psv值(实际为三个service ID: portfolioid + strategyid + versionid)读取每个接收输出事件的信息字典，里面有接收输出类型(stats/event)及id
                    Dictionary<int, int> eventSettingDic = BaseForm.GetSystemDataHandler(Guid).SsRequestIdDic[psv] as Dictionary<int, int>;
                    // 如果接收输出事件总字典中有当前service id
                    if (CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        // 实例化一个由Request信息组合成的SSInfo类
                        SSInfo si = CallBackClass.SsStatusDic[psv] as SSInfo;

                        // 迭代每个接收输出事件的类型及id，取消任何接收输出事件
                        foreach (SSInfo.RequestEventInfo rte in si.RequestEventInfoList)
                        {
                            // Only requests this workspace recorded in its SsRequestIdDic entry
                            // for the psv are cancelled; other requests in the shared list for the
                            // same psv are left running.
                            if (eventSettingDic.ContainsKey(rte.RequestID))
                            {
                                // The unrequest carries the event id and request id of the entry,
                                // the strategy and version from the psv key, and the session
                                // stored in the status entry.
                                ControlSSInstance.GetInstance().SendUnrequestMethod(rte.EventID, psv.strategyID, psv.versionID, si.SsSession, rte.RequestID);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 每次创建或销毁窗口后，如果有正在显示的Frame和对应Layout包含显示输出事件的Panel，需要调用这个方法刷新
        /// </summary>
        public void UnrequestAllOutEvent()
        {
            lock (CallBackClass.SsStatusDic)
            {
                // 遍历当前接收输出事件总字典
                foreach (CallBackClass.PSV psv in BaseForm.GetSystemDataHandler(Guid).SsRequestIdDic.Keys)
                {
                    // 根据Psv值(实际为三个service ID: portfolioid + strategyid + versionid)读取每个接收输出事件的信息字典，里面有接收输出类型(stats/event)及id
                    Dictionary<int, int> eventSettingDic = BaseForm.GetSystemDataHandler(Guid).SsRequestIdDic[psv] as Dictionary<int, int>;
                    // 如果接收输出事件总字典中有当前service id
                    if (CallBackClass.SsStatusDic.ContainsKey(psv))
                    {
                        // 实例化一个完成取消接收输出事件后需要清空的类型及id的列表字典
                        List<SSInfo.RequestEventInfo> reqEveInfoTobeRemoved = new List<SSInfo.RequestEventInfo>();
                        // 实例化一个由Request信息组合成的SSInfo类
                        SSInfo si = CallBackClass.SsStatusDic[psv] as SSInfo;

                        // 把对应service ID的请求输出事件的类型和ID全部加入到上面的列表字典中
                        // 迭代每个接收输出事件的类型及id，取消任何接收输出事件
                        foreach (SSInfo.RequestEventInfo rte in si.RequestEventInfoList)
                        {
                            // Matching follows the same rule as UnrequestOutEventWhenHide: a
                            // request is handled only if this workspace's SsRequestIdDic entry
                            // holds its RequestID.
                            if (eventSettingDic.ContainsKey(rte.RequestID))
                            {
                                // Matches are collected first because removing from
                                // RequestEventInfoList inside the foreach over it would throw
                                // InvalidOperationException.
                                reqEveInfoTobeRemoved.Add(rte);
                                // The field handler is detached from the dialog workspace's
                                // OutEventDispatcher only when this workspace has one; the
                                // unrequest below is still sent when it is null.
                                if (BaseForm.GetDialogWorkSpace(Guid) != null)
                                {
                                    // 取消设置事件
                                    CallBackClass.RemoveEventFieldInfo(rte.RequestID, BaseForm.GetDialogWorkSpace(Guid).OutEventDispatcher);
                                }
                            }
                        }
                        // Second pass: send the unrequest and drop the entry from the shared list,
                        // now that enumeration of that list has finished.
                        foreach (SSInfo.RequestEventInfo rte in reqEveInfoTobeRemoved)
                        {
                            //发送unrequest指令                            
                            ControlSSInstance.GetInstance().SendUnrequestMethod(rte.EventID, psv.strategyID, psv.versionID, si.SsSession, rte.RequestID);  
                                                        
                            //清空接收输出事件的类型及id
                            si.RequestEventInfoList.Remove(rte);
                            this.log.Debug("LuaTools UnrequestAllOutEvent");
                        }
                        // A psv is dropped from AllPsvList only once no request of any workspace
                        // remains on it; a psv still serving other requests stays listed.
                        if (si.RequestEventInfoList.Count == 0)
                        {
                            BaseForm.GetSystemDataHandler(Guid).AllPsvList.Remove(psv);
                        }
                    }
                }
                // 清空接收输出事件总字典
                BaseForm.GetSystemDataHandler(Guid).SsRequestIdDic.Clear();
            }
        }

        /// <summary>
        /// 根据合作的组合ID和策略ID来启动strattegyMonitor进程
        /// </summary>
        public string StartSM(string clientMode,string portfolioID, string strategyID, string strategyGUID, string strategyVersion, LuaTable lt)
        {
            // Looks up user, portfolio code, strategy name and version for the owner, portfolio
            // and strategy; returns an empty dictionary when no row matches.
            Dictionary<string, string> psvInfo = GetPSVInfoFromDB(portfolioID, strategyID);
            // No matching row means nothing is started or sent, and Lua receives "0"; a successful
            // launch returns "1".
            if (psvInfo.Count == 0)
            {
                log.InfoFormat("not find psvinfo by userID:{0} pid:{1} sid:{2} ", CallBackClass.OwnerID, portfolioID, strategyID);
                return "0";
            }

            // These four keys are exactly the ones GetPSVInfoFromDB fills, so the indexers cannot
            // miss once Count is non-zero.
            string pname = psvInfo["PortfolioCode"];
            string tspName = psvInfo["StrategyName"];
            string svnVersion = psvInfo["SVNVersion"];
            string userID = psvInfo["UserID"];
            // The start command goes out before the monitor process is launched, using the version
            // read from the database rather than the strategyVersion argument.
            CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, svnVersion);

            String routeInfo = CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
            // Spaces are replaced with '◎' because the parameter string separates flags and values
            // by spaces; a value containing spaces would otherwise break into several tokens.
            routeInfo = routeInfo.Replace(' ', '◎');

            // Example: portfolio "12", strategy "34", version "5", strategy name "My Strat" give a
            // string beginning "-p 12 -s 34 -v 5 -u <user> -n My◎Strat -a ...". Only the strategy
            // name, owner name and route have spaces replaced.
            String para = "-p " + portfolioID + " -s " + strategyID + " -v " + svnVersion + " -u " + userID + " -n " + tspName.Replace(' ', '◎') + " -a " + CallBackClass.MainControlFormHanlde + " -i " + CallBackClass.HostIp + " -t " + CallBackClass.HostPort +
                          " -b " + CallBackClass.OwnerName.Replace(' ', '◎') + " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT + " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT + " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT + " -ut " + CallBackClass.OwnerType + " -m " + pname +
                          " -sslport " + CallBackClass.SSLPort + " -LoginSeq " + CallBackClass.LoginSequence + " -LoginRoute " + routeInfo + " -LoginSSP " + CallBackClass.Loginss_PortfolioID + " -LoginSSS " + CallBackClass.Loginss_StrategyID + " -LoginSSV " + CallBackClass.Loginss_VersionID + " ClientMode " + clientMode
                          + " -strategyGUID " + strategyGUID + " -strategyVersion " + strategyVersion;

            // StrategyVisible is optional in the Lua table: when it is missing or empty, no
            // visibility flag is appended.
            string isDisplayCltStudio = lt["StrategyVisible"] == null ? string.Empty : lt["StrategyVisible"].ToString() as string;
            if (!string.IsNullOrEmpty(isDisplayCltStudio))
            {
                para += " STRATEGYVISIBLE " + isDisplayCltStudio;
            }

            // The whole string is handed to StrategyMonitorHandler and logged; "1" is returned
            // without waiting on the launched monitor.
            StrategyMonitorHandler.GetInstance().RunStrategyMonitor(para);
            log.InfoFormat("open sm ,parameter:{0}", para);
            return "1";
        }       

        /// <summary>
        /// 根据合作的组合ID和策略ID来启动strattegyMonitor进程
        /// </summary>
        public string StartVMSM(Dictionary<string, string> psvInfo)
        {
            // Unlike StartSM there is no database lookup; every value comes from psvInfo. The
            // Dictionary indexer throws KeyNotFoundException for a missing key, so the caller must
            // supply all ten keys, StrategyVisible included.
            string portfolioID = psvInfo["PortfolioID"];
            string strategyID = psvInfo["StrategyID"];
            string strategyGUID = psvInfo["StrategyGUID"];
            string strategyVersion = psvInfo["StrategyVersion"];
            string pname = psvInfo["PortfolioCode"];
            string tspName = psvInfo["StrategyName"];
            string svnVersion = psvInfo["SVNVersion"];
            string userID = psvInfo["UserID"];
            string clientMode = psvInfo["ClientMode"];
            
            // The start command is sent before the monitor launch, as in StartSM.
            CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, svnVersion);

            String routeInfo = CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
            routeInfo = routeInfo.Replace(' ', '◎');

            String para = "-p " + portfolioID + " -s " + strategyID + " -v " + svnVersion + " -u " + userID + " -n " + tspName.Replace(' ', '◎') + " -a " + CallBackClass.MainControlFormHanlde + " -i " + CallBackClass.HostIp + " -t " + CallBackClass.HostPort +
                          " -b " + CallBackClass.OwnerName.Replace(' ', '◎') + " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT + " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT + " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT + " -ut " + CallBackClass.OwnerType + " -m " + pname +
                          " -sslport " + CallBackClass.SSLPort + " -LoginSeq " + CallBackClass.LoginSequence + " -LoginRoute " + routeInfo + " -LoginSSP " + CallBackClass.Loginss_PortfolioID + " -LoginSSS " + CallBackClass.Loginss_StrategyID + " -LoginSSV " + CallBackClass.Loginss_VersionID + " ClientMode " + clientMode
                          + " -strategyGUID " + strategyGUID + " -strategyVersion " + strategyVersion;

            string isDisplayCltStudio = psvInfo["StrategyVisible"];
            if (!string.IsNullOrEmpty(isDisplayCltStudio))
            {
                // The visibility flag here is written "-StrategyVisible", while StartSM writes "
                // STRATEGYVISIBLE ".
                para += " -StrategyVisible " + isDisplayCltStudio;
            }

            StrategyMonitorHandler.GetInstance().RunStrategyMonitor(para);
            log.InfoFormat("open sm ,parameter:{0}", para);
            return "1";
        }

        /// <summary>
        /// Returns the inner text of the first node matching the XPath, or "" when no node matches.
        /// </summary>
        private string GetXmlInnerText(XmlDocument xmlDoc, string path)
        {
            XmlNode node = xmlDoc.SelectSingleNode(path);
            if (node != null)
            {
                return node.InnerText;
            }
            return "";
        }


        //当已打开TM DM SM实体,还能否打开新的实体
        private bool CanOpenDuplicateSM(string smType, string canOpenDuplicateSM, Dictionary<string, string> smParams)
        {
            // When canOpenDuplicateSM is "1" no search is made and false is returned. Otherwise
            // the first running instance that matches is brought to front and true is returned, so
            // the caller can skip opening another.
            if (canOpenDuplicateSM != "1")
            {
                foreach (SystemDataHanlder item in BaseForm.DicSystemDataHanlder.Values)
                {
                    // smType is compared after ToUpper, so "l2c" and "L2C" are the same. L2C
                    // instances match on portfolio, strategy and version together.
                    if (smType.ToUpper() == "L2C")
                    {
                        if (item.PortfolioID == smParams["PortfolioID"]
                        && item.StrategyID == smParams["StrategyID"]
                        && item.VersionID == smParams["VersionID"])
                        {
                            ActivateMainForm(item);
                            return true;
                        }
                    }
                    else if (smType.ToUpper() == "VMSERVER")
                    {
                        // VMSERVER matches only handlers running in BackgroundRunVM mode, and
                        // matches them by StrategyGUID.
                        if (item.ClientMode == ClientMode.BackgroundRunVM)
                        {
                            if (item.StrategyGUID == smParams["StrategyGUID"])
                            {
                                ActivateMainForm(item);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // Every other smType matches by StrategyGUID among handlers in LocalHostSM
                        // or LocalStrategyStudio mode; handlers in other modes are never matched
                        // here.
                        if (item.ClientMode == ClientMode.LocalHostSM || item.ClientMode == ClientMode.LocalStrategyStudio)
                        {
                            if (item.StrategyGUID == smParams["StrategyGUID"])
                            {
                                ActivateMainForm(item);
                                return true;
                            }
                        }
                    }                   
                }
            }
            return false;
        }

        //激活主窗口
        private void ActivateMainForm(SystemDataHanlder sdh)
        {
            // Background-run instances get a fresh start command before their main form is brought
            // forward.
            if (sdh.ClientMode == ClientMode.BackgroundRunL2C
                || sdh.ClientMode == ClientMode.BackgroundRunVM)
            {
                CallBackClass.ControlSS(SSEnum.Start, sdh.PortfolioID, sdh.StrategyID, sdh.VersionID);
            }
            // A minimized window is restored through ShowWindow with SW_RESTORE first, then
            // activated, so the user sees it at its normal size.
            if (sdh.MainFormInstance.WindowState == FormWindowState.Minimized)
            {
                BaseForm.ShowWindow((int)sdh.MainFormInstance.Handle, SW_RESTORE);
            }
            sdh.MainFormInstance.Activate();
        }

        public string StartAllTypeSM(LuaTable lt)
        {
            // Converts the Lua table to string pairs: entries with a null key are skipped and null
            // values become "". Keys that print the same collapse into one entry, and the last one
            // enumerated wins.
            Dictionary<string, string> smParams = new Dictionary<string, string>();
            foreach (DictionaryEntry de in lt)
            {
                if (de.Key != null)
                {
                    smParams[de.Key.ToString()] = de.Value == null ? "" : de.Value.ToString();
                }
            }
            // The converted pairs go to DTSTools.StartAllTypeSM, and its result is returned to
            // Lua.
            return DTSTools.StartAllTypeSM(smParams);         
        }


        public void CloseSM(LuaTable lt)
        {
            // Same table conversion as StartAllTypeSM, then the pairs are handed to
            // DTSTools.CloseSM.
            Dictionary<string, string> smParams = new Dictionary<string, string>();
            foreach (DictionaryEntry de in lt)
            {
                if (de.Key != null)
                {
                    smParams[de.Key.ToString()] = (de.Value == null) ? "" : de.Value.ToString();
                }
            }
            DTSTools.CloseSM(smParams);
            
        }

        void mainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
             
        }

        void PureLuaSMOpenEvent(object sender, EventArgs e)
        {
             
        }

        /// <summary>
        /// 开启测试监视器
        /// </summary>
        public void StartTM(string parameters)
        {
            // The parameter string is passed to the test monitor handler unchanged, then logged.
            TestMonitor.TestMonitorHandler.GetInstance().ShowMainForm(parameters);

            log.InfoFormat("open tm ,parameter:{0}", parameters);
        }

        /// <summary>
        /// 开启DebugMonitor
        /// </summary>
        public void StartDM(string parameters)
        {
            // The parameter string is passed to the debug monitor handler unchanged, then logged.
            DebugMonitor.DebugMonitorHandler.GetInstance().ShowMainForm(parameters);

            log.InfoFormat("open dm ,parameter:{0}", parameters);
        }        
        

        private static Dictionary<string, string> GetPSVInfoFromDB(string portfolioID, string strategyID)
        {
            // Joins the user-portfolio-strategy table with the strategy list and the portfolio
            // table, filtered by the current owner and the given portfolio and strategy ids. The
            // two caller-supplied ids are quote-escaped before formatting.
            string sql = string.Format(" select ps.UserID,ps.PortfolioID,p.PortfolioCode,s.StrategyID,"
                + "s.StrategyName,ps.SVNVersion from DTSUserPortfolioStrategyTable ps inner join DTSStrategyListTable s  "
                + " on ps.StrategyID = s.StrategyID inner join DTSPortfolioTable p on p.PortfolioID = ps.PortfolioID "
                + "where ps.UserID ='{0}' and ps.PortfolioID = '{1}' and ps.StrategyID ='{2}' ", CallBackClass.OwnerID, EscapeSqlLiteral(portfolioID), EscapeSqlLiteral(strategyID));

            // The query runs with the client session held in CallBackClass.
            DataTable psvDB = dbAccess.GetUserPSInfoData(CallBackClass.ClientSession,sql);

            Dictionary<string, string> psvInfo = new Dictionary<string, string>();
            // Only the first row is read when several match. With no rows the dictionary stays
            // empty, which StartSM treats as "not found".
            if (psvDB.Rows.Count > 0)
            {
                psvInfo["UserID"] = psvDB.Rows[0]["UserID"].ToString();
                psvInfo["PortfolioCode"] = psvDB.Rows[0]["PortfolioCode"].ToString();
                psvInfo["StrategyName"] = psvDB.Rows[0]["StrategyName"].ToString();
                psvInfo["SVNVersion"] = psvDB.Rows[0]["SVNVersion"].ToString();
            }
            return psvInfo;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted literal, for example
        /// "a'b" becomes "a''b"; null is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 提示信息框


        ///<summary>
        ///显示提示信息框
        ///</summary>
        ///<param name="remindText"></param>
        ///<param name="values">
        ///BackColor:Maroon|Red|Yellow|Orange|Brown|Salmon|Ivory|DeepPink|Violet|Wheat|Olive
        ///    |YellowGreen|Lime|LimeGreen|DarkGreen|Teal|Cyan|DeepSkyBlue|Blue|Indigo|Purple|Gray|DarkGray|BlueViolet;
        ///        PictureType:Info|Warning|Cancel|Check;
        ///            FontColor:Maroon|Red|Yellow|Orange|Brown|Salmon|Ivory|DeepPink|Violet|Wheat|Olive
        ///    |YellowGreen|Lime|LimeGreen|DarkGreen|Teal|Cyan|DeepSkyBlue|Blue|Indigo|Purple|Gray|DarkGray|BlueViolet;
        ///            ButtonBackColor:Maroon|Red|Yellow|Orange|Brown|Salmon|Ivory|DeepPink|Violet|Wheat|Olive
        ///    |YellowGreen|Lime|LimeGreen|DarkGreen|Teal|Cyan|DeepSkyBlue|Blue|Indigo|Purple|Gray|DarkGray|BlueViolet;
        ///            ButtonForeColor:Maroon|Red|Yellow|Orange|Brown|Salmon|Ivory|DeepPink|Violet|Wheat|Olive
        ///    |YellowGreen|Lime|LimeGreen|DarkGreen|Teal|Cyan|DeepSkyBlue|Blue|Indigo|Purple|Gray|DarkGray|BlueViolet</param>
        ///<returns></returns>
        public string StartRemindDialog(string title, string remindText, string values)
        {
            // Builds a non-modal reminder dialog and returns its window handle as a string, which
            // is also its key in remindDlgDic.
            LoginRemindDialog dialog = new LoginRemindDialog();
            // The handlers are attached before Show because Load is raised during the first Show;
            // the dialog is in remindDlgDic before this method returns.
            dialog.Load += new EventHandler(dialog_Load);
            dialog.FormClosed += new FormClosedEventHandler(dialog_FormClosed);

            dialog.SetFormInfo(title, remindText);
            //设置图标、颜色
            if (values != null && values.Length > 0)
            {
                // values has the form "Key:Value;Key:Value". Segments without ':' are skipped, and
                // so are keys the switch does not recognize.
                string[] values1 = values.Split(';');
                int index;
                string key;
                string value;
                Color color;
                foreach (string value1 in values1)
                {
                    // The split happens at the first ':' only, with both sides trimmed. Example: "
                    // BackColor : Red" gives key "BackColor" and value "Red".
                    index = value1.IndexOf(":");
                    if (index != -1)
                    {
                        key = value1.Substring(0, index).Trim();
                        value = value1.Substring(index + 1, value1.Length - index - 1).Trim();

                        // Keys match without regard to case. The recognized keys are BACKCOLOR,
                        // PICTURETYPE, FORECOLOR (content text color), BUTTONBACKCOLOR and
                        // BUTTONFORECOLOR.
                        switch (key.ToUpper())
                        {
                            case "BACKCOLOR":
                                // The color name is resolved by ColorHandler.GetColor; the picture
                                // type is passed through as text.
                                color = ColorHandler.GetColor(value);
                                dialog.SetBackColor(color);
                                break;
                            case "PICTURETYPE":
                                dialog.SetPictrueType(value);
                                break;
                            case "FORECOLOR":
                                color = ColorHandler.GetColor(value);
                                dialog.SetContentColor(color);
                                break;
                            case "BUTTONBACKCOLOR":
                                color = ColorHandler.GetColor(value);
                                dialog.SetButtonBGColor(color);
                                break;
                            case "BUTTONFORECOLOR":
                                color = ColorHandler.GetColor(value);
                                dialog.SetButtonForeColor(color);
                                break;
                        }
                    }
                }
            }
            // Show is non-modal and returns at once; the dialog stays open after this method
            // returns.
            dialog.Show();

            return dialog.Handle.ToString();
        }

        /// <summary>
        /// Registers the dialog by its handle string so that other code can find it from the value
        /// StartRemindDialog returned.
        /// </summary>
        void dialog_Load(object sender, EventArgs e)
        {
            LoginRemindDialog dialog = sender as LoginRemindDialog;
            remindDlgDic[dialog.Handle.ToString()] = dialog;
        }

        /// <summary>
        /// Removes the entry when the dialog closes; the ContainsKey check makes a missing entry
        /// harmless.
        /// </summary>
        void dialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            LoginRemindDialog dialog = sender as LoginRemindDialog;
            if (remindDlgDic.ContainsKey(dialog.Handle.ToString()))
            {
                remindDlgDic.Remove(dialog.Handle.ToString());
            }
        }
        #endregion


        #region IM及Quto对市场的监控信息
        /// <summary>
        /// 获取服务器监控的市场服务器连接状态信息
        /// </summary>
        /// <param name="serverType"></param>
        /// <returns></returns>
        public string GetServerStatus(string serverType)
        {
            // The lock serializes callers, so the lazy load of the market list in
            // GetMarketCodeInterest runs once.
            lock (m_ServerStatusObj)
            {
                StringBuilder stb = new StringBuilder();
                GetMarketCodeInterest();
                string marketCode = "";
                string marketShortLocalName = "";
                bool status;
                DataRow[] drs;
                // Markets come out in the order listed in ClientConfig.xml.
                for (int i = 0; i < m_marketCodeInterest.Count; i++)
                {
                    marketCode = m_marketCodeInterest[i];
                    // A code with no row in MarketCodeInfo is skipped before any separator is
                    // written.
                    drs = GetDataTable.MarketCodeInfo.Select("MarketCode = '" + marketCode + "'");
                    if (drs.Length == 0) continue;
                    marketShortLocalName = drs[0]["MarketShortLocalName"].ToString();
                    // A separator goes in before every listed market except the first.
                    if (stb.Length > 0)
                    {
                        stb.Append(";");
                    }
                    // serverType must be exactly "IM" or "Quto"; any other value appends nothing,
                    // and the result is "".
                    if ("IM" == serverType)
                    {
                        if (CallBackClass.ImMarketCodeInterest[marketCode] != null)
                        {
                            // The stored status is cast to bool and printed as True or False.
                            // Example: two markets give "NameA:True;NameB:False".
                            status = (bool)CallBackClass.ImMarketCodeInterest[marketCode];
                            stb.AppendFormat("{0}:{1}", marketShortLocalName, status);
                        }
                    }
                    else if ("Quto" == serverType)
                    {
                        if (CallBackClass.QutoMarketCodeInterest[marketCode] != null)
                        {
                            status = (bool)CallBackClass.QutoMarketCodeInterest[marketCode];
                            stb.AppendFormat("{0}:{1}", marketShortLocalName, status);
                        }
                    }
                }
                return stb.ToString();
            }
        }

        private void GetMarketCodeInterest()
        {
            // The list loads only on the first call; later calls reuse it, so edits to
            // ClientConfig.xml take effect only after a restart.
            if (m_marketCodeInterest == null)
            {
                m_marketCodeInterest = new List<string>();
                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver set to null, the document loads without resolving external DTDs
                // or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Application.StartupPath + @"\ClientConfig.xml");

                // Each MARKETCODE node under SOHS/MARKETINTEREST adds its inner text, in document
                // order.
                XmlNodeList nodes = xmlDoc.SelectNodes(@"SOHS/MARKETINTEREST/MARKETCODE");
                if (nodes != null)
                {
                    string marketCode;
                    foreach (XmlNode node in nodes)
                    {
                        marketCode = node.InnerText;
                        m_marketCodeInterest.Add(marketCode);
                    }
                }
            }
        }


        #endregion

        #region 显示SM布局
        /// <summary>
        /// 预览SM布局
        /// </summary>
        /// <param name="xmlContent"></param>
        public void ViewSMLayout(string xmlContent)
        {
            ViewSMLayoutForm dialog = new ViewSMLayoutForm();

            // The dialog's preview panel is passed by ref, so the handler can build the layout
            // from xmlContent into that field, or replace it, before the form is shown.
            StrategyMonitorHandler.GetInstance().GetPreViewPanel(xmlContent, ref dialog.preViewPanel1);
            dialog.Show();
        }
        #endregion 显示SM布局

        #region lua事件对话框
        /// <summary>
        /// Opens the event dialog for receiver with an empty parameter set. The dialog is named
        /// "InEvent." + receiver and is registered with the dialog workspace before it is shown.
        /// </summary>
        public void ShowInEventDialog(string receiver)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // An open dialog recorded under receiver is closed first, so each call leaves a single
            // newly built dialog.
            if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(receiver))
            {
                EventDialog oldDialog = BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[receiver] as EventDialog;
                oldDialog.Close();
            }
            EventDialog luaDealWithFormInstance = new EventDialog("InEvent." + receiver, parameters, guid);
            BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm("InEvent." + receiver, luaDealWithFormInstance);
            // When the workspace's main form still exists, it becomes the dialog's owner: an owned
            // form stays above its owner and minimizes with it. Otherwise the dialog is shown
            // without an owner.
            if (BaseForm.GetSystemDataHandler(guid) != null && !BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsDisposed)
            {
                //如果包含主窗体则打开非模态窗口的时候，把主窗体的句柄作为参数传入。
                luaDealWithFormInstance.Show(BaseForm.GetSystemDataHandler(guid).MainFormInstance);
            }
            else
            {
                luaDealWithFormInstance.Show();
            }
        }
        /// <summary>
        /// Same as ShowInEventDialog, except that every key and value of the Lua table is passed to
        /// the dialog as strings.
        /// </summary>
        public void ShowInEventDialog_WithParameter(string receiver, LuaTable lt)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (object key in lt.Keys)
            {
                parameters[key.ToString()] = lt[key].ToString();
            }
            if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(receiver))
            {
                EventDialog oldDialog = BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[receiver] as EventDialog;
                oldDialog.Close();
            }     
            EventDialog luaDealWithFormInstance = new EventDialog("InEvent." + receiver, parameters, guid);
            BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm("InEvent." + receiver, luaDealWithFormInstance);
            if (BaseForm.GetSystemDataHandler(guid) != null && !BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsDisposed)
            {
                //如果包含主窗体则打开非模态窗口的时候，把主窗体的句柄作为参数传入。
                luaDealWithFormInstance.Show(BaseForm.GetSystemDataHandler(guid).MainFormInstance);
            }
            else
            { 
                luaDealWithFormInstance.Show(); 
            }
        }

        /// <summary>
        /// Same close-then-recreate steps as ShowInEventDialog, but DTSTools.ShowFormByTopMost
        /// shows the dialog using topMostType.
        /// </summary>
        public void ShowInEventDialog_WithTopMostType(string receiver, int topMostType)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(receiver))
            {
                EventDialog oldDialog = BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[receiver] as EventDialog;
                oldDialog.Close();
            }
            EventDialog luaDealWithFormInstance = new EventDialog("InEvent." + receiver, parameters, guid);
            BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm("InEvent." + receiver, luaDealWithFormInstance);
            DTSTools.ShowFormByTopMost(luaDealWithFormInstance, topMostType, guid);
        }

        /// <summary>
        /// Combines the Lua-table parameters of ShowInEventDialog_WithParameter with the
        /// topMostType display of ShowInEventDialog_WithTopMostType.
        /// </summary>
        public void ShowInEventDialog_WithParameter_WithTopMostType(string receiver, LuaTable lt, int topMostType)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (object key in lt.Keys)
            {
                parameters[key.ToString()] = lt[key].ToString();
            }
            if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(receiver))
            {
                EventDialog oldDialog = BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[receiver] as EventDialog;
                oldDialog.Close();
            }
            EventDialog luaDealWithFormInstance = new EventDialog("InEvent." + receiver, parameters, guid);
            BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm("InEvent." + receiver, luaDealWithFormInstance);
            DTSTools.ShowFormByTopMost(luaDealWithFormInstance, topMostType, guid);
        }

        #endregion

        #region 工作空间对话框

        public string ShowWorkspaceDialog(string workSpaceID)
        {
            // The lock keeps two callers from both seeing no dialog for the same wsID and both
            // creating one.
            lock (m_wsDialogLock)
            {
                try
                {
                    // The workspace key keeps the first '◎'-separated part of this instance's guid
                    // and appends workSpaceID. Example: guid "A◎B" with "W" gives "A◎W"; a guid
                    // without '◎' is used whole.
                    string wsID = guid.Split('◎')[0] + "◎" + workSpaceID;
                    DialogMainForm currentDialog = null;
                    // An existing dialog under the key is reused: made visible and activated
                    // rather than built again.
                    if (BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs.ContainsKey(wsID))
                    {
                        currentDialog = BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs[wsID] as DialogMainForm;
                        currentDialog.Visible = true;
                        currentDialog.Activate();
                    }
                    else
                    {
                        currentDialog = new DialogMainForm(wsID);

                        // The run mode is copied from the owning handler before Show, so the
                        // dialog has it when it first appears.
                        currentDialog.TheStrategyRunMode = BaseForm.GetSystemDataHandler(guid).StrategyRunMode;

                        currentDialog.Show(BaseForm.GetSystemDataHandler(guid).MainFormInstance);

                        // Registered by window handle after Show, when the handle exists. Add
                        // throws on a duplicate key, and the catch below then turns that into an
                        // empty return.
                        BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Add(currentDialog.Handle, currentDialog);
                    }
                    // Lua receives the dialog's Guid, which it can use to address that workspace;
                    // "" signals a failure that was logged.
                    return currentDialog.Guid;
                }
                catch (Exception e)
                {
                    this.log.Error("ShowWorkspaceDialog", e);
                    return string.Empty;
                }
            }
        }

        public string ShowWorkspaceDialog_WithTopMostType(string workSpaceID, int topMostType)
        {
            lock (m_wsDialogLock)
            {
                try
                {
                    // Builds the same "<first part of guid>◎<workSpaceID>" key as
                    // ShowWorkspaceDialog. The steps match it, except that a new dialog is shown
                    // through DTSTools.ShowFormByTopMost using topMostType.
                    string wsID = guid.Split('◎')[0] + "◎" + workSpaceID;
                    DialogMainForm currentDialog = null;
                    if (BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs.ContainsKey(wsID))
                    {
                        currentDialog = BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs[wsID] as DialogMainForm;
                        currentDialog.Visible = true;
                        currentDialog.Activate();  
                    }
                    else
                    {
                        currentDialog = new DialogMainForm(guid.Split('◎')[0] + "◎" + workSpaceID);

                        currentDialog.TheStrategyRunMode = BaseForm.GetSystemDataHandler(guid).StrategyRunMode;

                        DTSTools.ShowFormByTopMost(currentDialog, topMostType, guid);                        
                        
                        BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Add(currentDialog.Handle, currentDialog);
                    }                    
                    return currentDialog.Guid;
                }
                catch (Exception e)
                {
                    this.log.Error("ShowWorkspaceDialog_WithTopMostType", e);
                    return string.Empty;
                }
            }
        }
        #endregion




        /// <summary>
        /// 获取当前WSID (Lua中使用的工作空间名字)
        /// </summary>
        /// <returns></returns>
        public string GetCurrentWSID()
        {
            // Returns this instance's workspace id, the same value used above to look up the
            // system data handler and dialog workspace.
            return this.guid;
        }

        //枚举所有工作空间的LuaID，并将它放入table中返回
        public void EnumWSID(object lt)
        {
            // Does nothing unless lt is a LuaTable. Every workspace id of every system data
            // handler is written under integer keys counting up from 0; existing keys beyond the
            // count written are left as they were.
            if (lt is LuaTable)
            {
                LuaTable tableList = lt as LuaTable;
                int index = 0;
                foreach (SystemDataHanlder sdh in BaseForm.DicSystemDataHanlder.Values)
                {
                    //把每个工作空间的LuaID存入一个table中
                    foreach (string wsID in sdh.DicDialogWorkSpace.Keys)
                    {
                        tableList[index] = wsID;
                        index++;
                    }
                }
            }
        }

        public void EnumWSIDByIDName(string workSpaceID, object lt)
        {
            if (lt is LuaTable)
            {
                LuaTable tableList = lt as LuaTable;
                int index = 0;
                foreach (SystemDataHanlder sdh in BaseForm.DicSystemDataHanlder.Values)
                {
                    //把每个工作空间的LuaID存入一个table中
                    foreach (string wsID in sdh.DicDialogWorkSpace.Keys)
                    {
                        // The workspace name comparison ignores case, so "Main" matches "MAIN".
                        // Matches are written under keys counting up from 0.
                        if (sdh.DicDialogWorkSpace[wsID].WorkSpaceID.ToLower() == workSpaceID.ToLower())
                        {
                            tableList[index] = wsID;
                            index++;
                        }
                    }
                }
            }
        }

        ///<summary>
        ///根据工作空间ID名、Dialog对象的名字、属性给对应的Dialog对象的属性赋值,这是一个异步接口
        ///</summary>
        ///<param name="targetScope">本参数用来确定要处理的对话框或panel或者WebBrowser所属的工作空间名称</param>
        ///<param name="property">属性值格式：[DialogName]|[ControlName]|[ControlProp];[DialogName]|[ControlName]|[ControlProp]...
        ///    ControlName="Dialog"的时候，ControlProp：BackColor | FormContent | Visible</param>
        ///<param name="value">格式按顺序的属性对应的值，多个值用“;”分割</param>
        ///<param name="uniqueKeyCode">唯一GUID，用于标识这个动作</param>
        ///<returns></returns>
        public bool SetPropertyByWSIDAsync(string targetScope, string property, string value, string uniqueKeyCode)
        {
            // Nothing is queued when the main form's handle is not yet created, because
            // BeginInvoke needs a window handle; true is still returned either way.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (m_SetPropertyByWSIDDelegate == null)
                {
                    // The delegate to SetPropertyByWSID_Impl is created on first use and then
                    // reused for later calls.
                    m_SetPropertyByWSIDDelegate = SetPropertyByWSID_Impl;
                }
                // BeginInvoke queues the work on the main form's UI thread and returns at once;
                // the result of SetPropertyByWSID_Impl is not passed back to the caller.
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_SetPropertyByWSIDDelegate, new object[] { targetScope, property, value, uniqueKeyCode });
            }
            return true;
        }

        ///<summary>
        ///根据工作空间ID名、Dialog对象的名字、属性给对应的Dialog对象的属性赋值,这是一个同步接口，用于绘制时用
        ///</summary>
        ///<param name="targetScope">本参数用来确定要处理的对话框或panel或者WebBrowser所属的工作空间名称</param>
        ///<param name="property">属性值格式：[DialogName]|[ControlName]|[ControlProp];[DialogName]|[ControlName]|[ControlProp]...
        ///    ControlName="Dialog"的时候，ControlProp：BackColor | FormContent | Visible</param>
        ///<param name="value">格式按顺序的属性对应的值，多个值用“;”分割</param>
        ///<param name="uniqueKeyCode">唯一GUID，用于标识这个动作</param>
        ///<returns></returns>
        public bool SetPropertyByWSID(string targetScope, string property, string value, string uniqueKeyCode)
        {
            // Runs SetPropertyByWSID_Impl on the caller's own thread and returns its result
            // directly, unlike SetPropertyByWSIDAsync.
            return SetPropertyByWSID_Impl(targetScope, property, value, uniqueKeyCode);
        }
    }
}
