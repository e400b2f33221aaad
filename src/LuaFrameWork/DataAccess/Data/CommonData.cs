/*
 * Caches, in static DataTables shared by the process, the strategy, published-version and function
 * lists the server returns for G13, G03 and G11 messages, and reads or writes XML files on disk.
 * Each fetch sends a message, takes its reply from GetResponse, treats any ResponseType other than
 * "1" as a rejection, cleans the Details XML through CallBackClass and turns each record element
 * into a row. Columns are created on demand by the Init methods. Version lookups build on profile
 * rows in PublishedStrategyDT and reload them when a strategy is missing. File reads wait for
 * other processes to release the file, then retry parsing with cleaned text.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using LuaFrameWork;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork.Messages;
using System.Threading;
using LuaFrameWork.SMGui.Common;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Text.RegularExpressions;
using System.Reflection;
using log4net;

namespace DataAccess.Data
{
    /// <summary>
    /// Every member is static, so all callers in the process read and replace the same tables and
    /// values.
    /// </summary>
    public class CommonData
    {
        /// <summary>
        /// Logger named after this class; it receives fetch failures, column-name dumps and
        /// file-handling messages.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 文件访问DLL导入方法
        /// 官方说明：https://msdn.microsoft.com/en-us/library/windows/desktop/aa363858(v=vs.85).aspx
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileAccess"></param>
        /// <param name="fileShare"></param>
        /// <param name="securityAttributes"></param>
        /// <param name="creationDisposition"></param>
        /// <param name="flags"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string fileName,
            [MarshalAs(UnmanagedType.U4)] FileAccess fileAccess,
            [MarshalAs(UnmanagedType.U4)] FileShare fileShare,
            IntPtr securityAttributes,
            [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,
            int flags,
            IntPtr template);

        /// <summary>
        /// Holds one profile row per strategy from G13 and, after GetReleaseVersion, extra rows per
        /// version and publish type; its columns come from InitPublishedStrategyDT.
        /// </summary>
        private static DataTable m_PublishedStrategyDT = new DataTable();//套餐
        /// <summary>
        /// Filled by GetStrategies() with server records joined to local charge data;
        /// GetStrategies(userID) also uses its schema as the template for a private copy.
        /// </summary>
        private static DataTable m_StrategyDT = new DataTable();//策略     
        /// <summary>
        /// Reachable only through FunctionAllVersionsDT; no method in this class fills it.
        /// </summary>
        private static DataTable m_FunctionAllVersionsDT = new DataTable();//函数的所有版本
        private static DataTable m_StrategyAllVersionDT = new DataTable();//策略的所有版本     
        /// <summary>
        /// Named "Functions"; LoadAllFunction fills it, and InitFunctionDT makes its string
        /// comparisons case-sensitive.
        /// </summary>
        private static DataTable m_FunctionsDT = new DataTable("Functions");//函数
        /// <summary>
        /// Starts null, unlike the tables above, so readers must check for null until something
        /// assigns it.
        /// </summary>
        private static DataTable m_CustomTemplateDBAccessDT = null;//个性化模版的数据源
        /// <summary>
        /// Starts null; this class only stores the thread so other code can reach it through
        /// LoginThread.
        /// </summary>
        private static Thread m_LoginThread = null;//当模板在登录界面打开时，需要启动线程

        /// <summary>
        /// Starts null and changes only through the PortfolioStrategyDT setter.
        /// </summary>
        private static DataTable m_PortfolioStrategyDT = null;//套餐内策略列表
        public static DataTable PortfolioStrategyDT
        {
            get { return CommonData.m_PortfolioStrategyDT; }
            set { CommonData.m_PortfolioStrategyDT = value; }
        }

        /// <summary>
        /// The setter swaps the shared instance. Methods here lock on whatever instance the getter
        /// returns at that moment, so a swap during a fetch means the old and new tables are locked
        /// separately.
        /// </summary>
        public static DataTable PublishedStrategyDT
        {
            get { return CommonData.m_PublishedStrategyDT; }
            set { CommonData.m_PublishedStrategyDT = value; }
        }

        /// <summary>
        /// A replacement table becomes the lock target for GetStrategies(); if it has no columns,
        /// InitStrategyDT adds them on the next fetch.
        /// </summary>
        public static DataTable StrategyDT
        {
            get { return CommonData.m_StrategyDT; }
            set { CommonData.m_StrategyDT = value; }
        }

        public static DataTable FunctionAllVersionsDT
        {
            get { return CommonData.m_FunctionAllVersionsDT; }
            set { CommonData.m_FunctionAllVersionsDT = value; }
        }

        public static DataTable StrategyAllVersionDT
        {
            get { return CommonData.m_StrategyAllVersionDT; }
            set { CommonData.m_StrategyAllVersionDT = value; }
        }

        public static DataTable CustomTemplateDBAccessDT
        {
            get { return CommonData.m_CustomTemplateDBAccessDT; }
            set { CommonData.m_CustomTemplateDBAccessDT = value; }
        }

        public static Thread LoginThread
        {
            get { return CommonData.m_LoginThread; }
            set { CommonData.m_LoginThread = value; }
        }

        public static DataTable FunctionsDT
        {
            get { return CommonData.m_FunctionsDT; }
            set { CommonData.m_FunctionsDT = value; }
        }

        /// <summary>
        /// Cached timeout in seconds; 0 doubles as the "not loaded yet" marker.
        /// </summary>
        private static int m_OverTimeSecond = 0;
        /// <summary>
        /// Loads the value from the config file on first use. Because 0 also means not loaded, a
        /// configured value of 0 makes every call read the file again.
        /// </summary>
        public static int GetOverTimeSecond()
        {
            if (m_OverTimeSecond == 0)
            {
                GetOverTimeSecondFromConfig();
            }
            return m_OverTimeSecond;
        }

        /// <summary>
        /// Reads the SOHS/Options/second element of ClientConfig.xml in the DB directory. If
        /// GetDataFromXML leaves the document empty, for example because the file stayed locked,
        /// SelectSingleNode returns null and the resulting exception is logged and rethrown; a
        /// non-numeric value throws FormatException the same way.
        /// </summary>
        private static void GetOverTimeSecondFromConfig()
        {
            try
            {
                string path = CallBackClass.GetDBDirectory() + "\\ClientConfig.xml";
                XmlDocument configDoc = new XmlDocument();
                GetDataFromXML(configDoc, path);
                m_OverTimeSecond = int.Parse(configDoc.SelectSingleNode("SOHS/Options/second").InnerText);
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("CommonData", ex);
                // m_OverTimeSecond is not assigned when this path runs, so it stays 0 and the next
                // GetOverTimeSecond call reads the file again.
                throw;
            }
        }


        /// <summary>
        /// 得到策略
        /// 策略ID 策略名称 策略版本，策略版本描述
        /// </summary>
        public static void InitPublishStrategyDataTable(bool isRefresh)
        {
            try
            {
                // A refresh empties the table, including version rows that GetReleaseVersion added
                // for any strategy.
                if (isRefresh) PublishedStrategyDT.Rows.Clear();
                // Without a refresh, any existing rows count as a valid cache and the server is
                // not asked.
                if (PublishedStrategyDT.Rows.Count > 0) return;
                // The request carries the current owner's ID, so the list is the one the server
                // returns for that user.
                G13 getStrategyMsg = new G13();
                getStrategyMsg.MessageType = "G13";
                getStrategyMsg.UserID = CallBackClass.OwnerID;
                getStrategyMsg.SendMsg();

                getStrategyMsg = getStrategyMsg.GetResponse() as G13;

                // A null reply returns quietly, with no dialog and no log entry; after a refresh
                // the table is left empty.
                if (null == getStrategyMsg)
                {
                    return;
                }
                // Any ResponseType other than "1" is a rejection; RejectReason is mapped to
                // display text through CommonClass.getMappingString.
                if (getStrategyMsg.ResponseType != "1")
                {
                    BaseMessageBox.Show(CommonClass.getMappingString(getStrategyMsg.RejectReason), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver keeps the parser from fetching external DTDs or entities named
                // in the server text.
                xmlDoc.XmlResolver = null;
                string xmlContent = getStrategyMsg.Details;

                //记事本格式转换
                xmlContent = CallBackClass.CheckXmlEncoding(xmlContent);
                // CheckXmlEncoding returns the text to use and ConvertToValidXmlStr rewrites it in
                // place through ref; both run before LoadXml so only the cleaned text is parsed.
                CallBackClass.ConvertToValidXmlStr(ref xmlContent);
                xmlDoc.LoadXml(xmlContent);
                XmlNodeList xmlNodeList = xmlDoc.SelectNodes("DTS_STRATEGY/STRATEGY_RECORD");

                // Columns must exist before NewRow; this call does nothing when they were already
                // created.
                InitPublishedStrategyDT();

                foreach (XmlNode node in xmlNodeList)
                {
                    DataRow row = PublishedStrategyDT.NewRow();
                    // Each of these child elements is required. A record missing one makes
                    // SelectSingleNode return null, the InnerText access throws, and the catch
                    // reports the failure while rows added so far stay in the table.
                    row["STRATEGY_ID"] = node.SelectSingleNode("ID").InnerText.Trim();
                    row["STRATEGY_NAME"] = node.SelectSingleNode("NAME").InnerText.Trim();
                    row["DESCRIPTION"] = node.SelectSingleNode("DESCRIPTION").InnerText.Trim();
                    row["CATEGORY"] = node.SelectSingleNode("CATEGORY").InnerText.Trim();
                    row["USERID"] = node.SelectSingleNode("USERID").InnerText.Trim();
                    row["PUBLICTYPE"] = node.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim();
                    // The lock is taken per row, so other threads may read the table between adds
                    // and see a partly loaded list.
                    lock (PublishedStrategyDT)
                    {
                        PublishedStrategyDT.Rows.Add(row);
                    }
                }
            }
            catch (System.Exception err)
            {
                log.Error(err);
                // Logs the current column names, which shows whether the schema existed when the
                // failure happened.
                StringBuilder strBuilder = new StringBuilder();
                foreach (DataColumn d in PublishedStrategyDT.Columns)
                {
                    strBuilder.AppendFormat("{0},", d.ColumnName);
                }
                log.DebugFormat("InitPublishStrategyDataTable columnName :{0}", strBuilder.ToString());
                BaseMessageBox.Show("无法获得策略列表！" + err.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 得到策略对应的版本的信息。
        /// 只对策略Id对应的版本进行刷新
        /// 根据strategyID 策略类型。
        /// 决定行是否增加或修改。
        /// 增加行的话，row["CATEGORY"] = category;
        /// </summary>
        /// <param name="strategyID"></param>
        public static void GetReleaseVersion(string strategyID)
        {
            DataRow[] rows;
            // Finds the profile row under the table lock; the filter embeds strategyID inside
            // single quotes.
            lock (PublishedStrategyDT)
            {
                rows = PublishedStrategyDT.Select("STRATEGY_ID = '" + strategyID + "'");
            }

            // An unknown ID forces a full reload of the strategy list, which also drops version
            // rows already loaded for other strategies; if the ID is still absent, nothing is
            // requested.
            if (rows.Length == 0)
            {
                InitPublishStrategyDataTable(true);
                rows = PublishedStrategyDT.Select("STRATEGY_ID = '" + strategyID + "'");
                if (rows.Length == 0) return;
            }
            // The first match supplies name, category and owner for every version row. After
            // earlier calls it can be a version row instead of the profile row, but those copy the
            // same values.
            DataRow profileRow = rows[0];

            try
            {
                G03 getVersionMsg = new G03();

                getVersionMsg.CodeID = strategyID;
                // CodeType "2" is sent with the strategy ID. The "UserID" lookups below resolve to
                // the USERID column because DataRow column names match case-insensitively when no
                // exact match exists, so the request goes out under the strategy's owner.
                getVersionMsg.CodeType = "2";
                getVersionMsg.ReserveString = "";
                getVersionMsg.MessageType = "G03";
                getVersionMsg.UserID = profileRow["UserID"].ToString();
                getVersionMsg.SendMsg();

                getVersionMsg = getVersionMsg.GetResponse() as G03;
                if (null == getVersionMsg)
                {
                    return;
                }

                if (getVersionMsg.ResponseType != "1")
                {
                    string rejectReason = getVersionMsg.RejectReason;
                    string errMsg = CommonClass.getMappingString(rejectReason);
                    string ss = string.Format("无法获得策略版本树 rejectReason:{0} msg :{1} strategyID:{2}", rejectReason, errMsg, strategyID);
                    log.Debug(ss);
                    // The shared flag lets only one rejection dialog show at a time; while it is
                    // set, other callers only log. It is cleared once Show returns.
                    if (!CallBackClass.G03MsgOvertimeDialogIsShow)
                    {
                        CallBackClass.G03MsgOvertimeDialogIsShow = true;
                        BaseMessageBox.Show("无法获得策略“" + getVersionMsg.CodeID + "”的版本树" + CommonClass.getMappingString(getVersionMsg.RejectReason), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        CallBackClass.G03MsgOvertimeDialogIsShow = false;
                    }
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                string xmlContent = getVersionMsg.Details;

                xmlContent = CallBackClass.CheckXmlEncoding(xmlContent);
                CallBackClass.ConvertToValidXmlStr(ref xmlContent);
                xmlDoc.LoadXml(xmlContent);
                log.InfoFormat("GetReleaseVersion,XML:{0}", xmlContent);
                // SubversionXML picks the version nodes and parseXMLNodeList turns them into a
                // table; Select with an empty filter and "ITEM_TEXT" as sort returns every row
                // ordered by ITEM_TEXT.
                XmlNodeList versionNodeList = SubversionXML.GetXmlNodeList(xmlDoc);
                DataRow[] versionRows = (CommonClass.parseXMLNodeList(versionNodeList)).Select("", "ITEM_TEXT");

                // Makes sure the VERSION, RELEASE_NO, PUBLISH_TYPE and RELEASE_NOTE columns exist
                // before the version rows are built.
                InitPublishedStrategyDT();

                foreach (DataRow versionRow in versionRows)
                {
                    DataRow row = PublishedStrategyDT.NewRow();
                    row["STRATEGY_ID"] = profileRow["STRATEGY_ID"];
                    row["STRATEGY_NAME"] = profileRow["STRATEGY_NAME"];
                    // DESCRIPTION takes the version's submit description, not the strategy's own
                    // description.
                    row["DESCRIPTION"] = versionRow["SUBMIT_DESCRIPTION"];
                    row["CATEGORY"] = profileRow["CATEGORY"];
                    row["USERID"] = profileRow["UserID"].ToString();
                    row["VERSION"] = versionRow["ITEM_TAG"].ToString();
                    row["RELEASE_NO"] = versionRow["RELEASE_NO"].ToString();
                    row["PUBLISH_TYPE"] = versionRow["PUBLISH_TYPE_NO"].ToString();
                    row["RELEASE_NOTE"] = versionRow["PUBLISH_DESCRIPTION"].ToString();
                    lock (PublishedStrategyDT)
                    {
                        // A row with the same strategy, version and publish type is replaced.
                        // Example: fetching strategy S1 twice with version 1.0 and publish type 2
                        // leaves one such row, not two. The profile row has no VERSION value, so
                        // no returned version matches it and it stays.
                        DataRow[] rowRelease = PublishedStrategyDT.Select(string.Format("STRATEGY_ID='{0}' and VERSION='{1}' and PUBLISH_TYPE ='{2}'",
                            strategyID, row["VERSION"].ToString(), row["PUBLISH_TYPE"].ToString()));
                        Console.WriteLine("STRATEGY_ID='{0}' and VERSION='{1}' and PUBLISH_TYPE ='{2}' RELEASE_NO:'{3}'  -- RELEASE_NOTE:'{4}'",
                             strategyID, row["VERSION"].ToString(), row["PUBLISH_TYPE"].ToString(), row["PUBLISH_TYPE"], row["RELEASE_NOTE"]);
                        // Delete on a row added since the last AcceptChanges removes it outright;
                        // other rows are only marked deleted, and the default Select skips them.
                        if (rowRelease.Length > 0)
                        { rowRelease[0].Delete(); }
                        PublishedStrategyDT.Rows.Add(row);
                    }

                }
            }
            catch (System.Exception err)
            {
                // Failures here are only logged with the column list; unlike the list loaders, no
                // dialog is shown.
                StringBuilder strBuilder = new StringBuilder();
                foreach (DataColumn d in PublishedStrategyDT.Columns)
                {
                    strBuilder.AppendFormat("{0},", d.ColumnName);
                }
                log.InfoFormat("GetReleaseVersion columnName :{0}", strBuilder.ToString());
                log.Error(err);
            }
        }

        /// <summary>
        /// 得到策略对应的版本的信息。
        /// 只对策略Id对应的版本进行刷新
        /// 根据strategyID 策略类型。
        /// 决定行是否增加或修改。
        /// 增加行的话，row["CATEGORY"] = category;
        /// </summary>
        /// <param name="strategyID"></param>
        public static DataTable GetReleaseVersion_DT(string strategyID)
        {
            // Same lookup, request and parsing as GetReleaseVersion, but the version rows go into
            // a separate table returned to the caller; the shared table changes only through the
            // reload fallback and InitPublishedStrategyDT.
            DataRow[] rows;
            lock (PublishedStrategyDT)
            {
                rows = PublishedStrategyDT.Select("STRATEGY_ID = '" + strategyID + "'");
            }

            if (rows.Length == 0)
            {
                InitPublishStrategyDataTable(true);
                rows = PublishedStrategyDT.Select("STRATEGY_ID = '" + strategyID + "'");
                // Returns null rather than an empty table when the strategy is unknown, the reply
                // is missing or rejected, or parsing fails; callers must check for null.
                if (rows.Length == 0) return null;
            }
            DataRow profileRow = rows[0];

            try
            {
                G03 getVersionMsg = new G03();


                getVersionMsg.CodeID = strategyID;
                getVersionMsg.CodeType = "2";
                getVersionMsg.ReserveString = "";
                getVersionMsg.MessageType = "G03";
                getVersionMsg.UserID = profileRow["UserID"].ToString();
                getVersionMsg.SendMsg();

                getVersionMsg = getVersionMsg.GetResponse() as G03;
                if (null == getVersionMsg)
                {
                    return null;
                }

                if (getVersionMsg.ResponseType != "1")
                {
                    string rejectReason = getVersionMsg.RejectReason;
                    string errMsg = CommonClass.getMappingString(rejectReason);
                    string ss = string.Format("无法获得策略版本树 rejectReason:{0} msg :{1} strategyID:{2}", rejectReason, errMsg, strategyID);
                    log.Debug(ss);
                    if (!CallBackClass.G03MsgOvertimeDialogIsShow)
                    {
                        CallBackClass.G03MsgOvertimeDialogIsShow = true;
                        BaseMessageBox.Show("无法获得策略“" + getVersionMsg.CodeID + "”的版本树" + CommonClass.getMappingString(getVersionMsg.RejectReason), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        CallBackClass.G03MsgOvertimeDialogIsShow = false;
                    }
                    return null;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                string xmlContent = getVersionMsg.Details;
                xmlContent = CallBackClass.CheckXmlEncoding(xmlContent);
                CallBackClass.ConvertToValidXmlStr(ref xmlContent);
                xmlDoc.LoadXml(xmlContent);
                XmlNodeList versionNodeList = SubversionXML.GetXmlNodeList(xmlDoc);
                DataRow[] versionRows = (CommonClass.parseXMLNodeList(versionNodeList)).Select("", "ITEM_TEXT");

                // Columns are created first because Clone copies only the schema, without rows,
                // into dt.
                InitPublishedStrategyDT();
                log.InfoFormat("GetReleaseVersion_DT XML:{0}", xmlContent);
                DataTable dt = PublishedStrategyDT.Clone();
                foreach (DataRow versionRow in versionRows)
                {
                    DataRow row = dt.NewRow();
                    row["STRATEGY_ID"] = profileRow["STRATEGY_ID"];
                    row["STRATEGY_NAME"] = profileRow["STRATEGY_NAME"];
                    row["DESCRIPTION"] = versionRow["SUBMIT_DESCRIPTION"];
                    row["CATEGORY"] = profileRow["CATEGORY"];
                    row["USERID"] = profileRow["UserID"].ToString();
                    row["VERSION"] = versionRow["ITEM_TAG"].ToString();
                    row["RELEASE_NO"] = versionRow["RELEASE_NO"].ToString();
                    row["PUBLISH_TYPE"] = versionRow["PUBLISH_TYPE_NO"].ToString();
                    row["RELEASE_NOTE"] = versionRow["PUBLISH_DESCRIPTION"].ToString();
                    // The replace check runs against dt alone, so when the reply lists the same
                    // version and publish type twice, the later entry wins.
                    DataRow[] rowRelease = dt.Select(string.Format("STRATEGY_ID='{0}' and VERSION='{1}' and PUBLISH_TYPE ='{2}'",
                        strategyID, row["VERSION"].ToString(), row["PUBLISH_TYPE"].ToString()));
                    if (rowRelease.Length > 0)
                    { rowRelease[0].Delete(); }
                    dt.Rows.Add(row);
                }
                return dt;
            }
            catch (System.Exception err)
            {


                StringBuilder strBuilder = new StringBuilder();
                foreach (DataColumn d in PublishedStrategyDT.Columns)
                {
                    strBuilder.AppendFormat("{0},", d.ColumnName);
                }
                log.InfoFormat("GetReleaseVersion_DT columnName :{0}", strBuilder.ToString());
                log.Error(err);
            }
            return null;
        }

        /// <summary>
        /// 得到所有的策略信息，包括策略名称，策略ID，策略版本。
        /// </summary>
        public static void GetStrategies()
        {
            try
            {

                // The whole fetch, including the server round trip and the local database query,
                // runs while holding the lock on the StrategyDT instance, so other code locking
                // that table waits.
                lock (CommonData.StrategyDT)
                {
                    // InitStrategyDT has no guard of its own, so columns are added only while the
                    // table has none.
                    if (StrategyDT.Columns.Count == 0)
                    {
                        InitStrategyDT();
                    }
                    // Rows are cleared before the request, so a missing or rejected reply leaves
                    // the table empty.
                    StrategyDT.Rows.Clear();
                    G13 getStrategyMsg = new G13();

                    getStrategyMsg.MessageType = "G13";
                    getStrategyMsg.UserID = CallBackClass.OwnerID;
                    getStrategyMsg.SendMsg();

                    getStrategyMsg = getStrategyMsg.GetResponse() as G13;
                    if (null == getStrategyMsg)
                    {
                        return;
                    }

                    if (getStrategyMsg.ResponseType != "1")
                    {
                        BaseMessageBox.Show("无法取得策略，" + CommonClass.getMappingString(getStrategyMsg.RejectReason), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;

                    string xmlContent = getStrategyMsg.Details;

                    //记事本格式转换
                    xmlContent = CallBackClass.CheckXmlEncoding(xmlContent);

                    CallBackClass.ConvertToValidXmlStr(ref xmlContent);
                    xmlDoc.LoadXml(xmlContent);

                    DTSStrategyListTableAccess oDTSStrategyListTableAccess = new DTSStrategyListTableAccess();
                    // Charge and public-version data come from the local DTSStrategyListTable
                    // through the client session; the whole table is loaded once per call and
                    // searched for each record.
                    DataTable tableDTSStrategyList = oDTSStrategyListTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, " SELECT ChargeDescription, PublicVersionID,IsCharge,StrategyID FROM DTSStrategyListTable ");

                    XmlNodeList xmlNodeList = xmlDoc.SelectNodes("DTS_STRATEGY/STRATEGY_RECORD");

                    foreach (XmlNode node in xmlNodeList)
                    {
                        DataRow row = m_StrategyDT.NewRow();
                        row["STRATEGY_ID"] = node.SelectSingleNode("ID").InnerText.Trim();
                        row["STRATEGY_NAME"] = node.SelectSingleNode("NAME").InnerText.Trim();
                        row["DESCRIPTION"] = node.SelectSingleNode("DESCRIPTION").InnerText.Trim();
                        row["CATEGORY"] = node.SelectSingleNode("CATEGORY").InnerText.Trim();
                        row["USERID"] = node.SelectSingleNode("USERID").InnerText.Trim();
                        row["PUBLICTYPE"] = node.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim();
                        // Joins on StrategyID. Example: record S1 with a local row whose IsCharge
                        // is DBNull, ChargeDescription " x " and PublicVersionID "3" gives
                        // ColumnCostType "0", ColumnCostDescription "x" and VERSION "3".
                        DataRow[] rows = tableDTSStrategyList.Select("StrategyID='" + row["STRATEGY_ID"] + "'");

                        if (rows != null && rows.Length > 0)
                        {
                            row["ColumnCostType"] = ConvertToString(rows[0]["IsCharge"], true);
                            row["ColumnCostDescription"] = ConvertToString(rows[0]["ChargeDescription"], false);
                            row["VERSION"] = ConvertToString(rows[0]["PublicVersionID"], false);
                        }
                        else
                        {
                            // Strategies with no local entry get cost type "0" and empty
                            // description and version.
                            row["ColumnCostType"] = "0";
                            row["ColumnCostDescription"] = "";
                            row["VERSION"] = "";
                        }

                        StrategyDT.Rows.Add(row);
                    }
                }

            }
            catch (System.Exception err)
            {
                log.Error(err);

                StringBuilder strBuilder = new StringBuilder();
                foreach (DataColumn d in m_StrategyDT.Columns)
                {
                    strBuilder.AppendFormat("{0},", d.ColumnName);
                }
                log.InfoFormat("GetStrategys columnName :{0}", strBuilder.ToString());
                BaseMessageBox.Show("取得策略错误:" + err.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Public lock that serializes GetStrategies(userID) calls; GetStrategies() locks the
        /// StrategyDT instance instead, so the two overloads do not wait on each other.
        /// </summary>
        public static object m_lockObj = new object();

        /// <summary>
        /// 得到策略
        /// </summary>
        public static DataTable GetStrategies(string userID)
        {
            // Builds a private table per call: columns are ensured on the shared StrategyDT, then
            // Clone copies that schema without rows, and the shared table's rows are never
            // touched.
            DataTable strategyDT;
            lock (m_lockObj)
            {
                if (StrategyDT.Columns.Count == 0)
                {
                    InitStrategyDT();
                }
                strategyDT = StrategyDT.Clone();
                try
                {
                    strategyDT.Rows.Clear();
                    G13 getStrategyMsg = new G13();

                    getStrategyMsg.MessageType = "G13";
                    // Requests the list for the given user instead of the current owner.
                    getStrategyMsg.UserID = userID;
                    getStrategyMsg.SendMsg();

                    getStrategyMsg = getStrategyMsg.GetResponse() as G13;
                    if (null == getStrategyMsg)
                    {
                        // A missing or rejected reply returns the empty clone, not null.
                        return strategyDT;
                    }

                    if (getStrategyMsg.ResponseType != "1")
                    {
                        BaseMessageBox.Show("无法取得策略，" + CommonClass.getMappingString(getStrategyMsg.RejectReason), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return strategyDT;
                    }

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;

                    string xmlContent = getStrategyMsg.Details;

                    //记事本格式转换
                    xmlContent = CallBackClass.CheckXmlEncoding(xmlContent);

                    CallBackClass.ConvertToValidXmlStr(ref xmlContent);
                    xmlDoc.LoadXml(xmlContent);
                    log.InfoFormat("GetStrategys(UserID) XML:{0}", xmlContent);
                    DTSStrategyListTableAccess oDTSStrategyListTableAccess = new DTSStrategyListTableAccess();
                    DataTable tableDTSStrategyList = oDTSStrategyListTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, " SELECT ChargeDescription, PublicVersionID,IsCharge,StrategyID FROM DTSStrategyListTable ");

                    XmlNodeList xmlNodeList = xmlDoc.SelectNodes("DTS_STRATEGY/STRATEGY_RECORD");

                    foreach (XmlNode node in xmlNodeList)
                    {
                        DataRow row = strategyDT.NewRow();
                        row["STRATEGY_ID"] = node.SelectSingleNode("ID").InnerText.Trim();
                        row["STRATEGY_NAME"] = node.SelectSingleNode("NAME").InnerText.Trim();
                        row["DESCRIPTION"] = node.SelectSingleNode("DESCRIPTION").InnerText.Trim();
                        row["CATEGORY"] = node.SelectSingleNode("CATEGORY").InnerText.Trim();
                        row["USERID"] = node.SelectSingleNode("USERID").InnerText.Trim();
                        row["PUBLICTYPE"] = node.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim();
                        DataRow[] rows = tableDTSStrategyList.Select("StrategyID='" + row["STRATEGY_ID"] + "'");
                        if (rows != null && rows.Length > 0)
                        {
                            row["ColumnCostType"] = ConvertToString(rows[0]["IsCharge"], true);
                            row["ColumnCostDescription"] = ConvertToString(rows[0]["ChargeDescription"], false);
                            row["VERSION"] = ConvertToString(rows[0]["PublicVersionID"], false);
                        }
                        else
                        {
                            row["ColumnCostType"] = "0";
                            row["ColumnCostDescription"] = "";
                            row["VERSION"] = "";
                        }
                        strategyDT.Rows.Add(row);
                    }
                }
                catch (System.Exception err)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    foreach (DataColumn d in m_StrategyDT.Columns)
                    {
                        strBuilder.AppendFormat("{0},", d.ColumnName);
                    }
                    log.InfoFormat("GetStrategys-UserID columnName :{0}", strBuilder.ToString());
                    BaseMessageBox.Show("取得策略错误:" + err.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    log.Error(err);
                    // After an exception the rows built before the failure are still returned,
                    // together with the dialog and log entries.
                    return strategyDT;
                }
            }
            return strategyDT;
        }

        /// <summary>
        /// Maps DBNull to "0" when isNum is set and to "" otherwise; any other value is converted
        /// and trimmed. Example: DBNull with isNum true gives "0", and " 12 " gives "12".
        /// </summary>
        private static string ConvertToString(object value, bool isNum)
        {
            if (value is DBNull)
            {
                if (isNum)
                {
                    return "0";
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return Convert.ToString(value).Trim();
            }
        }

        /// <summary>
        /// Adds the StrategyDT columns, all typed as string by Columns.Add(name). A second call
        /// would throw DuplicateNameException, so both callers check Columns.Count first.
        /// </summary>
        public static void InitStrategyDT()
        {
            m_StrategyDT.Columns.Add("STRATEGY_ID");
            m_StrategyDT.Columns.Add("STRATEGY_NAME");
            m_StrategyDT.Columns.Add("VERSION");
            m_StrategyDT.Columns.Add("RELEASE_NO");
            m_StrategyDT.Columns.Add("RELEASE_NOTE");
            m_StrategyDT.Columns.Add("DESCRIPTION");
            m_StrategyDT.Columns.Add("CATEGORY");
            m_StrategyDT.Columns.Add("USERID");
            m_StrategyDT.Columns.Add("PUBLICTYPE");
            m_StrategyDT.Columns.Add("ColumnCostType");
            m_StrategyDT.Columns.Add("ColumnCostDescription");
        }

        /// <summary>
        /// Creates the shared published-strategy schema once; later calls return at once.
        /// VERSION_DES and the cost, status, attachment and application columns are left empty by
        /// the loaders in this class.
        /// </summary>
        public static void InitPublishedStrategyDT()
        {
            if (PublishedStrategyDT.Columns.Count > 0)
            {
                return;
            }
            PublishedStrategyDT.Columns.Add("STRATEGY_ID");
            PublishedStrategyDT.Columns.Add("STRATEGY_NAME");

            PublishedStrategyDT.Columns.Add("VERSION");
            PublishedStrategyDT.Columns.Add("VERSION_DES");
            PublishedStrategyDT.Columns.Add("RELEASE_NO");
            PublishedStrategyDT.Columns.Add("RELEASE_NOTE");
            PublishedStrategyDT.Columns.Add("PUBLISH_TYPE");

            PublishedStrategyDT.Columns.Add("DESCRIPTION");
            PublishedStrategyDT.Columns.Add("CATEGORY");
            PublishedStrategyDT.Columns.Add("USERID");
            PublishedStrategyDT.Columns.Add("PUBLICTYPE");
            PublishedStrategyDT.Columns.Add("ColumnCostType");
            PublishedStrategyDT.Columns.Add("ColumnStatus");
            PublishedStrategyDT.Columns.Add("ColumnCostDescription");
            PublishedStrategyDT.Columns.Add("ColumnHaveAttach");
            PublishedStrategyDT.Columns.Add("AttachFlag");
            PublishedStrategyDT.Columns.Add("ApplicationNum");
            PublishedStrategyDT.Columns.Add("TotalApplicationNum");
        }

        /// <summary>
        /// 得到函数
        /// </summary>
        public static void LoadAllFunction()
        {
            // When disconnected, returns before touching the table, so existing rows stay.
            if (!CallBackClass.IsConnectState)
            {
                BaseMessageBox.Show("服务器已断开连接。", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                if (m_FunctionsDT.Columns.Count == 0)
                {
                    InitFunctionDT();
                }

                // Once connected, rows are cleared before the request, so a missing or rejected
                // reply leaves the table empty; nothing here locks it.
                m_FunctionsDT.Rows.Clear();

                G11 getFunctionListMsg = new G11();

                getFunctionListMsg.MessageType = "G11";
                getFunctionListMsg.UserID = CallBackClass.OwnerID;
                getFunctionListMsg.SendMsg();

                getFunctionListMsg = getFunctionListMsg.GetResponse() as G11;
                if (null == getFunctionListMsg)
                {
                    return;
                }

                if (getFunctionListMsg.ResponseType != "1")
                {
                    BaseMessageBox.Show(CommonClass.getMappingString(getFunctionListMsg.RejectReason), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                string xmlContent = getFunctionListMsg.Details;
                xmlContent = CallBackClass.CheckXmlEncoding(xmlContent);
                CallBackClass.ConvertToValidXmlStr(ref xmlContent);
                xmlDoc.LoadXml(xmlContent);
                XmlNodeList xmlNodeList = xmlDoc.SelectNodes("DTS_FUNCTION/FUNCTION_RECORD");
                String publicType = "";
                foreach (XmlNode node in xmlNodeList)
                {
                    DataRow row = m_FunctionsDT.NewRow();
                    row["FUNCTION_NAME"] = node.SelectSingleNode("NAME").InnerText.Trim();
                    row["FUNCTION_DESCRIPTION"] = node.SelectSingleNode("DESCRIPTION").InnerText.Trim();
                    row["CATEGORY"] = node.SelectSingleNode("CATEGORY").InnerText.Trim();
                    // An empty PUBLIC_TYPE is stored as "0", otherwise the trimmed text; for
                    // example " 1 " becomes "1".
                    if (node.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim().Equals(""))
                        publicType = "0";
                    else
                        publicType = node.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim();
                    row["PUBLICTYPE"] = publicType;
                    row["USERID"] = node.SelectSingleNode("USERID").InnerText.Trim();
                    m_FunctionsDT.Rows.Add(row);
                }
            }
            catch (System.Exception err)
            {
                log.Error(err);
                BaseMessageBox.Show(err.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// CaseSensitive makes Select filters and sorts on this table treat "MA" and "ma" as
        /// different function names. It has no duplicate guard; LoadAllFunction calls it only while
        /// the table has no columns.
        /// </summary>
        private static void InitFunctionDT()
        {
            m_FunctionsDT.CaseSensitive = true;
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

        /// <summary>
        /// 当XML文件超过2G时，选择该方式
        /// </summary>
        public static void SetDataToXml(System.Data.DataTable dt, string filePath)
        {
            // FileMode.Create truncates an existing file, and FileShare.Write lets other writers
            // open it while it is being written.
            try
            {
                //----创建文件流
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                    {
                        // Rows are streamed line by line, so the whole document never has to be
                        // built in memory.
                        sw.WriteLine("<?xml   version=\"1.0\"   encoding=\"UTF-8\"?>");
                        sw.WriteLine("<RecordList>");
                        // A null or empty table still produces an empty RecordList document.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (DataRow row in dt.Rows)
                            {
                                sw.WriteLine("\t" + "<Record>");
                                // Elements are named by column position starting at F3, not by
                                // column name. Example: columns Code and Name with a row ("a<b",
                                // DBNull) produce <F3>a&lt;b</F3> and <F4></F4>.
                                int filedNum = 3;
                                foreach (DataColumn dc in dt.Columns)
                                {
                                    // SecurityElement.Escape replaces <, >, &, quotes and
                                    // apostrophes with entities so field text stays character
                                    // data.
                                    sw.WriteLine(string.Format("<F{0}>{1}</F{0}>", filedNum, row[dc.ColumnName] == null ? string.Empty : System.Security.SecurityElement.Escape(row[dc.ColumnName].ToString())));
                                    filedNum++;
                                }
                                sw.WriteLine("\t" + "</Record>");
                            }
                        }
                        sw.WriteLine("</RecordList>");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and passed to the caller, so a partly written file can be left on disk.
                log.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// 读XML数据到DataSet中
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="filePath"></param>
        public static void GetDataFromXML(System.Data.DataSet ds, string filePath)
        {
            try
            {
                // Waits up to five 200 ms probes for the file to be released, but only logs if it
                // stays busy and still attempts the read with FileShare.ReadWrite.
                if (IsFileUsedbyAnotherProcess(filePath, 200)) { log.InfoFormat("GetDataFromXML ， {0}文件被占用", filePath); }
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        ds.ReadXml(sr);
                    }
                }
            }
            catch (XmlException)
            {
                // Only malformed XML reaches the fallbacks; other exceptions, such as a missing
                // file, go to the caller. This retry rereads the file and strips characters
                // 0x00–0x08, 0x0B, 0x0C and 0x0E–0x1F, keeping tab, line feed and carriage return.
                try
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                        {
                            StringReader strReader = new StringReader(Regex.Replace(sr.ReadToEnd(), @"[\x00-\x08\x0b-\x0c\x0e-\x1f]", ""));
                            ds.ReadXml(strReader);
                            strReader.Dispose();
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error(e);
                    // The last attempt starts again from the raw text, without the
                    // control-character strip, and only escapes lone ampersands through
                    // Encode4XML; its failure is logged and swallowed, so the caller cannot tell
                    // whether ds was filled.
                    try
                    {
                        using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                            {
                                string txt = sr.ReadToEnd();
                                txt = Encode4XML(txt);
                                StringReader strReader = new StringReader(txt);
                                ds.ReadXml(strReader);
                                strReader.Dispose();
                                log.Info("Encode success,get data");
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        log.Error(ee);
                    }
                }

            }
        }

        /// <summary>
        /// 读XML数据到XmlDocument中
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="filePath"></param>
        public static void GetDataFromXML(System.Xml.XmlDocument xmlDoc, string filePath)
        {
            try
            {
                // With no resolver, Load does not fetch DTDs or external entities named in the
                // file.
                xmlDoc.XmlResolver = null;
                // If the file is still busy after the probes, returns without loading, leaving
                // xmlDoc as the caller passed it; only the probe's own log line records this.
                if (IsFileUsedbyAnotherProcess(filePath, 200)) { return; }
                // A missing file passes the probe, which reports it as free, so Load throws
                // FileNotFoundException, which is not caught here.
                xmlDoc.Load(filePath);
            }
            catch (XmlException)
            {
                // Same fallback chain as the DataSet overload, but the retries open with
                // FileShare.Read, so they fail while another process holds the file open for
                // writing.
                try
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                        {
                            StringReader strReader = new StringReader(Regex.Replace(sr.ReadToEnd(), @"[\x00-\x08\x0b-\x0c\x0e-\x1f]", ""));
                            xmlDoc.Load(strReader);
                            strReader.Dispose();
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error(e);
                    try
                    {
                        using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                            {
                                string txt = sr.ReadToEnd();
                                txt = Encode4XML(txt);
                                StringReader strReader = new StringReader(txt);
                                xmlDoc.Load(strReader);
                                strReader.Dispose();
                                log.Info("Encode success,get data");
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        log.Error(ee);
                    }
                }
            }
        }

        /// <summary>
        /// 替换XML中无效的字符
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        private static string Encode4XML(string xmlStr)
        {
            // Escapes each ampersand that does not start a semicolon-terminated reference of 2–6
            // letters, or of # followed by 2–4 digits. For example, "A & B" becomes "A &amp; B".
            // "&lt;" and "&#1234;" are left alone. "&#x41;" and "&#9;" become "&amp;#x41;" and
            // "&amp;#9;".
            Regex regex = new Regex("&(?![a-zA-Z]{2,6};|#[0-9]{2,4};)");
            string temp = regex.Replace(xmlStr, "&amp;");
            return temp;
        }

        /// <summary>
        /// 判断文件是否占用
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="timeout">间隔时间单位:毫秒</param>
        /// <returns></returns>
        public static bool IsFileUsedbyAnotherProcess(string filename, int timeout)
        {
            // Probes up to five times and returns false at the first free probe. Each busy probe
            // is followed by a sleep, so a file that stays locked blocks the caller for about 5 ×
            // timeout; with 200 ms that is about one second before true is returned.
            for (int i = 0; i < 5; i++)
            {
                bool tmp = IsFileUsedbyAnotherProcess_Sub(filename);
                if (tmp == false)
                {
                    return tmp;
                }
                System.Threading.Thread.Sleep(timeout);
            }
            log.InfoFormat("fileName:{0} is used by other process !", filename);
            return true;

        }

        /// <summary>
        /// Treats a file as busy when an exclusive, no-sharing open of the existing file fails. Any
        /// failure counts, including access denied, so a file the process lacks rights to open this
        /// way also reads as in use. A missing file is reported as free.
        /// </summary>
        public static bool IsFileUsedbyAnotherProcess_Sub(string filename)
        {
            if (!File.Exists(filename))
            {
                return false;
            }

            SafeFileHandle handle = CreateFile(filename, FileAccess.ReadWrite, FileShare.None, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero);
            if (handle.IsInvalid)
            {
                return true;
            }
            else
            {
                // The probe handle is closed at once so the probe itself does not keep the file
                // locked.
                handle.Close();
                return false;
            }
        }
        /// <summary>
        /// Retries File.Delete every 20 ms until it succeeds or more than 30 seconds have passed,
        /// logging each failure; returns true on success and false on timeout. File.Delete does not
        /// throw for a missing file, so a path that does not exist returns true at once. The
        /// calling thread is blocked for the whole wait.
        /// </summary>
        public static bool DeleteFile(string filePath)
        {
            DateTime startTimeDt = System.DateTime.Now;
            while (true)
            {
                try
                {
                    System.IO.File.Delete(filePath);
                    log.InfoFormat(string.Format("{0} 删除成功", filePath));
                    return true;
                }
                catch (System.Exception er)
                {
                    log.Error(string.Format("{0} 不能删除", filePath), er);
                }
                // Elapsed time is checked only after a failed attempt, so one last try happens
                // just past the 30-second mark before false is returned.
                TimeSpan ts = System.DateTime.Now - startTimeDt;
                if (ts.TotalSeconds > 30)
                {
                    log.InfoFormat(string.Format("{0} 删除超时", filePath));
                    return false;
                }
                Thread.Sleep(20);
            }
        }
    }
}
