/*
 * Builds parameterized SQL for IssueCustomizeColumns, where each row stores a FieldLength and
 * FieldSequence for one field of one user in one project. Selects narrow by project and then by
 * user. Update targets a single ProjectID, UserID and FieldID triple, while the two deletes clear
 * a user's whole set or a project's whole set. CopyRecord reproduces every user's settings from a
 * template project in a single statement. The methods only fill the inherited sqlCommand and
 * sqlParameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
	public class IssueCustomizeColumnsAccess:ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		public void SelectRecord(DBAccess access)
		{					
			sqlCommand.Append("select * from IssueCustomizeColumns ");
		}

		public void SelectRecord(DBAccess access,int ProjectID)
		{					
			sqlCommand.Append("select * from IssueCustomizeColumns ");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");
			sqlParameters = new IDataParameter[]{access.GetParameter("@ProjectID",DbType.Int32,ProjectID)};
		}
		public void SelectRecord(DBAccess access,int ProjectID, int userID)
		{					
			sqlCommand.Append("select * from IssueCustomizeColumns ");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");
			sqlParameters = new IDataParameter[]{access.GetParameter("@ProjectID",DbType.Int32,ProjectID),
													access.GetParameter("@UserID",DbType.Int32,userID)};
		}

		public void AddRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("INSERT INTO IssueCustomizeColumns (ProjectID,UserID,FieldID,FieldLength,FieldSequence) ");
			sqlCommand.Append(" VALUES ( @ProjectID,@UserID,@FieldID,@FieldLength,@FieldSequence)");

			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
													access.GetParameter("@UserID",DbType.Int32,dr["UserID"]),
													access.GetParameter("@FieldID",DbType.Int32,dr["FieldID"]),
													access.GetParameter("@FieldLength",DbType.Int32,dr["FieldLength"]),
													access.GetParameter("@FieldSequence",DbType.Int32,dr["FieldSequence"])
												};
		}

		/// <summary>
		/// The INSERT ... SELECT keeps UserID, FieldID, FieldLength and FieldSequence and swaps
		/// only the ProjectID, so a template where two users each set three fields gives six rows
		/// under newProjectID.
		/// </summary>
		public void CopyRecord(DBAccess access,int templateProjectID,int newProjectID)
		{
			sqlCommand.Append("INSERT INTO IssueCustomizeColumns(ProjectID,UserID,FieldID,FieldLength,FieldSequence) ");
			sqlCommand.Append("(SELECT @newProjectID,UserID,FieldID,FieldLength,FieldSequence ");
			sqlCommand.Append("FROM IssueCustomizeColumns WHERE ProjectID = @templateProjectID) ");

			sqlParameters = new IDataParameter[]{
													access.GetParameter("@newProjectID",DbType.Int32,newProjectID),
													access.GetParameter("@templateProjectID",DbType.Int32,templateProjectID)
												};
		}

		/// <summary>
		/// FieldLength and FieldSequence are the only columns written; the ProjectID, UserID and
		/// FieldID triple in the WHERE clause picks one stored row, using the row's current values.
		/// </summary>
		public void UpdateRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("UPDATE IssueCustomizeColumns SET FieldLength=@FieldLength,FieldSequence=@FieldSequence ");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID AND FieldID= @FieldID");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
													access.GetParameter("@UserID",DbType.Int32,dr["UserID"]),
													access.GetParameter("@FieldID",DbType.Int32,dr["FieldID"]),
													access.GetParameter("@FieldLength",DbType.Int32,dr["FieldLength"]),
													access.GetParameter("@FieldSequence",DbType.Int32,dr["FieldSequence"])
												};
		}

		/// <summary>
		/// Matches on ProjectID and UserID only, so every stored field row of that user in that
		/// project is removed, whatever FieldID the DataRow holds. The values come from
		/// DataRowVersion.Original because a deleted row hides its current values.
		/// </summary>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("DELETE FROM IssueCustomizeColumns");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND UserID = @UserID ");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]),
													access.GetParameter("@UserID",DbType.Int32,dr["UserID",DataRowVersion.Original])
												};
		}

		/// <summary>
		/// Clears the column settings of all users in one project.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID)
		{
			sqlCommand.Append("DELETE FROM IssueCustomizeColumns");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID ");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,ProjectID)
												};
		}

		protected override string TableName
		{
			get{
				return "IssueCustomizeColumns";
			}
		}
	}
}
