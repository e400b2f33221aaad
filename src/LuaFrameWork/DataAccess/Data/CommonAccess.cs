/*
 * Runs SQL for a range of server tables through the query methods of the base class. Each wrapper
 * builds a typed DataTable from GetDataTable, fills it under a table-specific result event name
 * and returns it whether or not the query succeeded. GetCacheTableData keeps seven named tables as
 * XML files under the DB folder. It downloads a missing file in full. An existing file is either
 * reloaded, or, in incremental mode, topped up with rows whose TimeStamp is newer than the saved
 * one and merged record by record on key columns. Private dispatchers map each file name to its
 * schema, full and incremental SQL and key XPath. The SQL text differs by
 * CommonClass.ServerDBType.
 */
using System;
using System.Data;
using System.Xml;

using LuaFrameWork;
using LuaFrameWork.SMGui.Common;


namespace DataAccess.Data
{
	/// <summary>
	/// CommonAccess 的摘要说明。
	/// </summary>
	public class CommonAccess:BaseDataAccess
	{
        /// <summary>
        /// There is nothing to set up here; the only instance field gets "Common" from its
        /// initializer.
        /// </summary>
        public CommonAccess()
        {
        }

        #region 常量
        /// <summary>
        /// The placeholders are, in order, user ID, client address, operation detail and SQL text.
        /// The server fills CreateTime with getdate(), and ReserveString is stored empty.
        /// string.Format puts each value inside quotes exactly as given.
        /// </summary>
        public const string INSERT_DTSCLIENTLOG = "insert into DTSClientLogTable(UserID,ClientIPAddress,OperationDetail,SQLStatement,CreateTime,ReserveString) values ('{0}','{1}','{2}','{3}',getdate(),'')";
        /// <summary>
        /// The same insert as INSERT_DTSCLIENTLOG, except that {4} fills ReserveString instead of
        /// leaving it empty.
        /// </summary>
        public const string INSERT_DTSCLIENTLOG_SYNC = "insert into DTSClientLogTable(UserID,ClientIPAddress,OperationDetail,SQLStatement,CreateTime,ReserveString) values ('{0}','{1}','{2}','{3}',getdate(),'{4}')";
        /// <summary>
        /// Removes rows by user, operation detail and SQL text. All three must equal the stored
        /// values exactly, so the text has to be formatted in the same way as when it was inserted.
        /// </summary>
        public const string DELETE_DTSCLIENTLOG_SYNC = "delete from DTSClientLogTable where UserID ='{0}' and OperationDetail ='{1}' and SQLStatement  ='{2}'";
        /// <summary>
        /// {0} is a complete where clause, inserted unchanged. The selected names are the ones a
        /// log table needs, because rows are copied into the DataTable by column name.
        /// </summary>
        public const string QUERY_DTSCLIENTLOGTABLE = "Select UserID,ClientIPAddress,OperationDetail,SQLStatement,CreateTime,ReserveString from dbo.DTSClientLogTable Where {0}";
        /// <summary>
        /// Deletes log rows older than the cutoff text {0}, converting the cutoff to datetime
        /// before comparing; the next two templates do the same job with other comparison syntax.
        /// </summary>
        public const string DELETE_DTSCLIENTLOG_SYBASE = "delete from DTSClientLogTable Where convert(datetime,'{0}') > CreateTime";
        /// <summary>
        /// Compares CreateTime directly with the quoted cutoff text, so {0} has to be in a form the
        /// server compares correctly with that column.
        /// </summary>
        public const string DELETE_DTSCLIENTLOG_MYSQL = "delete from DTSClientLogTable Where CreateTime  < '{0}'";
        /// <summary>
        /// Both sides go through CONVERT with the same style, and "&lt;=" also removes rows whose
        /// time equals the cutoff, unlike the two templates above.
        /// </summary>
        public const string DELETE_DTSCLIENTLOG_ORACAL = "delete from DTSClientLogTable Where CONVERT(DATETIME, CreateTime, 121) <= CONVERT(DATETIME, '{0}', 121) ";
        /// <summary>
        /// {0} and {3} go into the SQL unquoted, so they must be numeric text. CreateTime and
        /// TimeStamp both take the server's current time.
        /// </summary>
        public const string INSERT_SECTORCATEGORYTABLE = "insert into SectorCategoryTable (SectorCategoryID,SectorCategoryName,SectorCategoryLocalName,SectorNumber, ReserveString,CreateTime,TimeStamp)values ({0},'{1}','{2}',{3},'{4}',getdate(),getdate())";
        /// <summary>
        /// Inserts a header with an explicit SectorCode {1}, unlike INSERT_SECTORHEADERTABLE, which
        /// lets the server pick the code.
        /// </summary>
        public const string INSERT_SECTORHEADERTABLE_INIT = "insert into SectorHeaderTable (SectorCategoryID,SectorCode,SectorName,ReserveString, CreateTime,TimeStamp) values ({0},{1},'{2}','{3}',getdate(),getdate()) ";
        /// <summary>
        /// The new SectorCode is one more than the largest code in the whole table, across all
        /// categories: with a highest code of 12, the new row gets 13. The aggregate select gives
        /// exactly one row, so one header is inserted per call.
        /// </summary>
        public const string INSERT_SECTORHEADERTABLE = "insert into SectorHeaderTable (SectorCategoryID,SectorCode,SectorName,ReserveString,CreateTime,TimeStamp) select {0},max(SectorCode) + 1,'{1}','{2}',getdate(),getdate() from SectorHeaderTable ";
        /// <summary>
        /// ReserveString is always stored empty. SectorCategoryID and SectorCode are unquoted
        /// numbers, while issue and market codes are quoted text.
        /// </summary>
        public const string INSERT_SECTORISSUETABLE = "insert into SectorIssueTable (SectorCategoryID,SectorCode,IssueCode,MarketCode,ReserveString, CreateTime,TimeStamp) values ({0},{1},'{2}','{3}','',getdate(),getdate())";
        public const string QUERY_SECTORCATEGORYTABLE = "select SectorCategoryID,SectorCategoryName,SectorCategoryLocalName,SectorNumber,ReserveString from SectorCategoryTable";
        public const string QUERY_SECTORHEADERTABLE = "select SectorCategoryID,SectorCode,SectorName,ReserveString from SectorHeaderTable";
        /// <summary>
        /// Joins issues to headers on SectorCode alone, so each issue row carries its sector's name
        /// and the category ID from the issue table.
        /// </summary>
        public const string QUERY_SECTORISSUETABLE = " select IssueCode, SectorName, si.SectorCategoryID from SectorIssueTable si inner join SectorHeaderTable sh on si.SectorCode = sh.SectorCode ";
        /// <summary>
        /// Both updates find the header by category and code, and both of those are written
        /// unquoted.
        /// </summary>
        public const string UPDATE_SECTORHEADERTABLE_RESERVESTRING = "update SectorHeaderTable set ReserveString ='{0}' where SectorCategoryID ={1} and SectorCode ={2}";
        public const string UPDATE_SECTORHEADERTABLE_SECTORNAME = "update SectorHeaderTable set SectorName ='{0}' where SectorCategoryID ={1} and SectorCode ={2}";
        /// <summary>
        /// The count is aliased RecordCount because the counting readers here and in the base class
        /// read exactly that column name. {0} is the account and {1} the overnight date text.
        /// </summary>
        public const string QUERY_FUNDSTATUSTABLE_COUNT = " Select count(*) as RecordCount from dbo.FundStatusTable where AccountCode ='{0}' and OvernightDate='{1}'";
        /// <summary>
        /// Counts only rows whose BAMapID the user {0} holds in UserBAMapTable, for the data date
        /// {1}; the next two templates apply the same user filter to other tables.
        /// </summary>
        public const string QUERY_INVENTORYPLTABLE_COUNT = " select count(*) as RecordCount  from InventoryPLTable i inner join BAMapTable b on i.BAMapID = b.BAMapID  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID ='{0}' and i.DataDate ='{1}'   ";
        public const string QUERY_OVERNIGHTDATATABLE_COUNT = " select count(*) as RecordCount  from OvernightDataTable i inner join BAMapTable b on i.BAMapID = b.BAMapID   inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID ='{0}' and i.OvernightDate ='{1}'   ";
        public const string QUERY_PLTABLE_COUNT = " select count(*) as RecordCount  from PLTable i inner join BAMapTable b on i.BAMapID = b.BAMapID    inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID ='{0}' and i.DataDate ='{1}'  ";
        /// <summary>
        /// The subquery limits executions to BAMapIDs assigned to the user {0}.
        /// </summary>
        public const string QUERY_HISTORICALEXECTABLE = "select ExecutionDate,ExecutionTime,ExecutionKeyCode,BAMapID,BASubID,IssueCode,BuySell,OpenClose,CreRed,Quantity,ExecutionPrice,  OrderAcceptNo,ExecutionNo,ReserveString from HistoricalExecTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')";
        /// <summary>
        /// Selects the full detail row, restricted by OwnerID {0}.
        /// </summary>
        public const string QUERY_HISTORICALORDERDETAILTABLE = "select WorkstationNo,WorkingBasketNo,OrderNo,SubOrderNo,SummaryOrderID,DetailOrderID,ExternalSystemID,ExternalOrderID,ExternalMsgID,ExtDetailID_1,  ExtDetailID_2,DealerID,ModelID,WaveID,OwnerID,RecordType,SubOrderType,WaveOrderNo,OrderType,ProductCode,DestinationNo,NewOrderKeyCode,MarketCode,IssueCode,  BuySell,OrderCondition,LastCondition,CrossCondition,AcceptanceFlag,TradingLot,OriginalQuantity,ValidQuantity,WorkingQuantity,ExecutionQuantity,ExecutionValue,  CancelQuantity,LapsedQuantity,RejectedQuantity,UnacceptedQuantity,StopExecutionQuantity,OrderPrice,LastPrice,ResultPrice,PendingAmendCount,ModelPrice,  ExecutionPrice,OrderLimitType,LastLimitType,ResultLimitType,ExecutionDivideFlag,BAMapID,SettlementType,SettlementDate,TradeType,AmendResultSeqNo,ExecutionSeqNo,  OrderTime,CorpCode,CashDeliveryFlag,OrderAllocationSeqNo,GeneralString1,GeneralString2,GeneralDouble1,GeneralDouble2,GeneralInt1,GeneralInt2,OrderPriceCondition,  LastPriceCondition,OrderSuspendedLapsedFlag,LastSuspendedLapsedFlag,OrderShortSellFlag,LastShortSellFlag,ResultShortSellFlag,MarketBasketNo,MarketCategory,  OneChanceFlag,CrossCorpCode,DoneFlag,SenderID,BASubID,OrderAcceptNo,OrderAcceptTime,FirstExecutionTime,LastExecutionTime,RemoveQuantity,NumberOfAmendMessage,  NumberOfAmendAcceptanceMessage,NumberOfAmendErrorMessage,NumberOfCancelMessage,NumberOfCancelAcceptMessage,NumberOfCancelErrorMessage,NumberOfAmendResultMessage,  NumberOfExecutionMessage,OrderPrincipalAgent,LastPrincipalAgent,ResultPrincipalAgent,OrderMarginFlag,LastMarginFlag,ResultMarginFlag,OrderStrategyType,LastStrategyType,  ReportingCode,CounterPartyID,ReportSide,CrossPAFlag,PriceDecimalPlace,NetGross,ResultStrategyType,CrossExecType,CrossSummaryOrderID,CrossDetailOrderID,OrderDelayTime,  TriggerPrice,TargetPrice,PriceLimitOffFlag,SettlementMemberCode,CustomerConfirmNo,CrossSalesCode,CrossClientID,CrossInstruction,CrossDealerID,DataDate,ReserveString1,  ReserveString2,ReserveDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,DeleteFlag,OMDTimeStamp,RelatedCorpCode,CreateTime,TimeStamp,InternalAmendTimeStamp,AmendTime,  PositionCheckID,IESHeaderID,TaskBoxID,SequenceNo,ParentCorpCode from HistoricalOrderDetailTable where OwnerID = '{0}' ";
        /// <summary>
        /// Lists upgrade candidates for strategy {0} at exactly version {1}. The variant without
        /// SVNVersion returns every version of that strategy.
        /// </summary>
        public const string QUERY_UPGRADEPSV = "select ps.UserID,ps.PortfolioID,p.PortfolioCode,ps.StrategyID,s.StrategyName,ps.SVNVersion,ps.CurSVNVersion  from DTSUserPortfolioStrategyTable ps inner join DTSStrategyListTable s on ps.StrategyID = s.StrategyID  inner join DTSPortfolioTable p on p.PortfolioID = ps.PortfolioID  where ps.StrategyID = '{0}' and ps.SVNVersion ='{1}'";
        public const string QUERY_UPGRADEPSV_NOTSVNVERSION = "select ps.UserID,ps.PortfolioID,p.PortfolioCode,ps.StrategyID,s.StrategyName,ps.SVNVersion,ps.CurSVNVersion  from DTSUserPortfolioStrategyTable ps inner join DTSStrategyListTable s on ps.StrategyID = s.StrategyID  inner join DTSPortfolioTable p on p.PortfolioID = ps.PortfolioID  where ps.StrategyID = '{0}'";
        /// <summary>
        /// Renames SVNVersion to VersionID and adds an empty UserID. Only rows with StrategyType 1
        /// and PublishFlag 1 or 2 are returned.
        /// </summary>
        public const string QUERY_STRATEGYVERSIONLIST = "select StrategyID,SVNVersion as VersionID,'' as UserID from DTSStrategyTable where StrategyID ='{0}' and StrategyType =1 and PublishFlag in (1,2)";
        /// <summary>
        /// The maximum is aliased RecordCount so that GetlayoutItemID can read it through that
        /// column. LayoutID {1} is unquoted, which is why the caller passes only integer text or
        /// null.
        /// </summary>
        public const string GETMAX_LayoutItemID = " select max(LayoutItemID) as RecordCount from DTSUserLayoutTable where UserID ='{0}' and LayoutID={1}";		
        /// <summary>
        /// The empty literal columns fill out the row to a client-fund shape. Only AccountCode, the
        /// price and fund figures, and OvernightDate come from the table.
        /// </summary>
        public const string QUERY_FUNDSTATUSTABLE_AVAILABLEFUND = "select AccountCode,'' as ClientID,'' as ClientName,'' as InvestorID,'' as Password,'' as StockAccountSH,'' as StockAccountSZ,'' as ReserveString,BasePriceLastPL,BasePricePL,AvailableFund,OvernightDate from FundStatusTable where AccountCode ='{0}' and OvernightDate='{1}' ";		
        public const string INSERT_GLOBALVARIABLE = "insert into GlobalVariableTable(VariableName,VariableValue,CreateTime,TimeStamp) values ('{0}','{1}',getdate(),getdate())";
        /// <summary>
        /// The placeholder order is reversed here: {0} is the variable name used in the where
        /// clause and {1} the new value, so arguments go name first, as in INSERT_GLOBALVARIABLE.
        /// </summary>
        public const string UPDATE_GLOBALVARIABLE = "update GlobalVariableTable set VariableValue='{1}' where VariableName ='{0}'";
        public const string DELETE_GLOBALVARIABLE = "delete from GlobalVariableTable where VariableName ='{0}'";
        /// <summary>
        /// Returns the version's CreateTime under the name TimeStamp, next to the empty columns
        /// IssCode and Tick.
        /// </summary>
        public const string GET_STRAEGYVERSION_CREATTIME = "select '' as IssCode ,'' as Tick ,CreateTime as TimeStamp from DTSStrategyTable where StrategyID='{0}' and SVNVersion='{1}'";
        /// <summary>
        /// UniqueID is one more than the current maximum over the whole table. {3} (Amount) and {6}
        /// (TimeStamp) go in unquoted, and CreateUser is always the literal '999'.
        /// </summary>
        public const string INSERT_NETTRANSFERTABLE = "insert into NetTransferTable (UniqueID,ClientID,OutAccountCode,InAccountCode,Amount, NetTransferTime,Remarks,ReserveString,CreateTime,CreateUser,TimeStamp) (select max(UniqueID)+ 1 ,'{0}','{1}','{2}',{3},getdate(),'{4}', '{5}',getdate(),'999',{6} from NetTransferTable ) ";
        /// <summary>
        /// Returns only transfers whose Remarks is one of the two fixed codes in the in-list.
        /// </summary>
        public const string QUERY_NETTRANSFERTABLE = "Select UniqueID,ClientID,OutAccountCode,InAccountCode,Amount,NetTransferTime, Remarks,ReserveString,CreateTime,CreateUser,TimeStamp from NetTransferTable where Remarks in ('xjce','tkje')";
        /// <summary>
        /// Both event-table templates take a complete where clause as {0} and select every column.
        /// </summary>
        public const string GET_DTSEVENTTABLE = "select * from DTSEventTable where {0}";
        public const string GET_DETEVENTFIELDTABLE = "select * from DTSEventFieldTable where {0}";
        #endregion
        #region 公共方法
        /// <summary>
        /// 获得对应用户的日志数据
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetDTSClientLogData(IntPtr client,string sqlStr)
        {
            // The table structure comes from GetDataTable, and only columns whose names the result
            // also has are filled.
            DataTable dt	= GetDataTable.GetDTSClientLogTable();
            // The success flag is not checked, so a failed query returns the table with no rows
            // added, the same as an empty result. The wrappers below follow the same pattern.
            QueryCommonTableSyncDBLib(client,sqlStr,"_DTSClientLogTable",dt);
            return dt;
        }

        /// <summary>
        /// 获取板块类别
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetSectorCategoryTable(IntPtr client,string sqlStr)
        {
            // The category table is answered under "_SectorCategoryTable". The caller passes the
            // full select, for example QUERY_SECTORCATEGORYTABLE.
            DataTable dt	= GetDataTable.GetSectorCategoryTable();
            QueryCommonTableSyncDBLib(client,sqlStr,"_SectorCategoryTable",dt);
            return dt;
        }

        /// <summary>
        /// 获取板块列表
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetSectorHeaderTable(IntPtr client,string sqlStr)
        {
            // The header table is filled from the caller's select, for example
            // QUERY_SECTORHEADERTABLE, under the "_SectorHeaderTable" event.
            DataTable dt = GetDataTable.GetSectorHeaderTable();
            QueryCommonTableSyncDBLib(client,sqlStr,"_SectorHeaderTable",dt);
            return dt;
        }

        /// <summary>
        /// 获取板块产品
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetSectorIssueTable(IntPtr client,string sqlStr)
        {
            // The issue table is filled from the caller's select, for example
            // QUERY_SECTORISSUETABLE, whose result columns IssueCode, SectorName and
            // SectorCategoryID are matched to the table by name.
            DataTable dt = GetDataTable.GetSectorIssueTable();
            QueryCommonTableSyncDBLib(client,sqlStr,"_SectorIssueTable",dt);
            return dt;
        }

        /// <summary>
        /// 获取历史成交
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetHistoricalExecTable(IntPtr client,string sqlStr)
        {
            // The execution history is filled from the caller's select, for example
            // QUERY_HISTORICALEXECTABLE formatted with a user ID.
            DataTable dt = GetDataTable.GetHistoricalExecTable();
            QueryCommonTableSyncDBLib(client,sqlStr,"_HistoricalExecTable",dt);	
            return dt;
        }

        /// <summary>
        /// 获取历史委托
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetHistoricalOrderDetailTable(IntPtr client,string sqlStr)
        {
            // Unlike the other wrappers, this one hands sqlStr to QueryTableSyncDBLib as a where
            // condition, not as a full statement.
            DataTable dt = GetDataTable.GetHistoricalOrderDetailTable();
            // Builds "select * from HistoricalOrderDetailTable where <sqlStr>", or runs without a
            // where clause when sqlStr is blank. isGetLocalData is false, so no local file is read
            // or written.
            QueryTableSyncDBLib(client,sqlStr,dt,false,"HistoricalOrderDetailTable","_HistoricalOrderDetailTable");	
            return dt;
        }
		
		/// <summary>
		///  获取资金调拨数据
		/// </summary>
		/// <param name="client"></param>
		/// <param name="sqlStr"></param>
		/// <returns></returns>
		public DataTable GetNetTransferTable(IntPtr client,string sqlStr)
		{
			// The transfer table is filled from the caller's select, for example
			// QUERY_NETTRANSFERTABLE.
			DataTable dt = GetDataTable.GetNetTransferTable();
			// This query is answered under "_ImportNetTransferTable", not under a name taken from
			// the table in the select.
			QueryCommonTableSyncDBLib(client,sqlStr,"_ImportNetTransferTable",dt);			
			return dt;
		}

        //得到升级策略
        public DataTable GetUpgradePSVTable(IntPtr client, string sqlStr)
        {
            // Rows come from the caller's select, for example QUERY_UPGRADEPSV, and are answered
            // under "_PSVUpgradeInfo".
            DataTable dt = GetDataTable.GetUpgradePSVTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_PSVUpgradeInfo", dt);
            return dt;
        }

        //得到策略版本
        public DataTable GetStrategyVesrionListTable(IntPtr client, string sqlStr)
        {
            // The version list uses the user strategy history structure, so result columns such as
            // VersionID and UserID from QUERY_STRATEGYVERSIONLIST are kept only where that
            // structure has columns of the same name.
            DataTable dt = GetDataTable.GetUserViewStrategyHistoryTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_UserViewStrategyHistoryTable", dt);
            return dt;
        }

        /// <summary>
        /// 取得最大的ID
        /// </summary>
        /// <param name="client"></param>
        /// <param name="userID"></param>
        /// <param name="layoutID"></param>
        /// <returns></returns>
        public int GetlayoutItemID(IntPtr client, string userID, string layoutID)
        {
            // Returns the next layout item number for the user and layout, worked out by the
            // private overload from the current maximum.
            int layoutNo;
            // LayoutID is written unquoted in the SQL, so only text that parses as an integer goes
            // in, normalized by the round trip (" 07" becomes "7"). Anything else becomes the SQL
            // literal null, which no LayoutID comparison can match.
            string safeLayoutID = int.TryParse(layoutID, out layoutNo) ? layoutNo.ToString() : "null";
            // The user ID has its quotes doubled before formatting: "ab'c" is sent as 'ab''c'.
            string sqlStr = string.Format(GETMAX_LayoutItemID, EscapeSqlString(userID), safeLayoutID);
            return GetlayoutItemID(client, sqlStr);
        }

        /// <summary>
        /// Reads the maximum aliased as RecordCount and returns the number after it.
        /// </summary>
        private int GetlayoutItemID(IntPtr client, string sqlStr)
        {
            // The single untyped column matches the RecordCount alias in GETMAX_LayoutItemID,
            // which is the only field read back.
            DataTable dt = new DataTable();
            dt.Columns.Add("RecordCount");

            // The result flag is ignored; a failed query leaves no rows, so the no-row branch
            // below applies.
            QueryCommonTableSyncDBLib(client, sqlStr, "_PortfolioContentTableCount", dt);

            // With no row at all, TryParse is never reached (the && short-circuits) and this
            // initial 1 is what the method returns.
            int w_itemID = 1;
            // Surrounding spaces are trimmed before parsing. If a row exists but its value does
            // not parse, for example when the maximum is empty, TryParse sets w_itemID to 0 and 0
            // is returned.
            if ((dt.Rows.Count > 0) && (int.TryParse(dt.Rows[0]["RecordCount"].ToString().Trim(), out w_itemID)))
            {
                // A parsed maximum of 4 gives 5 as the next item ID.
                w_itemID++;
                return w_itemID;
            }
            else
            {
                // Reached with 1 when there was no row, or with 0 when the row's value did not
                // parse.
                return w_itemID;
            }
        }
        //得到策略版本的创建时间
        public DataTable GetStrategyVesrionCreateTime(IntPtr client, string sqlStr)
        {
            // The price-tick structure is reused. GET_STRAEGYVERSION_CREATTIME returns IssCode,
            // Tick and TimeStamp, and only columns with matching names are filled.
            DataTable dt = GetDataTable.GetPriceTickTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_PriceTickTable", dt);
            return dt;
        }

        /// <summary>
        /// 获取对应的全部数据，增加，下载,判断是否增量更新，
        /// </summary>
        public DataTable GetCacheTableData(bool isIncrement, string fileName, string tableEventName)
        {
            //最后数据
            DataTable finalDt = GetDataTableStructure(fileName);
            // Stays empty unless a local file exists. An empty value read from the last-timestamp
            // store sends the incremental path to a full reload.
            string timestamp = "";

            // Cleared only when the incremental query returns no rows, so the saved last timestamp
            // is rewritten only after a full load, a plain reload, or a merge that added rows.
            bool isSave = true;

            //文件是否存在
            if (!System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\" + fileName + ".xml"))
            {
                //下载表，写入文件
                QueryCommonTableSyncDBLib(CallBackClass.ClientSession,
                                          GetAllTableDataSql(fileName),
                                          fileName,
                                          tableEventName,
                                          finalDt, isIncrement);
                
            }
            else
            {
                // This timestamp is read only when the file exists. Without the file, the first
                // branch downloads everything, and the file is written only when isIncrement is
                // true.
                timestamp = GetDataTable.GetLastTimeStamp(fileName);

                //增量更新
                if (isIncrement)
                {
                    //缓存数据
                    string cacheSql = "";
                    // The clone copies the columns of the structure and no rows, so new rows are
                    // read by the same column names and their order gives the F numbering used in
                    // the file.
                    DataTable cacheDt = finalDt.Clone();

                    //无最后时间戳，下载全量数据
                    if (timestamp == "")
                    {
                        // The file is removed before the full download so that the download writes
                        // a fresh copy instead of merging into records whose age is unknown.
                        if (System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\" + fileName + ".xml"))
                        {
                            //删除文件，防止出错
                            try
                            {
                                // If the delete fails, the error is logged and the full download
                                // below still runs.
                                System.IO.File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\" + fileName + ".xml");
                            }
                            catch (System.Exception exp)
                            {
                                // Records the exception under this class's name and does not
                                // rethrow it.
                                SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, exp);
                            }
                        }

                        // The full download fills finalDt and, because isIncrement is true on this
                        // path, saves it as the table's XML file.
                        QueryCommonTableSyncDBLib(CallBackClass.ClientSession,
                                                  GetAllTableDataSql(fileName),
                                                  fileName,
                                                  tableEventName,
                                                  finalDt,
                                                  isIncrement);
                        
                    }
                        //增量，下载表，获取到表的结构，写入文件
                        //更新已经在，更新增量表到文件中, 然后写入文件
                    else
                    {
                        //查询最近时间，获取SQL
                        cacheSql = GetIncrementTableDataSql(fileName, EscapeSqlString(timestamp));
                        
                        //下载指定增量数据
                        QueryCommonTableSyncDBLib(CallBackClass.ClientSession, cacheSql,tableEventName, cacheDt);

                        // Only a non-empty increment rewrites the file; otherwise it is left
                        // untouched and merely read back below.
                        if (cacheDt.Rows.Count > 0)
                        {
                            // Loads the existing XML file so that the new rows can be merged into
                            // it record by record.
                            XmlDocument xmlDoc = new XmlDocument();
                            CommonData.GetDataFromXML(xmlDoc, CallBackClass.GetDBDirectory() + "\\DB\\" + fileName + ".xml");

                            XmlNodeList recordNodeTmp;
                            XmlNode root;
                            XmlElement record;
                            int columnIndex;
                            XmlElement columnSubRC;

                            // New Record elements are added directly under the document's root
                            // element.
                            root = xmlDoc.DocumentElement;
                            foreach (DataRow dr in cacheDt.Rows)
                            {
                                // A fresh Record element is built for each incoming row.
                                record = xmlDoc.CreateElement("Record");
                                // Field numbering starts at F3, matching GetDateTableData, which
                                // reads F3 into column 0, F4 into column 1 and so on.
                                columnIndex = 3;

                                // Finds any stored record with the same key values. For
                                // IssueMasterTableAll with IssueCode "A1", the path is
                                // "descendant::Record[F3='A1']".
                                recordNodeTmp = xmlDoc.SelectNodes(GetIncrementCondition(fileName, dr));

                                // When a record with the same key exists, it is replaced;
                                // otherwise the row is simply added as a new record.
                                if (recordNodeTmp.Count > 0)
                                {
                                    // Only the first matching record is removed; any further
                                    // record with the same key stays in the file.
                                    root.RemoveChild(recordNodeTmp[0]);
                                }
                                
                                // The replacement is appended at the end, so a changed record
                                // moves to the end of the file.
                                root.AppendChild(record);

                                // Columns are written in the DataTable's column order, which has
                                // to keep the key columns at the F positions that
                                // GetIncrementCondition expects.
                                foreach (DataColumn dc in cacheDt.Columns)
                                {
                                    columnSubRC = xmlDoc.CreateElement("F" +
                                        columnIndex);
                                    // A DBNull value is written as empty text, which
                                    // GetDateTableData later reads back as DBNull for any
                                    // non-string column.
                                    columnSubRC.InnerText = dr[dc].ToString();
                                    record.AppendChild(columnSubRC);

                                    // Advancing the index gives each column its own F number: the
                                    // first column is F3, the second F4, and so on.
                                    columnIndex++;
                                }
                            }

                            //更新到本地文件
                            xmlDoc.Save(CallBackClass.GetDBDirectory() +
                                        "\\DB\\" + fileName + ".xml");
                        }
                        else
                        {
                            // With no new rows, the stored last timestamp is kept as it was, and
                            // the next call asks again from the same point.
                            isSave = false;
                        }

                        //最终存储数据，从文件中获取
                        GetDateTableData(ref finalDt, 
                            CallBackClass.GetDBDirectory() + "\\DB\\" + fileName + ".xml"); 
                    }
                }
                else
                {
                    //直接加载缓存
                    GetDateTableData(ref finalDt, CallBackClass.GetDBDirectory() + "\\DB\\" + fileName + ".xml"); 
                }
            }

            // Records the last timestamp from the final table's rows, so the next incremental call
            // asks only for rows changed after it.
            if (isSave)
                GetDataTable.SetLastTimeStamp(finalDt, fileName);

            // The table holds the full server data, the loaded file, or the file after the merge,
            // depending on which path ran.
            return finalDt;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlString(string value)
        {
            // Doubles each single quote so that the value can sit inside a quoted SQL literal:
            // "a'b" becomes "a''b". Null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private DataTable GetDataTableStructure(string fileName)
        {
            // Each of the seven supported file names maps to its schema. The dispatchers below
            // test the same seven names in the same order.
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

            // Any other file name gives null, and GetCacheTableData then has no table to fill.
            return null;
        }

        /// <summary>
		/// 获取某张表的增量数据表
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="timestamp"></param>
		/// <returns></returns>
		private string GetIncrementTableDataSql(string fileName, string timestamp)
		{
			// For an unknown file name the empty SQL is returned. Some branches below return
			// directly, and others assign and fall through to the same return.
			string idataSql = "";
			if (fileName == "IssueMasterTableAll")
			{
				idataSql = GetIncrementSql4IssueMaster(timestamp);
			}
			else if (fileName == "IssueMarketTableAll")
			{
				idataSql = GetIncrementSql4IssueMarket(timestamp);
			}
			else if (fileName == "InventoryOrderTableAll")
			{
				idataSql = GetIncrementSql4InventoryOrder(timestamp);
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

			// Holds the SQL built by one of the first three branches, or empty text when no branch
			// matched.
			return idataSql;
        }

        /// <summary>
        /// Builds an XPath that finds a stored Record by the key columns of the row. The paths
        /// assume that the key columns are the first columns of the table, at F3, F4 and so on.
        /// </summary>
        private string GetIncrementCondition(string fileName, DataRow dr)
        {
            // Stays empty when the file name matches none of the seven cases.
            string condition = string.Empty;

            if (fileName == "IssueMasterTableAll")
            {
                // Issue master records are keyed by IssueCode alone, at F3.
                condition = string.Format("descendant::Record[F3='{0}']", dr["IssueCode"].ToString());
            }
            else if (fileName == "IssueMarketTableAll")
            {
                // Issue-market records are keyed by IssueCode at F3 and MarketCode at F4.
                condition = string.Format("descendant::Record[F3='{0}' and F4='{1}']", 
                    new object[] {dr["IssueCode"].ToString(), 
                        dr["MarketCode"].ToString()});
            }
            else if (fileName == "InventoryOrderTableAll")
            {
                // Inventory orders are keyed by model ID at F3 and order number at F4.
                condition = string.Format("descendant::Record[F3='{0}' and F4='{1}']",
                    new object[] {dr["InventoryModelID"].ToString(),
                        dr["InventoryOrderNo"].ToString()});
            }
            else if (fileName == "InventoryHeaderTableAll")
            {
                // Inventory headers are keyed by InventoryModelID alone.
                condition = string.Format("descendant::Record[F3='{0}']",
                    dr["InventoryModelID"].ToString());
            }
            else if (fileName == "RightsChangeTableAll")
            {
                // Rights changes are keyed by ten columns, F3 to F12. A row that differs in any of
                // them is added as a new record and the old one stays, while a change only in
                // ClosePrice, AdjustedClosePrice or later columns replaces the stored record.
                condition = string.Format("descendant::Record[F3='{0}' and F4='{1}' and F5='{2}'" +
                    " and F6='{3}' and F7='{4}' and F8='{5}' and F9='{6}'" +
                    "and F10='{7}' and F11='{8}' and F12='{9}']",
                    new object[] {dr["IssueCode"].ToString(),
                        dr["MarketCode"].ToString(),
                        dr["RightsChangeDate"].ToString(),
                        dr["Numerator"].ToString(),
                        dr["Denominator"].ToString(),
                        dr["Dividend"].ToString(),
                        dr["TransferNumerator"].ToString(),
                        dr["TransferDenominator"].ToString(),
                        dr["SendNumerator"].ToString(),
                        dr["SendDenominator"].ToString()});
            }
            else if (fileName == "DTSETFListTableAll")
            {
                // ETF list records are keyed by ETFID alone.
                condition = string.Format("descendant::Record[F3='{0}']",
                    dr["ETFID"].ToString());
            }
            else if (fileName == "DTSETFComponentTableAll")
            {
                // ETF components are keyed by ETFID, TradingDay and IssueCode, so rows of
                // different trading days never replace one another.
                condition = string.Format("descendant::Record[F3='{0}' and F4='{1}' and F5='{2}']",
                    new object[] {dr["ETFID"].ToString(),
                        dr["TradingDay"].ToString(),
                        dr["IssueCode"].ToString()});
            }

            // The path is passed to SelectNodes, which searches the whole document for matching
            // Record elements.
            return condition;
        }

        /// <summary>
        /// 获取特定表的数据Sql
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetAllTableDataSql(string fileName)
        {
            // Chooses the full-download SQL for the file name, or empty text for any name not
            // listed.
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
            // Empty only when the file name matches none of the seven tables.
            return sql;
        }

        /// <summary>
        /// Selects IssueMasterTable rows whose TimeStamp is after the saved value. The column list
        /// is the same in every branch; only the TimeStamp handling and the filter differ.
        /// </summary>
        private string GetIncrementSql4IssueMaster(string timestamp)
        {
            string condition = string.Empty;

            // On Oracle, both TimeStamp and the saved text are parsed with the same to_timestamp
            // mask, so the saved value must be in that year-month-day, 24-hour, fractional-second
            // form.
            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("select IssueCode,IssueShortName," +
                                          "IssueShortLocalName,IssueLongName," +
                                          "IssueLongLocalName,ProductCode,Currency," +
                                          "MarketSectorCode,PriorMarket,UnderlyingAssetCode," +
                                          "PutCall,ContractMonth,OtherContractMonth,StrikePrice," +
                                          "ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode," +
                                          "OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate," +
                                          "ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast," +
                                          "AmountMost,BalanceMost,Tick,RaisingLimitRate,DecliningLimitRate," +
                                          "FareRule,PromptRule,TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize,TimeStamp " +
                                          " from IssueMasterTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
            {
                // On MySQL, TimeStamp is compared directly with the quoted text and rows come back
                // newest first. When two rows share a key, the merge keeps the one processed
                // later.
                condition = string.Format("select IssueCode,IssueShortName," +
                                          "IssueShortLocalName,IssueLongName," +
                                          "IssueLongLocalName,ProductCode,Currency," +
                                          "MarketSectorCode,PriorMarket,UnderlyingAssetCode," +
                                          "PutCall,ContractMonth,OtherContractMonth,StrikePrice," +
                                          "ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode," +
                                          "OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate," +
                                          "ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast," +
                                          "AmountMost,BalanceMost,Tick,RaisingLimitRate," +
                                          "DecliningLimitRate,FareRule,PromptRule,TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize,TimeStamp " +
                                          " from IssueMasterTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // Every other server type filters through convert(datetime, ...). TimeStamp comes
                // back as trimmed date and time parts joined by a space, and that text is what the
                // cache stores and later sends back as the saved timestamp.
                condition = string.Format("select IssueCode,IssueShortName," +
                                          "IssueShortLocalName,IssueLongName," +
                                          "IssueLongLocalName,ProductCode,Currency," +
                                          "MarketSectorCode,PriorMarket,UnderlyingAssetCode," +
                                          "PutCall,ContractMonth,OtherContractMonth,StrikePrice," +
                                          "ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode," +
                                          "OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate," +
                                          "ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast," +
                                          "AmountMost,BalanceMost,Tick,RaisingLimitRate," +
                                          "DecliningLimitRate,FareRule,PromptRule,TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize, " +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from IssueMasterTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }

            // The saved timestamp reaches this method with its quotes already doubled by the
            // caller.
            return condition;
        }

        /// <summary>
        /// Selects the whole IssueMasterTable. Only Sybase gets the composed TimeStamp text here,
        /// while Oracle and every other type select the raw column.
        /// </summary>
        private string GetAllSql4IssueMaster()
        {
            string condition = string.Empty;

            // The Sybase branch composes TimeStamp in the same way as the non-Oracle, non-MySQL
            // branch of the incremental query, so the two loads store TimeStamp in the same text
            // form.
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                condition = string.Format("select IssueCode,IssueShortName," +
                                              "IssueShortLocalName,IssueLongName," +
                                              "IssueLongLocalName,ProductCode,Currency," +
                                              "MarketSectorCode,PriorMarket,UnderlyingAssetCode," +
                                              "PutCall,ContractMonth,OtherContractMonth,StrikePrice," +
                                              "ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode," +
                                              "OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate," +
                                              "ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast," +
                                              "AmountMost,BalanceMost,Tick,RaisingLimitRate," +
                                              "DecliningLimitRate,FareRule,PromptRule,TradingMonth," +
                                              "OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize, " +
                                              "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                             " from IssueMasterTable");
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("select IssueCode,IssueShortName," +
                                              "IssueShortLocalName,IssueLongName," +
                                              "IssueLongLocalName,ProductCode,Currency," +
                                              "MarketSectorCode,PriorMarket,UnderlyingAssetCode," +
                                              "PutCall,ContractMonth,OtherContractMonth,StrikePrice," +
                                              "ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode," +
                                              "OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate," +
                                              "ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast," +
                                              "AmountMost,BalanceMost,Tick,RaisingLimitRate,DecliningLimitRate,FareRule,PromptRule,TradingMonth," +
                                              "OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize,TimeStamp " +
                                         " from IssueMasterTable");
            }
            else
            {
                // Apart from the Sybase case, this branch and the Oracle branch send the same SQL.
                condition = string.Format("select IssueCode,IssueShortName," +
                                              "IssueShortLocalName,IssueLongName," +
                                              "IssueLongLocalName,ProductCode,Currency," +
                                              "MarketSectorCode,PriorMarket,UnderlyingAssetCode," +
                                              "PutCall,ContractMonth,OtherContractMonth,StrikePrice," +
                                              "ExpirationDate,FaceValue,EstimateFaceValue,NearMonthIssueCode," +
                                              "OtherMonthIssueCode,GrantedRatio,UnderlyingIssueCode,ExRightsDate," +
                                              "ReserveString,CreateTime,Shares,Status,UnitAmount,AmountLeast," +
                                              "AmountMost,BalanceMost,Tick,RaisingLimitRate,DecliningLimitRate,FareRule,PromptRule," +
                                              "TradingMonth,OpenDropFareRatio,OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,SpeculationBailRatio,SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ContractSize,TimeStamp " +
                                         " from IssueMasterTable");
            }
            return condition;
        }

        /// <summary>
        /// Selects IssueMarketTable rows changed after the saved timestamp, with IssueCode and
        /// MarketCode first, matching the two-column key used in the merge.
        /// </summary>
        private string GetIncrementSql4IssueMarket(string timestamp)
        {
            string condition = string.Empty;

            // On Oracle the saved text is parsed with the same to_timestamp mask as the column;
            // MySQL below compares as text and sorts newest first.
            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag,TimeStamp " +
                                          " from IssueMarketTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
            {
                condition = string.Format("select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag,TimeStamp " +
                                          " from IssueMarketTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // Every other server type returns TimeStamp as composed text and filters with
                // convert(datetime, ...).
                condition = string.Format("select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from IssueMarketTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return condition;
        }

        /// <summary>
        /// Full market load: Sybase gets composed TimeStamp text, and every other type selects the
        /// raw column.
        /// </summary>
        private string GetAllSql4IssueMarket()
        {
            string condition = string.Empty;

            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                condition = string.Format("select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from IssueMarketTable");
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag,TimeStamp " +
                                          " from IssueMarketTable");
            }
            else
            {
                condition = string.Format("select IssueCode,MarketCode,MarketSystemCode,EvenLot,CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString,CreateTime,ApplicationStopFlag,TimeStamp " +
                                          " from IssueMarketTable");
            }
            return condition;
        }

        /// <summary>
        /// Selects InventoryOrderTable rows changed after the saved timestamp, starting with the
        /// two key columns InventoryModelID and InventoryOrderNo.
        /// </summary>
        private string GetIncrementSql4InventoryOrder(string timestamp)
        {
            string condition = string.Empty;

            // The three branches differ only in how TimeStamp is filtered and returned; the column
            // list is the same in each.
            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2,TimeStamp " +
                                          " from InventoryOrderTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
            {
                condition = string.Format("select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2,TimeStamp " +
                                          " from InventoryOrderTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // Servers that are neither Oracle nor MySQL get the composed TimeStamp text and
                // the convert(datetime, ...) filter.
                condition = string.Format("select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from InventoryOrderTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }

            return condition;
        }

        /// <summary>
        /// Full order load: every row of InventoryOrderTable, with the composed TimeStamp only on
        /// Sybase.
        /// </summary>
        private string GetAllSql4InventoryOrder()
        {
            string condition = string.Empty;

            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                condition = string.Format("select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from InventoryOrderTable");
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2,TimeStamp " +
                                          " from InventoryOrderTable");
            }
            else
            {
                condition = string.Format("select InventoryModelID,InventoryOrderNo,IssueCode,BuySell,DTSCondition,Price,Quantity,MarketCode,PrincipalAgent,PriceCondition,SuspendedLapsedFlag,ShortSellFlag,MarginFlag,StrategyType,Instruction,MarketVolumePercent,StartTime,EndTime,DTSComment,ProductCode,SalesCode,DealtCurrency,ExpiryType,ExpiryDate,SalesOrderID,ClientID,LocationID,Crossable,OfficeCode,AccountCode,OrderReceiptTime,TradeType,NetGross,CounterPartyID,BookCode,SubBookCode,TranchCode,TradingLot,GeneralString1,GeneralString2,GeneralDouble1,ReserveDouble2,ReserveInt1,ReserveInt2,CreateTime,IssueCode1,Quantity1,MarketCode1,BuySell1,IssueCode2,Quantity2,MarketCode2,BuySell2,TimeStamp " +
                                          " from InventoryOrderTable");
            }
            return condition;
        }

        /// <summary>
        /// Selects InventoryHeaderTable rows changed after the saved timestamp. InventoryModelID
        /// comes first, because it alone keys the header records in the file.
        /// </summary>
        private string GetIncrementSql4InventoryHeader(string timestamp)
        {
            string condition = string.Empty;



            // On Oracle the TimeStamp comparison goes through to_timestamp on both sides, with the
            // same mask used for the other tables.
            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag," +
                                                    "Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE,TimeStamp " +
                                          " from InventoryHeaderTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
            {
                condition = string.Format("select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag," +
                                          "Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE,TimeStamp " +
                                          " from InventoryHeaderTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // Servers that are neither Oracle nor MySQL get the convert(datetime, ...) filter
                // and the composed TimeStamp text.
                condition = string.Format("select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag," +
                                          "Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from InventoryHeaderTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }

            return condition;
        }

        /// <summary>
        /// Full header load: every row, with the composed TimeStamp only on Sybase.
        /// </summary>
        private string GetAllSql4InventoryHeader()
        {
            string condition = string.Empty;

            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                condition = string.Format("select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag,Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from InventoryHeaderTable");
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag,Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE,TimeStamp " +
                                          " from InventoryHeaderTable");
            }
            else
            {
                condition = string.Format("select InventoryModelID,OriginalInventoryModelID,ModelCode,ModelDescription,Owner,BaseIndexCode,CreateType,ReserveString,CreateTime,ArbFlag,Ranking,Beta,Correlation,ModelType,Deviation,StartDate,EndDate,HistoricalTE,TimeStamp " +
                                          " from InventoryHeaderTable");
            }
            return condition;
        }

        /// <summary>
        /// Selects RightsChangeTable rows changed after the saved timestamp. The first ten columns
        /// are the ten key columns matched at F3 to F12 during the merge.
        /// </summary>
        private string GetIncrementSql4RightsChange(string timestamp)
        {
            string condition = string.Empty;

            // Oracle parses TimeStamp with to_timestamp, while MySQL compares it as text and
            // orders newest first.
            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime,TimeStamp " +
                                          " from RightsChangeTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
            {
                condition = string.Format("Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime,TimeStamp " +
                                          " from RightsChangeTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // Servers that are neither Oracle nor MySQL use convert(datetime, ...) and the
                // composed TimeStamp text.
                condition = string.Format("Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from RightsChangeTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }
            return condition;
        }

        /// <summary>
        /// Full rights-change load: every row, with the composed TimeStamp only on Sybase.
        /// </summary>
        private string GetAllSql4RightsChange()
        {
            string condition = string.Empty;

            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                condition = string.Format("Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from RightsChangeTable");
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime,TimeStamp " +
                                          " from RightsChangeTable");
            }
            else
            {
                condition = string.Format("Select IssueCode,MarketCode,RightsChangeDate,Numerator,Denominator,Dividend,TransferNumerator,TransferDenominator,SendNumerator,SendDenominator,ClosePrice,AdjustedClosePrice,ReserveString,CreateTime,TimeStamp " +
                                          " from RightsChangeTable");
            }
            return condition;
        }

        /// <summary>
        /// Selects DTSETFListTable rows changed after the saved timestamp. ETFID comes first
        /// because it alone keys the ETF list records.
        /// </summary>
        private string GetIncrementSql4DTSETFList(string timestamp)
        {
            string condition = string.Empty;

            // The three branches use the same column list and differ only in the TimeStamp
            // handling.
            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime,TimeStamp" +
                                          " from DTSETFListTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')", timestamp);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
            {
                condition = string.Format("Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime,TimeStamp" +
                                          " from DTSETFListTable where TimeStamp > '{0}' order by TimeStamp desc", timestamp);
            }
            else
            {
                // Servers that are neither Oracle nor MySQL get the convert(datetime, ...) filter
                // and the composed TimeStamp text.
                condition = string.Format("Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from DTSETFListTable where convert(datetime,'{0}') < TimeStamp", timestamp);
            }

            return condition;
        }

        /// <summary>
        /// Full ETF list load: every row, with the composed TimeStamp only on Sybase.
        /// </summary>
        private string GetAllSql4DTSETFList()
        {
            string condition = string.Empty;

            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                condition = string.Format("Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime," +
                                          "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                                          " from DTSETFListTable");
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime,TimeStamp" +
                                          " from DTSETFListTable");
            }
            else
            {
                condition = string.Format("Select ETFID,IssueCode,CreateIssueCode,CashIssueCode,FundName,FundManagementCompany,UnderlyingIndex,CreationRedemptionUnit,Estimatecashcomponent,MaxCashRatio,Publish,Creation,Redemption,RecordNum,TradingDay,PreTradingDay,CashComponent,NAVperCU,NAV,DividendPerCU,CashCreationPremiumRatio,CashCreationSettlementRatio,CashCreationLimitPerUser,CashCreationLimitPerPD,CashCreationLimitTotal,CreateTime,TimeStamp" +
                                          " from DTSETFListTable");
            }
            return condition;
        }

        /// <summary>
        /// Besides the TimeStamp filter, every branch keeps only rows of the latest TradingDay in
        /// the whole table, so a change on an earlier trading day is not fetched.
        /// </summary>
        private string GetIncrementSql4DTSETFComponent(string timestamp)
        {
            string condition = string.Empty;

            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                // On Oracle, both conditions must hold: the row changed after the saved timestamp
                // and it belongs to the latest trading day.
                condition = string.Format("Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime,TimeStamp" +
                                          " from DTSETFComponentTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff') and TradingDay = (select max(tradingday) from DTSETFComponentTable)", timestamp);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
            {
                // The MySQL form applies the same two conditions and orders the result newest
                // first.
                condition = string.Format("Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime,TimeStamp from DTSETFComponentTable where TimeStamp > '{0}' and TradingDay = (select max(tradingday) from DTSETFComponentTable) order by TimeStamp desc", timestamp);
            }
            else
            {
                // Servers that are neither Oracle nor MySQL use convert(datetime, ...) with the
                // latest-trading-day subquery and return the composed TimeStamp text.
                condition = string.Format("Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime," +
                "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                " from DTSETFComponentTable where convert(datetime,'{0}') < TimeStamp and TradingDay = (select max(tradingday) from DTSETFComponentTable)", timestamp);
            }

            return condition;
        }



        /// <summary>
        /// The full load also takes only the latest TradingDay. Records of earlier days already
        /// merged into the file stay there, because TradingDay is part of their key.
        /// </summary>
        private string GetAllSql4DTSETFComponent()
        {
            string condition = string.Empty;

            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                condition = string.Format("Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime," +
                "rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp " +
                " from DTSETFComponentTable where TradingDay = (select max(tradingday) from DTSETFComponentTable)");
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                condition = string.Format("Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime,TimeStamp" +
                                          " from DTSETFComponentTable where TradingDay = (select max(tradingday) from DTSETFComponentTable)");
            }
            else
            {
                condition = string.Format("Select ETFID,TradingDay,IssueCode,Quantity,CanCashRepl,CashBuffer,CashAmount,CreateTime,TimeStamp" +
                                          " from DTSETFComponentTable where TradingDay = (select max(tradingday) from DTSETFComponentTable)");
            }
            return condition;
        }

		/// <summary>
		/// Fills the event table from the caller's select, for example GET_DTSEVENTTABLE formatted
		/// with a where clause.
		/// </summary>
		public DataTable GetDTSEventTable(IntPtr client,string sqlStr)
		{
			DataTable dt = GetDataTable.GetDTSEventTable();
			QueryCommonTableSyncDBLib(client, sqlStr,"_DBDTSEventQueryResultEvent",dt);
			return dt;
		}
		public DataTable GetDTSEventFieldTable(IntPtr client,string sqlStr)
		{
			// The event-field structure is filled under the "_DTSUserLayoutTable" event name, the
			// same event name that GetAccountFareOrBailTable uses.
			DataTable dt = GetDataTable.GetDTSEventFieldTable2();
			QueryCommonTableSyncDBLib(client, sqlStr,"_DTSUserLayoutTable",dt);
			return dt;
		}

        /// <summary>
        /// 得到帐户收费与保证金
        /// </summary>
        public DataTable GetAccountFareOrBailTable(IntPtr client, string sqlStr)
        {
            // The fee and margin query is filled into the user layout structure, so only result
            // columns whose names match that structure are kept.
            DataTable dt = GetDataTable.GetUserLayoutTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_DTSUserLayoutTable", dt);
            return dt;
        }
        #endregion

		#region Property

		/// <summary>
		/// 用户表名称
		/// </summary>
		public string LocalTableName
		{
			// Returns the stored name, "Common" unless something has set it.
			get
			{
				return m_localTableName;
			}
			// Stores any name as given; TableName() does not read this value.
			set
			{
				m_localTableName = value;
			}
		}

		#endregion

		#region 接口实现
		/// <summary>
		/// The base class sends this name with every query and uses it in FromSelect and in the
		/// default "select * from" of QueryTableSyncDBLib.
		/// </summary>
		public override string TableName()
		{
			return "Common";
		}
		#endregion

		#region 环境变量
		/// <summary>
		/// Starts with the same text that TableName() returns.
		/// </summary>
		private string m_localTableName	= "Common";
		#endregion

		/// <summary>
		/// 返回解析结果集的事件名
		/// </summary>
		/// <returns></returns>
		public override string GetResultEventName()
		{
			// Used by the base class for queries that are not given their own event name, such as
			// GetDataRowCount, QueryTableAsyncDBLib and the plain QueryTableSyncDBLib overloads.
			return "_Common";
		}
    }
}
