/*
 * Loads price tick rows, joined with issue master data, into a cached DataTable and keeps a local
 * XML copy under the DB directory. A load is either a full query or an incremental query from the
 * last saved timestamp. Each query has two forms: one filters on the tick table's TimeStamp, and
 * the _BYI form filters on the issue master's. Each form has Sybase, Oracle and MySQL text, chosen
 * by CommonClass.ServerDBType. CommonQueryTableSyncDBData runs GetPriceTickData first for the
 * tick-table key and then for the _BYI key. That method chooses between a full load, an
 * incremental merge into the XML file and a local read, then records a timestamp under its key.
 */
using System;
using System.IO;
using System.Data;
using LuaFrameWork;
using log4net;

namespace DataAccess.Data
{
    public class PriceTickTableAccess : BaseDataAccess
    {
        /// <summary>
        /// On Sybase the returned TimeStamp is rebuilt as text from a style 102 date part and a
        /// style 20 time part. {0} is the last saved timestamp, so only ticks newer than it are
        /// returned.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE = " select distinct i.IssueCode as IssCode, p.Tick,rtrim(ltrim(convert(char,p.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,p.TimeStamp,20))) as TimeStamp    from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode  where convert(datetime,'{0}') < p.TimeStamp";

        /// <summary>
        /// On Oracle, both the column and {0} are parsed by to_timestamp with the same mask, so the
        /// saved timestamp must follow that format.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE = " select distinct i.IssueCode as IssCode, p.Tick,p.TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode  where to_timestamp(p.TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";


        /// <summary>
        /// On MySQL the column is compared directly with the quoted {0}, and results are ordered
        /// newest first.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL = " select distinct i.IssueCode as IssCode, p.Tick,p.TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode  where p.TimeStamp > '{0}' order by p.TimeStamp desc";


        /// <summary>
        /// The _BYI queries use the same join, but the returned and filtered TimeStamp is the issue
        /// master's instead of the tick table's.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE_BYI = " select distinct i.IssueCode as IssCode, p.Tick,rtrim(ltrim(convert(char,i.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,i.TimeStamp,20))) as TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode  where convert(datetime,'{0}') < i.TimeStamp";

        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE_BYI = " select distinct i.IssueCode as IssCode, p.Tick,i.TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode  where to_timestamp(i.TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";


        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL_BYI = " select distinct i.IssueCode as IssCode, p.Tick,i.TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode  where i.TimeStamp > '{0}' order by i.TimeStamp desc";


        /// <summary>
        /// Created on first use; GetPriceTickData returns this same instance on every call, for
        /// both keys.
        /// </summary>
        private DataTable m_PriceTickTable;

        /// <summary>
        /// Doubles single quotes so the saved timestamp can be placed inside the quoted {0}; null
        /// stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Full-load query with no WHERE clause. Only Sybase turns the timestamp into text; Oracle
        /// and every other server type get the same plain select.
        /// </summary>
        public string GET_TIMESTAMP()
        {
            string sql = "";

            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                sql = " select distinct i.IssueCode as IssCode, p.Tick,rtrim(ltrim(convert(char,p.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,p.TimeStamp,20))) as TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                sql = " select distinct i.IssueCode as IssCode, p.Tick,p.TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else
            {
                sql = " select distinct i.IssueCode as IssCode, p.Tick,p.TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            return sql;
        }

        /// <summary>
        /// Same as GET_TIMESTAMP, but the TimeStamp column comes from the issue master.
        /// </summary>
        public string GET_TIMESTAMP_BYI()
        {
            string sql = "";

            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                sql = " select distinct i.IssueCode as IssCode, p.Tick,rtrim(ltrim(convert(char,i.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,i.TimeStamp,20))) as TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                sql = " select distinct i.IssueCode as IssCode, p.Tick,i.TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else
            {
                sql = " select distinct i.IssueCode as IssCode, p.Tick,i.TimeStamp   from IssueMasterTable i inner join PriceTickTable p   on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            return sql;
        }

        /// <summary>
        /// isNeedCache becomes the increment flag. The tick-table key runs first and the _BYI key
        /// second, and both fill the same m_PriceTickTable, so the returned table is its state
        /// after the second pass.
        /// </summary>
        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr, string eventName, bool isNeedCache ,string fileName)
        {
            GetPriceTickData(client, isNeedCache,"PriceTickTable");
            return GetPriceTickData(client, isNeedCache,"PriceTickTable_BYI");

        }

        /// <summary>
        /// timeStamp is not a time but a key, "PriceTickTable" or "PriceTickTable_BYI". It picks
        /// the query form and names the slot where GetDataTable keeps the last timestamp.
        /// </summary>
        public DataTable GetPriceTickData(IntPtr client, bool isIncrement, string timeStamp)
        {
            if (m_PriceTickTable == null)
            {
                m_PriceTickTable = GetDataTable.GetPriceTickTable();
            }
            string lastTimeStamp = "";
            bool isConnected = true;
            // With no local XML file, everything is loaded with the full query. Any key other than
            // "PriceTickTable" takes the _BYI form.
            if(!File.Exists(CallBackClass.GetDBDirectory()+"\\DB\\PriceTickTable.xml")){
                if (timeStamp == "PriceTickTable")
                {
                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "PriceTickTable", "_PriceTickTable", m_PriceTickTable, isIncrement);
                }
                else
                {
                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTable", "_PriceTickTable", m_PriceTickTable,isIncrement);
                }
            }
            else
            {
                // The XML file exists, so the timestamp saved for this key is read; an empty
                // string means none has been saved yet.
                lastTimeStamp = GetDataTable.GetLastTimeStamp(timeStamp);

                if (isIncrement)
                {
                    string sqlStr = "";
                    // An empty copy with the cached table's columns, so new rows are collected
                    // apart from the cached data before being merged into the XML.
                    DataTable inctab = m_PriceTickTable.Clone();
                    // With no saved timestamp, the method falls back to a full load instead of an
                    // incremental query.
                    if (lastTimeStamp == "")
                    {
                        if (timeStamp == "PriceTickTable")
                        {
                            sqlStr = GET_TIMESTAMP();
                            QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "PriceTickTable", "_PriceTickTable", m_PriceTickTable, isIncrement);
                        }
                        else if (timeStamp == "PriceTickTable_BYI")
                        {
                            // For the _BYI key the local XML is deleted before the full _BYI load.
                            // If the delete fails, the error is only logged and the load still
                            // runs.
                            if (File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml"))
                            {
                                try
                                {
                                    File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");
                                }
                                catch (Exception e)
                                {
                                    LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, e);
                                }
                            }
                            QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTable", "_PriceTickTable", m_PriceTickTable, isIncrement);
                        }
                    }
                    else
                    {
                        // With a known timestamp, the incremental query is chosen by key and
                        // server type, and Sybase is used for any type that is neither Oracle nor
                        // MySQL. The escaped timestamp fills {0}.
                        if (timeStamp == "PriceTickTable")
                        {
                            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                            {
                                sqlStr = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE, EscapeSqlValue(lastTimeStamp));
                            }
                            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                            {
                                sqlStr = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL, EscapeSqlValue(lastTimeStamp));
                            }
                            else
                            {
                                sqlStr = string.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE, EscapeSqlValue(lastTimeStamp));
                            }
                        }
                        else
                        {
                            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                            {
                                sqlStr = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE_BYI, EscapeSqlValue(lastTimeStamp));
                            }
                            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                            {
                                sqlStr = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL_BYI, EscapeSqlValue(lastTimeStamp));
                            }
                            else
                            {
                                sqlStr = string.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE_BYI, EscapeSqlValue(lastTimeStamp));
                            }
                        }
                        // New rows go into inctab, and m_PriceTickTable is left untouched until
                        // the file is read again.
                        QueryCommonTableSyncDBLib(client, sqlStr, "_PriceTickTable", inctab);

                        if (inctab.Rows.Count > 0)
                        {
                            // Each new row is merged into the XML file by matching the row's
                            // IssueCode and Tick against a record's F3 and F4 children.
                            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();

                            CommonData.GetDataFromXML(xmldoc, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");
                            System.Xml.XmlNodeList tempNodeList;
                            System.Xml.XmlNode root = xmldoc.DocumentElement;
                            foreach (DataRow dr in inctab.Rows)
                            {
                                System.Xml.XmlElement Record_ele = xmldoc.CreateElement("Record");

                                // Column elements are numbered F3, F4, F5 and so on in column
                                // order, so the lookup below matches only if the first two columns
                                // are the issue code and the tick.
                                int columncnt = 3;

                                tempNodeList = xmldoc.SelectNodes(string.Format("descendant::Record[F3='{0}' and F4='{1}']", dr["IssueCode"].ToString(), dr["Tick"].ToString()));

                                // Only the first matching record is removed, and the new record is
                                // appended at the end, so an updated tick replaces its older copy
                                // instead of adding a duplicate.
                                if (tempNodeList.Count > 0)
                                {
                                    root.RemoveChild(tempNodeList[0]);
                                }


                                root.AppendChild(Record_ele);

                                foreach (DataColumn dc in inctab.Columns)
                                {
                                    System.Xml.XmlElement temp_ele = xmldoc.CreateElement("F" + columncnt);
                                    temp_ele.InnerText = dr[dc].ToString();
                                    Record_ele.AppendChild(temp_ele);
                                    columncnt++;
                                }
                            }
                            // The whole document is saved once, after every new row has been
                            // merged.
                            xmldoc.Save(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");


                        }
                        else
                        {
                            // With no new rows, isConnected is cleared so the timestamp saved for
                            // this key stays unchanged.
                            isConnected = false;
                        }
                        // The cached table is reloaded from the file, which now holds both old and
                        // merged rows.
                        GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");
                    }
                }
                else//取本地数据
                {
                    // When not incremental, the cached table is filled from the local file with no
                    // database query.
                    GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTable.xml");
                }
            }

            // The current table's timestamp is recorded under this key through GetDataTable. This
            // step is skipped only when an incremental query returned no rows.
            if (isConnected)
            {
                GetDataTable.SetLastTimeStamp(m_PriceTickTable, timeStamp);
            }

            return m_PriceTickTable;
        }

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
