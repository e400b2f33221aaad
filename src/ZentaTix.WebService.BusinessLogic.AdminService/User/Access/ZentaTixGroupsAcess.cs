/*
 * Builds SQL for zentaTixGroups, where each group is identified by ProjectID and GroupID. Each
 * method appends one statement to the inherited sqlCommand and sets sqlParameters. The insert,
 * update and delete builders also mark the user cache of the affected project expired through
 * UserCacheManager, at build time rather than after the statement runs. CopyRecord duplicates one
 * project's groups into another with a single INSERT ... SELECT.
 */
using System;
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
	/// <summary>
	/// ZentaTixGroupsAcess 的摘要描述。
	/// </summary>
	public class ZentaTixGroupsAcess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		/// <summary>
		/// 查詢表name="ZentaTixGroups" SQL語句
		/// </summary>
		public void SelectRecord(DBAccess access)
		{
			this.sqlCommand.Append("select * from zentaTixGroups");
		}

		/// <summary>
		/// 查詢表name="ZentaTixGroups" SQL語句
		/// </summary>
		public void SelectRecord(DBAccess access, int ProjectID)
		{
			this.sqlCommand.Append("select * from zentaTixGroups where projectid = @ProjectID");
			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] = access.GetParameter("@ProjectID" , DbType.Int32, ProjectID);
		}
		/// <summary>
		/// 插入表name="ZentaTixGroups" 一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">要插入的一行記錄</param>
		public void AddRecord(DBAccess access, DataRow dr)
		{
			// Insert sets only ProjectID, GroupID and GroupName; GroupDescription, IsBranchOffice
			// and ShowThisGroup, which CopyRecord carries over, are not written here.
			this.sqlCommand.Append("insert into zentaTixGroups(ProjectID,GroupID,GroupName) values ");
			this.sqlCommand.Append("(@ProjectID,@GroupID,@GroupName)");
			this.sqlParameters = new IDataParameter[3];
			this.sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			this.sqlParameters[1] = access.GetParameter("@GroupID",DbType.Int32,dr["GroupID"]);
			// The cache call after this unboxes dr["ProjectID"] with an (int) cast, which throws
			// InvalidCastException if the column holds DBNull or any type other than Int32.
			this.sqlParameters[2] = access.GetParameter("@GroupName",DbType.String,dr["GroupName"]);
			
			//刷新ProjectID的緩存
			UserCacheManager.SetCacheExpired((int)dr["ProjectID"], true);

		}

		/// <summary>
		/// 更新表name="ZentaTixGroups" 的一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">更新後的一行記錄</param>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			// Only GroupName changes; ProjectID and GroupID locate the row, and the cache of the
			// row's current ProjectID is expired afterwards.
			this.sqlCommand.Append("update zentaTixGroups set GroupName = @GroupName where ProjectID = @ProjectID and ");
			this.sqlCommand.Append(" GroupID = @GroupID");
			this.sqlParameters = new IDataParameter[3];
			this.sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			this.sqlParameters[1] = access.GetParameter("@GroupID",DbType.Int32,dr["GroupID"]);
			this.sqlParameters[2] = access.GetParameter("@GroupName",DbType.String,dr["GroupName"]);
			
			//刷新ProjectID的緩存
			UserCacheManager.SetCacheExpired((int)dr["ProjectID"], true);
		}
		
			/// <summary>
			/// 刪除表name="ZentaTixGroups" 的一行記錄
			/// </summary>
			/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
			/// <param name="dr">刪除前的記錄，根據刪除前一行中的主鍵值來刪除表中的相應記錄</param>
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("delete from zentaTixGroups where ");
			this.sqlCommand.Append("ProjectID = @ProjectID and GroupID = @GroupID");
			this.sqlParameters = new IDataParameter[2];
			// Original values are used because a Deleted row throws on its current values; the
			// cache call that follows reads Original for the same reason.
			this.sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
			this.sqlParameters[1] = access.GetParameter("@GroupID",DbType.Int32,dr["GroupID",DataRowVersion.Original]);
			
			//刷新ProjectID的緩存
			UserCacheManager.SetCacheExpired((int)dr["ProjectID",DataRowVersion.Original], true);
		}

		/// <summary>
		/// 複製某專案的群組到另一個專案裡
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="templateProjectID">被複製的專案</param>
		/// <param name="newProjectID">專案</param>
		public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
		{
			this.sqlCommand.Append("INSERT INTO zentaTixGroups(ProjectID,GroupID,GroupName,GroupDescription ");
			// The SELECT returns @newProjectID as a constant in the ProjectID slot, so each
			// template group is copied with its GroupID and other columns kept; e.g. template
			// project 5 with groups 1 and 2 gives new rows (9,1) and (9,2) for project 9.
			this.sqlCommand.Append(",IsBranchOffice,ShowThisGroup) (SELECT @newProjectID,GroupID,GroupName ");
			this.sqlCommand.Append(",GroupDescription,IsBranchOffice,ShowThisGroup ");
			this.sqlCommand.Append("FROM zentaTixGroups WHERE ProjectID = @templateProjectID) ");
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = access.GetParameter("@newProjectID" , DbType.Int32, newProjectID);
			this.sqlParameters[1] = access.GetParameter("@templateProjectID" , DbType.Int32, templateProjectID);
		}

		protected override string TableName
		{
			get
			{
				return "zentaTixGroups";
			}
		}
	}
}
