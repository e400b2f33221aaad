/*
 * Builds parameterized SQL for zentaTixRoles, keyed by ProjectID plus RoleID, together with the
 * rows tied to a role in other tables. Adding a role also seeds its RolePrivileges. Deleting one
 * role also clears its members, privileges and PageFieldAccess rows in the same command text.
 * Every add, update and delete calls UserCacheManager.SetCacheExpired for the project while the
 * command is only being built. The cache is therefore marked expired before the SQL runs, whether
 * or not it later succeeds.
 */
using System;
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
    public class ZentaTixRolesAccess : BaseAccess
    {
        #region SQL
        /// <summary>
        /// Reads the roles of every project and sets no parameters.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("select * from zentaTixRoles ");
        }

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select * from zentaTixRoles ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");


            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int roleID)
        {
            sqlCommand.Append("select * from zentaTixRoles ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, roleID);
        }

        /// <summary>
        /// Two statements separated by ';' share the same parameters: the role row first, then one
        /// RolePrivileges row per PrivilegeItems row, each with value 0. For example, if
        /// PrivilegeItems holds 12 items, adding role 5 to project 3 also inserts 12 rows of the
        /// form (3, 5, item, 0). The final cast unboxes ProjectID, so it throws if the column holds
        /// DBNull or any type other than Int32.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO zentaTixRoles (ProjectID, RoleID, RoleName, RoleDescription, DefaultHourlyRate)");
            sqlCommand.Append(" VALUES ( @ProjectID, @RoleID, @RoleName, @RoleDescription, @DefaultHourlyRate) ");

            //add privilege item to roleprivileges for this role
            sqlCommand.Append(";insert RolePrivileges select @ProjectID as ProjectID,@RoleID as RoleID,privilegeitemid,0 as privilegeItemValue from privilegeItems");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, dr["RoleID"]);
            sqlParameters[2] = access.GetParameter("@RoleName", DbType.String, dr["RoleName"]);
            sqlParameters[3] = access.GetParameter("@RoleDescription", DbType.String, dr["RoleDescription"]);
            sqlParameters[4] = access.GetParameter("@DefaultHourlyRate", DbType.Double, dr["DefaultHourlyRate"]);

            UserCacheManager.SetCacheExpired((Int32)dr["ProjectID"], true);

        }
        /// <summary>
        /// Changes the name, description and rate, matching the role by its current ProjectID and
        /// RoleID.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE zentaTixRoles SET RoleName = @RoleName,RoleDescription = @RoleDescription,DefaultHourlyRate = @DefaultHourlyRate");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@RoleName", DbType.String, dr["RoleName"]);
            sqlParameters[1] = access.GetParameter("@RoleDescription", DbType.String, dr["RoleDescription"]);
            sqlParameters[2] = access.GetParameter("@DefaultHourlyRate", DbType.Double, dr["DefaultHourlyRate"]);
            sqlParameters[3] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[4] = access.GetParameter("@RoleID", DbType.Int32, dr["RoleID"]);

            UserCacheManager.SetCacheExpired((Int32)dr["ProjectID"], true);
        }
        /// <summary>
        /// Four statements run in one command text, deleting the role and then its ProjectMembers,
        /// RolePrivileges and PageFieldAccess rows within the same project. The key values come
        /// from DataRowVersion.Original because a Deleted row has no current version.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM zentaTixRoles");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID ");
            sqlCommand.Append(" ;DELETE FROM ProjectMembers WHERE ProjectID = @ProjectID AND RoleID = @RoleID");
            sqlCommand.Append(" ;DELETE FROM RolePrivileges WHERE ProjectID = @ProjectID AND RoleID = @RoleID");
            sqlCommand.Append(" ;DELETE FROM PageFieldAccess WHERE ProjectID = @ProjectID AND RoleID = @RoleID");


            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, dr["RoleID", DataRowVersion.Original]);

            UserCacheManager.SetCacheExpired((Int32)dr["ProjectID",DataRowVersion.Original], true);
        }

        /// <summary>
        /// Unlike the row overload, this removes only the project's zentaTixRoles rows and does not
        /// touch ProjectMembers, RolePrivileges or PageFieldAccess.
        /// </summary>
        public void DeleteRecord(DBAccess access,int ProjectID)
        {
            sqlCommand.Append("DELETE FROM [zentaTixRoles]");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID ");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);

            UserCacheManager.SetCacheExpired(ProjectID, true);

        }


        /// <summary>
        /// Copies every role of the template project under the new project, keeping RoleID, name,
        /// description and rate. For example, template 3 with roles 1 and 2 and newProjectID 7 adds
        /// (7, 1, ...) and (7, 2, ...). Unlike AddRecord, it seeds no RolePrivileges and does not
        /// expire the cache.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO zentaTixRoles(ProjectID,RoleID,RoleName,RoleDescription,DefaultHourlyRate) ");
            sqlCommand.Append("(SELECT @newProjectID,RoleID,RoleName,RoleDescription,DefaultHourlyRate ");
            sqlCommand.Append("FROM zentaTixRoles WHERE ProjectID = @templateProjectID) ");
                   
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
        #endregion


        #region Overrides
        protected override string TableName
        {
            get
            {
                return "zentaTixRoles";
            }
        }
        #endregion
    }
}
