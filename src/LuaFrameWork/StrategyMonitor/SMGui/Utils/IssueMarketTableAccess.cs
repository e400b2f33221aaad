/*
 * Keeps IssueMarketTable rows in a DataTable field created on first use. A local XML file under
 * the DB directory serves as a cache, and server-specific SQL fetches only the rows changed since
 * the last stored timestamp. GetIssueMarketData chooses a full reload, a plain load from the
 * cache, or an incremental merge keyed on IssueCode and MarketCode. The QueryTableSyncDBData
 * overloads forward to it, and QueryTableSyncDBData_FromDB deletes the cache and forces a full
 * reload. The remaining constants hold SQL text for inserting and deleting rows.
 */
using System;
using System.Data;
using LuaFrameWork;
using LuaFrameWork.SMGui.Common;
namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// IssueMarketTable的数据库访问类
    /// </summary>
    public class IssueMarketTableAccess : StrategyMonitor.SMGui.CustomerControls.BaseDataAccess
    {
        #region SQL入口
        /// <summary>
        /// Sybase
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE = " select IssueCode,MarketCode,MarketSystemCode,EvenLot,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp  from IssueMarketTable where convert(datetime,'{0}') < TimeStamp";
        /// <summary>
        /// Oracle
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE = " select IssueCode,MarketCode,MarketSystemCode,EvenLot,TimeStamp  from IssueMarketTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";//2008-07-07 15:10:00
        /// <summary>
        /// MySql
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL = " select IssueCode,MarketCode,MarketSystemCode,EvenLot,TimeStamp  from IssueMarketTable where TimeStamp > '{0}'  order by TimeStamp desc";

        /// <summary>
        /// 取得IssueMarketTable中TimeStamp最大的一笔数据 
        /// </summary>
        /// <returns>返回对应SQL语句</returns>
        public string GET_TIMESTAMP(){
            // Returns an unfiltered select of IssueCode, MarketCode, MarketSystemCode, EvenLot and
            // TimeStamp. Only Sybase gets a different text, where TimeStamp is converted into two
            // strings joined by a space; Oracle and every other server type share the plain query.
            string sql="";
            if(CommonClass.ServerDBType == ServerDataBaseType.Sybase){
                sql = " select IssueCode,MarketCode,MarketSystemCode,EvenLot,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp  from IssueMarketTable";
            }else if(CommonClass.ServerDBType == ServerDataBaseType.Oracle){
                sql = " select IssueCode,MarketCode,MarketSystemCode,EvenLot, TimeStamp  from IssueMarketTable";
            }else{
                sql = " select IssueCode,MarketCode,MarketSystemCode,EvenLot, TimeStamp  from IssueMarketTable";
            }
            return sql;
        }
        /// <summary>
        /// 取得所有IssueMarketTable的SQL语句
        /// </summary>
        /// <returns></returns>
        public string GetAllIssueMarketData(){
            // Returns only the condition text 1=1, which is true for every row, rather than a
            // whole statement.
            string sql = "";
            sql += " 1=1";
            return sql;
        }
        /// <summary>
        /// 查询整张表格数据,默认增量数据
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr){
            // Always incremental: it behaves the same as GetIssueMarketData(client, true).
            return GetIssueMarketData(client, true);
        }

        /// <summary>
        /// 查询整张表格数据,可以选择是否进行增量(应用于数据第一次加载)
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="isGetLocalData">是否增量返回数据</param>
        /// <returns></returns>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr, bool isGetLocalData)
        {
            // isGetLocalData is passed straight through as isIncrement; with false, an existing
            // XML cache is read and the database is not queried.
            return GetIssueMarketData(client, isGetLocalData);
        }


        /// <summary>
        /// 查询整张表格数据
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        public DataTable QueryTableSyncDBData_FromDB(IntPtr client){
            // The table is created by whichever public method runs first and kept in the field for
            // later calls.
            if (m_IssueMarketTable == null) {
                m_IssueMarketTable = GetDataTable.GetIssueMarketTable();
            }
            string timestamp="";
            //如果XML文件存在则要删除
            if (System.IO.File.Exists(CallBackClass.GetDBDirectory()+"\\DB\\IssueMarketTable.xml"))
            {
                // Removing the cache file first means no stale cached rows are involved; the table
                // comes from the full query below.
                System.IO.File.Delete(CallBackClass.GetDBDirectory()+"\\DB\\IssueMarketTable.xml");
            }
            this.QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IssueMarketTable", "_IssueMarketTable", m_IssueMarketTable, true);
            // The last timestamp is stored only when the reload returns rows and the first row's
            // TimeStamp is non-empty; otherwise the previously stored timestamp is left as it was.
            if (m_IssueMarketTable.Rows.Count > 0) {
                timestamp = m_IssueMarketTable.Rows[0]["TimeStamp"].ToString();
            }
            if(timestamp!="") GetDataTable.SetLastTimeStamp(m_IssueMarketTable, "IssueMarketTable");
            return m_IssueMarketTable;
        }
        /// <summary>
        /// 以异步方式返回查询后的数据
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_IssueMarketTable == null)
            {
                m_IssueMarketTable = GetDataTable.GetIssueMarketTable();
            }
            // Returns the table when the base reports success and null otherwise, so callers must
            // check for null.
            if(this.QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_IssueMarketTable))
            {
                return m_IssueMarketTable;
            }
            return null;
        }

        #endregion

        #region SQL
        /// <summary>
        /// 插入敲
        /// </summary>
        public const string INSERT = "insert into IssueMarketTable (IssueCode,MarketCode,MarketSystemCode,EvenLot, CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString, ApplicationStopFlag,CreateTime,TimeStamp) values ('{0}','{1}','{2}',{3},'{4}','{5}','{6}','{7}','{8}',{9},'{10}','{11}',GETDATE(),GETDATE())";

        /// <summary>
        /// Deletes every row without a condition; the dbo owner prefix is part of the text.
        /// </summary>
        public const string DELETE_ALL = "delete from  dbo.IssueMarketTable ";

        /// <summary>
        /// Deletes the rows whose IssueCode has, in IssueMasterTable, the ProductCode given in the
        /// literal; the next two constants differ only in that code.
        /// </summary>
        public const string DELETE_STOCK = "delete from  dbo.IssueMarketTable where IssueCode in (select IssueCode from IssueMasterTable where ProductCode ='10')";

        public const string DELETE_FUND = "delete from  dbo.IssueMarketTable where IssueCode in (select IssueCode from IssueMasterTable where ProductCode ='03')";

        public const string DELETE_WARRANT = "delete from  dbo.IssueMarketTable where IssueCode in (select IssueCode from IssueMasterTable where ProductCode ='02')";
        /// <summary>
        /// 根据证券代码和市场代码删除对应数据
        /// </summary>
        public const string DELETE_BYISSUECODE = "DELETE FROM IssueMarketTable where IssueCode = '{0}' AND MarketCode='{1}' ";

        /// <summary>
        /// 根据证券代码删除对应数据
        /// </summary>
        public const string DELETE_ISSUECODE = "DELETE FROM IssueMarketTable where IssueCode = '{0}' ";
        #endregion

        #region 全局变量
        /// <summary>
        /// IssueMarketTable数据表
        /// </summary>
        private DataTable m_IssueMarketTable;
        #endregion

        #region GetIssueMarketData
        /// <summary>
        /// 获得市场分日表（常驻，增量）
        /// </summary>
        /// <returns></returns>
        public DataTable GetIssueMarketData(IntPtr client, bool isIncrement)
        {
            //*******增量代码
            if (m_IssueMarketTable == null)
            {
                m_IssueMarketTable = GetDataTable.GetIssueMarketTable();
            }
            string timestamp = "";
            bool issaveTimestamp = true;
            // No cache file: a single full query with GET_TIMESTAMP, and the timestamp is saved at
            // the end.
            if (!System.IO.File.Exists(CallBackClass.GetDBDirectory() + @"\DB\IssueMarketTable.xml"))
            {
                QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IssueMarketTable", "_IssueMarketTable", m_IssueMarketTable, isIncrement);
            }
            else
            {
                // With a cache file, the stored timestamp decides the path: an empty one forces a
                // full reload, otherwise only newer rows are fetched.
                timestamp = GetDataTable.GetLastTimeStamp("IssueMarketTable");
                if (isIncrement)
                {
                    string sqlStr = "";
                    DataTable dtb = m_IssueMarketTable.Clone();
                    // Without a stored timestamp the cache cannot be brought up to date, so it is
                    // deleted, a failed delete being only logged, and the whole table is reloaded.
                    if (timestamp == "")
                    {
                        sqlStr = GET_TIMESTAMP();
                        if (System.IO.File.Exists(CallBackClass.GetDBDirectory() + @"\DB\IssueMarketTable.xml"))
                        {
                            try{ 
                                System.IO.File.Delete(CallBackClass.GetDBDirectory() + @"\DB\IssueMarketTable.xml");
                            }catch(Exception ex){
                                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                            }
                        }
                        QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IssueMarketTable", "_IssueMarketTable", m_IssueMarketTable, isIncrement);
                    }
                    else
                    {
                        // Single quotes are doubled so the timestamp stays inside the '{0}'
                        // literal of each query; for example a'b becomes a''b. Oracle and MySQL
                        // have their own texts, and every other server type uses the Sybase one.
                        string safeTimestamp = (timestamp ?? "").Replace("'", "''");
                        #region SetSQLStr
                        if(CommonClass.ServerDBType == ServerDataBaseType.Oracle){
                            sqlStr = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE, safeTimestamp);
                        }else if(CommonClass.ServerDBType == ServerDataBaseType.Mysql){
                            sqlStr = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL, safeTimestamp);
                        }else{//Sybase
                            sqlStr = string.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE, safeTimestamp);
                        }
                        #endregion
                        // Changed rows go into dtb, an empty copy of the table's schema, so they
                        // can be counted and merged without touching the cached rows yet.
                        QueryCommonTableSyncDBLib(client, sqlStr, "_IssueMarketTable", dtb);
                        if (dtb.Rows.Count > 0)
                        {
                            try 
                            { 
                                GetDateTableData(ref m_IssueMarketTable, CallBackClass.GetDBDirectory() + @"\DB\IssueMarketTable.xml");

                                // When there are at least as many changed rows as cached ones, the
                                // table is reloaded instead of merged: 120 changed rows against
                                // 100 cached clears the table and reloads it, while 3 against 100
                                // go on to the merge below.
                                if (dtb.Rows.Count >= m_IssueMarketTable.Rows.Count)
                                {
                                    m_IssueMarketTable.Rows.Clear();
                                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IssueMarketTable", "_IssueMarketTable", m_IssueMarketTable, isIncrement);
                                    if(issaveTimestamp) GetDataTable.SetLastTimeStamp(m_IssueMarketTable, "IssueMarketTable");
                                    return m_IssueMarketTable;
                                }
                                // The old cache file is removed before SetDataToXml writes the
                                // merged table back; a failed delete is logged and the merge
                                // continues.
                                if (System.IO.File.Exists(CallBackClass.GetDBDirectory() + @"\DB\IssueMarketTable.xml"))
                                {
                                    try{ 
                                        System.IO.File.Delete(CallBackClass.GetDBDirectory() + @"\DB\IssueMarketTable.xml");
                                    }catch(Exception ex){
                                        LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                                    }
                                }

                                // The primary key on IssueCode plus MarketCode, compared
                                // case-sensitively, lets Rows.Find locate each changed row.
                                // Setting it throws if the cached rows already contain a duplicate
                                // pair; the catch below logs that and the merge does not happen.
                                m_IssueMarketTable.CaseSensitive = true;
                                m_IssueMarketTable.PrimaryKey = new DataColumn[2] { m_IssueMarketTable.Columns["IssueCode"], m_IssueMarketTable.Columns["MarketCode"] };
                                object[] objKey = new object[2];
                                // Each changed row either overwrites the matching cached row in
                                // place through ItemArray or is imported as a new row; objKey can
                                // be reused because Find reads it immediately.
                                foreach (DataRow dr in dtb.Rows)
                                {
                                    objKey[0] = dr["IssueCode"].ToString();
                                    objKey[1] = dr["MarketCode"].ToString();
                                    DataRow dtbRow = m_IssueMarketTable.Rows.Find(objKey);
                                    if (dtbRow != null)
                                    {
                                        dtbRow.ItemArray = dr.ItemArray;
                                    }
                                    else
                                    {
                                        m_IssueMarketTable.ImportRow(dr);
                                    }
                                }
                                LuaFrameWork.CommonClass.SetDataToXml(m_IssueMarketTable, LuaFrameWork.CallBackClass.GetDBDirectory() + @"\DB\IssueMarketTable.xml");
                            }
                            catch (Exception ex) 
                            { 
                                // A failure anywhere in the merge is only logged; the method still
                                // passes the table to GetDateTableData again and saves the
                                // timestamp.
                                log.Error("IssueMarketTable 增量操作异常。 ", ex); 
                            }
                        }
                        else
                        {
                            // No newer rows, so the stored timestamp is left unchanged.
                            issaveTimestamp = false;
                        }

                        // Whichever way the merge went, the table is passed to GetDateTableData
                        // again with the cache path.
                        GetDateTableData(ref m_IssueMarketTable, LuaFrameWork.CallBackClass.GetDBDirectory() + @"\DB\IssueMarketTable.xml");

                    }
                }
                else
                {
                    // Non-incremental with a cache file: no database query is made, only
                    // GetDateTableData with the cache path.
                    GetDateTableData(ref m_IssueMarketTable, LuaFrameWork.CallBackClass.GetDBDirectory() + @"\DB\IssueMarketTable.xml");
                }

            }
            // Skipped only when an incremental query found no newer rows.
            if (issaveTimestamp) GetDataTable.SetLastTimeStamp(m_IssueMarketTable, "IssueMarketTable");
            return m_IssueMarketTable;
        }


        #endregion

        #region override
        /// <summary>
        /// 返回表名
        /// </summary>
        public override string TableName()
        {
            // Matches the table name passed to QueryCommonTableSyncDBLib above.
            return "IssueMarketTable";
        }
        /// <summary>
        /// 获取结果返回使用的事件名
        /// </summary>
        /// <returns></returns>
        public override string GetResultEventName()
        {
            // Matches the result event name passed with each query above.
            return "_IssueMarketTable";
        }
        #endregion overr
    }
    
}
