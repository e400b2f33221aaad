/*
 * Works with two SQLite files through CommonSQLiteHandler. The process table is created on demand
 * and gains any missing columns each time a process-table method runs it through
 * CheckSMProcessTable. The constructor creates or extends the handle and message tables once.
 * Process rows are keyed by this window's main control form handle and updated in place when one
 * exists. Handle rows are keyed by window handle, refreshed on insert, and pruned when the window
 * is gone or the row is dated before today. Statements are composed with string.Format, and string
 * parameters callers pass into them go through EscapeSqlText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LuaFrameWork.SMGui.CustomerControls.NewGraph;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Diagnostics;
using LuaFrameWork.SMGui;
using StrategyStudio.Common;

namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// Singleton over two SQLite files. Process rows live in VELRITORProcessInfo in
    /// VELRITORHandleData.db, while window handles and messages live in SMHandle and SM_Message in
    /// SMData.db.
    /// </summary>
    public class SQLLiteHelper
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static SQLLiteHelper m_instance = null;
        /// <summary>
        /// Static, so both handlers are shared by every caller and already exist when the
        /// constructor checks tables.
        /// </summary>
        private static CommonSQLiteHandler m_CommonSQLiteHandler
            = new CommonSQLiteHandler(Application.StartupPath + @"\Data\VELRITORHandleData.db");
        private static CommonSQLiteHandler m_CommonSQLiteHandler4SMHandle
            = new CommonSQLiteHandler(Application.StartupPath + @"\Data\SMData.db");
        /// <summary>
        /// Placeholders 0 to 8 follow the column list. ProcessID ({4}) is the only unquoted value,
        /// and callers must escape text arguments themselves.
        /// </summary>
        public const string INSERT = "insert into VELRITORProcessInfo (Code,ControlBarHandle,ClientMode,StartArgument,ProcessID,SystemID,DTSUserID,StartVELRITORType,CreateTime) values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}','{8}')";
        public const string DELETE = "delete from VELRITORProcessInfo where Code='{0}' and ClientMode ='{1}'";
        public const string DELETE_BYID = "delete from VELRITORProcessInfo where ID='{0}'";
        public const string DELETE_ControlBarHandle = "delete from VELRITORProcessInfo where ControlBarHandle='{0}'";
        public const string SELECT = "select * from VELRITORProcessInfo";
        public static SQLLiteHelper GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new SQLLiteHelper();
            }
            return m_instance;
        }
        /// <summary>
        /// Only the handle file's tables are checked here; the process table is checked lazily by
        /// each process-table method.
        /// </summary>
        private SQLLiteHelper()
        {
            CheckSMHandleTables();
        }
        /// <summary>
        /// Runs caller-built SQL against the process-table file after ensuring the table exists.
        /// Returns -1 on any exception, otherwise whatever count the handler returns.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            try
            {
                log.InfoFormat("sql,:{0}", sql);
                CheckSMProcessTable();
                return m_CommonSQLiteHandler.ExecuteNonQuery(sql, null);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Saves this window's process row. Inside a transaction it counts rows with this
        /// ControlBarHandle, then updates the existing row or inserts a new one. If anything in the
        /// transaction throws, the transaction is rolled back and a plain insert is tried outside
        /// it; exceptions from that second insert are not caught here. The method therefore returns
        /// true whenever it returns.
        /// </summary>
        public bool InsertVELRITORProcessInfo(string Code, string isDzhRun, string startupParams, string startVELRITORType)
        {
            CheckSMProcessTable();
            var saved =false;
            var handle = CallBackClass.MainControlFormHanlde;
            var controlBarHandle = handle.ToString();
            // Holds the handler's lock for the whole count-then-write transaction so statements on
            // this handler are not interleaved with it.
            lock (m_CommonSQLiteHandler.GetLock())
            { 
                try
                {
                    m_CommonSQLiteHandler.StartTrans();
                    var queryCountSql = string.Format("select count(1) from VELRITORProcessInfo where ControlBarHandle='{0}'", controlBarHandle);
                    var count = m_CommonSQLiteHandler.ExecuteScalar(queryCountSql, null);
                    var iCount = 0;
                    // Non-numeric text leaves iCount at 0, so the insert branch runs.
                    int.TryParse(count.ToString(), out iCount);
                    if (iCount > 0)
                    {
                        // Only code, start argument and user id are refreshed. ClientMode,
                        // ProcessID, SystemID, StartVELRITORType and CreateTime keep the values from
                        // the first insert.
                        var updateSql = string.Format("update VELRITORProcessInfo set code='{0}',StartArgument='{1}',DTSUserID='{2}' where ControlBarHandle='{3}'", EscapeSqlText(Code), EscapeSqlText(startupParams), CallBackClass.OwnerID, controlBarHandle);
                        m_CommonSQLiteHandler.ExecuteNonQuery(updateSql, null);
                    }
                    else
                    {
                        // ProcessID comes from the current process and CreateTime is millisecond
                        // text in the same form used across this class.
                        var sql = string.Format(INSERT, EscapeSqlText(Code), controlBarHandle, EscapeSqlText(isDzhRun), EscapeSqlText(startupParams), Process.GetCurrentProcess().Id, CallBackClass.SystemID, CallBackClass.OwnerID, EscapeSqlText(startVELRITORType), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        m_CommonSQLiteHandler.ExecuteNonQuery(sql, null);
                    }
                    m_CommonSQLiteHandler.CommitTrans();
                    saved = true;
                }
                catch (Exception ex)
                {
                    m_CommonSQLiteHandler.RollBackTrans();
                    log.Error(ex);
                }
            }
            if (!saved)
            {
                // Fallback after a rolled-back attempt: the same insert with a fresh CreateTime,
                // run under the lock without a count check.
                var sql = string.Format(INSERT, EscapeSqlText(Code), controlBarHandle, EscapeSqlText(isDzhRun), EscapeSqlText(startupParams), Process.GetCurrentProcess().Id, CallBackClass.SystemID, CallBackClass.OwnerID, EscapeSqlText(startVELRITORType), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                lock (m_CommonSQLiteHandler.GetLock())
                {
                    m_CommonSQLiteHandler.ExecuteNonQuery(sql, null);
                }
                saved = true;
            }
            return saved;
        }
        /// <summary>
        /// Runs a caller's query on the process-table file and returns null instead of throwing, so
        /// callers must check for null.
        /// </summary>
        public DataTable GetData4SMProcess(string sql)
        {
            try
            {

                CheckSMProcessTable();
                return m_CommonSQLiteHandler.ExecuteDataTable(sql, null);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// When the table is missing it is created and then checked again. The second
        /// CheckTableIsExit call adds InvestorList, which CreateSMProcessTable leaves out.
        /// </summary>
        private void CheckSMProcessTable()
        {
            if (CheckTableIsExit() == 0)
            {
                CreateSMProcessTable();
                CheckTableIsExit();
            }
        }
        /// <summary>
        /// Returns the number of VELRITORProcessInfo tables, 0 or 1. When the table exists it also
        /// adds any listed column that is missing.
        /// </summary>
        private int CheckTableIsExit()
        {
            var iTableCount = 0;
            var sql = "SELECT COUNT(*) as TabCount FROM sqlite_master where type='table' and name='{0}'";
            var count = m_CommonSQLiteHandler.ExecuteScalar(string.Format(sql, "VELRITORProcessInfo"), null);
            if (count != null)
            {
                int.TryParse(count.ToString(), out iTableCount);
                if (iTableCount != 0)
                {
                    var columnName = "StartArgument";
                    // Presence is tested by lower-cased substring match on the stored CREATE TABLE
                    // text. SQLite rewrites that text on ADD COLUMN, so each column is added at
                    // most once across calls.
                    var tableSql = m_CommonSQLiteHandler.ExecuteScalar("SELECT sql FROM sqlite_master WHERE tbl_name='VELRITORProcessInfo' and type='table'", null);
                    //检查表是否没有StartArgument列,没有添加
                    if (tableSql == null || !tableSql.ToString().ToLower().Contains(columnName.ToLower()))
                    {
                        // Adds StartArgument as varchar(500).
                        SMHandleTableAddColumn(columnName);
                    }
                    columnName = "ProcessID";
                    if (tableSql == null || !tableSql.ToString().ToLower().Contains(columnName.ToLower()))
                    {
                        // A size of 0 means no length suffix, so ProcessID is added as plain INT.
                        SMHandleTableAddColumn("VELRITORProcessInfo", "ProcessID", "INT", 0);
                    }
                    columnName = "SystemID";
                    if (tableSql == null || !tableSql.ToString().ToLower().Contains(columnName.ToLower()))
                    {
                        SMHandleTableAddColumn("VELRITORProcessInfo", "SystemID", "VARCHAR", 20);
                    }
                    columnName = "DTSUserID";
                    if (tableSql == null || !tableSql.ToString().ToLower().Contains(columnName.ToLower()))
                    {
                        SMHandleTableAddColumn("VELRITORProcessInfo", "DTSUserID", "VARCHAR", 3);
                    }
                    columnName = "StartVELRITORType";
                    if (tableSql == null || !tableSql.ToString().ToLower().Contains(columnName.ToLower()))
                    {
                        SMHandleTableAddColumn("VELRITORProcessInfo", "StartVELRITORType", "VARCHAR", 50);
                    }

                    columnName = "InvestorList";
                    if (tableSql == null || !tableSql.ToString().ToLower().Contains(columnName.ToLower()))
                    {
                        SMHandleTableAddColumn("VELRITORProcessInfo", "InvestorList", "VARCHAR", 1000);
                    }
                }
            }
            return iTableCount;
        }

        /// <summary>
        /// Adds StartArgument as varchar(500) to the process table.
        /// </summary>
        private void SMHandleTableAddColumn(string columnName)
        {
            var strSql = string.Format("ALTER TABLE VELRITORProcessInfo ADD COLUMN StartArgument varchar(500)", columnName);
            m_CommonSQLiteHandler.ExecuteNonQuery(strSql, null);
        }
        /// <summary>
        /// Builds ALTER TABLE on the process-table file; a positive size becomes a parenthesised
        /// length. For example, ("VELRITORProcessInfo", "SystemID", "VARCHAR", 20) gives ALTER
        /// TABLE VELRITORProcessInfo ADD COLUMN SystemID VARCHAR(20).
        /// </summary>
        private void SMHandleTableAddColumn(string tableName, string columnName, string columnType, int columnSizeType)
        {
            var columnTypeSize = columnSizeType > 0 ? string.Format("({0})", columnSizeType.ToString()) : string.Empty;
            var strSql = string.Format("ALTER TABLE {0} ADD COLUMN {1} {2}{3}", tableName, columnName, columnType, columnTypeSize);
            m_CommonSQLiteHandler.ExecuteNonQuery(strSql, null);
        }
        /// <summary>
        /// ID is an INTEGER primary key, so SQLite assigns it when an insert omits it, as INSERT
        /// does.
        /// </summary>
        private void CreateSMProcessTable()
        {
            var sql = new StringBuilder();
            sql.AppendFormat("CREATE TABLE VELRITORProcessInfo");
            sql.AppendFormat("(ID Integer primary key, ");
            sql.AppendFormat("Code varchar(256) , ");
            sql.AppendFormat("ControlBarHandle varchar(256) , ");
            sql.AppendFormat("ClientMode varchar(10), ");
            sql.AppendFormat("StartArgument varchar(500), ");
            sql.AppendFormat("ProcessID INT, ");
            sql.AppendFormat("SystemID varchar(20),");
            sql.AppendFormat("DTSUserID varchar(3), ");
            sql.AppendFormat("StartVELRITORType varchar(50), ");
            sql.AppendFormat("CreateTime datetime)");
            m_CommonSQLiteHandler.ExecuteNonQuery(sql.ToString(), null);
        }
        /// <summary>
        /// Any value other than SMHandle falls back to the VELRITORHandleData.db handler.
        /// </summary>
        internal CommonSQLiteHandler GetCommonSQLiteHandler(SQLiteDBType sqliteDBType)
        { 
            if(sqliteDBType == SQLiteDBType.SSInfo)
                return m_CommonSQLiteHandler;
            else if(sqliteDBType == SQLiteDBType.SMHandle)
                return m_CommonSQLiteHandler4SMHandle;
            return m_CommonSQLiteHandler;
        }
        

        /// <summary>
        /// ExecuteNonQuery first ensures the table and the InvestorList column exist. The handle
        /// literal is unquoted, but it still matches the text column because SQLite applies the
        /// column's TEXT affinity to the literal before comparing.
        /// </summary>
        public void UpdateInvestorList(string investorList)
        {
            var controlBarHandle = CallBackClass.MainControlFormHanlde.ToString();
            var updateSql = string.Format("update VELRITORProcessInfo set InvestorList='{0}' where ControlBarHandle={1}",EscapeSqlText(investorList),controlBarHandle);
            this.ExecuteNonQuery(updateSql);
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside the '...' literals; for example it's
        /// becomes it''s. Null stays null, which string.Format writes as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 检查SMHandle表和SMMsg

        /// <summary>
        /// Names shared by the SQL below. SM_Message's Handle column holds SMHandle.Handle values,
        /// which the join in GetSMHandles4SMMsg and the deletes rely on.
        /// </summary>
        private const string SMHandleTableName = "SMHandle";
        private const string SMHandleColumnName = "Handle";
        private const string SMHanleCreatedTime = "DateCreated";
        private const string SMHanleSSInfo = "SSInfo";

        private const string SMMsgTableName = "SM_Message";
        private const string SMMsgID_CN = "MsgID";
        private const string SMMsgDTSSystemID_CN = "DTSSystemID";
        private const string SMMsgSMHandle_CN = "Handle";
        private const string SMMsgSubject_CN = "MsgSubject";
        private const string SMMsgCreatedTime_CN = "DateCreated";
        /// <summary>
        /// MsgID is left out so the AUTOINCREMENT key fills it; all four given values are quoted.
        /// </summary>
        public const string INSERT_SMMsg = "insert into " + SMMsgTableName + @" ("+SMMsgDTSSystemID_CN+","+SMMsgSMHandle_CN+","+SMMsgSubject_CN+","+SMMsgCreatedTime_CN+")" +
                                 @" values('{0}','{1}','{2}','{3}')";

        /// <summary>
        /// Run by the constructor; each check creates its table when missing.
        /// </summary>
        public void CheckSMHandleTables()
        {
            CheckSMHandleTable();
            CheckSMMsgTable();
        }
        /// <summary>
        /// Creates SMHandle with Handle as an int primary key. If the table exists but its stored
        /// CREATE text lacks SSInfo, that column is added as varchar(4000).
        /// </summary>
        internal void CheckSMHandleTable()
        {
            var commonSQLiteHandler = GetCommonSQLiteHandler(SQLiteDBType.SMHandle);
            int tableCount = 0;
            string sqlText = "SELECT COUNT(*) as TabCount FROM sqlite_master where type='table' and name='{0}'";
            object scalar = commonSQLiteHandler.ExecuteScalar(string.Format(sqlText, SMHandleTableName), null);
            if (scalar != null)
            {
                int.TryParse(scalar.ToString(), out tableCount);
            }
            if (tableCount == 0)
            {
                sqlText = string.Format("CREATE TABLE {0}({1} int primary key,{2} datetime,{3} varchar(4000))",
                                    SMHandleTableName, SMHandleColumnName, SMHanleCreatedTime, SMHanleSSInfo);
                commonSQLiteHandler.ExecuteNonQuery(sqlText, null);
            }
            else
            {
                string columnName = SMHanleSSInfo;
                sqlText = "SELECT sql FROM sqlite_master where type='table' and name='{0}'";
                scalar = commonSQLiteHandler.ExecuteScalar(string.Format(sqlText, SMHandleTableName), null);
                if (scalar == null || !scalar.ToString().ToLower().Contains(columnName.ToLower()))
                {
                    // The three-argument overload targets the handle file, not the process-table
                    // file that the four-argument overload uses.
                    SMHandleTableAddColumn(SMHandleTableName,SMHanleSSInfo,"varchar(4000)");
                }
            }
            
        }

        /// <summary>
        /// Removes handle rows dated today whose window IsWindow reports as gone, together with
        /// their messages. Invalid handles are joined into one list; for example, handles 100 and
        /// 205 give "in (100,205)". Errors are logged, not thrown.
        /// </summary>
        internal void DeleteInvalidSmHandle4Sqlite()
        {
            var commonSQLiteHandler = GetCommonSQLiteHandler(SQLiteDBType.SMHandle);
            try
            {
                var dic = new Dictionary<int, string>();
                this.SubGetSMHandles(dic);
                var strHanleList = string.Empty;
                foreach (var item in dic.Keys)
                {
                    // A false result marks the handle for deletion from both tables.
                    bool isValid = MethodFormCppDll.IsWindow((IntPtr)item);
                    if (!isValid)
                    {
                        if (string.IsNullOrEmpty(strHanleList))
                            strHanleList = item.ToString();
                        else
                            strHanleList += "," + item.ToString();
                    }
                }
                if (!string.IsNullOrEmpty(strHanleList))
                {
                    string sqlText = string.Format("delete from {0} where {1} in ({2})",
                                    SMHandleTableName, SMHandleColumnName, strHanleList);
                    commonSQLiteHandler.ExecuteNonQuery(sqlText, null);

                    sqlText = string.Format("delete from {0} where {1} in ({2})",
                                    SMMsgTableName, SMMsgSMHandle_CN, strHanleList);
                    commonSQLiteHandler.ExecuteNonQuery(sqlText, null);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Reads handle rows dated today into the dictionary, keyed by handle, overwriting any
        /// entry already there. The date test compares text, which works because DateCreated is
        /// written as "yyyy-MM-dd HH:mm:ss.fff" and sorts like the cut-off string.
        /// </summary>
        internal void SubGetSMHandles(Dictionary<int, string> smHandleDic)
        {
            var commonSQLiteHandler = GetCommonSQLiteHandler(SQLiteDBType.SMHandle);
            var sql = string.Format("select * from {0} where {1} >= '{2}'", SMHandleTableName, SMHanleCreatedTime, DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00.000");

            // using disposes the reader even when a read or cast throws; the exception still
            // reaches the caller.
            using (var reader = commonSQLiteHandler.ExecuteReader(sql, null))
            {
                while (reader.Read())
                {
                    int handle = (int)reader[SMHandleColumnName];
                    var ssinfo = reader[SMHanleSSInfo].ToString();
                    smHandleDic[handle] = ssinfo;
                }
            }
        }
        /// <summary>
        /// Like SubGetSMHandles, but only for handles that have a message with the given subject. A
        /// handle with several matching messages appears in several result rows but ends up as one
        /// dictionary entry.
        /// </summary>
        internal void GetSMHandles4SMMsg(string strSubject, Dictionary<int, string> smHandleDic)
        {
            var commonSQLiteHandler = GetCommonSQLiteHandler(SQLiteDBType.SMHandle);
            var sql = string.Format("select a.* from {0} a,{1} b where a.{2} >= '{3}' and a.{4}=b.{5} and b.{6}='{7}'",
                SMHandleTableName, SMMsgTableName, SMHanleCreatedTime, DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00.000",
                SMHandleColumnName, SMHandleColumnName, SMMsgSubject_CN, EscapeSqlText(strSubject));

            using (var reader = commonSQLiteHandler.ExecuteReader(sql, null))
            {
                while (reader.Read())
                {
                    int handle = (int)reader[SMHandleColumnName];
                    var ssinfo = reader[SMHanleSSInfo].ToString();
                    smHandleDic[handle] = ssinfo;
                }
            }
        }
        /// <summary>
        /// Records or refreshes the row for the main form of the data handler found by pGuid. It
        /// prunes dead windows first, then builds SSInfo as SystemID, ClientMode, PortfolioID,
        /// StrategyID, VersionID, StrategyGUID and StrategyName joined by commas. It updates the
        /// row's time and SSInfo if the handle exists, inserts the row otherwise, and finally
        /// deletes rows dated before today. Errors are logged, not thrown.
        /// </summary>
        internal void InsertSmHandleToSqlite(string pGuid)
        {
            var commonSQLiteHandler = GetCommonSQLiteHandler(SQLiteDBType.SMHandle);
            try
            {
                var strSqlText = string.Empty;
                GetInstance().DeleteInvalidSmHandle4Sqlite();
                var smHandle = BaseForm.GetSystemDataHandler(pGuid).MainFormHandler.ToInt32();
                strSqlText = string.Format("select count(*) from {0} where {1} = {2}", SMHandleTableName, SMHandleColumnName, smHandle);
                var sb = new StringBuilder();
                sb.Append(CallBackClass.SystemID.ToString());
                sb.Append(",");
                sb.Append((BaseForm.GetSystemDataHandler(pGuid).ClientMode).ToString());
                sb.Append(",");
                sb.Append(BaseForm.GetSystemDataHandler(pGuid).PortfolioID);
                sb.Append(",");
                sb.Append(BaseForm.GetSystemDataHandler(pGuid).StrategyID);
                sb.Append(",");
                sb.Append(BaseForm.GetSystemDataHandler(pGuid).VersionID);
                sb.Append(",");
                sb.Append(BaseForm.GetSystemDataHandler(pGuid).StrategyGUID);
                sb.Append(",");
                sb.Append(BaseForm.GetSystemDataHandler(pGuid).StrategyName);
                var variableValue = sb.ToString();
                var count = 0;
                var scalar = commonSQLiteHandler.ExecuteScalar(strSqlText, null);
                if (scalar != null)
                    int.TryParse(scalar.ToString(), out count);
                if (count > 0)
                {
                    strSqlText = string.Format("update {0} set {1} = '{2}',{3}='{4}' where {5} = {6}",
                    SMHandleTableName, SMHanleCreatedTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), SMHanleSSInfo, EscapeSqlText(variableValue), SMHandleColumnName, smHandle);
                    commonSQLiteHandler.ExecuteNonQuery(strSqlText, null);
                }
                else
                {
                    strSqlText = string.Format("insert into {0}({1},{2},{3}) values({4},'{5}','{6}')",
                        SMHandleTableName, SMHandleColumnName, SMHanleCreatedTime, SMHanleSSInfo, smHandle, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), EscapeSqlText(variableValue));
                    commonSQLiteHandler.ExecuteNonQuery(strSqlText, null);
                }
                // Any DateCreated text sorting before today's midnight is removed, so only today's
                // handle rows remain.
                strSqlText = string.Format("delete from {0} where {1} < '{2}'",
                    SMHandleTableName, SMHanleCreatedTime, DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00.000");
                commonSQLiteHandler.ExecuteNonQuery(strSqlText, null);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Works on the handle file; colType carries any length, e.g. "varchar(4000)".
        /// </summary>
        private void SMHandleTableAddColumn(string tableName, string columnName, string colType)
        {
            var commonSQLiteHandler = GetCommonSQLiteHandler(SQLiteDBType.SMHandle);
            var strSql = string.Format("ALTER TABLE {0} ADD COLUMN {1} {2}", tableName, columnName, colType);
            commonSQLiteHandler.ExecuteNonQuery(strSql, null);
        }
        /// <summary>
        /// Creates SM_Message with an AUTOINCREMENT MsgID and an index on Handle, which the deletes
        /// and the join filter on. Nothing is checked or added when the table already exists.
        /// </summary>
        internal void CheckSMMsgTable()
        {
            var commonSQLiteHandler = GetCommonSQLiteHandler(SQLiteDBType.SMHandle);
            try
            {
                int tableCount = 0;
                string sqlText = "SELECT COUNT(*) as TabCount FROM sqlite_master where type='table' and name='{0}'";
                object scalar = commonSQLiteHandler.ExecuteScalar(string.Format(sqlText, SMMsgTableName), null);
                if (scalar != null)
                {
                    int.TryParse(scalar.ToString(), out tableCount);
                }
                if (tableCount == 0)
                {
                    sqlText = string.Format("CREATE TABLE {0}({1} INTEGER primary key Autoincrement,{2} int,{3} int,{4} varchar(1000),{5} datetime)",
                                        SMMsgTableName, SMMsgID_CN, SMMsgDTSSystemID_CN, SMMsgSMHandle_CN, SMMsgSubject_CN, SMMsgCreatedTime_CN);
                    commonSQLiteHandler.ExecuteNonQuery(sqlText, null);
                    sqlText = string.Format("CREATE Index IF NOT EXISTS idx_SMMsg_SMHandle on {0}({1})", SMMsgTableName, SMMsgSMHandle_CN);
                    commonSQLiteHandler.ExecuteNonQuery(sqlText, null);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Appends one message row with the current system ID and time; returns false only if the
        /// insert throws.
        /// </summary>
        internal bool InsertSMMsg(int smHandle, string strSubject)
        {
            var commonSQLiteHandler = GetCommonSQLiteHandler(SQLiteDBType.SMHandle);
            var sqlText = string.Format(INSERT_SMMsg, CallBackClass.SystemID, smHandle, EscapeSqlText(strSubject), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            try
            {
                commonSQLiteHandler.ExecuteNonQuery(sqlText, null);
            }
            catch(Exception ex)
            {
                log.Error(ex);
                return false;
            }
            return true;
        }
        #endregion
    }
}
