/*
 * Keeps a local copy of ProductMasterTable, which pairs each product with a market, an underlying
 * asset and a price exponent, in step with the server through an XML file in the DB folder and a
 * stored last timestamp. GET_TIMESTAMP gives the full select for the server type, and
 * GetProductMasterData chooses a full load, an incremental fetch merged on the product, market and
 * underlying-asset key, or a plain file read. All query methods share the cached
 * m_ProductMasterTable. The two user-condition helpers only build WHERE text.
 */
using System;
using System.Data;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork;
using System.IO;

namespace DataAccess.Data
{
    public class ProductMasterAccess : BaseDataAccess
    {
        //增量更新获取
        public const string GET_TIMESTAMP_INCREMENTSQL_SYBASE = @" select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp  from ProductMasterTable where convert(datetime,'{0}') < TimeStamp";
        /// <summary>
        /// Oracle form parses both sides as timestamps with fractional seconds; the MySQL form
        /// below compares the raw column and lists newest first.
        /// </summary>
        public const string GET_TIMESTAMP_INCREMENTSQL_ORACLE = @" select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,TimeStamp  from ProductMasterTable where to_timestamp(TimeStamp,'yyyy-mm-dd hh24:mi:ssxff') > to_timestamp('{0}','yyyy-mm-dd hh24:mi:ssxff')";
        public const string GET_TIMESTAMP_INCREMENTSQL_MYSQL = @" select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,TimeStamp  from ProductMasterTable where TimeStamp > '{0}' order by TimeStamp desc";


        private DataTable m_ProductMasterTable;
        /// <summary>
        /// Only Sybase converts TimeStamp to text; Oracle, MySQL and any other type share one plain
        /// select.
        /// </summary>
        public string GET_TIMESTAMP()
        {
            string strCommand = "";
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                strCommand = @" select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,rtrim(ltrim(convert(char,TimeStamp,102))) + ' ' +rtrim(ltrim(convert(char,TimeStamp,20))) as TimeStamp  from ProductMasterTable ";
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                strCommand = @" select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,TimeStamp  from ProductMasterTable ";
            }
            else
            {
                strCommand = @" select ProductCode,MarketCode,UnderlyingAssetCode,PriceExponent,TimeStamp  from ProductMasterTable ";
            }
            return strCommand;
        }

        /// <summary>
        /// 同步查询当前用户
        /// </summary>
        /// <returns></returns>
        public string GetCurrentUserInfo(string userName)
        {
            // Doubles single quotes and treats null as empty, so null gives UserName = '' and ab'c
            // gives UserName = 'ab''c'.
            string sqlStr = " UserName = '" + (userName ?? string.Empty).Replace("'", "''") + "'";
            return sqlStr;
        }

        /// <summary>
        /// 同步查询所有用户
        /// </summary>
        /// <returns></returns>
        public string GetAllUserInfo()
        {
            // Matches every row.
            string sqlStr = " 1=1";
            return sqlStr;
        }

        /// <summary>
        /// 同步查询Product和市场编码和标的代码对照表
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_ProductMasterTable == null)
            {
                m_ProductMasterTable = GetDataTable.GetProductMasterTable();
            }
            // Earlier rows are not cleared here before the query.
            QueryTableSyncDBLib(client, sqlStr, m_ProductMasterTable);
            return m_ProductMasterTable;
        }

        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="isGetLocalData"></param>
        /// <returns></returns>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr, bool isGetLocalData)
        {
            // sqlStr is not used; the flag becomes GetProductMasterData's isIncrement.
            return GetProductMasterData(client, isGetLocalData);
        }

        /// <summary>
        /// 异步查询ProductCode和市场编码和标的代码对照表
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="clientMessageID"></param>
        /// <returns></returns>
        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_ProductMasterTable == null)
            {
                m_ProductMasterTable = GetDataTable.GetProductMasterTable();
            }
            // Returns null when the base async call reports failure.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_ProductMasterTable))
                return m_ProductMasterTable;
            return null;
        }

        /// <summary>
        /// 增量更新
        /// </summary>
        /// <param name="client"></param>
        /// <param name="isIncrement"></param>
        public DataTable GetProductMasterData(IntPtr client, bool isIncrement)
        {
            if (m_ProductMasterTable == null)
                m_ProductMasterTable = GetDataTable.GetProductMasterTable();

            string lastTimeStamp = "";
            bool isSetTimeStamp = true;

            // No local file yet: load everything with the six-argument base query; the timestamp
            // is saved at the end.
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\ProductMasterTable.xml"))
            {
                QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "ProductMasterTable", "_ProductMasterTable", m_ProductMasterTable, isIncrement);
            }
            else
            {

                lastTimeStamp = GetDataTable.GetLastTimeStamp("ProductMasterTable");

                if (isIncrement)
                {
                    string strCommand = "";

                    //增量加载服务器更新
                    DataTable m_newTable = m_ProductMasterTable.Clone();
                    // Without a stored timestamp, delete the file and do a full load; a failed
                    // delete is logged and the load still runs.
                    if (lastTimeStamp == "")
                    {
                        strCommand = GET_TIMESTAMP();
                        if (System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\ProductMasterTable.xml"))
                        {

                            try
                            {
                                System.IO.File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\ProductMasterTable.xml");
                            }
                            catch (Exception ed)
                            {

                                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ed);
                            }
                        }
                        QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "ProductMasterTable", "_ProductMasterTable", m_ProductMasterTable, isIncrement);
                    }
                    else
                    {
                        // Oracle and MySQL get their own forms; any other server type uses the
                        // Sybase form.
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

                        // This class has no four-argument overload of its own, so this plain call
                        // reaches the base method and fills m_newTable with the changed rows.
                        QueryCommonTableSyncDBLib(client, strCommand, "_ProductMasterTable", m_newTable);

                        // With no changed rows the file is read as is and the timestamp is left
                        // unsaved, so the next run asks from the same point.
                        if (m_newTable.Rows.Count > 0)
                        {
                            try
                            {
                                // Load the file first so the count check compares changed rows
                                // with the whole local copy.
                                GetDateTableData(ref m_ProductMasterTable, CallBackClass.GetDBDirectory() + "\\DB\\ProductMasterTable.xml");

                                // If changed rows are at least as many as local rows, for example
                                // 500 against 480, a full reload replaces the merge and the method
                                // returns at once.
                                if (m_newTable.Rows.Count >= m_ProductMasterTable.Rows.Count)
                                {
                                    //还是直接重新加载速度快，Merge方式及其慢
                                    m_ProductMasterTable.Rows.Clear();   // the reload replaces the rows the file gave
                                    QueryCommonTableSyncDBLib(client, GET_TIMESTAMP(), "ProductMasterTable", "_ProductMasterTable", m_ProductMasterTable, isIncrement);
                                    if (isSetTimeStamp)
                                    {
                                        GetDataTable.SetLastTimeStamp(m_ProductMasterTable, "ProductMasterTable");
                                    }
                                    return m_ProductMasterTable;
                                }

                                // The old file is removed before the merge and written again at
                                // the end of this block.
                                if (System.IO.File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\ProductMasterTable.xml"))
                                {
                                    try
                                    {
                                        System.IO.File.Delete(CallBackClass.GetDBDirectory() + "\\DB\\ProductMasterTable.xml");
                                    }
                                    catch (Exception ed)
                                    {

                                        SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ed);
                                    }
                                }

                                m_ProductMasterTable.CaseSensitive = true; // 区分大小写 相同大小写才合并
                                // Three-column key; Find below takes values in this same order,
                                // and setting it throws on duplicate or null keys, which the catch
                                // logs.
                                m_ProductMasterTable.PrimaryKey = new DataColumn[] { m_ProductMasterTable.Columns["ProductCode"], m_ProductMasterTable.Columns["MarketCode"], m_ProductMasterTable.Columns["UnderlyingAssetCode"] }; //要找到新数据表的索引

                                // Allocated once and refilled for each changed row in key column
                                // order.
                                object[] currentPKValues = new object[3];
                                foreach (DataRow rowNew in m_newTable.Rows)
                                {
                                    currentPKValues[0] = rowNew["ProductCode"];
                                    currentPKValues[1] = rowNew["MarketCode"];
                                    currentPKValues[2] = rowNew["UnderlyingAssetCode"];

                                    DataRow row = m_ProductMasterTable.Rows.Find(currentPKValues); //在老数据表里面找到新数据定议的行

                                    if (row != null) //如果不为空 则修改
                                    {
                                        // The matched row takes every column of the changed row,
                                        // TimeStamp included.
                                        row.ItemArray = rowNew.ItemArray; //设定原表该行 的值为新数据表的值 
                                    }
                                    else
                                    {
                                        m_ProductMasterTable.ImportRow(rowNew); //如果新表多余的行为非原有表中的则增加进去
                                    }
                                }

                                // The merged table becomes the new local file.
                                CommonData.SetDataToXml(m_ProductMasterTable, CallBackClass.GetDBDirectory() + "\\DB\\ProductMasterTable.xml");
                            }
                            catch (Exception e)
                            {
                                log.Error("ProductMasterTable 增量操作异常。 ", e);
                            }
                        }
                        else
                        {
                            isSetTimeStamp = false;
                        }
                        // After the merge or an empty fetch, the returned table comes from
                        // GetDateTableData on the file.
                        GetDateTableData(ref m_ProductMasterTable, CallBackClass.GetDBDirectory() + "\\DB\\ProductMasterTable.xml");
                    }
                }
                else
                {
                    GetDateTableData(ref m_ProductMasterTable, CallBackClass.GetDBDirectory() + "\\DB\\ProductMasterTable.xml");
                }
            }
            // Only an empty incremental fetch clears this flag; the full-reload path saved its own
            // stamp before returning.
            if (isSetTimeStamp)
            {
                GetDataTable.SetLastTimeStamp(m_ProductMasterTable, "ProductMasterTable");
            }

            return m_ProductMasterTable;
        }

        /// <summary>
        /// 返回表名称
        /// </summary>
        /// <returns></returns>
        public override String TableName()
        {
            return "ProductMasterTable";
        }

        /// <summary>
        /// 获取返回事件名称
        /// </summary>
        /// <returns></returns>
        public override String GetResultEventName()
        {
            return "_ProductMasterTable";
        }
    }
}
