/*
 * Builds a query listing every group of a project with its members' names and user IDs. The two
 * right joins keep every group row, so a group with no members still appears once, with null
 * Fname, Lname and Userid. The WHERE on c.ProjectID then keeps only the groups of the given
 * project.
 */
using System;

using ZentaTix.Windows.Framework.DataAccess;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
    class GroupUsersAccess:BaseAccess
    {
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append(@"select a.Fname,a.Lname,a.Userid,c.GroupName,c.GroupID from ZentatixUsers a right join GroupMembers b on b.UserID=a.UserID right join ZentatixGroups c on c.GroupID=b.GroupID");
            sqlCommand.Append(" WHERE c.ProjectID = @ProjectID");

           
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);

        }

        protected override string TableName
        {
            get { return "GroupUsers"; }
        }
    }
}
