/*
 * Provides SQL templates for groups (GroupTable) and group membership (UserGroupTable), and fills
 * DataTables with the results through the base query helpers. GetGroupByCondition builds a SELECT
 * with an optional WHERE and runs it through this class's QueryCommonTableSyncDBLib on
 * CallBackClass.ClientSession. GetInsertSql, GetUpdateSql and GetDeleteSql only return format
 * templates, and callers must fill and run them. QueryTableSyncDBData and QueryTableAsyncData
 * share one lazily created table, while the other query methods build a new one on each call.
 */
namespace DataAccess.Data
{
    using LuaFrameWork;
    using System;
    using System.Data;
    using System.Text;

    public class GroupTableAccess : BaseDataAccess
    {
        /// <summary>
        /// GroupID {0} is inserted unquoted as a number, while UserID {1} is quoted.
        /// </summary>
        public const string DELETE_GROUPUSER = "delete from UserGroupTable where GroupID ={0} and UserID ='{1}'";
        /// <summary>
        /// Removes the user from every group at once.
        /// </summary>
        public const string DELETE_GROUPUSER_ALL = "delete from UserGroupTable where UserID ='{0}'";
        private DataTable m_GroupTable;
        /// <summary>
        /// CreateTime and TimeStamp come from the server clock; {2} is the creating user.
        /// </summary>
        public const string INSERT_GROUPUSER = "insert into UserGroupTable (GroupID,UserID,CreateTime,TimeStamp,CreateUser) values ({0},'{1}',getdate(),getdate(),'{2}')";
        public const string LOADGROUPTABLE = "Select GroupID,GroupName,LeaderUserID,Remarks from GroupTable order by GroupID ASC";
        public const string LOADGROUPTABLE_ByLeaderUserID = "Select GroupID,GroupName,LeaderUserID,Remarks from GroupTable where LeaderUserID ='{0}' order by GroupID ASC";
        public const string QUERY_GROUPUSERDATA = " select gu.GroupID,g.GroupName,gu.UserID,u.UserName from UserGroupTable gu inner join GroupTable g on gu.GroupID = g.GroupID inner join UserTable u on gu.UserID = u.UserID order by gu.GroupID ASC";
        public const string QUERY_GROUPUSERDATA_BYUSERID = " select gu.GroupID,g.GroupName,gu.UserID,u.UserName from UserGroupTable gu inner join GroupTable g on gu.GroupID = g.GroupID inner join UserTable u on gu.UserID = u.UserID where u.UserID ='{0}' order by gu.GroupID ASC";
        public const string QUERY_GROUPUSERDATA_ByLeaderUserID = " select gu.GroupID,g.GroupName,gu.UserID,u.UserName from UserGroupTable gu inner join GroupTable g on gu.GroupID = g.GroupID inner join UserTable u on gu.UserID = u.UserID where g.LeaderUserID ='{0}' order by gu.GroupID ASC";
        /// <summary>
        /// The three single-space literal columns give the result four columns, the same count as a
        /// GroupTable row, which lets GetUserWithInGroupTable load it into a GroupTable-schema
        /// table.
        /// </summary>
        public const string QUERY_USERWITHINGROUP_UserGroupTable = " Select GroupID,' ',' ',' ' from UserGroupTable where UserID ='{0}' order by GroupID ASC";
        /// <summary>
        /// Has the same name as the base helper. With a null dt it creates and fills a new
        /// GroupTable-schema table; otherwise it fills and returns the caller's table. The base
        /// result is not checked, so a table is returned even when the query fails.
        /// </summary>
        public DataTable QueryCommonTableSyncDBLib(nint client, string sqlStr, string eventName, DataTable dt)
        {
            if (dt == null)
            {
                DataTable tbl = GetDataTable.GetGroupTable();
                base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, tbl);
                return tbl;
            }
            base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, dt);
            return dt;
        }

        /// <summary>
        /// Always-true condition that selects every group when passed to GetGroupByCondition.
        /// </summary>
        public string GetAllGroupInfo()
        {
            return " 1=1";
        }

        /// <summary>
        /// A null or all-whitespace condition adds no WHERE. For example, "GroupID = 3" gives
        /// "SELECT ... FROM GroupTable WHERE GroupID = 3". Passing null as the table makes the call
        /// return a new table.
        /// </summary>
        public DataTable GetGroupByCondition(string strWhere)
        {
            StringBuilder sbr = new StringBuilder();
            sbr.Append("SELECT GroupID,GroupName,LeaderUserID,Remarks FROM GroupTable");
            if ((strWhere != null) && (strWhere.TrimEnd(new char[0]).Length > 0))
            {
                sbr.Append(" WHERE " + strWhere);
            }
            return this.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sbr.ToString(), this.GetResultEventName(), null);
        }

        /// <summary>
        /// Builds a new membership table on each call under the "_UserGroupTable" event.
        /// </summary>
        public DataTable GetGroupUserTable(nint client, string sqlStr)
        {
            DataTable tbl = GetDataTable.GetGroupUserTable();
            base.QueryCommonTableSyncDBLib(client, sqlStr, "_UserGroupTable", tbl);
            return tbl;
        }

        public DataTable GetUserWithInGroupTable(nint client, string sqlStr)
        {
            DataTable tbl = GetDataTable.GetGroupTable();
            base.QueryCommonTableSyncDBLib(client, sqlStr, "_GroupTable", tbl);
            return tbl;
        }

        /// <summary>
        /// Placeholders are {0} numeric GroupID, {1} name, {2} leader, {3} remarks and {4} creator;
        /// the creation time comes from the server.
        /// </summary>
        public string GetInsertSql()
        {
            StringBuilder sbr = new StringBuilder();
            sbr.Append("INSERT INTO GroupTable(GroupID,GroupName,LeaderUserID,Remarks,CreateTime,CreateUser)");
            sbr.Append("VALUES ({0},'{1}','{2}','{3}',getDate(),'{4}')");
            return sbr.ToString();
        }

        /// <summary>
        /// The GroupID is the last placeholder {4}; the update also resets CreateTime to the
        /// current server time.
        /// </summary>
        public string GetUpdateSql()
        {
            StringBuilder sbr = new StringBuilder();
            sbr.Append("Update GroupTable set GroupName='{0}',LeaderUserID='{1}',Remarks='{2}',CreateTime=getDate(),CreateUser='{3}' ");
            sbr.Append("WHERE GroupID={4}");
            return sbr.ToString();
        }

        /// <summary>
        /// {0} is a comma-separated ID list such as "1,2,5", and every listed group is deleted in
        /// one statement.
        /// </summary>
        public string GetDeleteSql()
        {
            StringBuilder sbr = new StringBuilder();
            sbr.Append("DELETE FROM GroupTable WHERE GroupID in ({0})");
            return sbr.ToString();
        }

        /// <summary>
        /// Returns the shared table when the base helper reports success, and null otherwise.
        /// </summary>
        public DataTable QueryTableAsyncData(nint client, string sqlStr, string clientMessageID)
        {
            if (this.m_GroupTable == null)
            {
                this.m_GroupTable = GetDataTable.GetGroupTable();
            }
            if (base.QueryTableAsyncDBLib(client, sqlStr, clientMessageID, this.m_GroupTable))
            {
                return this.m_GroupTable;
            }
            return null;
        }

        /// <summary>
        /// Returns the shared table whatever the outcome of the base query.
        /// </summary>
        public DataTable QueryTableSyncDBData(nint client, string sqlStr)
        {
            if (this.m_GroupTable == null)
            {
                this.m_GroupTable = GetDataTable.GetGroupTable();
            }
            base.QueryTableSyncDBLib(client, sqlStr, this.m_GroupTable);
            return this.m_GroupTable;
        }

        public override string GetResultEventName()
        {
            return "_GroupTable";
        }

        public override string TableName()
        {
            return "GroupTable";
        }
    }
}
