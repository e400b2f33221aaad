/*
 * Handles strategy password prompts, registering broker environments, a heartbeat with the DZH
 * process, opening web pages, saving and restoring the window layout, and form startup. Password
 * requests go through ManageStrategyPSVPassword, which checks whether a password is stored and may
 * change the requested operation before ManageStrategyPSVPwdCore shows a dialog. Two timers work
 * as a pair: timerSendMsg_Tick sets LastSendMsgTime each time it sends a state query, and
 * timerCheckDZHState_Tick compares that time with lastReceiveMsgTime. When replies lapse, the
 * check timer is rewired into a one-second countdown that closes the form unless isOnLine becomes
 * true again. MainForm_Load applies the start position and then starts the environment threads and
 * the VELRITOR thread.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Security.Permissions;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.IO;
using System.Net;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;

using StrategyStudio.Common;
using DesignView;
using StrategyStudio.CustomControls;
using DesignView.Util;
using DesignView.CustomControls;
using StrategyStudio.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign;
using StrategyStudio.BLL;
using log4net;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
using StrategyRunMode = LuaFrameWork.LocalLuaVM.StrategyRunMode;

namespace StrategyStudio.MainForms
{
    public partial class MainForm : DotNetMagicForm 
    {
        #region Method
        /// <summary>
        /// Looks up whether a password is already stored and may turn the requested operation into
        /// another one before ManageStrategyPSVPwdCore shows a dialog. Returns true only when the
        /// chosen dialog closes with OK, or for Confirm when no check is needed or no password
        /// exists. A declined prompt gives false. For example, Remove on a strategy with no
        /// password asks whether to set one, and Yes opens the Add dialog instead.
        /// </summary>
        bool ManageStrategyPSVPassword(DTSEnvironmentInfo environment, string portfolioID, string strategyID, string versionID, string strategyName,string strategyGuid, PSVPwdManagerDialog.OperationTypes operateType)
        {
            bool result = false;
            switch (operateType)
            {
                case PSVPwdManagerDialog.OperationTypes.Add:                    
                    // isEmpty is declared in this case, but the switch block is one scope, so the
                    // later cases reuse it and each assigns it before reading it. With no
                    // strategyGuid, the password is looked up by portfolio, strategy and version
                    // IDs; otherwise it is looked up by the GUID alone.
                    bool isEmpty;
                    if (string.IsNullOrEmpty(strategyGuid))
                    {
                        isEmpty = string.IsNullOrEmpty(CommonFunction.GetPSVPassword(environment, portfolioID,
                                                                                     strategyID, versionID));
                    }
                    else
                    {
                        isEmpty = string.IsNullOrEmpty(CommonFunction.GetStrategyPassword(environment, strategyGuid));
                    }

                    // With no stored password, Add goes straight to its dialog. With one, the user
                    // is asked whether to change it: Yes switches the operation to ChangePassword,
                    // and No leaves result false.
                    if (isEmpty)
                    {
                        result = ManageStrategyPSVPwdCore(environment, portfolioID, strategyID, versionID,                                                   strategyName,strategyGuid,operateType);
                    }
                    else if (MessageBox.Show(WindowWrapper.FromHandle(GlobalVariables.MainFormHandle), string.Format("策略{0}已设置密码，是否修改该策略的密码?", strategyName), "DTS客户端",  MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {

                        result = ManageStrategyPSVPwdCore(environment, portfolioID, strategyID, versionID,
                                                            strategyName, strategyGuid, PSVPwdManagerDialog.OperationTypes.ChangePassword);
                        
                    }
                    break;
                case PSVPwdManagerDialog.OperationTypes.Remove:
                    if (string.IsNullOrEmpty(strategyGuid))
                    {
                        isEmpty = string.IsNullOrEmpty(CommonFunction.GetPSVPassword(environment, portfolioID,
                                                                                  strategyID, versionID));
                    }
                    else
                    {
                        isEmpty = string.IsNullOrEmpty(CommonFunction.GetStrategyPassword(environment, strategyGuid));
                    }
                    // Removing needs a stored password. Without one, the user is offered the Add
                    // dialog instead, and declining returns false.
                    if (isEmpty)
                    {
                        if (MessageBox.Show(WindowWrapper.FromHandle(GlobalVariables.MainFormHandle), string.Format("策略{0}没有设置密码，是否为该策略设置密码?", strategyName), "DTS客户端", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            result = ManageStrategyPSVPwdCore(environment, portfolioID, strategyID, versionID,                                                   strategyName, strategyGuid, PSVPwdManagerDialog.OperationTypes.Add);
                        }
                    }
                    else
                    {
                        result = ManageStrategyPSVPwdCore(environment, portfolioID, strategyID, versionID,                                                   strategyName, strategyGuid, operateType);
                    }                    
                    break;
                case PSVPwdManagerDialog.OperationTypes.Confirm:
                    //检查是否需要提示输入密码
                    if (!BackgroundGlobalVariables.IsCheckPSVPassword(environment))
                    {
                        // Password checking is off for this environment, so confirmation passes
                        // without any dialog.
                        result = true;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(strategyGuid))
                        {
                            isEmpty = string.IsNullOrEmpty(CommonFunction.GetPSVPassword(environment, portfolioID,
                                                                                     strategyID, versionID));
                        }
                        else
                        {
                            isEmpty = string.IsNullOrEmpty(CommonFunction.GetStrategyPassword(environment, strategyGuid));
                        }

                        // A strategy with no password has nothing to confirm and passes as well.
                        if (isEmpty)
                        {
                            result = true;
                        }
                        else
                        {
                            result = ManageStrategyPSVPwdCore(environment, portfolioID, strategyID,
                                                              versionID, strategyName, strategyGuid, operateType);
                        }
                    }
                    break;
                case PSVPwdManagerDialog.OperationTypes.ChangePassword:
                    //提示设置密码
                    if (string.IsNullOrEmpty(strategyGuid))
                    {
                        isEmpty = string.IsNullOrEmpty(CommonFunction.GetPSVPassword(environment, portfolioID,
                                                                                 strategyID, versionID));
                    }
                    else
                    {
                        isEmpty = string.IsNullOrEmpty(CommonFunction.GetStrategyPassword(environment, strategyGuid));
                    }

                    // As with Remove, a strategy without a password can only be offered the Add
                    // dialog, and No returns false.
                    if (isEmpty)
                    {
                        if (MessageBox.Show(WindowWrapper.FromHandle(GlobalVariables.MainFormHandle), string.Format("策略{0}没有设置密码，是否为该策略设置密码?", strategyName), "DTS客户端", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            result = ManageStrategyPSVPwdCore(environment, portfolioID, strategyID, versionID,                                                   strategyName, strategyGuid, PSVPwdManagerDialog.OperationTypes.Add);
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = ManageStrategyPSVPwdCore(environment, portfolioID, strategyID, versionID,                                                    strategyName, strategyGuid, operateType);
                    }                    
                    break;
            }
            // Any operation value not handled by the cases above leaves result at false.
            return result;
        }

        /// <summary>
        /// Shows the modal dialog for an operation that is already settled. Add, Remove and Confirm
        /// share PSVPwdManagerDialog, which is told which one through OperationType, while
        /// ChangePassword uses ChangePSVPwdDialog. The result is true only when the dialog closes
        /// with DialogResult.OK; any other operation value returns false without showing anything.
        /// </summary>
        bool ManageStrategyPSVPwdCore(DTSEnvironmentInfo environment, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid, PSVPwdManagerDialog.OperationTypes operateType)
        {
            bool result = false;
            switch (operateType)
            {
                case PSVPwdManagerDialog.OperationTypes.Add:
                case PSVPwdManagerDialog.OperationTypes.Remove:
                case PSVPwdManagerDialog.OperationTypes.Confirm:
                    PSVPwdManagerDialog dialog = new PSVPwdManagerDialog(environment);
                    dialog.PortfolioID = portfolioID;
                    dialog.StrategyID = strategyID;
                    dialog.SvnVersionID = versionID;
                    dialog.StrategyName = strategyName;
                    dialog.StrategyGuid = strategyGuid;
                    dialog.OperationType = operateType;
                    // InvokeRequired is true when this runs on a thread other than the one that
                    // created the form, and that value is passed as the dialog's bring-to-front
                    // flag.
                    dialog.IsBringToFront = this.InvokeRequired;
                    result = dialog.ShowDialog() == DialogResult.OK;
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here once its result has been read.
                    dialog.Dispose();
                    break;
                case PSVPwdManagerDialog.OperationTypes.ChangePassword:
                    ChangePSVPwdDialog changeDialog = new ChangePSVPwdDialog(environment);
                    changeDialog.PortfolioID = portfolioID;
                    changeDialog.StrategyID = strategyID;
                    changeDialog.SvnVersionID = versionID;
                    changeDialog.StrategyName = strategyName;
                    changeDialog.StrategyGuid = strategyGuid;
                    changeDialog.IsBringToFront = this.InvokeRequired;
                    result = changeDialog.ShowDialog() == DialogResult.OK;
                    changeDialog.Dispose();
                    break;
            }
            return result;
        }


        /// <summary>
        /// Registers the environments that match DTSSystemID and activates the first one's user if
        /// needed. It then adds each environment to the navigation tree and the shared
        /// LogEnvironment map, offers to start the capital account management strategy, and finally
        /// raises OnEnvironmentActived. Any exception is logged by its message and thrown again.
        /// </summary>
        public void AddBrokerEnvironment(string DTSSystemID)
        {
            try
            {
                string xmlPath = Application.StartupPath + Strings.CommonConfigPath;
                // strCompleteMsg is the text shown in the completion message box for every
                // registered environment.
                string strCompleteMsg = GlobalVariables.Instance.GetXmlNodeValue(xmlPath, "CommonConfig/CapitalAccountInfo");
                string capitalAccountStrategyID = string.Empty;
                string capitalAccountManageStrategys =
                    GlobalVariables.Instance.GetXmlNodeValue(xmlPath, "CommonConfig/CapitalAccountManageStrategyID");
                // The setting holds strategy IDs separated by ';'. Index 0 is used for non-admin
                // environments and index 1 for admin ones. For example, "S1;S2" gives S1 to a
                // non-admin and S2 to an admin, while "S1" gives an admin none.
                string[] manageStrategys = capitalAccountManageStrategys.Split(';');
                DataTable table = WebServices.Instance.MainInterface.GetByAvailableDZHAccount(LogInfo.DZHUserID);

                // Single quotes are doubled so the ID stays one string literal in the DataTable
                // filter expression; for example, a'b becomes DTSSystemID='a''b'. A null ID
                // becomes an empty string.
                DataRow[] arrayRows = table.Select("DTSSystemID='" + (DTSSystemID ?? string.Empty).Replace("'", "''") + "'");
                foreach (DataRow logEnv in arrayRows)
                {
                    // For a login type other than DZH, the row is changed to no-login,
                    // production mode and the DZH user before the environment is built from it.
                    if (GlobalVariables.LogInType != Common.LogType.DZH)
                    {
                        logEnv["needLogin"] = "0";
                        logEnv["TestOrProduction"] = "1";
                        logEnv["DTSUserID"] = LogInfo.DZHUserID;
                    }
                    // Each row becomes an environment, is added to EnvironmentManager and has its
                    // global variables initialised, so the lookups by DTSSystemID further down can
                    // find it.
                    var tmpEnv = CommonFunction.GetEnvironmentInfomation(logEnv);                  
                    EnvironmentManager.Add(tmpEnv);
                    BackgroundGlobalVariables.GetGlobalVariables(tmpEnv);//初始化环境全局变量
                }


                if (arrayRows.Length>0)//如果含有大智慧登录的环境需要先激活环境
                {                       
                    // Only the first matching row is used for activation. A password status of "0"
                    // is switched to "1" through the environment's web service URL, and the user
                    // is then asked for a new password in a dialog owned by this form.
                    var exitUse = EnvironmentManager.GetEnvironmentInfomation(arrayRows[0]["DTSSystemID"].ToString());

                    bool bValidateUser = CommonFunction.GetUserPasswordStatus(exitUse.WebServicesURL, exitUse.DTSUserID) == "0" ? true : false;
                    if (bValidateUser)
                    {
                        var flg=CommonFunction.UpdateUserPasswordStatus(exitUse.WebServicesURL, exitUse.DTSUserID, "1");
 
                        log.Info(string.Format("点卡激活环境:{0}成功，修改用户：{1}的密码状态{2}", exitUse.WebServicesURL, exitUse.DTSUserID,flg));
                        FrmModifyPassword obj = new FrmModifyPassword();
                        obj.UserID = exitUse.DTSUserID;
                        obj.WebServicesURL = exitUse.WebServicesURL;
                        obj.ShowDialog(this);
                    }
                }

                // Second pass over the same rows, now reading the registered environments back by
                // DTSSystemID. The DZH branch and the other branch differ only in which
                // navigationControl method adds the environment.
                foreach (DataRow logEnv in arrayRows)
                {
                    if (GlobalVariables.LogInType == Common.LogType.DZH)
                    {
                        var tmpEnv = EnvironmentManager.GetEnvironmentInfomation(logEnv["DTSSystemID"].ToString());

                        if (tmpEnv.IsAdmin)
                        {
                            // capitalAccountStrategyID is declared outside the loop and is
                            // reassigned only when the matching entry is non-empty, so with
                            // several rows it can keep the value chosen for an earlier row.
                            if (manageStrategys.Length > 1 && !string.IsNullOrEmpty(manageStrategys[1]))
                            {
                                capitalAccountStrategyID = manageStrategys[1];
                            }
                        }
                        else
                        {
                            if (manageStrategys.Length > 0 && !string.IsNullOrEmpty(manageStrategys[0]))
                            {
                                capitalAccountStrategyID = manageStrategys[0];
                            }
                        }
                        
                        if (navigationControl != null)
                        {
                            navigationControl.AddDTSEnvironment(tmpEnv);
                        }
                       
                        // LogEnvironment is shared, so it is locked while it is checked and
                        // changed. The ContainsKey check keeps an environment that is already
                        // listed from being added again.
                        lock (GlobalVariables.LogEnvironment)
                        {
                            if (!GlobalVariables.LogEnvironment.ContainsKey(tmpEnv.DTSSystemID))
                            {
                                GlobalVariables.LogEnvironment.Add(tmpEnv.DTSSystemID, EnvironmentSite.FromDTSEnvrionmentInfo(tmpEnv));
                            }
                        }

                        // The message box has only an OK button. The strategy starts after the box
                        // is dismissed with OK, and only if an ID was chosen above.
                        if (MessageBox.Show(strCompleteMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Asterisk,
                                            System.Windows.Forms.MessageBoxDefaultButton.Button1) ==
                            System.Windows.Forms.DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(capitalAccountStrategyID))//执行帐户管理策略
                            {
                                StartCapitalAccountManageStrategy(capitalAccountStrategyID, tmpEnv, false);
                            }
                        }
                    }
                    else
                    {
                        var tmpEnv = EnvironmentManager.GetEnvironmentInfomation(logEnv["DTSSystemID"].ToString());
                        if (tmpEnv.IsAdmin)
                        {
                            if (manageStrategys.Length > 1 && !string.IsNullOrEmpty(manageStrategys[1]))
                            {
                                capitalAccountStrategyID = manageStrategys[1];
                            }
                        }
                        else
                        {
                            if (manageStrategys.Length > 0 && !string.IsNullOrEmpty(manageStrategys[0]))
                            {
                                capitalAccountStrategyID = manageStrategys[0];
                            }
                        }
                        if (navigationControl != null)
                        {
                            navigationControl.AddEnvironmentDTSLogIn(tmpEnv);
                        }
                        lock (GlobalVariables.LogEnvironment)
                        {
                            if (!GlobalVariables.LogEnvironment.ContainsKey(tmpEnv.DTSSystemID))
                            {
                                GlobalVariables.LogEnvironment.Add(tmpEnv.DTSSystemID, EnvironmentSite.FromDTSEnvrionmentInfo(tmpEnv));
                            }
                        }

                        if (MessageBox.Show(strCompleteMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Asterisk,
                                            System.Windows.Forms.MessageBoxDefaultButton.Button1) ==
                            System.Windows.Forms.DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(capitalAccountStrategyID))//执行帐户管理策略
                            {
                                StartCapitalAccountManageStrategy(capitalAccountStrategyID, tmpEnv, false);
                            }
                        }

                    }
                }
                // The table is disposed only on the success path. The activation event carries the
                // requested DTSSystemID even when no row matched.
                table.Dispose();
                GlobalEventManager.OnEnvironmentActived(new ActiveEnvironmentEventArgs(DTSSystemID, true));
            }
            catch (Exception er)
            {
                // The message is logged at Info level before the same exception object is passed
                // on to the caller.
                log.Info(er.Message);
                throw er;
            }
        }

        public int IsOpenFromXML
        {
          get { return isopenfromxml; }
          set { isopenfromxml = value; }
        }

        #endregion

        #region Event

        /// <summary>
        /// 手动打开Web页面中Shut退出tabPage
        /// </summary>
        /// <param name="uri"></param>
        public void Shut(string uri)
        {
            // Closes the first tab whose web control shows the given address, comparing both sides
            // with any trailing '#' removed, so page# and page match. The loop stops right after
            // removing the tab, because the TabPages collection being enumerated has changed.
            foreach( Crownwood.DotNetMagic.Controls.TabPage tp in tabControl.TabPages )
            {
                if( tp.Control is WebShownControl )
                {
                    uri = uri.TrimEnd( '#' );
                    if( ( tp.Control as WebShownControl ).UriAddress.ToString().TrimEnd( '#' ) == uri )
                    {
                        tabControl.TabPages.Remove( tp );
                        break;
                    }
                }
            }
        }

        #region 大智慧健康探测机制

        /// <summary>
        /// 发送Msg消息Timer事件,只在智能版环境下运行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerSendMsg_Tick(object sender, EventArgs e)
        {
            // Outside DZH login the heartbeat is not needed, so on its first tick the timer
            // detaches its own handler and stops. A new EventHandler for the same method compares
            // equal to the attached one, which is why -= removes it.
            if (GlobalVariables.LogInType != LogType.DZH)
            {
                this.timerSendMsg.Enabled = false;
                this.timerSendMsg.Tick -= new System.EventHandler(this.timerSendMsg_Tick);
                this.timerSendMsg.Stop();
                return;
            }

            StringBuilder sendXmlMsg = new StringBuilder();
            // The XML declaration names the encoding of the system ANSI code page: 936 for GB2312
            // and 932 for Shift-JIS. Any other code page gets no encoding attribute.
            if (Encoding.Default.CodePage == 936)
            {
                sendXmlMsg.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");     
            }
            else if (Encoding.Default.CodePage == 932)
            {
                sendXmlMsg.Append("<?xml version=\"1.0\" encoding=\"Shift-JIS\"?>");    
            }
            else
            {
                sendXmlMsg.Append("<?xml version=\"1.0\"?>");            
            }
            sendXmlMsg.Append("<DTSMessageData DataType=\"CheckDZHState\">");  //数据类型:检查大智慧状态
            sendXmlMsg.Append("<FromHandle>{0}</FromHandle>");          
            sendXmlMsg.Append("</DTSMessageData>");
            // The {0} placeholder inside FromHandle is filled with this window's handle, so the
            // message carries the sender's handle to the receiver.
            string msg =string.Format( sendXmlMsg.ToString(), this.Handle);
            // A known DZH window handle is used directly. Otherwise the message goes to the main
            // window of every process named dzh2, and only when there are none, to those named
            // dzh2pri. Each Process object is disposed after its send.
            if (CommonFunction.IsWindow(LogInfo.DZHHandle))
            {
                CommonFunction.SendMessageToOtherProcess(LogInfo.DZHHandle, msg);
            }
            else
            {
                //为以防万一，按照原来方式发给64位和32位的大智慧
                Process[] ps = Process.GetProcessesByName("dzh2");


                foreach (Process p in ps)
                {
                    CommonFunction.SendMessageToOtherProcess(p.MainWindowHandle, msg);
                    p.Dispose();
                }


                if (ps.Length == 0)
                {
                    Process[] ps1 = Process.GetProcessesByName("dzh2pri");
                    foreach (Process p in ps1)
                    {
                        CommonFunction.SendMessageToOtherProcess(p.MainWindowHandle, msg);
                        p.Dispose();
                    }
                }

            }
            // timerCheckDZHState_Tick measures reply delay from this time. It is updated after
            // every tick that gets this far, whether or not any window received the message.
            LastSendMsgTime = DateTime.Now;
        }

        /// <summary>
        /// 检查大智慧存活
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerCheckDZHState_Tick(object sender, EventArgs e)
        {
            // Like the send timer, this timer unhooks its handler and stops itself when the login
            // type is not DZH.
            if (GlobalVariables.LogInType != LogType.DZH)
            {
                this.timerCheckDZHState.Enabled = false;
                this.timerCheckDZHState.Tick -= new System.EventHandler(this.timerCheckDZHState_Tick);
                this.timerCheckDZHState.Stop();
                return;
            }

            // The gap is the last send time minus the last reply time. For example, a send 12
            // seconds in after a reply at 5 seconds gives a gap of 7, which is over 6, so isOnLine
            // is cleared and the close countdown starts. A reply newer than the last send gives a
            // negative gap and nothing happens.
            TimeSpan sendTime = LastSendMsgTime - lastReceiveMsgTime;
            if (sendTime.TotalSeconds > 6)//超过6秒，认为大智慧已经退出
            {
                isOnLine = false;
                log.InfoFormat("time:{0}, isRefreshStatus:{1}", (LastSendMsgTime -lastReceiveMsgTime).TotalSeconds, isRefreshStatus);
                log.Info("StrategyStudio not receive DZH on-line state,so exit.");
                CloseStrategyStudio();
            }
        }

        /// <summary>
        /// Starts the close countdown only once, because isRefreshStatus blocks a restart while it
        /// is running. The check timer is stopped, set to a 1000 ms interval, rewired from
        /// timerCheckDZHState_Tick to RefreshStatusCloseTime and started again. enableCloseTime
        /// marks the start of the 300-second countdown, and a balloon tip is shown for 3000 ms.
        /// </summary>
        public void CloseStrategyStudio()
        {
            if (!isRefreshStatus)
            {
                this.timerCheckDZHState.Enabled = false;
                this.timerCheckDZHState.Stop();
                this.timerCheckDZHState.Interval = 1000;
                this.timerCheckDZHState.Tick -= new System.EventHandler(this.timerCheckDZHState_Tick);
                this.timerCheckDZHState.Tick += new System.EventHandler(this.RefreshStatusCloseTime);
                isRefreshStatus = true;
                this.timerCheckDZHState.Enabled = true;
                this.timerCheckDZHState.Start();
                enableCloseTime = DateTime.Now;

                string msg = "由于大智慧客户端掉线或另换帐号登录，所以策略交易平台 将于5分钟后关闭！\n请把未完成的事情及时处理完！";
                Instance.ShowBalloonTip(3000, "关闭提示", msg);
            }
        }
        /// <summary>
        /// 5分钟后关闭程序
        /// </summary>
        private void CloseAfter5Minutes()
        {
            // blDZHTimeOut is set before Close, so it already reads true while the form's closing
            // events run; Close raises those events before it returns.
            blDZHTimeOut = true;
            this.Close();
        }
        /// <summary>
        /// Blocks the calling thread for 10 seconds and then kills the current process outright.
        /// Its object parameter matches the thread pool's WaitCallback signature.
        /// </summary>
        private void KillProcessAfterExit(object obj)
        {
            Thread.Sleep(10000);
            System.Diagnostics.Process process=System.Diagnostics.Process.GetCurrentProcess();
            process.Kill();  
        }

        /// <summary>
        /// Runs every second during the countdown. If isOnLine is true again, the timer is restored
        /// to its 2000 ms health check and the countdown ends. isRefreshStatus is cleared so a
        /// later outage can start a new countdown.
        /// </summary>
        private void RefreshStatusCloseTime(object sender, EventArgs e)
        {
            if (isOnLine)
            {
                this.timerCheckDZHState.Enabled = false;
                this.timerCheckDZHState.Stop();
                this.timerCheckDZHState.Interval = 2000;
                this.timerCheckDZHState.Tick -= new System.EventHandler(this.RefreshStatusCloseTime);
                this.timerCheckDZHState.Tick += new System.EventHandler(this.timerCheckDZHState_Tick);
                isRefreshStatus = false;
                this.timerCheckDZHState.Enabled = true;
                this.timerCheckDZHState.Start();
                Instance.ShowBalloonTip("大智慧重连成功,可以继续使用.");
                return;
            }
            // This value counts seconds left out of 300, cut down to whole seconds, despite the
            // variable name. After 10.4 seconds it is 289, and the balloon shows that number.
            // Values of 297 or more, which cover roughly the first three seconds, show no balloon.
            int surplusMinutes = (int)(300 -(DateTime.Now -enableCloseTime).TotalSeconds);
            if (surplusMinutes > 0)
            {
                if (surplusMinutes < 297)
                {                     
                    string msg = "DTS-大智慧策略交易平台将于" + surplusMinutes + "秒后关闭";
                    Instance.ShowBalloonTip(msg);
                }     
            }
            else
            {
                // At zero or below, the timer stops before closing, so no further tick can call
                // Close again.
                this.timerCheckDZHState.Enabled = false;
                this.timerCheckDZHState.Stop(); 
                CloseAfter5Minutes();
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Puts MainToolStrip into toolStripList and into the top tool strip panel, tagged "Home".
        /// currentToolStrips then refers to the same list object, so clearing toolStripList also
        /// empties currentToolStrips. Each strip in the panel is undocked and placed at the panel
        /// origin.
        /// </summary>
        public void SetMainFormMenu()
        {
            toolStripList.Add(MainToolStrip);
            toolStripContainer.TopToolStripPanel.Controls.Add(MainToolStrip);
            MainToolStrip.Tag = "Home";
            currentToolStrips = toolStripList;

            if (currentToolStrips != null)
            {
                foreach (ToolStrip toolStrip in toolStripContainer.TopToolStripPanel.Controls)
                {
                    toolStrip.Dock = DockStyle.None;
                    toolStrip.Location = new Point(0, 0);
                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStrip);
                }
            }
        }

        /// <summary>
        /// Empties both the tool strip list and the top panel. After SetMainFormMenu, this also
        /// empties currentToolStrips, which shares the list.
        /// </summary>
        public void SetEmptyMenu()
        {
            toolStripList.Clear();
            toolStripContainer.TopToolStripPanel.Controls.Clear();
        }




        /// <summary>
        /// Opens a temporary Lua test editor, puts the code into it and runs it as if its run
        /// button had been clicked. Null or empty code returns before any page opens, and nothing
        /// is filled when OpenNewLuaTestFile returns null.
        /// </summary>
        private void RunTestLuaCode(string luaCode)
        {
            if (string.IsNullOrEmpty(luaCode))
                return;

            LuaEditorControl newPage = OpenNewLuaTestFile("Lua Test代码执行临时窗口.lua", false, LuaTestEditorTitle);
            if (newPage != null)
            {
                newPage.scintillaNetControl1_TextChanged(null, null);
                newPage.ScintillaControl.Text = luaCode;
                newPage.ScintillaControl.Focus();
                // Refresh repaints the form right away, so the editor shows the new code before
                // the run starts.
                Instance.Refresh();
                newPage.run_Click(null, null);
            }

        }

        #region 新的帮助菜单

        /// <summary>
        /// Reads HelpUrl from the common config, getting an empty string when it is absent, and
        /// opens it with the menu item's text as the title.
        /// </summary>
        private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string url = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetXmlItemValue(Application.StartupPath + "\\" + Strings.CommonConfigPath, "CommonConfig", "HelpUrl", "");
            GotoUrl(url, this.HelpToolStripMenuItem.Text);
        }

        #endregion

        /// <summary>
        /// Opens the first reachable address from a ';'-separated list in a web tab, trying the
        /// addresses in order and skipping empty entries; for "a;;b", b is tried when a fails. When
        /// no address answers with HTTP 200, the local ErrorPage.htm is opened instead.
        /// </summary>
        public void GotoUrl(string url, string urltitle) 
        {
            string[] urls = url.Split(';');

            string dsXMLPath = Application.StartupPath + Strings.CommonConfigPath;
            string useProxy = GlobalVariables.Instance.GetXmlNodeValue(dsXMLPath, "CommonConfig/CommonWebPageUseProxy");

            WebProxy proxy = null;//代理
            // When the proxy setting is "1", the proxy must accept a connection first; if it does
            // not, its error is shown and nothing is opened, not even the error page. Otherwise
            // proxy stays null, and a null Proxy on HttpWebRequest sends the request directly
            // rather than through the system default proxy.
            if (useProxy == "1")
            {
                string proxyFile = Application.StartupPath + Strings.proxyFile;
                DTSWebProxy webProxy = new DTSWebProxy(proxyFile);
                string errMsg = string.Empty;
                if (!webProxy.connectProxyServer(out errMsg))
                {
                    MessageBox.Show(errMsg, "访问代理出错", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);                    
                    return;
                }
                proxy = CommonFunction.GetWebProxy(proxyFile);
            }
            for (int i = 0; i < urls.Length; i++)
            {
                url = urls[i];
                if (!string.IsNullOrEmpty(url))
                {
                    // When IsInvalidateURL returns false, the address is replaced by the result of
                    // GetInvalidateURL, and that new form is both requested and opened.
                    if (!CommonFunction.IsInvalidateURL(url))
                    {
                        url = CommonFunction.GetInvalidateURL(url);
                    }
                    HttpWebRequest myReq = (HttpWebRequest)HttpWebRequest.Create(new Uri(url));
                    myReq.Proxy = proxy;
                    HttpWebResponse httpResult = null;
                    try
                    {
                        // GetResponse throws for error status codes and network failures. The
                        // empty catch treats those like any other non-200 answer and moves on to
                        // the next address. The finally block closes the response so its
                        // connection is released.
                        httpResult = (HttpWebResponse)myReq.GetResponse();
                        if (httpResult.StatusCode == HttpStatusCode.OK)
                        {
                            OpenWebURL(new Uri(url), urltitle);
                            return;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (httpResult != null)
                            httpResult.Close();

                    }
                }
            }

            url = Application.StartupPath + "\\ErrorPage.htm";
            OpenWebURL(new Uri(url), urltitle);
        }
        /// <summary>
        /// 恢复主控制面板位置
        /// </summary>
        private void RestoreMainFormPosition()
        {
            // Reads Layout/Form/X, Y, W and H from the layout file written by SaveMainFormPosion,
            // treating a missing element as "0". All four values are parsed before the form is
            // moved, so a non-numeric value throws, is logged, and leaves both position and size
            // unchanged. A missing file or Form node changes nothing.
            string strConfigPath = Application.StartupPath + Strings.SysLayOutConfigPath;
            try
            {
                XmlDocument m_xmlDoc = new XmlDocument();
                if (File.Exists(strConfigPath))
                {
                    m_xmlDoc.Load(strConfigPath);
                    XmlNode root = m_xmlDoc.SelectSingleNode("Layout/Form");
                    if (root != null)
                    {
                        // thisLock is also taken by SaveMainFormPosion, which writes the file
                        // while holding it.
                        lock (thisLock)
                        {
                            string strValue = root.SelectSingleNode("X") == null ? "0" : root.SelectSingleNode("X").InnerText;
                            int x = Convert.ToInt32(strValue);
                            strValue = root.SelectSingleNode("Y") == null ? "0" : root.SelectSingleNode("Y").InnerText;
                            int y = Convert.ToInt32(strValue);
                            strValue = root.SelectSingleNode("W") == null ? "0" : root.SelectSingleNode("W").InnerText;
                            int w = Convert.ToInt32(strValue);
                            strValue = root.SelectSingleNode("H") == null ? "0" : root.SelectSingleNode("H").InnerText;
                            int h = Convert.ToInt32(strValue);

                            this.Location = new Point(x, y);
                            this.Size = new Size(w,h);                                
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// 保存主控制面版位置
        /// </summary>
        private void SaveMainFormPosion()
        {
            // Writes the current position and size in the shape that RestoreMainFormPosition
            // reads. For a form at (10, 20) sized 800 by 600, the Form element holds X 10, Y 20, W
            // 800 and H 600. The text is parsed with LoadXml before saving, and the folder is
            // created first if it does not exist.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Layout>");
            sb.Append("<Form name=\"MainForm\">");
            sb.Append("<X>" + this.Location.X + "</X>");
            sb.Append("<Y>" + this.Location.Y + "</Y>");
            sb.Append("<W>" + this.Width + "</W>");
            sb.Append("<H>" + this.Height + "</H>");
            sb.Append("</Form>");
            sb.Append("</Layout>");
            lock (thisLock)
            {
                XmlDocument m_xmlDoc = new XmlDocument();
                m_xmlDoc.LoadXml(sb.ToString());
                string strConfigPath = Application.StartupPath + Strings.SysLayOutConfigPath;
                if (!Directory.Exists(Path.GetDirectoryName(strConfigPath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(strConfigPath));
                m_xmlDoc.Save(strConfigPath);
            }
        }
        #endregion
        #region Backgroud Lua

        public void BackTestStrategyToolButton_Click(Object sender, EventArgs e)
        {            
            // Starts a local pure-Lua test run, passing an empty string as the first argument and
            // the local model that does not connect to a server.
            MainForm.navigationControl.StrategyEnvironment.StartTest(string.Empty, ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal);
                        
        }

        
        #endregion

        /// <summary>
        /// MainForm加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            //恢复上次主窗口位置
            if (GlobalVariables.StartParams.Width == 0 || GlobalVariables.StartParams.Height == 0)
            {
                // A zero width or height in the start parameters means no size was given, so the
                // last saved layout is restored. Otherwise the given location and size are used.
                this.RestoreMainFormPosition();
            }
            else//按照参数指定位置
            {
                this.Location = new Point(GlobalVariables.StartParams.LocationX, GlobalVariables.StartParams.LocationY);
                int w = GlobalVariables.StartParams.Width == 0 ? this.Width : GlobalVariables.StartParams.Width;//使用默认的宽度
                int h = GlobalVariables.StartParams.Height == 0 ? this.Height : GlobalVariables.StartParams.Height;//使用默认的高度
                this.Size = new Size(w, h);
            }

            // When CheckIsInScreen or IsMaximizedWindow returns true, the form is set to the
            // working area of the screen that holds it and then maximized.
            bool oneScreen = CheckIsInScreen(this.Location.X, this.Location.Y, this.Width, this.Height);//窗口的左上角在屏幕内
            if (oneScreen || IsMaximizedWindow())
            {
                Screen MainScreen = Screen.FromControl(this);
                this.Location = MainScreen.WorkingArea.Location;
                this.Size = MainScreen.WorkingArea.Size;
                SetFormWindowState(FormWindowState.Maximized);                
            }
            //设置消息过滤
            if (Environment.OSVersion.Version.Major > 5)//Win7、WIn8、Win10
            {
                // Windows versions with a major number above 5 apply User Interface Privilege
                // Isolation, which can block WM_COPYDATA sent from processes of lower integrity.
                // Adding the message to the filter lets such messages reach this window.
                CommonFunction.ChangeWindowMessageFilter((uint)WM_COPYDATA, ChangeWindowMessageFilterFlags.Add);
            }
            //如果没有登录过客户端
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {               
                // With no user ID the load ends here, so no upgrade, environment threads or
                // VELRITOR thread are started.
                return;
            }
            UpgradeSystemStrategy();
            if (GlobalVariables.LogInType != LogType.DZH)
            {
                // For logins other than DZH, the per-environment processes, the local layout and
                // any pending broker environment are started off the UI thread.
                StartLayoutVELRITOR();

                ThreadPool.QueueUserWorkItem(StartLocalSMLayout);
                if (!string.IsNullOrEmpty(MainForm.AddEnvironmentDTSSytemID))//先打开运行库环境
                {
                    ThreadPool.QueueUserWorkItem(AddBrokerEnvironment, MainForm.AddEnvironmentDTSSytemID);
                }
            }
            string strSMWaitTime = GlobalVariables.Instance.GetXmlNodeValue(Application.StartupPath + "\\ClientConfig.xml", "SOHS/StartVELRITORWaitTime");
            int smWaitTime;
            // A missing or non-integer StartVELRITORWaitTime leaves startVELRITORWaitTime at its
            // current value.
            if (int.TryParse(strSMWaitTime, out smWaitTime))
            {
                this.startVELRITORWaitTime = smWaitTime;
            }
            // The VELRITOR thread is a background thread, so it does not keep the process alive
            // after the form closes.
            smThread = new Thread(new ThreadStart(OpenVELRITORThread));
            smThread.IsBackground = true;
            smThread.Start();
        }

        private void StartLayoutVELRITOR()
        {
            foreach (var env in EnvironmentManager.EnvironmentList)
            {
                if (env.IsAvailable)
                {
                    // Each available environment gets its own background thread running
                    // StartSMProcess, with that environment as the argument. Unavailable
                    // environments are skipped.
                    new Thread(StartSMProcess) { IsBackground = true }.Start(env);
                }
            }
        }

        #endregion
    }

}
