/*
 * Serves the strategy monitor GUI's data needs in two ways: a set of public methods that take
 * caller-formatted SQL and load the result into an empty typed DataTable, and a cache routine that
 * keeps local XML copies of reference tables current. GetCacheTableData is the cache entry point.
 * It matches the fileName string in four parallel if-chains to get a schema, a full-load query, a
 * timestamp-bounded query and an XPath key. It then merges changed rows into the XML file and
 * reloads the table from that file. The SQL builders branch on CommonClass.ServerDBType so that
 * TimeStamp filtering and rendering suit the server's dialect.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using LuaFrameWork;
namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// Every query in this class runs through the base class's QueryCommonTableSyncDBLib overloads.
    /// This class only chooses the SQL text, the target table schema and the event or file name
    /// passed along with them.
    /// </summary>
    public class CommonAccess : CustomerControls.BaseDataAccess
    {
        #region Const String
        /// <summary>
        /// The {0} and {1} slots are meant for string.Format. The values go inside the single
        /// quotes the text already has, so callers pass them unquoted. This query returns the
        /// user/portfolio/strategy mapping rows for one user and strategy, with the column list
        /// GetPSVInfo's table is built for.
        /// </summary>
        public const string QUERY_PSVVERSION_BYSTRATEGYID = "select UserID,PortfolioID,StrategyID,SVNVersion,PropertyFileName,ReserveString from DTSUserPortfolioStrategyTable where UserID='{0}' and StrategyID ='{1}' ";
        /// <summary>
        /// Same columns as QUERY_PSVVERSION_BYSTRATEGYID, but keyed by portfolio instead of user.
        /// The result therefore fits the same table shape and can be loaded through GetPSVInfo too.
        /// </summary>
        public const string QUERY_PSVVERSION_BYPANDS = "select UserID,PortfolioID,StrategyID,SVNVersion,PropertyFileName,ReserveString from DTSUserPortfolioStrategyTable where PortfolioID='{0}' and StrategyID ='{1}' ";
        /// <summary>
        /// Takes {0} user, {1} portfolio and {2} strategy. It joins the mapping row to the strategy
        /// list and the portfolio table so that StrategyName and PortfolioCode come back beside the
        /// IDs. Because both joins are inner, a mapping whose strategy or portfolio row is absent
        /// returns nothing.
        /// </summary>
        public const string QUERY_USERPSVINFO = " select ps.UserID,ps.PortfolioID,p.PortfolioCode,s.StrategyID,s.StrategyName,ps.SVNVersion "
                                              + "from DTSUserPortfolioStrategyTable ps inner join DTSStrategyListTable s   "
                                               + "on ps.StrategyID = s.StrategyID inner join DTSPortfolioTable p on p.PortfolioID = ps.PortfolioID "
                                             + "where ps.UserID ='{0}' and ps.PortfolioID = '{1}' and ps.StrategyID ='{2}' ";
        /// <summary>
        /// Lists the strategies of StrategyType 1 that user {0} owns. ReleaseNo is the literal '0',
        /// so these rows have the same columns as QUERY_PUBLICTRATEGYLIST and
        /// QUERY_STRATEGYLIST_BYSTRATEGYID and can share one table from GetStrategyListData.
        /// </summary>
        public const string QUERY_OWNERSTRATEGYLIST = " select l.StrategyID,l.StrategyName,l.Description,l.StrategyCategory,l.UserID,l.PublicType , l.IsCharge,l.ChargeDescription,l.PublicVersionID,'0' as ReleaseNo " +
                                                      "from dbo.DTSStrategyListTable l  " +
                                                      "where l.UserID = '{0}' and l.StrategyType=1";
        /// <summary>
        /// Lists public strategies (PublicType '1') of StrategyType 1 owned by anyone other than
        /// {0}, newest owner ID last in descending order. The owner-list query requires UserID =
        /// {0} and this one excludes it, so the two results never share a row.
        /// </summary>
        public const string QUERY_PUBLICTRATEGYLIST = " select l.StrategyID,l.StrategyName,l.Description,l.StrategyCategory,l.UserID,l.PublicType , l.IsCharge,l.ChargeDescription,l.PublicVersionID,'0' as ReleaseNo " +
                                                      "from dbo.DTSStrategyListTable l  " +
                                                      "where l.PublicType='1' and l.StrategyType=1 and l.UserID <> '{0}' order by l.UserID desc";
        /// <summary>
        /// Returns every portfolio/strategy mapping of user {0}, with the portfolio code and
        /// strategy name filled in through inner joins. A mapping row without a matching portfolio
        /// or strategy row is dropped.
        /// </summary>
        public const string QUERY_USERPSVLIST = " SELECT A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion FROM DTSPortfolioTable A  INNER JOIN DTSUserPortfolioStrategyTable B ON A.PortfolioID = B.PortfolioID  INNER JOIN DTSStrategyListTable D ON D.StrategyID = B.StrategyID WHERE B.UserID = '{0}' ";
        /// <summary>
        /// All three of strategy, version and event must match. Each returned row describes one
        /// field of that event: its type, size, nullability, key flag and description.
        /// </summary>
        public const string QUERY_EVENTFIELDLIST = "Select StrategyID,SVNVersion,EventID,FieldName,FieldType,Size,NullAllowed,IsKey,Description from DTSEventFieldTable where StrategyID = '{0}' and SVNVersion ='{1}' and EventID ='{2}'";
        /// <summary>
        /// Selects a single strategy by ID, padded with ReleaseNo '0' so it has the same shape as
        /// the owner and public list queries.
        /// </summary>
        public const string QUERY_STRATEGYLIST_BYSTRATEGYID = "select StrategyID,StrategyName,Description,StrategyCategory,UserID,PublicType,IsCharge,ChargeDescription,PublicVersionID,'0' as ReleaseNo from DTSStrategyListTable where StrategyID='{0}'";
        /// <summary>
        /// Lists the versions of type-1 strategy {0}. FieldName and FieldType are constants ('0'
        /// and 0) so the rows fit the event-field schema that GetStrategyVersionList builds; only
        /// StrategyID and SVNVersion carry data.
        /// </summary>
        public const string QUERY_STRATEGYVERSIONLIST = "select StrategyID,SVNVersion,'0' as FieldName ,0 as FieldType from DTSStrategyTable where StrategyType =1 and StrategyID ='{0}'";
        /// <summary>
        /// Reaches client and account rows for user {0} through the BAMap and UserBAMap link tables
        /// and skips clients whose DeleteFlag is not 0. The inner join on FundStatusTable leaves
        /// out accounts without a fund status row. The single-space literals fill columns the
        /// target table expects without carrying a value, and distinct collapses rows the joins
        /// repeat.
        /// </summary>
        public const string QUERY_USER_CLIENT_ACCOUNTINFO_NOOVERNIGHTDATE = "Select distinct c.ClientID,a.AccountCode,c.InvestorID,c.ClientName,c.ReserveString,a.StockAccountSH,a.StockAccountSZ, ' ' as BasePriceLastPL,' ' as BasePricePL,' ' as AvailableFund,c.Password,' ' as OvernightDate " +
                                                                  "from ClientTable c   " +
                                                                  "inner join AccountTable a on c.ClientID = a.ClientID  " +
                                                                  "inner join BAMapTable b on a.AccountCode = b.KeyValue1  " +
                                                                  "inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID  " +
                                                                  "inner join FundStatusTable f on f.AccountCode = a.AccountCode  " +
                                                                  "where c.DeleteFlag=0 and ub.UserID ='{0}' ";
        #endregion
        #region Function
        /// <summary>
        /// Each public Get method follows one pattern: build an empty table from GetDataTable, pass
        /// it with sqlStr and a fixed event name to QueryCommonTableSyncDBLib, and return that same
        /// instance. sqlStr must select the columns of the chosen schema. This method pairs with
        /// the two QUERY_PSVVERSION constants.
        /// </summary>
        public DataTable GetPSVInfo(IntPtr client, string sqlStr)
        {

            DataTable dtSUserPortfolioStrategy = GetDataTable.GetDTSUserPortfolioStrategyTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_DTSUserPortfolioStrategyTable", dtSUserPortfolioStrategy);
            return dtSUserPortfolioStrategy;
        }
        /// <summary>
        /// Pairs the event-field list schema with the "_DBInqueryCommon1Result" event name. It is
        /// meant for SQL built from QUERY_EVENTFIELDLIST.
        /// </summary>
        public DataTable GetStrategyEventFieldList(IntPtr client, string sqlStr)
        {
            DataTable dtSUserPortfolioStrategy = GetDataTable.GetDTSEventFieldListTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_DBInqueryCommon1Result", dtSUserPortfolioStrategy);
            return dtSUserPortfolioStrategy;
        }
        /// <summary>
        /// A single schema serves QUERY_OWNERSTRATEGYLIST, QUERY_PUBLICTRATEGYLIST and
        /// QUERY_STRATEGYLIST_BYSTRATEGYID, which is why all three return the same ten columns.
        /// </summary>
        public DataTable GetStrategyListData(IntPtr client, string sqlStr)
        {
            DataTable dtSUserPortfolioStrategy = GetDataTable.GetDTSStrategyListTable_All();
            QueryCommonTableSyncDBLib(client, sqlStr, "_DTSStrategyListTable_All", dtSUserPortfolioStrategy);
            return dtSUserPortfolioStrategy;
        }
        /// <summary>
        /// Intended for SQL built from QUERY_USERPSVINFO, whose joined columns (IDs, portfolio
        /// code, strategy name, SVN version) the SalesUserPSVInfo schema must hold.
        /// </summary>
        public DataTable GetUserPSInfoData(IntPtr client, string sqlStr)
        {
            DataTable dtObj = GetDataTable.GetSalesUserPSVInfo();
            QueryCommonTableSyncDBLib(client, sqlStr, "_SalesUserPSVInfo", dtObj);
            return dtObj;
        }
        /// <summary>
        /// Uses the event-field schema rather than a version-specific one.
        /// QUERY_STRATEGYVERSIONLIST therefore pads FieldName and FieldType so its rows fit this
        /// table.
        /// </summary>
        public DataTable GetStrategyVersionList(IntPtr client, string sqlStr)
        {
            DataTable dtSUserPortfolioStrategy = GetDataTable.GetDTSEventFieldTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_DTSEventFieldTable", dtSUserPortfolioStrategy);
            return dtSUserPortfolioStrategy;
        }
        /// <summary>
        /// Loads the per-user portfolio/strategy list (QUERY_USERPSVLIST) into the shortcut
        /// strategy schema.
        /// </summary>
        public DataTable GetUserPSVList(IntPtr client, string sqlStr)
        {
            DataTable dtobj = GetDataTable.GetShortcutStragegyTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_ShortcutStrategyTable", dtobj);

            return dtobj;
        }
        /// <summary>
        /// Intended for QUERY_USER_CLIENT_ACCOUNTINFO_NOOVERNIGHTDATE. The placeholder columns in
        /// that query exist so every column of this schema is present in the result.
        /// </summary>
        public DataTable GetUserClientAccountInfo(IntPtr client, string sqlStr)
        {
            DataTable dtSUserClientAccount = GetDataTable.GetUserClientAccountTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_UserClientAccountInfo", dtSUserClientAccount);

            return dtSUserClientAccount;
        }
        /// <summary>
        /// The result uses the schema from GetUserLayoutTable with the "_DTSUserLayoutTable" event
        /// name, so sqlStr must return that table's columns.
        /// </summary>
        public DataTable GetAccountFareOrBailTable(IntPtr client, string sqlStr)
        {
            DataTable dtSUserClientBailLocation = GetDataTable.GetUserLayoutTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_DTSUserLayoutTable", dtSUserClientBailLocation);
            return dtSUserClientBailLocation;
        }

        //根据fileName 查询数据库，数据缓存在CallBackClass.GetDBDirectory() + @"\DB\" 下的xml文件中，增量数据覆盖原有记录
        //参数1  isIncrement 是否增量查数据库，true增量 false全量
        public DataTable GetCacheTableData(bool isIncrement, string fileName, string tableEventName)
        {
			//TPlus从取固定数据都只能通过先建表后填充数据，所以增量查询到的数据要与表结构一致
            DataTable dataTable = GetDataTableStructure(fileName);
            // Stays empty on the no-file path. A stamp is read only when a cache file already
            // exists.
            string timestamp = "";
            // Cleared only when an incremental query finds no newer rows. That skips
            // SetLastTimeStamp at the end, so the stored stamp stays as it was.
            bool isWrite = true; 

			//不存在则根据框架传入的sql取全量数据
            if (!(File.Exists(CallBackClass.GetDBDirectory() + @"\DB\" + fileName + ".xml")))
            {
                // First load for this fileName. Unlike the four-argument overload used elsewhere,
                // this overload also receives fileName and isIncrement. For a fileName none of the
                // chains know, dataTable is null and the SQL text is empty.
                QueryCommonTableSyncDBLib(CallBackClass.ClientSession, GetAllTableDataSql(fileName), fileName, tableEventName, dataTable, isIncrement);
            }
            else
            {
				//从文件中读取最后一次更新的时间戳
                timestamp = GetDataTable.GetLastTimeStamp(fileName);
                // With isIncrement true, the database is asked only for rows stamped after the
                // stored timestamp. With false, the existing file is read as it is and no query
                // runs.
                if (isIncrement)
                {
                      //从TimeStamp进行增量查询
                  
                    string sql = "";
                    // Clone copies the columns but no rows. The delta therefore lands in an empty
                    // table of the cached shape, while dataTable itself stays empty until it is
                    // reloaded from the file.
                    DataTable dtTemp = dataTable.Clone();
                    // An empty stored stamp means the file cannot be used for an incremental
                    // query, so it is treated like a missing cache.
                    if (timestamp == "")
                    {
                        //如果时间戳为空的话，将原来的文件删除，然后重新查询
                        if (File.Exists(CallBackClass.GetDBDirectory() + @"\DB\" + fileName + ".xml"))
                        {
                            // A failed delete is logged and not rethrown. The full query below
                            // still runs against whatever file is left.
                            try
                            {
                                File.Delete(CallBackClass.GetDBDirectory() + @"\DB\" + fileName + ".xml");
                            }
                            catch (Exception e)
                            {
                                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name,e);
                            }
                        }
                        // The same full load as the no-file branch. It uses dataTable directly,
                        // not dtTemp.
                        QueryCommonTableSyncDBLib(CallBackClass.ClientSession, GetAllTableDataSql(fileName), fileName, tableEventName, dataTable, isIncrement);
                    }
                    else
                    {
                        // Produces an empty string for an unknown fileName. The stored stamp has
                        // its single quotes doubled before being placed in the SQL literal.
                        sql = GetIncrementTableDataSql(fileName, timestamp);
                        // The four-argument overload receives only tableEventName, not fileName,
                        // so these rows are not tied to the cache file by the query layer. They
                        // are merged into the XML by hand below.
                        QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sql, tableEventName, dtTemp);
                        // When nothing newer exists, the XML file is left untouched, and only the
                        // reload and the skipped stamp update follow.
                        if (dtTemp.Rows.Count > 0)
                        {
							//暴力删除 然后重新增加节点
                            XmlDocument xd = new XmlDocument();
                            // Loads the whole cache file so that the changed rows can be upserted
                            // in memory and written back in one Save.
                            DTSTools.GetDataFromXML(xd, CallBackClass.GetDBDirectory() + @"\DB\" + fileName + ".xml");
                            XmlNodeList nodeList;
                            // New Record elements are appended to this root, and the matched old
                            // ones are removed from it. RemoveChild on the root requires a matched
                            // Record to be its direct child; otherwise XmlNode.RemoveChild throws
                            // ArgumentException.
                            XmlNode rootNode = xd.DocumentElement;
                            // The ETF component cache is the only one pruned by trading day before
                            // the merge.
                            if (fileName == "DTSETFComponentTableAll")
                            {
                                //只保留最新交易日的成分股记录
                                nodeList = xd.SelectNodes(string.Format("descendant::Record[F4!='{0}']", dtTemp.Rows[0]["TradingDay"].ToString()));
                                // Walks from last to first, so each removal does not shift the
                                // positions of nodes still to be visited.
                                for (int i = nodeList.Count - 1; i >= 0; i--)
                                    nodeList[i].ParentNode.RemoveChild(nodeList[i]);
                            }
							// Each changed row is an upsert: drop the cached Record with the same
							// key, then append a fresh Record built from the row.
							foreach (DataRow dr in dtTemp.Rows)
                            {
                                // A new Record is created for every row, whether it replaces an
                                // old Record or is new.
                                XmlElement element = xd.CreateElement("Record");
                                // Columns are numbered from F3. For the component table, ETFID,
                                // TradingDay and IssueCode become F3, F4 and F5. That numbering is
                                // what GetIncrementCondition's XPath keys and the TradingDay
                                // pruning above expect, so the select column order must not
                                // change.
                                int index = 3;
								//根据主键查找要删除的节点
								nodeList = xd.SelectNodes(GetIncrementCondition(fileName, dr));
                                // Only the first match is removed. If no Record matches, the row
                                // is inserted without removal. A replaced Record moves to the end
                                // of the root rather than staying in place.
                                if (nodeList.Count > 0)
                                    rootNode.RemoveChild(nodeList[0]);		//删除
                                // The element is attached before its children are added. It is the
                                // same object, so the saved XML is the same as if it were attached
                                // afterwards.
                                rootNode.AppendChild(element);				//增加
								//DataRow有多少列就增加多少节点，节点命名规律F3,F4...
                                foreach (DataColumn dc in dtTemp.Columns)
                                {
                                    // The element name depends only on the column's position, not
                                    // its name. A fifth column, for example, becomes F7.
                                    XmlElement subElement = xd.CreateElement("F" + index);
                                    // DBNull.ToString returns an empty string, so a null column
                                    // becomes an empty element. Other values are stored as their
                                    // default ToString text.
                                    subElement.InnerText = dr[dc].ToString();
                                    element.AppendChild(subElement);
                                    index++;
                                }
                            }

                            // Overwrites the cache file with the whole merged document.
                            xd.Save(CallBackClass.GetDBDirectory() + @"\DB\" + fileName + ".xml");
                        }
                        else
                        {
                            // Leaves the stored stamp unchanged because no rows newer than it were
                            // found.
                            isWrite = false;
                        }
                        // Reloads the entire file, so the caller gets the full cached table and
                        // not just the delta. It is passed by ref, so GetDateTableData may replace
                        // the instance.
                        GetDateTableData(ref dataTable, CallBackClass.GetDBDirectory() + @"\DB\" + fileName + ".xml");
                    }
                }
                else
                {
                    // Non-incremental call with an existing file: the file is the only source, and
                    // the database is not queried.
                    GetDateTableData(ref dataTable, CallBackClass.GetDBDirectory() + @"\DB\" + fileName + ".xml");
                }
            }

            // Runs after either full load, after a non-incremental read of the file, and after a
            // merge that wrote rows. The stamp is derived from the returned table.
            if (isWrite)
                GetDataTable.SetLastTimeStamp(dataTable, fileName);
            return dataTable;
        }
        /// <summary>
        /// Maps each of the twelve cache names to an empty table of the right shape. Names ending
        /// in "All" and the shorter names such as IssueMasterTable are separate caches. Both
        /// IssueMasterTable and IssueMasterTableAll read server table IssueMasterTable, but with
        /// different column lists. Matching uses ordinal string equality, and an unknown name
        /// returns null.
        /// </summary>
        private DataTable GetDataTableStructure(string fileName)
        {
            if (fileName == "IssueMasterTableAll")
            {
                return GetDataTable.GetIssueMasterAll();
            }
            else if (fileName == "IssueMarketTableAll")
            {
                return GetDataTable.GetIssueMarketAll();
            }
            else if (fileName == "InventoryOrderTableAll")
            {
                return GetDataTable.GetInventoryOrderAll();
            }
            else if (fileName == "InventoryHeaderTableAll")
            {
                return GetDataTable.GetInventoryHeaderAll();
            }
            else if (fileName == "RightsChangeTableAll")
            {
                return GetDataTable.GetRightsChangeAll();
            }
            else if (fileName == "DTSETFListTableAll")
            {
                return GetDataTable.GetDTSETFListAll();
            }
            else if (fileName == "DTSETFComponentTableAll")
            {
                return GetDataTable.GetDTSETFComponentAll();
            }
            else if (fileName == "IndexHeaderTable")
            {
                // IndexHeaderTable has no "All" counterpart. Its three columns (IndexCode,
                // IndexShortLocalName, TimeStamp) are the same in its full and incremental SQL.
                return GetDataTable.GetIndexTable();
            }
            else if (fileName == "IssueMarketTable")
            {
                return GetDataTable.GetIssueMarketTable();
            }
            else if (fileName == "IssueMasterTable")
            {
                return GetDataTable.GetIssueMaster();
            }
            else if (fileName == "MarketCodeTable")
            {
                return GetDataTable.GetMarketCodeTable();
            }
            else if (fileName == "ProductMasterTable")
            {
                return GetDataTable.GetProductMasterTable();
            }
            else
                return null;
        }

        /// <summary>
        /// 增量查询表数据
        /// </summary>
        /// <param name="fileName">增量查询的表</param>
        /// <param name="timestamp">增量查询时间戳</param>
        /// <returns>增量查询表的sql语句</returns>
        private string GetIncrementTableDataSql(string fileName, string timestamp)
        {
            // Picks the incremental builder for fileName. Some branches return directly and others
            // assign and fall through, but both give the builder's result. An unknown name yields
            // an empty string.
            string sql = "";
            // A null stamp skips the quote doubling. string.Format renders a null argument as
            // empty text, so the literal becomes ''.
            if (timestamp != null)
                timestamp = timestamp.Replace("'", "''");
            if (fileName == "IssueMasterTableAll")
            {
                sql = GetIncrementSql4IssueMaster(timestamp);
            }
            else if (fileName == "IssueMarketTableAll")
            {
                sql = GetIncrementSql4IssueMarket(timestamp);
            }
            else if (fileName == "InventoryOrderTableAll")
            {
                sql = GetIncrementSql4InventoryOrder(timestamp);
            }
            else if (fileName == "InventoryHeaderTableAll")
            {
                return GetIncrementSql4InventoryHeader(timestamp);
            }
            else if (fileName == "RightsChangeTableAll")
            {
                return GetIncrementSql4RightsChange(timestamp);
            }
            else if (fileName == "DTSETFListTableAll")
            {
                return GetIncrementSql4DTSETFList(timestamp);
            }
            else if (fileName == "DTSETFComponentTableAll")
            {
                return GetIncrementSql4DTSETFComponent(timestamp);
            }
            else if (fileName == "IndexHeaderTable")
            {
                return GetIncrementSql4IndexHeader(timestamp);
            }
            else if (fileName == "IssueMarketTable")
            {
                return GetIncrementSql4IssueMarketTable(timestamp);
            }
            else if (fileName == "IssueMasterTable")
            {
                return GetIncrementSql4IssueMasterTable(timestamp);
            }
            else if (fileName == "MarketCodeTable")
            {
                return GetIncrementSql4MarketCodeTable(timestamp);
            }
            else if (fileName == "ProductMasterTable")
            {
                return GetIncrementSql4ProductMasterTable(timestamp);
            }

            // Reached with the builder's text for the first three names, or with the initial empty
            // string for an unknown name.
            return sql;

        }
        /// <summary>
        /// 增量查询的条件（xml节点索引）
        /// </summary>
        /// <param name="fileName">查询表</param>
        /// <param name="dr">DataRow</param>
        /// <returns>xml节点索引</returns>
        private string GetIncrementCondition(string fileName, DataRow dr)
        {
            // Builds the XPath that finds a cached Record by primary key. Values are compared as
            // exact text against the element content, so the key text written by the merge and the
            // text already in the file must agree.
            string condi = string.Empty;
            if (fileName == "IssueMasterTableAll")
            {
                // Issue master is keyed by IssueCode alone. A row with IssueCode X gives
                // descendant::Record[F3='X'].
                condi = string.Format("descendant::Record[F3='{0}']", dr["IssueCode"].ToString());
            }
            else if (fileName == "IssueMarketTableAll")
            {
                // Composite key: IssueCode in F3 and MarketCode in F4, the first two columns of
                // the IssueMarket select list.
                condi = string.Format("descendant::Record[F3='{0}' and F4='{1}']", dr["IssueCode"].ToString(), dr["MarketCode"].ToString());
            }
            else if (fileName == "InventoryOrderTableAll")
            {
                // An inventory order is identified by model ID and order number, the first two
                // selected columns.
                condi = string.Format("descendant::Record[F3='{0}' and F4='{1}']", dr["InventoryModelID"].ToString(), dr["InventoryOrderNo"].ToString());
            }
            else if (fileName == "InventoryHeaderTableAll")
            {
                // Inventory headers are keyed by model ID, the first selected column.
                condi = string.Format("descendant::Record[F3='{0}']", dr["InventoryModelID"].ToString());
            }
            else if (fileName == "RightsChangeTableAll")
            {
                // RightsChangeTable has no single key column, so all ten leading columns
                // (IssueCode through SendDenominator) must match, mapped to F3 through F12 in
                // select order. ClosePrice, AdjustedClosePrice and the later columns are not
                // compared, so a change in only those replaces the Record with the same ten
                // values.
                condi = string.Format("descendant::Record[F3='{0}' and F4='{1}' and F5='{2}' and F6='{3}' and F7='{4}' and F8='{5}' and F9='{6}'and F10='{7}' and F11='{8}' and F12='{9}']",
                dr["IssueCode"].ToString(), dr["MarketCode"].ToString(), dr["RightsChangeDate"].ToString(), dr["Numerator"].ToString(), dr["Denominator"].ToString(), dr["Dividend"].ToString()
               , dr["TransferNumerator"].ToString(), dr["TransferDenominator"].ToString(), dr["SendNumerator"].ToString(), dr["SendDenominator"].ToString());
            }
            else if (fileName == "DTSETFListTableAll")
            {
                // ETF list rows are keyed by ETFID alone.
                condi = string.Format("descendant::Record[F3='{0}']", dr["ETFID"].ToString());
            }
            else if (fileName == "DTSETFComponentTableAll")
            {
                // ETFID, TradingDay and IssueCode are the first three selected columns, so they
                // sit in F3, F4 and F5.
                condi = string.Format("descendant::Record[F3='{0}' and F4='{1}' and F5='{2}']", dr["ETFID"].ToString(), dr["TradingDay"].ToString(), dr["IssueCode"].ToString());
            }
            else if (fileName == "IndexHeaderTable")
            {
                // Index headers are keyed by IndexCode, the first of their three columns.
                condi = string.Format("descendant::Record[F3='{0}']", dr["IndexCode"].ToString());
            }
            else if (fileName == "IssueMarketTable")
            {
                // The narrow IssueMarketTable cache shares the same two-column key as
                // IssueMarketTableAll, because both select lists start with IssueCode and
                // MarketCode.
                return string.Format("descendant::Record[F3='{0}' and F4='{1}']", dr["IssueCode"].ToString(), dr["MarketCode"].ToString());
            }
            else if (fileName == "IssueMasterTable")
            {
                // The narrow issue master cache is keyed like the full one, since both select
                // lists begin with IssueCode.
                return string.Format("descendant::Record[F3='{0}']", dr["IssueCode"].ToString());
            }
            else if (fileName == "MarketCodeTable")
            {
                // Market codes are keyed by MarketCode, their first selected column.
                return string.Format("descendant::Record[F3='{0}']", dr["MarketCode"].ToString());
            }
            else if (fileName == "ProductMasterTable")
            {
                // ProductCode, MarketCode and UnderlyingAssetCode are the first three selected
                // columns, so all three are needed to find one product Record.
                return string.Format("descendant::Record[F3='{0}' and F4='{1}' and F5='{2}']", dr["ProductCode"].ToString(), dr["MarketCode"].ToString(), dr["UnderlyingAssetCode"].ToString());
            }

            // An empty string for any fileName outside the twelve names.
            return condi;

        }
        /// <summary>
        /// 作全量查询表数据
        /// </summary>
        /// <param name="fileName">全量查询的表</param>
        /// <returns>全量查询的sql语句</returns>
        private string GetAllTableDataSql(string fileName)
        {
            // Full-load SQL for the cache. None of these queries filter rows, except the ETF
            // component query, which keeps only the latest trading day.
            string sql = "";
            if (fileName == "IssueMasterTableAll")
            {
                sql = GetAllSql4IssueMaster();
            }
            else if (fileName == "IssueMarketTableAll")
            {
                sql = GetAllSql4IssueMarket();
            }
            else if (fileName == "InventoryOrderTableAll")
            {
                sql = GetAllSql4InventoryOrder();
            }
            else if (fileName == "InventoryHeaderTableAll")
            {
                return GetAllSql4InventoryHeader();
            }
            else if (fileName == "RightsChangeTableAll")
            {
                return GetAllSql4RightsChange();
            }
            else if (fileName == "DTSETFListTableAll")
            {
                return GetAllSql4DTSETFList();
            }
            else if (fileName == "DTSETFComponentTableAll")
            {
                return GetAllSql4DTSETFComponent();
            }
            else if (fileName == "IndexHeaderTable")
            {
                return GetAllSql4IndexHeader();
            }
            else if (fileName == "IssueMarketTable")
            {
                return GetAllSql4IssueMarketTable();
            }
            else if (fileName == "IssueMasterTable")
            {
                return GetAllSql4IssueMasterTable();
            }
            else if (fileName == "MarketCodeTable")
            {
                return GetAllSql4MarketCodeTable();
            }
            else if (fileName == "ProductMasterTable")
            {
                return GetAllSql4ProductMasterTable();
            }

            // An empty string for an unknown fileName, which then goes to the query as is.
            return sql;
        }

        #region Sql
        /// <summary>
        /// The incremental builders share one pattern. Oracle parses both the stored TimeStamp text
        /// and the argument with to_timestamp and the same mask, so the comparison is by time, not
        /// text. MySQL compares the column to the quoted text and returns the newest first. Every
        /// other ServerDBType, SQL Server included, gets T-SQL. The comparison is strictly greater,
        /// so rows stamped exactly at the stored value are not fetched again.
        /// </summary>
        private string GetIncrementSql4IssueMaster(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                // The column list must match GetAllSql4IssueMaster's list in the same order. Both
                // feed the same schema and the same F-numbered XML, where IssueCode, first,
                // becomes the F3 key.
                sql = string.Format("select IssueCode,IssueShortName,IssueShortLocalName,IssueLongName,IssueLongLocalName,ProductCode,Currency,MarketSectorCode,PriorMarket,UnderlyingAssetCode,PutCall,ContractMonth,OtherContractMonth,StrikePrice,ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode,OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate,ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast,AmountMost,BalanceMost,Tick,RaisingLimitRate,DecliningLimitRate,FareRule,PromptRule,TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize,TimeStamp " +
                    " from IssueMasterTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                // Compares TimeStamp directly with the quoted text. The descending order is the
                // only ordering any incremental query here requests.
                sql = string.Format("select IssueCode,IssueShortName,IssueShortLocalName,IssueLongName,IssueLongLocalName,ProductCode,Currency,MarketSectorCode,PriorMarket,UnderlyingAssetCode,PutCall,ContractMonth,OtherContractMonth,StrikePrice,ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode,OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate,ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast,AmountMost,BalanceMost,Tick,RaisingLimitRate,DecliningLimitRate,FareRule,PromptRule,TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize,TimeStamp " +
                                    " from IssueMasterTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // The argument is converted with convert(datetime, ...) before comparing.
                // TimeStamp is sent back as text: two CONVERT renderings of it, each trimmed,
                // joined by a space and aliased TimeStamp, so the column name matches the other
                // dialects.
                sql = string.Format("select IssueCode,IssueShortName,IssueShortLocalName,IssueLongName,IssueLongLocalName,ProductCode,Currency,MarketSectorCode,PriorMarket,UnderlyingAssetCode,PutCall,ContractMonth,OtherContractMonth,StrikePrice,ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode,OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate,ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast,AmountMost,BalanceMost,Tick,RaisingLimitRate,DecliningLimitRate,FareRule,PromptRule,TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize, rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from IssueMasterTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// The full-load builders test SqlServer first, and Oracle and every remaining type get the
        /// same plain select with the raw TimeStamp. A type that is neither Oracle, MySQL nor
        /// SqlServer therefore gets plain SQL on full loads but the T-SQL form on incremental
        /// loads.
        /// </summary>
        private string GetAllSql4IssueMaster()
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                // Renders TimeStamp as text the same way the incremental T-SQL does, so a stamp
                // read from a full load is in the form the incremental query is given later.
                sql = "select IssueCode,IssueShortName,IssueShortLocalName,IssueLongName,IssueLongLocalName,ProductCode,Currency,MarketSectorCode,PriorMarket,UnderlyingAssetCode,PutCall,ContractMonth,OtherContractMonth,StrikePrice,ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode,OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate,ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast,AmountMost,BalanceMost,Tick,RaisingLimitRate,DecliningLimitRate,FareRule,PromptRule,TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize, rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from IssueMasterTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                // Identical to the default branch below, so Oracle needs no special handling for a
                // full load.
                sql = "select IssueCode,IssueShortName,IssueShortLocalName,IssueLongName,IssueLongLocalName,ProductCode,Currency,MarketSectorCode,PriorMarket,UnderlyingAssetCode,PutCall,ContractMonth,OtherContractMonth,StrikePrice,ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode,OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate,ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast,AmountMost,BalanceMost,Tick,RaisingLimitRate,DecliningLimitRate,FareRule,PromptRule,TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize,TimeStamp " +
                                    " from IssueMasterTable";
            }
            else
            {
                sql = "select IssueCode,IssueShortName,IssueShortLocalName,IssueLongName,IssueLongLocalName,ProductCode,Currency,MarketSectorCode,PriorMarket,UnderlyingAssetCode,PutCall,ContractMonth,OtherContractMonth,StrikePrice,ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode,OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate,ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast,AmountMost,BalanceMost,Tick,RaisingLimitRate,DecliningLimitRate,FareRule,PromptRule,TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize,TimeStamp " +
                                    " from IssueMasterTable";
            }
            return sql;
        }

        /// <summary>
        /// Fourteen columns from IssueMarketTable. IssueCode and MarketCode come first and become
        /// F3 and F4, the key pair GetIncrementCondition uses for IssueMarketTableAll.
        /// </summary>
        private string GetIncrementSql4IssueMarket(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                // The same to_timestamp comparison as the issue master builder, applied to
                // IssueMarketTable.
                sql = string.Format("select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag,TimeStamp " +
                    " from IssueMarketTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format("select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag,TimeStamp " +
                                    " from IssueMarketTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // The T-SQL form places the rendered TimeStamp in the last position, matching the
                // other dialects' column order.
                sql = string.Format("select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag, " +
                                    " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from IssueMarketTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// The full-load counterpart of GetIncrementSql4IssueMarket. Its column order must stay
        /// identical for the F-numbering to line up.
        /// </summary>
        private string GetAllSql4IssueMarket()
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = "select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag, " +
                      " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                      " from IssueMarketTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = "select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag,TimeStamp " +
                      " from IssueMarketTable";
            }
            else
            {
                sql = "select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag,TimeStamp " +
                      " from IssueMarketTable";
            }
            return sql;
        }
        /// <summary>
        /// InventoryModelID and InventoryOrderNo lead the select list, giving the F3/F4 key for
        /// InventoryOrderTableAll. The leg columns (IssueCode1, Quantity1 and so on) follow the
        /// main order fields and come before TimeStamp.
        /// </summary>
        private string GetIncrementSql4InventoryOrder(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                // Oracle branch: only orders whose TimeStamp parses later than the stored stamp
                // are returned.
                sql = string.Format("select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2,TimeStamp " +
                    " from InventoryOrderTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format("select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2,TimeStamp " +
                                    " from InventoryOrderTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // T-SQL branch: TimeStamp is rendered to text last, after BuySell2, like the other
                // branches.
                sql = string.Format("select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2, " +
                                    " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from InventoryOrderTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// The full-load list must match the incremental list column for column. A difference would
        /// shift every F number after it in the merged XML.
        /// </summary>
        private string GetAllSql4InventoryOrder()
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = "select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2, " +
                      " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                      " from InventoryOrderTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = "select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2,TimeStamp " +
                      " from InventoryOrderTable";
            }
            else
            {
                sql = "select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2,TimeStamp " +
                      " from InventoryOrderTable";
            }
            return sql;
        }

        /// <summary>
        /// InventoryModelID is first, matching the single-column F3 key used for
        /// InventoryHeaderTableAll.
        /// </summary>
        private string GetIncrementSql4InventoryHeader(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                // The same timestamp filter pattern, here over inventory model headers.
                sql = string.Format("select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag,Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE,TimeStamp " +
                    " from InventoryHeaderTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format("select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag,Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE,TimeStamp " +
                                    " from InventoryHeaderTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // The T-SQL form renders TimeStamp as text, as in every SqlServer-style select in
                // this class.
                sql = string.Format("select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag,Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE, " +
                                    " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from InventoryHeaderTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// The full-load counterpart. The SqlServer branch renders TimeStamp, and the other types
        /// take it raw.
        /// </summary>
        private string GetAllSql4InventoryHeader()
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = "select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag,Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE, " +
                     " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                     " from InventoryHeaderTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = "select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag,Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE,TimeStamp " +
                     " from InventoryHeaderTable";
            }
            else
            {
                sql = "select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag,Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE,TimeStamp " +
                     " from InventoryHeaderTable";
            }
            return sql;
        }
        /// <summary>
        /// The first ten columns, IssueCode through SendDenominator, form the composite key F3 to
        /// F12. Reordering any of them would break GetIncrementCondition's match for
        /// RightsChangeTableAll.
        /// </summary>
        private string GetIncrementSql4RightsChange(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                // The Oracle branch parses TimeStamp for comparison but selects it unchanged.
                sql = string.Format("Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime,TimeStamp " +
                    " from RightsChangeTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format("Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime,TimeStamp " +
                                    " from RightsChangeTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // T-SQL branch: CreateTime is followed by the rendered TimeStamp, keeping fifteen
                // columns as in the other branches.
                sql = string.Format("Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime," +
                                    " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from RightsChangeTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// The full-load counterpart of the rights-change incremental query, with the same fifteen
        /// columns in the same order.
        /// </summary>
        private string GetAllSql4RightsChange()
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = "Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime, " +
                      " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                      " from RightsChangeTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = "Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime,TimeStamp " +
                      " from RightsChangeTable";
            }
            else
            {
                sql = "Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime,TimeStamp " +
                      " from RightsChangeTable";
            }
            return sql;
        }
        /// <summary>
        /// ETFID leads the list as the F3 key. TradingDay appears here too, but ETF list Records
        /// are not pruned by day as component Records are.
        /// </summary>
        private string GetIncrementSql4DTSETFList(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                // The timestamp-bounded Oracle select over DTSETFListTable.
                sql = string.Format("Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime,TimeStamp " +
                    " from DTSETFListTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format("Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime,TimeStamp " +
                                    " from DTSETFListTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // The T-SQL branch returns the same 27 columns, with TimeStamp rendered as text.
                sql = string.Format("Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime, " +
                                    " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from DTSETFListTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// Full load of every ETF list row. There is no day filter here, unlike the component
        /// table.
        /// </summary>
        private string GetAllSql4DTSETFList()
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = "Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime, " +
                      " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                      " from DTSETFListTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = "Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime,TimeStamp " +
                     " from DTSETFListTable";
            }
            else
            {
                sql = "Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime,TimeStamp " +
                      " from DTSETFListTable";
            }
            return sql;
        }
        /// <summary>
        /// Both the incremental and full component queries keep only rows whose TradingDay equals
        /// the table's maximum. This is the invariant the TradingDay pruning in GetCacheTableData
        /// depends on when it reads the first new row's day.
        /// </summary>
        private string GetIncrementSql4DTSETFComponent(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                // Combines the strict timestamp filter with the latest-day filter. Changed rows
                // from earlier trading days are never fetched.
                sql = string.Format("Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime,TimeStamp " +
                    " from DTSETFComponentTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff') and TradingDay = (select max(tradingday) from DTSETFComponentTable)", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                // The MySQL branch has the same two filters, plus newest-first ordering.
                sql = string.Format("Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime,TimeStamp " +
                                    "from DTSETFComponentTable where TimeStamp > '{0}' and TradingDay = (select max(tradingday) from DTSETFComponentTable) order by TimeStamp desc", timestamp);
            }
            else
            {
                // The T-SQL form keeps the max(tradingday) subquery unchanged. Only the timestamp
                // handling differs.
                sql = string.Format("Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime, " +
                                    " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from DTSETFComponentTable where convert(datetime,'{0}') < TimeStamp and TradingDay = (select max(tradingday) from DTSETFComponentTable)", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// The first full load of component data already holds just the latest day, so a fresh
        /// cache starts with one trading day.
        /// </summary>
        private string GetAllSql4DTSETFComponent()
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = "Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime, " +
                      " rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                      " from DTSETFComponentTable where TradingDay = (select max(tradingday) from DTSETFComponentTable)";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = "Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime,TimeStamp " +
                      " from DTSETFComponentTable where TradingDay = (select max(tradingday) from DTSETFComponentTable)";
            }
            else
            {
                sql = "Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime,TimeStamp " +
                      " from DTSETFComponentTable where TradingDay = (select max(tradingday) from DTSETFComponentTable)";
            }
            return sql;
        }
        /// <summary>
        /// The index header has only three columns. The SqlServer branch differs from the others
        /// only in rendering TimeStamp as text.
        /// </summary>
        private string GetAllSql4IndexHeader()
        {
            string sql = "";
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = " select IndexCode,IndexShortLocalName,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp from IndexHeaderTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = " select IndexCode,IndexShortLocalName,TimeStamp from IndexHeaderTable";
            }
            else
            {
                sql = " select IndexCode,IndexShortLocalName,TimeStamp from IndexHeaderTable";
            }
            return sql;
        }
        /// <summary>
        /// The narrow issue-market cache takes four data columns plus TimeStamp. Its first two
        /// columns match the key of the full cache.
        /// </summary>
        private string GetAllSql4IssueMarketTable()
        {
            string sql = "";
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = " select IssueCode,MarketCode,MarketSystemCode,EvenLot,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                       " from IssueMarketTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = " select IssueCode,MarketCode,MarketSystemCode,EvenLot, TimeStamp " +
                      " from IssueMarketTable";
            }
            else
            {
                sql = " select IssueCode,MarketCode,MarketSystemCode,EvenLot, TimeStamp " +
                      " from IssueMarketTable";
            }
            return sql;
        }
        /// <summary>
        /// Six data columns plus TimeStamp. IssueCode leads, serving as the F3 key for
        /// IssueMasterTable.
        /// </summary>
        private string GetAllSql4IssueMasterTable()
        {
            string sql = "";
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = " select IssueCode,IssueShortLocalName,IssueShortName,ProductCode,PriorMarket,UnderlyingAssetCode,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp" +
                       " from IssueMasterTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = " select IssueCode,IssueShortLocalName,IssueShortName,ProductCode,PriorMarket,UnderlyingAssetCode,TimeStamp" +
                     " from IssueMasterTable";
            }
            else
            {
                sql = " select IssueCode,IssueShortLocalName,IssueShortName,ProductCode,PriorMarket,UnderlyingAssetCode,TimeStamp" +
                     " from IssueMasterTable";
            }
            return sql;
        }
        /// <summary>
        /// Seven name columns plus TimeStamp. MarketCode is first and is the only key column.
        /// </summary>
        private string GetAllSql4MarketCodeTable()
        {
            string sql = "";
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = " select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                       " from MarketCodeTable ";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = " select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,TimeStamp " +
                      " from MarketCodeTable ";
            }
            else
            {
                sql = " select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,TimeStamp " +
                       " from MarketCodeTable ";
            }
            return sql;
        }
        /// <summary>
        /// ProductCode, MarketCode and UnderlyingAssetCode lead the list as the three-part key.
        /// PriceExponent is the only other data column.
        /// </summary>
        private string GetAllSql4ProductMasterTable()
        {
            string sql = "";
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.SqlServer)
            {
                sql = " select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                       " from ProductMasterTable ";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = " select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,TimeStamp " +
                      " from ProductMasterTable ";
            }
            else
            {
                sql = " select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,TimeStamp " +
                      " from ProductMasterTable ";
            }
            return sql;
        }

        /// <summary>
        /// The incremental counterpart of GetAllSql4IndexHeader, with the same three columns in
        /// each dialect.
        /// </summary>
        private string GetIncrementSql4IndexHeader(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = string.Format(" select IndexCode,IndexShortLocalName,TimeStamp from IndexHeaderTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format(" select IndexCode,IndexShortLocalName,TimeStamp from IndexHeaderTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                sql = string.Format(" select IndexCode,IndexShortLocalName,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp from IndexHeaderTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// Selects the same five columns as GetAllSql4IssueMarketTable, filtered by TimeStamp.
        /// </summary>
        private string GetIncrementSql4IssueMarketTable(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = string.Format(" select IssueCode,MarketCode,MarketSystemCode,EvenLot,TimeStamp " +
                                    " from IssueMarketTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format(" select IssueCode,MarketCode,MarketSystemCode,EvenLot,TimeStamp " +
                                     " from IssueMarketTable where TimeStamp > '{0}'  order by TimeStamp desc", timestamp);
            }
            else
            {
                sql = string.Format(" select IssueCode,MarketCode,MarketSystemCode,EvenLot,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from IssueMarketTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// Same column order as GetAllSql4IssueMasterTable, so incremental rows land in the
        /// F-numbered positions the full load used.
        /// </summary>
        private string GetIncrementSql4IssueMasterTable(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = string.Format(" select IssueCode,IssueShortLocalName,IssueShortName,ProductCode,PriorMarket,UnderlyingAssetCode,TimeStamp " +
                                    " from IssueMasterTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format(" select IssueCode,IssueShortLocalName,IssueShortName,ProductCode,PriorMarket,UnderlyingAssetCode,TimeStamp " +
                                    " from IssueMasterTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                sql = string.Format(" select IssueCode,IssueShortLocalName,IssueShortName,ProductCode,PriorMarket,UnderlyingAssetCode,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from IssueMasterTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// The MarketCodeTable delta, with the same eight columns in the same order as the full
        /// load.
        /// </summary>
        private string GetIncrementSql4MarketCodeTable(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = string.Format(" select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,TimeStamp " +
                                    " from MarketCodeTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format(" select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,TimeStamp " +
                                    " from MarketCodeTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                sql = string.Format(" select MarketCode,MarketAbbrName,MarketAbbrLocalName,MarketShortName,MarketShortLocalName,MarketLongName ,MarketLongLocalName,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from MarketCodeTable where convert(datetime,'{0}') < TimeStamp ", timestamp);
            }
            return sql;
        }
        /// <summary>
        /// The ProductMasterTable delta. The first three columns must stay in this order for the F3
        /// to F5 key.
        /// </summary>
        private string GetIncrementSql4ProductMasterTable(string timestamp)
        {
            string sql = string.Empty;
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                sql = string.Format(" select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,TimeStamp " +
                                    " from ProductMasterTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
            {
                sql = string.Format(" select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,TimeStamp " +
                                    " from ProductMasterTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                sql = string.Format(" select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                    " from ProductMasterTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return sql;
        }

        #endregion
        #endregion
        #region Property
        /// <summary>
        /// Reads and writes m_localTableName, which starts as "Common". Nothing else in this class
        /// reads it.
        /// </summary>
        public string LocalTableName
        {
            get { return m_localTableName; }
            set { m_localTableName = value; }
        }
        /// <summary>
        /// Overrides the base class's table name with the fixed value "Common".
        /// </summary>
        public override string TableName()
        {
            return "Common";
        }
        /// <summary>
        /// Overrides the base class's result event name with the fixed value "_Common". The public
        /// Get methods pass their own event names to QueryCommonTableSyncDBLib instead.
        /// </summary>
        public override string GetResultEventName()
        {
            return "_Common";
        }
        #endregion
        #region Member Variable
        /// <summary>
        /// Backing field for LocalTableName, initialised to "Common" so the property never returns
        /// null unless it is set to null.
        /// </summary>
        string m_localTableName = "Common";
        #endregion
    }
}
