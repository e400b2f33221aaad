/*
 * Builds SQL that reads users together with their department links, and that moves a user to
 * another department. The statements work on the user and department-hierarchy tables, not on the
 * table that TableName returns.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class ZentaTixUsersMainInfo : BaseAccess
    {
        protected override string TableName
        {
            get { return "zentaTixUsersMainInfo"; }
        }

        public void SelectMainRecord(DBAccess access)
        {
            // LEFT OUTER JOINs keep users who have no department, with DepartmentID and
            // DepartmentName null. A user linked to two departments comes back as two rows.
            sqlCommand.Append("SELECT a.UserID,a.FName,a.LName,a.Phone,a.LoginName,a.IsActivePerson,a.EmailAddress,b.DepartmentName,c.DepartmentID ");
            sqlCommand.Append("FROM zentaTixUsers AS a LEFT OUTER JOIN ");
            sqlCommand.Append("DepartmentHierarchyUsers AS c ON a.UserID = c.UserID LEFT OUTER JOIN ");
            sqlCommand.Append("DepartmentHierarchy AS b ON c.DepartmentID = b.DepartmentID ");
        }

        /// <summary>
        /// Returns only the login name of the given user.
        /// </summary>
        public void SelectMainRecord(DBAccess access, int UserID)
        {
            sqlCommand.Append("Select LoginName From zentaTixUsers where UserID = @UserID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, UserID);
        }
        /// <summary>
        /// Changes every department link the user already has. A user with no link row is left
        /// without a department, because no row is inserted.
        /// </summary>
        public void UpdateDepartment(DBAccess access, int UserID, int DepartmentID)
        {
            sqlCommand.Append("Update DepartmentHierarchyUsers Set DepartmentID = @DepartmentID Where UserID = @UserID");            
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@DepartmentID", DbType.Int32, DepartmentID);
            sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, UserID);
        }
    }
}
