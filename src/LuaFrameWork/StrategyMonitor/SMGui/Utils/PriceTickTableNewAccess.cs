/*
 * Keeps a local cache of price-tick rows, built by joining IssueMasterTable with PriceTickTable on
 * product, market and underlying asset, in DB\PriceTickTableNew.xml. GetPriceTickData either loads
 * the whole join or asks only for rows newer than a saved timestamp and merges them by a
 * six-column key. The keys PriceTickTable and PriceTickTable_BYI share one in-memory table and one
 * file but keep separate saved timestamps, watching PriceTickTable.TimeStamp and
 * IssueMasterTable.TimeStamp respectively. Every query aliases its columns to
 * _ClientFundStatusInfo result names.
 */
using System;
using System.IO;
using System.Data;
using Microsoft.Win32;
using System.Management;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using STOCKCHARTXLib;
using System.Data.Common;
using StrategyMonitor.SMGui.CustomerControls;
using LuaFrameWork.SMGui.Common;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// 价格笼子信息表
    /// </summary>
    public class PriceTickTableNewAccess : BaseDataAccess
    {
        /// <summary>
        /// Increment query for changes to PriceTickTable rows. Its columns are aliased to the
        /// _ClientFundStatusInfo result names, and ClientName carries the row timestamp. {0} is the
        /// last saved timestamp; quotes in it are doubled before formatting.
        /// </summary>
        public const String GET_TIMESTAMP_INCREMENTSQL_SYBASE =
       " select distinct " +
        "i.IssueCode as AccountCode, " +
        "p.ProductCode as ClientID," +          //产品编码
        "rtrim(ltrim(convert(char,p.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,p.TimeStamp,20))) as ClientName, " +
        "p.MarketCode as InvestorID," +        //市场编码
        "p.UnderlyingAssetCode as Password," +       //指数类型
        "p.ProductCode as StockAccountSH," +
        "p.ProductCode as StockAccountSZ," +
        "p.ReserveString as ReserveString," +            //保留字段
         "p.LowerRange as BasePriceLastPL," +            //下限
        "p.UpperRange as BasePricePL," +                //上限
        "p.Tick as AvailableFund " +                   //价格笼子
        "from IssueMasterTable i inner join PriceTickTable p " +
        "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode " +
        "where convert(datetime,'{0}') < p.TimeStamp";
        
        /// <summary>
        /// Oracle form. Both sides are parsed with the same mask, so the stored timestamp text must
        /// match 'yyyy-mm-dd hh24:mi:ssxff'.
        /// </summary>
        public const String GET_TIMESTAMP_INCREMENTSQL_ORACLE =
       " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,p.TimeStamp as ClientName, " +
        "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
        " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
        "from IssueMasterTable i inner join PriceTickTable p " +
        "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode " +
        "where to_timestamp(p.TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";

        /// <summary>
        /// MySQL form. It compares the stored text directly and returns the newest rows first.
        /// </summary>
        public const String GET_TIMESTAMP_INCREMENTSQL_MYSQL =
                 " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,p.TimeStamp as ClientName, " +
        "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
        " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
        "from IssueMasterTable i inner join PriceTickTable p " +
        "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode " +
        "where p.TimeStamp > '{0}' order by p.TimeStamp desc";

        /// <summary>
        /// The cached table, created on first use from GetDataTable.GetPriceTickTableNew and then
        /// refilled by every GetPriceTickData call for either key; callers get this same object
        /// back, so a later call changes a table they already hold.
        /// </summary>
        DataTable m_PriceTickTable = null;

        /// <summary>
        /// Builds the full-load query for the server type. It has no timestamp filter, so every
        /// joined row is returned. MySQL and any other type use the last branch.
        /// </summary>
        public string GET_TIMESTAMP()
        {
            string GET_TIMESTAMP_SQL ="";


            // Only the Sybase branch turns p.TimeStamp into text, joining two convert results with
            // a space; the other branches return the column as stored.
            if(CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                // The join keeps only price-tick rows whose product, market and underlying asset
                // match an issue's ProductCode, PriorMarket and UnderlyingAssetCode; distinct
                // drops repeated joined rows.
                GET_TIMESTAMP_SQL = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,rtrim(ltrim(convert(char,p.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,p.TimeStamp,20))) as ClientName, " +
          "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
          " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
          "from IssueMasterTable i inner join PriceTickTable p " +
          "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else if(CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                GET_TIMESTAMP_SQL = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,p.TimeStamp as ClientName, " +
          "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
          " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
          "from IssueMasterTable i inner join PriceTickTable p " +
          "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else
            {
                // This text is identical to the Oracle branch, so MySQL and any unrecognised
                // server type get the same query.
                GET_TIMESTAMP_SQL = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,p.TimeStamp as ClientName, " +
          "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
          " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
          "from IssueMasterTable i inner join PriceTickTable p " +
          "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }

            return GET_TIMESTAMP_SQL;
        }

        /// <summary>
        /// sqlStr, eventName and fileName are ignored. The PriceTickTable sync runs first and the
        /// BYI sync second, and only the table from the second sync is returned.
        /// </summary>
        public DataTable CommonQueryTableSyncDBData(IntPtr client, String sqlStr, String eventName, Boolean isNeedCache, string fileName)
        {
            // Both calls fill and return the same m_PriceTickTable and the same cache file, so the
            // BYI pass starts from whatever the PriceTickTable pass left on disk, and the returned
            // object reflects the BYI pass.
            GetPriceTickData(client, isNeedCache, "PriceTickTable");                                        
            return GetPriceTickData(client, isNeedCache, "PriceTickTable_BYI");
        }


        /// <summary>
        /// timeStamp picks both the stored timestamp slot and the query family. "PriceTickTable"
        /// filters on PriceTickTable.TimeStamp; any other value filters on
        /// IssueMasterTable.TimeStamp, as the BYI queries do. With no cache file, a full load
        /// always runs.
        /// </summary>
        public DataTable GetPriceTickData(IntPtr client, Boolean isIncrement, string timeStamp)
        {
            if (m_PriceTickTable == null)
            {
                m_PriceTickTable = GetDataTable.GetPriceTickTableNew();
            }
            // Stays empty on the full-load path, where no saved timestamp is read.
            string lastTimeStamp = "";
            // Starts true so that a full load or a finished merge records a new timestamp at the
            // end; it is cleared only when the increment returns no rows or the merge throws.
            bool isCanSaveTimeStamp = true;
            // 1.每次首先进行全量操作判断
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml"))
            {
                // With no cache file the key only chooses the full query: PriceTickTable gets
                // GET_TIMESTAMP and any other key gets GET_TIMESTAMP_BYI. isIncrement is passed
                // through unchanged to the shared helper.
                if (timeStamp == "PriceTickTable")
                {
                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "PriceTickTableNew", "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                }
                else
                {
                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTableNew", "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                }
            }
            else
            {
                // The saved timestamp is read per key, so the two keys move forward independently
                // even though they write one file.
                lastTimeStamp = GetDataTable.GetLastTimeStamp(timeStamp);
                // False skips the server and reads the file; true asks for changes since the saved
                // timestamp.
                if (isIncrement)
                {
                    string sqlStr = "";
                    // A schema-only copy: the increment lands here, so the cached rows stay
                    // untouched until the merge decides how to apply it.
                    DataTable addTable = m_PriceTickTable.Clone();
                    // Empty means no timestamp has been saved for this key, so a full load runs
                    // instead of an increment.
                    if (lastTimeStamp == "")
                    {
                        // A key other than the two known names, with no saved timestamp, runs no
                        // query here and goes straight to the timestamp save at the end.
                        if (timeStamp == "PriceTickTable")
                        {
                            sqlStr = GET_TIMESTAMP();
                            // Unlike the BYI branch below, the existing cache file is not deleted
                            // before this full load.
                            QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "PriceTickTableNew", "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                        }
                        else if (timeStamp == "PriceTickTable_BYI")
                        {
                            // The shared cache file is deleted before the BYI full load so that
                            // the load rebuilds it.
                            if (File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml"))
                            {
                                // A failed delete is only logged and the BYI full load still runs.
                                try
                                {
                                    File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");
                                }
                                catch (Exception ex)
                                {
                                    SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
                                }
                            }
                            QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTableNew", "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                        }
                    }
                    else
                    {
                        // Single quotes are doubled because the timestamp is pasted into a SQL
                        // string literal.
                        string escapedTimeStamp = lastTimeStamp == null ? lastTimeStamp : lastTimeStamp.Replace("'", "''");
                        // The key picks the query family and the server type picks its dialect;
                        // any server type other than Oracle or MySQL gets the Sybase form.
                        // Example: a saved value containing O'B is formatted as O''B inside the
                        // quoted literal.
                        if (timeStamp == "PriceTickTable")
                        {
                            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                            {
                                sqlStr = String.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE, escapedTimeStamp);
                            }
                            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                            {
                                sqlStr = String.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL, escapedTimeStamp);
                            }
                            else
                            {
                                sqlStr = String.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE, escapedTimeStamp);
                            }
                        }
                        else
                        {
                            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
                            {
                                sqlStr = String.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE_BYI, escapedTimeStamp);
                            }
                            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
                            {
                                sqlStr = String.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL_BYI, escapedTimeStamp);
                            }
                            else
                            {
                                sqlStr = String.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE_BYI, escapedTimeStamp);
                            }

                        }
                        // This overload gets only the result event name and the clone, not the
                        // PriceTickTableNew table name or the isIncrement flag that the full loads
                        // pass.
                        QueryCommonTableSyncDBLib(client, sqlStr, "_ClientFundStatusInfo", addTable);
                        //1.先判断增量数据是否为空
                        if (addTable.Rows.Count>0)
                        {
                            try
                            {
                                // The cache is reloaded first, so the count check below compares
                                // against the rows on disk. Example: 300 changed rows against 250
                                // cached triggers a full reload; 20 against 250 goes to the merge.
                                GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");
                                // When the increment has at least as many rows as the cached
                                // table, one full reload is used instead of merging row by row.
                                if (addTable.Rows.Count >= m_PriceTickTable.Rows.Count) //增量的记录数不少于表本身记录数时 进行全量操作
                                {
                                    // 进行全量数据同步
                                    m_PriceTickTable.Rows.Clear();
                                    if (timeStamp == "PriceTickTable")
                                    {
                                        // The full reload picks its query by the same key, so a
                                        // BYI increment is never reloaded with the PriceTickTable
                                        // query.
                                        QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "PriceTickTableNew", "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                                    }
                                    else
                                    {
                                        QueryCommonTableSyncDBLib(client, GET_TIMESTAMP_BYI(), "PriceTickTableNew", "_ClientFundStatusInfo", m_PriceTickTable, isIncrement);
                                    }
                                    // 2. 全量数据同步操作无异常的话，同步缓存数据
                                    if (isCanSaveTimeStamp) {
                                        // isCanSaveTimeStamp is still true here, since it is
                                        // cleared only in the catch and in the empty-increment
                                        // branch.
                                        GetDataTable.SetLastTimeStamp(m_PriceTickTable, timeStamp);
                                    }
                                    // Returning here skips the final reload from the file, so the
                                    // caller gets the table just filled from the server.
                                    return m_PriceTickTable;
                                }
                                else
                                {
                                    // A failed delete is only logged; SetDataToXml below still
                                    // writes the merged table to the same path.
                                    if (File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml"))
                                    {
                                        try
                                        {
                                            File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");
                                        }
                                        catch (Exception ex)
                                        {
                                            SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
                                        }
                                    }
                                    // The six-column key matches changed rows to cached rows.
                                    // CaseSensitive makes codes that differ only in letter case
                                    // count as different rows.
                                    m_PriceTickTable.CaseSensitive = true;
                                    // Setting PrimaryKey requires the rows now in the table to be
                                    // unique and non-null across these six columns; otherwise
                                    // DataTable throws, and the catch below logs it and leaves the
                                    // timestamp unsaved.
                                    m_PriceTickTable.PrimaryKey = new DataColumn[6]
                                        {
                                            m_PriceTickTable.Columns["IssueCode"],
                                            m_PriceTickTable.Columns["ProductCode"],
                                            m_PriceTickTable.Columns["MarketCode"],
                                            m_PriceTickTable.Columns["UnderlyingAssetCode"],
                                            m_PriceTickTable.Columns["LowerRange"],
                                            m_PriceTickTable.Columns["UpperRange"]
                                        };
                                    // One array serves every lookup; Find reads its values when
                                    // called, so refilling it for the next row does not affect
                                    // earlier matches.
                                    object[] key = new object[6];
                                    foreach (DataRow dr in addTable.Rows)
                                    {
                                        key[0] = dr["IssueCode"];
                                        key[1] = dr["ProductCode"];
                                        key[2] = dr["MarketCode"];
                                        key[3] = dr["UnderlyingAssetCode"];
                                        key[4] = dr["LowerRange"];
                                        key[5] = dr["UpperRange"];
                                        // Find looks up the six values in PrimaryKey order; a row
                                        // that differs in any of them, LowerRange and UpperRange
                                        // included, is treated as new.
                                        DataRow findRow = m_PriceTickTable.Rows.Find(key);
                                        if (findRow != null)
                                        {
                                            // A matched row is overwritten in full, which needs
                                            // both tables to share one column layout; addTable is
                                            // cloned from this table, so they do.
                                            findRow.ItemArray=dr.ItemArray;
                                        }
                                        else
                                        {
                                            // ImportRow copies the row's values, which is needed
                                            // because rows of addTable belong to another table and
                                            // cannot be added directly.
                                            m_PriceTickTable.ImportRow(dr);
                                        }
                                    }
                                    // The merged table is written back to the same file that was
                                    // deleted above, so the file holds exactly the merged rows.
                                    CommonClass.SetDataToXml(m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");
                                }
                            }
                            catch (Exception ex)
                            {
                                // The error is logged and not thrown. isCanSaveTimeStamp is
                                // cleared, so the timestamp does not move forward past rows that
                                // were not merged.
                                isCanSaveTimeStamp = false;
                                log.Error("PriceTickTableNew 增量操作异常。 " + timeStamp, ex);
                            }
                        }
                        else
                        {
                            // An empty increment means nothing changed since the saved timestamp,
                            // so the saved value is kept.
                            isCanSaveTimeStamp = false;
                        }
                        // The table is reloaded from the file after every increment attempt, so
                        // the returned data always matches what is on disk.
                        GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");
                    }
                }
                else
                {
                    // Without increment mode the cache is read from the file with no server query,
                    // and the timestamp is then saved from those rows.
                    GetDateTableData(ref m_PriceTickTable, CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml");
                }
            }
            // 2. 同步操作无异常的话，同步缓存数据
            if (isCanSaveTimeStamp)
            {
                // SetLastTimeStamp gets the whole table and the key, so which row's value becomes
                // the new saved timestamp is decided there.
                GetDataTable.SetLastTimeStamp(m_PriceTickTable, timeStamp);
            }
            // The full-load, no-increment and merge paths all end here, returning the shared table
            // after any timestamp save.
            return m_PriceTickTable;
        }

        /// <summary>
        /// These give the same table name and result event name that the full loads above pass to
        /// QueryCommonTableSyncDBLib.
        /// </summary>
        public override string TableName()
        {
            return "PriceTickTableNew";
        }

        public override string GetResultEventName()
        {
            return "_ClientFundStatusInfo";
        }

        /// <summary>
        /// BYI increment query, Sybase form. It is the same as GET_TIMESTAMP_INCREMENTSQL_SYBASE
        /// but filters on, and reports, IssueMasterTable.TimeStamp.
        /// </summary>
        public const String GET_TIMESTAMP_INCREMENTSQL_SYBASE_BYI =
       " select distinct " +
        "i.IssueCode as AccountCode, " +
        "p.ProductCode as ClientID," +          //产品编码
        "rtrim(ltrim(convert(char,i.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,i.TimeStamp,20))) as ClientName, " +
        "p.MarketCode as InvestorID," +        //市场编码
        "p.UnderlyingAssetCode as Password," +       //指数类型
        "p.ProductCode as StockAccountSH," +
        "p.ProductCode as StockAccountSZ," +
        "p.ReserveString as ReserveString," +            //保留字段
         "p.LowerRange as BasePriceLastPL," +            //下限
        "p.UpperRange as BasePricePL," +                //上限
        "p.Tick as AvailableFund " +                   //价格笼子
        "from IssueMasterTable i inner join PriceTickTable p " +
        "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode " +
        "where convert(datetime,'{0}') < i.TimeStamp";

        /// <summary>
        /// Oracle BYI form: it parses i.TimeStamp and the saved value with the same mask, so both
        /// must be text in that layout.
        /// </summary>
        public const String GET_TIMESTAMP_INCREMENTSQL_ORACLE_BYI =
       " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,i.TimeStamp as ClientName, " +
        "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
        " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
        "from IssueMasterTable i inner join PriceTickTable p " +
        "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode " +
        "where to_timestamp(i.TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";

        /// <summary>
        /// MySQL BYI form: it compares i.TimeStamp with the saved text directly and returns the
        /// newest rows first.
        /// </summary>
        public const String GET_TIMESTAMP_INCREMENTSQL_MYSQL_BYI =
                 " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,i.TimeStamp as ClientName, " +
        "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
        " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
        "from IssueMasterTable i inner join PriceTickTable p " +
        "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode " +
        "where i.TimeStamp > '{0}' order by i.TimeStamp desc";

        /// <summary>
        /// Full-load query for the BYI family. It differs from GET_TIMESTAMP only in reporting
        /// i.TimeStamp as ClientName.
        /// </summary>
        public string GET_TIMESTAMP_BYI()
        {
            string GET_TIMESTAMP_SQL = "";


            // As in GET_TIMESTAMP, only Sybase turns the timestamp into joined text; here it is
            // i.TimeStamp, matching the BYI increment queries.
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                GET_TIMESTAMP_SQL = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,rtrim(ltrim(convert(char,i.TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,i.TimeStamp,20))) as ClientName, " +
          "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
          " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
          "from IssueMasterTable i inner join PriceTickTable p " +
          "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                GET_TIMESTAMP_SQL = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID,i.TimeStamp as ClientName, " +
          "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
          " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
          "from IssueMasterTable i inner join PriceTickTable p " +
          "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }
            else
            {
                // Same text as the Oracle branch; MySQL and unrecognised server types use it.
                GET_TIMESTAMP_SQL = " select distinct i.IssueCode as AccountCode, p.ProductCode as ClientID, i.TimeStamp as ClientName, " +
          "p.MarketCode as InvestorID,p.UnderlyingAssetCode as Password,p.ProductCode as StockAccountSH, p.ProductCode as StockAccountSZ, p.ReserveString as ReserveString," +
          " p.LowerRange as BasePriceLastPL,p.UpperRange as BasePricePL, p.Tick as AvailableFund " +
          "from IssueMasterTable i inner join PriceTickTable p " +
          "on i.ProductCode = p.ProductCode and i.PriorMarket = p.MarketCode and i.UnderlyingAssetCode = p.UnderlyingAssetCode";
            }

            return GET_TIMESTAMP_SQL;
        }
    }
}
