/*
 * Caches each strategy's revision tree, an XML document of DTS elements carrying a revision
 * attribute, in a dictionary and in one file per strategy under a VersionBuffer folder.
 * GetRevisionTree returns whatever is already cached and sends a G03 request carrying the highest
 * cached revision. The G04 reply arrives later in OnSCSEventMessage, which writes or merges the
 * cache file, refreshes the dictionary and passes the merged XML to the listeners registered for
 * that message type. ReloadTree_Sync instead clears the entry and polls until that handler has
 * rewritten the file. Every dictionary access happens under m_lockObj, and GetInstance must run
 * first because it alone sets the cache folder path.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using LuaFrameWork.SCSMessage;
using System.Collections.Generic;
using log4net;
using System.Reflection;
using log4net.Repository;
using System.Windows.Forms;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;


namespace LuaFrameWork.Messages
{
    /// <summary>
    /// One shared instance, created by GetInstance, holds the cache and receives the G04 replies
    /// that fill it.
    /// </summary>
    public class CachedG04 : ISCSEventListener
    {
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Maps a strategy ID to its full revision-tree XML text. An entry can exist without its
        /// file until WriteBufferFile or UpdateBufferFile writes one.
        /// </summary>
        private Dictionary<string, string> m_StrategyVersionInfo = new Dictionary<string, string>();
        static CachedG04 m_CachedG04;
        /// <summary>
        /// Set by each call to the public GetRevisionTree overload and read when a failed G04 reply
        /// arrives, so the most recent caller's choice decides whether that failure shows a message
        /// box.
        /// </summary>
        private bool m_isNeedShowG04MessageBox;
        private static object m_lockObj = new object();
        /// <summary>
        /// Cache folder path ending in a backslash; it stays empty until GetInstance builds it.
        /// </summary>
        private static string m_cachedsvnpath = "";

        public delegate void OnSCSG04EventHander(string strategyID, string xmlDoc);
        /// <summary>
        /// Creates the instance on the first call, registers it as the listener for G04 replies and
        /// builds the cache folder from the startup folder and the login server name; later calls
        /// return the same instance.
        /// </summary>
        public static CachedG04 GetInstance()
        {
            if (m_CachedG04 == null)
            {
                m_CachedG04 = new CachedG04();
                CallBackClass.AddSCSListener("G04", m_CachedG04);
                m_cachedsvnpath = Application.StartupPath + @"\HOST_Data\" + CallBackClass.LoginServerName + @"\VersionBuffer\";
            }
            return m_CachedG04;
        }

        /// <summary>
        /// Checks memory only, so a strategy whose tree exists only on disk reports false until
        /// GetRevisionTree or ReloadTree_Sync loads it.
        /// </summary>
        public bool IsContainsCacheInfo(String strategyID)
        {
            bool b = false;
            lock (m_lockObj)
            {
                b = m_StrategyVersionInfo.ContainsKey(strategyID);
            }
            return (b);
        }

        /// <summary>
        /// Records whether a later failed G04 reply should show a message box, then behaves as the
        /// private overload.
        /// </summary>
        public string GetRevisionTree(string userID, string strategyID, bool isNeedShowErrorMessageBox)
        {
            m_isNeedShowG04MessageBox = isNeedShowErrorMessageBox;
            return GetRevisionTree(userID, strategyID);
        }

        /// <summary>
        /// Returns the cached tree text at once, or empty text when neither memory nor disk has it,
        /// and asks the server for newer revisions. That answer comes back later through the G04
        /// handler, not through this return value.
        /// </summary>
        private string GetRevisionTree(string userID, string strategyID)
        {
            string maxVersionId = "";
            string xmlDoc = "";

            string filePath;
           
            lock (m_lockObj)
            {
                filePath = m_cachedsvnpath + strategyID + ".xml";

                // Memory is checked first, then disk; a tree found on disk is loaded into the
                // dictionary so later calls skip the file read.
                if (m_StrategyVersionInfo.ContainsKey(strategyID))
                {
                    xmlDoc = m_StrategyVersionInfo[strategyID];
                    maxVersionId = GetMaxVersionIDFromXmlDoc(xmlDoc);
                    
                }
                else if(!m_StrategyVersionInfo.ContainsKey(strategyID) && File.Exists(filePath))
                {
                    using (StreamReader sw = new StreamReader(filePath))
                    {
                        m_StrategyVersionInfo[strategyID] = sw.ReadToEnd(); ;
                    }
                    xmlDoc = m_StrategyVersionInfo[strategyID];
                    string tmpMaxVersionId = GetMaxVersionIDFromXmlDoc(xmlDoc);
                    maxVersionId = tmpMaxVersionId;
                }
                else
                {
                    // With nothing cached an empty revision is sent, and the G04 handler stores
                    // whatever comes back as a new cache file.
                    maxVersionId = "";
                }
            }
            // Sent outside m_lockObj; SendG03Msg serialises sends on CallBackClass.Lock4G04
            // instead.
            SendG03Msg(userID, strategyID, maxVersionId); // 异步向交易服务器获取版本号
            return xmlDoc;
        }

        /// <summary>
        /// 同步方式获取版本树
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public string GetRevisionTree_Sync(string userID, string strategyID)
        {
            
            // Waits in GetResponse for the G03 answer itself and neither reads nor updates the
            // cache. It returns null when no response object comes back, empty text on a rejection
            // or any exception, and the tree XML from Details on success.
            try
            {
                G03 g03 = new G03();
                g03.CodeID = strategyID;
                g03.CodeType = "2";
                g03.MessageType = "G03";
                g03.ReserveString = "";
                g03.UserID = userID;
                g03.SendMsg();

                g03 = g03.GetResponse() as G03;
                if (g03 == null)
                {
                    return null;
                }
                else if (g03.ResponseType != "1")
                {
                    string rejectReason = g03.RejectReason;
                    string msg = CommonClass.getMappingString(rejectReason);
                    string logMsg = string.Format("无法获得策略版本树 rejectReason:{0} msg :{1} strategyID:{2}",
                        rejectReason, msg, strategyID);
                    log.Error(logMsg);
                    return "";
                }
                else
                {
                    return g03.Details;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            } 
        }

        /// <summary>
        /// 在需要重新下载tree的时候用
        /// 如果没有读到注意提示可能需要延迟一下
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public string ReloadTree_Sync(string userID, string strategyID)
        {
            // The memory entry and the file are both dropped so that the file reappearing can only
            // mean the G04 handler has stored a fresh reply.
            string filePath = m_cachedsvnpath + strategyID + ".xml";
            String xmlStr = "";

            // The entry is removed under m_lockObj, like the write in the G04 handler.
            lock (m_lockObj)
            {
                if (m_StrategyVersionInfo.ContainsKey(strategyID))
                {
                    m_StrategyVersionInfo.Remove(strategyID);
                }
            }
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            SendG03Msg(userID, strategyID, "");
            DateTime dt = DateTime.Now;
            bool bRet = true;

            // Polls every 100 ms. If the reply is a failure, has empty Details or a root with no
            // child nodes, the handler writes no file, so this loop runs until
            // CommonClass.GetOverTimeSecond() elapses, shows a timeout box and ends with empty
            // text.
            while(!File.Exists(filePath))
            {
                System.Threading.Thread.Sleep(100);
                TimeSpan ts = DateTime.Now - dt;

                if (ts.TotalSeconds >= CommonClass.GetOverTimeSecond())
                {
                    log.DebugFormat("服务器操作超时！无法获取策略/函数版本树信息 strategyID:{0}", strategyID);
                    BaseMessageBox.Show(string.Format("服务器操作超时！无法取得{0}版本树信息!", strategyID), CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    bRet = false;
                    break;
                }
            }

            // The file can exist while still being written by the handler; the read waits on the
            // lock the handler holds while writing.
            lock (m_lockObj)
            {
                if (bRet && File.Exists(filePath))
                {
                    using (StreamReader sr = new StreamReader(filePath))
                    {
                        // The file text becomes the cache entry. After a timeout the entry stays
                        // removed.
                        m_StrategyVersionInfo[strategyID] = sr.ReadToEnd();
                        xmlStr = m_StrategyVersionInfo[strategyID];
                    }
                    
                }
            }

            return xmlStr;
        }

        /// <summary>
        /// Parses the text before finding the highest revision; malformed or empty text throws
        /// XmlException.
        /// </summary>
        public string GetMaxVersionIDFromXmlDoc(string xmlStr)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the text are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlStr);
            return GetMaxVersionIDFromXmlDoc(xmlDoc);
        }

        /// <summary>
        /// Loads from a file path instead of text; the Boolean only tells this overload apart from
        /// the text one.
        /// </summary>
        public string GetMaxVersionIDFromXmlDoc(string filePath,Boolean isfile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);
            return GetMaxVersionIDFromXmlDoc(xmlDoc);
        }
        
        public string GetMaxVersionIDFromXmlDoc(XmlDocument xmlDoc)
        {
            // Selects the DTS child of a revisiontree root whose revision, compared as a number,
            // is strictly greater than every sibling's. For revisions 3, 9 and 5 only 9 qualifies
            // and "9" is returned. If the top revision is shared, as in 9 and 9, nothing qualifies
            // and "0" is returned; the same happens for another root name or an unparsable
            // revision.
            string xpath = "/revisiontree/DTS[not(@revision <= preceding-sibling::DTS/@revision) and not(@revision <=following-sibling::DTS/@revision)]";
            System.Xml.XmlNode node = xmlDoc.DocumentElement.SelectSingleNode(xpath);
            int versionId = 0;
            if (node != null && node.Attributes["revision"] != null)
            {
                int.TryParse(node.Attributes["revision"].Value, out versionId);
            }
            return versionId.ToString(); ;
        }

        /// <summary>
        /// Looks up the release number and note for one version tag in the cached tree, and through
        /// GetRevisionTree also sends a G03 refresh. Empty strings are returned when nothing is
        /// cached, no row matches or parsing fails.
        /// </summary>
        public StrategyReleaseInfo GetStrategyReleaseInfo(string userID, string strategyID,string version)
        {
            StrategyReleaseInfo releaseInfo = new StrategyReleaseInfo("", ""); 
            string xmlDoc = GetInstance().GetRevisionTree(userID, strategyID);

            lock (m_lockObj)
            {
                if (xmlDoc != "")
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    try
                    {
                        CallBackClass.ConvertToValidXmlStr(ref xmlDoc);
                        doc.LoadXml(xmlDoc);
                        XmlNodeList nodelist = SubversionXML.GetXmlNodeList(doc);
                        DataTable dt = CommonClass.parseXMLNodeList(nodelist);
                        // Single quotes are doubled so the tag stays one string literal in the
                        // DataTable filter. A null version formats as an empty tag and matches
                        // only rows whose ITEM_TAG is empty.
                        string safeVersion = version == null ? null : version.Replace("'", "''");
                        // Rows whose PUBLISH_TYPE_NO is '0' are excluded, and the first remaining
                        // row in ITEM_TAG order is used.
                        DataRow[] drs = dt.Select(string.Format("PUBLISH_TYPE_NO <> '0' and ITEM_TAG='{0}'",safeVersion), "ITEM_TAG");
                        if (drs.Length > 0)
                        {
                            releaseInfo.ReleaseNo = drs[0]["RELEASE_NO"].ToString().Trim();
                            releaseInfo.ReleaseNote = drs[0]["PUBLISH_DESCRIPTION"].ToString().Trim();
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
            }
            return releaseInfo;
        }

        /// <summary>
        /// No reply is awaited here; maxVersionID travels in ReserveString, and what comes back is
        /// handled by the G04 listener.
        /// </summary>
        public void SendG03Msg(string userID, string strategyID,string maxVersionID)
        {
            lock (CallBackClass.Lock4G04)
            {
                //向交易服务器获取版本号
                G03 g03 = new G03();
                g03.CodeID = strategyID;
                g03.CodeType = "2";
                g03.MessageType = "G03";
                g03.ReserveString = maxVersionID;
                g03.UserID = userID;
                g03.SendMsg();
            }
        }

        #region ISCSEventListener 成员

        /// <summary>
        /// Entry point for G04 replies. It forwards to the singleton, so the work is done on
        /// m_CachedG04 whichever instance is called.
        /// </summary>
        public  void OnSCSEventMessage(SCSMessage.SCSBaseMessage callBackValue)
        {
            m_CachedG04.SendData2UI(callBackValue);
        }

        private void SendData2UI(SCSMessage.SCSBaseMessage callBackValue)
        {
            // Only ResponseType "1" counts as success. Empty Details, or a root with no child
            // nodes, leaves both the cache and the listeners untouched.
            if (callBackValue.ResponseType == "1")//成功标志
            {
                if (callBackValue.Details.Trim() == string.Empty)
                    return;

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                string mergeXmlDocStr = "";
                try
                {
                    string xmlDocStr = callBackValue.Details;

                    // 由于返回的信息中出现了特殊字符，所以需要将其过滤
                    xmlDocStr = CallBackClass.CheckXmlEncoding(xmlDocStr);

                    // Both clean-ups run before LoadXml, and the cleaned text, not the raw
                    // Details, is what gets cached or merged.
                    CallBackClass.ConvertToValidXmlStr(ref xmlDocStr);

                    xmlDoc.LoadXml(xmlDocStr);

                    if (xmlDoc.DocumentElement.ChildNodes.Count == 0)
                    {
                        return;
                    }

                    // 验证路径是否存在
                    if (!Directory.Exists(m_cachedsvnpath))
                    {
                        Directory.CreateDirectory(m_cachedsvnpath);
                    }

                    // 对象的缓存文件
                    string filePath = GetCacheFilePath(callBackValue.CodeID);

                    // 如果返回消息的保留字段以"-"开头，则该条消息替换旧的缓存数据
                    // 如果本地没有版本信息，则缓存此返回数据
                    if (callBackValue.ReserveString.Length > 0 && callBackValue.ReserveString.Substring(0, 1) == "-")
                    {
                        lock (m_lockObj)
                        {
                            using (StreamWriter sw = new StreamWriter(filePath))
                            {
                                sw.Write(xmlDocStr);
                            }
                        }
                        mergeXmlDocStr = xmlDocStr;
                    }//如果版本文件不存在，缓存该内容
                    else if (!File.Exists(filePath))
                    {
                        lock (m_lockObj)
                        {
                            using (StreamWriter sw = new StreamWriter(filePath))
                            {
                                sw.Write(xmlDocStr);
                            }
                        }
                        mergeXmlDocStr = xmlDocStr;
                    }
                    else
                    {
                        // 本地已有缓存的版本信息，则将返回信息中新于本地最大版本号的部分
                        // 追加到缓存文件中。

                        // 合并新旧版本文件
                        mergeXmlDocStr = MergeG04Message(callBackValue.CodeID, xmlDoc);
                    }
                    log.InfoFormat("After MergeG04Message StrategyID:'{0}'", callBackValue.CodeID);
                    // Written under m_lockObj, like the reads in GetRevisionTree.
                    lock (m_lockObj)
                    {
                        m_StrategyVersionInfo[callBackValue.CodeID] = mergeXmlDocStr;
                    }
                    // 通知相关对象
                    lock (CallBackClass.SCSListenerDic)
                    {
                        if (CallBackClass.SCSListenerDic.ContainsKey(callBackValue.MessageType))
                        {
                            List<ISCSEventListener> listnerList = CallBackClass.SCSListenerDic[callBackValue.MessageType];
                            if (listnerList != null && listnerList.Count > 0)
                            {
                                foreach (ISCSEventListener listner in listnerList)
                                {
                                    listner.OnSCSEventMessage(callBackValue.CodeID, mergeXmlDocStr);
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                    // The raw Details replace any previous Logs\Error.xml, keeping the reply that
                    // failed.
                    File.WriteAllText(Application.StartupPath + @"\Logs\Error.xml", callBackValue.Details);
                }
            }
            else
            {
                // A "No such revision" failure is dropped silently. Other failures are logged and,
                // if the last GetRevisionTree caller asked for it, shown in a message box.
                if (!callBackValue.Details.Contains("No such revision")) // 首版会返回 Detail 为 No such revision 此错误信息
                {
                    string tmpStr = CommonClass.getMappingString(callBackValue.RejectReason);

                    string errorMsg = string.Format("获取版本出错，策略号:{0},错误编号:{1},问题描述:{2}", callBackValue.CodeID, callBackValue.RejectReason, callBackValue.Details + "_" + tmpStr);
                    log.Error(errorMsg);
                    if (m_isNeedShowG04MessageBox)
                    {
                        BaseMessageBox.Show(errorMsg, CommonClass.DtsMsgTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// This interface member does no work here, so if this instance is also among the notified
        /// listeners, the loop above reaches it harmlessly.
        /// </summary>
        public  void OnSCSEventMessage(string strategyID, string xmlDoc)
        {
        }

        public void OnSCSEventMessage(string userID, string strategyID, string version, string content)
        {
            
        }
        #endregion

        /// <summary>
        /// The folder is normalised with a trailing separator so that a sibling folder such as
        /// VersionBufferX cannot pass the prefix test, which ignores case. An ID of "..\x" resolves
        /// one level above the folder and throws ArgumentException.
        /// </summary>
        private static string GetCacheFilePath(string strategyID)
        {
            string baseDir = Path.GetFullPath(m_cachedsvnpath);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string filePath = Path.GetFullPath(Path.Combine(baseDir, strategyID + ".xml"));
            if (!filePath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid strategy ID: " + strategyID);
            }
            return filePath;
        }

        private string MergeG04Message(string strategyID, XmlDocument newDoc)
        {
            // 对象的缓存文件
            string filePath = GetCacheFilePath(strategyID);

            // 旧文件中的最大版本号
            int maxVersionId = int.Parse(GetMaxVersionIDFromXmlDoc(filePath, true));

            // 新文件中大于maxVersionId的部分将被追加到旧文件中
            // 新返回的消息是从最大版本号之后开始记录的，当返回的消息超过一定数量的时候（高达3600条）
            // 消息的返回方式可能与以往的方式并不相同：以往返回的是2被更大的版本号，但是由于本地已经存放
            // 部分版本号，此时将从上次缓存之后的版本号开始返回，此时返回的消息数量增加，但不一定是-2*maxVersionId
            // 相关逻辑不再处理，直接追加返回的所有记录，一般情况下不会有重复记录。

            XmlNode newXmlNode = newDoc.DocumentElement;
            // XPath's > converts both sides to numbers, so the quoted value still compares
            // numerically. With a cached maximum of 7 and reply revisions 6, 8 and 9, only 8 and 9
            // are selected, and only direct DTS children of the root are checked.
            string xpath = string.Format("DTS[@revision>'{0}']", maxVersionId);
            XmlNodeList diffVerList = newXmlNode.SelectNodes(xpath);

            if (diffVerList.Count > 0)
            {
                // 将新版本追加到旧文件中
                XmlDocument docOld = new XmlDocument();
                docOld.XmlResolver = null;
                docOld.Load(filePath);

                foreach (XmlNode xn in diffVerList)
                {
                    // Each selected node is rebuilt in docOld from its inner XML and attributes,
                    // because a node owned by newDoc cannot be appended to another document
                    // directly.
                    XmlElement xe = docOld.CreateElement("DTS");
                    xe.InnerXml = xn.InnerXml;
                    foreach (XmlAttribute xAttr in xn.Attributes)
                    {
                        xe.SetAttribute(xAttr.Name, xAttr.Value);
                    }
                    docOld.DocumentElement.AppendChild(xe);
                }
                docOld.Save(filePath);

            }
            // The file is read back even when nothing was appended, so the full cached tree is
            // always returned.
            string mergedDoc = "";
            using (StreamReader sr = new StreamReader(filePath))
            {
                mergedDoc = sr.ReadToEnd();
            }
            return mergedDoc;
        }

        
        /// <summary>
        /// Clears both caches for the strategy, then calls GetRevisionTree. That call finds
        /// nothing, sends G03 with an empty revision and returns empty text; the fresh tree arrives
        /// later through the G04 handler.
        /// </summary>
        public string RefreshCurrnetStrategyID(string userID,string strategyID)
        {
            string filePath;
            lock (m_lockObj)
            {
                filePath = m_cachedsvnpath + strategyID + ".xml";
                if (File.Exists(filePath))
                    File.Delete(filePath);
                m_StrategyVersionInfo.Remove(strategyID);

            }
            return GetInstance().GetRevisionTree(userID, strategyID);
        }

        /// <summary>
        /// If the file delete throws, the error is logged and the memory entry stays in place.
        /// </summary>
        public void DeleteStrategyCachInfo(string strategyID)
        {
            string filePath;
            lock (m_lockObj)
            {
                filePath = m_cachedsvnpath + strategyID + ".xml";
                try
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    if (m_StrategyVersionInfo.ContainsKey(strategyID))
                        m_StrategyVersionInfo.Remove(strategyID);

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Writes memory entries to disk only for strategies that have no file yet, so existing
        /// files are never overwritten. The first error stops the loop.
        /// </summary>
        public void WriteBufferFile()
        {
            lock (m_lockObj)
            {
                try
                {
                    string filePath = "";
                    if (!Directory.Exists(m_cachedsvnpath))
                    {
                        Directory.CreateDirectory(m_cachedsvnpath);
                    }
                    foreach (KeyValuePair<string, string> item in m_StrategyVersionInfo)
                    {
                        filePath = m_cachedsvnpath + item.Key + ".xml";
                        if (!File.Exists(filePath))
                        {
                            using (StreamWriter sw = new StreamWriter(filePath))
                            {
                                sw.Write(item.Value);
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Replaces the strategy's file with content and sets the memory entry to it. The memory
        /// entry is set even when the file write fails and is logged.
        /// </summary>
        public void UpdateBufferFile(string userID, string strategyID, string content)
        {
            lock (m_lockObj)
            {
                string filePath = m_cachedsvnpath + strategyID + ".xml";

                if (!Directory.Exists(m_cachedsvnpath))
                {
                    Directory.CreateDirectory(m_cachedsvnpath);
                }
                try
                {
                    if (File.Exists(filePath))
                        File.Delete(filePath);

                    using (StreamWriter sw = new StreamWriter(filePath))
                    {
                        sw.Write(content);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                m_StrategyVersionInfo[strategyID] = content;
            }
        }

        
    }

    /// <summary>
    /// Holds the release number and note found for one version tag; as a value type, each holder
    /// gets its own copy.
    /// </summary>
    public struct StrategyReleaseInfo
    {
        private string m_releaseNo;
        private string m_releaseNote;

        public StrategyReleaseInfo(string releaseNo, string releaseNote)
        {
            m_releaseNo = releaseNo;
            m_releaseNote = releaseNote;
        }

        public string ReleaseNo
        {
            get { return m_releaseNo; }
            set { m_releaseNo = value; }
        }

        public string ReleaseNote
        {
            get { return m_releaseNote; }
            set { m_releaseNote = value; }
        }
    }
}
