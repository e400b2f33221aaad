/*
 * Builds a select of every ProjectMembers row for one user ID, while TableName reports
 * UserProject; a user with no memberships yields no rows.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;
namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class UserProject : BaseAccess
    {
        public void SelectRecord(DBAccess access, int UserID)
        {
            sqlCommand.Append("select * from ProjectMembers ");
            sqlCommand.Append(" WHERE UserID = @UserID  ");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, UserID);
        }
        protected override string TableName
        {
            get { return "UserProject"; }
        }
    }
}
