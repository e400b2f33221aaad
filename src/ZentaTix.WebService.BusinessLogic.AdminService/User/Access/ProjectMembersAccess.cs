/*
 * Prepares parameterized SQL for ProjectMembers, which links users to projects with one role each.
 * The select overloads narrow the result by project, by project and user, by project and role, or
 * by user alone, while the writes are keyed by ProjectID and UserID. Each add, update and delete
 * also calls UserCacheManager.SetCacheExpired for the affected project as the statement is built.
 * CopyRecord clones a template project's membership into a new project.
 */
namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access { 
	using System;
    using System.Data;
	using ZentaTix.Windows.Framework.DataAccess;
	using DA = ZentaTix.WebService.Framework.DataUtility;

	/// <summary>
	/// Summary description for ProjectMembersAccess.
	/// </summary>
	public class ProjectMembersAccess:DA.BaseAccess
	{
        #region Interface Methods
		/// <summary>
		/// Selects all the existing records
		/// </summary>
		/// <param name="access"></param>
		public void SelectRecord(DBAccess access)
		{
			// Selects every membership of every project, with no filter and no parameters
			// assigned.
			sqlCommand.Append("select * from ProjectMembers ");
		}
		/// <summary>
		/// Selects the members of a project with their names, e-mail addresses and role names
		/// </summary>
		/// <param name="access"></param>
		/// <param name="ProjectID"></param>
		public void SelectRecord(DBAccess access,int ProjectID)
		{
			// Left outer joins keep each member row even when the user or the role has no match,
			// leaving FName, LName, emailaddress or RoleName null. For example, a member of
			// project 5 with RoleID 9, where project 5 has no role 9, still appears, with a null
			// RoleName.
			sqlCommand.Append("SELECT a.ProjectID, a.UserID, a.RoleID, b.FName, "); 
			sqlCommand.Append("b.LName, b.emailaddress, c.RoleName ");  
			sqlCommand.Append("FROM ProjectMembers AS a ");  
			sqlCommand.Append("LEFT OUTER JOIN zentaTixUsers AS b ON a.UserID = b.UserID ");  
			// Roles are matched on both ProjectID and RoleID, so a role number only identifies a
			// role within its own project.
			sqlCommand.Append("LEFT OUTER JOIN   zentaTixRoles AS c ON a.ProjectID = c.ProjectID ");
			sqlCommand.Append("AND a.RoleID = c.RoleID ");
			sqlCommand.Append(" WHERE a.ProjectID = @ProjectID  ");
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] =  access.GetParameter("@ProjectID", DbType.Int32,ProjectID);			
		}
        /// <summary>
        /// Selects the membership rows for one user in one project; an empty result means the user
        /// is not a member of that project.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID,int userID)
		{
			sqlCommand.Append("select * from ProjectMembers ");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] =  access.GetParameter("@ProjectID", DbType.Int32,ProjectID);			
			sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32,userID);			
		}
        /// <summary>
        /// Lists the members of one project who hold the given role.
        /// </summary>
        public void SelectRoleRecord(DBAccess access, int ProjectID,int roleID)
        {
            sqlCommand.Append("select * from ProjectMembers ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, roleID);
        }

        /// <summary>
        /// Lists every project the user belongs to, returning only the three key columns.
        /// </summary>
        public void SelectRecordByUserID(DBAccess access, int userID)
        {
			sqlCommand.Append("select ProjectID,UserID,RoleID from ProjectMembers");
			sqlCommand.Append(" WHERE UserID = @UserID");
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32,userID);			

        }
		public void AddRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("INSERT INTO ProjectMembers (ProjectID,UserID,RoleID)");
			sqlCommand.Append(" VALUES ( @ProjectID,@UserID,@RoleID)");
			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
			sqlParameters[2] = access.GetParameter("@RoleID", DbType.Int32, dr["RoleID"]);
            // The cast unboxes dr["ProjectID"] and throws if the value is DBNull or not a boxed
            // int. The project's cache is marked expired while the statement is being built, since
            // nothing here runs it.
            UserCacheManager.SetCacheExpired((int)dr["ProjectID"],true);
		}

		/// <summary>
		/// Changes only the role of an existing member. ProjectID and UserID come from the current
		/// values and act as the key, so this method cannot change the pair itself.
		/// </summary>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("UPDATE ProjectMembers SET RoleID = @RoleID");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID");
			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@RoleID", DbType.Int32, dr["RoleID"]);
			sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[2] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
            UserCacheManager.SetCacheExpired((int)dr["ProjectID"],true);
        }

		/// <summary>
		/// Keys and the cache call's ProjectID are read from DataRowVersion.Original, because a row
		/// in the Deleted state has no current version.
		/// </summary>
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("DELETE FROM ProjectMembers");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, dr["UserID", DataRowVersion.Original]);
            UserCacheManager.SetCacheExpired((int)dr["ProjectID", DataRowVersion.Original], true);
        }

        /// <summary>
        /// Removes every membership of a project at once and expires that project's cache.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("DELETE FROM ProjectMembers");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            UserCacheManager.SetCacheExpired(ProjectID, true);
        }
		#endregion
        /// <summary>
        /// Set the sql procedure to copy the values of the original project to a new created project
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            // INSERT ... SELECT copies every membership of the template project under the new
            // project ID, keeping UserID and RoleID. For example, template 3 with (user 10, role
            // 1) and (user 11, role 2) gives new project 8 the rows (8,10,1) and (8,11,2). An
            // empty template inserts nothing.
            sqlCommand.Append("INSERT INTO ProjectMembers(ProjectID,UserID,RoleID) ");
            sqlCommand.Append("(SELECT @newProjectID,UserID,RoleID ");
            sqlCommand.Append("FROM ProjectMembers WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
		#region Overridden Properties
		/// <summary>
		/// Gets the name of the sql table
		/// </summary>
		protected override string TableName
		{
			get
			{
				// Must match the table named in every statement above.
				return "ProjectMembers";
			}
		}
		#endregion
	}
}
