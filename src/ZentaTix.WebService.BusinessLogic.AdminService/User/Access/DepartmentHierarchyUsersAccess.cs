/*
 * Builds SQL for DepartmentHierarchyUsers, which places a UserID in a DepartmentID with a
 * UserOption value. Each method appends one statement to the inherited sqlCommand and sets
 * sqlParameters for the caller to run. Most statements identify a row by the DepartmentID and
 * UserID pair; UpdateWebRecord instead matches on UserID alone. Deletion comes in a row form that
 * reads original values and a form that takes the two IDs directly.
 */
using System;
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
	/// <summary>
	/// DepartmentHierarchyUsersAccess 的摘要描述。
	/// </summary>
	public class DepartmentHierarchyUsersAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		#region public method

		/// <summary>
		/// 查詢表name="DepartmentHierarchyUsers" SQL語句
		/// </summary>
		public void SelectRecord(DBAccess access)
		{
			// No filter and no parameters: returns the rows of every department.
			sqlCommand.Append("select * from DepartmentHierarchyUsers ");			
		}

		/// <summary>
		/// 查詢表name="DepartmentHierarchyUsers" SQL語句
		/// </summary>
		public void SelectRecord(DBAccess access, int DepartmentID)
		{
			// Returns the user rows of one department; a user placed in several departments shows
			// up in each department's result.
			sqlCommand.Append("select * from DepartmentHierarchyUsers ");			
			sqlCommand.Append(" WHERE DepartmentID = @DepartmentID ");			
			sqlParameters = new IDataParameter[1];			
			sqlParameters[0] = access.GetParameter("@DepartmentID",DbType.Int32, DepartmentID);
		}
		/// <summary>
		/// 插入表name="DepartmentHierarchyUsers" 一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">要插入的一行記錄</param>
		public void AddRecord(DBAccess access, DataRow dr )
		{
			// All three columns come from the row's current version as Int32.
			sqlCommand.Append("INSERT INTO DepartmentHierarchyUsers (DepartmentID,UserID,UserOption)");
			sqlCommand.Append(" VALUES ( @DepartmentID,@UserID,@UserOption)");

			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@DepartmentID",DbType.Int32, dr["DepartmentID"]);
			sqlParameters[1] = access.GetParameter("@UserID",DbType.Int32, dr["UserID"]);
			sqlParameters[2] = access.GetParameter("@UserOption",DbType.Int32, dr["UserOption"]);
		}

		/// <summary>
		/// 更新表name="DepartmentHierarchyUsers" 的一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">更新後的一行記錄</param>
		public void UpdateRecord(DBAccess access, DataRow dr )
		{
			// Only UserOption changes; DepartmentID and UserID locate the row, so moving a user
			// between departments needs UpdateWebRecord or a delete plus an insert.
			sqlCommand.Append("UPDATE DepartmentHierarchyUsers SET UserOption = @UserOption");
			sqlCommand.Append(" WHERE DepartmentID = @DepartmentID AND UserID = @UserID");	

			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@UserOption",DbType.Int32, dr["UserOption"]);
			sqlParameters[1] = access.GetParameter("@DepartmentID",DbType.Int32, dr["DepartmentID"]);
			sqlParameters[2] = access.GetParameter("@UserID",DbType.Int32, dr["UserID"]);
		}
		
		
		/// <summary>
		/// 更新表name="DepartmentHierarchyUsers" 的一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">更新後的一行記錄</param>
		public void UpdateWebRecord(DBAccess access, DataRow dr )
		{
			// Matches on UserID only, so every row of that user gets the same DepartmentID and
			// UserOption; e.g. a user in departments 2 and 7 updated with department 5 ends with
			// two rows for department 5.
			sqlCommand.Append("UPDATE DepartmentHierarchyUsers SET DepartmentID = @DepartmentID,UserOption = @UserOption");
			sqlCommand.Append(" WHERE UserID = @UserID");	

			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@UserOption",DbType.Int32, dr["UserOption"]);
			sqlParameters[1] = access.GetParameter("@DepartmentID",DbType.Int32, dr["DepartmentID"]);
			sqlParameters[2] = access.GetParameter("@UserID",DbType.Int32, dr["UserID"]);
		}
		/// <summary>
		/// 刪除表name="DepartmentHierarchyUsers" 的一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">刪除前的記錄，根據刪除前一行中的主鍵值來刪除表中的相應記錄</param>
		public void DeleteRecord(DBAccess access, DataRow dr )
		{
			sqlCommand.Append("DELETE FROM DepartmentHierarchyUsers");
			sqlCommand.Append(" WHERE DepartmentID = @DepartmentID AND UserID = @UserID ");

			sqlParameters = new IDataParameter[2];
			// Original values are read because a Deleted row throws on its current values; they
			// also give the pair as it was loaded.
			sqlParameters[0] = access.GetParameter("@DepartmentID",DbType.Int32, dr["DepartmentID",DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@UserID",DbType.Int32, dr["UserID",DataRowVersion.Original]);
		}
		public void DeleteRecord(DBAccess access, int DepartmentID,int UserID)
		{
			// Same delete as the row overload, for callers that hold the two IDs rather than a
			// DataRow.
			sqlCommand.Append("DELETE FROM DepartmentHierarchyUsers");
			sqlCommand.Append(" WHERE DepartmentID = @DepartmentID AND UserID = @UserID ");

			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@DepartmentID",DbType.Int32, DepartmentID);
			sqlParameters[1] = access.GetParameter("@UserID",DbType.Int32, UserID);
		}

		#endregion

		#region protect method

		protected override string TableName
		{
			get
			{
				return "DepartmentHierarchyUsers";
			}
		}

		#endregion
	}
}
