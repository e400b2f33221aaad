/*
 * Lists one project's members with their names and role names by joining zentaTixUsers,
 * ProjectMembers and zentaTixRoles. The join also requires the role to belong to the same project
 * as the membership, so a member whose RoleID exists only in other projects is left out. The
 * TableName returned here is not one of the three tables the query reads.
 */
using System;
using System.Data;


using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    class ProjectGroupAccess : BaseAccess
    {
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select zentaTixUsers.userid,zentaTixUsers.FName,zentaTixUsers.LName,zentaTixRoles.roleid,zentaTixRoles.rolename,ProjectMembers.ProjectID");
            sqlCommand.Append(" from zentaTixUsers,ProjectMembers,zentaTixRoles ");
            sqlCommand.Append(" where zentaTixUsers.userid = ProjectMembers.userid and ProjectMembers.roleid = zentaTixRoles.roleid ");
            sqlCommand.Append(" and ProjectMembers.projectid = ZentaTixRoles.ProjectID and ProjectMembers.projectid =@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }
        #region Overrides
        protected override string TableName
        {
            get
            {
                return "ProjectGroup";
            }
        }
        #endregion
    }
}
