/*
 * Builds statements for the ProjectAdministrators table, which links a ProjectID to a UserID. Each
 * method appends SQL text to the inherited sqlCommand and, where it needs values, sets
 * sqlParameters; running the statement is left to the caller. Because Append adds to any existing
 * text, calling two builders on one instance joins their SQL.
 */
using System;
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project.Access
{
	/// <summary>
	/// 專案管理員類，管理專案管理員
	/// </summary>
	public class ProjectAdministratorAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		#region Public Method

		/// <summary>
		/// 插入專案管理員
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">要插入的專案管理員行</param>
		public void InsertProjectAdministrator(DBAccess access , DataRow dr)
		{
			this.sqlCommand.Append("INSERT INTO ProjectAdministrators(ProjectID,UserID) ");
			this.sqlCommand.Append("VALUES(@ProjectID,@UserID)");
			this.sqlParameters = new IDataParameter[2];
			// Both values come from the row's current version and are sent as Int32 whatever type
			// the column holds.
			this.sqlParameters[0] = access.GetParameter("@ProjectID" , DbType.Int32 , dr["ProjectID"]);
			this.sqlParameters[1] = access.GetParameter("@UserID" , DbType.Int32 , dr["UserID"]);
		}

        public void InsertProjectAdministrator(DBAccess access, int newProjectID, int userID)
        {
            this.sqlCommand.Append("INSERT INTO ProjectAdministrators(ProjectID,UserID) ");
            // Same insert as the row overload, but the placeholder is @newProjectID, matching the
            // name given to GetParameter below.
            this.sqlCommand.Append("VALUES(@newProjectID,@UserID)");
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            this.sqlParameters[1] = access.GetParameter("@UserID", DbType.Int32, userID);
        }

		/// <summary>
		/// 查詢專案管理員
		/// </summary>
		public void SelectProjectAdministrator()
		{
			// Sets no parameters, so sqlParameters keeps any value it already had.
			this.sqlCommand.Append("select * from ProjectAdministrators");
		}

		#endregion

		#region	overide Method
		protected override string TableName
		{
			get
			{
				return "ProjectAdministrators";
			}
		}
		#endregion
    }
}
