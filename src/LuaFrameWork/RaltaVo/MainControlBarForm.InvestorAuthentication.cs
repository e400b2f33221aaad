using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.Services;
using System.Windows.Forms;
using System.Diagnostics;
using LuaFrameWork.SMGui;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using log4net.Config;
using StrategyMonitor;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using VELRITOR;
using VELRITOR.Common;
using LuaInterface;
using StrategyMonitor.Server;
using log4net;
using VELRITOR.Dialogs;
using System.Linq;
using DataAccess;

namespace RaltaVo
{
    public partial class MainControlBarForm : Form, IEventListener
    {
        #region 响应认证界面的网关操作
        /// <summary>
        /// 显示认证界面
        /// </summary>
        private bool ShowCheckInvestorForm4KV(Object[] objs)
        {
            // If the stored authentication window still exists, it is brought to the front and
            // false is returned, so a second copy is never created.
            if (IsWindow(CallBackClass.InvestorIDCheckFormHandle))
            {
                log.Info("当前资金账号认证界面已打开");
                SetForegroundWindow(CallBackClass.InvestorIDCheckFormHandle);
                return false;
            }

            // The IDCS dialog is modeless, so true here only means it was shown; the actual
            // outcome is handled in IDCConfirmInvestorDialog_FormClosed.
            if (m_IsIDCSEnvironmet)
            {
                //如果是IDCS环境
                var dialog = new IDCConfirmInvestorDialog(this);
                dialog.FormClosed += new FormClosedEventHandler(IDCConfirmInvestorDialog_FormClosed);
                dialog.Show();

                return true;
            }
            else
            {
                //调用Loginsshelper的资金账号认证界面
                object result_dll = null;
                // A false return means the helper request itself failed, and nothing further is
                // done; the reply object comes back through result_dll.
                bool ok_dll = CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("CheckUserAccount_New", objs, ref result_dll);

                if (ok_dll == false)
                {
                    return false;
                }

                // Only a string reply counts as a confirmed check; any other reply, null included,
                // skips all the pushing below but still reaches return true.
                if (result_dll is string)
                {
                    // Saves the checked investors under m_ObjCode and returns the ';'-separated
                    // parameter string that is handed to Lua further down.
                    var tmpParamDatas = UpdateCheckedInvestorList();
                    // The confirmation runs on a background thread, so the UI thread is not
                    // blocked and the thread does not keep the process alive on exit.
                    var tmpThread = new System.Threading.Thread(DTSTools.SubThreadConfirmInvestor) { IsBackground = true };
                    tmpThread.Start();
                    // The lock covers the whole scan, including the Lua call, so the dictionary is
                    // held until ReceiveParams returns.
                    lock (BaseForm.DicSystemDataHanlder)
                    {
                        foreach (SystemDataHanlder tmpSystemDatahanlder in BaseForm.DicSystemDataHanlder.Values)
                        {
                            if (tmpSystemDatahanlder.MainFormInstance != null)
                            {
                                // Skips handlers whose form has no Guid, whose IsDzhSm flag is
                                // null, or whose form has already been disposed.
                                if (tmpSystemDatahanlder.MainFormInstance.Guid != null && tmpSystemDatahanlder.IsDzhSm != null && !tmpSystemDatahanlder.MainFormInstance.IsDisposed)
                                {
                                    // Only a handler flagged "1" receives the parameters, and the
                                    // break below stops at the first one, so at most one workspace
                                    // gets ReceiveParams.
                                    if (tmpSystemDatahanlder.IsDzhSm == "1")
                                    {
                                        tmpSystemDatahanlder.ParamDatas = tmpParamDatas;
                                        try
                                        {
                                            // A null workspace for the Guid skips the Lua call;
                                            // the same lookup is repeated on the next two lines.
                                            if (BaseForm.GetDialogWorkSpace(tmpSystemDatahanlder.MainFormInstance.Guid) != null)
                                            {
                                                // The parameter string is split on ';' into a Lua
                                                // table, so "a;b;c" becomes a three-element table
                                                // passed to ReceiveParams.
                                                LuaTable tmpParams = BaseForm.GetDialogWorkSpace(tmpSystemDatahanlder.MainFormInstance.Guid).LuaTools.GetLuaTableByStringArray(tmpSystemDatahanlder.ParamDatas.Split(';'));
                                                BaseForm.GetDialogWorkSpace(tmpSystemDatahanlder.MainFormInstance.Guid).LuaTools.ExecuteFunction("ReceiveParams", false, tmpParams);
                                            }
                                        }
                                        catch (Exception tmpException)
                                        {
                                            // Lua failures are logged and swallowed, and the break
                                            // still runs, so no later handler is tried.
                                            log.Error(tmpException);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    //响应认证，向策略工作室推送资金账号
                    SendStrategyStudioInvestors("");
                }
                // Returned after any successful helper call, whether or not the reply was a
                // string.
                return true;

            }
        }

        /// <summary>
        /// Used both here and in ShowCheckInvestforms; the returned string is what the Lua
        /// workspace receives.
        /// </summary>
        private string UpdateCheckedInvestorList()
        {
            string tmpParamDatas = DTSTools.SaveInvestorList(m_ObjCode);
            return tmpParamDatas;
        }

        /// <summary>
        /// 向IDCS推送认证通过资金账号信息
        /// </summary>
        private void SendInvestorInfo2IDCS(IntPtr handle)
        {
            // Nothing is sent while the process is shutting down.
            if (CallBackClass.DTSIsClosing)
            {
                return;
            }

            // The payload is a header record followed by one "|...|" block per checked investor,
            // the same layout GetDTSEnvInfo parses; with one investor it reads
            // "EnvironmentName:H;CompanyCode:C;|InvestorID:1001;...|".
            string tmpTempParamDatas = string.Format("EnvironmentName:{0};CompanyCode:{1};", CallBackClass.HostName, CallBackClass.CompalyCode);
            // Enumerated under the list's own lock; an empty list sends the header alone.
            lock (CallBackClass.InvestorsLoginCheckedList)
            {
                //将认证成功的资金账号发送给IDCS环境的资金账号认证界面
                if (CallBackClass.InvestorsLoginCheckedList.Count > 0)
                {
                    foreach (KeyValuePair<string, InvestorInfo> tmpChildPair in CallBackClass.InvestorsLoginCheckedList)
                    {
                        // CheckedTime is written as 14 digits with no ':', so it survives the
                        // key:value split on the receiving side.
                        tmpTempParamDatas += string.Format("|InvestorID:{0};Password:{1};BAMapID:{2};AccountType:{3};CounterPartyCode:{4};Status:{5};MainControlBarHandle:{6};CheckedTime:{7}|"
                                , tmpChildPair.Key, tmpChildPair.Value.Password, tmpChildPair.Value.BAMapID, tmpChildPair.Value.AccountType, tmpChildPair.Value.CounterPartyCode, tmpChildPair.Value.Status,this.Handle, tmpChildPair.Value.CheckedTime.ToString("yyyyMMddHHmmss"));
                    }
                }
            }

            //将InvestorID信息推送给IDCS认证界面
            IntPtr intPtr = Marshal.StringToHGlobalUni(tmpTempParamDatas);
            // WM_COPYDATA carries the address of the unmanaged UTF-16 copy made just above, plus
            // the numeric tag in dwData.
            MethodFormCppDll.COPYDATASTRUCT cds = new MethodFormCppDll.COPYDATASTRUCT();
            cds.dwData = new IntPtr(81);
            // cbData is a byte count: each UTF-16 character takes two bytes, so a 40-character
            // payload gives 80, with no terminator counted.
            cds.cbData = tmpTempParamDatas.Length * 2;
            cds.lpData = intPtr;

            UIntPtr ur1 = new UIntPtr(0);
            // SendMessageTimeout blocks for up to 3000 ms, and the buffer must stay allocated
            // until it returns.
            MethodFormCppDll.SendMessageTimeout(handle, MethodFormCppDll.WM_COPYDATA, 0, ref cds, MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 3000, out ur1);
            // Freed only after the synchronous send has returned, so the receiver has finished
            // reading it.
            Marshal.FreeHGlobal(intPtr);

        }

        /// <summary>
        /// Attached to the modeless dialogs opened by ShowCheckInvestorForm4KV and by the non-DZH
        /// branch of ShowCheckInvestorForm.
        /// </summary>
        void IDCConfirmInvestorDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A sender that is not the dialog is ignored.
            IDCConfirmInvestorDialog tmpIdcsDialog = sender as IDCConfirmInvestorDialog;
            if (tmpIdcsDialog == null)
            {
                return;
            }
            // Only an OK result pushes the accounts and starts the background confirmation; a
            // cancelled dialog changes nothing.
            try
            {
                //如果本地认证成功
                if (tmpIdcsDialog.DialogResult == DialogResult.OK)
                {
                    //向策略工作室推送认证通过的资金账号
                    SendStrategyStudioInvestors("");
                    //发送到IDCS认证界面
                    var tmpThread = new System.Threading.Thread(DTSTools.SubThreadConfirmInvestor) { IsBackground = true };
                    tmpThread.Start();
                }

                if (tmpIdcsDialog.DialogResult == DialogResult.OK)
                {
                    bool hasSendInvestorInfo = tmpIdcsDialog.IsSyncInvestor;
                }
            }
            catch (Exception tmpException)
            {
                // Errors are logged at debug level and not rethrown, so closing the dialog always
                // completes.
                log.Debug(tmpException);
            }
        }

        /// <summary>
        /// 显示认证界面
        /// </summary>
        private bool ShowCheckInvestorForm(ActionSource src, Object[] objs)
        {
            // In an IDCS environment, requests from DZH must pass an account check and the
            // agreement, and then get a modal dialog; other sources get the modeless dialog.
            if (m_IsIDCSEnvironmet)
            {
                //如果是IDCS环境,直接取本地数据库中已经认证通过的资金账户
                if (src == ActionSource.DZH)
                {
                    //如果是从外部平台打开策略工作室，先效验资金账号是否认证，如果没有认证不能登录
                    if (objs.Length < 6)
                    {
                        // A DZH request carries the investor ID at index 5, so fewer than six
                        // arguments are refused before any UI is shown.
                        return false;
                    }
                    // CheckInvestorLogin shows its own message box on failure, so this path
                    // returns quietly.
                    if (!CheckInvestorLogin(objs[5] as string))
                    {
                        return false;
                    }
                }
                if (src == ActionSource.DZH)
                {
                    //如果协议还未显示
                    if (!ShowAgreement())
                    {
                        //回复登录结果
                        if (m_DTSSysKVMsgHandler != null)
                        {
                            // When ShowAgreement returns false, reply "2" goes back through the KV
                            // handler and its checking flag is cleared before returning.
                            m_DTSSysKVMsgHandler.SendLoginReply("2");
                            //资金账户界面已确认完毕
                            m_DTSSysKVMsgHandler.m_isCheckingInvestorID = false;
                        }
                        return false;
                    }
                    else
                    {
                        if (m_DTSSysKVMsgHandler != null)
                        {
                            // Records on the handler that the agreement has been shown.
                            m_DTSSysKVMsgHandler.m_AngreementIsShowed = true;
                        }
                        // Shown modally here, so the method can return the real outcome instead of
                        // relying on the FormClosed handler.
                        var tmpDlg = new IDCConfirmInvestorDialog(this);
                        if (tmpDlg.ShowDialog(this) == DialogResult.OK)
                        {
                            // Order on success: mark the login, notify the main form with
                            // "Login_success,<systemID>", push the accounts, save the list, then
                            // start the background confirmation.
                            m_isLoginSuccess = true;
                            //发送登录成功消息
                            SentMessage2BRIVIFENMainForm(this, "Login_success," + m_dtsSystemID, m_StrategyGUID, m_strategyVersion);

                            //向策略工作室推送认证通过的资金账号
                            SendStrategyStudioInvestors("");
                            //将资金账号确认信息更新至数据库中
                            UpdateCheckedInvestorList();

                            //发送到IDCS认证界面
                            var tmpThread = new System.Threading.Thread(DTSTools.SubThreadConfirmInvestor) { IsBackground = true };
                            tmpThread.Start();

                            // True only when the modal dialog ended with OK.
                            return true;
                        }
                        else
                        {
                            // Any result other than OK refuses the login.
                            return false;
                        }
                    }
                }
                else
                {
                    //如果是双击主框架标题栏的图标进入策略工作室，不用判断协议
                    var tmpDlg = new IDCConfirmInvestorDialog(this);
                    // The modeless dialog's outcome is handled in
                    // IDCConfirmInvestorDialog_FormClosed, so true means shown, not authenticated.
                    tmpDlg.FormClosed += new FormClosedEventHandler(IDCConfirmInvestorDialog_FormClosed);
                    tmpDlg.Show();

                    return true;
                }
            }
            else
            {
                //调用Loginsshelper的资金账号认证界面
                object result_dll = null;
                // Same helper flow as the non-IDCS branch of ShowCheckInvestorForm4KV; a change to
                // one should be mirrored in the other.
                bool ok_dll = CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("CheckUserAccount_New", objs, ref result_dll);

                if (ok_dll == false)
                {
                    return false;
                }

                // As in the sibling method, only a string reply triggers saving, the confirmation
                // thread and the pushes.
                if (result_dll is string)
                {
                    var tmpParamDatas = UpdateCheckedInvestorList();
                    var tmpThread = new System.Threading.Thread(DTSTools.SubThreadConfirmInvestor) { IsBackground = true };
                    tmpThread.Start();
                    lock (BaseForm.DicSystemDataHanlder)
                    {
                        foreach (SystemDataHanlder tmpSystemDatahanlder in BaseForm.DicSystemDataHanlder.Values)
                        {
                            if (tmpSystemDatahanlder.MainFormInstance != null)
                            {
                                if (tmpSystemDatahanlder.MainFormInstance.Guid != null && tmpSystemDatahanlder.IsDzhSm != null && !tmpSystemDatahanlder.MainFormInstance.IsDisposed)
                                {
                                    // At most one handler flagged "1" receives ReceiveParams,
                                    // because of the break below.
                                    if (tmpSystemDatahanlder.IsDzhSm == "1")
                                    {
                                        tmpSystemDatahanlder.ParamDatas = tmpParamDatas;
                                        try
                                        {
                                            if (BaseForm.GetDialogWorkSpace(tmpSystemDatahanlder.MainFormInstance.Guid) != null)
                                            {
                                                LuaTable tmpParams = BaseForm.GetDialogWorkSpace(tmpSystemDatahanlder.MainFormInstance.Guid).LuaTools.GetLuaTableByStringArray(tmpSystemDatahanlder.ParamDatas.Split(';'));
                                                BaseForm.GetDialogWorkSpace(tmpSystemDatahanlder.MainFormInstance.Guid).LuaTools.ExecuteFunction("ReceiveParams", false, tmpParams);
                                            }
                                        }
                                        catch (Exception tmpException)
                                        {
                                            log.Error(tmpException);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    //响应认证，向策略工作室推送资金账号
                    SendStrategyStudioInvestors("");
                }
                // True whenever the helper call succeeded, whatever kind of reply it gave.
                return true;
            }
        }

        /// <summary>
        /// 检查投资者是否为经过网关效验的资管账户
        /// </summary>
        private bool CheckInvestorLogin(string investorID)
        {
            //都把之前的先清空
            SendGetCheckedInvestorsInfo();
            // The in-memory search runs after SendGetCheckedInvestorsInfo has emptied and
            // re-requested the list, and it stops at the first environment holding the ID.
            bool hasFound = false;
            string foundEnv = "";
            foreach (var tmpEnvInvestor in m_EnvInfoList)
            {
                foreach (var tmpChildPair in tmpEnvInvestor.CheckedInvesotrInfoList)
                {
                    if (tmpChildPair.InvestorID == investorID)
                    {
                        hasFound = true;
                        foundEnv = tmpEnvInvestor.EnvironmentName;
                        break;
                    }
                }
                if (hasFound)
                {
                    break;
                }
            }
            // Only an in-memory match returns true; the database lookup below is used only to name
            // the environment in the message, and this branch always ends in false.
            if (!hasFound)
            {
                //读取数据库
                try
                {
                    // Single quotes are doubled for the SQL literal, so O'Neil becomes O''Neil; a
                    // null OwnerID becomes an empty string.
                    string tmpOwnerID = (Convert.ToString(CallBackClass.OwnerID) ?? string.Empty).Replace("'", "''");
                    DataSet tmpDataset = WebServiceHelper.GetInstance().Query(string.Format("select * from gdts_usersettings where UserID='{0}'", tmpOwnerID));
                    // A null DataSet, or one with no tables or no rows, leaves foundEnv empty and
                    // gives the general message.
                    if (tmpDataset != null && tmpDataset.Tables.Count > 0 && tmpDataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow tmpChildDataRow in tmpDataset.Tables[0].Rows)
                        {
                            try
                            {
                                // Both fields are trimmed, and rows with an empty ID or value are
                                // skipped.
                                string settingID = tmpChildDataRow["SettingID"].ToString().Trim();
                                string settingValue = tmpChildDataRow["SettingValue"].ToString().Trim();
                                if (string.IsNullOrEmpty(settingID)
                                    || string.IsNullOrEmpty(settingValue))
                                {
                                    continue;
                                }

                                log.InfoFormat("InvestorID:{0},SettingValue:{1}", settingID, settingValue);
                                // The value is split on ':' and its second part is taken as the
                                // environment name, so "x:EnvA" gives "EnvA"; a value with no ':'
                                // leaves foundEnv empty.
                                string[] tmpList = settingValue.Split(':');
                                if (settingID == investorID)
                                {
                                    if (tmpList.Length >= 2)
                                    {
                                        foundEnv = tmpList[1];
                                    }
                                    // Stops at the first row whose SettingID equals the investor
                                    // ID.
                                    break;
                                }

                            }
                            catch (Exception tmpE)
                            {
                                // A bad row is logged and the next row is tried.
                                log.Debug(tmpE);
                            }
                        }
                    }
                }
                catch (Exception tmpException)
                {
                    // A failed query is logged and treated as "not found", which gives the general
                    // message.
                    log.Debug(tmpException);
                }
                //如果未找到直接返回
                if (string.IsNullOrEmpty(foundEnv))
                {
                    // With no environment known, the message asks the user to authenticate the
                    // account in the broker environment first.
                    string tmpMsg = string.Format("资金账号：{0} 在券商环境中未做认证，请您先至该环境做账号认证后再做登录。投资有风险，交易需谨慎！", investorID);
                    MessageBox.Show(tmpMsg, CallBackClass.HostName, MessageBoxButtons.OK,
                                       MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
                else
                {
                    // With an environment known, the message names it.
                    string tmpMsg = string.Format("资金账号：{0} 在{1}中未做认证，请您先至该环境做账号认证后再做登录。投资有风险，交易需谨慎！", investorID, foundEnv);
                    MessageBox.Show(tmpMsg, CallBackClass.HostName, MessageBoxButtons.OK,
                                       MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
                // Reached on every path inside this branch.
                return false;
            }
            // Reached only when an environment in m_EnvInfoList listed the ID.
            return true;
        }

        /// <summary>
        /// 向已打开的其他环境请求已认证资金账号信息
        /// </summary>
        private void SendGetCheckedInvestorsInfo()
        {
            // Cleared under the same lock used by GetDTSEnvInfo, so entries from earlier requests
            // are dropped before new ones arrive.
            lock (m_EnvInfoList)
            {
                m_EnvInfoList.Clear();
            }

            // One message is sent to the MainControlBarHandle of each entry returned here.
            Dictionary<string, VELRITORInfo> tmpDicVELRITOREnvInfo = DTSTools.GetVELRITOREnvironmentInfo();
            // Payload "<handle>,GetCheckedInvestorID,<pid>", for example
            // "1234,GetCheckedInvestorID,5678", carrying this window's handle and this process id.
            string tmpTempParamDatas = string.Format("{0},GetCheckedInvestorID,{1}"
                , this.Handle, Process.GetCurrentProcess().Id);
            // A single unmanaged buffer is shared by every send in the loop.
            IntPtr intPtr = Marshal.StringToHGlobalUni(tmpTempParamDatas);

            MethodFormCppDll.COPYDATASTRUCT cds = new MethodFormCppDll.COPYDATASTRUCT();
            cds.dwData = new IntPtr(80);
            cds.cbData = tmpTempParamDatas.Length * 2;
            cds.lpData = intPtr;

            // Each send blocks for up to 3000 ms, so n unresponsive windows can stall the caller
            // for up to 3n seconds.
            foreach (var tmpDTSEnv in tmpDicVELRITOREnvInfo)
            {
                UIntPtr ur1 = new UIntPtr(0);
                MethodFormCppDll.SendMessageTimeout(tmpDTSEnv.Value.MainControlBarHandle, MethodFormCppDll.WM_COPYDATA, 0, ref cds, MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 3000, out ur1);
            }
            // Freed after the last synchronous send has returned.
            Marshal.FreeHGlobal(intPtr);
        }

        private void GetDTSEnvInfo(string param)
        {
            // An empty message adds nothing to m_EnvInfoList.
            if (string.IsNullOrEmpty(param))
            {
                return;
            }
            // One environment entry per message: the header keys fill it, and each '|' block fills
            // a separate investor record.
            DTSEnvInvestorInfo tmpInfo = new DTSEnvInvestorInfo();
            // With the sender's layout, splitting on '|' yields the header, one block per
            // investor, and empty pieces between "||" and at the end, which are skipped.
            string[] invesotoArray = param.Split('|');
            foreach (var tmpString in invesotoArray)
            {
                if (!string.IsNullOrEmpty(tmpString))
                {
                    CheckedInvesotrInfo tmpInvestorInfo = new CheckedInvesotrInfo();
                    string[] infoArray = tmpString.Split(';');
                    foreach (var t1 in infoArray)
                    {
                        if (!string.IsNullOrEmpty(t1))
                        {
                            string[] onlyInfo = t1.Split(':');
                            // A field must split into exactly two parts, so a value containing ':'
                            // is dropped entirely; keys not listed below, such as Status and
                            // CheckedTime, are ignored.
                            if (onlyInfo.Length == 2 && !string.IsNullOrEmpty(onlyInfo[0]))
                            {
                                switch (onlyInfo[0])
                                {
                                    case "EnvironmentName":
                                        tmpInfo.EnvironmentName = onlyInfo[1];
                                        break;
                                    case "CompanyCode":
                                        tmpInfo.CompanyCode = onlyInfo[1];
                                        break;
                                    case "InvestorID":
                                        tmpInvestorInfo.InvestorID = onlyInfo[1];
                                        break;
                                    case "Password":
                                        (tmpInvestorInfo).Password = onlyInfo[1];
                                        break;
                                    case "BAMapID":
                                        tmpInvestorInfo.BaMapID = onlyInfo[1];
                                        break;
                                    case "AccountType":
                                        tmpInvestorInfo.AccountType = onlyInfo[1];
                                        break;
                                    case "CounterPartyCode":
                                        tmpInvestorInfo.CounterPartyCode = onlyInfo[1];
                                        break;
                                    case "MainControlBarHandle":
                                        try
                                        {
                                            int tmpInt = 0;
                                            // A handle that does not parse as an int leaves the
                                            // record's handle unchanged.
                                            if (int.TryParse(onlyInfo[1], out tmpInt))
                                            {
                                                IntPtr tmpIntPtr = new IntPtr(tmpInt);
                                                tmpInvestorInfo.MainControlBarHandle = tmpIntPtr;
                                            }
                                        }
                                        catch (Exception tmpE)
                                        {
                                            log.Debug(tmpE);
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    // The status is always set to the fixed "authentication succeeded" text,
                    // whatever the sender wrote.
                    tmpInvestorInfo.Status = "认证成功";
                    // Records without an InvestorID, such as the one built from the header
                    // segment, are dropped.
                    if (!string.IsNullOrEmpty(tmpInvestorInfo.InvestorID))
                    {
                        tmpInfo.CheckedInvesotrInfoList.Add(tmpInvestorInfo);
                    }
                }
            }
            // The environment entry is added even when it has no investors.
            lock (m_EnvInfoList)
            {
                m_EnvInfoList.Add(tmpInfo);
            }
        }

        #endregion

        /// <summary>
        /// 解析主框架传递过来的启动参数并执行相应操作
        /// </summary>
        /// <param name="parameters">主框架传递过来的运行参数</param>
        private void DoSM4StrategyStudio(string parameters)
        {
            // Options are space-separated tokens, and each option's value is the token after it.
            log.InfoFormat("Open form in current process parameters:{0}", parameters);
            //解析字符串       
            string[] paramArray = parameters.Split(' ');

            // An empty value means no login step; it is set by -NEEDLOGIN or by client mode 7.
            string needLogin = "";
            IntPtr tmpStrategyStudioMainFormHande = IntPtr.Zero;
            // Stays at the enum default when -CLIENTMODE is absent or its value is not defined.
            ClientMode clientmode = default(ClientMode);
            bool isLayout=false;
            if (paramArray.Length > 0)
            {
                // First pass: settings and login options only; names are matched
                // case-insensitively after trimming.
                for (int index = 0; index < paramArray.Length; index++)
                {
                    if (paramArray[index].ToUpper().Trim() == "-WEBSERVICESURL")
                    {
                        m_WebServiceURL = paramArray[index + 1].Trim();
                        CallBackClass.WebServiceURL = m_WebServiceURL;

                    }
                    else if (paramArray[index].ToUpper().Trim() == "-CLIENTMODE")
                    {
                        int mode = 4;
                        // A failed TryParse sets mode to 0, not 4; the check for 7 below also
                        // applies when 7 is not a defined ClientMode value.
                        int.TryParse(paramArray[index + 1].Trim(), out mode);
                        if (Enum.IsDefined(typeof(ClientMode), mode))
                        {
                            CallBackClass.ClientMode = (ClientMode)mode;
                            clientmode = (ClientMode)mode;
                        }
                        if (mode == 7)
                        {
                            needLogin = "1";
                        }
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-REMEMBERCOMPANYCODE")
                    {
                        if (paramArray[index + 1].Trim() == "1")
                        {
                            rememberCompanyCode = true;
                        }
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-OPENSM")
                    {
                        string tempParams = "";
                        // A quoted value may contain spaces, so the text between the first and
                        // last '"' in the whole string is used; for -OpenSM "a, b" the substring
                        // is "\"a, b", and its quotes are removed below.
                        int firstIndex = parameters.IndexOf('"');
                        int lastIndex = parameters.LastIndexOf('"');
                        if (firstIndex == -1 || lastIndex == -1)
                        {
                            tempParams = paramArray[index + 1].Trim();
                        }
                        else
                        {
                            tempParams = parameters.Substring(firstIndex, lastIndex - firstIndex);
                        }
                        tempParams = tempParams.Replace("\"", "");
                        // The value is split on commas, and the KV channel is started on the
                        // thread pool only when field 13 (the fourteenth) is "2".
                        string[] tmpArray = tempParams.Split(',');
                        if (tmpArray.Length > 13)
                        {
                            //初始化KV通信通道
                            if (tmpArray[13] == "2")
                            {
                                ThreadPool.QueueUserWorkItem(InitKVChannel);
                            }
                        }
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-NEEDLOGIN")
                    {
                        needLogin = paramArray[index + 1].Trim();
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-H")
                    {
                        int handle = 0;
                        // In this pass the handle is stored only when it parses.
                        if (int.TryParse(paramArray[index + 1].Trim(), out handle))
                        {
                            tmpStrategyStudioMainFormHande = new IntPtr(handle);
                            m_strategyStudioMainFormHande = tmpStrategyStudioMainFormHande;
                            CallBackClass.StrategyStudioMainFormHandle = tmpStrategyStudioMainFormHande;
                        }
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-USBKEYCERTIFY")
                    {
                        // Only the exact value "1" turns USB-key certification on.
                        CallBackClass.USBKeyCertify = paramArray[index+1].Trim()=="1"?true:false;
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-ISLAYOUT")
                    {
                        isLayout = paramArray[index + 1].Trim() == "1" ? true : false;
                    }
                } //end Of for循环

                // When m_InvestorForm is "1", needLogin is downgraded to "0" before ConfirmLogin
                // runs.
                if (!string.IsNullOrEmpty(needLogin))
                {
                    if (m_InvestorForm == "1")
                    {
                        needLogin = "0";
                    }
                    // A failed ConfirmLogin ends the call before any open action and before the
                    // cached queue is drained.
                    bool isSucess = ConfirmLogin(clientmode, needLogin, tmpStrategyStudioMainFormHande, parameters, isLayout);
                    if (!isSucess)
                    {
                        // The cached queue is cleared only when no login is in progress and the
                        // environment is not IDCS; otherwise it is kept.
                        if (!m_IsExecuttingLogin)
                        {
                            if (!m_IsIDCSEnvironmet)
                            {
                                lock (m_CacheParametersList)
                                {
                                    m_CacheParametersList.Clear();
                                }
                            }
                        }
                        return;
                    }
                }



                // Second pass: open actions run in the order their options appear on the line.
                for (int index = 0; index < paramArray.Length; index++)
                {
                    if (paramArray[index].ToUpper().Trim() == "-O")
                    {
                        // m_ObjCode is the key that UpdateCheckedInvestorList passes to
                        // DTSTools.SaveInvestorList.
                        m_ObjCode = paramArray[index + 1].Trim();
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-OPENSM")
                    {
                        string tempParams = "";
                        int firstIndex = parameters.IndexOf('"');
                        int lastIndex = parameters.LastIndexOf('"');
                        if (firstIndex == -1 || lastIndex == -1)
                        {
                            tempParams = paramArray[index + 1].Trim();
                        }
                        else
                        {
                            tempParams = parameters.Substring(firstIndex, lastIndex - firstIndex);
                        }
                        tempParams = tempParams.Replace("\"", "");
                        // The quoted value is rebuilt the same way as in the first pass.
                        OpenSMWithParameters(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-OPENLUAEDITOR")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenLuaWithParameters(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-OPENTM")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenTMWithParameters(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-OPENDM")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenDMWithParameters(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-UPGRADEPSV")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenUpgradePSVDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-AUTOPUBLISH")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenAutoPublishDialog(m_autopublishParameter);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-ASSIGNSTRATEGY")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenAssignStrategyDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-CALENDARMANAGER")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenCalendarManagerDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-GLOBALMANAGER")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenGlobalManagerDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-FEATURELIST")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenFeatureListManagerDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-SMOCXLICENCE")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenSMOCXLicenceManagerDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-DESTINATION")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenDestinationManagerDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-WORKSTATION")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenWorkStationManagerDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-CLIENTLOG")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenClientLogManagerDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-USERSETTING")
                    {
                        string tempParams = paramArray[index + 1].Trim();
                        OpenUserSettingDialog(tempParams);
                    }
                    else if (paramArray[index].ToUpper().Trim() == "-H")
                    {
                        int handle = 0;
                        // Unlike the first pass, the handle is stored even when parsing fails, in
                        // which case it becomes IntPtr.Zero.
                        int.TryParse(paramArray[index + 1].Trim(), out handle);
                        m_strategyStudioMainFormHande = new IntPtr(handle);
                        CallBackClass.StrategyStudioMainFormHandle = m_strategyStudioMainFormHande;
                    }
                } //end Of for循环
            }

            //执行动态登录的队列
            string tmpParameters = "";
            // One cached parameter string is taken from the front of the queue under its lock.
            lock (m_CacheParametersList)
            {
                if (m_CacheParametersList.Count > 0)
                {
                    tmpParameters = m_CacheParametersList[0];
                    m_CacheParametersList.RemoveAt(0);
                }
            }
            if (!string.IsNullOrEmpty(tmpParameters))
            {
                // The cached string is processed on a new background thread, and that run takes
                // the next entry in turn, so the queue drains one entry at a time.
                new Thread(delegate() { log.InfoFormat("Open sm cache parameters:{0}", tmpParameters); DoSM4StrategyStudio(tmpParameters); }) { IsBackground = true }.Start();
            }
        }
    }
}
