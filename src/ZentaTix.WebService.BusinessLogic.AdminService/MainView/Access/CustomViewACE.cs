/*
 * Builds a catalogue query that lists which of a project's own Issue, Contact and Orders base
 * tables exist in the dbo schema. TableName is empty, and the query reads information_schema
 * rather than a project table.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;



namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
    /// <summary>
    /// CustomViewACE
    /// </summary>
    class CustomViewACE : BaseAccess
    {
        protected override string TableName
        {
            get { return ""; }
        }

        /// <summary>
        /// SelectTableInfo
        /// </summary>
        /// <param name="access"></param>
        /// <param name="projectid"></param>
        public void SelectTableInfo(DBAccess access,int projectid)
        {
            sqlCommand.Append("select table_name from information_schema.tables");
            // The prefix is the project id sent as a string, so for projectid 12 the candidate
            // names are 12Issue, 12Contact and 12Orders. Only the ones that exist come back,
            // sorted by name.
            sqlCommand.Append(" where table_type = 'BASE TABLE' and table_name in (@ip_PrefixProject + 'Issue',@ip_PrefixProject + 'Contact',@ip_PrefixProject + 'Orders') ");
            sqlCommand.Append(" and table_schema='dbo' and table_name like @ip_PrefixProject + '%' ");
            sqlCommand.Append(" ORDER BY TABLE_NAME ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ip_PrefixProject", DbType.String, projectid);
        }


    }
}
