using System;
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access
{
	/// <summary>
	/// UsersAccess 的摘要描述。
	/// </summary>
	internal class UsersAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		/// <summary>
		/// 查詢表name="Users" SQL語句
		/// </summary>
		public void SelectRecord(DBAccess access)
		{
			this.sqlCommand.Append("SELECT * FROM Users");
		}

		/// <summary>
		/// 查詢表name="Users" SQL語句
		/// </summary>
		public void SelectRecord(DBAccess access, int UserID)
		{
			this.sqlCommand.Append("SELECT * FROM Users");
			this.sqlCommand.Append(" WHERE UserID = @UserID");
			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] = access.GetParameter("UserID",DbType.Int32,UserID);
		}
		/// <summary>
		/// 插入表name="Users" 一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">要插入的一行記錄</param>
		public void AddRecord(DBAccess access, DataRow dr)
		{
		}

		/// <summary>
		/// 更新表name="Users" 的一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">更新後的一行記錄</param>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
		}

		/// <summary>
		/// 刪除表name="Users" 的一行記錄
		/// </summary>
		public void DeleteRecord()
		{
			this.sqlCommand.Append("");
			this.sqlCommand.Append("");

			this.sqlParameters = new IDataParameter[1];
		}

		protected override string TableName
		{
			get
			{
				return "Users";
			}
		}
	}
}
