/*
 * Sends debug-monitor requests and reads server catalogs for one monitoring session, identified by
 * the guid given at construction. Each server-facing method that takes session data looks up the
 * session's DMSystemDataHandler through DebugMonitorHandler by that guid. It copies the portfolio,
 * strategy, version, user and client mode into a native event or a G51, G53, G55 or G11 message
 * before sending. The function and strategy catalogs are parsed from server XML into DataTables
 * held in fields, and those fields are returned unchanged on later calls while they hold rows.
 * AnalyzeFunctions parses the header line of code text into a caller-supplied dictionary, and
 * saveToFile writes an editor's lines to a file the user picks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using LuaFrameWork.SCSMessage;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui.CustomerControls;
using BaseControl = LuaFrameWork.SMGui.CustomerControls.BaseControl;
using ScintillaNet;
using System.Data.SQLite;
using DebugMonitor.DMGui;

namespace DebugMonitor.DMGui
{
    internal class DMTools
    {
        /// <summary>
        /// Key passed to DebugMonitorHandler.GetSystemDataHandler; sendMutualLogEvent and the three
        /// methods taking a form handle return early when nothing is registered under it.
        /// </summary>
        private string guid = string.Empty;
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Cache for GetAllFunctionInfo: once it holds rows it is returned as is, without
        /// contacting the server again.
        /// </summary>
        private DataTable m_FunctionsDT = new DataTable();
        /// <summary>
        /// Cache for GetAllStrategyInfo and also its lock object; a non-empty table means no new
        /// request is sent.
        /// </summary>
        private DataTable strategyDT = new DataTable();
        public string Guid
        {
            get { return guid; }

            set { guid = value; }
        }

        public DMTools(string guid)
        {
            this.guid = guid;
        }

        /// <summary>
        /// 发送日志登入事件(广播)
        /// </summary>
        public bool sendMutualLogEvent(string logOperator)
        {
            // With no session data registered, nothing is sent and false is returned.
            if (DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid) == null) return false;
            bool result = true;
            string portfolioID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).PortfolioID;
            string strategyID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).StrategyID;
            string versionID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).VersionID;
            string userID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).UserID;
            string eventName = "_LogInEvent";
            try
            {
                // Looks up the native client for this portfolio, strategy and version; that client
                // is the target of sendEvent below.
                IntPtr sourceClient = MethodFormCppDll.findSSClient(portfolioID,
                    strategyID, versionID);

                //订阅登入事件
                int eventHandle = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, "*", eventName, "*");

                // The operator text travels in the event's LogOperator field.
                MethodFormCppDll.setCharField(eventHandle, "LogOperator", logOperator);

                //发送事件
                int rValue = MethodFormCppDll.sendEvent(eventHandle, sourceClient);
                log.Info("Send log Event :" + logOperator);

                // The event handle is released after sending, whatever sendEvent returned.
                MethodFormCppDll.deleteEvent(eventHandle);

                // A return value of 0 from sendEvent counts as failure and any other value leaves
                // result true; an exception is logged and also leaves result true.
                if (rValue == 0)
                {
                    result = false;
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
            return result;
        }

        public void GetAplLog(string formHandle)
        {
            // Without session data nothing is sent and no message box is shown.
            if (DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid) == null) return;
            string subject = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).PortfolioID;
            string strategyID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).StrategyID;
            string versionID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).VersionID;

            try
            {

                G51 message = new G51();
                message.MessageType = "G51";
                message.PortfolioID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).PortfolioID;
                message.CodeID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).StrategyID;
                message.VersionID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).VersionID;

                // Client mode and the caller's form handle are joined with an underscore, e.g.
                // ClientMode "BACKTEST" and formHandle "1234" give "BACKTEST_1234"; an empty
                // ClientMode gives "_1234".
                message.ReserveString = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).ClientMode+"_"+formHandle;
                message.SendMsg();
            }
            catch (Exception exc)
            {
                // A send failure is logged and shown to the user in a message box; the caller gets
                // no indication of it.
                log.Error(exc);
                BaseControl.BaseMessageBox.Show("发送消息出现异常！");
                return;
            }
        }

        /// <summary>
        /// Same flow as GetAplLog, with a G53 message in place of G51.
        /// </summary>
        public void GetErrLog(string formHandle)
        {
            if (DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid) == null) return;
            string subject = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).PortfolioID;
            string strategyID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).StrategyID;
            string versionID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).VersionID;

            try
            {
                G53 message = new G53();
                message.MessageType = "G53";
                message.PortfolioID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).PortfolioID;
                message.CodeID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).StrategyID;
                message.VersionID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).VersionID;
                message.ReserveString = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).ClientMode + "_" + formHandle;
                message.SendMsg();
            }
            catch (Exception exc)
            {
                log.Error(exc);
                BaseControl.BaseMessageBox.Show("发送消息出现异常！");
                return;
            }
        }

        /// <summary>
        /// Same flow as GetAplLog, with a G55 message in place of G51.
        /// </summary>
        public void GetSSCode(string formHandle)
        {
            if (DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid) == null) return;
            string subject = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).PortfolioID;
            string strategyID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).StrategyID;
            string versionID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).VersionID;

            try
            {
                G55 message = new G55();
                message.MessageType = "G55";
                message.PortfolioID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).PortfolioID;
                message.CodeID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).StrategyID;
                message.VersionID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).VersionID;
                message.ReserveString = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).ClientMode + "_" + formHandle;
                message.SendMsg();

            }
            catch (Exception exc)
            {
                log.Error(exc);
                BaseControl.BaseMessageBox.Show("发送消息出现异常！");
                return;
            }
        }

        /// <summary>
        /// Writes every line of the Scintilla editor, one WriteLine each, to a file picked in a
        /// save dialog; cancelling the dialog or an empty file name writes nothing.
        /// </summary>
        public void saveToFile(IWin32Window frm, Scintilla sc)
        {
            SaveFileDialog chooser = new SaveFileDialog();
            chooser.Filter = "文本文件 (*.txt)|*.txt|所有文件 (*.*)|*.*||";
            if (chooser.ShowDialog() == DialogResult.Cancel)
                return;
            string fileName = "";
            if (chooser.FileName != null)
            {
                fileName = chooser.FileName.ToString();
            }
            // An existing file that is not read-only is deleted first, so the Append mode below
            // starts from an empty file instead of adding to old text.
            if (File.Exists(fileName) && (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == 0)
            {
                File.Delete(fileName);
            }
            //判断输入的文件目录是否为空
            if (fileName != null && fileName.Trim().Length > 0)
            {
                //打开命令输出文件        
                FileInfo file = new FileInfo(fileName);
                // Reached for an existing read-only file, since writable ones were deleted above;
                // the user must confirm before it is overwritten, and declining writes nothing.
                if (((System.IO.FileAttributes)(file.Attributes)).ToString().IndexOf("ReadOnly") != -1)
                {
                    //提示文件已经存在并且是只读，是否继续   
                    if (BaseControl.BaseMessageBox.Show(frm, "要导出的文件已经存在并且是只读，是否继续？", "文件导出",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Clearing the read-only flag lets the delete succeed, so Append then
                        // creates the file from empty.
                        file.Attributes = System.IO.FileAttributes.Normal;
                        File.Delete(fileName);
                        FileStream outStream = new FileStream(fileName, FileMode.Append);
                        StreamWriter sWriter = new StreamWriter(outStream);

                        foreach (ScintillaNet.Line line in sc.Lines)
                        {
                            //循环写入内容   
                            sWriter.WriteLine(line.Text);
                        }
                        // The writer is disposed before the stream so its buffered text is flushed
                        // into the file.
                        sWriter.Dispose();
                        outStream.Dispose();
                    }
                }
                else
                {
                    //打开命令输出文件
                    FileStream outStream = new FileStream(fileName, FileMode.Append);
                    StreamWriter sWriter = new StreamWriter(outStream);

                    foreach (ScintillaNet.Line line in sc.Lines)
                    {
                        //循环写入内容   
                        sWriter.WriteLine(line.Text);
                    }
                    sWriter.Dispose();
                    outStream.Dispose();
                }
            }
           
        }


        
        /// <summary>
        /// Reads alias-to-function mappings from the first line of code text, which must be
        /// followed by a newline; code without one changes nothing. Every "//" is removed, the rest
        /// is split on ':' with empty pieces dropped, and pieces without '.' are skipped. Text
        /// before the first '.' is the alias; after it comes the name and an optional version,
        /// taken as everything after '(' minus the final character. Example: "//A.f(2):B.g\n"
        /// yields A → f with version "2" and B → g with version "".
        /// </summary>
        public void AnalyzeFunctions(string code, Dictionary<string, DebugMonitorFrm.FunctionInfo> functionDic)
        {

            if (code.Contains("\n"))
            {
                int endIndex = code.IndexOf("\n");
                string functionString = code.Substring(0, endIndex);

                functionString = functionString.Replace("//", string.Empty);

                string[] functions = functionString.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                if (functions != null && functions.Length > 0)
                {
                    /*
                     //functions format:
                     //AliasName1.functionName1(functionVersion1):AliasName2.functionName2(functionVersion2)
                    //*/

                    foreach (string function in functions)
                    {
                        if (function.IndexOf(".") != -1)
                        {
                            int index = function.IndexOf(".");
                            string aliasName = function.Substring(0, index);
                            string functionClip = function.Substring(index + 1);

                            string functionName = functionClip;
                            string functionVersion = string.Empty;
                            if (functionClip.IndexOf("(") != -1)
                            {
                                int index2 = functionClip.IndexOf("(");
                                functionName =  functionName.Substring(0, index2);

                                functionVersion = functionClip.Substring(index2 + 1);
                                functionVersion = functionVersion.Substring(0,functionVersion.Length-1);
                            }

                            DebugMonitorFrm.FunctionInfo info = new DebugMonitorFrm.FunctionInfo();
                            info.functionName = functionName;
                            info.functionVersion = functionVersion;

                            // Indexer assignment, so a repeated alias overwrites the earlier entry
                            // instead of throwing.
                            functionDic[aliasName] = info;
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Returns the function catalog, fetching it only while the cached table is empty. On
        /// disconnect, a null or rejected response, or an exception, the table is returned as it
        /// stands; rows added before an exception stay and are served from the cache on later
        /// calls.
        /// </summary>
        public DataTable GetAllFunctionInfo()
        {
            if (m_FunctionsDT != null && m_FunctionsDT.Rows.Count > 0)
            {
                return m_FunctionsDT;
            }

            if (CallBackClass.IsConnectState == false)
            {
                BaseControl.BaseMessageBox.Show("服务器已断开连接。", CommonClass.DtsMsgTitle,
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return m_FunctionsDT;
            }

            try
            {
                #region 表初始化。

                //这儿一定要清空并重建FunctionDt，否则编辑框的缓冲机制会使次值随内存的使用情况而改变。

                m_FunctionsDT.Clear();

                // Case-sensitive comparisons apply to later lookups on this table; columns are
                // added only on the first fetch, so repeated calls keep one schema.
                m_FunctionsDT.CaseSensitive = true;
                if (m_FunctionsDT.Columns.Count == 0)
                {
                    m_FunctionsDT.Columns.Add("FUNCTION_NAME");
                    m_FunctionsDT.Columns.Add("VERSION");
                    m_FunctionsDT.Columns.Add("RELEASE_NO");
                    m_FunctionsDT.Columns.Add("RELEASE_NOTE");
                    m_FunctionsDT.Columns.Add("FUNCTION_DESCRIPTION");
                    m_FunctionsDT.Columns.Add("RETURN_TYPE");
                    m_FunctionsDT.Columns.Add("CATEGORY");
                    m_FunctionsDT.Columns.Add("USERID");
                    m_FunctionsDT.Columns.Add("PUBLICTYPE");
                }

                #endregion

                G11 request = new G11();
                request.MessageType = "G11";
                // The user ID comes from this session's data, unlike GetAllStrategyInfo, which
                // uses CallBackClass.OwnerID.
                request.UserID = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid).UserID;

                request.SendMsg();
                // GetResponse supplies the reply; one that is missing or not a G11 becomes null
                // and ends the fetch with the table still empty.
                request = request.GetResponse() as G11;

                if (request == null)
                {
                    return m_FunctionsDT;
                }

                // "1" is the only accepted response type; any other shows the mapped reject reason
                // and returns the empty table.
                if (request.ResponseType != "1")
                {
                    BaseControl.BaseMessageBox.Show(CommonClass.getMappingString(request.RejectReason), CommonClass.DtsMsgTitle,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return m_FunctionsDT;
                }

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced in the server text are
                // not fetched.
                xmlDoc.XmlResolver = null;
                string details = request.Details;
                details = CallBackClass.CheckXmlEncoding(details);
                CallBackClass.ConvertToValidXmlStr(ref details);
                xmlDoc.LoadXml(details);
                XmlNodeList nodeList = xmlDoc.SelectNodes("DTS_FUNCTION/FUNCTION_RECORD");

                string publicType = "";

                foreach (XmlNode node in nodeList)
                {
                    // Only name, description, category, public type and user ID are filled;
                    // VERSION, RELEASE_NO, RELEASE_NOTE and RETURN_TYPE stay empty. A record
                    // missing any read element makes SelectSingleNode return null, and the
                    // resulting exception ends the loop.
                    DataRow row = m_FunctionsDT.NewRow();

                    row["FUNCTION_NAME"] = node.SelectSingleNode("NAME").InnerText.Trim();
                    row["FUNCTION_DESCRIPTION"] = node.SelectSingleNode("DESCRIPTION").InnerText.Trim();
                    row["CATEGORY"] = node.SelectSingleNode("CATEGORY").InnerText.Trim();

                    // An empty PUBLIC_TYPE is stored as "0".
                    if (node.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim() == "")
                    {
                        publicType = "0";
                    }
                    else
                    {
                        publicType = node.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim();
                    }
                    row["PUBLICTYPE"] = publicType;

                    row["USERID"] = node.SelectSingleNode("USERID").InnerText.Trim();

                    m_FunctionsDT.Rows.Add(row);
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
                BaseControl.BaseMessageBox.Show(exc.Message, CommonClass.DtsMsgTitle,
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return m_FunctionsDT;
        }

        /// <summary>
        /// Returns the strategy catalog with the same cache-then-fetch rule as GetAllFunctionInfo,
        /// requested under CallBackClass.OwnerID. There is no connection check first, and
        /// PUBLIC_TYPE is stored as received, empty included.
        /// </summary>
        public DataTable GetAllStrategyInfo()
        {
            if (strategyDT != null && strategyDT.Rows.Count > 0)
            {
                return strategyDT;
            }
            try
            {
                // The lock serialises the clear-and-refill of rows between threads that reach it
                // while the table is empty.
                lock (strategyDT)
                {
                    // The schema is built only on the first call, when the table has no columns.
                    if (strategyDT.Columns.Count == 0) InitStrategyDT();

                    //这儿一定要清空，否则位于控件的记录会使次值随内存的使用情况而改变。

                    strategyDT.Rows.Clear();

                    G13 request = new G13();
                    request.MessageType = "G13";
                    request.UserID = CallBackClass.OwnerID;

                    request.SendMsg();
                    request = request.GetResponse() as G13;

                    if (request == null)
                    {
                        return strategyDT;
                    }

                    // A rejected request shows the reason and leaves the table empty.
                    if (request.ResponseType != "1")
                    {
                        BaseControl.BaseMessageBox.Show("无法取得策略，" + CommonClass.getMappingString(request.RejectReason), CommonClass.DtsMsgTitle,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        string details = request.Details;
                        details = CallBackClass.CheckXmlEncoding(details);
                        CallBackClass.ConvertToValidXmlStr(ref details);
                        xmlDoc.LoadXml(details);
                        XmlNodeList nodeList = xmlDoc.SelectNodes("DTS_STRATEGY/STRATEGY_RECORD");

                        foreach (XmlNode node in nodeList)
                        {
                            DataRow row = strategyDT.NewRow();
                            // STRATEGY_ID takes the record's ID element; VERSION, RELEASE_NO and
                            // RELEASE_NOTE are left empty.
                            row["STRATEGY_ID"] = node.SelectSingleNode("ID").InnerText.Trim();
                            row["STRATEGY_NAME"] = node.SelectSingleNode("NAME").InnerText.Trim();
                            row["DESCRIPTION"] = node.SelectSingleNode("DESCRIPTION").InnerText.Trim();
                            row["CATEGORY"] = node.SelectSingleNode("CATEGORY").InnerText.Trim();
                            row["USERID"] = node.SelectSingleNode("USERID").InnerText.Trim();
                            row["PUBLICTYPE"] = node.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim();
                            strategyDT.Rows.Add(row);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
                BaseControl.BaseMessageBox.Show("取得策略错误:" + exc.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return strategyDT;

            }

            return strategyDT;
        }

        /// <summary>
        /// Defines the nine string columns of the strategy table; GetAllStrategyInfo calls it only
        /// while the table has none.
        /// </summary>
        void InitStrategyDT()
        {
            strategyDT.Columns.Add("STRATEGY_ID");
            strategyDT.Columns.Add("STRATEGY_NAME");
            strategyDT.Columns.Add("VERSION");
            strategyDT.Columns.Add("RELEASE_NO");
            strategyDT.Columns.Add("RELEASE_NOTE");
            strategyDT.Columns.Add("DESCRIPTION");
            strategyDT.Columns.Add("CATEGORY");
            strategyDT.Columns.Add("USERID");
            strategyDT.Columns.Add("PUBLICTYPE");
        }

        //加载配置文件ClientConfig.xml中获得超时秒数
        private int GetOverTimeSecond()
        {
            // Reads the integer at SOHS/Options/second in ClientConfig.xml in the startup
            // directory; a missing file, a missing node or non-numeric text is logged and yields
            // 30.
            try
            {
                string fileName = Application.StartupPath + @"\ClientConfig.xml";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fileName);
                int value = int.Parse(xmlDoc.SelectSingleNode("SOHS/Options/second").InnerText);

                return value;
            }
            catch (Exception exc)
            {
                log.Error(exc);
                return 30;
            }
        }

    }
}
