/*
 * Reads and writes user access rights, the read/write grants one user gives another.
 * GetUserAccessByCondition scopes reads to the current OwnerID. The insert, update and delete
 * templates are left for the caller to format. CommonQueryTableSyncDBData reuses one cached table
 * and takes the event name from the caller.
 */
using System;
using System.Text;
using System.Data;
using LuaFrameWork.SMGui.Common;

namespace DataAccess.Data
{
    /// <summary>
    /// 用户数据访问表
    ///UserAccessTable
    /// </summary>
    public class UserAccessTableAccess : BaseDataAccess
    {

        public const string QUERY_USERACCESSBYTYPE5 = "SELECT distinct UserID,AccessUserID,ReadRight,  WriteRight,ReserveString,CreateTime,TimeStamp , CreateUser FROM UserAccessTable ";
        /// <summary>
        /// Despite its name, it holds the UserAccessTable schema from GetUserAccessTable; it is
        /// created once and reused.
        /// </summary>
        private DataTable m_ClientTable;

        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr, string eventName)
        {
            if (m_ClientTable == null)
            {
                m_ClientTable = GetDataTable.GetUserAccessTable();
            }
            this.QueryCommonTableSyncDBLib(client, sqlStr, eventName, m_ClientTable);
            return m_ClientTable;
        }

        /// <summary>
        /// strWhere is appended verbatim after " and ", e.g. "ReadRight='1'". A null or blank value
        /// leaves only the OwnerID filter.
        /// </summary>
        public string GetUserAccessByCondition(string strWhere)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT distinct UserID,AccessUserID,ReadRight, ");
            strSql.Append("WriteRight,ReserveString,CreateTime,TimeStamp , ");
            strSql.Append("CreateUser FROM UserAccessTable ");
            strSql.AppendFormat("where UserID ='{0}' ", LuaFrameWork.CallBackClass.OwnerID);
            if (strWhere != null && strWhere.Trim().Length != 0)
            {
                strSql.Append(" and " + strWhere);
            }
            return strSql.ToString();

        }

        public string GetInsetSql()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO UserAccessTable (UserID,AccessUserID,ReadRight,WriteRight,CreateTime,CreateUser)");
            // {0} user, {1} access user, {2} read right, {3} write right, {4} creator.
            strSql.Append(" VALUES ('{0}','{1}','{2}','{3}',getdate(),'{4}')");
            return strSql.ToString();
        }

        public string GetUpdateSql()
        {
            StringBuilder sqlStr = new StringBuilder();
            // Rights come first as {0} and {1}; the key follows as {2} UserID and {3}
            // AccessUserID.
            sqlStr.Append("UPDATE UserAccessTable set ReadRight='{0}',WriteRight='{1}',CreateTime=getDate() where UserID='{2}' and AccessUserID='{3}'");
            return sqlStr.ToString();
        }

        public string GetDeleteSql()
        {
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("Delete from UserAccessTable where UserID='{0}' and AccessUserID='{1}'");
            return sqlStr.ToString();
        }

        public override string TableName()
        {
            return "UserAccessTable";
        }
        public override string GetResultEventName()
        {
            return "_UserAccessTable";
        }
    }
}
