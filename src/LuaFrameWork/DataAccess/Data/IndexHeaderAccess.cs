/*
 * Keeps a cached table of index codes and short local names in step with the server, with a local
 * XML file as the cache on disk. GetIndexHeaderData chooses between a full server load, an
 * incremental query built from the last saved timestamp, and a plain read of the file. The two
 * query methods fill the same table instance through the base class and put a placeholder row at
 * position 0. Every method works on the shared m_IndexHeader field, so any change one method makes
 * to it is seen by the others.
 */
using System;
using LuaFrameWork;
using System.Data;
using System.Web;
using System.Xml;
using DataAccess.Data;
using LuaFrameWork.SMGui.Common;
using System.IO;
using System.Windows.Forms;
using log4net;
namespace DataAccess.Data
{
    /// <summary>
    /// The base class supplies the query helpers used here. TableName and GetResultEventName give
    /// it this table's name and its result event name.
    /// </summary>
    public class IndexHeaderAccess : BaseDataAccess
    {
        /// <summary>
        /// 获取sqlserver时间戳增量sql语句
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE = " select IndexCode,IndexShortLocalName,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp from IndexHeaderTable where convert(datetime,'{0}') < TimeStamp";
        /// <summary>
        /// Oracle时间戳同步sql语句
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE = " select IndexCode,IndexShortLocalName,TimeStamp from IndexHeaderTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";
        /// <summary>
        /// MySql时间戳同步sql语句
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL = " select IndexCode,IndexShortLocalName,TimeStamp from IndexHeaderTable where TimeStamp > '{0}' order by TimeStamp desc";
        /// <summary>
        /// Created on first use by whichever public method runs first. It is then reused and
        /// changed in place, so callers all get the same instance back.
        /// </summary>
        System.Data.DataTable m_IndexHeader;
        /// <summary>
        /// Returns the full-load query for the current server database type. The SQL Server branch
        /// turns TimeStamp into text in the query itself, while the Oracle branch and the fallback
        /// return the column unchanged.
        /// </summary>
        public  string GET_TIMESTAMP( )
        {
            string TimeStampSql = "";
            if(LuaFrameWork.CommonClass.ServerDBType == ServerDataBaseType.SqlServer)
            {
                TimeStampSql = " select IndexCode,IndexShortLocalName,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp from IndexHeaderTable";
            }
            else if (LuaFrameWork.CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                TimeStampSql = " select IndexCode,IndexShortLocalName,TimeStamp from IndexHeaderTable";
            }
            else
            {
                TimeStampSql = " select IndexCode,IndexShortLocalName,TimeStamp from IndexHeaderTable";
            }
            return TimeStampSql;
        }
        /// <summary>
        /// Returns a condition that matches every row.
        /// </summary>
        public  string GetAllIndexInfo()
        {
            return " 1=1";
        }
        /// <summary>
        /// 查询指定代码的本地代码表数据
        /// </summary>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_IndexHeader == null)
            {
                m_IndexHeader = DataAccess.Data.GetDataTable.GetIndexTable();
            }
            // Fills the cached table with the result of sqlStr before the placeholder row is
            // added.
            QueryTableSyncDBLib(client, sqlStr, m_IndexHeader);
            // The placeholder has IndexCode "-1" and an empty name, and it is inserted at index 0
            // so it always comes first.
            DataRow dr = m_IndexHeader.NewRow();
            dr["IndexCode"] = "-1";
            dr["IndexShortLocalName"] = string.Empty;
            m_IndexHeader.Rows.InsertAt(dr, 0);
            return m_IndexHeader;
        }
        /// <summary>
        /// The flag is passed to GetIndexHeaderData as isIncrement, and sqlStr plays no part in the
        /// result.
        /// </summary>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr,bool isGetLocalData)
        {
            return GetIndexHeaderData(client, isGetLocalData);
        }
        /// <summary>
        /// 查询指定代码的本地代码表数据(anychron)
        /// </summary>
        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_IndexHeader == null)
            {
                m_IndexHeader = DataAccess.Data.GetDataTable.GetIndexTable();
            }
            // The placeholder row is added only when the async query reports success. On failure
            // the method returns null and the cached table is left as the query left it.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_IndexHeader))
            {
                DataRow dr = m_IndexHeader.NewRow();
                dr["IndexCode"] = "-1";
                dr["IndexShortLocalName"] = string.Empty;
                m_IndexHeader.Rows.InsertAt(dr, 0);
                return m_IndexHeader;
            }
            return null;
        }
        /// <summary>
        /// 获取现有指数船
        /// </summary>
        /// <param name="client">DTS通讯句柄</param>
        /// <param name="isIncrement">是否增量</param>
        public DataTable GetIndexHeaderData(IntPtr client,bool isIncrement)
        {
            if (m_IndexHeader == null)
            {
                m_IndexHeader = DataAccess.Data.GetDataTable.GetIndexTable();
            }
            // Stays empty when the cache file is missing, and in that case the server is queried
            // with no timestamp filter.
            string LastTimeStamp = "";
            // Is set to false only when the incremental query returns no rows, so the saved
            // timestamp is left as it was.
            bool isRefreshTimeStamp = true;
            XmlDocument xmldoc = new XmlDocument();
            CommonData.GetDataFromXML(xmldoc, Application.StartupPath + "\\ClientConfig.xml");
            // With no cache file, everything is loaded from the server whether or not isIncrement
            // is set.
            if (!File.Exists(LuaFrameWork.CallBackClass.GetDBDirectory() + @"\DB\IndexHeaderTable.xml"))
            {
                QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IndexHeaderTable", "_IndexHeader", m_IndexHeader, isIncrement);
            }
            else
            {
                LastTimeStamp = DataAccess.Data.GetDataTable.GetLastTimeStamp("IndexHeaderTable");
                if (isIncrement)
                {
                    string timeStampSql = "";
                    DataTable timeStampInfodt = m_IndexHeader.Clone();
                    // An empty stored timestamp means there is no sync point to compare against.
                    // Any old cache file is deleted and a full load is done.
                    if (LastTimeStamp == "")
                    {
                        if (File.Exists(LuaFrameWork.CallBackClass.GetDBDirectory() + @"\DB\IndexHeaderTable.xml"))
                        {
                            try
                            {
                                // A failed delete is only logged, and the full load still goes
                                // ahead.
                                File.Delete(LuaFrameWork.CallBackClass.GetDBDirectory() + @"\DB\IndexHeaderTable.xml");
                            }
                            catch (Exception ex)
                            {
                                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                            }
                        }
                        //增量TimeStemp为空说明第一次连接
                        QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IndexHeaderTable", "_IndexHeader", m_IndexHeader, isIncrement);
                    }
                    else
                    {
                        if (LuaFrameWork.CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                        {
                            // Single quotes in the stored timestamp are doubled so the value can
                            // sit inside the quoted literal in the format string.
                            timeStampSql = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE, LastTimeStamp.Replace("'", "''"));
                        }
                        else if (LuaFrameWork.CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                        {
                            timeStampSql = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL, LastTimeStamp.Replace("'", "''"));
                        }
                        else
                        {
                            timeStampSql = string.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE, LastTimeStamp.Replace("'", "''"));
                        }
                        // Only the changed rows are fetched, into a copy of the table's schema, so
                        // they can be compared with the cache before they are merged.
                        QueryCommonTableSyncDBLib(client, timeStampSql, "_IndexHeader", timeStampInfodt);
                        if (timeStampInfodt.Rows.Count > 0)
                        {

                            try
                            {
                                // Loads the current cache file so its row count can be compared
                                // with the number of changed rows.
                                GetDateTableData(ref m_IndexHeader, CallBackClass.GetDBDirectory() + @"\DB\IndexHeaderTable.xml");
                                //全部获取
                                if (timeStampInfodt.Rows.Count >= m_IndexHeader.Rows.Count)
                                {
                                    m_IndexHeader.Rows.Clear();   // the reload replaces the rows the file gave
                                    // Example: with 500 cached rows and 600 changed rows, a full
                                    // reload takes the place of row-by-row merging. With 20
                                    // changed rows the code falls through to the merge below.
                                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IndexHeaderTable", "_IndexHeader", m_IndexHeader, isIncrement);
                                    if (isRefreshTimeStamp)
                                    {
                                        GetDataTable.SetLastTimeStamp(m_IndexHeader, "IndexHeaderTable");
                                    }
                                    // Returns early because the timestamp has already been saved
                                    // for this reload.
                                    return m_IndexHeader;
                                }
                                //删除文件，重新获取
                                if (File.Exists(LuaFrameWork.CallBackClass.GetDBDirectory() + @"\DB\IndexHeaderTable.xml"))
                                {
                                    try
                                    {
                                        // The file is deleted before the merged table is written
                                        // back to the same path.
                                        File.Delete(LuaFrameWork.CallBackClass.GetDBDirectory() + @"\DB\IndexHeaderTable.xml");
                                    }
                                    catch (Exception ex)
                                    {
                                        LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                                    }
                                }
                                m_IndexHeader.CaseSensitive = true;
                                // Setting IndexCode as a case-sensitive key makes Rows.Find match
                                // codes exactly, so codes that differ only in case count as
                                // different rows.
                                m_IndexHeader.PrimaryKey = new DataColumn[] { m_IndexHeader.Columns["IndexCode"] };
                                foreach (DataRow dr in timeStampInfodt.Rows)
                                {
                                    DataRow drInfo = m_IndexHeader.Rows.Find(dr["IndexCode"].ToString());
                                    if (drInfo != null)
                                    {
                                        // A changed row takes all column values from the server
                                        // row, in column order.
                                        drInfo.ItemArray = dr.ItemArray;
                                    }
                                    else
                                    {
                                        // A code that is not yet in the cache is added as a new
                                        // row.
                                        m_IndexHeader.ImportRow(dr);
                                    }
                                }
                                DataAccess.Data.CommonData.SetDataToXml(m_IndexHeader, CallBackClass.GetDBDirectory() + @"\DB\IndexHeaderTable.xml");
                            }
                            catch (Exception ex)
                            {
                                // Errors from loading, merging or writing are logged here. The
                                // code then carries on to reread the file and save the timestamp.
                                log.Error("IndexHeaderTable 增量操作异常。 ", ex);
                            }
                        }
                        else
                        {
                            isRefreshTimeStamp = false;
                        }
                        // Reloads the table from the cache file, so the result matches what is
                        // stored on disk.
                        GetDateTableData(ref m_IndexHeader, CallBackClass.GetDBDirectory() + @"\DB\IndexHeaderTable.xml");
                    }
                }
                else
                {
                    // When isIncrement is false and a cache file exists, no server query is made.
                    GetDateTableData(ref m_IndexHeader, CallBackClass.GetDBDirectory() + @"\DB\IndexHeaderTable.xml");
                }
            }
            // Saves a new sync point taken from the final table. It is skipped only when the
            // incremental query found nothing new.
            if (isRefreshTimeStamp)
            {
                DataAccess.Data.GetDataTable.SetLastTimeStamp(m_IndexHeader, "IndexHeaderTable");
            }
            return m_IndexHeader;
        }
        /// <summary>
        /// Names the server table this class reads from.
        /// </summary>
        public override string TableName()
        {
            return "IndexHeaderTable";
        }
        /// <summary>
        /// Names the result event used for this table's queries.
        /// </summary>
        public override string GetResultEventName()
        {
            return "_IndexHeader";
        }
    }
}
