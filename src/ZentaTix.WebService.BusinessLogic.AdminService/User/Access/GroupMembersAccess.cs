/*
 * Builds parameterised SQL for group membership rows, keyed by project, group, user and
 * email-notify flag, plus read-only joins over users, project members and roles. Each method only
 * appends to the inherited sqlCommand and replaces sqlParameters. The insert and delete builders
 * also mark the project's user-project and role-setting caches expired through UserCacheManager
 * while the statement is being built, before it has run. CopyRecord clones all of one project's
 * memberships into another in a single INSERT ... SELECT.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class GroupMembersAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "GroupMembers"; }
        }

        public void SelectRecord(DBAccess access)
        {
            // Selects every membership row of every project, with no filter.
            sqlCommand.Append("select * from GroupMembers");
        }

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            // Same query narrowed to one project through an Int32 parameter.
            sqlCommand.Append("select * from GroupMembers  where ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// CheckProjectSettingList
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void CheckProjectSettingList(DBAccess access, int ProjectID)
        {
            // Reads SettingValueInteger for setting item 3 of the project from ProjectSettingList;
            // the item id is fixed in the SQL text, so only the project varies.
            sqlCommand.Append(" select SettingValueInteger from ProjectSettingList ");
            sqlCommand.Append(" where settingitemid = 3 and projectid =@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// SelectRecordByGroupMember
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecordByGroupMember(DBAccess access, int ProjectID, int setFlag)
        {
            // Lists each project member with their role, joined through ProjectMembers, and the
            // role must belong to the same project. Constant columns give every row an empty
            // Username and an ismapped of 0.
            sqlCommand.Append(" select zentaTixUsers.userid,zentaTixRoles.roleid,zentaTixRoles.rolename,ProjectMembers.ProjectID,");
            sqlCommand.Append(" '' as Username ,0 as ismapped,zentaTixUsers.FName,zentaTixUsers.LName from zentaTixUsers,ProjectMembers,zentaTixRoles ");
            sqlCommand.Append(" where zentaTixUsers.userid = ProjectMembers.userid and ProjectMembers.roleid = zentaTixRoles.roleid ");
            // The joins are inner, so a member whose role id has no matching role in that project
            // is not returned.
            sqlCommand.Append(" and ProjectMembers.projectid = ZentaTixRoles.ProjectID and ProjectMembers.projectid =@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }
        /// <summary>
        /// SelectRecordByGroupMember
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecordByGroupMember(DBAccess access, int ProjectID)
        {
            // Returns the same members and roles without the Username and ismapped constants, with
            // the name columns placed first.
            sqlCommand.Append("select zentaTixUsers.userid,zentaTixUsers.FName,zentaTixUsers.LName,zentaTixRoles.roleid,zentaTixRoles.rolename,ProjectMembers.ProjectID");
            sqlCommand.Append(" from zentaTixUsers,ProjectMembers,zentaTixRoles ");
            sqlCommand.Append(" where zentaTixUsers.userid = ProjectMembers.userid and ProjectMembers.roleid = zentaTixRoles.roleid ");
            sqlCommand.Append(" and ProjectMembers.projectid = ZentaTixRoles.ProjectID and ProjectMembers.projectid =@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }
        /// <summary>
        /// SelectGroupMember
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectGroupMember(DBAccess access, int ProjectID, int setFlag)
        {
            // Lists the project's members with names only and an empty userName column, with no
            // role join; a member appears once per ProjectMembers row.
            sqlCommand.Append("select zentaTixUsers.userid,'' as userName,zentaTixUsers.LName,zentaTixUsers.FName  from projectmembers,");
            sqlCommand.Append("zentaTixUsers where projectmembers.userid = zentaTixUsers.userid and projectmembers.ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Builds the same insert as the two-argument overload below; the group id written is the
        /// one in the row's GroupID column.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr, int GroupID)
        {
            sqlCommand.Append("INSERT INTO GroupMembers(ProjectID,GroupID,UserID,EmailNotifyFlag)");
            sqlCommand.Append(" VALUES(@ProjectID,@GroupID,@UserID,@EmailNotifyFlag)");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@GroupID", DbType.Int32, dr["GroupID"]);
            sqlParameters[2] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            sqlParameters[3] = access.GetParameter("@EmailNotifyFlag", DbType.Int32, dr["EmailNotifyFlag"]);
            // The cast unboxes ProjectID, so a DBNull or non-Int32 value throws
            // InvalidCastException. The caches are marked expired now, while the insert is only
            // being built, so they are expired even if the statement later fails or never runs.
            UserCacheManager.SetCacheExpired((int)dr["ProjectID"], true);
        }

        /// <summary>
        /// AddRecord
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO GroupMembers(ProjectID,GroupID,UserID,EmailNotifyFlag)");
            sqlCommand.Append(" VALUES(@ProjectID,@GroupID,@UserID,@EmailNotifyFlag)");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@GroupID", DbType.Int32, dr["GroupID"]);
            sqlParameters[2] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            sqlParameters[3] = access.GetParameter("@EmailNotifyFlag", DbType.Int32, dr["EmailNotifyFlag"]);
            UserCacheManager.SetCacheExpired((int)dr["ProjectID"], true);
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM GroupMembers");
            // All four columns must match; a row whose EmailNotifyFlag changed since loading is
            // still found through its original value.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND GroupID = @GroupID AND UserID = @UserID AND EmailNotifyFlag = @EmailNotifyFlag");
            sqlParameters = new IDataParameter[4];
            // Original versions are read because a DataRow marked Deleted throws when its current
            // values are accessed.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@GroupID", DbType.Int32, dr["GroupID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@UserID", DbType.Int32, dr["UserID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@EmailNotifyFlag", DbType.Int32, dr["EmailNotifyFlag", DataRowVersion.Original]);
            UserCacheManager.SetCacheExpired((int)dr["ProjectID", DataRowVersion.Original], true);
        }

        /// <summary>
        /// Like the two-argument delete, except the group id comes from the GroupID argument
        /// instead of the row.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr, int GroupID)
        {
            sqlCommand.Append("DELETE FROM GroupMembers");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND GroupID = @GroupID AND UserID = @UserID AND EmailNotifyFlag = @EmailNotifyFlag");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@GroupID", DbType.Int32, GroupID);
            sqlParameters[2] = access.GetParameter("@UserID", DbType.Int32, dr["UserID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@EmailNotifyFlag", DbType.Int32, dr["EmailNotifyFlag", DataRowVersion.Original]);
            UserCacheManager.SetCacheExpired((int)dr["ProjectID", DataRowVersion.Original], true);
        }

        //for project copy
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {


            // Copies every GroupMembers row of the template project under the new project id,
            // keeping group, user and flag. A template with five members yields five new rows, and
            // one with none inserts nothing.
            sqlCommand.Append("INSERT INTO GroupMembers(ProjectID,GroupID,UserID,EmailNotifyFlag) ");
            sqlCommand.Append("(SELECT @newProjectID,GroupID,UserID,EmailNotifyFlag ");
            sqlCommand.Append("FROM GroupMembers WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);

        }
    }
}
