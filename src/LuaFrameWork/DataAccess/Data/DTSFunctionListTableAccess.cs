/*
 * Holds SQL templates for the function list and the per-user or per-group function privilege
 * tables, plus query methods that run SQL through the BaseDataAccess helpers. Three query methods
 * reuse one cached DataTable built by GetDataTable.GetDTSFunctionListTable; the two synchronous
 * ones clear its rows first, the async one keeps them. The privilege query builds a fresh table on
 * each call instead. The templates are string.Format patterns: numeric IDs go in unquoted and text
 * values inside single quotes, with no escaping here.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    public class DTSFunctionListTableAccess : BaseDataAccess
    {
        /// <summary>
        /// 查看授权模块信息
        /// </summary>
        public const string  QUERY_FUNCTIONLIST = "select FunctionID,FunctionName,Remarks,ReserveString from DTSFunctionListTable";

        /// <summary>
        /// 查看授权模块信息
        /// </summary>
        public const string QUERY_FUNCTIONPRIVILEDGE = "select p.FunctionID ,f.FunctionName,p.UserID,p.GroupID,p.PriviledgeValue,p.Remarks from DTSFunctionPriviledgeTable p inner join DTSFunctionListTable f on p.FunctionID = f.FunctionID order by p.UserID,p.GroupID,p.FunctionID ";

        /// <summary>
        /// 查看授权模块信息
        /// </summary>
        public const string QUERY_FUNCTIONPRIVILEDGE_BYID = "select p.FunctionID ,f.FunctionName,p.UserID,p.GroupID,p.PriviledgeValue,p.Remarks from DTSFunctionPriviledgeTable p inner join DTSFunctionListTable f on p.FunctionID = f.FunctionID  where p.FunctionID = {0} ";

        /// <summary>
        /// 插入授权模块信息
        /// </summary>
        public const string INSERT_FUNCTIONLIST = "insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')";

        /// <summary>
        /// 插入授权模块信息
        /// </summary>
        public const string INSERT_FUNCTIONPRIVILEDGE = "insert into DTSFunctionPriviledgeTable(FunctionID,UserID,GroupID,PriviledgeValue,Remarks,CreateUser,CreateTime,TimeStamp)values ({0},'{1}',{2},{3},'{4}','{5}',getdate(),getdate())";
        
        /// <summary>
        /// 修改授权模块信息
        /// </summary>
        public const string UPDATE_FUNCTIONLIST = "update DTSFunctionListTable set FunctionName ='{1}',Remarks='{2}' where FunctionID={0}";

        /// <summary>
        /// 修改授权模块信息
        /// </summary>
        public const string UPDATE_FUNCTIONPRIVILEDGE = "update DTSFunctionPriviledgeTable set FunctionID={0},UserID='{1}',GroupID={2},PriviledgeValue={3},Remarks='{4}' where FunctionID={5} and UserID='{6}' and GroupID={7}";

        /// <summary>
        /// 删除授权模块信息
        /// </summary>
        public const string DELETE_FUNCTIONLIST = "delete from DTSFunctionListTable where FunctionID={0}";

        /// <summary>
        /// 删除授权模块信息
        /// </summary>
        public const string DELETE_FUNCTIONPRIVILEDGE = "delete from DTSFunctionPriviledgeTable  where FunctionID={0} and UserID='{1}' and GroupID={2}";





        /// <summary>
        /// Shared by the three query methods below, so each returns the same instance and a later
        /// call changes what an earlier caller holds.
        /// </summary>
        private DataTable m_DTSFunctionListTable;


        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            //重复查询希望是最新的数据
            if (m_DTSFunctionListTable == null)
                m_DTSFunctionListTable = GetDataTable.GetDTSFunctionListTable();
            else
                m_DTSFunctionListTable.Rows.Clear();

            QueryTableSyncDBLib(client, sqlStr, m_DTSFunctionListTable);
            return m_DTSFunctionListTable;
        }

        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_DTSFunctionListTable == null)
                m_DTSFunctionListTable = GetDataTable.GetDTSFunctionListTable();

            // Rows are not cleared on this path; null is returned when the base async call reports
            // failure.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_DTSFunctionListTable))
                return m_DTSFunctionListTable;
            return null;
        }

        /// <summary>
        /// 查询授权模块
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetDTSFunctionListTable(IntPtr client, string sqlStr)
        {
            //重复查询希望是最新的数据
            if (m_DTSFunctionListTable == null)
                m_DTSFunctionListTable = GetDataTable.GetDTSFunctionListTable();
            else
                m_DTSFunctionListTable.Rows.Clear();

            // Unlike QueryTableSyncDBData, this passes the event name "_DTSFunctionListTable" to
            // the common base query.
            QueryCommonTableSyncDBLib(client, sqlStr, "_DTSFunctionListTable", m_DTSFunctionListTable);
            return m_DTSFunctionListTable;
        }


        public DataTable GetDTSUserGroupFunctionPriviledgeTable(IntPtr client, string sqlStr)
        {
            //重复查询希望是最新的数据
            DataTable datatable = GetDataTable.GetUserGroupFunctionPriviledgeTable();
            // A new table per call, so this query never touches tables returned by earlier
            // privilege queries.
            QueryCommonTableSyncDBLib(client, sqlStr, "_DTSFunctionPriviledgeTable", datatable);

            return datatable;
        }



        /// <summary>
        /// The base class uses this table name and the underscore-prefixed event name below.
        /// </summary>
        public override String TableName()
        {
            return "DTSFunctionListTable";
        }

        public override String GetResultEventName()
        {
            return "_DTSFunctionListTable";
        }
    }
}
