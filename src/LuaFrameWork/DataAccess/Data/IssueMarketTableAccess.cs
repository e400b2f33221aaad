/*
 * Keeps a client-side copy of IssueMarketTable in step with the server through an XML cache file
 * in the DB directory and a stored last timestamp. GetIssueMarketData is the core: with no cache
 * file it runs a full query, and otherwise it either reads the file back or, when incremental,
 * fetches only rows newer than the stored stamp and merges them by IssueCode and MarketCode before
 * rewriting the file. Every query method fills the one shared table field, and the SQL texts are
 * chosen per server type: Sybase, Oracle or MySQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.IO;
using LuaFrameWork;
using LuaFrameWork.SMGui.Common;
using System.Windows.Forms;
using log4net;

namespace DataAccess.Data
{
    public class IssueMarketTableAccess : BaseDataAccess
    {
        /// <summary>
        /// Each {0} receives the stored last-timestamp text, and only rows with a later TimeStamp
        /// come back. The Sybase form joins two convert renderings with a space into one text
        /// TimeStamp, the same expression GET_TIMESTAMP uses, so full and incremental results share
        /// a format.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE = @" select IssueCode,MarketCode,MarketSystemCode,EvenLot,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp  from IssueMarketTable where convert(datetime,'{0}') < TimeStamp";
        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE = @" select IssueCode,MarketCode,MarketSystemCode,EvenLot,TimeStamp  from IssueMarketTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";
		/// <summary>
		/// MySQL compares the column directly with the text and returns the newest rows first.
		/// </summary>
		public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL = @" select IssueCode,MarketCode,MarketSystemCode,EvenLot,TimeStamp  from IssueMarketTable where TimeStamp > '{0}'  order by TimeStamp desc";

		/// <summary>
		/// Placeholders {3} and {9} are unquoted, so their values must already be valid SQL
		/// literals; the other ten are quoted. CreateTime and TimeStamp both come from GETDATE() on
		/// the server.
		/// </summary>
		public const string INSERT = @"insert into IssueMarketTable (IssueCode,MarketCode,MarketSystemCode,EvenLot, CashDeliveryFlag,LoanableIssueFlag,MarginIssueFlag,ListedDate,MarketSectionCode,SessionPatternID,ReserveString, ApplicationStopFlag,CreateTime,TimeStamp) values ('{0}','{1}','{2}',{3},'{4}','{5}','{6}','{7}','{8}',{9},'{10}','{11}',GETDATE(),GETDATE())";


        public const string DELETE_ALL = @"delete from  dbo.IssueMarketTable ";

        /// <summary>
        /// Removes market rows whose issue has this ProductCode in IssueMasterTable; the next two
        /// constants differ only in that code.
        /// </summary>
        public const string DELETE_STOCK = @"delete from  dbo.IssueMarketTable where IssueCode in (select IssueCode from IssueMasterTable where ProductCode ='10')";

        public const string DELETE_FUND = @"delete from  dbo.IssueMarketTable where IssueCode in (select IssueCode from IssueMasterTable where ProductCode ='03')";

        public const string DELETE_WARRANT = @"delete from  dbo.IssueMarketTable where IssueCode in (select IssueCode from IssueMasterTable where ProductCode ='02')";

        /// <summary>
        /// Narrows the delete to one IssueCode and MarketCode pair.
        /// </summary>
        public const string DELETE_BYISSUECODE = @"DELETE FROM IssueMarketTable where IssueCode = '{0}' AND MarketCode='{1}' ";
        //这里有问题，相同代码的不同市场也可能被删除。
        //可是不止一个地方调用了这段的代码，验证工作量太大没有全面改。
        public const string DELETE_ISSUECODE = @"DELETE FROM IssueMarketTable where IssueCode = '{0}' ";


        /// <summary>
        /// Shared by every query method, created from GetDataTable.GetIssueMarketTable on first use
        /// and kept between calls; GetDateTableData takes it by ref and so can replace it.
        /// </summary>
        private DataTable m_IssueMarketTable;

        /// <summary>
        /// Full-load query with no time filter; any server type other than Sybase or Oracle gets
        /// the same plain select as Oracle.
        /// </summary>
        public string GET_TIMESTAMP()
        {
            string strSql = "";
            if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Sybase)
            {
                strSql = @" select IssueCode,MarketCode,MarketSystemCode,EvenLot,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp  from IssueMarketTable";
            }
            else if (CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
            {
                strSql = @" select IssueCode,MarketCode,MarketSystemCode,EvenLot, TimeStamp  from IssueMarketTable";
            }
            else
            {
                strSql = @" select IssueCode,MarketCode,MarketSystemCode,EvenLot, TimeStamp  from IssueMarketTable";
            }
            return strSql;

        }

		/// <summary>
		/// Returns an always-true condition, so a filter built from it selects every row.
		/// </summary>
		public string GetAllIssueMarketData()
		{
			return " 1=1";
		}

		/// <summary>
		/// sqlStr is ignored; this always takes the incremental path of GetIssueMarketData.
		/// </summary>
		public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
		{
			return this.GetIssueMarketData(client, true);
		}

		/// <summary>
		/// sqlStr is ignored here too; isGetLocalData is passed on as the isIncrement flag.
		/// </summary>
		public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr, bool isGetLocalData)
		{
			return this.GetIssueMarketData(client, isGetLocalData);
		}

		/// <summary>
		/// Forces a full server load: the cache file is deleted first so no file rows are read,
		/// then the full query runs. The stamp is stored only when the first row has a non-empty
		/// TimeStamp, so an empty result leaves the stored stamp as it was.
		/// </summary>
		public DataTable QueryTableSyncDBData_FromDB(IntPtr client)
		{
			if (m_IssueMarketTable == null)
				m_IssueMarketTable = GetDataTable.GetIssueMarketTable();

			string localFileTimeStamp = "";

			if (File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml"))
				File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml");

			QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IssueMarketTable", "_IssueMarketTable", m_IssueMarketTable, true);

			if (m_IssueMarketTable.Rows.Count > 0)
			{
				localFileTimeStamp = m_IssueMarketTable.Rows[0]["TimeStamp"].ToString();
			}
			if (localFileTimeStamp != "")
			{
				GetDataTable.SetLastTimeStamp(m_IssueMarketTable, "IssueMarketTable");
			}


			return m_IssueMarketTable;
		}



		/// <summary>
		/// Hands the caller's SQL and message ID to the asynchronous query helper; returns the
		/// shared table when that helper reports success and null otherwise.
		/// </summary>
		public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
		{
			if (m_IssueMarketTable == null)
				m_IssueMarketTable = GetDataTable.GetIssueMarketTable();

			if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_IssueMarketTable))
				return m_IssueMarketTable;
			else
				return null;

		}



		public DataTable GetIssueMarketData(IntPtr client, bool isIncrement)
		{
			if (m_IssueMarketTable == null)
				m_IssueMarketTable = GetDataTable.GetIssueMarketTable();

			string localFileTimeStamp = "";
			// Cleared only when the incremental query finds no changed rows, so an unchanged table
			// keeps its previous stamp.
			bool isNeedSetTimeStamp = true;
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml"))
            {
                QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IssueMarketTable", "_IssueMarketTable", m_IssueMarketTable, isIncrement);
            }
            else
            {
                localFileTimeStamp = GetDataTable.GetLastTimeStamp("IssueMarketTable");
                if (isIncrement)
                {
                    string strSql = "";
                    DataTable temp = m_IssueMarketTable.Clone();

                    // Without a stored stamp no delta can be formed, so the cache file is removed
                    // (a delete error is only logged) and a full load follows.
                    if (localFileTimeStamp == "")
                    {
                        strSql = GET_TIMESTAMP();
                        if (File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml"))
                        {
                            try
                            {
                                File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml");
                            }
                            catch (Exception err)
                            {
                                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name,err);                                
                            }
                        }
                        QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IssueMarketTable", "_IssueMarketTable", m_IssueMarketTable, isIncrement);
                    }
                    else
                    {
                        // Oracle parses both sides with to_timestamp, MySQL compares text, and
                        // every other server type uses the Sybase form.
                        if (LuaFrameWork.CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Oracle)
                        {
                            strSql = string.Format(GET_TIMESTAMP_INCREMENTSQL_ORACLE, localFileTimeStamp);
                        }
						else if (LuaFrameWork.CommonClass.ServerDBType == LuaFrameWork.ServerDataBaseType.Mysql)
						{
							strSql = string.Format(GET_TIMESTAMP_INCREMENTSQL_MYSQL, localFileTimeStamp);
						}
						else
						{
                            strSql = string.Format(GET_TIMESTAMP_INCREMENTSQL_SYBASE, localFileTimeStamp);
						}
						
                        // temp is a schema-only clone of the shared table, so it holds just the
                        // changed rows.
                        QueryCommonTableSyncDBLib(client, strSql, "_IssueMarketTable", temp);

                        if (temp.Rows.Count > 0)
                        {
                            try
                            {
                                GetDateTableData(ref m_IssueMarketTable, CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml");
                                // When the delta is at least as large as the cached table, a full
                                // reload replaces the merge: 600 changed rows against 500 cached
                                // reloads everything, while 12 against 500 goes on to merge.
                                if (temp.Rows.Count >= m_IssueMarketTable.Rows.Count)
                                {
                                    m_IssueMarketTable.Rows.Clear();   // the reload replaces the rows the file gave
                                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "IssueMarketTable", "_IssueMarketTable", m_IssueMarketTable, isIncrement);
                                    if (isNeedSetTimeStamp)
                                        GetDataTable.SetLastTimeStamp(m_IssueMarketTable, "IssueMarketTable");
                                    return m_IssueMarketTable;
                                }
                                // The file is deleted before the merge and written again after it;
                                // if the merge throws, the error is only logged and that rewrite
                                // is skipped.
                                if (File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml"))
                                {
                                    try
                                    {
                                        File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml");
                                    }
                                    catch (Exception err)
                                    {
                                        SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, err);                                       
                                    }
                                }


                                object[] PKeyValue = new object[2];

                                // Case-sensitive key on IssueCode plus MarketCode, so codes
                                // differing only in letter case stay separate rows.
                                m_IssueMarketTable.CaseSensitive = true;
                                m_IssueMarketTable.PrimaryKey = new DataColumn[2] { m_IssueMarketTable.Columns["IssueCode"], m_IssueMarketTable.Columns["MarketCode"] };

                                foreach (DataRow tempRow in temp.Rows)
                                {
                                    PKeyValue[0] = tempRow["IssueCode"].ToString();
                                    PKeyValue[1] = tempRow["MarketCode"].ToString();

                                    // A cached row with the same key is overwritten in place, and
                                    // an unknown key is appended; e.g. delta rows (A,1) and (B,2)
                                    // against a cache holding (A,1) update the first and import
                                    // the second.
                                    DataRow dr = m_IssueMarketTable.Rows.Find(PKeyValue);
                                    if (dr != null)
                                    {
                                        dr.ItemArray = tempRow.ItemArray;
                                    }
                                    else
                                    {
                                        m_IssueMarketTable.ImportRow(tempRow);
                                    }
                                }

                                CommonData.SetDataToXml(m_IssueMarketTable, CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml");
                            }
                            catch (Exception e)
                            {
                                log.Error("IssueMarketTable 增量操作异常。 ", e);
                            }

                        }
                        else
                        {

                            isNeedSetTimeStamp = false;
                        }
                        // Reads the table back from the cache file after the merge and also when
                        // no rows changed.
                        GetDateTableData(ref m_IssueMarketTable, CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml");
                    }
                }
                else
                {
                    GetDateTableData(ref m_IssueMarketTable, CallBackClass.GetDBDirectory() + "\\DB\\IssueMarketTable.xml");
                }
            }
			if (isNeedSetTimeStamp)
				GetDataTable.SetLastTimeStamp(m_IssueMarketTable, "IssueMarketTable");
			return m_IssueMarketTable;
		}

        #region StaticTable override 方法
        /// <summary>
        /// 表名字关联
        /// </summary>
        /// <returns></returns>
        public override string TableName()
        {
            return "IssueMarketTable";
        }

        /// <summary>
        /// 同步数据，回调事件名字
        /// </summary>
        /// <returns></returns>
        public override string GetResultEventName()
        {
            // Must match the event name passed to QueryCommonTableSyncDBLib throughout this class.
            return "_IssueMarketTable";
        }
        #endregion
    }

}
