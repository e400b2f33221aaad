/*
 * Keeps a local copy of MarketCodeTable in step with the server, using an XML file in the DB
 * folder and a stored last timestamp. GET_TIMESTAMP picks a full select by server database type,
 * and GetMarketCodeData chooses between a full load, an incremental fetch merged by MarketCode, or
 * reading the file alone. The cached m_MarketCodeTable is shared by the query methods, so each
 * returns the same instance. After a load the timestamp is saved through
 * GetDataTable.SetLastTimeStamp, except when an incremental fetch brings back no rows.
 */
using System;
using System.Data;
using System.IO;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork;

namespace DataAccess.Data
{
    /// <summary>
    /// 市场组别表访问类
    /// </summary>
    public class MarketCodeTableAccess : BaseDataAccess
    {
        //获取市场代码和简称
        public const string GETMARKETCODEANDSHORTLOCALNAME = "Select MarketCode,MarketShortLocalName from dbo.MarketCodeTable";

        private DataTable m_MarketCodeTable;

        //增量更新获取
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE = @" select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp  from MarketCodeTable where convert(datetime,'{0}') < TimeStamp ";
        /// <summary>
        /// Oracle form parses both sides as timestamps with fractional seconds before comparing.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE = @" select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,TimeStamp  from MarketCodeTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";
        /// <summary>
        /// MySQL form compares TimeStamp directly with {0} and lists the newest rows first.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL = @" select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,TimeStamp  from MarketCodeTable where TimeStamp > '{0}' order by TimeStamp desc";


        /// <summary>
        /// Only Sybase differs, formatting TimeStamp into the same text shape its incremental query
        /// works with; Oracle, MySQL and any other type share one plain statement.
        /// </summary>
        public string GET_TIMESTAMP()
        {
            string strCommand = "";
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                strCommand = @" select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp  from MarketCodeTable ";
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                strCommand = @" select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,TimeStamp  from MarketCodeTable ";
            }
            else
            {
                strCommand = @" select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,TimeStamp  from MarketCodeTable ";
            }
            return strCommand;
        }

        /// <summary>
        /// 同步查询市场组别表
        /// </summary>
        public string GetAllMarketCodeData()
        {
            // A condition that matches every row, for callers that pass a WHERE string.
            string sqlStr = " 1=1";
            return sqlStr;
        }

        /// <summary>
        /// 同步查询市场组别表
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            // Rows from an earlier call are not cleared here before the query.
            if (m_MarketCodeTable == null)
                m_MarketCodeTable = GetDataTable.GetMarketCodeTable();

            QueryTableSyncDBLib(client, sqlStr, m_MarketCodeTable);
            return m_MarketCodeTable;
        }

        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="isGetLocalData">是否读取本地数据</param>
        /// <returns></returns>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr, bool isGetLocalData)
        {
            // sqlStr is not used; the flag is passed on as GetMarketCodeData's isIncrement.
            return GetMarketCodeData(client, isGetLocalData);
        }

        /// <summary>
        /// 异步查询市场组别表
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="clientMessageID"></param>
        /// <returns></returns>
        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_MarketCodeTable == null)
                m_MarketCodeTable = GetDataTable.GetMarketCodeTable();

            // Returns null when the base async call reports failure.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_MarketCodeTable))
                return m_MarketCodeTable;
            return null;
        }


        /// <summary>
        /// 增量更新组别信息
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="eventName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable QueryCommonTableSyncDBLib(IntPtr client, string sqlStr, string eventName, DataTable dt)
        {
            // dt is not used: a fresh MarketCodeTable-shaped table is passed to the base method
            // and returned, leaving the cached table alone.
            DataTable dataTable = GetDataTable.GetMarketCodeTable();
            base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, dataTable);
            return dataTable;
        }

        /// <summary>
        /// 增量更新
        /// </summary>
        /// <param name="client"></param>
        /// <param name="isIncrement"></param>
        public DataTable GetMarketCodeData(IntPtr client, bool isIncrement)
        {
            if (m_MarketCodeTable == null)
                m_MarketCodeTable = GetDataTable.GetMarketCodeTable();

            string lastTimeStamp = "";
            bool isSetTimeStamp = true;
            // No local file yet: run the full select through the six-argument base query; the
            // timestamp is saved at the end of the method.
            if (!System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml"))
            {
                QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "MarketCodeTable", "_MarketCodeTable", m_MarketCodeTable, isIncrement);
            }
            else
            {
                // An empty string here is treated below as having no stored timestamp.
                lastTimeStamp = GetDataTable.GetLastTimeStamp("MarketCodeTable");

                if (isIncrement)
                {
                    string strCommand = "";

                    //增量加载服务器更新
                    DataTable m_newTable = m_MarketCodeTable.Clone();
                    // Without a stored timestamp no incremental query can be formed, so the file
                    // is deleted and a full load runs; a failed delete is logged and the load
                    // still runs.
                    if (lastTimeStamp == "")
                    {
                        strCommand = GET_TIMESTAMP();
                        if (System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml"))
                        {

                            try
                            {
                                System.IO.File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml");
                            }
                            catch (Exception ed)
                            {

                                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ed);
                            }
                        }
                        QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "MarketCodeTable", "_MarketCodeTable", m_MarketCodeTable, isIncrement);
                    }
                    else
                    {
                        // Oracle and MySQL get their own forms; any other type falls back to the
                        // Sybase form, unlike GET_TIMESTAMP, where only Sybase is special.
                        if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                        {
                            strCommand = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE, lastTimeStamp);
                        }
                        else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                        {
                            strCommand = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL, lastTimeStamp);
                        }
                        else
                        {
                            strCommand = String.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE, lastTimeStamp);
                        }


                        // base is needed because this class's own four-argument overload would
                        // ignore m_newTable and fill a table of its own.
                        base.QueryCommonTableSyncDBLib(client, strCommand, "_MarketCodeTable", m_newTable);

                        // Changed rows exist; otherwise the table is taken from the file and the
                        // timestamp is not saved, so the next run asks from the same point.
                        if (m_newTable.Rows.Count > 0)
                        {
                            try
                            {
                                // Load the file first so the count check below compares the
                                // changed rows with the whole local copy.
                                GetDateTableData(ref m_MarketCodeTable, CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml");

                                // When at least as many rows changed as exist locally, for example
                                // 120 changed against 100 cached, a full reload is used instead of
                                // the merge, and the method returns at once, skipping the file
                                // rewrite.
                                if (m_newTable.Rows.Count >= m_MarketCodeTable.Rows.Count)
                                {
                                    //还是直接重新加载速度快，Merge方式及其慢
                                    m_MarketCodeTable.Rows.Clear();   // the reload replaces the rows the file gave
                                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "MarketCodeTable", "_MarketCodeTable", m_MarketCodeTable, isIncrement);
                                    if (isSetTimeStamp)
                                    {
                                        GetDataTable.SetLastTimeStamp(m_MarketCodeTable, "MarketCodeTable");
                                    }
                                    return m_MarketCodeTable;
                                }

                                // The old file is removed before the merge and written anew at the
                                // end of this block.
                                if (System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml"))
                                {
                                    try
                                    {
                                        System.IO.File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml");
                                    }
                                    catch (Exception ed)
                                    {

                                        SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ed);
                                    }
                                }


                                m_MarketCodeTable.CaseSensitive = true; // 区分大小写 相同大小写才合并
                                // Setting MarketCode as primary key makes Rows.Find possible; it
                                // throws on duplicate or null codes in the loaded rows, and the
                                // catch below logs that.
                                m_MarketCodeTable.PrimaryKey = new DataColumn[] { m_MarketCodeTable.Columns["MarketCode"] }; //要找到新数据表的索引
                                foreach (DataRow drNew in m_newTable.Rows)
                                {
                                    DataRow row = m_MarketCodeTable.Rows.Find(drNew["MarketCode"].ToString()); //在老数据表里面找到新数据定议的行

                                    if (row != null) //如果不为空 则修改
                                    {
                                        // ItemArray overwrites every column of the matched row,
                                        // TimeStamp included.
                                        row.ItemArray = drNew.ItemArray; //设定原表该行 的值为新数据表的值 
                                    }
                                    else
                                    {
                                        m_MarketCodeTable.ImportRow(drNew); //如果新表多余的行为非原有表中的则增加进去
                                    }
                                }
                                // The merged table becomes the new local file.
                                CommonData.SetDataToXml(m_MarketCodeTable, CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml");
                            }
                            catch(Exception e)
                            {
                                log.Error("MarketCodeTable 增量操作异常。 ", e);
                            }
                        }
                        else
                        {
                            isSetTimeStamp = false;
                        }
                        // Runs after both the merge and the empty-fetch case, so the returned
                        // table comes from GetDateTableData on the file.
                        GetDateTableData(ref m_MarketCodeTable, CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml");
                    }
                }
                else
                {
                    GetDateTableData(ref m_MarketCodeTable, CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml");
                }

            }
            // Every path except the early full-reload return arrives here; only an empty
            // incremental fetch clears this flag.
            if (isSetTimeStamp)
            {
                GetDataTable.SetLastTimeStamp(m_MarketCodeTable, "MarketCodeTable");
            }

            return m_MarketCodeTable;
        }

        /// <summary>
        /// 返回表名称
        /// </summary>
        /// <returns></returns>
        public override String TableName()
        {
            return "MarketCodeTable";
        }

        /// <summary>
        /// 获取返回事件名称
        /// </summary>
        /// <returns></returns>
        public override String GetResultEventName()
        {
            return "_MarketCodeTable";
        }
    }
}
