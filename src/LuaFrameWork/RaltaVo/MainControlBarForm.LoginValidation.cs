/*
 * Runs the login sequence for the main control bar form and the work that follows a successful
 * login. SendLoginMessage sends a login request and registers the expected reply fields under a
 * request id. ValidateUser then reads the reply, stores the user identity in CallBackClass and
 * passes SetUserName to the UI thread, which closes the progress dialog, starts Submit_Manager and
 * writes a login history row. The same partial class also writes Submit_Manager event definitions
 * to an XML file, shows last-login details, removes old log files, and runs a background loop that
 * disposes Lua VMs queued in BaseForm dictionaries. Most of these steps share state through
 * CallBackClass statics and one-shot instance flags.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;
using VELRITOR.Common;
using DataAccess.Data;
using log4net;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using RaltaVo.Dialogs;
using System.Xml;
namespace RaltaVo
{
    using CommonAccess = DataAccess.Data.CommonAccess;
    public partial class MainControlBarForm : Form, IEventListener
    {
        /// <summary>
        /// Doubles each single quote so the value can be placed inside a quoted SQL literal, for
        /// example a'b becomes a''b; null is returned unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a local XML file of Submit_Manager event definitions for the newest version this
        /// user has, unless that file already exists.
        /// </summary>
        private void LoadSubmitManagerEvent()
        {
            // The info line is logged once, only when the wait below is about to start, so
            // repeated polling does not fill the log.
            if (string.IsNullOrEmpty(CallBackClass.OwnerID))
            {
                log.Info("string.IsNullOrEmpty(CallBackClass.OwnerID) == true");
            }
            // Blocks the calling thread with no timeout, checking every 50 ms, until the login
            // reply has filled in OwnerID.
            while (string.IsNullOrEmpty(CallBackClass.OwnerID))
            {
                System.Threading.Thread.Sleep(50);
            }
            log.Info("string.IsNullOrEmpty(CallBackClass.OwnerID) == false");
            DTSUserPortfolioStrategyTable dpt = new DTSUserPortfolioStrategyTable();
            string condition = string.Format(" StrategyID = '{0}' AND UserID = '{1}'","Submit_Manager",EscapeSqlValue(CallBackClass.OwnerID));
            DataTable dtUserPSTemp = dpt.QueryTableSyncDBData(CallBackClass.ClientSession,condition);
            if (dtUserPSTemp==null||dtUserPSTemp.Rows.Count==0)
            {
                log.Info("Not find svnVersion in DTSUserPortfolioStrategyTable!");
                return;
            }
            int maxVersion = 0;
            foreach (DataRow drTemp in dtUserPSTemp.Rows)
            {
                // SVNVersion may carry a suffix after the last underscore, for example "123_1";
                // only the part before it, "123", is compared as a number.
                string svnVersion = drTemp["SVNVersion"] == null ? string.Empty : drTemp["SVNVersion"].ToString().Trim();
                int lastIndex = svnVersion.LastIndexOf('_');
                if (lastIndex!=-1)
                {
                    svnVersion = svnVersion.Substring(0, lastIndex);
                }
                // The second argument is 0; if no row yields a larger number, maxVersion stays 0
                // and the rest of the method still runs with version 0.
                int currentVersion = DTSTools.ConvertToInt(svnVersion,0);
                if (currentVersion > maxVersion)
                {
                    maxVersion = currentVersion;
                }
            }

            // Both queries below share this filter, so the events and their fields come from the
            // same version.
            string eventCondition = " SVNVersion='" + maxVersion + "' and StrategyID='Submit_Manager'";
            
            // For maxVersion 123 the cache file is named DTS_Submit_Manager_123_1_Event.xml inside
            // the DB directory.
            string fileName = CallBackClass.GetDBDirectory() + "\\DTS_Submit_Manager_" + maxVersion + "_1_Event.xml";
            // An existing file is treated as current and is not rewritten, so a version number
            // acts as the cache key.
            if (File.Exists(fileName))
            {
                log.InfoFormat("缓存文件{0}已经存在。", fileName);
                return;
            }
            //查询可以直接获取事件
            CommonAccess ca = new CommonAccess();
            string sql = string.Format("select * from DTSEventTable where {0}", eventCondition);
            DataTable eventTableDT = ca.GetDTSEventTable(CallBackClass.ClientSession, sql); 
           
            //查询事件字段
            DTSEventFieldTableAccess eventFieldAccess = new DTSEventFieldTableAccess();
            DataTable eventFieldTableDT = eventFieldAccess.QueryTableSyncDBData(CallBackClass.ClientSession, eventCondition);
            // Events and fields are read as two separate tables and joined in memory on EventID
            // while the XML is built.
            CreateSubmitManagerXml(fileName, eventTableDT, eventFieldTableDT, maxVersion);
        }

        /// <summary>
        /// Writes a DTSEvent root with one Event element per event row; each Event carries fixed
        /// StrategyID and SVNVersion values, five copied columns, and an EventFields list built
        /// from the matching field rows.
        /// </summary>
        private void CreateSubmitManagerXml(string filePath, DataTable eventTableDT, DataTable eventFieldTableDT, int maxVersion)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("DTSEvent");
            doc.AppendChild(root);
            foreach (DataRow dr in eventTableDT.Rows)
            {
                XmlElement eventNode = doc.CreateElement("Event");
                root.AppendChild(eventNode);
                XmlElement strategyID = doc.CreateElement("StrategyID");
                strategyID.InnerText = "Submit_Manager";
                eventNode.AppendChild(strategyID);
                XmlElement sVNVersion = doc.CreateElement("SVNVersion");
                sVNVersion.InnerText = maxVersion.ToString();
                eventNode.AppendChild(sVNVersion);

                //添加子节点
                XmlElement eventID = CreateChildNode("EventID", doc, dr);
                eventNode.AppendChild(eventID);

                XmlElement bufferedFlag = CreateChildNode("BufferedFlag", doc, dr);
                eventNode.AppendChild(bufferedFlag);

                XmlElement inputOutput = CreateChildNode("InputOutput", doc, dr);
                eventNode.AppendChild(inputOutput);

                XmlElement dataType = CreateChildNode("DataType", doc, dr);
                eventNode.AppendChild(dataType);

                XmlElement dataInterval = CreateChildNode("DataInterval", doc, dr);
                eventNode.AppendChild(dataInterval);

                string currentEventID = dr["EventID"] == null ? string.Empty : dr["EventID"].ToString().Trim();
                // DataTable.Select filters the field rows already in memory, so no database query
                // is made for each event.
                DataRow[] eventfieldDr = eventFieldTableDT.Select(string.Format("EventID = '{0}'",currentEventID));
                // The EventFields element is added only when at least one field row matches, so an
                // event with no fields has no EventFields element.
                if (eventfieldDr!=null&&eventfieldDr.Length>0)
                {
                    XmlElement eventFields = doc.CreateElement("EventFields");
                    eventNode.AppendChild(eventFields);

                    foreach (DataRow fieldRow in eventfieldDr)
                    {
                        XmlElement eventFieldNode = doc.CreateElement("Field");
                        eventFields.AppendChild(eventFieldNode);

                        XmlElement fieldName = CreateChildNode("FieldName", doc, fieldRow);
                        eventFieldNode.AppendChild(fieldName);

                        XmlElement fieldType = CreateChildNode("FieldType", doc, fieldRow);
                        eventFieldNode.AppendChild(fieldType);

                        XmlElement size = CreateChildNode("Size", doc, fieldRow);
                        eventFieldNode.AppendChild(size);

                        XmlElement nullAllowed = CreateChildNode("NullAllowed", doc, fieldRow);
                        eventFieldNode.AppendChild(nullAllowed);

                        XmlElement isKey = CreateChildNode("IsKey", doc, fieldRow);
                        eventFieldNode.AppendChild(isKey);
                    }
                }
            }

            // Save overwrites any file at filePath; the caller has already checked that the file
            // does not exist.
            doc.Save(filePath);
        }

        /// <summary>
        /// Creates an element named after a column and fills it with that column's trimmed text. A
        /// database NULL becomes empty text, because DBNull.ToString returns an empty string. A
        /// column name that is not in the row makes the DataRow indexer throw.
        /// </summary>
        private XmlElement CreateChildNode(string nodeName, XmlDocument doc, DataRow dr)
        {
            XmlElement node = doc.CreateElement(nodeName);
            string nodeText = dr[nodeName] == null ? string.Empty : dr[nodeName].ToString().Trim();
            node.InnerText = nodeText;
            return node;
        }

        /// <summary>
        /// 发送DTS服务器状态给大智慧
        /// </summary>
        private void SendServerStatus2DZH()
        {
            // Nothing is sent unless the link reports the light trade mode for the current
            // execution mode.
            if (LuaFrameWork.LocalLuaVM.LinkDTS2DZH.GetInstance().IsDZHLightTradeMode(m_executionMode))
            {
                // Reports "1" only when all three connections are up; any one of them down gives
                // "0".
                string serverStatus = LuaFrameWork.CallBackClass.IsConnectState
                    && LuaFrameWork.CallBackClass.IsConnectSCS
                    && LuaFrameWork.CallBackClass.IsConnectSSL
                    ? "1" : "0";
                // The send happens only when the computed status differs from the one the link
                // holds, so an unchanged state is not sent again.
                if (LuaFrameWork.LocalLuaVM.LinkDTS2DZH.GetInstance().DTSConnectionStatus != serverStatus)
                {
                    LuaFrameWork.LocalLuaVM.LinkDTS2DZH.GetInstance().SendDTSConnectionStatus();
                }
            }
        }

        /// <summary>
        /// 检查父进程情况
        /// </summary>
        /// <returns></returns>
        private bool CheckVELRITORParentExists()
        {
            // The close delegate is created on first use and reused by later checks.
            if (m_CheckCloseMainControlBarForm == null)
            {
                m_CheckCloseMainControlBarForm = new VoidHander(CheckCloseMainControlBarForm_New);
            }
            // m_isDzhRun chooses which main window handle to watch; "1" selects the handle held in
            // CallBackClass, and any other value selects the strategy studio handle.
            if (m_isDzhRun == "1")
            {
                if (IsWindow(CallBackClass.DZHMainFormHandle))
                {
                    return true;
                }
                else
                {
                    // BeginInvoke on a form that has no window handle, or that has been disposed,
                    // throws, so the close request is posted only while the form is live. The
                    // method returns false either way.
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        this.BeginInvoke(m_CheckCloseMainControlBarForm);
                    }
                    return false;
                }
            }
            else
            {
                if (IsWindow(m_strategyStudioMainFormHande))
                {
                    return true;
                }
                else
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        this.BeginInvoke(m_CheckCloseMainControlBarForm);
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// Runs forever on a worker thread, waking every 5 seconds to dispose Lua VMs queued for
        /// disposal. The catch keeps one failed pass from ending the loop.
        /// </summary>
        private void CheckParentProcess()
        {
            while (true)
            {
                Thread.Sleep(5 * 1000);
                try
                {
                    DisposeXMLLuaVM4ClosedSM();
                    DisposeVMLuaVM4ClosedSM();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }
        /// <summary>
        /// 释放由于关闭SM客户端导致的XML虚拟lua虚拟机
        /// </summary>
        private void DisposeXMLLuaVM4ClosedSM()
        {
            
            // A snapshot of the dictionary is taken under the lock so that the slow Dispose calls
            // can run without holding it.
            List<KeyValuePair<LuaInterface.Lua, DateTime>> kvlist = new List<KeyValuePair<LuaInterface.Lua, DateTime>>();
            lock (BaseForm.ToDisposedXMLLuaDic)
            {
                if (BaseForm.ToDisposedXMLLuaDic.Count > 0)
                {
                    foreach (KeyValuePair<LuaInterface.Lua, DateTime> kv in BaseForm.ToDisposedXMLLuaDic)
                    {
                        kvlist.Add(kv);
                    }
                }
            }
            if (kvlist.Count > 0)
            {
                foreach (KeyValuePair<LuaInterface.Lua, DateTime> kv in kvlist)
                {
                    TimeSpan ts = DateTime.Now - kv.Value;
                    // An entry is disposed only once it has been queued for at least one second;
                    // younger entries are left for a later pass, 5 seconds on.
                    if (ts.TotalSeconds >= 1)
                    {
                        try
                        {
                            // The VM is queued for removal before Dispose runs, so even a VM whose
                            // Dispose throws is taken out of the dictionary.
                            m_toDeletedLua.Enqueue(kv.Key);
                            kv.Key.Dispose();
                            log.Info("LuaTools.Lua is disposed");
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    }

                }
                // Removal takes the lock again because other threads may have added entries while
                // the lock was released.
                lock (BaseForm.ToDisposedXMLLuaDic)
                {
                    while (m_toDeletedLua.Count > 0)
                    {
                        LuaInterface.Lua tempLuaInterface = m_toDeletedLua.Dequeue();
                        // This Remove runs under the same lock that guards the dictionary above.
                        BaseForm.ToDisposedXMLLuaDic.Remove(tempLuaInterface);
                    }
                }


            }
        }
        /// <summary>
        /// 释放由于关闭SM客户端导致的VM虚拟lua虚拟机
        /// </summary>
        private void DisposeVMLuaVM4ClosedSM()
        {
            // Unlike the XML variant, this pass disposes while holding the lock, so other threads
            // adding VMs wait for every Dispose call in the pass to finish.
            lock (BaseForm.ToDisposedVMLuaDic)
            {
                if (BaseForm.ToDisposedVMLuaDic.Count > 0)
                {
                    foreach (KeyValuePair<LuaInterface.Lua, DateTime> kv in BaseForm.ToDisposedVMLuaDic)
                    {
                        TimeSpan ts = DateTime.Now - kv.Value;
                        if (ts.TotalSeconds >= 1)
                        {
                            try
                            {
                                // Queued before Dispose so that a VM whose Dispose throws is still
                                // removed.
                                m_toDeletedVMLua.Enqueue(kv.Key);
                                kv.Key.Dispose();
                                log.Info("Lua VM is disposed");
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex);
                            }
                        }
                    }
                    // Removal waits until the loop has finished so the dictionary is not changed
                    // while it is being enumerated.
                    while (m_toDeletedVMLua.Count > 0)
                    {
                        LuaInterface.Lua tempLuaInterface = m_toDeletedVMLua.Dequeue();
                        BaseForm.ToDisposedVMLuaDic.Remove(tempLuaInterface);
                    }
                }
            }
        }
        /// <summary>
        /// Deletes files in the Logs folder under the startup path that were last written more than
        /// 21 days ago. For example, a file last written 22 days ago is removed and one written 20
        /// days ago is kept. A failure on one file is logged and the loop continues.
        /// </summary>
        public void DeleteExpiredLog()
        {
            FileInfo[] fileArray;
            DirectoryInfo dirInfo = new DirectoryInfo(Application.StartupPath + "\\Logs");
            // GetFiles throws if the Logs folder does not exist, and that exception reaches the
            // caller.
            fileArray = dirInfo.GetFiles();
            foreach (FileInfo fileInfo in fileArray)
            {
                //获得最近修改的文件，如果超过21天就删除
                if (DateTime.Now.AddDays(-21) > fileInfo.LastWriteTime)
                {
                    try
                    {
                        File.Delete(fileInfo.FullName);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
            }
        }

        #region 连接DTS主服务器
        private void initUpdateMessageThread()
        {
            ConnectLoginTools.GetInstance().initUpdateMessageThread();
        }
        #endregion

        /// <summary>
        /// Sends the login request event. It returns false only when no session is available; a
        /// true result means the request was sent, not that the login succeeded, because the reply
        /// arrives later through ValidateUser.
        /// </summary>
        private bool SendLoginMessage()
        {
            log.Info("begin SendLoginMessage");
            // Any missing portfolio, strategy or version id causes all three to be reloaded from
            // the client configuration and the database.
            if (CallBackClass.Loginss_PortfolioID == ""
                || CallBackClass.Loginss_StrategyID == ""
                || CallBackClass.Loginss_VersionID == "")
            {
                GetLoginSSPSV();
            }
            LuaFrameWork.ControlSSInstance.ControlSSBean tempControlSSBean = new LuaFrameWork.ControlSSInstance.ControlSSBean();
            tempControlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            tempControlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            tempControlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            tempControlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            tempControlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            tempControlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            tempControlSSBean.InEventEventID = "RequestEvent";
            tempControlSSBean.EventID = "RequestReplyEvent";
            string RouteInfo = CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
            // The route info sent to the server is prefixed with the login id, for example
            // LoginId:u1;<route>.
            RouteInfo = string.Format("LoginId:{0};{1}", CallBackClass.OwnerID, RouteInfo);
            log.InfoFormat("RouteInfo:{0}",RouteInfo);
            tempControlSSBean.InEventCharDic["RouteInfo"] = RouteInfo;
            tempControlSSBean.InEventCharDic["RequestID"] = CallBackClass.OwnerID;
            tempControlSSBean.InEventCharDic["CheckUserIsExist"] = CallBackClass.CheckUserIsExist;
            tempControlSSBean.InEventCharDic["DTSUserID"] = CallBackClass.OwnerID;
            string password = "";
            if (CallBackClass.DTSClientEncryptPassword == "1")
            {
                password = CommonClass.EncryptPassward(password);
            }
            tempControlSSBean.InEventCharDic["RequestPassword"] = password;
            tempControlSSBean.InEventCharDic["RequestType"] = "0";
            string clientCert = "";
            // The client certificate is read from <DBDirectory>\<OwnerID>.crt when that file
            // exists; otherwise an empty Cert value is sent.
            if (File.Exists(CallBackClass.GetDBDirectory() + "\\" + CallBackClass.OwnerID + ".crt"))
            {
                using (StreamReader sr = new StreamReader(CallBackClass.GetDBDirectory() + "\\" + CallBackClass.OwnerID + ".crt"))
                {
                    clientCert = sr.ReadToEnd();
                }
            }
            tempControlSSBean.InEventCharDic["Cert"] = clientCert;
            IntPtr session = DTSTools.CheckLoginSSStatus();
            // Returns before any callback is registered, so a failed session check leaves
            // EventFieldInfoDic unchanged.
            if (session == IntPtr.Zero)
            {
                return false;
            }
            tempControlSSBean.Session = session;
            
            int requestID = CallBackClass.GetRequestID();
            // The registration tells the reply handler which fields to extract and that this form
            // receives them. Any older entry for the same request id is replaced, and ValidateUser
            // removes the entry once the reply has been handled.
            lock (CallBackClass.EventFieldInfoDic)
            {
                SSEventFieldInfo ssEventFieldInfo = new SSEventFieldInfo();
                ssEventFieldInfo.ReceiverFormList.Add(this);
                ssEventFieldInfo.EventID = tempControlSSBean.InEventEventID;
                if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(requestID);
                }
                ssEventFieldInfo.FieldNameList.Add("UserID");
                ssEventFieldInfo.FieldNameList.Add("UserName");
                ssEventFieldInfo.FieldNameList.Add("UserType");
                ssEventFieldInfo.FieldNameList.Add("PasswordState");
                ssEventFieldInfo.FieldNameList.Add("UsbKeyState");
                ssEventFieldInfo.FieldNameList.Add("UsbKey");
                ssEventFieldInfo.FieldNameList.Add("LoginState");
                ssEventFieldInfo.FieldNameList.Add("LoginSequence");
                ssEventFieldInfo.FieldNameList.Add("Reason");
                ssEventFieldInfo.FieldNameList.Add("ReplyStatus");
                // These field names are the keys that ValidateUser_new later reads from the reply.
                CallBackClass.EventFieldInfoDic.Add(requestID, ssEventFieldInfo);
            }
            LuaFrameWork.ControlSSInstance.GetInstance().SendSynRequestMethod(tempControlSSBean.EventID, tempControlSSBean.StrategyID, tempControlSSBean.VersionID, string.Empty,
            tempControlSSBean.Session, requestID, tempControlSSBean);
            // The request id is stored so the reply to this login can be matched later.
            loginSSRequestIDDWithConnectDTS = requestID;
            return true;
            
        }

        /// <summary>
        /// Reads the login portfolio and strategy ids from the LoginPSV node of ClientConfig.xml in
        /// the startup folder, then looks up the version in the database. If no such node exists,
        /// nothing is changed.
        /// </summary>
        internal void GetLoginSSPSV()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList Nodes = doc.SelectNodes("SOHS/LoginPSV");
            if (Nodes.Count > 0)
            {
                // If either attribute is missing, the indexer returns null and reading Value
                // throws.
                CallBackClass.Loginss_PortfolioID = Nodes[0].Attributes["portfolioID"].Value.ToString();
                CallBackClass.Loginss_StrategyID = Nodes[0].Attributes["strategyID"].Value.ToString();
                CallBackClass.Loginss_VersionID = GetLoginSSVersion(CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID);
            }
        }
        /// <summary>
        /// Returns the SVNVersion of the first matching row, or an empty string when no row
        /// matches. As a side effect it stores that row's UserID for whichever known portfolio and
        /// strategy pair the arguments equal.
        /// </summary>
        private string GetLoginSSVersion(string portfolioID, string strategyID)
        {
            DTSUserPortfolioStrategyTable dpt = new DTSUserPortfolioStrategyTable();
            // Both ids are escaped before being placed inside the quoted literals; the LIKE
            // pattern ends with "_1".
            string vSsCondition = string.Format(" PortfolioID= '{0}' and StrategyID ='{1}' and SVNVersion like '%{2}'", EscapeSqlValue(portfolioID), EscapeSqlValue(strategyID), "_1");
            DataTable dtPst = dpt.QueryTableSyncDBData(CallBackClass.ClientSession, vSsCondition);
            if (dtPst.Rows.Count > 0)
            {
                if (portfolioID == CallBackClass.Loginss_PortfolioID && strategyID == CallBackClass.Loginss_StrategyID)
                {
                    CallBackClass.Loginss_UserID = dtPst.Rows[0]["UserID"].ToString().Trim();
                }
                if (portfolioID == CallBackClass.SSManager_PortfolioID && strategyID == CallBackClass.SSManager_StrategyID)
                {
                    CallBackClass.SSManager_UserID = dtPst.Rows[0]["UserID"].ToString().Trim();
                }
                return dtPst.Rows[0]["SVNVersion"].ToString().Trim();
            }
            return "";
        }

        /// <summary>
        /// Entry point for the login reply. It handles the reply first and then drops the callback
        /// registration for that request id so the entry does not stay in the shared dictionary.
        /// </summary>
        public void ValidateUser(SSMessageContainer ssMsgContainer)
        {
            ValidateUser_new(ssMsgContainer);
            if (ssMsgContainer != null)
            {
                lock (CallBackClass.EventFieldInfoDic)
                {
                    if (CallBackClass.EventFieldInfoDic.ContainsKey(ssMsgContainer.RequestID))
                    {
                        CallBackClass.EventFieldInfoDic.Remove(ssMsgContainer.RequestID);
                    }
                }
            }
        }


        private void ValidateUser_new(SSMessageContainer ssMsgContainer)
        {
            int MESSAGE_OP_FUNCRTION_RESULT_Number = 0;
            // TryParse sets the result to 0 when ReplyStatus is not numeric; that 0 is then cast
            // to the enum.
            int.TryParse(ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString(), out MESSAGE_OP_FUNCRTION_RESULT_Number);
            MESSAGE_OP_FUNCRTION_RESULT MESSAGE_OP_FUNCRTION_RESULT_Type = (MESSAGE_OP_FUNCRTION_RESULT)MESSAGE_OP_FUNCRTION_RESULT_Number;
            // Only the failure value stops the login; every other value, including numbers the
            // enum does not define, is handled as success.
            switch (MESSAGE_OP_FUNCRTION_RESULT_Type)
            {
                case MESSAGE_OP_FUNCRTION_RESULT.MESSAGE_OP_FUNCRTION_RESULT__FAILURE:
                    {
                        // This runs on the reply thread, so the message box and form close are
                        // passed to the UI thread with BeginInvoke.
                        this.BeginInvoke(new VoidHander(ShowLoginFaildMsg));
                        return;
                    }
                default:
                    break;
            }
            LuaFrameWork.CallBackClass.SCSIsInit = true;
            LuaFrameWork.CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
            LuaFrameWork.CallBackClass.LoginSequence = ssMsgContainer.FieldInfoDic["LoginSequence"].FieldValue.ToString();
            // OwnerID is overwritten with the id the server returns, and later steps such as the
            // history insert use that id.
            LuaFrameWork.CallBackClass.OwnerID = ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString();
            LuaFrameWork.CallBackClass.OwnerName = ssMsgContainer.FieldInfoDic["UserName"].FieldValue.ToString();
            LuaFrameWork.CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
            //发送踢出事件
            SendUserKickOutEvent();
            this.BeginInvoke(new VoidHander(SetUserName));
        }

        /// <summary>
        /// Runs on the UI thread: closes the progress dialog, tells the user the account does not
        /// exist, and closes the main form.
        /// </summary>
        private void ShowLoginFaildMsg()
        {
            ProgressBarClose();
            MessageBox.Show("此用户不存在,请联系管理员!", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Close();
        }

        /// <summary>
        /// Checks that the user exists by querying UserTable directly. errroCode returns "1011"
        /// when no row is found and "0000" on success, and the matching UI step is posted to the UI
        /// thread.
        /// </summary>
        private void ValidateUser_NotUseLB(ref string errroCode)
        {
            string equalValue = " UserID = '" + EscapeSqlValue(CallBackClass.OwnerID) + "'";
            UserTableAccess utAccess = new UserTableAccess();
            DataTable UserTable = utAccess.QueryTableSyncDBData(CallBackClass.ClientSession, equalValue);
            if (UserTable == null || UserTable.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", LuaFrameWork.CallBackClass.IsConnectState, LuaFrameWork.CallBackClass.IsConnectSCS, LuaFrameWork.CallBackClass.IsConnectSSL);
                errroCode = "1011";
                this.BeginInvoke(new VoidHander(ShowLoginFaildMsg));
                return;
            }
            LuaFrameWork.CallBackClass.OwnerName = UserTable.Rows[0]["UserName"].ToString();
            LuaFrameWork.CallBackClass.OwnerType = UserTable.Rows[0]["UserType"].ToString();
            //errCode表示登录失败时的错误代码 如1011,1012
            errroCode = "0000";
            this.BeginInvoke(new VoidHander(SetUserName));
        }

        /// <summary>
        /// Completes a successful login on the UI thread. The finally block clears
        /// m_isStrategyStudioLogging even when a step throws, and the exception is logged only at
        /// debug level.
        /// </summary>
        private void SetUserName()
        {
            try
            {
                log.InfoFormat("CallBackClass.DZHMainFormHandle :{0}", CallBackClass.DZHMainFormHandle );
                textBoxLoginUser.Text = string.Format("{0}:{1}", CallBackClass.OwnerID, CallBackClass.OwnerName);

                menuStrip1.Enabled = true;
                LuaFrameWork.CallBackClass.SCSIsInit = true;
                log.Info("m_isLoginSuccess = true");
                ProgressBarClose();
                StartSubmit_Manager();
                // InsertLoginHistory writes a row only the first time it is called, so the later
                // call from ShowLastLoginInfo does nothing.
                InsertLoginHistory();
                // Execution mode "1" updates the user state table. Any other mode checks the
                // investor id and also marks the strategy studio as logged in.
                if (m_executionMode == "1")
                {
                    SetUserStateTable();
                    m_isLoginSuccess = true;
                }
                else
                {
                    CheckInvestorID();
                    m_isLoginSuccess = true;
                    LuaFrameWork.CallBackClass.StrategyStudioLoginStatus = true;
                }
                SetImStates();
                SetQutoStates();
                
                
            } 
            catch(Exception ex)
            {
                log.Debug(ex);
            }
            finally
            {
                m_isStrategyStudioLogging = false;
            }
        }

        /// <summary>
        /// Closes the progress dialog from whichever thread calls it. The Invoke is made through
        /// this form when the dialog belongs to another thread. LoginThread is cleared only when
        /// the dialog was not already disposed, and errors are logged rather than thrown.
        /// </summary>
        private void ProgressBarClose()
        {
            try
            {
                if (!progressForm.IsDisposed)
                {
                    if (progressForm.InvokeRequired)
                    {
                        this.Invoke(new VoidHander(() =>
                        {
                            progressForm.Close();
                        }));
                    }
                    else
                    {
                        progressForm.Close();
                    }

                    DataAccess.Data.CommonData.LoginThread = null;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// The progress dialog is never shown in execution mode "1".
        /// </summary>
        private void ShowProgressBar()
        {
            if (m_executionMode == "1")
            {
                return;
            }
            progressForm.WindowsMainHandle = LuaFrameWork.CallBackClass.MainControlFormHanlde;
            // ShowDialog blocks until the dialog is closed, so the handle below is read only after
            // the dialog has closed.
            progressForm.ShowDialog();
            m_progressFormHandle = progressForm.Handle;
        }

        
        
        /// <summary>
        /// 获得登录上一次登录时间的位置
        /// </summary>
        private void SendInEventGetLastLoginInfo()
        {
            // The work is passed to the login helper by method name, with this form as the
            // receiver of the result.
            LuaFrameWork.SystemFile.CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendInEventGetLastLoginInfo",this);
        }

        /// <summary>
        /// 发送用户踢出事件命令到DTS服务器，如果客户端连接的DTS服务器有此用户，则把那边的客户端连接停止
        /// </summary>
        public void SendUserKickOutEvent()
        {
            //表未启用用户踢出功能，则不发送此事件，直接返回
            if (CallBackClass.EnableUserKick == "0" || CallBackClass.IsuserLB != 1
                || m_sendKickoutflag)
            {
                return;
            }
            // The flag is set before the event check, so if the server lacks the event the check
            // is not repeated on later calls.
            m_sendKickoutflag = true;
            //如果服务器没有此事件，则不发送,直接返回
            InventoryOrderTableAccess orderAccess = new InventoryOrderTableAccess();
            string sql = string.Format("SELECT COUNT(*) as RecordCount from DTSEventTable where StrategyID ='{0}' and EventID ='UserKickOut'", EscapeSqlValue(CallBackClass.Loginss_StrategyID));
            // Counts UserKickOut events defined for the login strategy; a count of zero means the
            // server cannot take the event.
            int rowcount = orderAccess.GetTableRowCount(CallBackClass.ClientSession, sql);
            if (rowcount == 0)
            {
                log.Info("logss not has evnet 'UserKickOut'");
                return;
            }
            LuaFrameWork.SystemFile.CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendUserKickOutEvent", this);
        }

        /// <summary>
        /// 显示上一次登录时间
        /// </summary>
        /// <param name="objssMsgContainer"></param>
        public void ShowLastLoginInfo(object objssMsgContainer)
        {
            SSMessageContainer ssMsgContainer = null;
            if (objssMsgContainer != null && objssMsgContainer is SSMessageContainer)
            {
                ssMsgContainer = objssMsgContainer as SSMessageContainer;
            }
            if (m_lastLoginInfoIsshow)
            {
                return;
            }
            m_lastLoginInfoIsshow = true;
            string loginInfo;
            string time = "";
            string ip = "";
            string FaildCount = "";
            LuaFrameWork.CallBackClass.LoginLocalIP = LuaFrameWork.CommonClass.GetLocalIPV4IP(); 
            DTSLoginHistoryTableAccess myAccess = new DTSLoginHistoryTableAccess();
            if (ssMsgContainer == null)
            {
                string sql = string.Format("Select l.UserID,l.ClientIPAddress,l.RouteInfo,l.LoginTime as LoginTime,l.LogoutTime as LogoutTime,s.FaildCount from dbo.DTSLoginHistoryTable l inner join UserStateTable s on l.UserID = s.UserID where l.UserID = '{0}' order by LoginTime desc", EscapeSqlValue(CallBackClass.OwnerID));
                DataTable dtLoginTime = myAccess.GetUserLastLoginInfo(CallBackClass.ClientSession, sql);
                // The query orders by LoginTime descending, so row 0 is the most recent login.
                // DateTime.Parse then reformats that time in the current culture and throws if the
                // text is not a date.
                if (dtLoginTime.Rows.Count > 0)
                {
                    time = dtLoginTime.Rows[0]["LoginTime"].ToString().Trim();

                    DateTime dt = DateTime.Parse(time);
                    time = dt.ToString();
                    ip = dtLoginTime.Rows[0]["ClientIPAddress"].ToString().Trim();
                    FaildCount = dtLoginTime.Rows[0]["FaildCount"].ToString().Trim();
                    loginInfo = string.Format("当前环境是:{3},\r\n您最近一次登录时间:{0},\r\n登录IP:{1},\r\n登录错误次数:{2}", time, ip, FaildCount, CallBackClass.HostName);
                }
                else
                {
                    loginInfo = string.Format("当前环境是:{1},\r\n您是第一次登录,登录IP:{0}", LuaFrameWork.CallBackClass.LoginLocalIP,CallBackClass.HostName);
                }
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new void1ParamMethod(ShowLastLoginInfoDialog), new object[] { loginInfo });
                }
                // The failure counter is reset after the dialog is queued, whether or not a
                // previous login was found.
                myAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("update UserStateTable  set FaildCount =0 where UserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID)), "2");
            }
            else
            {
                myAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("update UserStateTable  set FaildCount =0 where UserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID)), "2");
                // An empty LoginTime or RouteInfo returns early, after the counter reset but
                // before the history insert at the end.
                if (ssMsgContainer.FieldInfoDic["LoginTime"].FieldValue.ToString() == ""
                    || ssMsgContainer.FieldInfoDic["RouteInfo"].FieldValue.ToString() == "")
                {
                    //登录信息为空,直接返回
                    return;
                }

                
                string fromServerLoginLocalIp = "";
                log.InfoFormat("RouteInfo:{0}", ssMsgContainer.FieldInfoDic["RouteInfo"].FieldValue.ToString());
                // RouteInfo is a list of entries separated by ';'. The first entry that contains
                // "LocalIP=" has that prefix stripped, so "LocalIP=abc" gives "abc"; if no entry
                // matches, the IP shown is empty.
                string[] infos = ssMsgContainer.FieldInfoDic["RouteInfo"].FieldValue.ToString().Split(';');
                foreach (string info in infos)
                {
                    if (info.Contains("LocalIP="))
                    {
                        fromServerLoginLocalIp = info.Substring("LocalIP=".Length, info.Length - "LocalIP=".Length);
                        break;
                    }
                }
                loginInfo = string.Format("当前环境是:{2},\r\n您最近一次登录时间:{0},\r\n登录IP:{1}",
                    ssMsgContainer.FieldInfoDic["LoginTime"].FieldValue.ToString(), 
                    fromServerLoginLocalIp,
                    CallBackClass.HostName);
                log.Info(loginInfo);
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new void1ParamMethod(ShowLastLoginInfoDialog), new object[] { loginInfo });
                }
            }
            // The history row is written only when a local IP was found; InsertLoginHistory itself
            // writes at most once.
            if (LuaFrameWork.CallBackClass.LoginLocalIP != "")
            {
                InsertLoginHistory();
            }
        }

        /// <summary>
        /// Writes one login history row per form. The flag is set before the insert, so a failed
        /// insert is not retried. Each write creates a new SessionGUID in CallBackClass, and the
        /// database server supplies LoginTime and CreateTime.
        /// </summary>
        private void InsertLoginHistory()
        {
            if (m_insertLoginHistoryFlag)
            {
                return;
            }
            m_insertLoginHistoryFlag = true;
            if (LuaFrameWork.CallBackClass.LoginLocalIP == "")
            {
                LuaFrameWork.CallBackClass.LoginLocalIP = LuaFrameWork.CommonClass.GetLocalIPV4IP();
            }

            DTSLoginHistoryTableAccess myAccess = new DTSLoginHistoryTableAccess();
            string RouteInfo = CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
            // Single quotes are removed from the route info rather than escaped, because it is
            // placed straight into the SQL text.
            RouteInfo = RouteInfo.Replace("'", "");
            string sql;
            Guid gui = Guid.NewGuid();
            CallBackClass.SessionGUID = gui.ToString();
            sql = string.Format("insert into DTSLoginHistoryTable (UserID,ClientIPAddress,RouteInfo,SessionGUID,LoginTime,LogoutTime, CreateTime,ReserveString) values('{0}','{1}','{2}','{3}',getdate(),'',getdate(),'{4}')", EscapeSqlValue(LuaFrameWork.CallBackClass.OwnerID), EscapeSqlValue(LuaFrameWork.CallBackClass.LoginLocalIP), RouteInfo, CallBackClass.SessionGUID, EscapeSqlValue(CallBackClass.LoginSequence));
            myAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, sql, "1");
        }

        /// <summary>
        /// The reminder dialog is shown without blocking, so the UI thread continues while it is
        /// open.
        /// </summary>
        private void ShowLastLoginInfoDialog(object msgObj)
        {
            string loginInfo = msgObj.ToString();
            LoginRemindDialog dia = new LoginRemindDialog();
            dia.SetFormInfo("最后一次登录时间", loginInfo);
            dia.Show();
        }
    }
}
