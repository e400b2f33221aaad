/*
 * Builds a parameterized query for every GroupMembers row of one project, storing the SQL text and
 * its single parameter in the inherited sqlCommand and sqlParameters for later execution.
 */
using System;
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class CheckGroupMembersAccess : BaseAccess 
    {
        public void SelectRecord(DBAccess access,int projectid)
        {
            sqlCommand.Append("select * from GroupMembers where projectid = @ProjectID");
            // The array holds one slot because the query text has exactly one placeholder,
            // @ProjectID.
            sqlParameters = new IDataParameter[1];

            sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, projectid);      
        }

        #region // Abstract Methods Implementation //
        protected override string TableName
        {
            get { return "CheckGroupMembers"; }
        }
        #endregion
    }
}
