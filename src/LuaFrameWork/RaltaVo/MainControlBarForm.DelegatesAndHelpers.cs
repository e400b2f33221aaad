/*
 * These members of the main control bar form handle local layout files, web-service file checks,
 * messages to strategies and login housekeeping. Layout XML goes to a file under Data\CommonConfig
 * named by the upper-cased user ID: the file is created with a Layout root if missing, or the
 * fragment is appended to it. Three web-service getters share the lazily created m_WebService
 * client and fall back to an empty result when m_WebServiceURL is empty or the call throws.
 * Strategy messages go either to each registered KV listener or to each live LuaTools instance.
 * Investor checks, unlock replies and stale-investor cleanup report through m_DTSSysKVMsgHandler
 * or shared CallBackClass state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Text;
using System.Diagnostics;
using LuaFrameWork.WebServicesInterface4SM;
using System.Xml;
using System.IO;
using VELRITOR.Common;
using VELRITOR;
using DataAccess.Data;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using SMLibrary;
using log4net;
using StrategyMonitor.SMGui.Utils;
using SMLibrary.SMGui.Utils;
using StrategyMonitor.Server;
using LuaInterface;
using System.ComponentModel.Design;
using StrategyStudio.Dialogs;
using LuaFrameWork;
using LocalLuaVM = LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SystemFile;

namespace RaltaVo
{
	public partial class MainControlBarForm : System.Windows.Forms.Form,IEventListener
	{
        private static ILog m_log = null;
        private static Queue smQueue = new Queue();
        private static volatile bool isLoadEventTypeCussess = false;

        #region BringFormToTopDelegate
        private delegate void BringFormTopHandle(IntPtr hWnd);
        #endregion

        #region PassLockScreenSMLayout
        /// <summary>
        /// If the per-user layout file does not exist, it is created with an XML declaration and a
        /// Layout root wrapped around the fragment. Otherwise the fragment is parsed and appended
        /// under the existing root. Any exception, such as a malformed fragment or a locked file,
        /// is logged and swallowed, so callers cannot tell whether the save worked.
        /// </summary>
        private void SaveLocalLayout(string xmlPart)
        {
            try
            {
                // The name joins the upper-cased DZHUserID with a fixed suffix, so the same ID in
                // any letter case maps to one file. A null DZHUserID throws here and is caught
                // below.
                string _filePath = Application.StartupPath + "\\Data\\CommonConfig\\" + CallBackClass.DZHUserID.ToUpper() +
                               "_DTSLayOutConfig.xml";
                //如果本地没有布局文件则创建
                if (!File.Exists(_filePath))
                {
                    StringBuilder xmlContent = new StringBuilder();
                    xmlContent.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                    xmlContent.AppendLine("<Layout>");
                    xmlContent.Append(xmlPart);
                    xmlContent.AppendLine("</Layout>");

                    // UTF8 encoding matches the declaration written above.
                    using (StreamWriter w = new StreamWriter(_filePath, false, Encoding.UTF8))
                    {
                        w.Write(xmlContent.ToString());
                    }
                    log.InfoFormat("write local sm layoutinfo success !");
                }
                else
                {
                    XmlDocument doc = new XmlDocument();
                    //装载xml文件
                    doc.Load(_filePath);

                    XmlDocumentFragment docFragment = doc.CreateDocumentFragment();
                    // Setting InnerXml lets xmlPart hold several sibling elements; each becomes a
                    // child of the root when appended.
                    docFragment.InnerXml = xmlPart;
                    doc.DocumentElement.AppendChild(docFragment);

                    doc.Save(_filePath);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Waits for a read-only layout file to become writable. It sleeps once for a second, then
        /// rechecks up to ten times, building a new FileInfo each time because a FileInfo caches
        /// its attributes. It returns as soon as the file is writable or after the tenth check,
        /// without saying which. A missing file returns at once.
        /// </summary>
        private void CheckLayoutFileIsReadOnly()
        {
            string path = Application.StartupPath + "\\Data\\CommonConfig\\" + CallBackClass.DZHUserID.ToUpper()+"_DTSLayOutConfig.xml";
            if (!File.Exists(path))
                return;            
            FileInfo info = new FileInfo(path);
            if (info.IsReadOnly)
            {
                Thread.Sleep(1000);
                for (int i = 0; i < 10;i++)
                {
                    if (!CheckLayoutFile_sub(info))
                        return;
                    info = new FileInfo(path);
                }
            }
        }

        private bool CheckLayoutFile_sub(FileInfo info)
        {
            return info.IsReadOnly;
        }

        #region ExitSM

        private delegate void ExitProgramDelegate(bool keepLayout,bool stopSm);

        #endregion

        #region SendMessageToStrategy

        /// <summary>
        /// Rebuilds the owner's strategy list, then sends one comma-joined line per
        /// StrategyNamePSVMapping entry to every Lua tool, calling the function named by
        /// callBackMethod. Fields run portfolio ID, portfolio code, strategy ID, strategy name,
        /// version ID, strategy GUID, strategy version. For example, portfolio 7 with code P7 and
        /// strategy 12 named Alpha starts "7,P7,12,Alpha,".
        /// </summary>
        private void GetSendOrderStrategyList(object callBackMethod)
        {
            // Created here on first use, since other methods in this form only call it after a
            // null check.
            if (m_DTSSysKVMsgHandler == null)
                m_DTSSysKVMsgHandler = new DTSSysKVMsgHandler(this);

            
            LocalLuaVM.LinkDTS2DZH.GetInstance().InitSendOrderStrategyAll(CallBackClass.OwnerID);


            List<string> kvMesageList = new List<string>();

            //正常情况下这个列表中的投资者与查出来的策略本应该一样.
            //只不过将资金账号发给策略而已.
            List<LocalLuaVM.KVDataInfo> kvInfoList=new List<LocalLuaVM.KVDataInfo>();

            // The values are copied under the dictionary's lock, so the string building and Lua
            // calls below run without holding it.
            lock (LocalLuaVM.LinkDTS2DZH.GetInstance().StrategyNamePSVMapping)
            {
                kvInfoList.AddRange(LocalLuaVM.LinkDTS2DZH.GetInstance().StrategyNamePSVMapping.Values);
            }

            foreach (LocalLuaVM.KVDataInfo Info in kvInfoList)
            {
                kvMesageList.Add(Info.portfolioID + "," + Info.portfolioCode+ "," + Info.strategyID + "," + Info.strategyName + "," + Info.versionID + "," + Info.strategyGUID+ "," + Info.strategyVersion);
            }

            // callBackMethod is typed object and converted with ToString, so a null argument
            // throws here.
            SendInfo2Strategy(callBackMethod.ToString(), kvMesageList.ToArray());
        }

        #endregion

        #region DownLoadFileFromWebService

        /// <summary>
        /// Returns true when there is no local copy in the company's _DownLoadData folder, or when
        /// the local MD5 differs from the web service's. It returns false when they match or when
        /// the service returns an empty hash, which covers a missing server file, an empty URL and
        /// a failed call. The folder is created on any call where it is missing.
        /// </summary>
        internal bool IsNeedDownLoadFile(string webServiceFilePath,string fileName)
        {
            string downFilePath =
                Application.StartupPath + "\\" + CallBackClass.CompalyCode + "_DownLoadData\\" + fileName;
            if (! Directory.Exists(Application.StartupPath + "\\" + CallBackClass.CompalyCode + "_DownLoadData\\"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\" + CallBackClass.CompalyCode + "_DownLoadData\\");
            }
            if (!File.Exists(downFilePath))
            {
                return true;
            }
            else
            {
                string localMD5 = "";
                string serverMD5 = "";
                localMD5 = CommonClass.GetFileMD5(downFilePath);
                // Only reached when a local copy exists, so a missing file costs no web-service
                // call.
                serverMD5 = GetFileMd5FromWebService(webServiceFilePath);

                if (string.IsNullOrEmpty(serverMD5))
                {
                    if (CallBackClass.IsNeedLogs)
                    {
                        log.InfoFormat("未能取得文件'{0}'在服务器上的MD5码,此文件在服务器上不存在,不需要更新文件", fileName);
                    }
                    return false;
                }
                // Compared as plain strings, so both hashes must use the same format and letter
                // case to count as equal.
                if (localMD5 != serverMD5)
                {
                    if (CallBackClass.IsNeedLogs)
                    {
                        log.InfoFormat("文件'{0}'在服务器上的MD5码是{1},本地文件的MD5码为:{2},需要更新!", fileName, serverMD5, localMD5);
                    }
                    return true;
                }
                else
                {
                    if (CallBackClass.IsNeedLogs)
                    {
                        log.InfoFormat("文件'{0}',不需要更新!", fileName, serverMD5, localMD5);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Fetches the form layout text for a content type and strategy name. The empty string on
        /// no URL or an exception means callers cannot tell "no layout" from failure.
        /// </summary>
        private string GetFileContentFromWebService(string contentType,string strategyName)
        {
            if (m_WebServiceURL != "")
            {
                try
                {
                    // The client is created once and shared by all three getters. Its Url is set
                    // only at creation, so a later change to m_WebServiceURL does not reach an
                    // existing client.
                    if (m_WebService == null)
                    {
                        m_WebService = WebServiceHelper.GetInstance();
                        m_WebService.Url = m_WebServiceURL;
                    }

                    string form = m_WebService.GetFormLayout(contentType, strategyName);
                    return form;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the server MD5 for filePath, or an empty string on no URL or failure, which
        /// IsNeedDownLoadFile reads as "do not download".
        /// </summary>
        private string GetFileMd5FromWebService(string filePath)
        {
            if (m_WebServiceURL != "")
            {
                try
                {
                    if (m_WebService == null)
                    {
                        m_WebService = WebServiceHelper.GetInstance();
                        m_WebService.Url = m_WebServiceURL;
                    }

                    string md5 = m_WebService.GetFormFileMD5(filePath);
                    return md5;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            return "";
        }

        /// <summary>
        /// Byte overload for image content; it returns null rather than an empty string when no URL
        /// is set or the call throws.
        /// </summary>
        internal byte[] GetFileContentFromWebService(string contentType)
        {
            if (m_WebServiceURL != "")
            {
                try
                {
                    if (m_WebService == null)
                    {
                        m_WebService = WebServiceHelper.GetInstance();
                        m_WebService.Url = m_WebServiceURL;
                    }

                    byte[] image = m_WebService.GetFormImage(contentType);
                    return image;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Checks that the owner has at least one row in the user table fetched through the SSL
        /// session. On a null or empty result it logs the three connection flags. If a handler
        /// exists, it also sends a login reply of "0" before returning false.
        /// </summary>
        private bool CheckUserIDIsExist()
        {
            UserTableAccess userTableAccess = new UserTableAccess();
            DataTable UserTable = userTableAccess.QueryTableSyncDBData(CallBackClass.SSLClientSession, CallBackClass.OwnerID);

            if (UserTable == null || UserTable.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count = 0 or null CPS:{0},SCS:{1},SSL:{2}",CallBackClass.IsConnectState,CallBackClass.IsConnectSCS,CallBackClass.IsConnectSSL);
                if (m_DTSSysKVMsgHandler != null)
                {
                    m_DTSSysKVMsgHandler.SendLoginReply("0");
                }
                return false;
            }
            return true;
        }

        #region CheckInvestorIDWith_DZH
        /// <summary>
        /// Packs the action name, this form, the web-service URL, the owner ID and type, and the
        /// investor's credentials into one object array in a fixed order. It returns the result of
        /// the check dialog for the DZH source.
        /// </summary>
        public bool CheckInvestorID(string investorId, string pwd, string investorType, string counterPartyCode)
        {
            string action = "CheckByDZH";
            object[] parame = new object[] { action ,this, m_WebServiceURL, CallBackClass.OwnerID, CallBackClass.OwnerType, investorId, pwd,investorType,counterPartyCode};
            return ShowCheckInvestorForm(ActionSource.DZH, parame);
        }

        /// <summary>
        /// Looks up investorId among the clients linked to the owner through accounts, BA mappings
        /// and user-BA mappings. If found, it compares passwords and sends a LoginReply with "1" or
        /// "0" plus a message.
        /// </summary>
        private void CheckInvestorIDFromDB(string investorId, string pwd)
        {
            ClientTableAccess ta = new ClientTableAccess();

            // Single quotes in the owner ID are doubled so the value stays inside its SQL literal,
            // and a null ID becomes empty. A DeleteFlag that is null, 0 or blank counts as not
            // deleted.
            string sql = string.Format(@"Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag from ClientTable c 
                inner join AccountTable a
                on c.ClientID = a.ClientID
                inner join BAMapTable b
                on a.AccountCode = b.KeyValue1
                inner join UserBAMapTable ub
                on  ub.BAMapID = b.BAMapID
                where ub.UserID = '{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')", (CallBackClass.OwnerID ?? "").Replace("'", "''"));

            DataTable InvestorTable = ta.CommonQueryTableSyncDBData(CallBackClass.ClientSession, sql, "_ClientTable");

            // DataTable.Select filters also take doubled single quotes, so an ID such as O'Neil is
            // matched as 'O''Neil'.
            DataRow[] dr = InvestorTable.Select(string.Format("InvestorID='{0}'", (investorId ?? "").Replace("'", "''")));
            Dictionary<string, string> kvSendMessage = new Dictionary<string,string>();
            kvSendMessage.Add("MessageType","LoginReply");
            kvSendMessage.Add("EnvironmentID", CallBackClass.SystemID);
            kvSendMessage.Add("InvestorID", investorId);

            if (dr.Length == 0)
            {
                kvSendMessage["MessageType"] = "AddInvestorID";
                kvSendMessage.Add("Pwd", pwd);
                return;
            }
            else
            {
                // The entered password is encrypted first, so it is compared with the stored
                // Password value in encrypted form, with surrounding spaces trimmed.
                pwd = CommonClass.EncryptPassward(pwd);
                if (dr[0]["Password"].ToString().Trim() != pwd)
                {
                    kvSendMessage.Add("LoginReply", "0");
                    kvSendMessage.Add("LoginMessage", "资金账号密码错误");
                    if (m_DTSSysKVMsgHandler != null)
                        m_DTSSysKVMsgHandler.SendInfo2DZH(kvSendMessage);                    
                    return;
                }
                kvSendMessage.Add("LoginReply", "1");
                kvSendMessage.Add("LoginMessage", "");
                if (m_DTSSysKVMsgHandler != null)
                    m_DTSSysKVMsgHandler.SendInfo2DZH(kvSendMessage);
                return;
            }
        }
        #endregion




        /// <summary>
        /// Passes the key-value message to each listener in DzhKvDataListernerList, in list order.
        /// </summary>
        private void SendInfo2Strategy(Dictionary<string, string> message)
        {
            foreach (IDzhKVDataListener listerner in CallBackClass.DzhKvDataListernerList)
            {
                listerner.OnSendDataToStrategy(message);
            }
        }

        /// <summary>
        /// For each LuaTools instance in turn, skipping null or disposed ones, it builds a Lua
        /// table from the parameters and calls callBackMethod. The lock on LuaToolsList is held
        /// across all calls, so a slow Lua function delays any other code waiting on that list.
        /// </summary>
        private void SendInfo2Strategy(string callBackMethod, string[] parameters)
        {
            LuaTable table;
            lock (CallBackClass.LuaToolsList)
            {
                foreach (LuaTools luatools in CallBackClass.LuaToolsList)
                {
                    if (luatools == null || luatools.IsDisposed)
                        continue;

                    // A fresh table is built per instance because a LuaTable belongs to the Lua
                    // state that created it.
                    table = luatools.GetLuaTableByStringArray(parameters);

                    luatools.ExecuteFunction(callBackMethod, false, table);
                }
            }
        }
        #region LockScrean
        /// <summary>
        /// Does anything only while the screen is locked. On OK it resets the hide timer to its
        /// maximum, clears the local lock flag and unlocks the screen. It then sends an UNLockReply
        /// with Status "1" if a handler exists. Setting ScreenIsUnLocked last makes later calls do
        /// nothing until the screen is locked again.
        /// </summary>
        internal void ShowUnLockDialog()
        {
            if (!LuaFrameWork.CallBackClass.ScreenIsUnLocked)
            {
                DialogResult dr = LuaFrameWork.CallBackClass.ShowUnlockForm();
                if (dr == DialogResult.OK)
                {
                    LuaFrameWork.CallBackClass.HideFormTime = LuaFrameWork.CallBackClass.HideFormMaxTime;
                    m_screanIsLocked = false;
                    UnLockScrean();
                    if (m_DTSSysKVMsgHandler != null)
                    {
                        Dictionary<string, string> message = new Dictionary<string, string>();
                        message["MessageType"] = "UNLockReply";
                        message["EnvironmentID"] = LuaFrameWork.CallBackClass.SystemID;
                        message["InvestorID"] = LuaFrameWork.CallBackClass.LoginInvestorID;
                        message["Status"] = "1";
                        m_DTSSysKVMsgHandler.SendInfo2DZH(message);
                    }
                    LuaFrameWork.CallBackClass.ScreenIsUnLocked = true;
                }
            }
        }
        #region LASTINPUTINFO
        /// <summary>
        /// Sequential layout matching the Win32 last-input structure, whose cbSize must hold the
        /// struct size before a native call reads it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dwTime;
        }

        #endregion
        #region DelegateLockScreanHander

        private delegate void LockScreanHander();
        #endregion
        #endregion

        #region SendLoginDialogState
        /// <summary>
        /// Tells the window in StrategyStudioMainFormHandle that the login dialog closed, sending
        /// the text as UTF-16 via WM_COPYDATA with dwData 1003. It logs and returns when the handle
        /// is zero.
        /// </summary>
        internal void SendLoginDialogIsClosed()
        {
            if (LuaFrameWork.CallBackClass.StrategyStudioMainFormHandle == IntPtr.Zero)
            {
                log.Debug("SendLoginDialogIsClosed CallBackClass.StrategyStudioMainFormHandle = 0");
                return;
            }
            string message = "SendLoginDialogIsClosed";
            IntPtr ptr = Marshal.StringToHGlobalUni(message);
            LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT cds = default(LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT);
            cds.dwData = (IntPtr)1003;
            // cbData counts bytes, two per UTF-16 character and no terminator: the 23-character
            // text gives 46.
            cds.cbData = message.Length * 2;
            cds.lpData = ptr;

            LuaFrameWork.SystemFile.MethodFormCppDll.SendMessage(LuaFrameWork.CallBackClass.StrategyStudioMainFormHandle, WM_COPYDATA, 0, ref cds);
            // SendMessage returns only after the receiver has handled the message, so the
            // unmanaged buffer can be freed right away.
            Marshal.FreeHGlobal(ptr);
            log.Info("SendLoginDialogIsClosed");
        }
        #endregion

        #region Strategy Study Internal Method
        #region SetServerTimeDelegage
        public delegate void SetServerTimeInvoke(DateTime str);	
        #endregion
        #region WithDelegate
        private delegate void ValidateUserHandler(SSMessageContainer ssMsgContainer);
        private delegate void ConnectDTSHandler(int configIndex, string userID);
        private delegate void SetNewTextBoxHandle(string message);
        private delegate void RefreshSMFormHandle(Form smForm);
        private delegate void RefershServerStateFormHandle(int openMonitorSessionCount);
        private delegate void OpenDTSClientFormHandle(int width, int height, int locationX, int locationY);
        private delegate void SetLastActiveSMFormHandle(XmlNodeList nodes);
        private delegate void CloseMeByStrategyStudio_Sub_Delegate(ActionSource closeActionSource);
        private delegate void CloseSMByStrategyStudioDel();
        private delegate IntPtr GetHandleDelegate();
        private delegate void OpenLocalSMHandler(LocalLuaVM.StrategyRunParam runParam);
        private delegate void OpenLuaEditorHandler(string parameter);
        private delegate void OpenMonitorDelegate();
        private delegate void StringParameterHander(string str);
        private delegate void StringParameterListHander(string[] strs);
        private delegate void VoidHander();
        private delegate void VoidHandler();
        private delegate void VoidHanlder();
        private delegate void void1ParamMethod(object msgObj);
        #endregion

        private delegate void InitialByGlobalVarDel();
        /// <summary>
        /// Queues InitialByGlobalVar onto the UI thread, creating the delegate once and reusing it.
        /// Nothing is queued before the window handle exists or after disposal.
        /// </summary>
        private void InitialByGlobalVarMethod()
        {
            if (m_initByGlobalVarDel == null)
            {
                m_initByGlobalVarDel = new InitialByGlobalVarDel(InitialByGlobalVar);
            }
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(m_initByGlobalVarDel);
            }
        }
        
        /// <summary>
        /// Runs its body once, guarded by isInitialByGlobalVar. CheckLoginSSState starts on a
        /// background thread only when EnableUserKick is "1" and IsuserLB is 1. A background thread
        /// does not keep the process alive at exit.
        /// </summary>
        private void InitialByGlobalVar()
        {
            if (!isInitialByGlobalVar)
            {
                //是否允许帐号踢出(1:允许踢出其它会话;0:不允许踢出)                
                if (CallBackClass.EnableUserKick == "1" && CallBackClass.IsuserLB == 1)
                {
                    log.Info("start checkLoginSSThread");
                    Thread th = new Thread(CheckLoginSSState);
                    th.IsBackground = true;
                    th.Start();
                }

                

                // The flag is set even when no thread was started, so settings changed afterwards
                // have no effect here.
                isInitialByGlobalVar = true;
            }
        }

        
        #region IsLastestCheck
        /// <summary>
        /// Sends the file version of the executable in the startup folder and the owner ID to the
        /// web service. An empty ReturnMessage means current. Otherwise the returned HTML is shown
        /// in an update dialog, and the service's Success flag decides the result. Any exception
        /// leaves the result false.
        /// </summary>
        public bool IsLastestCheck()
        {
            log.Info("Check StrategyStudio version");
            //当前版本
            string strategyStudioLocalPath = System.Windows.Forms.Application.StartupPath + @"\StrategyStudio.exe";
            FileVersionInfo myFileVersion = FileVersionInfo.GetVersionInfo(strategyStudioLocalPath);

            bool isLastest = false;
            try
            {
                log.InfoFormat("webServiceUrl:{0} StrategyStudio Version:{1}", CallBackClass.WebServiceURL, myFileVersion.FileVersion);
                Result rs = WebServiceHelper.GetInstance().CheckDTSClientVersion((myFileVersion.FileVersion), CallBackClass.OwnerID);
                if (!string.IsNullOrEmpty(rs.ReturnMessage))
                {
                    string formHTML = rs.ReturnMessage;
                    // Image src paths are pointed at the Images folder beside the login page. With
                    // a login URL ending in /site/Login.aspx, src="C:\tmp\a.png" becomes
                    // /site/Images/a.png.
                    int startIndex = m_loginURL.LastIndexOf('/');
                    string pathHTTP = m_loginURL.Substring(0, startIndex + 1) + "Images/";
                    MatchCollection ms = Regex.Matches(rs.ReturnMessage, @"(?<img>src\s*=\s*\"")", RegexOptions.IgnorePatternWhitespace);
                    foreach (Match m in ms)
                    {
                        int srcStartIndex = m.Groups["img"].Index + m.Groups["img"].Length;
                        // The match ends just after the opening quote, so the next double quote
                        // ends the path. Replace then changes every occurrence of that path in the
                        // HTML.
                        int srcLength = formHTML.Substring(srcStartIndex).IndexOf('"');
                        string srcString = formHTML.Substring(srcStartIndex, srcLength);
                        int pathIndex = srcString.LastIndexOfAny(new char[] { '/', '\\' });
                        string fileName = srcString.Substring(pathIndex + 1);
                        formHTML = formHTML.Replace(srcString, pathHTTP + fileName);
                    }
                    log.Info(formHTML);
                    FrmUpdate frmUpdate = new FrmUpdate(formHTML);
                    frmUpdate.ShowDialog();
                    isLastest = rs.Success;
                }
                else
                {
                    isLastest = true;
                }
            }
            catch (Exception ex)
            {
                log.Error("比较文件版本出错，信息如下：\n" + ex);
            }
            if (!isLastest)
            {
                log.Info("程序版本过低，需要升级方可使用，当前版本号为：" + myFileVersion.FileVersion);
            }
            log.InfoFormat("StrategyStudio isLastest:{0}", isLastest);
            return isLastest;
        }
        #endregion



        /// <summary>
        /// IDCS环境下检查版本是否可以使用，如不能使用则退出所有启动Client
        /// </summary>
        private bool CheckStrategyStudioVersion()
        {
            // Applies only to company codes starting with idc in any case and a non-empty DTS
            // user. IsLastestCheck is evaluated last, so no web-service call is made otherwise. On
            // failure it marks the login canceled, reports Login_faild with the system ID,
            // strategy GUID and version, and closes this form.
            if (CallBackClass.CompalyCode.ToLower().StartsWith("idc") && !CallBackClass.DTSUserIDEmpty && !IsLastestCheck())
            {
                log.Info("版本过低，退出云环境进程。");
                isLoginCanceled = true;
                SentMessage2BRIVIFENMainForm(this, "Login_faild," + m_dtsSystemID, m_StrategyGUID, m_strategyVersion);
                this.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// IDCS环境下清除无效登陆chenk数据
        /// </summary>
        private void RemoveIDCSCheckedInvestor()
        {
            // The cleanup runs only in the IDCS environment. Exceptions, such as one from a window
            // lookup, are logged and ignored.
            if (m_IsIDCSEnvironmet)
                try
                {
                    List<string> keys;
                    lock (CallBackClass.InvestorsLoginCheckedList)
                    {
                        keys = new List<string>();
                        //遍历到当前集合移除无效的投资者状态
                        foreach (KeyValuePair<string, InvestorInfo> item in CallBackClass.InvestorsLoginCheckedList)
                        {
                            // An entry is dropped when its window is gone or belongs to a process
                            // other than velritor. Keys are collected first because a Dictionary
                            // cannot be changed while it is enumerated.
                            if (!LuaFrameWork.SystemFile.MethodFormCppDll.IsWindow(item.Value.MainControlBarHandle) || DTSTools.GetWindowModuleFileName(item.Value.MainControlBarHandle).ToLower().IndexOf("velritor") == -1)
                            {
                                keys.Add(item.Key);
                            }
                        }

                        //遍历投资者有被Kill的投资者则移除组态成员中的投资者绑定
                        foreach (string investorID in keys)
                        {
                            CallBackClass.InvestorsLoginCheckedList.Remove(investorID);
                        }

                        // Once no checked investors remain, the shared login status is switched
                        // off.
                        if (CallBackClass.InvestorsLoginCheckedList.Count == 0)
                        {
                            CallBackClass.StrategyStudioLoginStatus = false;
                        }

                    }
                    
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
        }
        #endregion
    }
}
