/*
 * Builds parameterized SQL for ProjectAdministrators, which pairs a ProjectID with a UserID, plus
 * two queries that read user names from zentaTixUsers. The class is internal, so only its own
 * assembly can prepare these statements. Add and delete work on one pairing from a DataRow, and a
 * second delete clears a project's whole list. Every method only fills the inherited sqlCommand
 * and sqlParameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
	internal class ProjectAdministratorsAccess:ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		public void SelectRecord(DBAccess access,int ProjectID)
		{					
			sqlCommand.Append("select * from ProjectAdministrators ");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");
			sqlParameters = new IDataParameter[]{access.GetParameter("@ProjectID",DbType.Int32,ProjectID)};
		}

		public void SelectRecord(DBAccess access)
		{					
			sqlCommand.Append("select * from ProjectAdministrators ");
		}

		/// <summary>
		/// The INNER JOIN drops any administrator row whose UserID has no match in zentaTixUsers;
		/// Expr1 repeats the UserID from the joined user table.
		/// </summary>
		public void SelectAdminRecord(DBAccess access,int ProjectID)
		{					
			sqlCommand.Append("SELECT ProjectAdministrators.ProjectID, ProjectAdministrators.UserID, zentaTixUsers.UserID AS Expr1, zentaTixUsers.FName, zentaTixUsers.LName");
			sqlCommand.Append(" FROM ProjectAdministrators INNER JOIN  zentaTixUsers ON ProjectAdministrators.UserID = zentaTixUsers.UserID");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");

			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,ProjectID)
												};			
		}

		/// <summary>
		/// Returns users flagged IsAdministrator = 1 together with those listed for the project.
		/// Since it filters zentaTixUsers with OR, a user in both groups appears once: system
		/// admins 1 and 2 plus project admins 2 and 5 yield users 1, 2 and 5.
		/// </summary>
		public void SelectProjectAdmins(DBAccess access,int ProjectID)
		{					
			sqlCommand.Append("SELECT UserID, FName, LName FROM zentaTixUsers WHERE (IsAdministrator = 1) OR  (UserID IN (SELECT UserID "); 
			sqlCommand.Append("  FROM ProjectAdministrators   "); 
			sqlCommand.Append("WHERE (ProjectID = @ProjectID)))"); 

			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,ProjectID)
												};			
		}

		public void SelectRecord(DBAccess access,int ProjectID, int userID)
		{					
			sqlCommand.Append("select * from ProjectAdministrators ");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");
			sqlParameters = new IDataParameter[]{access.GetParameter("@ProjectID",DbType.Int32,ProjectID),
													access.GetParameter("@UserID",DbType.Int32,userID)};
		}

		public void AddRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("INSERT INTO ProjectAdministrators (ProjectID, UserID)");
			sqlCommand.Append(" VALUES ( @ProjectID, @UserID)");

			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
													access.GetParameter("@UserID",DbType.Int32,dr["UserID"])
												};
		}

		/// <summary>
		/// The pair comes from DataRowVersion.Original because a deleted DataRow does not expose
		/// current values.
		/// </summary>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("DELETE FROM ProjectAdministrators");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]),
													access.GetParameter("@UserID",DbType.Int32,dr["UserID",DataRowVersion.Original])
												};
		}

		public void DeleteRecord(DBAccess access,int ProjectID)
		{
			sqlCommand.Append("DELETE FROM ProjectAdministrators");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID ");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,ProjectID)
												};
		}

		protected override string TableName
		{
			get{
				return "ProjectAdministrators";
			}
		}
	}
}
