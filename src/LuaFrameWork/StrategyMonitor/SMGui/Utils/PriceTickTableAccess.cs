/*
 * Loads price ticks joined to their issues from the server database and keeps them in one cached
 * DataTable, backed by an XML file under the DB directory. The SQL text is chosen by
 * CommonClass.ServerDBType. It comes in a full form with no filter and an incremental form that
 * keeps only rows newer than a stored timestamp. GetPriceTickData chooses between a full query, an
 * incremental query merged into the XML file, or a plain reload of that file, and then records a
 * new last timestamp under the key it was given. CommonQueryTableSyncDBData runs it twice on the
 * same cached table, first keyed on the tick's own timestamp and then on the issue's.
 */
using System;
using System.Data;
using StrategyMonitor.SMGui.CustomerControls;
using System.Xml;
using System.IO;
using LuaFrameWork;
using LuaFrameWork.SMGui.Common;

namespace StrategyMonitor.SMGui.Utils
{
    public class PriceTickTableAccess : BaseDataAccess
    {
        /// <summary>
        /// Incremental query for Sybase. {0} receives the stored last timestamp, and only ticks
        /// whose TimeStamp is later are returned. TimeStamp is returned as a date string and a time
        /// string joined by a space.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE = " select distinct i.IssueCode as IssCode, p.Tick," +
          "rtrim(ltrim(convert(char,p.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,p.TimeStamp,20))) as TimeStamp " +
          "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode" +
          "  where convert(datetime,'{0}') < p.TimeStamp";

        /// <summary>
        /// The Oracle form parses both the column and {0} with the same format mask, which includes
        /// fractional seconds, so the stored value must follow that pattern.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE = " select distinct i.IssueCode as IssCode, p.Tick,p.TimeStamp " +
          "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode" +
          "  where to_timestamp(p.TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";

        /// <summary>
        /// The MySQL form compares TimeStamp with {0} directly and orders the newest ticks first.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL = " select distinct i.IssueCode as IssCode, p.Tick,p.TimeStamp " +
         "  from IssueMasterTable i inner join PriceTickTable p " +
         "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode" +
         "  where p.TimeStamp > '{0}' order by p.TimeStamp desc";

        /// <summary>
        /// The _BYI variants are the same three queries, but they filter on and return the issue
        /// row's TimeStamp instead of the tick row's.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE_BYI = " select distinct i.IssueCode as IssCode, p.Tick," +
       "rtrim(ltrim(convert(char,i.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,i.TimeStamp,20))) as TimeStamp " +
       "  from IssueMasterTable i inner join PriceTickTable p " +
       "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode" +
       "  where convert(datetime,'{0}') < i.TimeStamp";

        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE_BYI = " select distinct i.IssueCode as IssCode, p.Tick,i.TimeStamp " +
          "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode" +
          "  where to_timestamp(i.TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";

        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL_BYI = " select distinct i.IssueCode as IssCode, p.Tick,i.TimeStamp " +
         "  from IssueMasterTable i inner join PriceTickTable p " +
         "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode" +
         "  where i.TimeStamp > '{0}' order by i.TimeStamp desc";

        /// <summary>
        /// Shared cache, built on first use and reused by both passes of
        /// CommonQueryTableSyncDBData. GetDateTableData may replace the object through its ref
        /// argument.
        /// </summary>
        DataTable m_PriceTickTable;

        /// <summary>
        /// Full, unfiltered query, used when there is no cache file or no stored timestamp. Only
        /// Sybase and Oracle have their own branch; every other type, MySQL included, gets the
        /// plain text, which here matches the Oracle text.
        /// </summary>
        public string GET_TIMESTAMP()
        {
            string strSQL = "";
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                strSQL = " select distinct i.IssueCode as IssCode, p.Tick," +
          "rtrim(ltrim(convert(char,p.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,p.TimeStamp,20))) as TimeStamp " +
          "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                strSQL = " select distinct i.IssueCode as IssCode, p.Tick,p.TimeStamp " +
          "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else
            {
                strSQL = " select distinct i.IssueCode as IssCode, p.Tick,p.TimeStamp " +
                  "  from IssueMasterTable i inner join PriceTickTable p " +
                  "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
                
            }

            return strSQL;
        }

        /// <summary>
        /// Same as GET_TIMESTAMP, except that the TimeStamp column comes from the issue row.
        /// </summary>
        public string GET_TIMESTAMP_BYI()
        {
            string strSQL = "";
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                strSQL = " select distinct i.IssueCode as IssCode, p.Tick," +
          "rtrim(ltrim(convert(char,i.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,i.TimeStamp,20))) as TimeStamp " +
          "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                strSQL = " select distinct i.IssueCode as IssCode, p.Tick,i.TimeStamp " +
          "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else
            {
                strSQL = " select distinct i.IssueCode as IssCode, p.Tick,i.TimeStamp " +
                  "  from IssueMasterTable i inner join PriceTickTable p " +
                  "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";

            }
            return strSQL;
        }

        /// <summary>
        /// 只查询一次并缓存数据库文件
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="eventName"></param>
        /// <param name="isNeedCache"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr, string eventName, bool isNeedCache, string fileName)
        {
            // The tick-timestamp pass runs first and its return value is ignored. The
            // issue-timestamp pass then works on the same cached table and its result is returned,
            // so one call can refresh both stored timestamps.
            GetPriceTickData(client, isNeedCache, "PriceTickTable");
            return GetPriceTickData(client, isNeedCache, "PriceTickTable_BYI");
        }

        /// <summary>
        /// 根据服务器返回的数据判断行情的增量 然后返回整合后的数据
        /// </summary>
        /// <param name="isIncrement"></param>
        /// <param name="timeStamp">时间戳</param>
        /// <returns></returns>
        public DataTable GetPriceTickData(IntPtr client, bool isIncrement, string timeStamp)
        {
            // Created lazily so that both passes share one table and the schema clone below has
            // columns to copy.
            if (m_PriceTickTable == null)
                m_PriceTickTable = GetDataTable.GetPriceTickTable();
            string lastTime = "";
            bool bUpdateTimeStamp = true;
            // With no cache file there is nothing to merge into, so the full query for the
            // requested timestamp kind runs whatever the stored timestamps are.
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml"))
            {
                if (timeStamp == "PriceTickTable")
                {
                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "PriceTickTable", "_PriceTickTable", m_PriceTickTable, isIncrement);
                }
                else
                {
                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTable", "_PriceTickTable", m_PriceTickTable, isIncrement);
                }
            }
            else
            {
                // Stored last timestamp for this key; the code below treats an empty value as no
                // timestamp recorded yet.
                lastTime = GetDataTable.GetLastTimeStamp(timeStamp);
                if (isIncrement)
                {
                    string sql = "";
                    // Clone copies the columns but no rows, so dt will hold only the increment.
                    DataTable dt = m_PriceTickTable.Clone();
                    if (lastTime == "")
                    {
                        // Without a stored timestamp the full query runs instead of an increment;
                        // a key other than these two runs no query here.
                        if (timeStamp == "PriceTickTable")
                        {
                            sql = GET_TIMESTAMP();
                            QueryCommonTableSyncDBLib(client, sql, "PriceTickTable", "_PriceTickTable", m_PriceTickTable, isIncrement);
                        }
                        else if (timeStamp == "PriceTickTable_BYI")
                        {
                            // With no issue timestamp, the existing file is removed before the
                            // full by-issue query. A failed delete is only logged, and the query
                            // still runs.
                            if (File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml"))
                            {
                                try
                                {
                                    File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");
                                }
                                catch (Exception exp)
                                {
                                    SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, exp);
                                }
                            }
                            QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTable", "_PriceTickTable", m_PriceTickTable, isIncrement);
                        }
                    }
                    else
                    {
                        // Single quotes are doubled so the timestamp stays one SQL string literal;
                        // for example, a'b becomes a''b.
                        string escapedTime = lastTime == null ? lastTime : lastTime.Replace("'", "''");
                        if (timeStamp == "PriceTickTable")
                        {
                            // In this branch every type other than Oracle and MySQL takes the
                            // Sybase text, whereas GET_TIMESTAMP gives such types the plain text.
                            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE, escapedTime);
                            }
                            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL, escapedTime);
                            }
                            else
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE, escapedTime);
                            }
                        }
                        else
                        {
                            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE_BYI, escapedTime);
                            }
                            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL_BYI, escapedTime);
                            }
                            else
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE_BYI, escapedTime);
                            }
                        }
                        // Only the new rows go into dt; m_PriceTickTable is not touched until the
                        // file is reloaded below.
                        QueryCommonTableSyncDBLib(client, sql, "_PriceTickTable", dt);
                        if (dt.Rows.Count > 0)
                        {
                            XmlDocument doc = new XmlDocument();

                            CommonClass.GetDataFromXML(doc, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");
                            XmlNodeList nodeList;

                            XmlNode rootNode = doc.DocumentElement;

                            // Each new row replaces a matching record in the XML file or is
                            // appended as a new one.
                            foreach (DataRow r in dt.Rows)
                            {
                                // Child elements are named F3, F4 and so on in column order, so
                                // the first column becomes F3 and the second F4.
                                int k = 3;
                                XmlElement element = doc.CreateElement("Record");
                                // 考虑增量时的重复数据
                                nodeList = doc.SelectNodes(string.Format("descendant::Record[F3='{0}' and F4='{1}']",
                                     r["IssueCode"].ToString(), r["Tick"].ToString()));
                                // The XPath matches F3 against IssueCode and F4 against Tick,
                                // which lines up only while those are the first two columns of the
                                // table. Only the first match is removed, so any further
                                // duplicates stay.
                                if (nodeList.Count > 0)
                                {
                                    rootNode.RemoveChild(nodeList[0]);
                                }

                                // The record is appended at the end of the root, so an updated
                                // tick moves to the end of the file.
                                rootNode.AppendChild(element);
                                foreach (DataColumn c in dt.Columns)
                                {
                                    XmlElement node = doc.CreateElement("F" + k);
                                    node.InnerText = r[c].ToString();
                                    element.AppendChild(node);

                                    k++;
                                }
                            }
                            doc.Save(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");
                        }
                        else
                        {
                            // With no new rows the stored timestamp is kept, so the next increment
                            // asks from the same point.
                            bUpdateTimeStamp = false;
                        }
                        // Reloaded from the file in both cases, so the returned table reflects the
                        // merged records.
                        GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");
                    }
                }
                else
                {
                    // On a non-incremental call with a cache file present, the database is not
                    // queried at all.
                    GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");
                }
            }
            // Reached after a full query, a reload or a non-empty increment. SetLastTimeStamp is
            // given the whole cached table, not just the increment.
            if (bUpdateTimeStamp)
            {
                GetDataTable.SetLastTimeStamp(m_PriceTickTable, timeStamp);
            }
            return m_PriceTickTable;
        }

        /// <summary>
        /// These are the table and result-event names the base class uses; they match the literals
        /// passed to QueryCommonTableSyncDBLib above.
        /// </summary>
        public override string TableName()
        {
            return "PriceTickTable";
        }

        public override string GetResultEventName()
        {
            return "_PriceTickTable";
        }
    }
}
