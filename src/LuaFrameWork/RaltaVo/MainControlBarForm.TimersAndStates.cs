/*
 * Restores the control bar's saved layout, reflects server, quote and order connection state in
 * the bar's indicators and in every open main form, and tears the program down when the bar
 * closes. GetFormLayout reads the per-owner layout file into m_StrLayout, which
 * SetControlBarLocation and LoadLocalFormLayoutInfo then parse, so it must run first.
 * SetConnectionStates triggers ConnectSCSSuccess, which starts background loops once each. The
 * loops share CallBackClass collections (ControlSSCallBack_SSList, NeedEnforceControlSS_SSList,
 * SsStatusDic, SCSMonitorSessionState) with other code, lock them while reading, and re-send
 * strategy control commands until the reported status matches. UI changes from worker threads are
 * posted to the form through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DataAccess;
using DataAccess.Data;
using DataAccess.XmlData;
using LuaFrameWork;
using LuaFrameWork.Messages;
using LuaFrameWork.SMGui;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui.Utils;
using log4net;
using StrategyMonitor;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using PSV = LuaFrameWork.CallBackClass.PSV;

namespace RaltaVo
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    public partial class MainControlBarForm : Form, IEventListener
    {
        #region 定时器的使用

        /// <summary>
        /// Places the control bar from the Form node named ControlBar in the layout XML loaded by
        /// GetFormLayout; with no layout or no such node the bar is left where it is.
        /// </summary>
        private void SetControlBarLocation()
        {
            if (string.IsNullOrEmpty(m_StrLayout))
            {              
                return;
            }
            XmlDocument tmpLayoutXmlDoc = new XmlDocument();
            tmpLayoutXmlDoc.LoadXml(m_StrLayout);

            XmlNodeList tmpFormNodeList = tmpLayoutXmlDoc.SelectNodes("Layout/Form[@name='ControlBar']");

            if (tmpFormNodeList.Count > 0)
            {
                // X, Y, W and H must each exist as child nodes with integer text; this method has
                // no try/catch, so a malformed entry raises an exception to the caller.
                int tmpX = int.Parse(tmpFormNodeList[0].SelectSingleNode("X").InnerText);
                int tmpY = int.Parse(tmpFormNodeList[0].SelectSingleNode("Y").InnerText);
                int tmpW = int.Parse(tmpFormNodeList[0].SelectSingleNode("W").InnerText);
                int tmpH = int.Parse(tmpFormNodeList[0].SelectSingleNode("H").InnerText);

                // When CheckIsInScreen returns true, the saved geometry is replaced by the origin
                // and the primary screen's working-area size before being applied.
                bool isInScreen = CheckIsInScreen(tmpX,tmpY,tmpW,tmpH);
                if(isInScreen)
                {
                    //设置成相对默认位置
                    tmpX=0;
                    tmpY=0;
                    Rectangle secondScreen = Screen.PrimaryScreen.WorkingArea;
                    tmpW = secondScreen.Width;
                    tmpH = Screen.PrimaryScreen.WorkingArea.Height;
                }
                SetControlBarLocationInfo(tmpW, tmpH, tmpX, tmpY);
            }
        }

        /// <summary>
        /// SCS连接成功
        /// </summary>
        void ConnectSCSSuccess()
        {
            //启动查询状态的线程
            if (smThread1 == null)
            {
                // Each worker is created only when its field is still null, so repeated connection
                // callbacks reuse the running threads instead of starting duplicates; IsBackground
                // keeps them from holding the process open at exit.
                smThread1 = new Thread(OpenMonitorThread);
                smThread1.IsBackground = true;
                smThread1.Start();

            }
            //开启检查监控线程
            if (m_sutTheadCheckMonitorSession == null)
            {
                // Polls the monitor-session count every 500 ms and drives the yellow/black server
                // indicator.
                m_sutTheadCheckMonitorSession = new Thread(CheckMonitorSessionState);
                m_sutTheadCheckMonitorSession.IsBackground = true;
                m_sutTheadCheckMonitorSession.Start();

            }
            if (m_subThreadRecontrolSS == null)
            {
                // Re-sends control commands for strategies whose last control callback was 1 but
                // whose status has not reached 1.
                m_subThreadRecontrolSS = new Thread(ReControlSS);
                m_subThreadRecontrolSS.IsBackground = true;
                m_subThreadRecontrolSS.Start();
            }

            if (m_subThreadControlSS == null)
            {
                // Re-sends a type 0 control command for every strategy in ControlSSCallBack_SSList
                // every 30 seconds.
                m_subThreadControlSS = new Thread(SubThreadControlSS);
                m_subThreadControlSS.IsBackground = true;
                m_subThreadControlSS.Start();
            }
            if (m_subThreadOpenCloseSS == null)
            {
                // Pushes strategies listed for enforced open or close toward their requested
                // state.
                m_subThreadOpenCloseSS = new Thread(ReOpenCloseSS);
                m_subThreadOpenCloseSS.IsBackground = true;
                m_subThreadOpenCloseSS.Start();
            }
            // The split container's current full width and left-panel width are recorded once the
            // connection is up.
            m_MaxWidth = splitContainer1.Width;
            m_MixWidth = splitContainer1.Panel1.Width;
        }

        /// <summary>
        /// Loads "&lt;OwnerID&gt;_FormLayout.xml" from the config folder under the startup path
        /// into m_StrLayout and returns it; a missing file yields an empty string, while a read
        /// error is logged and leaves the previous value in place.
        /// </summary>
        private string GetFormLayout()
        {
            try
            {
                string tmpPath = Application.StartupPath + "\\" + CallBackClass.VELRITORConfigDirectory + "\\" + CallBackClass.OwnerID + "_FormLayout.xml";
                if(File.Exists(tmpPath))
                {
                    using (StreamReader readerLayout = new StreamReader(tmpPath))
                    {
                        m_StrLayout=readerLayout.ReadToEnd();
                    }
                }
                else
                {
                    m_StrLayout = "";
                }
            }
            catch (Exception ee)
            {
                log.Error(ee);
            }
            return m_StrLayout;
        }

        /// <summary>
        /// 加载窗体布局列表
        /// </summary>
        void LoadLocalFormLayoutInfo()
        {
            // Adds the outer XML of each Form node to m_layoutList; nothing clears the list first,
            // so each call appends to what is already there.
            if (string.IsNullOrEmpty(m_StrLayout))
            {                
                return;
            }
            try
            {
                XmlDocument tmpLayoutXmlDoc = new XmlDocument();
                tmpLayoutXmlDoc.LoadXml(m_StrLayout);

                XmlNodeList tmpFormNodeList = tmpLayoutXmlDoc.SelectNodes("Layout/Form");
                foreach (XmlNode tmpNode in tmpFormNodeList)
                {
                    m_layoutList.Add(tmpNode.OuterXml);
                }
            }
            catch (Exception ee)
            {
                log.Error(ee);
            }
            
        }

        /// <summary>
        /// Runs the shutdown sequence once; DTSIsClosing is set before any teardown so a re-entrant
        /// close returns immediately.
        /// </summary>
        private void MainControlBarForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CallBackClass.DTSIsClosing)
            {
                return;
            }
            
            // Builds a semicolon-separated list of the method names on the current call stack so
            // the log shows which path closed the bar.
            string stackInfo = "";
            StackTrace ss = new StackTrace();
            foreach (StackFrame tmpFrame in ss.GetFrames())
            {
                stackInfo += string.Format("{0};", tmpFrame.GetMethod().Name);
            }
            log.InfoFormat("MainControlBar Closed Path:{0}",stackInfo);
                
            CallBackClass.DTSIsClosing = true;
            m_ClosingTime = DateTime.Now;
            
            //是否保存窗口布局

            ExitProgram(m_isNeedSaveLayout,m_isNeedStopSS);
                
            StopSubmit_Manager();//关闭有序下单线程
                
            // The client submit tools are stopped only when a user ID is present.
            if (!CallBackClass.DTSUserIDEmpty)
                StopClientSubmitTools();
            
            LuaObjDisposer.GetInstance().Dispose();

            // Removes this control bar's row from the local SQLite process table, keyed by the
            // string form of the window handle.
            string sql = string.Format("delete from VELRITORProcessInfo where ControlBarHandle='{0}'", this.Handle.ToString());
            SQLLiteHelper.GetInstance().ExecuteNonQuery(sql);

            StopIPCServer();
                
            log.Info("form close");

            MethodFormCppDll.terminateEventLib();

            // The steps after this point shut down the shared thread, the quote data manager and
            // the message dispatcher, write the buffer file, and finally notify the main form with
            // the strategy GUID and version.
            BaseForm.GetInstance().CloseThread();
            //通知行情进程退出
            LuaFrameWork.LocalLuaVM.DZHDataManager.GetInstance().Dispose();
            m_msgDispatcher.Dispose();
            log.Debug("SendMsgStopDTSClientDaemon();");
            CachedG04.GetInstance().WriteBufferFile();
            SentMessage2BRIVIFENMainForm(this, "ControlBarClose", m_StrategyGUID,m_strategyVersion);
        }

        #endregion

        /// <summary>
        /// Sends the logout message only when user kicking is enabled (EnableUserKick not "0"),
        /// IsuserLB is 1 and the SCS connection is up.
        /// </summary>
        private void SendUserLogOutMsg()
        {
            if (CallBackClass.EnableUserKick=="0"||CallBackClass.IsuserLB != 1)
            {
                return;
            }

            if (!CallBackClass.IsConnectSCS)
            {
                return;
            }
            

            InventoryOrderTableAccess tmpDO = new InventoryOrderTableAccess();
            // Counts rows in DTSEventTable for the login strategy with event UserLogout; with zero
            // rows the strategy has no such event and nothing is sent.
            string tmpSql = string.Format("SELECT COUNT(*) as RecordCount from DTSEventTable where StrategyID ='{0}' and EventID ='UserLogout'", EscapeSqlValue(CallBackClass.Loginss_StrategyID));
            int tmpcount = tmpDO.GetTableRowCount(CallBackClass.ClientSession, tmpSql);
            if (tmpcount == 0)
            {
                log.Info("logss not has evnet 'UserLogout'");
                return;
            }
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendUserLogOutMsg",this);
        }

        /// <summary>
        /// 设置行情，交易状态
        /// </summary>
        private void SetImStates()
        {
            // Does nothing until a client session exists and login has succeeded.
            if (CallBackClass.ClientSession == IntPtr.Zero)
            {
                return;
            }
            if (!m_isLoginSuccess)
            {
                return;
            }

            // The market interest list and the market code table are each loaded only the first
            // time they are found null.
            if (m_marketCodeInterest == null)
            {
                GetMarketCodeInterest();
            }

            // The session is checked again after the interest list is loaded, so the fan-out below
            // is skipped if it has become zero by then.
            if (CallBackClass.ClientSession == IntPtr.Zero)
            {
                return;
            }

            if (GetDataTable.DtMarketCode == null)
                GetDataTable.GetMarketCodeTableData(CallBackClass.IsGetLocalData);


            // Holding the dictionary lock while iterating prevents changes to the handler set
            // mid-loop; each main form that exists and is not disposed gets the call.
            lock (BaseForm.DicSystemDataHanlder)
            {
                foreach (SystemDataHanlder systemDataHandler in BaseForm.DicSystemDataHanlder.Values)
                {
                    if (systemDataHandler.MainFormInstance != null)
                    {
                        if (!systemDataHandler.MainFormInstance.IsDisposed)
                            systemDataHandler.MainFormInstance.SetImStates();
                    }
                }
            }
        }

        /// <summary>
        /// 从用户自定义客户端配置文件中获取行情兴趣列表
        /// </summary>
        private void GetMarketCodeInterest()
        {
            // The list is assigned before the config is read, so after the first call it stays
            // non-null even when no MARKETCODE nodes exist, and later calls do nothing.
            if (m_marketCodeInterest == null)
            {
                m_marketCodeInterest = new List<string>();
                XmlDocument xmlDoc = ReadData.GetClientConfigXmlDoc();
                XmlNodeList tmpNodeList = xmlDoc.SelectNodes("SOHS/MARKETINTEREST/MARKETCODE");
                if (tmpNodeList != null)
                {
                    string tmpCode;
                    foreach (XmlNode tmpNode in tmpNodeList)
                    {
                        // Each MARKETCODE node's text is added in document order; duplicates are
                        // kept.
                        tmpCode = tmpNode.InnerText;
                        m_marketCodeInterest.Add(tmpCode);
                    }
                }
            }
        }


        private void AddSystemLog(string messageType, string message)
        {
        }

        private void SetNewTextBox(string message)
        {
            // Posts the update to the UI thread without waiting, so it is safe to call from worker
            // threads; the text changes after this method returns.
            BeginInvoke(new SetNewTextBoxHandle(SetNewTextBoxCallBack), new object[] { message });
            
        }

        private void SetNewTextBoxCallBack(string message)
        {
            textBoxLoginUser.Text = message;
        }

        /// <summary>
        /// Same guards and fan-out as SetImStates but without loading the market interest list.
        /// </summary>
        private void SetQutoStates()
        {
            if (CallBackClass.ClientSession == IntPtr.Zero)
            {
                return;
            }
            if (!m_isLoginSuccess)
            {
                return;
            }
            if (GetDataTable.DtMarketCode == null)
                GetDataTable.GetMarketCodeTableData(CallBackClass.IsGetLocalData);

            lock (BaseForm.DicSystemDataHanlder)
            {
                foreach (SystemDataHanlder systemDataHandler in BaseForm.DicSystemDataHanlder.Values)
                {
                    if (systemDataHandler.MainFormInstance != null)
                    {
                        if (!systemDataHandler.MainFormInstance.IsDisposed)
                            systemDataHandler.MainFormInstance.SetQutoStates();
                    }
                }
            }
        }

        private void SetConnectionStates()
        {
            // Starts the background workers and loads event types before any indicator is touched,
            // even when the bar is hidden.
            ConnectSCSSuccess();

            SubThreadLoadEventTypeFromDB();

            // Every live main form refreshes its own connection state under the handler dictionary
            // lock.
            lock (BaseForm.DicSystemDataHanlder)
            {
                foreach (SystemDataHanlder systemDataHandler in BaseForm.DicSystemDataHanlder.Values)
                {
                    if (systemDataHandler.MainFormInstance != null)
                    {
                        if (!systemDataHandler.MainFormInstance.IsDisposed)
                            systemDataHandler.MainFormInstance.SetConnectionStates();
                    }
                }
            }

            // The bar's own indicators are updated only while it is visible.
            if (!this.Visible)
            {
                return;
            }
            
            // Both the CPS and SCS flags must be true to count as connected; the label shows DPT
            // for the DPTLocal and DPTTrade versions and DTS otherwise.
            if ((CallBackClass.IsConnectState && CallBackClass.IsConnectSCS))
            {
                if (CommonClass.CurrentVersion == QuaveTro.DPTLocal || CommonClass.CurrentVersion == QuaveTro.DPTTrade)
                {
                    AddSystemLog("0", "DPT服务器连接成功!");
                    textBoxServerState.Text = "DPT服务器：ON";
                }
                else
                {
                    AddSystemLog("0", "DTS服务器连接成功!");
                    textBoxServerState.Text = "DTS服务器：ON";
                }
                // A black background here is what RefreshControlServerState later toggles with
                // yellow; the red background of the disconnected branch is left alone by it.
                textBoxServerState.BackColor = Color.Black;
                textBoxServerState.ForeColor = Color.White;
                textBoxQutation.BackColor = Color.Black;
                textBoxOrder.BackColor = Color.Black;
                textBoxQutation.ScrollText = "下单 : ON";
                textBoxOrder.ScrollText = "行情 : ON";

                SetImStates();
                SetQutoStates();
                log.Debug("服务器连接成功");
            }
            else
            {
                log.DebugFormat("服务器连接断开 CPS:{0} SCS:{1}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS);
                if (CommonClass.CurrentVersion == QuaveTro.DPTLocal || CommonClass.CurrentVersion == QuaveTro.DPTTrade)
                {
                    AddSystemLog("0", "DPT服务器连接断开!");
                    textBoxServerState.Text = "DPT服务器：OFF";
                }
                else
                {
                    AddSystemLog("0", "DTS服务器连接断开!");
                    textBoxServerState.Text = "DTS服务器：OFF";
                }

                textBoxServerState.BackColor = Color.Red;
                textBoxServerState.ForeColor = Color.White;
                // The disconnected look is drawn with a horizontal gradient brush whose two colors
                // are both red, giving a flat red fill.
                System.Drawing.Drawing2D.LinearGradientMode orientation =
                    System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                textBoxQutation.BackgroundBrush =
                    new System.Drawing.Drawing2D.LinearGradientBrush(
                    textBoxQutation.ClientRectangle, Color.Red, Color.Red, orientation);
                textBoxOrder.BackgroundBrush =
                    new System.Drawing.Drawing2D.LinearGradientBrush(
                    textBoxQutation.ClientRectangle, Color.Red, Color.Red, orientation);
                textBoxQutation.ScrollText = "下单 : OFF";
                textBoxOrder.ScrollText = "行情 : OFF";
                // Builds the key of the login strategy and, when it has an entry in SsStatusDic,
                // sets its status to 2 under the dictionary lock.
                PSV tmpLoginPsv = new PSV();
                tmpLoginPsv.portfolioID = CallBackClass.Loginss_PortfolioID;
                tmpLoginPsv.strategyID = CallBackClass.Loginss_StrategyID;
                tmpLoginPsv.versionID = CallBackClass.Loginss_VersionID;
                if (CallBackClass.SsStatusDic.ContainsKey(tmpLoginPsv))
                {
                    lock (CallBackClass.SsStatusDic)
                    {
                        CallBackClass.SsStatusDic[tmpLoginPsv].SsStatus = 2;
                    }
                }
            }

        }

        public void OnSSStatusCallBack(string portfolioID, string strategyID, string versionID, int status, IntPtr client)
        {
            
        }

        /// <summary>
        /// 设置服务器时间
        /// </summary>
        void SetServerTime(string severTime)
        {
            // Each part defaults to 0, so a part that fails its length check is left at 0.
            int year = 0;
            int month = 0;
            int date = 0;
            int hour = 0;
            int minute = 0;
            int second = 0;

            // Expects the date and time separated by one '#', exactly two parts; the date is read
            // as yyyyMMdd when it has 8 characters and the time as HHmmss from its first 6
            // characters.
            string[] arryTime = severTime.Split('#');

            if (arryTime.Length != 2) return;
            // If the date part is not 8 characters, year, month and day stay 0 and the DateTime
            // constructor below throws, which is caught and logged with the raw string;
            // non-numeric digits throw from int.Parse, outside the try.
            if (arryTime[0].Length == 8)
            {
                year = int.Parse(arryTime[0].Substring(0, 4));
                month = int.Parse(arryTime[0].Substring(4, 2));
                date = int.Parse(arryTime[0].Substring(6, 2));

            }
            if (arryTime[1].Length >= 6)
            {
                hour = int.Parse(arryTime[1].Substring(0, 2));
                minute = int.Parse(arryTime[1].Substring(2, 2));
                second = int.Parse(arryTime[1].Substring(4, 2));
            }

            try
            {
                serverTime = new DateTime(year, month, date, hour, minute, second);
                DateTime dtLocal = DateTime.Now;
                lock (serverTimeLock)
                {
                    // The stored offset is server minus local time, updated under serverTimeLock;
                    // a server time of 10:00:05 against a local 10:00:00 gives +00:00:05.
                    m_serverTimeTS = serverTime - dtLocal;
                }
                log.InfoFormat("server time :{0} localtime:{1} timespan:{2}", serverTime, dtLocal, m_serverTimeTS);
            }
            catch(Exception expError)
            {
                log.Error(expError);
                log.InfoFormat("severTime:{0}", severTime);
            }
        }

        /// <summary>
        /// Endless loop that every 3 seconds runs CheckDZHProcess2 and then CheckExitThis; it has
        /// no exit flag.
        /// </summary>
        void UpdateServetTime()
        {
            while (true)
            {
                Thread.Sleep(3000);
                CheckDZHProcess2();
                CheckExitThis();
            }
        }

        /// <summary>
        /// Shows the given time in the server-time box and also stores the same text in its Tag.
        /// </summary>
        private void SetServerTimeText(DateTime serverTime)
        {
            if (textBoxServerTime.IsDisposed)
            {
                return;
            }

            // From a worker thread the call re-posts itself to the UI thread with a cached
            // delegate, and only while the form's handle exists and it is not disposed, since
            // BeginInvoke needs a live handle.
            if (textBoxServerTime.InvokeRequired)
            {
                if (_myInvoke == null)
                {
                    _myInvoke = new SetServerTimeInvoke(SetServerTimeText);
                }
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(_myInvoke, serverTime);
                }
            }
            else
            {
                textBoxServerTime.Text = serverTime.ToString();
                textBoxServerTime.Tag = serverTime.ToString();
            }
        }

        #region 重控策略
        /// <summary>
        /// 重控交易策略
        /// </summary>
        private void ReControlSS()
        {
            // Loads the user's portfolio-strategy table once, filtered by owner ID, if no other
            // code has loaded it yet.
            PSV tmpPSV = new PSV();
            if (CommonClass.PortfolioStrategyTable == null)
            {
                DTSUserPortfolioStrategyTable tmpDO = new DTSUserPortfolioStrategyTable();
                string tmpFilter = string.Format(" UserID = '{0}'", EscapeSqlValue(CallBackClass.OwnerID));
                CommonClass.PortfolioStrategyTable = tmpDO.QueryTableSyncDBData(CallBackClass.ClientSession, tmpFilter);
            }
        
            // Each cycle waits CONTROLSS_INTERVAL, copies the callback list into
            // m_queue4ReControlSS under its lock, then works the queue outside the lock so control
            // calls do not hold it.
            while (m_ReControlSSThreadRunning)
            {
                Thread.Sleep(CallBackClass.CONTROLSS_INTERVAL);
                try
                {
                    lock (CallBackClass.ControlSSCallBack_SSList)
                    {
                        foreach (KeyValuePair<PSV, ReControlSSInfo> tmpSInfo in CallBackClass.ControlSSCallBack_SSList)
                        {
                            m_queue4ReControlSS.Enqueue(tmpSInfo);
                        }
                    }
                    while (m_queue4ReControlSS.Count > 0)
                    {
                        // ReControlSSInfo is a reference type (its members are assigned through
                        // KeyValuePair.Value), so count and status changes below update the shared
                        // list entries directly.
                        KeyValuePair<PSV, ReControlSSInfo> tmpSInfo = m_queue4ReControlSS.Dequeue();
                        tmpPSV = tmpSInfo.Key;
                        //查找DB中是否还存在该策略
                        DataRow tmpRow = CommonClass.PortfolioStrategyTable.Rows.Find(new object[] { CallBackClass.OwnerID, tmpPSV.portfolioID, tmpPSV.strategyID, tmpPSV.versionID });
                        if (tmpRow != null || tmpSInfo.Value.IsCalledByControlSS)
                        {
                            int tmpStatus = 0;
                            bool hasCS = false;//内存里是否存在
                            // The status is read under the SsStatusDic lock; status stays 0 when
                            // the strategy has no entry.
                            lock (CallBackClass.SsStatusDic)
                            {
                                hasCS = CallBackClass.SsStatusDic.ContainsKey(tmpPSV);
                                if (hasCS)
                                {
                                    tmpStatus = CallBackClass.SsStatusDic[tmpPSV].SsStatus;
                                }

                            }
                            //上个回调是1.那么需要重发一遍控制命令
                            if (tmpSInfo.Value.ControlSSCallBackStatus == 1 && !hasCS)
                            {
                                // CONTROL_SS_MAX_COUNT of -1 means unlimited retries; otherwise a
                                // command is re-sent only while ReconnectCount is below it, and
                                // the continue skips the reset checks for that entry.
                                if (CallBackClass.CONTROL_SS_MAX_COUNT == -1 || tmpSInfo.Value.ReconnectCount < CallBackClass.CONTROL_SS_MAX_COUNT)
                                {
                                    tmpSInfo.Value.ReconnectCount++;
                                    tmpSInfo.Value.IsCalledByControlSS = true;
                                    ControlSSInstance.GetInstance().ControlSSMethodNotInitSSList(0, tmpPSV.portfolioID, tmpPSV.strategyID, tmpPSV.versionID, CallBackClass.OwnerID.Trim());
                                    log.DebugFormat("ControlSSCallBack == 1 SSStateCallBack is not call back recontrolSS 0 ,p:{0} s:{1} v:{2} recontrolss count:{3}", tmpPSV.portfolioID, tmpPSV.strategyID, tmpPSV.versionID, tmpSInfo.Value.ReconnectCount);
                                    continue;
                                }
                            }

                            //当策略的状态不是开机状态
                            if (tmpSInfo.Value.ControlSSCallBackStatus == 1)
                            {
                                // A strategy with a known status other than 1 is re-controlled
                                // under the same retry limit.
                                if (hasCS && tmpSInfo.Value.ControlSSCallBackStatus == 1 && tmpStatus != 1)
                                {
                                    if (CallBackClass.CONTROL_SS_MAX_COUNT == -1 || tmpSInfo.Value.ReconnectCount < CallBackClass.CONTROL_SS_MAX_COUNT)
                                    {

                                        tmpSInfo.Value.ReconnectCount++;
                                        tmpSInfo.Value.IsCalledByControlSS = true;
                                        ControlSSInstance.GetInstance().ControlSSMethodNotInitSSList(0, tmpPSV.portfolioID, tmpPSV.strategyID, tmpPSV.versionID, CallBackClass.OwnerID.Trim());
                                        log.DebugFormat("ControlSSCallBack == 1 CallBackClass.SsStatusDic[psv].SsStatus !=1 ,p:{0} s:{1} v:{2} recontrolss count:{3}", tmpPSV.portfolioID, tmpPSV.strategyID, tmpPSV.versionID, tmpSInfo.Value.ReconnectCount);
                                        continue;
                                    }
                                }
                            }

                            // Status 1 after a callback of 1 means re-control worked, so the count
                            // is cleared.
                            if (tmpSInfo.Value.ControlSSCallBackStatus == 1 && hasCS && tmpSInfo.Value.ControlSSCallBackStatus == 1 && tmpStatus == 1)
                            {
                                //开机且重控已成功：重置ReconnectCount:0
                                tmpSInfo.Value.ReconnectCount = 0;
                            }
                            else if (tmpSInfo.Value.ControlSSCallBackStatus == 1 && tmpSInfo.Value.ReconnectCount >= CallBackClass.CONTROL_SS_MAX_COUNT)
                            {
                                tmpSInfo.Value.ControlSSCallBackStatus = 0;
                                tmpSInfo.Value.ReconnectCount = 0;
                                tmpSInfo.Value.LastCheckTime = DateTime.Now;
                            }
                        }
                    }
                }
                catch (Exception Err)
                {
                    log.Error(Err);
                }
            }

        }

        /// <summary>
        /// Every 30 seconds snapshots the keys of ControlSSCallBack_SSList under its lock and then
        /// sends a type 0 command to each outside the lock, 3 seconds apart; four strategies take
        /// about 12 seconds per pass.
        /// </summary>
        private void SubThreadControlSS()
        {
            while (m_ReControlSSThreadRunning)
            {
                Thread.Sleep(30000);
                try
                {
                    lock (CallBackClass.ControlSSCallBack_SSList)
                    {
                        foreach (KeyValuePair<PSV, ReControlSSInfo> tmpSInfo in CallBackClass.ControlSSCallBack_SSList)
                        {
                            m_psvQueue4SubThreadControlSS.Enqueue(tmpSInfo.Key);
                        }
                    }

                    while (m_psvQueue4SubThreadControlSS.Count > 0)
                    {
                        PSV psv = m_psvQueue4SubThreadControlSS.Dequeue();
                        ControlSSInstance.GetInstance().ControlSSMethod(0, psv.portfolioID, psv.strategyID, psv.versionID, CallBackClass.OwnerID);
                        Thread.Sleep(3000);
                    }
                }
                catch (Exception errOne)
                {
                    log.Error(errOne);
                }

            }
        }


        /// <summary>
        /// Each cycle waits CONTROL_SS_INTERVAL and copies NeedEnforceControlSS_SSList into a
        /// reused local dictionary under its lock, so the slower control calls run without holding
        /// it.
        /// </summary>
        private void ReOpenCloseSS()
        {
            PSV psv = new PSV();
            Dictionary<PSV, ReControlSSInfo> tmpCalDicSSInfo = new Dictionary<PSV, ReControlSSInfo>();
            while (m_ReOpenCloseSSThreadRunning)
            {
                Thread.Sleep(CallBackClass.CONTROL_SS_INTERVAL);
                try
                {
                    lock (CallBackClass.NeedEnforceControlSS_SSList)
                    {
                        tmpCalDicSSInfo.Clear();
                        foreach (KeyValuePair<PSV, ReControlSSInfo> tmpSInfo in CallBackClass.NeedEnforceControlSS_SSList)
                        {
                            tmpCalDicSSInfo.Add(tmpSInfo.Key, tmpSInfo.Value);
                        }
                    }


                    foreach (KeyValuePair<PSV, ReControlSSInfo> tmpSInfo in tmpCalDicSSInfo)
                    {
                        psv = tmpSInfo.Key;
                        int tmpStatus = 0;
                        lock (CallBackClass.SsStatusDic)
                        {
                            if (CallBackClass.SsStatusDic.ContainsKey(psv))
                            {
                                tmpStatus = CallBackClass.SsStatusDic[psv].SsStatus;
                            }
                        }

                        // Strategies with no entry in SsStatusDic are skipped entirely; no command
                        // is sent for them.
                        if (CallBackClass.SsStatusDic.ContainsKey(psv))
                        {

                            if (tmpStatus != tmpSInfo.Value.EnforceType)
                            {
                                if (CallBackClass.CONTROL_SS_MAX_COUNT == -1 || tmpSInfo.Value.ReconnectCount < CallBackClass.CONTROL_SS_MAX_COUNT)
                                {
                                    // An EnforceType of -1 marks an entry with no pending
                                    // enforcement, so no command is sent for it.
                                    if (tmpSInfo.Value.EnforceType != -1)
                                    {
                                        // The flag stored in the database is re-read before each
                                        // retry; if it no longer matches the requested type, the
                                        // request is dropped by setting EnforceType to -1 and
                                        // clearing the count.
                                        int enfoceType = GetCurrentPSVEnforceFlag(psv);
                                        if (enfoceType != tmpSInfo.Value.EnforceType)
                                        {
                                            tmpSInfo.Value.EnforceType = -1;
                                            tmpSInfo.Value.ReconnectCount = 0;
                                            continue;
                                        }
                                        tmpSInfo.Value.ReconnectCount++;
                                        ControlSSInstance.GetInstance().ControlSSMethod(tmpSInfo.Value.EnforceType, psv.portfolioID, psv.strategyID, psv.versionID, CallBackClass.OwnerID.Trim());
                                        log.DebugFormat("enforce control ss,p:{0} s:{1} v:{2} controlsstype:{3} SsStatusDic[psv].SsStatus :{4} recontrolss count:{5} ", psv.portfolioID, psv.strategyID, psv.versionID, tmpSInfo.Value.EnforceType, CallBackClass.SsStatusDic[psv].SsStatus, tmpSInfo.Value.ReconnectCount);
                                    }
                                }
                            }
                            // Once the reported status equals the requested type, success is
                            // logged and the entry is cleared with EnforceType -1 and count 0.
                            if (tmpStatus == tmpSInfo.Value.EnforceType)
                            {
                                log.DebugFormat("enforce control ss success! p:{0} s:{1} v:{2} controlsstype:{3} SsStatusDic[psv].SsStatus :{4} recontrolss count:{5} ", psv.portfolioID, psv.strategyID, psv.versionID, tmpSInfo.Value.EnforceType, CallBackClass.SsStatusDic[psv].SsStatus, tmpSInfo.Value.ReconnectCount);
                                tmpSInfo.Value.EnforceType = -1;
                                tmpSInfo.Value.ReconnectCount = 0;
                            }
                        }
                    }
                    // Retry counts are written back into the shared list under its lock so later
                    // cycles see them.
                    lock (CallBackClass.NeedEnforceControlSS_SSList)
                    {
                        foreach (KeyValuePair<PSV, ReControlSSInfo> tmpSInfo in tmpCalDicSSInfo)
                        {
                            if (CallBackClass.NeedEnforceControlSS_SSList[tmpSInfo.Key] != null)
                            {
                                CallBackClass.NeedEnforceControlSS_SSList[tmpSInfo.Key].ReconnectCount = tmpSInfo.Value.ReconnectCount;
                            }
                        }
                    }

                }
                catch (Exception err)
                {
                    log.Error(err);
                }
            }
        }

        /// <summary>
        /// Returns the ReserveString column parsed as an integer from the first matching row for
        /// this owner and strategy key; it is 0 when no row matches or the text is not numeric, so
        /// "1" gives 1 and "" gives 0.
        /// </summary>
        private static int GetCurrentPSVEnforceFlag(PSV psv)
        {
            DTSUserPortfolioStrategyTable tmpTable = new DTSUserPortfolioStrategyTable();
            string tmpFilter = string.Format(" UserID = '{0}' and PortfolioID = '{1}' and StrategyID = '{2}' and SVNVersion = '{3}'", new object[]
            {EscapeSqlValue(CallBackClass.OwnerID),EscapeSqlValue(psv.portfolioID),EscapeSqlValue(psv.strategyID),EscapeSqlValue(psv.versionID)});
            DataTable tmpUserPortfolioStrategy = tmpTable.QueryTableSyncDBData(CallBackClass.ClientSession, tmpFilter);
            if (tmpUserPortfolioStrategy.Rows.Count > 0)
            {
                int tmpFlag = 0;
                int.TryParse(tmpUserPortfolioStrategy.Rows[0]["ReserveString"].ToString(), out tmpFlag);
                return tmpFlag;
            }
            else
            {
                return 0;   
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        #endregion
       

        #region 检查策略监控会话的状态信息

        private void CheckMonitorSessionState()
        {
            // Every 500 ms reads the monitor-session count under its lock and posts it to
            // RefreshControlServerState; BeginInvoke returns at once, so the lock is not held
            // while the UI updates.
            while (m_CheckMonitorThreadRunning)
            {
                Thread.Sleep(500);
                try
                {
                    int connectCount = 0;
                    
                    lock (CallBackClass.SCSMonitorSessionState)//先锁主进程监控
                    {
                        connectCount = CallBackClass.SCSMonitorSessionState.Count;
                        // Posting is skipped once the handle is gone, since BeginInvoke needs a
                        // live handle.
                        if (IsHandleCreated && !IsDisposed)
                        {
                            BeginInvoke(new RefershServerStateFormHandle(RefreshControlServerState), connectCount);
                        }
                    }
                }
                catch (Exception Err)
                {
                    log.Error(Err);
                }
            }

        }
        #endregion

        #region 发送心跳监控
        /// <summary>
        /// 定时发送查询消息
        /// </summary>
        private void SendActiveMsg()
        {
            // Endless loop sending a Query control for the login strategy every 30 minutes; errors
            // are logged and the loop goes on.
            while (true)
            {
                Thread.Sleep(30 * 60 * 1000);
                try
                {
                    CallBackClass.ControlSS(SSEnum.Query, CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
                    log.Info("半小时发一次查询消息，防止防火墙将端口封掉");
                }
                catch (Exception e)
                {
                    log.Error(e);
                }

            }
        }

        /// <summary>
        /// Switches the server indicator to yellow when no monitor session is open and back to
        /// black when one is; each switch happens only from the other color, so the red
        /// disconnected state set by SetConnectionStates is left untouched.
        /// </summary>
        private void RefreshControlServerState(int openMonitorSessionCount)
        {
            if (openMonitorSessionCount < 1 && (textBoxServerState.BackColor == Color.Black))
            {
                textBoxServerState.BackColor = Color.Yellow;
                textBoxServerState.ForeColor = Color.Black;
            }
            if (openMonitorSessionCount > 0 && (textBoxServerState.BackColor == Color.Yellow))
            {
                textBoxServerState.BackColor = Color.Black;
                textBoxServerState.ForeColor = Color.White;
            }
        }


        #endregion

        /// <summary>
        /// Opens the system configuration dialog modally; its result is not used here.
        /// </summary>
        private void ToolStripMenuItemConnectionServer_Click(object sender, EventArgs e)
        {
            Dialogs.SystemConfigDialog tmpDialog = new Dialogs.SystemConfigDialog();
            tmpDialog.ShowDialog();
        }

    }
}
