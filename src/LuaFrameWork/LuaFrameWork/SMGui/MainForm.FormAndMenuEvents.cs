/*
 * Handles the main window's closing sequence and its menu, status-bar and title-button events.
 * Closing runs in a fixed order: checks that may cancel the close, the Lua OnClosing script and VM
 * disposal, WM_COPYDATA notices to the parent window, withdrawal of this form's outstanding event
 * requests under a lock on the shared status dictionary, disposal of registered pop-ups, and
 * removal of this form's entries from the shared handler dictionary keyed by Guid. Most menu
 * handlers open one dialog each, and several keep a single instance until it is disposed. The TCP
 * server handlers share one server and one message handler through the BaseForm singleton, and
 * that handler's Guid marks which form owns them.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using StrategyMonitor.SMGui.CustomerControls;
using System.Resources;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SMGui.CustomerControls.LuaScript;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using LuaFrameWork.Server;
using LuaFrameWork.LocalLuaVM;
using System.Xml.Linq;
using System.Net.NetworkInformation;
using StrategyMonitor.SMGui;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;

namespace LuaFrameWork.SMGui
{
    public partial class MainForm : XmlHandlerBaseForm, IEventListener, IDisplayGUIData
    {
        #region 窗体事件

        /// <summary>
        /// Each early return sets e.Cancel = true, so the window stays open. Only the paths that
        /// reach the end of the method, or the missing-handler check further down, let the close go
        /// ahead.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region 大智慧板块 纯Lua本地执行模式

            // In pure-Lua local mode, closing is refused while the VM reports it cannot yet be
            // disposed. The check runs before anything is logged or torn down, so a refused close
            // leaves every bit of state untouched.
            if (systemDataHandler.StrategyRunMode == StrategyRunMode.PureLuaLocal
                && ThePureLuaVM != null
                && !ThePureLuaVM.IsCanBeDispose())
            {
                BaseMessageBox.Show(
                    "策略正在执行代码，暂时不能关闭，请稍后再试！"
                    , "提示");
                e.Cancel = true;
                return;
            }

            #endregion

            log.InfoFormat(
                "form close,P:{0},S:{1},V:{2},ClientMode:{3}",
                systemDataHandler.PortfolioID,
                systemDataHandler.StrategyID,
                systemDataHandler.VersionID,
                systemDataHandler.ClientMode);

            if (!notifyClose)
            {

                #region 处理模版脚本调用SM时,不允许退出SM，只能退出脚本

                // When IsNewsSm is "1", the window is only hidden and the close is cancelled. None
                // of the cleanup below runs.
                if ((systemDataHandler.IsNewsSm != null && systemDataHandler.IsNewsSm == "1"))
                {
                    this.Visible = false;
                    e.Cancel = true;
                    return;
                }

                #endregion

                // With isNeedShowDialog set, this close attempt is always cancelled after the
                // confirmation box is shown. The cleanup below only runs on a later close where
                // the flag is false.
                if (isNeedShowDialog)
                {

                    CustomerMessageBox cmb = new CustomerMessageBox(this);

                    #region 大智慧板块 纯Lua本地执行模式

                    // Both pure-Lua run modes hide the stop-strategy checkbox, so the box offers
                    // only the plain exit question.
                    if (m_ServerRunMode == StrategyRunMode.PureLuaLocal
                        || m_ServerRunMode == StrategyRunMode.DebugPureLuaLocal)
                    {
                        cmb.GetStopStrategyCB().Visible = false;
                    }

                    #endregion

                    cmb.ShowMessageBox("提示",
                       "您确定要退出吗?");

                    e.Cancel = true;

                    return;
                }

                // ConfirmSMPsv returns a string, and the stop request is sent only when it is
                // exactly "true". The IDs are mapped through the handler's Get*ID methods before
                // they are passed to ControlSS.
                if (isNeedStopStrategy && ConfirmSMPsv() == "true")
                {
                    string wsPortfolioID_ = systemDataHandler.GetPortfolioID(wsPortfolioID);
                    string wsStrategyID_ = systemDataHandler.GetStrategyID(wsStrategyID);
                    string wsVersionID_ = systemDataHandler.GetVersionID(wsVersionID);

                    CallBackClass.ControlSS(SSEnum.Stop, wsPortfolioID_, wsStrategyID_, wsVersionID_, Guid);
                }

                #region 大智慧本地纯Lua执行方式 释放资源

                //禁止运行程序
                m_CloseTheSM = true;

                // This runs before the CLI Lua VM and the data dispatcher are disposed, so the
                // OnClosing script can still use them.
                ExecuteLuaOnClosing();

                if (TheServerRunMode == StrategyRunMode.PureLuaLocal && ThePureCLILuaVM != null)
                {
                    ThePureCLILuaVM.Dispose();
                }

                #endregion

                #region //SM关闭时做的清理工作

                // The workspace is looked up again on each access, and its dispatcher is disposed
                // only when both the workspace and the dispatcher exist.
                if ((BaseForm.GetDialogWorkSpace(Guid) != null) && (BaseForm.GetDialogWorkSpace(Guid).LuaDataDispatcher != null))
                {
                    BaseForm.GetDialogWorkSpace(Guid).LuaDataDispatcher.Dispose();
                }
                if (systemDataHandler.InvestorIDForm != null)
                {
                    // The flag is set before Close() so that it is already visible to any handler
                    // the close triggers.
                    systemDataHandler.InvestorIDForm.IsCloseInvestorIDForm = true;
                    systemDataHandler.InvestorIDForm.Close();
                }

                if (systemDataHandler.DicDialogWorkSpace != null && systemDataHandler.DicDialogWorkSpace.Count > 0)
                {
                    // This walks the chart forms of every workspace in DicDialogWorkSpace, not
                    // only the one for this Guid. Each form is flagged first and then closed.
                    foreach (DialogWorkSpace d in systemDataHandler.DicDialogWorkSpace.Values)
                    {
                        if (d.ChartSeriesFormList != null && d.ChartSeriesFormList.Count > 0)
                        {
                            foreach (ChartSeriesForm c in d.ChartSeriesFormList)
                            {
                                c.IsCloseChartSeriesForm = true;
                                c.Close();
                            }
                        }

                    }
                }

                log.Debug("SM MainForm close");
                CallBackClass.RemoveListener("G20", this);
                CallBackClass.RemoveListener("G38", this);
                // Clearing the flag lets the server-time thread leave its loop on its own, also
                // one that the UI setup posted by Load starts after this; the thread is not
                // joined here.
                isUpdateServerTime = false;
                SaveFormsLoc();

                //以下这段代码为DTSClient关闭DTS.SM.exe,If Saving WS Layout option is On, 则SM关闭时只向DTSClient发dwData:10的消息
                if (StrategyMonitor.SMGui.Common.ConfigFileHandler.GetInstance().getSaveLayout() ||
                        CommonClass.CurrentVersion == QuaveTro.Braroza_Client)
                {
                    log.Debug("notify DTSClient to close sm manually 10.");
                    string strSend = GetFormInfo();

                    log.Debug("automatically strSend:" + strSend);
                    // The string is copied to unmanaged UTF-16 memory. cbData counts bytes without
                    // a terminating null, so "abc" gives 6. SendMessage is synchronous, so freeing
                    // the buffer right after it returns is done only once the receiver has handled
                    // the message.
                    IntPtr strPtrSend = Marshal.StringToHGlobalUni(strSend);
                    MethodFormCppDll.COPYDATASTRUCT cds2 = new MethodFormCppDll.COPYDATASTRUCT();
                    cds2.dwData = (IntPtr)10;
                    cds2.cbData = strSend.Length * 2;
                    cds2.lpData = strPtrSend;
                    log.Debug("dwData:" + cds2.dwData + " cbData:" + cds2.cbData + " lpData:" + cds2.lpData + " ph: " + systemDataHandler.ParentHandle);
                    MethodFormCppDll.SendMessage(systemDataHandler.ParentHandle, MethodFormCppDll.WM_COPYDATA, 0, ref cds2);
                    Marshal.FreeHGlobal(strPtrSend);
                }

                // This second notice uses dwData 0 and carries this window's handle as text. It
                // can be sent in addition to the dwData 10 message above.
                if (isNotify0ToDTSClient)//临时断开下游情况下,SM必须关闭掉
                {
                    log.Debug("notify DTSClient to close sm manually.");
                    string strSend = this.Handle.ToString();

                    IntPtr strPtrSend = Marshal.StringToHGlobalUni(strSend);
                    MethodFormCppDll.COPYDATASTRUCT cds2 = new MethodFormCppDll.COPYDATASTRUCT();
                    cds2.dwData = (IntPtr)0;
                    cds2.cbData = strSend.Length * 2;
                    cds2.lpData = strPtrSend;
                    log.Debug("dwData:" + cds2.dwData + " cbData:" + cds2.cbData + " lpData:" + cds2.lpData + " ph: " + systemDataHandler.ParentHandle);
                    MethodFormCppDll.SendMessage(systemDataHandler.ParentHandle, MethodFormCppDll.WM_COPYDATA, 0, ref cds2);
                    Marshal.FreeHGlobal(strPtrSend);
                }
                #endregion
            }
            else
            {
                // When notifyClose is set, a shorter path runs: the same script, layout and
                // listener teardown, then a dwData 1 message with the form info. That message goes
                // only when the form is visible and IsNewsSm is not "1".
                isUpdateServerTime = false;
                ExecuteLuaOnClosing();
                SaveFormsLoc();
                CallBackClass.RemoveListener("G20", this);
                CallBackClass.RemoveListener("G38", this);
                log.Debug("notify DTSClient to close sm automatically  .");

                if (systemDataHandler.IsNewsSm == null || systemDataHandler.IsNewsSm != "1")
                {
                    if (this.Visible)
                    {
                        string strSend = GetFormInfo();
                        log.Debug("automatically strSend:" + strSend);
                        IntPtr strPtrSend = Marshal.StringToHGlobalUni(strSend);
                        MethodFormCppDll.COPYDATASTRUCT cds1 = new MethodFormCppDll.COPYDATASTRUCT();
                        cds1.dwData = (IntPtr)1;
                        cds1.cbData = strSend.Length * 2;
                        cds1.lpData = strPtrSend;
                        log.Debug("dwData:" + cds1.dwData + " cbData:" + cds1.cbData + " lpData:" + cds1.lpData + " ph: " + systemDataHandler.ParentHandle);
                        MethodFormCppDll.SendMessage(systemDataHandler.ParentHandle, MethodFormCppDll.WM_COPYDATA, 0, ref cds1);
                        Marshal.FreeHGlobal(strPtrSend);
                    }
                }
            }

            DeleteDynamicEvent();

            // The mouse hook handler is removed only when the stored needLoginBeforeResume equals
            // the current config value, and only if the hook object exists.
            if ((needLoginBeforeResume == StrategyMonitor.SMGui.Common.ConfigFileHandler.GetInstance().NeedLoginBeforeResume()))
            {
                if (actHook != null)
                {
                    actHook.OnMouseActivity -= new MouseEventHandler(main_MouseMoveHookEvent);
                }
            }

            // Without a handler for this Guid there is nothing to withdraw or remove, so the close
            // is allowed at once and the remaining cleanup is skipped.
            if (GetSystemDataHandler(Guid) == null)
            {
                e.Cancel = false; return;
            }
            // The lock on the shared status dictionary keeps other users of it from changing the
            // request lists while this form withdraws its own requests.
            lock (CallBackClass.SsStatusDic)
            {
                foreach (CallBackClass.PSV PSV in GetSystemDataHandler(Guid).SsRequestIdDic.Keys)
                {
                    Dictionary<int, int> innerDic = GetSystemDataHandler(Guid).SsRequestIdDic[PSV];
                    //Sending unrequest
                    if (CallBackClass.SsStatusDic.ContainsKey(PSV))
                    {
                        // Matching requests are collected first and removed in a second loop,
                        // because removing items from RequestEventInfoList while a foreach is
                        // enumerating it would throw InvalidOperationException.
                        List<SSInfo.RequestEventInfo> deleteRequestEventInfoList = new List<SSInfo.RequestEventInfo>();
                        SSInfo ssinfo = CallBackClass.SsStatusDic[PSV];

                        foreach (SSInfo.RequestEventInfo reqEventInfo in ssinfo.RequestEventInfoList)
                        {
                            // A request counts as this form's own only if its RequestID appears in
                            // this form's inner dictionary for the same PSV.
                            if (innerDic.ContainsKey(reqEventInfo.RequestID) && GetDialogWorkSpace(Guid) != null)
                            {
                                deleteRequestEventInfoList.Add(reqEventInfo);
                                CallBackClass.RemoveEventFieldInfo(reqEventInfo.RequestID, GetDialogWorkSpace(Guid).OutEventDispatcher);
                            }
                        }
                        foreach (SSInfo.RequestEventInfo reqEventInfo in deleteRequestEventInfoList)
                        {
                            ControlSSInstance.GetInstance().SendUnrequestMethod(reqEventInfo.EventID, PSV.strategyID, PSV.versionID, ssinfo.SsSession, reqEventInfo.RequestID);
                            ssinfo.RequestEventInfoList.Remove(reqEventInfo);
                            log.Debug("Sending unrequest when mainform closing");
                        }
                        // A PSV with no requests left is dropped from AllPsvList. A PSV that still
                        // has requests, perhaps from other forms, stays listed.
                        if (ssinfo.RequestEventInfoList.Count == 0)
                        {
                            GetSystemDataHandler(Guid).AllPsvList.Remove(PSV);
                        }

                    }
                }
                // The key is built with the same Get*ID mapping as elsewhere, so it can match the
                // mapped IDs held in WsPSVList.
                CallBackClass.PSV psv_2 = new CallBackClass.PSV();
                psv_2.portfolioID = GetSystemDataHandler(Guid).GetPortfolioID(GetSystemDataHandler(Guid).PortfolioID);
                psv_2.strategyID = GetSystemDataHandler(Guid).GetStrategyID(GetSystemDataHandler(Guid).StrategyID);
                psv_2.versionID = GetSystemDataHandler(Guid).GetVersionID(GetSystemDataHandler(Guid).VersionID);
                //offonTCPList
                if (BaseForm.GetInstance().WsPSVList.ContainsKey(psv_2))
                {
                    foreach (BaseForm.BeepBean beepBean in BaseForm.GetInstance().WsPSVList[psv_2])
                    {
                        // Only the first entry whose No equals openIndex is removed. The break is
                        // needed because removing from the list inside its own foreach would throw
                        // on the next step.
                        if (beepBean.No == openIndex)
                        {
                            BaseForm.GetInstance().WsPSVList[psv_2].Remove(beepBean);
                            break;
                        }
                    }
                    // An empty list is removed together with its key, so WsPSVList holds no empty
                    // entries.
                    if (BaseForm.GetInstance().WsPSVList[psv_2].Count == 0)
                    {
                        BaseForm.GetInstance().WsPSVList.Remove(psv_2);
                    }
                }
                GetSystemDataHandler(Guid).SsRequestIdDic.Clear();
            }

            #region PopUp Dialogs
            if (GetDialogWorkSpace(Guid) != null)
            {
                // The keys are copied to a list first, so PopUpDialogs is not enumerated directly
                // while its values are disposed or closed. The dictionary is cleared afterwards.
                List<IntPtr> closeHandlerList = new List<IntPtr>();
                foreach (IntPtr handler in GetDialogWorkSpace(Guid).PopUpDialogs.Keys)
                {
                    closeHandlerList.Add(handler);
                }
                foreach (IntPtr handler in closeHandlerList)
                {
                    // UserControl entries are disposed, and every other entry is closed as a Form.
                    // An entry that is already disposed is skipped in both cases.
                    if (GetDialogWorkSpace(Guid).PopUpDialogs[handler] is UserControl)
                    {
                        if (!(GetDialogWorkSpace(Guid).PopUpDialogs[handler] as UserControl).IsDisposed)
                        {
                            (GetDialogWorkSpace(Guid).PopUpDialogs[handler] as UserControl).Dispose();
                        }
                    }
                    else
                    {
                        if (!(GetDialogWorkSpace(Guid).PopUpDialogs[handler] as Form).IsDisposed)
                        {
                            (GetDialogWorkSpace(Guid).PopUpDialogs[handler] as Form).Close();
                        }
                    }

                }

                GetDialogWorkSpace(Guid).PopUpDialogs.Clear();
            }
            #endregion
            GetSystemDataHandler(Guid).ShowOneWSDialogs.Clear();

            // The lookups through GetSystemDataHandler(Guid) come before the handler's own entry
            // is removed at the end of this block.
            lock (DicSystemDataHanlder)
            {
                #region 关闭外部事件注册
                if (GetSystemDataHandler(Guid) != null)
                {
                    if (GetDialogWorkSpace(Guid) != null)
                    {
                        GetDialogWorkSpace(Guid).OutEventDispatcher.ClearOutEventDispatcher();
                    }
                    GetSystemDataHandler(Guid).XmlHandler.DicSingleXmlPart.Clear();
                    GetSystemDataHandler(Guid).XmlHandler.CurrentXMLTXT = "";
                    GetSystemDataHandler(Guid).XmlHandler.xmlDoc.RemoveAll();
                    GetSystemDataHandler(Guid).DicDialogWorkSpace.Remove(Guid);
                    DicSystemDataHanlder.Remove(systemDataHandler.Guid);
                }
                #endregion
            }
            //回收线程音讯获取启动常数的标识
            if (threadCommonParam != null && threadCommonParam.IsAlive)
            {
                // A parameter thread that is still alive is aborted, and the field is cleared so
                // that later checks see null.
                threadCommonParam.Abort();
                threadCommonParam = null;
            }
            #region 大智慧纯Lua本地执行模式
            // The layout key joins the GUID and the user version with a colon. For example, GUID
            // "abc" and version "2" give "abc:2".
            if (m_ServerRunMode == StrategyRunMode.PureLuaLocal || m_ServerRunMode == StrategyRunMode.DebugPureLuaLocal)
            {
                string formSize = GetFormInfo();
                LayoutConfig.GetInstance().SavePureLuaSMLayout(systemDataHandler.StrategyGUID + ":" + systemDataHandler.StrategyUserVersion, formSize);
            }
            #endregion
            e.Cancel = false; return;
        }

        /// <summary>
        /// This is called from both closing paths. It runs the workspace's OnClosing script only
        /// when the script is non-empty, then disposes LuaTools unless m_CloseMeByLua is set. Any
        /// exception is logged and swallowed, so a failing script cannot stop the close.
        /// </summary>
        private void ExecuteLuaOnClosing()
        {
            try
            {
                //Execute lua in OnClosing
                if ((dialogWorkSpace != null) && (dialogWorkSpace.LuaTools != null))
                {
                    if ((GetSingleXmlPart(Guid).WorkSpacePart.OnClosing != null) && (GetSingleXmlPart(Guid).WorkSpacePart.OnClosing.Length > 0))
                    {
                        dialogWorkSpace.LuaTools.Execute(GetSingleXmlPart(Guid).WorkSpacePart.OnClosing, null);
                    }

                    //由于m_CloseMeByLua可能在OnClosing中被修改, 所以, 此处必须进行第二次判断, JIRA ID SM-10474
                    if (!m_CloseMeByLua)
                    {
                        dialogWorkSpace.LuaTools.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
            }
        }

        /// <summary>
        /// 关闭时删除动态注册事件
        /// </summary>
        private void DeleteDynamicEvent()
        {
            // Each handler is detached only if it was assigned, because these events are hooked at
            // run time and may never have been set.
            if (m_smFormShownEvent != null)
            {
                this.Shown -= m_smFormShownEvent;
            }

            if (m_smFormMoveEvent != null)
            {
                this.Move -= m_smFormMoveEvent;
            }
        }

        /// <summary>
        /// The status icons are laid out from right to left, in 20-pixel steps, to the left of the
        /// system control icons. For example, with Width 800, TotalWidth 100 and two icons,
        /// picState goes to x=640, the first icon to 660 and the last to 680.
        /// </summary>
        private void MainForm_Resize1(object sender, EventArgs e)
        {
            //状态图标移动
            try
            {
                int index = ssPictureBoxList.Count;
                //修正SM-6570 R12InterServer的问题解决
                picState.Location = new Point(this.Width - m_SystemControlIcon.TotalWidth - 20 * (index + 1), m_SSStatePicTop);
                picState.BringToFront();
                foreach (PictureBox pb in ssPictureBoxList)
                {
                    pb.BringToFront();
                    pb.Location = new Point(this.Width - m_SystemControlIcon.TotalWidth - 20 * (index), m_SSStatePicTop);
                    index--;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region UI方法
        #region 显示配置面
        private void propertySettingMenuItem_Click(object sender, EventArgs e)
        {
            // Only one property form exists at a time. A new one is created only when none exists
            // or the old one has been disposed.
            if (guiPropertySetForm == null || guiPropertySetForm.IsDisposed)
            {
                guiPropertySetForm = new GUIPropertySetForm(Guid);
                guiPropertySetForm.Show(this);
                MainFormCanBeUse(false);
                SetConnectionStates();
            }

        }
        #endregion

        #region 参数提交
        private void propertySubmitMenuItem_Click(object sender, EventArgs e)
        {
            GUIPropertySubmitForm form = new GUIPropertySubmitForm(Guid);
            form.Show(this);
            MainFormCanBeUse(false);
        }
        #endregion

        #region 退出
        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 版本帮助
        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            AboutDialog aboutDialog = new AboutDialog();
            aboutDialog.Show(this);
            MainFormCanBeUse(false);
        }

        private void ssHelpMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Sources are tried in order: HelpURL as an absolute reachable URL, then the inner
                // prefix followed by HelpURL, then a file under the startup "help" folder. If none
                // works, a not-found message is shown.
                if (GetSingleXmlPart(Guid).WorkSpacePart != null)
                {
                    if (GetSingleXmlPart(Guid).WorkSpacePart.HelpURL != null)
                    {
                        string helpUrl = GetSingleXmlPart(Guid).WorkSpacePart.HelpURL;//对于外网客户
                        string helpUrl_inner = "http://help.example/dtsdoc/StrategyMonitorHelp/";//对于公司内部网，通过修改URL控制
                        // A non-empty CallBackClass.SMHelpURL replaces the built-in prefix.
                        if ((CallBackClass.SMHelpURL != null) && (CallBackClass.SMHelpURL.Length > 0))
                        {
                            helpUrl_inner = CallBackClass.SMHelpURL;
                        }
                        if (GetUrlError(helpUrl))
                        {
                            try
                            {
                                log.InfoFormat("打开用户手册,URL:{0}", helpUrl);
                                HelpForm.ShowHelp(helpUrl, this);
                            }
                            catch (Exception ex)
                            {
                                SMExceptionLog.RecordExceptionLog(GetType().Name, "ssHelpMenuItem_Click", ex);
                                BaseMessageBox.Show("Not to find user manual", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else if (GetUrlError(helpUrl_inner + helpUrl))
                        {
                            try
                            {
                                log.InfoFormat("打开用户手册,URL:{0}", helpUrl_inner + helpUrl);
                                HelpForm.ShowHelp(helpUrl_inner + helpUrl, this);
                            }
                            catch (Exception ex)
                            {
                                SMExceptionLog.RecordExceptionLog(GetType().Name, "ssHelpMenuItem_Click", ex);
                                BaseMessageBox.Show("Not to find user manual", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else if (File.Exists(Application.StartupPath + "\\help\\" + helpUrl))
                        {
                            System.Diagnostics.Process.Start(Application.StartupPath + "\\help\\" + helpUrl);
                        }
                        else
                        {
                            BaseMessageBox.Show("Not to find user manual!", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch
            {
                BaseMessageBox.Show("Not to find user manual!", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns true only when the string parses as an absolute URI and an HTTP request to it
        /// gets a response without a WebException. The call waits for that response before it
        /// returns.
        /// </summary>
        private bool GetUrlError(string curl)
        {
            Uri uri;
            if (!Uri.TryCreate(curl, UriKind.Absolute, out uri))
            {
                return false;
            }
            HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            // This setting is global on ServicePointManager, so it applies to every later request
            // in the process.
            ServicePointManager.Expect100Continue = false;
            try
            {
                ((HttpWebResponse)myHttpWebRequest.GetResponse()).Close();
            }
            catch (WebException)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 设定项设置
        private void valuesSettingMenuItem_Click(object sender, EventArgs e)
        {
            OptionSettingFrm optsettingFrm = new OptionSettingFrm(Guid, true);

            //文件下清除左右面板设定中的不相干组件.
            TreeNode workspaceInfoNode = null;
            // The workspace splitter tree goes into treeView2, and the nodes in
            // visibleTreeNodeList go into treeView1. Both trees are fully expanded before the form
            // is shown.
            if (GetDialogWorkSpace(Guid) != null)
            {
                workspaceInfoNode = GetDialogWorkSpace(Guid).SplitterInfoTree;
            }
            if (workspaceInfoNode != null)
            {
                optsettingFrm.treeView2.Nodes.Add(workspaceInfoNode);
            }
            optsettingFrm.treeView2.ExpandAll();

            foreach (TreeNode node in visibleTreeNodeList)
            {
                optsettingFrm.treeView1.Nodes.Add(node);
            }
            optsettingFrm.treeView1.ExpandAll();

            optsettingFrm.Show(this);
            MainFormCanBeUse(false);
        }

        #endregion

        #region 改变市场状态
        private void tsslMarketState_Click(object sender, EventArgs e)
        {
            // One dialog is kept per status kind. TopMost is set on every click, so an existing
            // dialog is raised even when no new one is created.
            if (imStatusDialog == null || imStatusDialog.IsDisposed)
            {
                imStatusDialog = new StatusDialog("IM");
                imStatusDialog.MarketCodeInterest = GetMarketCodeInterest();
                imStatusDialog.Show();
            }
            imStatusDialog.TopMost = true;
        }

        private void tsslQutoState_Click(object sender, EventArgs e)
        {
            if (qutoStatusDialog == null || qutoStatusDialog.IsDisposed)
            {
                qutoStatusDialog = new StatusDialog("Quto");
                qutoStatusDialog.MarketCodeInterest = GetMarketCodeInterest();
                qutoStatusDialog.Show();
            }
            qutoStatusDialog.TopMost = true;
        }
        #endregion

        #region 开关状态栏
        private void tsmiHideOrShowStateBar_Click(object sender, EventArgs e)
        {
            bottomPanel.Visible = !bottomPanel.Visible;
            if (statusStrip.Visible)
            {
                tsmiHideOrShowStateBar.Text = "隐藏状态栏";
            }
            else
            {
                tsmiHideOrShowStateBar.Text = "显示状态栏";
            }
        }
        #endregion

        #region 用户管理
        #region 用户修改密码
        private void tsmiModifyCode_Click(object sender, EventArgs e)
        {
            ChangePwdDialog changePwdDialog = new ChangePwdDialog(Guid);
            changePwdDialog.UserID = GetSystemDataHandler(Guid).UserID;
            changePwdDialog.Show(this);
            MainFormCanBeUse(false);
        }


        #endregion
        #endregion

        #region 功能菜单事件
        void functionMenu_Click(object sender, EventArgs e)
        {
            // The sender must be a ToolStripDropDownButton. Only child menu items tagged with a
            // CustomerMenuItem that has a non-empty ActionFilter are passed to DealDependSender,
            // and separators and other items are skipped.
            ToolStripDropDownButton separentMenu = (ToolStripDropDownButton)sender;
            foreach (object obj in separentMenu.DropDownItems)
            {
                if (obj is ToolStripMenuItem)
                {
                    ToolStripMenuItem childMenu = (ToolStripMenuItem)obj;
                    if (childMenu.Tag is CustomerMenuItem)
                    {
                        CustomerMenuItem childCustomerMenuItem = (CustomerMenuItem)childMenu.Tag;
                        if (childCustomerMenuItem.ActionFilter != null && childCustomerMenuItem.ActionFilter.Length > 0)
                        {
                            DealDependSender(childMenu, sender);
                        }
                    }
                }
            }
        }
        #endregion

        #region 最小化按钮事件
        /// <summary>
        /// 最小化按钮的鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblMin_MouseMove(object sender, MouseEventArgs e)
        {
            Label lblMin = sender as Label;
            if (lblMin != null)
            {
                lblMin.Tag = true;//用于在Paint事件中识别鼠标已经移到Label上
                lblMin.Invalidate();
            }
        }

        /// <summary>
        /// 最小化按钮的鼠标离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblMin_MouseLeave(object sender, EventArgs e)
        {
            Label lblMin = sender as Label;
            if (lblMin != null)
            {
                lblMin.Tag = false;//用于在Paint事件中识别鼠标已经从Label上离开
                lblMin.Invalidate();
            }
        }
        #endregion

        #region 变更投资者密码
        /// <summary>
        /// 变更投资者密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InvestorIDPwdSettingTSMI_Click(object sender, EventArgs e)
        {
            // The investor form is reused, not recreated. It is made visible, shown in the taskbar
            // and resized to 500x400, and only when it exists and is hidden.
            if (GetSystemDataHandler(Guid) != null && GetSystemDataHandler(Guid).InvestorIDForm != null && !GetSystemDataHandler(Guid).InvestorIDForm.Visible)
            {
                //投资账户对话框显示
                GetSystemDataHandler(Guid).InvestorIDForm.Visible = true;
                GetSystemDataHandler(Guid).InvestorIDForm.ShowInTaskbar = true;
                // WinForms Opacity ranges from 0 to 1 and caps larger values at 1, so 100 makes
                // the form fully opaque.
                GetSystemDataHandler(Guid).InvestorIDForm.Opacity = 100;

                GetSystemDataHandler(Guid).InvestorIDForm.Size = new Size(500, 400);
            }
        }
        #endregion

        #region TcpServer 开启关闭

        /// <summary>
        /// The server and its message handler live on the BaseForm singleton and are shared by all
        /// forms. The handler's Guid records which form owns the service.
        /// </summary>
        private void startTcpServerMenuItem_Click(object sender, EventArgs e)
        {
            if (BaseForm.GetInstance().TcpServer == null)
            {
                // The first click creates the server with these constructor arguments, binds a new
                // message handler to this form's Guid and starts the server.
                BaseForm.GetInstance().TcpServer = new SMTcpServer.Server.AsynTcpServer(11000, new TimeSpan(0, 1, 30));
                BaseForm.GetInstance().TcpMessageHandler = new TcpMessageHandler(Guid);
                BaseForm.GetInstance().TcpServer.Start();
                startTcpServerMenuItem.Enabled = false;
                stopTcpServerMenuItem.Enabled = true;
            }
            else
            {
                // A shut-down server is started again, and the message handler is replaced by one
                // bound to this Guid.
                if (BaseForm.GetInstance().TcpServer.ServerState == SMTcpServer.Server.ServerState.ShutDown)
                {
                    BaseForm.GetInstance().TcpServer.Start();
                    BaseForm.GetInstance().TcpMessageHandler.ReStart();
                    BaseForm.GetInstance().TcpMessageHandler = new TcpMessageHandler(Guid);
                    startTcpServerMenuItem.Enabled = false;
                    stopTcpServerMenuItem.Enabled = true;
                }
                else if (BaseForm.GetInstance().TcpServer.ServerState == SMTcpServer.Server.ServerState.Running)
                {
                    // If the running server belongs to another form, the user is asked before it
                    // is taken over. If it already belongs to this form, nothing changes. Other
                    // ServerState values are ignored.
                    if (Guid != BaseForm.GetInstance().TcpMessageHandler.Guid)
                    {
                        DialogResult result = BaseMessageBox.Show("可能其它SM已经开启了 Tcp Server 服务，是否要先停止其它SM开启的Tcp Server服务？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            BaseForm.GetInstance().TcpServer.ShutDown();
                            BaseForm.GetInstance().TcpMessageHandler.ShutDown();
                            // After the shutdown there is a 300 ms pause before the new handler is
                            // created and the server is restarted.
                            System.Threading.Thread.Sleep(300);
                            BaseForm.GetInstance().TcpMessageHandler = new TcpMessageHandler(Guid);
                            BaseForm.GetInstance().TcpServer.Start();
                            startTcpServerMenuItem.Enabled = false;
                            stopTcpServerMenuItem.Enabled = true;
                        }
                    }
                }
            }
        }

        private void stopTcpServerMenuItem_Click(object sender, EventArgs e)
        {
            // If no server is running, only the menu items are reset. A server owned by another
            // form is stopped only after the user agrees.
            if (BaseForm.GetInstance().TcpServer != null && BaseForm.GetInstance().TcpServer.ServerState == SMTcpServer.Server.ServerState.Running)
            {
                if (BaseForm.GetInstance().TcpMessageHandler.Guid == Guid)
                {
                    BaseForm.GetInstance().TcpServer.ShutDown();
                    BaseForm.GetInstance().TcpMessageHandler.ShutDown();
                    startTcpServerMenuItem.Enabled = true;
                    stopTcpServerMenuItem.Enabled = false;
                }
                else
                {
                    DialogResult result = BaseMessageBox.Show("当前开启的 Tcp Server 服务是其它SM的，您是否要先停止其它SM开启的Tcp Server服务？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        BaseForm.GetInstance().TcpServer.ShutDown();
                        BaseForm.GetInstance().TcpMessageHandler.ShutDown();
                        startTcpServerMenuItem.Enabled = true;
                        stopTcpServerMenuItem.Enabled = false;
                    }
                }
            }
            else
            {
                startTcpServerMenuItem.Enabled = true;
                stopTcpServerMenuItem.Enabled = false;
            }
        }


        #endregion

        #region Script
        private void tsmiScript_Click(object sender, EventArgs e)
        {
            if (BaseForm.GetDialogWorkSpace(Guid) != null)
            {
                // The editor is registered in PopUpDialogs under its window handle, read after
                // Show, so the closing sequence closes it together with the main form.
                CodeEdit code = new CodeEdit(Guid);
                code.Show(this);
                BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs.Add(code.Handle, code);
            }
        }
        #endregion

        #region 选项设置

        private void tsmiInterfaceSetting_Click(object sender, EventArgs e)
        {
            OptionSettingFrm optsettingFrm = new OptionSettingFrm(Guid, false);

            optsettingFrm.Show(this);
            MainFormCanBeUse(false);
        }

        #endregion
        #endregion

        #region 窗体Show事件
        private void MainForm_Shown(object sender, EventArgs e)
        {
            isFirstHide = false;
            // The form hides itself on first show when StrategyVisible is "0", or when IsDzhSm is
            // "2" and CallBackClass.DzhSendOrderStrategyVisible is "0".
            if ((systemDataHandler.IsDzhSm == "2" && CallBackClass.DzhSendOrderStrategyVisible == "0") ||
                 (systemDataHandler.StrategyVisible == "0"))
            {
                HideMainForm();
            }
        } 
        #endregion

        #region 状态栏图标鼠标指针事件
        private void picState_MouseEnter(object sender, EventArgs e)
        {
            PictureBox ssPic = (PictureBox)sender;
            // Only icons tagged with a PSV get a tooltip. It shows the mapped IDs as "P|S|V", for
            // example "P1|S2|V3".
            if (ssPic.Tag is CallBackClass.PSV)
            {
                CallBackClass.PSV psvForSS = (CallBackClass.PSV)ssPic.Tag;
                string p = GetSystemDataHandler(Guid).GetPortfolioID(psvForSS.portfolioID);
                string s = GetSystemDataHandler(Guid).GetStrategyID(psvForSS.strategyID);
                string v = GetSystemDataHandler(Guid).GetVersionID(psvForSS.versionID);
                ssImageToolTip.SetToolTip(ssPic, p + "|" + s + "|" + v);
            }
        }

        private void picState_MouseLeave(object sender, EventArgs e)
        {
            PictureBox ssPic = (PictureBox)sender;
            // Clearing the tooltip text on leave stops a stale PSV text from showing on this icon.
            ssImageToolTip.SetToolTip(ssPic, null);
        }
        #endregion
    }
}
