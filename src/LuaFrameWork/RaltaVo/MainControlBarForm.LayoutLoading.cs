/*
 * Restores saved window layouts and starts strategy monitors from them. LoadLayout repairs
 * unquoted XML attributes, reads the first Form element and pulls its saved rectangle back onto
 * the primary screen if it lies off every screen. It then either shows a client window or, for
 * "SM", works out the portfolio, strategy and version and queues SubThreadStartOpenSM on the
 * thread pool with a command-line string. That worker polls CallBackClass.SsStatusDic and prods
 * the server through StrategyControl and ControlSSByWebService until the status reaches 1 or a
 * timeout expires, then calls OpenMonitor. Monitors run locally go through
 * SubThreadStartOpenLocalSM, whose open event hooks SubMainFormClosed so closed windows leave the
 * handler lists and the all-closed flag can be raised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using DataAccess.Data;
using System.Xml;
using System.Threading;
using StrategyMonitor.Server;
using log4net;
using RaltaVo.Dialogs;
using SMLibrary;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaInterface;
using System.Web.Services.Protocols;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui;
using LuaEditor;
using VELRITOR;

namespace RaltaVo
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    public partial class MainControlBarForm : Form, IEventListener
    {
        #region "调整xml载入顺序，先配置客户端的界面，再打开策略监视器界面"
        /// <summary>
        /// Applies one saved layout fragment whose root is a Form element. Only the first Form node
        /// is read, and only the "SM", "OftenUsedStrategy" and "WebTMForm" names lead to any
        /// action. Other names, such as "ControlBar", still get their quotes repaired but then fall
        /// through the switch and do nothing here.
        /// </summary>
        private void LoadLayout(string xmlLayout)
        {
            // An empty layout string means there is nothing to restore, so no XML parsing or
            // logging happens.
            if (xmlLayout == "")
            {
                return;
            }
            #region 之前写死标签的问题已修改为先将非法xml标签替换掉，之后转换为合法的xml进行标签的解析
            //由于转换后的xml标签类似：<Form name=ControlBar>，而FM插件导出的是<Form name="ControlBar">因此有此处替换逻辑
            xmlLayout = xmlLayout.Replace("<?xml version=1.0 encoding=UTF-8?>", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            // Each Replace matches one exact, known form name, so a Form tag with any other
            // unquoted name is left for ConvertToValidXmlStr to handle.
            xmlLayout = xmlLayout.Replace("<Form name=ControlBar>", "<Form name=\"ControlBar\">");
            xmlLayout = xmlLayout.Replace("<Form name=SM>", "<Form name=\"SM\">");
            xmlLayout = xmlLayout.Replace("<Form name=Lua>", "<Form name=\"Lua\">");
            xmlLayout = xmlLayout.Replace("<Form name=StrategyManager>", "<Form name=\"StrategyManager\">");
            xmlLayout = xmlLayout.Replace("<Form name=DTSClient>", "<Form name=\"DTSClient\">");
            xmlLayout = xmlLayout.Replace("<Form name=DM>", "<Form name=\"DM\">");
            xmlLayout = xmlLayout.Replace("<Form name=OftenUsedStrategy>", "<Form name=\"OftenUsedStrategy\">");
            xmlLayout = xmlLayout.Replace("<Form name=WebTMForm>", "<Form name=\"WebTMForm\">");
            #endregion
            log.InfoFormat("LoadLayout :{0}", xmlLayout);
            XmlDocument XmlDoc = new XmlDocument();
            // Clearing XmlResolver keeps LoadXml from resolving external DTDs or entities
            // referenced by the layout text.
            XmlDoc.XmlResolver = null;
            try
            {
                // The string is passed by ref, so LoadXml parses the converted text. If either
                // call throws, the exception is logged and the whole layout is skipped.
                LuaFrameWork.CallBackClass.ConvertToValidXmlStr(ref xmlLayout);
                XmlDoc.LoadXml(xmlLayout);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return;
            }
            // A relative "Form" path on the document selects the root element only when that root
            // is named Form. Any other root gives an empty list and an early return.
            XmlNodeList formList = XmlDoc.SelectNodes("Form");
            if (formList.Count == 0)
            {
                return;
            }
            XmlNode formNode = formList[0];
            string formName = formNode.Attributes["name"].Value;
            // On the ZhongJin build, only the strategy monitor layout is restored and every other
            // saved window is ignored.
            if (CommonClass.CurrentVersion == QuaveTro.ZhongJin)
            {
                if (formName != "SM")
                {
                    return;
                }
            }
            log.InfoFormat("start layout formname :{0}", formName);

            // l and t hold the left and top position, and width and height hold the size. They are
            // filled per case, and each case replaces them with the primary working area when the
            // rectangle is off every screen.
            int l = 0;
            int t = 0;
            int width = 0, height = 0;
            XmlNodeList tabList = null;
            bool isOutScreen = true;
            switch (formName)
            {
                case "SM":
                    {
                        #region layout x y w h
                        // TryParse sets the value to 0 when the text is not a number. For example,
                        // X, Y, W and H all unreadable give (0,0,0,0). CheckIsInScreen then finds
                        // 0+0 > 0 false for a screen at the origin, so the monitor opens at full
                        // working-area size.
                        int.TryParse(formNode.SelectSingleNode("X").InnerText.Trim(), out l);
                        int.TryParse(formNode.SelectSingleNode("Y").InnerText.Trim(), out t);
                        int.TryParse(formNode.SelectSingleNode("W").InnerText.Trim(), out width);
                        int.TryParse(formNode.SelectSingleNode("H").InnerText.Trim(), out height);
                        // CheckIsInScreen returns true when the rectangle meets no screen's
                        // working area. The variable therefore means "off screen", which is why
                        // true resets the bounds.
                        isOutScreen = this.CheckIsInScreen(l, t, width, height);
                        if (isOutScreen)
                        {
                            l = 0;
                            t = 0;
                            width = Screen.PrimaryScreen.WorkingArea.Width;
                            height = Screen.PrimaryScreen.WorkingArea.Height;
                        }
                        #endregion
                        // Only the first Tab node is restored, so a layout listing several
                        // strategy tabs still opens a single monitor.
                        tabList = formNode.SelectNodes("Tab");
                        if (tabList != null && tabList.Count > 0)
                        {
                            #region  批量还原布局
                            XmlNode tabNode = tabList[0];
                            string pid = tabNode.SelectSingleNode("PID").InnerText;
                            string sid = tabNode.SelectSingleNode("SID").InnerText;
                            string sname = "";
                            string svn = "";
                            #region 获取strategyName
                            // StrategyDT is shared, so it is locked for the lookup. If the
                            // strategy ID is missing, GetStrategies reloads the table and the
                            // lookup is tried once more. If it is still missing, sname stays empty
                            // and the monitor opens without a name.
                            lock (CommonData.StrategyDT)
                            {
                                DataRow[] skdrs = CommonData.StrategyDT.Select(String.Format("STRATEGY_ID='{0}'", sid));
                                if (skdrs.Length == 0)
                                {
                                    CommonData.GetStrategies();
                                    skdrs = CommonData.StrategyDT.Select(String.Format("STRATEGY_ID='{0}'", sid));
                                }
                                if (skdrs.Length > 0)
                                {
                                    sname = skdrs[0]["STRATEGY_NAME"].ToString().Trim();
                                }
                            } 
                            #endregion

                            // The portfolio/strategy table may still be empty right after loading.
                            // The loop below reloads it up to five more times with 200 ms pauses,
                            // which blocks the calling thread for at most about one second.
                            LoadPortfolioStrategyTable();

                            int retryTimes = 0;
                            while (m_UserPortfolioStrategyTable.Rows.Count == 0 && retryTimes < 5)
                            {
                                LoadPortfolioStrategyTable();
                                retryTimes++;
                                Thread.Sleep(200);
                            }
                            if (m_DTUserPSName == null)
                            {
                                LoadPSName();
                            }
                            DataRow[] dtPs = null;
                            // An empty PID means the layout did not fix a portfolio, so
                            // GetMaxPSVRow picks one for this owner and strategy. That row also
                            // supplies the version. Finding no row aborts the restore.
                            if (pid == "")
                            {
                                DataRow tdr = GetMaxPSVRow(CallBackClass.OwnerID, sid);
                                if (tdr == null)
                                {
                                    return;
                                }
                                pid = tdr["PortfolioID"].ToString();
                                svn = tdr["SVNVersion"].ToString();
                            }
                            else
                            {
                                // With an explicit PID, the version comes from the first row
                                // matching both IDs. No match is only logged, and the monitor is
                                // not opened.
                                dtPs = m_UserPortfolioStrategyTable.Select(String.Format("PortfolioID='{0}' AND StrategyID='{1}'", pid, sid));
                                if (dtPs.Length == 0)
                                {
                                    log.InfoFormat("没有找到交易方案:{0},策略:{1}对应的版本,请联系管理员!", pid, sid);
                                    return;
                                }
                                svn = dtPs[0]["SVNVersion"].ToString().Trim();
                            }

                            // CheckPSVPwd must pass for this portfolio, strategy and version
                            // before anything is started.
                            if (!CheckPSVPwd(pid, sid, svn))
                            {
                                return;
                            }

                            //增加方案代码的读取
                            string pcode = "";
                            // Single quotes in the PID are doubled so the ID stays inside the
                            // quoted literal of the filter expression. If no row comes back, the
                            // portfolio code stays empty.
                            string filter = String.Format(" PortfolioID = '{0}'", pid.Replace("'", "''"));
                            DataTable pDataTableTmp = m_portfolioTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, filter);
                            if (pDataTableTmp.Rows.Count > 0)
                            {
                                pcode = pDataTableTmp.Rows[0]["PortfolioCode"].ToString().Trim();
                            }

                            //格式  [-p 111] [-s 1677be818d1f4ec1a8739a2c951e73b5]  [-v xxx] [-u 11] [-a 12] [-x 1] [-y 2] [-w 3] [-h 4] [-i ip] [-t 8888]
                            string mstr = "-p " + pid + " -s " + sid + " -v " + svn + " -u " + CallBackClass.OwnerID + " -n " + sname.Replace(' ', '◎') + " -a " + this.Handle.ToString()
                                + " -x " + l + " -y " + t + " -w " + width + " -h " + height + " -i " + CallBackClass.HostIp + " -t " + CallBackClass.HostPort
                                + " -b " + CallBackClass.OwnerName.Replace(' ', '◎') + " -c " + CallBackClass.SCSGUIEDIT_CALP_SUBJECT + " -d " + CallBackClass.SCSMONITOR_CALP_SUBJECT + " -ssl " + CallBackClass.SCSSSL_CALP_SUBJECT
                                + " -ut " + CallBackClass.OwnerType + " -m " + pcode + " -LoginSeq " + CallBackClass.LoginSequence;
                            // Spaces in the strategy and owner names are replaced with '◎' above
                            // so each name stays one space-delimited token in this string. The
                            // form's own window handle travels as -a.
                            log.InfoFormat("OpenSM Parameter:{0}", mstr);

                            // Only five values are passed: pid, sid, name, version and the
                            // argument string. In SubThreadStartOpenSM, the DZH flag, parameter
                            // version, strategy ID and data therefore stay empty on this path. The
                            // slow start-and-poll work runs on a pool thread.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SubThreadStartOpenSM), new string[] { pid, sid, sname, svn, mstr });

                            #endregion
                        }
                        break;
                    }
                case "OftenUsedStrategy":
                    {
                        #region layout x y w h
                        // Unlike the SM case, int.Parse throws on a missing or non-numeric value,
                        // and nothing in this method catches it.
                        l = int.Parse(formNode.SelectSingleNode("X").InnerText);
                        t = int.Parse(formNode.SelectSingleNode("Y").InnerText);
                        width = int.Parse(formNode.SelectSingleNode("W").InnerText);
                        height = int.Parse(formNode.SelectSingleNode("H").InnerText);
                        isOutScreen = this.CheckIsInScreen(l, t, width, height);
                        if (isOutScreen)
                        {
                            l = 0;
                            t = 0;
                            width = Screen.PrimaryScreen.WorkingArea.Width;
                            height = Screen.PrimaryScreen.WorkingArea.Height;
                        }
                        #endregion
                        // Note the argument order: width and height come before left and top,
                        // which differs from the order in which they were read.
                        ShowOftenUsedStrategyForm(width, height, l, t);
                        break;
                    }
                case "WebTMForm":
                    {
                        // Same rectangle handling as OftenUsedStrategy: int.Parse on X, Y, W and
                        // H, then a fallback to the primary working area when the rectangle is off
                        // every screen.
                        l = int.Parse(formNode.SelectSingleNode("X").InnerText);
                        t = int.Parse(formNode.SelectSingleNode("Y").InnerText);
                        width = int.Parse(formNode.SelectSingleNode("W").InnerText);
                        height = int.Parse(formNode.SelectSingleNode("H").InnerText);
                        isOutScreen = this.CheckIsInScreen(l, t, width, height);
                        if (isOutScreen)
                        {
                            l = 0;
                            t = 0;
                            width = Screen.PrimaryScreen.WorkingArea.Width;
                            height = Screen.PrimaryScreen.WorkingArea.Height;
                        }
                        ShowWebTMForm(width, height, l, t);
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The object must be a string array, read positionally as
        /// pid, sid, name, version, argument string, DZH flag, parameter version, parameter
        /// strategy ID and parameter data. Entries beyond the array length stay empty. It waits for
        /// the strategy status to reach 1, may forward parameters to an already open monitor, and
        /// then opens the monitor with the argument string.
        /// </summary>
        private void SubThreadStartOpenSM(object obj)
        {
            //传进来的参数对象
            string[] ss = obj as string[];

            string pid = "";
            string sid = "";
            string sname = "";
            string svn = "";
            string runstr = "";
            string dzhSmFlag = "";
            string paramVersion = "";
            string paramStrategyID = "";
            string paramData = "";
            if (ss.Length > 0)
            {
                pid = ss[0];
            }
            if (ss.Length > 1)
            {
                sid = ss[1];
            }
            if (ss.Length > 2)
            {
                sname = ss[2];
            }
            if (ss.Length > 3)
            {
                svn = ss[3];
            }
            if (ss.Length > 4)
            {
                runstr = ss[4];
            }
            if (ss.Length > 5)
            {
                dzhSmFlag = ss[5];
            }
            if (ss.Length > 6)
            {
                paramVersion = ss[6];
            }
            if (ss.Length > 7)
            {
                paramStrategyID = ss[7];
            }
            if (ss.Length > 8)
            {
                paramData = ss[8];
            }

            // The PSV built from trimmed IDs is the key into CallBackClass.SsStatusDic, so it must
            // match the key the status updates are stored under.
            CallBackClass.PSV currentPsv = new CallBackClass.PSV();
            currentPsv.portfolioID = pid.Trim();
            currentPsv.strategyID = sid.Trim();
            currentPsv.versionID = svn.Trim();

            // Requests the current strategy state (command 0) once before polling so the status
            // dictionary can start filling.
            StrategyControl(0, currentPsv.portfolioID, currentPsv.strategyID, currentPsv.versionID);

            int status = 0;
            IntPtr session = IntPtr.Zero;
            DateTime startTime = DateTime.Now;
            TimeSpan spanTime;
            int retryTimes = 0;

            #region 主页打开联动监视循环
            // The loop leaves only when status becomes 1. Otherwise the timeout check below
            // returns from the method, so the code after the loop always runs with status equal to
            // 1.
            while (status != 1)
            {
                StrategyControl(0, currentPsv.portfolioID, currentPsv.strategyID, currentPsv.versionID);	//刷新策略状态
                retryTimes++;

                #region 获取配置库中状态
                // The dictionary is shared with the status callbacks, so both reads happen under
                // its lock. A failure while reading is logged and treated as status 0, which keeps
                // the loop polling.
                lock (CallBackClass.SsStatusDic)
                {
                    if (CallBackClass.SsStatusDic.ContainsKey(currentPsv))
                    {
                        try
                        {
                            status = CallBackClass.SsStatusDic[currentPsv].SsStatus;
                            session = CallBackClass.SsStatusDic[currentPsv].SsSession;
                        }
                        catch (Exception ex)
                        {
                            LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                            status = 0;
                        }
                    }
                }
                #endregion
                #region "通知服务器startup"
                // retryTimes is incremented before this check, so the first pass sees 1. Status 2
                // with a live session sends StrategyControl command 1 on every pass. Otherwise,
                // passes 1 and 2 ask the web service to start the strategy. Passes 6 to 10 send
                // command 1 again when status is 2 but no session is recorded yet.
                if (status == 2 && session != IntPtr.Zero)
                {
                    StrategyControl(1, currentPsv.portfolioID, currentPsv.strategyID, currentPsv.versionID);
                }
                else
                    if (status != 1 && retryTimes <= 2)
                    {
                        ControlSSByWebService("1", currentPsv.portfolioID, currentPsv.strategyID, currentPsv.versionID, CallBackClass.OwnerID);
                    }
                    else if (status == 2 && retryTimes > 5 && retryTimes <= 10)
                    {
                        StrategyControl(1, currentPsv.portfolioID, currentPsv.strategyID, currentPsv.versionID);
                    }
                #endregion

                #region 检查是否已经打开策略监视超时
                spanTime = DateTime.Now - startTime;
                // The limit comes from CommonData.GetOverTimeSecond. Elapsed time includes the 100
                // ms sleep and the server calls on each pass. On timeout the user is told and the
                // monitor is not opened.
                if (spanTime.TotalSeconds >= CommonData.GetOverTimeSecond())
                {
                    log.Info("启动策略超时，无法启动并打开监视！");
                    MessageBox.Show(string.Format("启动策略'{0}'超时，无法启动并打开策略监视界面！", sname), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion
                Thread.Sleep(100);
            }
            #endregion
            log.InfoFormat("status:{0} , retry_times {1}", status, retryTimes);

            // A DZH flag of "1" first looks for an open, undisposed main form already marked
            // IsDzhSm "1". Its handler gets m_ObjCode, which is split on ';' into a Lua table and
            // passed to that workspace's ReceiveParams.
            if (dzhSmFlag == "1")//请求大智慧指标公式
            {
                bool alreadyChecked = false;
                lock (BaseForm.DicSystemDataHanlder)
                {
                    foreach (SystemDataHanlder shandler in BaseForm.DicSystemDataHanlder.Values)
                    {
                        if (shandler.MainFormInstance != null)
                        {
                            if (shandler.IsDzhSm != null)
                            {
                                if (shandler.MainFormInstance.IsDisposed == false)
                                {
                                    if (shandler.IsDzhSm == "1")//大智慧指标公式请求
                                    {
                                        //找到相应的主窗口
                                        alreadyChecked = true;
                                        shandler.ParamDatas = m_ObjCode;
                                        try
                                        {
                                            if (BaseForm.GetDialogWorkSpace(shandler.MainFormInstance.Guid) != null)
                                            {
                                                LuaTable indexArgTable = BaseForm.GetDialogWorkSpace(shandler.MainFormInstance.Guid).LuaTools.GetLuaTableByStringArray(shandler.ParamDatas.Split(';'));
                                                BaseForm.GetDialogWorkSpace(shandler.MainFormInstance.Guid).LuaTools.ExecuteFunction("ReceiveParams", false, new object[] { indexArgTable });
                                            }
                                            // Both this break and the one after the catch end the
                                            // foreach, so at most one matching form receives the
                                            // parameters even when the Lua call throws.
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error(ex);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                retryTimes = 1;
                #region "客户端如果是手动打开策略监视，应延迟3分钟，每核实一次retryTimes增加"
                while (status != 1)
                {
                    StrategyControl(0, currentPsv.portfolioID, currentPsv.strategyID, currentPsv.versionID);	//刷新策略状态
                    lock (CallBackClass.SsStatusDic)
                    {
                        if (CallBackClass.SsStatusDic.ContainsKey(currentPsv))
                        {
                            try
                            {
                                status = CallBackClass.SsStatusDic[currentPsv].SsStatus;
                            }
                            catch (Exception ex)
                            {
                                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                                status = 0;
                            }
                        }
                    }
                    Thread.Sleep(100);
                    StrategyControl(1, currentPsv.portfolioID, currentPsv.strategyID, currentPsv.versionID);
                    retryTimes++;
                    if (retryTimes > 1800)
                    {
                        break;
                    }
                }
                #endregion
                // If a DZH monitor was found and its handle is known, it is brought to the front
                // and no new monitor is opened. If it was found but the handle is zero, execution
                // falls through and opens a monitor with the unchanged argument string.
                if (alreadyChecked)
                {
                    if (m_DZHIndexSMHandle != IntPtr.Zero)
                    {
                        BringFormTop(m_DZHIndexSMHandle);
                        return;
                    }
                }
                else
                {
                    // With no DZH monitor open, the object code travels to the new monitor as a
                    // -ReceiveParams argument instead.
                    runstr += " -ReceiveParams " + m_ObjCode;
                    if (CallBackClass.InvestorsLoginCheckedList.Count > 0)
                    {
                        string investorLoginInfos = "";
                        lock (CallBackClass.InvestorsLoginCheckedList)
                        {
                            foreach (KeyValuePair<string, InvestorInfo> invester in CallBackClass.InvestorsLoginCheckedList)
                            {
                                investorLoginInfos += "Investor:" + invester.Key + ",Password:" + invester.Value.Password + ";";
                            }
                        }
                        if (!string.IsNullOrEmpty(investorLoginInfos))
                        {
                            investorLoginInfos = investorLoginInfos.TrimEnd(';');
                        }
                        runstr += ";" + investorLoginInfos;
                    }
                }
            }
            // Only this fixed version and strategy ID pair routes paramData to an open monitor
            // running the same strategy GUID. The data is split on ';' into a Lua table for
            // ReceiveParams, and only the first match is used. This still continues to OpenMonitor
            // below.
            if (paramVersion == "11" && paramStrategyID == "db5f48ecde164902997deb77029d9e3b")
            {
                foreach (SystemDataHanlder shandler in BaseForm.DicSystemDataHanlder.Values)
                {
                    if (shandler.MainFormInstance != null)
                    {
                        if (shandler.StrategyGUID != null)
                        {
                            if (shandler.MainFormInstance.Guid != null)
                            {
                                if (shandler.MainFormInstance.IsDisposed == false)
                                {
                                    if (shandler.StrategyGUID == "db5f48ecde164902997deb77029d9e3b")
                                    {
                                        try
                                        {
                                            if (BaseForm.GetDialogWorkSpace(shandler.MainFormInstance.Guid) != null)
                                            {
                                                LuaTable indexArgTable = BaseForm.GetDialogWorkSpace(shandler.MainFormInstance.Guid).LuaTools.GetLuaTableByStringArray(paramData.Split(';'));
                                                BaseForm.GetDialogWorkSpace(shandler.MainFormInstance.Guid).LuaTools.ExecuteFunction("ReceiveParams", false, new object[] { indexArgTable });
                                            }
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error(ex);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            log.Info("open sm start");
            // Reached after the status is 1 in every case except the DZH early return. OpenMonitor
            // receives the argument string, possibly extended above.
            OpenMonitor(runstr);
        }


        /// <summary>
        /// Does nothing when no WebServiceHelper instance exists. Exceptions from ControlSS are
        /// logged and swallowed so a failed web call never ends the polling loop that calls this.
        /// </summary>
        private void ControlSSByWebService(string type, string pid, string sid, string vid, string uid)
        {
            if (WebServiceHelper.GetInstance() != null)
            {
                try
                {
                    log.InfoFormat("call WebService ControlSS, type:{0},pid:{1},sid:{2},vid:{3},uid:{4}", type, pid, sid, vid, uid);
                    WebServiceHelper.GetInstance().ControlSS(type, pid, sid, vid, uid);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }

        }


        /// <summary>
        /// Opens a local strategy monitor for runParam after closing the progress bar. The
        /// duplicate check applies when the mode is PURE_LUA_AUTO, or when the mode is SHARE and
        /// CanOpenDuplicateSM is "0", because &amp;&amp; binds tighter than ||. If a live main form
        /// already has the same StrategyGUID, that form is raised if visible and the method returns
        /// without opening another.
        /// </summary>
        private void SubThreadStartOpenLocalSM(StrategyRunParam runParam)
        {
            ProgressBarClose();
            //检查能不能打开多个监视
            if (runParam.ClientMode == ClientMode.PURE_LUA_AUTO || runParam.ClientMode == ClientMode.SHARE && CallBackClass.CanOpenDuplicateSM == "0")
            {
                lock (BaseForm.DicSystemDataHanlder)
                {
                    //遍历所有的主窗口
                    foreach (SystemDataHanlder shandler in BaseForm.DicSystemDataHanlder.Values)
                    {
                        if (shandler.MainFormInstance != null)
                        {
                            if (shandler.StrategyGUID != null)
                            {
                                if (shandler.MainFormInstance.IsDisposed == false)
                                {
                                    if (shandler.StrategyGUID == runParam.StrategyGUID)
                                    {
                                        log.InfoFormat("已经找到打开的窗口，guid{0}", runParam.StrategyGUID);
                                        //找到相应的主窗口
                                        if (shandler.MainFormInstance.Visible)
                                        {
                                            BringFormTop(shandler.MainFormHandler);
                                        }
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }//检查能不能打开多个监视
            }
            {
                // RunStrategyMonitor is given PureLuaSMOpenEvent as its open callback. That
                // callback attaches the close handler and clears isLoading.
                LuaFrameWork.SMGui.MainForm newMainForm = SMLibrary.StrategyMonitorHandler.GetInstance().
                        RunStrategyMonitor(runParam, PureLuaSMOpenEvent);
                if(runParam.StrategyRunMode == StrategyRunMode.DEBUG)
                {
                    // In debug runs the new monitor is linked to the strategy studio's main window
                    // handle.
                    newMainForm.DebugLuaVMMainFormHandler = CallBackClass.StrategyStudioMainFormHandle;
                }
                if (newMainForm.Visible)
                {
                    BringFormTop(newMainForm.Handle);
                }
                else
                {
                    log.Info("mainForm.Visible == false");
                }
            }
        }

        /// <summary>
        /// Open callback for monitors started by SubThreadStartOpenLocalSM. For a MainForm, it
        /// refreshes the form and sends an "Open" message with the strategy GUID and user version
        /// when the form has a system data handler. It then subscribes SubMainFormClosed so the
        /// close is tracked. isLoading is cleared for any sender.
        /// </summary>
        private void PureLuaSMOpenEvent(object sender, EventArgs e)
        {
            if (sender is LuaFrameWork.SMGui.MainForm)
            {
                (sender as LuaFrameWork.SMGui.MainForm).Refresh();

                if (BaseForm.GetSystemDataHandler((sender as LuaFrameWork.SMGui.MainForm).Guid) != null)
                {
                    SentMessage2BRIVIFENMainForm(sender as LuaFrameWork.SMGui.MainForm, "Open", BaseForm.GetSystemDataHandler((sender as LuaFrameWork.SMGui.MainForm).Guid).StrategyGUID, BaseForm.GetSystemDataHandler((sender as LuaFrameWork.SMGui.MainForm).Guid).StrategyUserVersion);
                }
                //主界面关闭事件
                (sender as LuaFrameWork.SMGui.MainForm).FormClosed += new FormClosedEventHandler(SubMainFormClosed);
            }
            // Cleared even when the sender is not a MainForm, so loading always ends once this
            // callback fires.
            isLoading = false;
        }

        /// <summary>
        /// Shared FormClosed handler for several window kinds. A MainForm sends a "Close" message,
        /// and also resets the DZH handle when it was the DZH monitor. Lua, test and debug monitor
        /// windows are removed from their handle dictionaries under each dictionary's own lock.
        /// Finally, the all-closed check runs.
        /// </summary>
        private void SubMainFormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is LuaFrameWork.SMGui.MainForm)
            {
                if ((sender as LuaFrameWork.SMGui.MainForm).GetSystemDataHandler().IsDzhSm == "1")//大智慧指标公式请求标志
                {
                    m_DZHIndexSMHandle = IntPtr.Zero;
                }
                SentMessage2BRIVIFENMainForm(sender as LuaFrameWork.SMGui.MainForm, "Close", (sender as LuaFrameWork.SMGui.MainForm).GetSystemDataHandler().StrategyGUID, (sender as LuaFrameWork.SMGui.MainForm).GetSystemDataHandler().StrategyUserVersion);
            }
            lock (m_luaHandlerList)
            {
                if (sender is LuaMainForm)
                {
                    if (m_luaHandlerList.ContainsKey((sender as LuaMainForm).Handle))
                    {
                        m_luaHandlerList.Remove((sender as LuaMainForm).Handle);
                    }
                    // Lua windows report their own strategy ID and version in the "Close" message
                    // instead of a system data handler's values.
                    SentMessage2BRIVIFENMainForm(sender as LuaMainForm, "Close", (sender as LuaMainForm).StrategyID, (sender as LuaMainForm).VersionID);
                }
            }
            lock (m_tmHandlerList)
            {
                if (sender is TestMonitor.TMGui.TestMonitorFrm)
                {
                    if (m_tmHandlerList.ContainsKey((sender as TestMonitor.TMGui.TestMonitorFrm).Handle))
                    {
                        m_tmHandlerList.Remove((sender as TestMonitor.TMGui.TestMonitorFrm).Handle);
                    }
                }
            }
            lock (m_dmHandlerList)
            {
                if (sender is DebugMonitor.DMGui.DebugMonitorFrm)
                {
                    if (m_dmHandlerList.ContainsKey((sender as DebugMonitor.DMGui.DebugMonitorFrm).Handle))
                    {
                        m_dmHandlerList.Remove((sender as DebugMonitor.DMGui.DebugMonitorFrm).Handle);
                    }
                }
            }

            // Runs after the removals above so the counts it checks already exclude the window
            // that just closed.
            CheckCloseMainControlBarForm();
        }

        /// <summary>
        /// Raises m_CheckParentValidWithSMAllClosed only when the system data handlers and all
        /// three handle dictionaries are empty. It never clears the flag.
        /// </summary>
        private void CheckCloseMainControlBarForm()
        {
            if (BaseForm.DicSystemDataHanlder.Count == 0 && m_luaHandlerList.Count == 0 && m_tmHandlerList.Count == 0 && m_dmHandlerList.Count == 0)
            {
                m_CheckParentValidWithSMAllClosed = true;
            }
        }

        /// <summary>
        /// Same emptiness test, but it clears the flag and calls the form's closing handler
        /// directly with null sender and arguments, so that handler must accept nulls.
        /// </summary>
        private void CheckCloseMainControlBarForm_New()
        {
            if (BaseForm.DicSystemDataHanlder.Count == 0 && m_luaHandlerList.Count == 0 && m_tmHandlerList.Count == 0 && m_dmHandlerList.Count == 0)
            {
                m_CheckParentValidWithSMAllClosed = false;
                MainControlBarForm_FormClosing(null, null);
            }
        }

        /// <summary>
        /// Returns the row whose SVNVersion has the highest integer before '_'. drs must hold at
        /// least one row because drs[0] is read unconditionally. Only values of the form "a_b" with
        /// a numeric a take part; others never replace the current pick. For example, "3_x" then
        /// "12_y" gives the "12_y" row, and on a tie the earlier row is kept.
        /// </summary>
        private DataRow GetMaxVersionRow(DataRow[] drs)
        {
            DataRow drtemp = drs[0];
            for (int i = 1; i < drs.Length; i++)
            {
                string[] ver1 = drtemp["SVNVersion"].ToString().Split('_');
                string[] ver2 = drs[i]["SVNVersion"].ToString().Split('_');
                int t1, t2;
                if (ver1.Length == 2 && ver2.Length == 2 && int.TryParse(ver1[0], out t1) && int.TryParse(ver2[0], out t2))
                {
                    if (t2 > t1)
                    {
                        drtemp = drs[i];
                    }
                }
            }
            return drtemp;
        }

        /// <summary>
        /// 检查界面是否与所有屏幕的工作区都不相交（越界）
        /// </summary>
        /// <param name="x">需要判断的位置</param>
        /// <param name="y">需要判断的位置</param>
        /// <param name="w">需要判断的位置</param>
        /// <param name="h">需要判断的位置</param>
        /// <returns>越界返回true</returns>
        private bool CheckIsInScreen(int x, int y, int w, int h)
        {
            // The four nested tests are a strict overlap check against each working area. Touching
            // an edge does not count. For example, a screen at (0,0) with x=-500 and w=400 gives
            // x+w=-100, which is not greater than 0, so that screen does not overlap.
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                if (x + w > Screen.AllScreens[i].WorkingArea.Location.X)//x>Screen_x
                {
                    if (y + h > Screen.AllScreens[i].WorkingArea.Location.Y)//y>Screen_y
                    {
                        if (x < Screen.AllScreens[i].WorkingArea.Location.X + Screen.AllScreens[i].WorkingArea.Width)//x<Screen_x_Max
                        {
                            if (y < Screen.AllScreens[i].WorkingArea.Location.Y + Screen.AllScreens[i].WorkingArea.Height)//y<Screen_y_Max
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // Reached only when no screen overlapped, including the case where Screen.AllScreens
            // is empty.
            return true;
        }

        /// <summary>
        /// Places the control bar at the given point. The height argument is not used when sizing.
        /// </summary>
        private void SetControlBarLocationInfo(int width, int height, int locationX, int locationY)
        {
            this.Location = new Point(locationX, locationY);
            Screen ptrScreen = Screen.PrimaryScreen;
            Rectangle SR = ptrScreen.WorkingArea;
            // Width is capped to the primary screen even if the bar is placed on another monitor.
            // The height inside the frame is always the bar's 65.
            if (SR.Width < width)
            {
                width = ptrScreen.WorkingArea.Width;
            }
            // The outer height is the current frame thickness (Height minus ClientSize.Height)
            // plus 65 client pixels.
            this.Size = new Size(width, this.Height - this.ClientSize.Height + 65);
        }

        /// <summary>
        /// Reuses the "Quto" status dialog while it is visible. Once it is closed or hidden, a new
        /// one is created with the current market code interest.
        /// </summary>
        private void textBoxOrder_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (m_QutoStatusDialog == null || !m_QutoStatusDialog.Visible)
            {
                m_QutoStatusDialog = new StatusDialog("Quto");
                m_QutoStatusDialog.MarketCodeInterest = m_marketCodeInterest;
                m_QutoStatusDialog.Show();
            }
            // Set on every double-click, so an existing dialog is brought above other windows as
            // well.
            m_QutoStatusDialog.TopMost = true;
        }

        /// <summary>
        /// Same reuse rule as the handler above, but for the "IM" status dialog held in
        /// m_ImStatusDialog.
        /// </summary>
        private void textBoxQutation_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (m_ImStatusDialog == null || !m_ImStatusDialog.Visible)
            {
                m_ImStatusDialog = new StatusDialog("IM");
                m_ImStatusDialog.MarketCodeInterest = m_marketCodeInterest;
                m_ImStatusDialog.Show();
            }
            m_ImStatusDialog.TopMost = true;
        }

        /// <summary>
        /// Resizing is ignored while the bar is hidden or minimized. Otherwise the bar keeps a
        /// minimum width of 65, and the splitter distance is capped at 65 so the left panel never
        /// grows past that.
        /// </summary>
        private void MainControlBarForm_Resize(object sender, EventArgs e)
        {
            if (!this.Visible || this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                return;
            if (this.Width < 65)
                this.Width = 65;
            if (splitContainer1.SplitterDistance > 65)
                splitContainer1.SplitterDistance = 65;
        }

        #endregion "
    }
}
