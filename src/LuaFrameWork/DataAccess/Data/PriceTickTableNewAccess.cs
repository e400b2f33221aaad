/*
 * Builds a client-side price tick table from a join of IssueMasterTable and PriceTickTable, kept
 * in step through one XML cache file and two stored last timestamps. GetPriceTickData takes a key
 * that picks the query family: "PriceTickTable" follows the tick table's own TimeStamp, and
 * "PriceTickTable_BYI" follows the issue master's. CommonQueryTableSyncDBData runs the first key
 * and then the second, so changes on either side reach the one shared table. Each pass loads
 * everything, reads the cache file back, or fetches rows newer than its stamp and merges them on a
 * six-column key before rewriting the file.
 */
using System;
using System.Data;
using System.IO;
using LuaFrameWork;
using LuaFrameWork.SMGui.Common;

namespace DataAccess.Data
{
    public class PriceTickTableNewAccess : BaseDataAccess
    {
        /// <summary>
        /// The join pairs each tick row with issues that have the same ProductCode and
        /// UnderlyingAssetCode and a PriorMarket equal to its MarketCode. Columns leave under other
        /// alias names, with ProductCode repeated under three aliases and the tick TimeStamp
        /// returned as ClientName. {0} is the stored stamp, and only rows with a later p.TimeStamp
        /// come back.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE =
          " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,rtrim(ltrim(convert(char,p.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,p.TimeStamp,20))) as ClientName, " +
          "  p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
          + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " 
          +"  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode " 
          +" where convert(datetime,'{0}') < p.TimeStamp";
        /// <summary>
        /// Oracle parses both the column and {0} with to_timestamp in the same pattern before
        /// comparing.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE =
          " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,p.TimeStamp as ClientName, " +
          " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
          + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
          + "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode "
          + " where to_timestamp(p.TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";
        /// <summary>
        /// MySQL compares against the text directly and lists the newest rows first.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL =
          " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,p.TimeStamp as ClientName, " +
          " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
          + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
          + "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode "
          + " where p.TimeStamp > '{0}' order by p.TimeStamp desc";

        /// <summary>
        /// The _BYI forms match the three above, except that the projected ClientName and the
        /// filter both use i.TimeStamp. They therefore return rows whose issue master entry changed
        /// even when the tick row did not.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE_BYI =
          " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,rtrim(ltrim(convert(char,i.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,i.TimeStamp,20))) as ClientName, " +
          " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
          + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
          + "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode "
          + " where convert(datetime,'{0}') < i.TimeStamp";
        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE_BYI =
          " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,i.TimeStamp as ClientName, " +
          " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
          + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
          + "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode "
          + " where to_timestamp(i.TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";
        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL_BYI =
          " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,i.TimeStamp as ClientName, " +
          " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
          + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
          + "  from IssueMasterTable i inner join PriceTickTable p " +
          "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode "
          + " where i.TimeStamp > '{0}' order by i.TimeStamp desc";    

        /// <summary>
        /// Shared by both passes of CommonQueryTableSyncDBData, created from
        /// GetDataTable.GetPriceTickTableNew on first use and kept across calls; GetDateTableData
        /// takes it by ref and so can replace it.
        /// </summary>
        private DataTable m_PriceTickTable;

        /// <summary>
        /// Full-load join with no time filter, using the same projection and p.TimeStamp rendering
        /// as the matching incremental forms.
        /// </summary>
        public string GET_TIMESTAMP()
        {
            string sql = "";

            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                sql = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,rtrim(ltrim(convert(char,p.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,p.TimeStamp,20))) as ClientName, " +
                      " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
                      + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
                      + "  from IssueMasterTable i inner join PriceTickTable p " +
                      "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                sql = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,p.TimeStamp as ClientName, " +
                      "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
                      + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
                      + "  from IssueMasterTable i inner join PriceTickTable p " +
                      "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else
            {
                sql = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,p.TimeStamp as ClientName, " +
                      " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
                      + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
                      + "  from IssueMasterTable i inner join PriceTickTable p " +
                      "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            return sql;
        }

        /// <summary>
        /// Same full-load join, but the projected timestamp is i.TimeStamp, matching the _BYI
        /// incremental forms.
        /// </summary>
        public string GET_TIMESTAMP_BYI()
        {
            string sql = "";
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
			{
                sql = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,rtrim(ltrim(convert(char,i.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,i.TimeStamp,20))) as ClientName, " +
                      " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
                    + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
                    + "  from IssueMasterTable i inner join PriceTickTable p " +
                      "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
			}
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
			{
                sql = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,i.TimeStamp as ClientName, " +
                      " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
                    + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
                    + "  from IssueMasterTable i inner join PriceTickTable p " +
                      "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
			}
            else
			{
                sql = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID, i.TimeStamp as ClientName, " +
                      " p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ,"
                    + " p.ReserveString as ReserveString, p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund "
                    + "  from IssueMasterTable i inner join PriceTickTable p " +
                      "  on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
			}
				return sql;
        }

        /// <summary>
        /// sqlStr, eventName and fileName are not used, and isNeedCache becomes isIncrement for
        /// both passes. The tick-table pass runs first and its return value is dropped; the caller
        /// gets the table as the issue-master pass leaves it.
        /// </summary>
        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr, string eventName, bool isNeedCache, string fileName)
        {
            GetPriceTickData(client, isNeedCache, "PriceTickTable");
            return GetPriceTickData(client, isNeedCache, "PriceTickTable_BYI");
        }

        /// <summary>
        /// timeStamp is not a time but the key under which the last stamp is read and stored, and
        /// it also chooses between the p-based and i-based queries. With no cache file this runs a
        /// full load; with a file and isIncrement false it reads the file back; otherwise it
        /// fetches the delta since the stored stamp and merges it.
        /// </summary>
        public DataTable GetPriceTickData(IntPtr client, bool isIncrement, string timeStamp)
        {
            if (m_PriceTickTable == null)
            {
                m_PriceTickTable = GetDataTable.GetPriceTickTableNew();
            }
            string startTime = "";
            // Set to false only when the delta query returns no rows, which leaves the stored
            // stamp for this key unchanged.
            bool flag = true;
            if (!System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml"))
            {
                // Any key other than "PriceTickTable" uses the _BYI full query here.
                if (timeStamp == "PriceTickTable")
                {
                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "PriceTickTableNew",
                                                      "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                }
                else
                {
                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTableNew",
                                                      "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                }
                
            }
            else
            {
                startTime = GetDataTable.GetLastTimeStamp(timeStamp);
                if (isIncrement)
                {

                    string sql = "";
                    DataTable dt = m_PriceTickTable.Clone();
                    // No stored stamp for this key: "PriceTickTable" reloads in full without
                    // touching the file, while "PriceTickTable_BYI" first deletes the file, only
                    // logging a delete error; any other key runs no query in this branch.
                    if (startTime == "")
                    {
                        if (timeStamp == "PriceTickTable")
                        {
                            sql = GET_TIMESTAMP();
                            QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "PriceTickTableNew",
                                                          "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                        }
                        else if (timeStamp == "PriceTickTable_BYI")
                        {
                            if (System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml"))
                            {
                                try
                                {
                                    System.IO.File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");
                                }
                                catch (Exception ex)
                                {
                                    SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                                }
                            }
                            QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTableNew",
                                                      "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                        }
                    }
                    else
                    {
                        // Doubles single quotes in the stamp before it goes inside the quoted {0};
                        // e.g. the text O'x becomes O''x. A null stamp stays null, and
                        // string.Format then inserts an empty string.
                        string safeStartTime = startTime == null ? null : startTime.Replace("'", "''");
                        // Each key has three server branches: Oracle, MySQL, and the Sybase text
                        // for every other type. Any key other than "PriceTickTable" selects the
                        // _BYI templates.
                        if (timeStamp == "PriceTickTable")
                        {
                            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE, safeStartTime);
                            }
                            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL, safeStartTime);
                            }
                            else
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE, safeStartTime);
                            }
                        }
                        else
                        {
                            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE_BYI, safeStartTime);
                            }
                            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL_BYI, safeStartTime);
                            }
                            else
                            {
                                sql = string.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE_BYI, safeStartTime);
                            }
                        }
                        // dt is a schema-only clone of the shared table, so it holds just the
                        // changed rows.
                        QueryCommonTableSyncDBLib(client, sql, "_ClientFundStatusInfo", dt);
                        if (dt.Rows.Count > 0)
                        {
                            try
                            {
                                GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() +
                                                                       "\\DB\\PriceTickTableNew.xml");
                                // If the delta is at least as large as the cached table, a full
                                // reload takes the place of the merge: 40 changed rows against 30
                                // cached reloads, while 5 against 30 merges. This early return
                                // stores the stamp for the key itself.
                                if (dt.Rows.Count >= m_PriceTickTable.Rows.Count)
                                {
                                    if (timeStamp == "PriceTickTable")
                                    {
                                        // The reload query follows the key, as in the first-load
                                        // branch.
                                        QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "PriceTickTableNew",
                                                      "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                                    }
                                    else
                                    {
                                        QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTableNew",
                                                                  "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                                    }
                                    
                                    if (flag)
                                    {
                                        GetDataTable.SetLastTimeStamp(m_PriceTickTable, timeStamp);
                                    }
                                    return m_PriceTickTable;
                                }
                                // The file is deleted before the merge and rewritten after it; an
                                // exception in between is only logged together with the key, and
                                // the rewrite is then skipped.
                                if (System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml"))
                                {
                                    try
                                    {
                                        System.IO.File.Delete(CallBackClass.GetDBDirectory() +
                                                              "\\DB\\PriceTickTableNew.xml");
                                    }
                                    catch (Exception ex)
                                    {
                                        SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                                    }
                                }
                                // Case-sensitive key over six columns, so rows that differ only in
                                // LowerRange or UpperRange are separate entries.
                                m_PriceTickTable.CaseSensitive = true;
                                m_PriceTickTable.PrimaryKey = new DataColumn[] {
                                                                                m_PriceTickTable.Columns["IssueCode"],
                                                                                m_PriceTickTable.Columns["ProductCode"],
                                                                                m_PriceTickTable.Columns["MarketCode"],
                                                                                m_PriceTickTable.Columns["UnderlyingAssetCode"],
                                                                                m_PriceTickTable.Columns["LowerRange"],
                                                                                m_PriceTickTable.Columns["UpperRange"]
                                                                             };
                                // objarr is reused for every row, and its order must follow the
                                // PrimaryKey column order above, because Rows.Find matches values
                                // by position.
                                object[] objarr = new object[6];
                                foreach (DataRow dtrow in dt.Rows)
                                {
                                    objarr[0] = dtrow["IssueCode"];
                                    objarr[1] = dtrow["ProductCode"];
                                    objarr[2] = dtrow["MarketCode"];
                                    objarr[3] = dtrow["UnderlyingAssetCode"];
                                    objarr[4] = dtrow["LowerRange"];
                                    objarr[5] = dtrow["UpperRange"];
                                    // A row with a matching key is overwritten in place; any other
                                    // row is imported as new.
                                    DataRow fdrow = m_PriceTickTable.Rows.Find(objarr);
                                    if (fdrow != null)
                                    {
                                        fdrow.ItemArray = dtrow.ItemArray;
                                    }
                                    else
                                    {
                                        m_PriceTickTable.ImportRow(dtrow);
                                    }
                                }
                                // Writing the merged table lets the next pass, including the _BYI
                                // pass that follows, start from the updated file.
                                CommonData.SetDataToXml(m_PriceTickTable,
                                                        CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");

                            }
                            catch (Exception ex)
                            {
                                log.Error("PriceTickTableNew 增量操作异常。 " + timeStamp, ex);
                            }
                        }
                        else
                        {
                            flag = false;
                                
                        }
                        // Reads the table back from the cache file after the merge and also when
                        // no rows changed.
                        GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");

                    }
                }
                else
                {
                    // Non-incremental calls only read the cache file back, then store the stamp
                    // below.
                    GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");
                }
            }
            // Reached on every route except the early full-reload return, which stores its own
            // stamp.
            if (flag)
           {
                GetDataTable.SetLastTimeStamp(m_PriceTickTable, timeStamp);
            }
            return m_PriceTickTable;
        }

        public override string TableName()
        {
            // Same name as passed to QueryCommonTableSyncDBLib and as the base name of the cache
            // file.
            return "PriceTickTableNew";
        }

        public override string GetResultEventName()
        {
            // Matches the event name passed on every query in this class.
            return "_ClientFundStatusInfo";
        }
    }
}
