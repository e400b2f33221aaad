/*
 * Handles messages exchanged between the studio main form and external DTSSM/VELRITOR processes,
 * and the file and web-service work those messages trigger. ProcessDTSLayOutMessageData reads a
 * DTSMessageData XML document and dispatches on the Event field. Each case updates shared global
 * registries (SMHandleList, DTSProcessHandle, DTSProcessHandleList, LogEnvironment,
 * executtingCompanyCodeDic) and raises global events. Other methods save the window layout, write
 * strategy lists and Lua content into the temp folder behind a containment check, refresh or close
 * web tabs bound to an environment, forward events into the Lua VM, and start the SM process for a
 * login.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Runtime.InteropServices;


using DesignView.Util;

using DesignView;

using MyLuaDebugger;
using DesignView.CustomControls;
using StrategyStudio.Common;
using StrategyStudio.BLL;
using StrategyStudio.CustomControls;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;



using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace StrategyStudio.MainForms
{
    public partial class MainForm : DotNetMagicForm     // Extend DotNetMagic form class to support Visual Style
    {
        #region 与DTSSM通讯处理事件

        /// <summary>
        /// Reads every field up front, turning a missing node into an empty string, then acts on
        /// the event name. Any exception, including failed parsing, is caught and logged at the
        /// end, so one bad message drops the rest of its own handling without affecting the caller.
        /// </summary>
        private void ProcessDTSLayOutMessageData(XmlDocument doc)
        {
            try
            {
                #region 获取消息数据

                XmlNode xn = doc.SelectSingleNode("DTSMessageData/DTSMainHandle");
                // Only the two handles and the event text are trimmed; version, start type, GUID,
                // company code and user ID are used exactly as sent.
                string strDTSMainHandle = xn == null ? String.Empty : xn.InnerText.Trim();

                xn = doc.SelectSingleNode("DTSMessageData/SMFormHandle");
                string strSMFormHandle = xn == null ? String.Empty : xn.InnerText.Trim();

                xn = doc.SelectSingleNode("DTSMessageData/Event");
                string strEvent = xn == null ? String.Empty : xn.InnerText.Trim();

                xn = doc.SelectSingleNode("DTSMessageData/StrategyVersion");
                string strStrategyVer = xn == null ? String.Empty : xn.InnerText;

                xn = doc.SelectSingleNode("DTSMessageData/StartType");
                string strStartType = xn == null ? String.Empty : xn.InnerText;

                xn = doc.SelectSingleNode("DTSMessageData/StrategyGUID");
                string strStrategyGUID = xn == null ? String.Empty : xn.InnerText;

                xn = doc.SelectSingleNode("DTSMessageData/CompanyCode");
                string strCompanyCode = xn == null ? String.Empty : xn.InnerText;

                xn = doc.SelectSingleNode("DTSMessageData/DTSUserID");
                string strDTSUserID = xn == null ? String.Empty : xn.InnerText;

                #endregion
                
                if (strEvent == null) return;

                DTSStrategyHandle dsh;
                // Lookup key for a running strategy window: the strategy GUID followed directly by
                // the SM form handle text, e.g. GUID "abc" and handle "1234" give "abc1234".
                string guidHandle = strStrategyGUID + strSMFormHandle;

                StartType startType = StartType.None;
                if (!String.IsNullOrEmpty(strStartType))
                {
                    // Case-insensitive parse; a name that is not a StartType member throws and the
                    // whole message is abandoned through the outer catch.
                    startType = (StartType)System.Enum.Parse(typeof(StartType), strStartType, true);
                }


                IntPtr dtsHandle = IntPtr.Zero;
                if (!string.IsNullOrEmpty(strDTSMainHandle))
                {
                    // The handle text must be a decimal that fits in 32 bits, or Convert throws
                    // and the message is dropped.
                    dtsHandle = new IntPtr(Convert.ToInt32(strDTSMainHandle));
                }

                // Resolved once for every event; login_success, userkickout, controlbarclose and
                // upgradesuccess all read it, so the message's company code decides which
                // environment they touch.
                DTSEnvironmentInfo envInfo = EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(strCompanyCode);

                // Only the text before the first comma picks the case, lower-cased. For example,
                // "Login_Faild,SYS01" selects login_faild, and that case later reads "SYS01" from
                // the second field.
                switch (strEvent.Split(',')[0].ToLower())
                {
                    case "close":
                        #region 上传DTSSM关闭消息

                        // close: drops the registered handle for this GUID and form, then raises a
                        // Stop operation for the strategy version even when no handle was
                        // registered.
                        dsh = CommonFunction.GetDTSStrategyHandle(guidHandle);
                        log.Info("Close:" + dsh.ToString());
                        if (!dsh.IsNull)
                        {
                            lock (GlobalVariables.SMHandleList)
                            {
                                GlobalVariables.SMHandleList.Remove(dsh);
                            }
                        }

                        DesignView.CustomControls.StrategyOperateEventArgs e = new DesignView.CustomControls.StrategyOperateEventArgs(strStrategyGUID, strStrategyVer, StrategyStudio.Common.StrategyOperateEnum.Stop, startType);
                        DesignView.CustomControls.NavigationControl.OnRunStrategy(e);
                        #endregion
                        break;
                    case "open":
                        #region 客户端模式采集DTSSMHandle

                        // open needs the main handle; without it nothing is registered or started.
                        if (string.IsNullOrEmpty(strDTSMainHandle)) return;

                        XmlNode xn1 = doc.SelectSingleNode("DTSMessageData/ClientMode");
                        string clientMode = xn1 == null ? String.Empty : xn1.InnerText;

                        // The process handle is mapped to the company code in both dictionaries,
                        // but only the first add is only done when the key is absent, so repeated
                        // open messages keep the first company code.
                        lock (GlobalVariables.DTSProcessHandle)
                        {
                            if (!GlobalVariables.DTSProcessHandle.ContainsKey(dtsHandle))
                            {
                                GlobalVariables.DTSProcessHandle.Add(dtsHandle, strCompanyCode);
                            }
                        }

                        if (!GlobalVariables.DTSProcessHandleList.ContainsKey(dtsHandle))
                        {
                            GlobalVariables.DTSProcessHandleList.Add(dtsHandle, strCompanyCode);
                        }

                        if (strCompanyCode != null && strDTSUserID != null)
                        {
                            // The pending-execution key is "companyCode_userID", e.g. "C01_u7";
                            // the same removal runs for login_faild and controlbarclose so a
                            // finished attempt no longer counts as in progress.
                            lock (executtingCompanyCodeDic)
                            {
                                if (executtingCompanyCodeDic.ContainsKey(strCompanyCode + "_" + strDTSUserID))
                                {
                                    executtingCompanyCodeDic.Remove(strCompanyCode + "_" + strDTSUserID);
                                }
                            }
                        }
                        #endregion

                        // The SM form handle must also parse as a 32-bit decimal; an empty value
                        // throws here after the process handle has already been recorded.
                        IntPtr velritorHandle = new IntPtr(Convert.ToInt32(strSMFormHandle));

                        dsh = CommonFunction.GetDTSStrategyHandle(guidHandle);
                        log.Info("Open消息:" + dsh.ToString());
                        // A second open for the same GUID and form is ignored, so Start is raised
                        // only once per window.
                        if (!dsh.IsNull)
                        {
                            return;
                        }

                        #region 添加环境管理对象
                        // Builds the record later found by close, login_faild and login_success
                        // through the same guidHandle key; StartType stays at its default unless
                        // the message supplied one.
                        dsh = new DTSStrategyHandle();
                        dsh.ClientModel = clientMode;
                        dsh.CompanyCode = strCompanyCode;
                        dsh.GuidHandle = guidHandle;
                        dsh.StrategyGuid = strStrategyGUID;
                        dsh.SMHandle = velritorHandle;
                        dsh.StrategyVersion = strStrategyVer;
                        if (!String.IsNullOrEmpty(strStartType))
                        {
                            dsh.StartType = startType;
                        }
                        lock (GlobalVariables.SMHandleList)
                        {
                            GlobalVariables.SMHandleList.Add(dsh);
                        }

                        // Raises Start with the extra true argument, which the close path's Stop
                        // call does not pass.
                        DesignView.CustomControls.StrategyOperateEventArgs e1 = new DesignView.CustomControls.StrategyOperateEventArgs(strStrategyGUID, strStrategyVer, StrategyStudio.Common.StrategyOperateEnum.Start, startType, true);
                        DesignView.CustomControls.NavigationControl.OnRunStrategy(e1);
                        log.Info("Started VELRITOR :" + dsh.ToString());
                        #endregion
                        break;
                    case "login_faild":
                        #region 订阅失败
                        if (strCompanyCode != null && strDTSUserID != null)
                        {
                            lock (executtingCompanyCodeDic)
                            {
                                if (executtingCompanyCodeDic.ContainsKey(strCompanyCode + "_" + strDTSUserID))
                                {
                                    executtingCompanyCodeDic.Remove(strCompanyCode + "_" + strDTSUserID);
                                }
                            }
                        }
                        // login_faild expects a second comma-separated field; without one the
                        // index throws, so the environment, the handle and the message box steps
                        // are all skipped.
                        string dtsSystemID = strEvent.Split(',')[1];
                        DesignView.CustomControls.TestEnvironment.LogEnvironment.Remove(dtsSystemID);
                        dsh = CommonFunction.GetDTSStrategyHandle(guidHandle);
                        log.Info("login_faild消息:" + dsh.ToString());
                        if (!dsh.IsNull)
                        {
                            GlobalVariables.SMHandleList.Remove(dsh);
                        }
                        // The user sees this box only after the pending key, environment entry and
                        // handle record have been cleared.
                        MessageBox.Show("很抱歉您的认证未通过，没有权限打开环境，若有问题，请联系券商管理员！", "DTS登录失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        #endregion
                        break;
                    case "login_success":
                        #region 认证成功  初始化整个环境的策略
                        // login_success registers the environment under its system ID only if
                        // absent, so a repeated success keeps the first EnvironmentSite.
                        lock (GlobalVariables.LogEnvironment)
                        {
                            if (!GlobalVariables.LogEnvironment.ContainsKey(envInfo.DTSSystemID))
                            {
                                GlobalVariables.LogEnvironment.Add(envInfo.DTSSystemID, EnvironmentSite.FromDTSEnvrionmentInfo(envInfo));
                            }
                        }

                        // The web view opens only for environments already listed in
                        // TestEnvironment.LogEnvironment, which LoginVELRITOR fills before
                        // starting the process.
                        if (DesignView.CustomControls.TestEnvironment.LogEnvironment.ContainsKey(envInfo.DTSSystemID))
                        {
                            DesignView.CustomControls.TestEnvironment.OpenWebDTSEnvrionment(envInfo.DTSSystemID);
                        }

                        lock (GlobalVariables.DTSProcessHandle)
                        {
                            if (!GlobalVariables.DTSProcessHandle.ContainsKey(dtsHandle))
                            {
                                GlobalVariables.DTSProcessHandle.Add(dtsHandle, strCompanyCode);
                            }
                        }

                        if (!GlobalVariables.DTSProcessHandleList.ContainsKey(dtsHandle))
                        {
                            GlobalVariables.DTSProcessHandleList.Add(dtsHandle, strCompanyCode);
                        }
                        // The per-window record from open is removed once login succeeds.
                        dsh = CommonFunction.GetDTSStrategyHandle(guidHandle);
                        log.Info("login_success消息:" + dsh.ToString());
                        if (!dsh.IsNull)
                        {
                            lock (GlobalVariables.SMHandleList)
                            {
                                GlobalVariables.SMHandleList.Remove(dsh);
                            }
                        }

                        UserType userTypeInfo = UserType.None;
                        XmlNode xnUserType = doc.SelectSingleNode("DTSMessageData/UserType");
                        string strUserType = xnUserType == null ? String.Empty : xnUserType.InnerText.Trim();
                        if (!string.IsNullOrEmpty(strUserType))
                        {
                            try
                            {
                                // An unknown user type is only logged; userTypeInfo stays None and
                                // the success event is still raised.
                                userTypeInfo = (UserType)System.Enum.Parse(typeof(UserType), strUserType, true);
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex);
                            }
                        }
                        GlobalEventManager.OnVELRITORLoginSuccess(new VELRITORLoginEventArgs(strCompanyCode, userTypeInfo));
                        #endregion
                        break;
                    case "logonenvironment":
                        log.Info("收到strategystudio转发的投顾服登录信息。");
                        // Requests are refused unless the current login type is DZH; the balloon
                        // shows for five seconds.
                        if (GlobalVariables.LogInType != LogType.DZH)
                        {
                            this.ShowBalloonTip(5000, "提示", "免认证登录不支持投顾服务功能。\n如需投顾服务业务,请退出投研平台后从大智慧进行登录。");
                            log.Info("免认证登录不支持投顾服务功能。\n如需投顾服务业务,请退出投研平台后从大智慧进行登录。");
                            break;
                        }

                        #region 支持个人版账号进行投顾服服务登录
                        XmlNode xnODS = doc.SelectSingleNode("DTSMessageData/DZHUserID");
                        var dzhuserID = xnODS == null ? String.Empty : xnODS.InnerText.Trim();
                        // The requested DZHUserID must be non-empty and equal to the signed-in
                        // one.
                        if (String.IsNullOrEmpty(dzhuserID) || dzhuserID != LogInfo.DZHUserID)
                        {
                            log.Info("要进行投顾服务登录的大智慧账号为空或者和当前登录的大智慧账号不一致。");
                            break;
                        }
                        #endregion

                        #region 如果此环境未登录，那么打开此环境
                        XmlNode xnDTSSystemInfo = doc.SelectSingleNode("DTSMessageData/DTSSystem");
                        string strDTSSystem = xnDTSSystemInfo == null ? String.Empty : xnDTSSystemInfo.InnerText.Trim();
                        XmlNode xnDTSMainHandle = doc.SelectSingleNode("DTSMessageData/DTSHandle");
                        string strDTSHandle = xnDTSMainHandle == null ? String.Empty : xnDTSMainHandle.InnerText.Trim();
                        DTSEnvironmentInfo dtsEnvInfo = EnvironmentManager.GetEnvironmentInfomation(strDTSSystem);
                        // Stops when the system ID is unknown or its environment does not require
                        // a login.
                        if (dtsEnvInfo.IsNull || dtsEnvInfo.IsNeedLogin == false)
                        {
                            log.InfoFormat(String.Format("未能找到投顾服务要登录的环境，环境ID{0}，或者该环境不需要登录。", strDTSSystem));
                            break;
                        }
                        else
                        {
                            log.InfoFormat(String.Format("投顾服务要登录的环境:ID{0},Name{1},webservices URL{2}。", strDTSSystem, dtsEnvInfo.DTSHostName, dtsEnvInfo.WebServicesURL));
                        }
                        //检测此环境是否打开
                        if (!GlobalVariables.LogEnvironment.ContainsKey(strDTSSystem))
                        {
                            // Registration, opening and the event happen only the first time; an
                            // environment already in LogEnvironment skips straight to the handle
                            // step.
                            GlobalVariables.LogEnvironment.Add(strDTSSystem, EnvironmentSite.FromDTSEnvrionmentInfo(dtsEnvInfo));
                            DesignView.CustomControls.TestEnvironment.OpenWebDTSEnvrionment(strDTSSystem);
                            //必须，弹出L2C Web后，开始发送Event
                            GlobalEventManager.OnVELRITORLoginSuccess(new VELRITORLoginEventArgs(dtsEnvInfo.CompanyCode, UserType.DZH));
                        }
                        #endregion

                        // Only with a DTSHandle field is the GetInvestor message sent; the handle
                        // must parse as a 32-bit decimal.
                        if (String.IsNullOrEmpty(strDTSHandle)) break;
                        IntPtr ipDTSHandle = new IntPtr(Convert.ToInt32(strDTSHandle));
                        CommonFunction.SendMessageToVELRITOR(ipDTSHandle, DTSSMDWData.GetInvestor);
                        break;
                    case "userkickout":
                        #region 登录环境的通知
                        // userkickout: returns for an unknown environment; otherwise raises
                        // log-off, closes that environment's web tabs and forgets it in
                        // LogEnvironment, in that order.
                        if (envInfo.IsNull) return;
                        GlobalEventManager.OnVELRITORLogOff(new EnvironmentEventArgs(envInfo.DTSSystemID));
                        CloseEnvironmentWebTabs(envInfo.DTSSystemID);
                        lock (GlobalVariables.LogEnvironment)
                        {
                            if (GlobalVariables.LogEnvironment.ContainsKey(envInfo.DTSSystemID))
                            {
                                GlobalVariables.LogEnvironment.Remove(envInfo.DTSSystemID);
                            }
                        }
                        #endregion
                        break;
                    case "controlbarclose":
                        #region 清除掉记录的字典
                        // controlbarclose: the handle entry is removed and the SM server
                        // disconnected only when a main handle was sent; DTSProcessHandleList is
                        // left unchanged here.
                        if (!string.IsNullOrEmpty(strDTSMainHandle))
                        {
                            if (GlobalVariables.DTSProcessHandle.ContainsKey(dtsHandle))
                            {
                                lock (GlobalVariables.DTSProcessHandle)
                                {
                                    GlobalVariables.DTSProcessHandle.Remove(dtsHandle);
                                }
                            }

                            StudioIPCExecutor.GetInstance().DisconnectSMServer(envInfo);
                            log.Info("controlbarclose消息:" + dtsHandle.ToString());
                        }


                        if (strCompanyCode != null && strDTSUserID != null)
                        {
                            lock (executtingCompanyCodeDic)
                            {
                                if (executtingCompanyCodeDic.ContainsKey(strCompanyCode + "_" + strDTSUserID))
                                {
                                    executtingCompanyCodeDic.Remove(strCompanyCode + "_" + strDTSUserID);
                                }
                            }
                        }

                        #endregion

                        // VELRITORClosed is raised only for environments that need a login.
                        if (!envInfo.IsNeedLogin) break;

                        GlobalEventManager.OnVELRITORClosed(new VELRITOREventArgs(strCompanyCode));
                        break;
                    case "upgradesuccess":
                        // upgradesuccess: each web tab of this environment has its page script
                        // called first and is then reloaded.
                        if (String.IsNullOrEmpty(envInfo.DTSSystemID)) return;
                        foreach (TabPage tp in tabControl.TabPages)
                        {
                            if (tp.Control != null && tp.Control is WebShownControl)
                            {
                                WebShownControl wsc = tp.Control as WebShownControl;
                                if (wsc.DTSSystemID == envInfo.DTSSystemID)
                                {
                                    wsc.InvokeScript("RefreshAfterUpgradeStrategyL2C");
                                    wsc.RefreshURL();
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 保存布局信息处理的函数
        /// </summary>
        /// <param name="parameters"></param>
        private void ProcessSetLayoutMessage(string parameters)
        {
            // parameters must be XML whose root is Layout; a Form element named StrategyStudio
            // holding this form's X, Y, W and H is appended to it.
            XmlDocument layOutData = new XmlDocument();

            #region 保存布局信息
            using (var sr = new StringReader(parameters))
            {
                layOutData.Load(sr);
            }

            XmlNode xnLayOut = layOutData.SelectSingleNode("Layout");

            XmlElement xeLayOut = layOutData.CreateElement("Form");
            xeLayOut.SetAttribute("name", "StrategyStudio");

            xnLayOut.AppendChild(xeLayOut);

            XmlElement x = layOutData.CreateElement("X");
            x.InnerText = Location.X.ToString();
            XmlElement y = layOutData.CreateElement("Y");
            y.InnerText = Location.Y.ToString();

            XmlNode w = layOutData.CreateElement("W");
            w.InnerText = Width.ToString();
            XmlNode h = layOutData.CreateElement("H");
            h.InnerText = Height.ToString();

            xeLayOut.AppendChild(x);
            xeLayOut.AppendChild(y);
            xeLayOut.AppendChild(w);
            xeLayOut.AppendChild(h);

            #endregion

            // Layout must carry a companyCode attribute; this lookup sits outside the try, so its
            // exceptions reach the caller.
            string strCompanyCode = xnLayOut.Attributes["companyCode"].Value;

            // With no company code the layout goes to a local file under the startup path,
            // replacing any previous one.
            if (String.IsNullOrEmpty(strCompanyCode))
            {
                string strSavePath = Application.StartupPath + Strings.DTSLayOutConfig;

                if (File.Exists(strSavePath))
                {
                    File.Delete(strSavePath);
                }
                layOutData.Save(strSavePath);

                return;
            }

            try
            {


                foreach (DTSEnvironmentInfo env in EnvironmentManager.EnvironmentList)
                {
                    if (strCompanyCode == env.CompanyCode)
                    {
                        string webServicesURL = env.WebServicesURL;
                        string ipPort = env.DTSHostIPPort;
                        string[] arrIpPort = ipPort.Split(':');
                        string userID = env.DTSUserID;

                        string platform = strCompanyCode + "_" + arrIpPort[0] + "_" + arrIpPort[1] + "_" + arrIpPort[2];
                        
                        WebServices.Instance[webServicesURL].SaveFormLayout(platform, userID, layOutData.OuterXml.ToString());

                        break;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("向服务器提交DTSSM程序位置错误,具体信息如下：" + e.Message);
            }
        }

        #endregion

        #region DTSSM通知策略改变的相关函数
        /// <summary>
        /// obj must be a string dictionary with DtssystemID, DtsuserID and VMStrategyList keys;
        /// anything else throws and is logged by the catch.
        /// </summary>
        private void GetVMStrategyList(object obj)
        {
            log.Error("开始写取VMStrategyList。");
            try
            {
                Dictionary<string, string> dic = obj as Dictionary<string, string>;
                string DTSSystemID = dic["DtssystemID"];
                string DTSUserID = dic["DtsuserID"];
                string VMStrategyList = dic["VMStrategyList"];
                string VMStrategyListXmlPath = Application.StartupPath + Strings.TempFilePath;
                if (!Directory.Exists(VMStrategyListXmlPath))
                {
                    Directory.CreateDirectory(VMStrategyListXmlPath);
                }
                string tempFolder = VMStrategyListXmlPath;
                // The list name becomes a file name in the temp folder; a name that resolves
                // outside it, e.g. containing "..\", is rejected before anything is deleted or
                // written.
                VMStrategyListXmlPath += VMStrategyList + ".xml";
                if (!IsPathInsideFolder(tempFolder, VMStrategyListXmlPath))
                {
                    log.Error("VMStrategyList文件路径不在临时目录中：" + VMStrategyListXmlPath);
                    return;
                }

                if (File.Exists(VMStrategyListXmlPath))
                {
                    File.Delete(VMStrategyListXmlPath);
                }
                // The DtssystemID value is passed to the lookup by company code.
                DTSEnvironmentInfo dtsEnvInfo = EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(DTSSystemID);
                DataSet dsStrategyList = WebServices.Instance[dtsEnvInfo.WebServicesURL].GDTSUPGetAllStrategy(DTSUserID, 0, 10000, 1, "DTSUserID", "asc");
                // Any earlier file was deleted first, so the XML written here holds only this
                // fetch.
                dsStrategyList.WriteXml(VMStrategyListXmlPath);
                dsStrategyList.Dispose();
            }
            catch (System.Exception e)
            {
                log.Error("取VMStrategyList失败，具体信息如下：" + e.Message);
            }
        }
        /// <summary>
        /// Produces temp\GUID_Version.lua for a strategy. A local strategy is copied directly;
        /// otherwise the server's zip is downloaded and unpacked, and its single .gds file names
        /// the Lua file to copy. BlackBox strategies are then decrypted in place.
        /// </summary>
        private void GetStrategyContent(string DtssystemID, string StrategyGUID, string StrategyVersion, string DZHUseID, string DTSUseID)
        {
            string XmlPath = Application.StartupPath + Strings.TempFilePath;
            string sourceFile = string.Empty;
            string directoryName = string.Empty;
            if (!Directory.Exists(XmlPath))
            {
                Directory.CreateDirectory(XmlPath);
            }

            string tempFolder = XmlPath;
            XmlPath += StrategyGUID + "_" + StrategyVersion + ".lua";
            // The GUID and version come from the caller; a target outside the temp folder is
            // refused before any copy.
            if (!IsPathInsideFolder(tempFolder, XmlPath))
            {
                log.Error("策略Lua文件路径不在临时目录中：" + XmlPath);
                return;
            }

            StrategyManager studioSM = new StrategyManager();
            StrategyNode sn = studioSM.GetStrategyInfoByStrategyGuid(StrategyGUID, true);
            try
            {

                if (!sn.IsNUll)
                {
                    // The local copy is taken without comparing versions, so any local strategy
                    // with this GUID wins over the server.
                    File.Copy(sn.LuaFileName, XmlPath, true);
                }
                else
                {
                    DTSEnvironmentInfo dtsEnvInfo = EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(DtssystemID);
                    DataTable dt = WebServices.Instance[dtsEnvInfo.WebServicesURL].VersionHistoryGetByStrategyGUID(StrategyGUID, StrategyVersion);
                    if (dt.Rows.Count < 1)
                    {
                        dt.Dispose();
                        log.Info("服务器上不存在策略,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                        return;
                    }
                    // Only the first history row is used for the zip name.
                    string sourceZipName = dt.Rows[0]["StrategyZIPFileName"].ToString();
                    dt.Dispose();
                    string sourceDir = Path.GetFileNameWithoutExtension(sourceZipName);

                    byte[] returnFile = WebServices.Instance[dtsEnvInfo.WebServicesURL].GetDTSStrategyZipFileBySV(sourceZipName, DZHUseID + ";" + DTSUseID, StrategyGUID, StrategyVersion);

                    if (returnFile == null || returnFile.Length == 0)
                    {
                        log.Info("服务器上不存在策略,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                        return;
                    }
                    
                    string zipFile = Application.StartupPath + Strings.TempFilePath + sourceZipName;
                    string targetFile = Application.StartupPath + Strings.TempFilePath;
                    // The server-supplied zip name decides both the zip path and the extraction
                    // folder, so both must resolve inside the temp folder.
                    if (!IsPathInsideFolder(targetFile, zipFile) || !IsPathInsideFolder(targetFile, targetFile + sourceDir))
                    {
                        log.Error("策略压缩文件路径不在临时目录中：" + sourceZipName);
                        return;
                    }
                    // Setting sourceFile and directoryName marks what the finally block will
                    // remove; the local-copy branch leaves both empty, so cleanup deletes nothing
                    // there.
                    sourceFile = zipFile;
                    if (File.Exists(sourceFile))
                    {
                        File.Delete(sourceFile);
                    }
                    File.WriteAllBytes(sourceFile, returnFile);
                    ZipHelper zp = new ZipHelper();
                    zp.UnZip(sourceFile, targetFile, sourceDir);

                    directoryName = targetFile + sourceDir;

                    List<FileInfo> gdsFiles = CommonFunction.GetDirectoryExtensionFiles(directoryName, ".gds");
                    // Exactly one .gds file must be found in the extracted folder; none or several
                    // both stop without writing the Lua file.
                    if (gdsFiles.Count == 0)
                    {
                        log.Info("没有找到策略的gds文件，无法获取策略Lua文件内容,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                        return;
                    }
                    else if (gdsFiles.Count > 1)
                    {
                        log.Info("找到多个策略的gds文件，无法获取策略Lua文件内容,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                        return;
                    }
                    GDSFile gfile = new GDSFile(gdsFiles[0].FullName);
                    sn = gfile.GetStrategyInfoByGDSFile();
                    if ((sn.IsNUll) || string.IsNullOrEmpty(sn.LuaFileName) || !File.Exists(sn.LuaFileName))
                    {
                        log.Info("没有找到策略的Lua文件，无法获取策略Lua文件内容,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                        return;
                    }
                    File.Copy(sn.LuaFileName, XmlPath, true);
                }

                if (sn.PlatformInfo.platformType == PlatformType.BlackBox)
                {
                    // Decryption uses the strategy's own GUID and overwrites the copied file,
                    // never the source.
                    CommonFunction.AESBase64DecryptFile(XmlPath, sn.StrategyGuid);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                // Runs on every exit from the try, including the early returns, so downloaded zips
                // and extracted folders are not left in temp.
                if (!string.IsNullOrEmpty(sourceFile) && File.Exists(sourceFile))
                {
                    File.Delete(sourceFile);
                }
                if (!string.IsNullOrEmpty(directoryName) && Directory.Exists(directoryName))
                {
                    CommonFunction.DeleteDirectoryWithReadOnlyFile(directoryName);
                }
            }
        }

        /// <summary>
        /// Both paths are made absolute first, so "C:\app\Temp\..\a.lua" against folder
        /// "C:\app\Temp" becomes "C:\app\a.lua" and fails.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            string folderFull = Path.GetFullPath(folder);
            if (!folderFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // The trailing separator stops a sibling such as "C:\app\Temp2\x" from passing as
                // inside "C:\app\Temp".
                folderFull += Path.DirectorySeparatorChar;
            }
            string pathFull = Path.GetFullPath(path);
            // The length test makes the folder itself return false; the prefix comparison ignores
            // case.
            return pathFull.Length > folderFull.Length && pathFull.StartsWith(folderFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Asks each L2C web tab of the company's environment to reload its parameters through the
        /// page's LoadParam script; unknown or empty company codes do nothing.
        /// </summary>
        private void RefreshWebStrategys(string companyCode)
        {
            if (String.IsNullOrEmpty(companyCode)) return;
            DTSEnvironmentInfo dtsEnvInfo = EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(companyCode);
            if (dtsEnvInfo.IsNull) return;

            foreach (TabPage tp in tabControl.TabPages)
            {
                if (tp.Control != null && tp.Control is WebShownControl)
                {
                    WebShownControl wsc = tp.Control as WebShownControl;
                    if (wsc.IsL2C && wsc.DTSSystemID == dtsEnvInfo.DTSSystemID)
                    {
                        wsc.InvokeScript("LoadParam");
                    }
                }
            }
        }

        private void CloseEnvironmentWebTabs(string dtsSytemID)
        {
            // Matching tabs are collected first and closed afterwards, because closing inside the
            // first loop would change TabPages while it is being enumerated.
            List<TabPage> lstTabPages = new List<TabPage>();
            foreach (TabPage tp in tabControl.TabPages)
            {
                if (tp.Control != null && tp.Control is WebShownControl)
                {
                    WebShownControl wsc = tp.Control as WebShownControl;
                    if (wsc.DTSSystemID == dtsSytemID)
                    {
                        lstTabPages.Add(tp);
                    }
                }
            }

            foreach (TabPage tp in lstTabPages)
            {
                closeTab(tp);
            }
        }
        #endregion

 
        #region 把策略的路径向DTSSM传递

        /// <summary>
        /// Copies the strategy's .gds file to temp\GUID.gds and points its luafile and xmlfile
        /// entries at the strategy's current file paths. It returns silently when the strategy or
        /// its .gds file cannot be found.
        /// </summary>
        private void CopyGdsFileToVELRITOR(string strategyGuid)
        {
            StrategyManager studioSM = new StrategyManager();
            StrategyNode sn = studioSM.GetStrategyInfoByStrategyGuid(strategyGuid, true);
            if (sn.IsNUll || string.IsNullOrEmpty(sn.FullPath) || !File.Exists(sn.FullPath))
            {
                return;
            }

            string XmlPath = Application.StartupPath + Strings.TempFilePath;
            if (!Directory.Exists(XmlPath))
            {
                Directory.CreateDirectory(XmlPath);
            }
            XmlPath += strategyGuid + ".gds";

            File.Copy(sn.FullPath, XmlPath, true);

            GDSFile gdsFile = new GDSFile(XmlPath);
            gdsFile.UpdateGdsFile(Path.GetFileName(sn.LuaFileName), sn.LuaFileName, "luafile");
            gdsFile.UpdateGdsFile(Path.GetFileName(sn.XmlFileName), sn.XmlFileName, "xmlfile");

        }
        #endregion

        #region DTSSM调用StrategyStudio特殊接口函数
        public void DtsMessageInEvent(string eventid, string inInEventData, string eventDataType)
        {
            // Events are handled only once IsInit is "1"; earlier ones are dropped without
            // logging.
            if (MainForm.Instance.IsInit == "1")
            {
                // eventDataType must be non-null. For "luatable" the data is run as a Lua chunk
                // and its first return value becomes the handler argument, or null when the chunk
                // returns nothing.
                if (eventDataType.ToLower() == "luatable")
                {
                    object[] results = null;
                    // The lock covers both running the chunk and the handler, so Lua work from
                    // concurrent callers is serialized.
                    lock (m_obj4LuaLock)
                    {
                        results = MainForm.Instance.App.LuaVM.DoString(inInEventData);
                        if (results == null)
                        {
                            log.ErrorFormat("无法反序列化LuaTable,{0}", inInEventData);
                            return;
                        }
                        if (results.Length > 0)
                        {
                            MainForm.Instance.App.ExecuteFunction(eventid, results[0]);
                        }
                        else
                        {
                            MainForm.Instance.App.ExecuteFunction(eventid, null);
                        }
                    }
                }
                else
                {
                    // Any other data type reaches the handler as the raw string.
                    MainForm.Instance.App.ExecuteFunction(eventid,  inInEventData );
                }
            }
        }

        /// <summary>
        /// Starts the SM process to log in to one environment after checking, in order, that a DZH
        /// user is signed in, the environment is known and it has not expired; each failure shows
        /// its own message and stops.
        /// </summary>
        public void LoginVELRITOR(string dtsSystemID)
        {
            if (String.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                MessageBox.Show("您还没登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DTSEnvironmentInfo dtsEnvInfo = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (dtsEnvInfo.IsNull)
            {
                MessageBox.Show("您没有权限登录此DTS环境。", "无权登录", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!dtsEnvInfo.IsAvailable)
            {
                log.Info("环境" + dtsEnvInfo.DTSHostName + ":" + dtsEnvInfo.WebServicesURL + "已经过期!");
                MessageBox.Show("环境" + dtsEnvInfo.DTSHostName + "已经过期!", "环境过期", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Registering here lets the later login_success message open this environment's web
            // view.
            if (!DesignView.CustomControls.TestEnvironment.LogEnvironment.ContainsKey(dtsSystemID))
            {
                DesignView.CustomControls.TestEnvironment.LogEnvironment.Add(dtsSystemID, EnvironmentSite.FromDTSEnvrionmentInfo(dtsEnvInfo));
            }

            StringBuilder sbParams = new StringBuilder();
            sbParams.Append(String.Format("-h {0} -ClientMode {1} -DTSSystemID {2} -dzhh {3} ", GlobalVariables.MainFormHandle, "7", dtsSystemID, LogInfo.DZHHandle));
            // The same freshly generated GUID fills both -StrategyGUID and -StrategyVersion,
            // because the format uses {0} twice.
            sbParams.Append(String.Format("-StrategyGUID {0} -StrategyVersion {0} ", System.Guid.NewGuid().ToString("N")));
            sbParams.Append(String.Format("-LoginType {0} -dzhu {1} ", dtsEnvInfo.LoginType, LogInfo.DZHUserID));
            sbParams.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(dtsEnvInfo, StartType.Client));

            string strCommonConfigPath = Application.StartupPath + Strings.CommonConfigPath;
            // The executable path comes from the VELRITORExeFilePath node of the common config,
            // relative to the startup path.
            string smPath = Application.StartupPath + GlobalVariables.Instance.GetXmlNodeValue(strCommonConfigPath, "CommonConfig/VELRITORExeFilePath");

            StartOrUpdateVELRITOR(dtsEnvInfo.CompanyCode, smPath, sbParams.ToString(), "启动SM进行登录，启动参数如下：" + sbParams.ToString());

            log.Info("启动SM进行登录，启动参数如下：" + sbParams.ToString());
        }

        #endregion
    }
}
