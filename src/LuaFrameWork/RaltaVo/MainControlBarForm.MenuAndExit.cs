/*
 * Handles the control bar's menu, style, layout and exit actions. Reconnecting resets the native
 * client through DLL calls. Style choices recolour the split containers and are stored in
 * ClientConfig.xml under SOHS/CONTROLBARSTYLE. The save-config button rebuilds m_layoutList as
 * small Form XML fragments from the strategy monitor windows, the common-strategy form and the web
 * test form. Exiting goes through the exit dialog, SaveLayout, StopSm and Close, and StopSm stops
 * each strategy of the user whose state reads 1 and that is neither scheduled nor exempted. The
 * deal menu is filled from the shortcut table, and each item starts its strategy on a background
 * thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using AxWMPLib;
using WMPLib;

using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;

using log4net;

using RaltaVo.Dialogs.CommonStrategy;

using LuaFrameWork;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui;

using DebugMonitor;
using DebugMonitor.DMGui;
using TestMonitor;
using TestMonitor.TMGui;
using StrategyMonitor.SMGui;
using StrategyMonitor;
using StrategyMonitor.Server;

using LuaFrameWork.WebServicesInterface4SM;
using VELRITOR.Dialogs;

using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using VELRITOR;
using LuaEditor;
using DataAccess.Data;
using RaltaVo.Dialogs.UserSetting;

namespace RaltaVo
{
    public partial class MainControlBarForm : Form, IEventListener
    {

        /// <summary>
        /// 重连服务器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemReConnection_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default, so pressing Enter cancels the reconnect and only an
            // explicit Yes goes on.
            DialogResult r = MessageBox.Show("重连服务器会导致客户端与所有的策略连接断开，是否重连?", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (r == DialogResult.No)
            {
                return;
            }
            try
            {
                // The stored window handle is cleared before the DLL calls. controlGUISCS then
                // runs with 0, the config index is reset to 0, and controlGUISCS runs with 1, in
                // that order. Any exception from these calls is logged and shown rather than
                // leaving the menu handler.
                CallBackClass.WindowFormHandle = System.IntPtr.Zero;
                MethodFormCppDll.controlGUISCS(0, "", 0);
                MethodFormCppDll.setCurCalpCfgIndex(0);
                MethodFormCppDll.controlGUISCS(1, "", 0);
            }
            catch (Exception exp)
            {
                log.Error(exp);
                MessageBox.Show(exp.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 设置背景色
        /// </summary>
        private void SetControlBarStyle(string styleID)
        {
            // Only "0" and "1" change the look; any other id skips both branches but is still
            // written to the config file below. SuspendLayout, ResumeLayout and PerformLayout
            // batch the many property changes into one layout pass.
            if (styleID == "0")//无背景色
            {
                this.SuspendLayout();
                this.splitContainer1.BackColor = SystemColors.Control;
                this.splitContainer2.BackColor = SystemColors.Control;
                this.splitContainer3.BackColor = SystemColors.Control;
                this.splitContainer4.BackColor = SystemColors.Control;
                this.splitContainer5.BackColor = SystemColors.Control;
                this.splitContainer6.BackColor = SystemColors.Control;
                this.splitContainer7.BackColor = SystemColors.Control;
                this.splitContainer8.BackColor = SystemColors.Control;
                this.splitContainer9.BackColor = SystemColors.Control;
                this.splitContainer10.BackColor = SystemColors.Control;
                this.splitContainer11.BackColor = SystemColors.Control;
                this.splitContainer12.BackColor = SystemColors.Control;
                this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                // With the 3D border the first container sits at the origin; the light-blue style
                // below moves it to (3,3).
                this.splitContainer1.Location = new System.Drawing.Point(0, 0);
                this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.menuStrip1.BackColor = SystemColors.Control;
                this.splitContainer10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.splitContainer7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.panelBack.BackColor = SystemColors.Control;
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            else if (styleID == "1")//浅蓝色背景
            {
                this.SuspendLayout();
                // One light-blue colour is shared by all twelve containers and the menu strip,
                // while the back panel takes the system highlight colour.
                Color cBlue = Color.FromArgb(191, 219, 255);
                this.splitContainer1.BackColor = cBlue;
                this.splitContainer2.BackColor = cBlue;
                this.splitContainer3.BackColor = cBlue;
                this.splitContainer4.BackColor = cBlue;
                this.splitContainer5.BackColor = cBlue;
                this.splitContainer6.BackColor = cBlue;
                this.splitContainer7.BackColor = cBlue;
                this.splitContainer8.BackColor = cBlue;
                this.splitContainer9.BackColor = cBlue;
                this.splitContainer10.BackColor = cBlue;
                this.splitContainer11.BackColor = cBlue;
                this.splitContainer12.BackColor = cBlue;
                this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer1.Location = new System.Drawing.Point(3, 3);
                this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.menuStrip1.BackColor = cBlue;
                this.splitContainer10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitContainer7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.panelBack.BackColor = System.Drawing.SystemColors.Highlight;
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            // The id is persisted whichever branch ran, so GetControlBarStyleFile can read it back
            // on a later start.
            this.SetControlBarStyleFile(styleID);
        }

        /// <summary>
        /// Saves styleID into the first SOHS/CONTROLBARSTYLE node of ClientConfig.xml in the
        /// startup folder. The file is rewritten only when the stored text differs. If the node is
        /// absent it is appended under the first SOHS node, and if there is no SOHS node nothing is
        /// saved. A missing or malformed file makes Load throw to the caller.
        /// </summary>
        private void SetControlBarStyleFile(string styleID)
        {
            XmlDocument XMLDoc = new XmlDocument();
            XMLDoc.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList xmlNodeList = XMLDoc.SelectNodes("SOHS/CONTROLBARSTYLE");
            if (xmlNodeList.Count > 0)
            {
                if (xmlNodeList[0].InnerText != styleID)
                {
                    xmlNodeList[0].InnerText = styleID;
                    XMLDoc.Save(Application.StartupPath + "\\ClientConfig.xml");
                }
            }
            else
            {
                XmlElement styleElt = XMLDoc.CreateElement("CONTROLBARSTYLE");
                styleElt.InnerText = styleID;
                XmlNodeList xmlNodeList1 = XMLDoc.SelectNodes("SOHS");
                if (xmlNodeList1.Count > 0)
                {
                    xmlNodeList1[0].AppendChild(styleElt);
                    XMLDoc.Save(Application.StartupPath + "\\ClientConfig.xml");
                }
            }
        }

        /// <summary>
        /// Returns the stored style id, or "0" when the element is absent; in that case the element
        /// is created with "0" and saved under SOHS so later reads find it. Whatever text the node
        /// holds is returned unchecked, and SetControlBarStyle leaves the colours unchanged for
        /// unknown ids.
        /// </summary>
        private string GetControlBarStyleFile()
        {
            string styleID = "0";
            XmlDocument XMLDoc = new XmlDocument();
            XMLDoc.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList xmlNodeList = XMLDoc.SelectNodes("SOHS/CONTROLBARSTYLE");
            if (xmlNodeList.Count > 0)
            {
                styleID = xmlNodeList[0].InnerText;
            }
            else
            {
                XmlElement styleElt = XMLDoc.CreateElement("CONTROLBARSTYLE");
                styleElt.InnerText = styleID;
                XmlNodeList xmlNodeList1 = XMLDoc.SelectNodes("SOHS");
                if (xmlNodeList1.Count > 0)
                {
                    xmlNodeList1[0].AppendChild(styleElt);
                    XMLDoc.Save(Application.StartupPath + "\\ClientConfig.xml");
                }
            }
            return styleID;
        }

        /// <summary>
        /// 用户设置
        /// </summary> 
        void ToolStripMenuItemUserConfig_Click(object sender, EventArgs e)
        {
            // Subscribing before ShowDialog lets the dialog recolour the bar while it is still
            // open, through dialog_RefreshControlBarColor, which also persists the id.
            UserSettingDialog dialog = new UserSettingDialog();
            dialog.RefreshControlBarColor += dialog_RefreshControlBarColor;
            dialog.ShowDialog();
        }


        private void dialog_RefreshControlBarColor(string styleID)
        {
            this.SetControlBarStyle(styleID);
        }

        /// <summary>
        /// 打开消息管理
        /// </summary>
        void ToolStripMenuItemnews_Click(object sender, EventArgs e)
        {
            NewsAndLogDialog dialog = new NewsAndLogDialog();
            dialog.ShowDialog();
        }

        void ToolStripMenuItemHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Failures of the help viewer are logged and turned into an information box, so
                // they do not leave this handler.
                log.InfoFormat("打开帮助文档，客户端类型：{0} URL:{1}", CommonClass.CurrentVersion, CallBackClass.DTSClientHelpURL);
                LuaFrameWork.SMGui.CustomerControls.HelpForm.ShowHelp(CallBackClass.DTSClientHelpURL, this);
            }
            catch (Exception exp)
            {
                log.Error(exp);
                MessageBox.Show("不能启动相关的应用程序", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }


        void ToolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            var dialog = new AboutDialog();
            dialog.ShowDialog();
        }

        void ToolStripMenuItemWebStrategyList_Click(object sender, EventArgs e)
        {
            // Only one common-strategy window is created while the field is non-null, and the menu
            // item is disabled so it cannot be requested again.
            if (m_commonStrategyDialog == null)
            {
                m_commonStrategyDialog = new CommonStrategyForm();
                m_commonStrategyDialog.Owner = this;
                m_commonStrategyDialog.WindowState = FormWindowState.Normal;
                m_commonStrategyDialog.StartPosition = FormStartPosition.Manual;
                m_commonStrategyDialog.ShowInTaskbar = true;
                // StartPosition is Manual, so the Location set after Show is honoured, and the
                // window is then maximized from that position.
                m_commonStrategyDialog.Show();
                m_commonStrategyDialog.Location = this.Location;
                m_commonStrategyDialog.WindowState = FormWindowState.Maximized;
                ToolStripMenuItemWebStrategyList.Enabled = false;
                m_commonStrategyDialog.Activate();
            }
        }

        private void buttonNewsConfig_Click(object sender, EventArgs e)
        {
            // When the marked portfolio, strategy or version is null or empty, the general message
            // dialog opens; only a complete triple goes to OpenNewsSm.
            if (CallBackClass.MarkerInfoSMPSV.portfolioID == null
                || CallBackClass.MarkerInfoSMPSV.portfolioID.Length == 0
                || CallBackClass.MarkerInfoSMPSV.strategyID == null
                || CallBackClass.MarkerInfoSMPSV.strategyID.Length == 0
                || CallBackClass.MarkerInfoSMPSV.versionID == null
                || CallBackClass.MarkerInfoSMPSV.versionID.Length == 0)
            {
                NewsAndLogDialog dialog = new NewsAndLogDialog();
                dialog.ShowDialog();
            }
            else
            {
                this.OpenNewsSm();
            }

        }

        private void OpenNewsSm()
        {
        }

        /// <summary>
        /// 保存配置，保存当前策略信号的布局
        /// </summary>
        private void buttonSaveConfig_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from scratch on each save.
            m_layoutList.Clear();
            foreach (SystemDataHanlder sdh in BaseForm.DicSystemDataHanlder.Values)
            {
                if (sdh.MainFormInstance != null
                    && sdh.MainFormInstance.Guid != null
                    && sdh.IsDzhSm != null)
                {
                    // Each strategy monitor window gets a WM_COPYDATA request. cbData counts
                    // UTF-16 bytes, so this 28-character text gives 56, with no terminator
                    // counted. SendMessage blocks until the target window has handled the message,
                    // so the requests go out one window at a time.
                    String strMessage = "Get StrategyMonitor Location";
                    IntPtr ptrSendMessage = Marshal.StringToHGlobalUni(strMessage);
                    MethodFormCppDll.COPYDATASTRUCT cdata;
                    cdata.dwData = new IntPtr(7);//WM_MODELID_STRATEGYMONITORLOCATION
                    cdata.cbData = strMessage.Length * 2;
                    cdata.lpData = ptrSendMessage;
                    //当前直接向EXE发送消息
                    MethodFormCppDll.SendMessage(sdh.MainFormInstance.Handle, WM_COPYDATA, 0, ref cdata);
                }
            }

            // The common-strategy and web test forms are added only while they exist and are not
            // disposed, and their fragments go to the end of the list.
            if (m_commonStrategyDialog != null && !m_commonStrategyDialog.IsDisposed)
            {
                this.GetOftenUsedStrategyLayout();
            }

            if (m_webTMDialog != null && !m_webTMDialog.IsDisposed)
            {
                this.GetWebTMLayout();
            }
        }

        /// <summary>
        /// Collects layout fragments through AddFormLayout from the Lua forms, the visible strategy
        /// monitor forms, the debug monitors and the test monitors, in that order. One try covers
        /// all four loops, so an exception is logged at debug level and collection of the remaining
        /// forms stops.
        /// </summary>
        private void GetSubFormLayout()
        {
            try
            {
                foreach (LuaMainForm luaform in m_luaHandlerList.Values)
                {
                    if (luaform != null && !luaform.IsDisposed)
                    {
                        string content = luaform.GetFormLayout();
                        this.AddFormLayout(content);
                    }
                }

                foreach (SystemDataHanlder sdh in BaseForm.DicSystemDataHanlder.Values)
                {
                    if (sdh.MainFormInstance != null && sdh.MainFormInstance.Visible)
                    {
                        string content = sdh.MainFormInstance.GetFormLayout();
                        this.AddFormLayout(content);
                    }
                }

                foreach (DebugMonitorFrm dmForm in m_dmHandlerList.Values)
                {
                    if (dmForm != null && !dmForm.IsDisposed)
                    {
                        string content = dmForm.GetFormLayout();
                        this.AddFormLayout(content);
                    }
                }

                foreach (TestMonitorFrm tmForm in m_tmHandlerList.Values)
                {
                    if (tmForm != null && !tmForm.IsDisposed)
                    {
                        string content = tmForm.GetFormLayout();
                        this.AddFormLayout(content);
                    }
                }
            }
            catch (Exception exp)
            {
                log.Debug(exp);
            }
        }

        /// <summary>
        /// Null or empty fragments are dropped. A fragment containing &lt;A&gt;0&lt;/A&gt; goes to
        /// the front of m_layoutList and any other goes to the end, so with two such fragments the
        /// later one ends up first. The lock guards the list while it is changed.
        /// </summary>
        private void AddFormLayout(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }
            lock (m_layoutList)
            {
                if (content.Contains("<A>0</A>"))
                {
                    m_layoutList.Insert(0, content);
                }
                else
                {
                    m_layoutList.Add(content);
                }
            }
        }

        /// <summary>
        /// 获取常用策略的布局信息
        /// </summary>
        private void GetOftenUsedStrategyLayout()
        {
            // Builds a Form fragment with the window's position and size. A minimized window
            // records <W>-1</W><H>-1</H> instead of its size, while an 800 by 600 window records
            // <W>800</W><H>600</H>.
            StringBuilder sb = new StringBuilder();
            sb.Append("<Form name=\"OftenUsedStrategy\">");
            sb.Append("<X>" + m_commonStrategyDialog.Location.X + "</X>");
            sb.Append("<Y>" + m_commonStrategyDialog.Location.Y + "</Y>");
            if (m_commonStrategyDialog.WindowState == FormWindowState.Minimized)
            {
                sb.Append("<W>-1</W>");
                sb.Append("<H>-1</H>");
            }
            else
            {
                sb.Append("<W>" + m_commonStrategyDialog.Width + "</W>");
                sb.Append("<H>" + m_commonStrategyDialog.Height + "</H>");
            }
            sb.Append("</Form>");
            m_layoutList.Add(sb.ToString());
        }

        private void GetWebTMLayout()
        {
            // Uses the same fragment shape as the common-strategy form, named WebTMForm, with -1
            // sizes when minimized.
            StringBuilder sb = new StringBuilder();
            sb.Append("<Form name=\"WebTMForm\">");
            sb.Append("<X>" + m_webTMDialog.Location.X + "</X>");
            sb.Append("<Y>" + m_webTMDialog.Location.Y + "</Y>");
            if (m_webTMDialog.WindowState == FormWindowState.Minimized)
            {
                sb.Append("<W>-1</W>");
                sb.Append("<H>-1</H>");
            }
            else
            {
                sb.Append("<W>" + m_webTMDialog.Width + "</W>");
                sb.Append("<H>" + m_webTMDialog.Height + "</H>");
            }

            sb.Append("</Form>");
            m_layoutList.Add(sb.ToString());
        }

        private void CheckWebService()
        {
        }

        private void CheckWebServiceURL(object obj)
        {

        }

        private void SaveLayout2WebService()
        {

        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            ExistDialog dialog = new ExistDialog();
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The layout is saved and the strategies stopped as the choices say, as the Studio's close does.
                this.m_isNeedSaveLayout = dialog.checkBoxSaveLayout.Checked;
                this.m_isNeedStopSS = dialog.checkBoxStopSm.Checked;
                // StopSm gets null, so nothing is exempted beyond the scheduled strategies, and it
                // returns at once unless the stop box was checked.
                SaveLayout();
                StopSm(null);
                this.Close();
            }
        }

        /// <summary>
        /// The running flags of the monitor, reconnect, recontrol and open/close threads are
        /// cleared, the refresh timer stops, the logout time is updated and the form is hidden
        /// before any thread is released. Each thread release has its own try, so one failure is
        /// logged without skipping the rest. CallBackClass.Stop and StopExcuteDllMethod run last.
        /// </summary>
        private void ExitProgram(bool keepLayout, bool stopSm)
        {
            log.InfoFormat("ExitProgram begin");
            m_CheckMonitorThreadRunning = false;
            m_ReConnectSCSThreadRunning = false;
            m_ReControlSSThreadRunning = false;
            m_ReOpenCloseSSThreadRunning = false;

            this.timerRefreshSM.Enabled = false;
            //updateLogoutTime
            this.UpdateLogoutTime();

            this.Hide();

            /////////////////释放资源///////////////////
            try
            {
                if (CallBackClass.checkSSConnectThread != null)
                {
                    // Thread.Abort raises ThreadAbortException in the target thread, and anything
                    // it throws here is logged.
                    CallBackClass.checkSSConnectThread.Abort();
                }
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            try
            {
                if (smThread1 != null)
                {
                    smThread1.Abort();
                }
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            try
            {
                // These three threads are only signalled through their flags, not aborted.
                if (m_subThreadReConnectSCS != null)
                {
                    this.m_ReConnectSCSThreadRunning = false;
                }
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            try
            {
                if (m_subThreadRecontrolSS != null)
                {
                    this.m_ReControlSSThreadRunning = false;
                }
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            try
            {
                if (m_subThreadOpenCloseSS != null)
                {
                    this.m_ReOpenCloseSSThreadRunning = false;
                }
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            try
            {
                this.m_subThreadCheckParentProcess.Abort();
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            // The callback layer is stopped only after all thread handling, and the DLL execution
            // is stopped after that.
            CallBackClass.Stop();
            log.InfoFormat("LuaFrameWork.CallBackClass.Stop end");

            LuaFrameWork.ControlSSInstance.GetInstance().StopExcuteDllMethod();
        }

        /// <summary>
        /// 停止打开的Sm
        /// </summary>
        private void StopSm(List<CallBackClass.PSV> notstoppsvlist)
        {
            // Nothing is stopped unless the exit dialog asked for it. Owner "999" clears the flag
            // and stops nothing, and a missing session or lost connection also returns without
            // stopping anything.
            if (!this.m_isNeedStopSS)
            {
                return;
            }
            if (CallBackClass.OwnerID == "999")
            {
                this.m_isNeedStopSS = false;
                return;
            }
            try
            {
                if (CallBackClass.ClientSession == System.IntPtr.Zero || CallBackClass.IsConnectSCS == false)
                {
                    return;
                }
                // The schedule rows cover only portfolios linked to the current user, and
                // EscapeSqlValue is applied to the owner id in the SQL text.
                DTSStrategyScheduleTableAccess dtsStrategyScheduleTableAccess = new DTSStrategyScheduleTableAccess();
                String strSql = String.Format("select PortfolioID, StrategyID, SVNVersion, StartSSTime, EndSSTime, OperationType ," +
                                            "SSOvernightFlag from DTSStrategyScheduleTable where PortfolioID in " +
                                                "(select PortfolioID from DTSUserPortfolioStrategyTable where UserID = '{0}')", EscapeSqlValue(CallBackClass.OwnerID));
                DataTable dtStrategyScheduleTable = dtsStrategyScheduleTableAccess.CommonQueryTableSyncDBData(CallBackClass.ClientSession, strSql);
                // LoadPortfolioStrategyTable fills m_UserPortfolioStrategyTable, whose rows are
                // the candidates looped over below.
                LoadPortfolioStrategyTable();
                DataRow[] foundrows = null;

                //获取被副柜员密码保护的策略列表
                DataTable dtResult_psvpass = new DataTable();
                // The password-protection map is read only when the check flag is "1"; otherwise
                // dtResult_psvpass stays an empty table.
                if (CallBackClass.IsCheckPSVPassword == "1")
                {
                    string sqlPSVPass = @"select a.DTSUserID,a.PortfolioID_DTSServer,a.StrategyID_DTSServer, a.VersionID_DTSServer,a.StrategyGUID, a.StrategyVersion,b.StrategyName from gdts_strategy_map_serverpsv A INNER JOIN gdts_strategy b on a.StrategyGUID = b.StrategyGUID and a.DTSUserID = b.DTSUserID where a.DTSUserID = '{0}'";
                    DataSet ds_psvpassword = WebServiceHelper.GetInstance().Query(string.Format(sqlPSVPass, EscapeSqlValue(CallBackClass.OwnerID)));
                    if (ds_psvpassword != null && ds_psvpassword.Tables.Count > 0)
                    {
                        dtResult_psvpass = ds_psvpassword.Tables[0];
                    }
                }

                //只要不在日程表中就把策略结束掉
                foreach (DataRow dr in m_UserPortfolioStrategyTable.Rows)
                {
                    // Each row has its own try, so a failing lookup or stop for one strategy is
                    // logged and the loop moves on.
                    try
                    {
                        CallBackClass.PSV currPSV = new CallBackClass.PSV();
                        currPSV.portfolioID = dr["PortfolioID"].ToString().Trim();
                        currPSV.strategyID = dr["StrategyID"].ToString().Trim();
                        currPSV.versionID = dr["SVNVersion"].ToString().Trim();
                        log.InfoFormat("PortfolioID='{0}' AND StrategyID='{1}' and SVNVersion ='{2}'", currPSV.portfolioID, currPSV.strategyID, currPSV.versionID);
                        //DZH中存在vmlua策略时不停止submit_manager
                        if (m_executionMode == "1" && this.IsWindow(CallBackClass.DZHMainFormHandle) && m_HasVmluaSSList4DZH
                            && currPSV.strategyID.ToLower() == "submit_manager")
                            continue;
                        // A row keeps running when the schedule holds the same portfolio, strategy
                        // and version. For example, a scheduled P1/S1/12 keeps P1/S1/12 running
                        // but not P1/S1/13.
                        foundrows = dtStrategyScheduleTable.Select(String.Format("PortfolioID='{0}' AND StrategyID='{1}' and SVNVersion ='{2}'", 
                                            currPSV.portfolioID, currPSV.strategyID, currPSV.versionID));
                        //日程表中的策略不需要停止
                        if (foundrows.Length > 0)
                        {
                            log.Info("该策略在日程表中，不能停止");
                            continue;
                        }
                        //在不需要停止的策略列表中的策略不需要停止
                        if (notstoppsvlist != null)
                        {
                            // The exemption list must match all three ids, and a null list exempts
                            // nothing.
                            bool needstop = true;
                            //遍历检查
                            foreach (CallBackClass.PSV psv in notstoppsvlist)
                            {
                                if (psv.portfolioID == currPSV.portfolioID
                                 && psv.strategyID == currPSV.strategyID
                                 && psv.versionID == currPSV.versionID)
                                {
                                    needstop = false;
                                    break;
                                }
                            }
                            //校验通过
                            if (!needstop)
                            {
                                log.Info("该策略是notstoppsvlist中的策略，不能停止");
                                continue;
                            }
                        }

                        //verify the ss state is opening
                        Result result = WebServiceHelper.GetInstance().GetSSState(currPSV.portfolioID, currPSV.strategyID, currPSV.versionID);
                        // Only state 1 leads to a stop, and any other state leaves the strategy
                        // untouched. A null Data makes the cast throw, and the row's catch logs
                        // it.
                        int sState = (int)result.Data;
                        if (sState == 1)
                        {
                            // Without password checking the result is preset to "true", so the
                            // stop goes ahead directly.
                            string submitresult = "true";

                            //副柜员提交功能实现
                            if (CallBackClass.IsCheckPSVPassword == "1")
                            {
                                try
                                {
                                    // With checking on, the result starts empty, so an exception
                                    // or an empty answer blocks the stop.
                                    submitresult = string.Empty;
                                    string strategyName = "";
                                    string strategyGUId = string.Empty;
                                    if (dtResult_psvpass != null)
                                    {
                                        DataRow[] drsel = dtResult_psvpass.Select(String.Format("PortfolioID_DTSServer = '{0}' and StrategyID_DTSServer= '{1}' and VersionID_DTSServer='{2}'", currPSV.portfolioID, currPSV.strategyID, currPSV.versionID));
                                        if (drsel != null && drsel.Length > 0)
                                        {

                                            strategyGUId = drsel[0]["StrategyGUID"] == null ? string.Empty : drsel[0]["StrategyGUID"].ToString().Trim();

                                            strategyName = drsel[0]["StrategyName"] == null ? string.Empty : drsel[0]["StrategyName"].ToString().Trim();
                                        }
                                    }
                                    // When the password map gave no name, it falls back first to
                                    // m_DTUserPSName by strategy id and then to LoadPSName_Sub.
                                    if (strategyName.Length == 0)
                                    {
                                        foundrows = m_DTUserPSName.Select(String.Format("StrategyID='{0}'", currPSV.strategyID));
                                        if (foundrows.Length > 0)
                                        {
                                            strategyName = foundrows[0]["StrategyName"].ToString();
                                        }
                                        else
                                        {
                                            string psname = LoadPSName_Sub(currPSV.portfolioID, currPSV.strategyID, currPSV.versionID, "StrategyName");
                                            if (!string.IsNullOrEmpty(psname))
                                                strategyName = psname;
                                        }
                                    }
                                    submitresult = VELRITOR.Common.SM_As_Client.GetInstance().Server_Studio.ExecuteStudioCommand(CallBackClass.SystemID, "ConfirmStrategyPSVPassword", new string[] { currPSV.portfolioID, currPSV.strategyID, currPSV.versionID, strategyName, strategyGUId });
                                }
                                catch (Exception ex)
                                {
                                    log.Error("ConfirmStrategyPSVPassword error.", ex);
                                    submitresult = string.Empty;
                                }
                                //提交成功才能停
                            }
                            // The comparison ignores case, so "True" or "TRUE" from the studio
                            // command also stops the strategy.
                            if (submitresult.ToLower() == "true")
                            {
                                CallBackClass.ControlSS(SSEnum.Stop, currPSV.portfolioID, currPSV.strategyID, currPSV.versionID);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        log.Error(exp);
                    }

                }
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
        }

        /// <summary>
        /// Returns milliseconds from start to end, negative when end is earlier; for example,
        /// 10:00:00 to 10:00:01.5 gives 1500.
        /// </summary>
        private double GetTimeSpan(DateTime dtStart, DateTime dtEnd)
        {
            double tm = (dtEnd - dtStart).TotalMilliseconds;
            return tm;
        }

        /// <summary>
        /// Clears the saved layout list, then sends a close request to every strategy monitor
        /// window, but only when the SCS layer is initialised. Handles are gathered in a first loop
        /// and messaged in a second.
        /// </summary>
        private void CloseAllSubWindow()
        {
            m_layoutList.Clear();

            if (CallBackClass.SCSIsInit)
            {
                IList<IntPtr> lstMainForm = new List<IntPtr>();
                foreach (SystemDataHanlder sdh in BaseForm.DicSystemDataHanlder.Values)
                {
                    if (sdh.MainFormInstance != null
                        && sdh.MainFormInstance.Guid != null
                        && sdh.IsDzhSm != null)
                    {
                        lstMainForm.Add(sdh.MainFormInstance.Handle);
                    }
                }

                foreach (IntPtr sdh in lstMainForm)
                {
                    String strMessage = "Close StrategyMonitor";
                    IntPtr ptrSendMessage = Marshal.StringToHGlobalUni(strMessage);
                    MethodFormCppDll.COPYDATASTRUCT cdata;
                    cdata.dwData = new IntPtr(1);//WM_IS_CAN_DESTORY_PORTFOLIOINFO
                    // The 21-character text gives 42 bytes of UTF-16.
                    cdata.cbData = strMessage.Length * 2;
                    cdata.lpData = ptrSendMessage;
                    //当前直接向EXE发送消息
                    MethodFormCppDll.SendMessage(sdh, WM_COPYDATA, 0, ref cdata);
                }
            }
        }

        private void GetControlBarLayout()
        {
            // The control bar's position and size are inserted at index 0, ahead of every fragment
            // already in the list.
            StringBuilder sb = new StringBuilder();
            sb.Append("<Form name=\"ControlBar\">");
            sb.Append("<X>" + this.Location.X + "</X>");
            sb.Append("<Y>" + this.Location.Y + "</Y>");
            sb.Append("<W>" + this.Width + "</W>");
            sb.Append("<H>" + this.Height + "</H>");
            sb.Append("</Form>");
            m_layoutList.Insert(0, sb.ToString());
        }

        /// <summary>
        /// 绑定快捷菜单，并显示快捷菜单
        /// </summary>
        private void ToolStripMenuItemDeal_Click(object sender, EventArgs e)
        {
            int x, y;
            Rectangle rectangle = ToolStripMenuItemDeal.Bounds;
            Point point = rectangle.Location;
            // The popup goes right of the first split panel and just above the form's bottom edge.
            // With item X 40, form X 100 and panel width 200, x = 40+100+200+9 = 349; with form Y
            // 50 and height 120, y = 50+120-6 = 164.
            x = point.X + this.Location.X + splitContainer1.Panel1.Width + 9;
            y = this.Location.Y + Height - 6;
            this.BindingShortcut(true, x, y);
            this.ToolStripMenuItemDeal.ShowDropDown();
        }

        private void BindingShortcut(bool isShow, int x, int y)
        {
            // The wait cursor covers the database query and is restored after the menu is built.
            this.Cursor = Cursors.WaitCursor;

            ShortcutStrategyAccess shortcutStrategyAccess = new ShortcutStrategyAccess();
            String strSql = "";
            DataTable dtShortcutTable;

            // With the in-trade-menu check on, shortcuts come from the user's layout query and
            // rows flagged IsInTradeMenu "1" are skipped below. Otherwise the shortcut portfolio
            // query runs with the owner id and "-1".
            if (CallBackClass.IsCheckInTradeMenu == "1")
            {
                strSql = shortcutStrategyAccess.GetUserLayoutPSVStrWithShortCut_byUserID(CallBackClass.OwnerID);
                dtShortcutTable = shortcutStrategyAccess.GetShortCutDBData(CallBackClass.ClientSession, strSql);
            }
            else
            {
                strSql = String.Format(shortcutStrategyAccess.GetShortcutportfolioTableStr, EscapeSqlValue(CallBackClass.OwnerID), "-1");
                dtShortcutTable = shortcutStrategyAccess.CommonQueryTableSyncDBData(CallBackClass.ClientSession, strSql);
            }

            //icon处理有问题，暂时不显示其icon
            int strategyState = 0;
            // Old items are cleared, so each call rebuilds the menu from the query result.
            this.contextMenuShortcut.Items.Clear();
            for (int i = 0; i < dtShortcutTable.Rows.Count; i++)
            {
                DataRow dr = dtShortcutTable.Rows[i];
                if (CallBackClass.IsCheckInTradeMenu == "1")
                {
                    if (dr["IsInTradeMenu"].ToString() == "1")
                    {
                        continue;
                    }
                }
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = String.Format("{0}({1})", dr["PortfolioCode"], dr["StrategyName"]);
                // Tag holds "PortfolioID#SVNVersion" and Name holds the strategy id.
                // SubThreadStartSM splits these back apart, so the text must keep the form
                // Code(Name).
                item.Tag = String.Format("{0}#{1}", dr["PortfolioID"], dr["SVNVersion"]);
                item.Name = dr["StrategyID"].ToString();
                item.Click += new EventHandler(this.ToolStripMenuItem_Click);
                this.contextMenuShortcut.Items.Add(item);

                // ControlSSMethod runs with state 0 for every row that gets a menu item.
                LuaFrameWork.ControlSSInstance.GetInstance().ControlSSMethod(strategyState, dr["PortfolioID"].ToString().Trim(), dr["StrategyID"].ToString().Trim(), dr["SVNVersion"].ToString().Trim(),
                    LuaFrameWork.CallBackClass.OwnerID.Trim());
            }

            if (isShow)
            {
                this.contextMenuShortcut.Show(x, y);
            }
            this.Cursor = Cursors.Default;
        }



        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only menu items are handled. The strategy starts on a background thread so the UI
            // thread returns at once, and IsBackground lets the process exit without waiting for
            // it.
            if (!(sender is ToolStripMenuItem))
            {
                return;
            }
            ThreadStart ts = new ThreadStart(() =>
            {
                this.SubThreadStartSM(sender);
            });
            Thread thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Start();
        }

        private void SubThreadStartSM(object sender)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // The tag must split into exactly two parts, portfolio id and version; anything else
            // returns without starting.
            String[] arr = item.Tag.ToString().Split('#');
            if (arr.Length != 2)
            {
                return;
            }
            String strPortfolioID = arr[0].Trim();
            String strStrategyID = item.Name.Trim();
            String strVersionID = arr[1].Trim();
            // strSVNVersion takes the text between the first '(' and the first ')', which
            // BindingShortcut filled with the strategy name. For "P001(MyStrat)" the brackets sit
            // at 4 and 12, giving Substring(5, 7) = "MyStrat", and strPortfolioCode becomes
            // "P001".
            String strSVNVersion = item.Text.Substring(item.Text.IndexOf('(') + 1, item.Text.IndexOf(')') - item.Text.IndexOf('(') - 1);
            String strPortfolioCode = item.Text.Substring(0, item.Text.IndexOf('('));

            this.StartSM(strPortfolioID, strStrategyID, strVersionID, strSVNVersion, strPortfolioCode);
        }

    }
}
