/*
 * Holds SQL templates for DestinationTable and DestinationDecisionTable and fills DataTables
 * through the query helpers inherited from BaseDataAccess. The two Query methods share one table,
 * m_DestinationTable, which is built from the GetDataTable schema on first use and returned again
 * on later calls. The two Get methods build a fresh table on every call and name a fixed result
 * event. TableName and GetResultEventName give the base class the table name and event name it
 * works with.
 */
using System;
using System.Data;
using LuaFrameWork;

namespace DataAccess.Data
{
    public class DestinationTableAccess : BaseDataAccess
    {
        public const string SELECT_DESTINATIONDECISIONTABLE = "select ProductCode,MarketCode,MarketSystemCode,SenderID,DefaultDestinationNo,DestinationNo2,DestinationNo3,DestinationNo4,DestinationNo5,ReserveString from DestinationDecisionTable order by ProductCode";

        public const string SELECT_DESTINATIONTABLE ="select DestinationNo,DestinationName,SubjectName,OnlineOfflineType,MarketCode,ProgramID,MarketCategory,ReserveString from DestinationTable order by DestinationNo";


        /// <summary>
        /// {0} is the destination number and is written unquoted, while {1} (name) and {2} (market
        /// code) go inside quotes. OnlineOfflineType is always '1', and both time columns are set
        /// by the server's getdate().
        /// </summary>
        public const string INSERT_DESTINATIONTABLE = "insert into DestinationTable(DestinationNo,DestinationName,OnlineOfflineType,MarketCode,CreateTime,TimeStamp) values({0},'{1}','1','{2}',getdate(),getdate())";

        /// <summary>
        /// MarketSystemCode, SystemID and CanOnlineSubmit are stored as a single space, and {3},
        /// the default destination number, is written unquoted.
        /// </summary>
        public const string INSERT_DESTINATIONDECISIONTABLE = "insert into DestinationDecisionTable(ProductCode,MarketCode,MarketSystemCode,SystemID,CanOnlineSubmit,SenderID,DefaultDestinationNo,CreateTime,TimeStamp) values('{0}','{1}',' ',' ',' ','{2}',{3},getdate(),getdate())";

        /// <summary>
        /// {0} to {2} are the new values and {3} is the old DestinationNo that selects the row, so
        /// the key itself can be changed.
        /// </summary>
        public const string UPDATE_DESTINATIONTABLE = "update DestinationTable set DestinationNo = {0} ,DestinationName='{1}',MarketCode ='{2}' where DestinationNo = {3} ";

        /// <summary>
        /// Placeholders 0 to 3 hold the new values and 4 to 7 the old ones, and the row is matched
        /// on all four old values.
        /// </summary>
        public const string UPDATE_DESTINATIONDECISIONTABLE = "update DestinationDecisionTable set ProductCode='{0}',MarketCode='{1}',SenderID='{2}',DefaultDestinationNo={3} where ProductCode='{4}' and MarketCode='{5}' and SenderID='{6}' and DefaultDestinationNo={7}";

        /// <summary>
        /// The Oracle form trims each stored key and turns null into one space before comparing, so
        /// a blank or null column matches an argument of ' '.
        /// </summary>
        public const string UPDATE_DESTINATIONDECISIONTABLE_ORACAL = "update DestinationDecisionTable set ProductCode='{0}',MarketCode='{1}',SenderID='{2}',DefaultDestinationNo={3} where nvl(trim(ProductCode),' ')='{4}' and nvl(trim(MarketCode),' ')='{5}' and nvl(trim(SenderID),' ')='{6}' and DefaultDestinationNo={7}";

        public const string DELETE_DESTINATIONTABLE = "delete from DestinationTable where DestinationNo = {0} ";

        public const string DELETE_DESTINATIONDECISIONTABLE = "delete from DestinationDecisionTable where ProductCode='{0}' and MarketCode='{1}' and SenderID='{2}' and DefaultDestinationNo={3}";

        /// <summary>
        /// Uses the same nvl/trim matching as the Oracle update above.
        /// </summary>
        public const string DELETE_DESTINATIONDECISIONTABLE_ORACAL = "delete from DestinationDecisionTable where  (nvl(trim(ProductCode),' ' ) ='{0}') and (nvl(trim(MarketCode),' ' ) ='{1}') and (nvl(trim(SenderID),' ' ) ='{2}')  and DefaultDestinationNo={3}";

        /// <summary>
        /// Both Query methods hand out this one instance, so a caller still holding an earlier
        /// result sees it change on the next query.
        /// </summary>
        private DataTable m_DestinationTable;

        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_DestinationTable == null)
            {
                m_DestinationTable = GetDataTable.GetDestinationTable();
            }
            else
            {
                // On reuse, the old rows are emptied before the refill so the previous query's
                // results do not stay in the table.
                m_DestinationTable.Rows.Clear();
            }

            QueryTableSyncDBLib(client, sqlStr, m_DestinationTable);

            return m_DestinationTable;
        }

        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            // Here the rows are not cleared, and the async helper receives the table as it stands.
            if (m_DestinationTable == null)
            {
                m_DestinationTable = GetDataTable.GetDestinationTable();
            }

            // The shared table is returned only when the async helper reports true; otherwise the
            // caller gets null.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_DestinationTable))
            {
                return m_DestinationTable;
            }

            return null;

        }

        public DataTable GetDestinationTable(IntPtr client, string sqlStr)
        {
            // A new table is built on each call, so this result is independent of the cached
            // table; rows arrive under the _DestinationTable event.
            DataTable table = GetDataTable.GetDestinationTable();


            QueryCommonTableSyncDBLib(client, sqlStr, "_DestinationTable", table);
            return table;
        }

        public DataTable GetDestinationDecisionTable(IntPtr client, string sqlStr)
        {
            // Same pattern as GetDestinationTable, using the decision table schema and the
            // _DestinationDecisionTable event.
            DataTable table = GetDataTable.GetDestinationDecisionTable();


            QueryCommonTableSyncDBLib(client, sqlStr, "_DestinationDecisionTable", table);
            return table;
        }

        public override string TableName()
        {
            return "DestinationTable";
        }

        public override string GetResultEventName()
        {
            return "_DestinationTable";
        }

    }
}
