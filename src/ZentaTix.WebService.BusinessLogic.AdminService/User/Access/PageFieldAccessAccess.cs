/*
 * Builds SQL for PageFieldAccess, which stores one AccessControl value per project, page, field
 * and role, and keeps the user cache in step with it. Besides filling sqlCommand and
 * sqlParameters, every write method marks cached page-field access as expired through
 * UserCacheManager. This happens when the command is built, before any statement runs. The expiry
 * covers one project and page when the row gives the page, or all entries when deleting by project
 * and role. Reads return a role's settings across all pages of a project.
 */
using System;
using System.Linq;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;

using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
	internal class PageFieldAccessAccess : BaseAccess
	{
		#region Functions
		/// <summary>
		/// Lists the columns explicitly rather than using *, and binds through the GetParameter
		/// overload that takes no DbType.
		/// </summary>
		public void SelectRecord(DBAccess access, int projectID, int roleID)
		{
			this.sqlCommand.Append("SELECT ProjectID, PageID, FieldID, RoleID, AccessControl FROM PageFieldAccess");
			this.sqlCommand.Append(" Where ProjectID=@ProjectID and RoleID=@RoleID");

			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", projectID);
			this.sqlParameters[1] = access.GetParameter("@RoleID", roleID);
		}

		/// <summary>
		/// Only AccessControl changes; the four key columns locate the row using its current
		/// values.
		/// </summary>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("UPDATE PAGEFIELDACCESS SET AccessControl = @AccessControl");
			this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID");
			this.sqlCommand.Append(" AND FIELDID = @FIELDID");
			this.sqlCommand.Append(" AND ROLEID = @ROLEID");

			this.sqlParameters = new IDataParameter[5];
			this.sqlParameters[0] = access.GetParameter("@AccessControl", DbType.Int32, dr["AccessControl"]);
			this.sqlParameters[1] = access.GetParameter("@PROJECTID", DbType.Int32, dr["PROJECTID"]);
			this.sqlParameters[2] = access.GetParameter("@PAGEID", DbType.Int32, dr["PAGEID"]);
			this.sqlParameters[3] = access.GetParameter("@FIELDID", DbType.Int32, dr["FIELDID"]);
			this.sqlParameters[4] = access.GetParameter("@ROLEID", DbType.Int32, dr["ROLEID"]);

            // The (int) casts unbox the cells, so they throw if ProjectID or PageID holds DBNull
            // or a non-int value. The cache is flagged here, before the UPDATE runs, since this
            // method only prepares the command.
            UserCacheManager.SetPageFieldAccessExpired(
                (int)dr["ProjectID"], (int)dr["PageID"], true); 
		}

		/// <summary>
		/// Inserts one access setting with its full four-part key taken from the row.
		/// </summary>
		public void AddRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("INSERT INTO pagefieldaccess (ProjectID,PageID,FieldId,RoleId,AccessControl)");
			this.sqlCommand.Append(" VALUES (@ProjectID,@PageID,@fieldid,@roleid,@accesscontrol)");

			this.sqlParameters = new IDataParameter[5];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			this.sqlParameters[1] = access.GetParameter("@PageID", DbType.Int32, dr["PageID"]);
			this.sqlParameters[2] = access.GetParameter("@fieldid", DbType.Int32, dr["FieldId"]);
			this.sqlParameters[3] = access.GetParameter("@roleid", DbType.Int32, dr["RoleId"]);
			this.sqlParameters[4] = access.GetParameter("@accesscontrol", DbType.Int32, dr["AccessControl"]);

            // Expires the same project-and-page cache entry as UpdateRecord, since the new row
            // belongs to that page.
            UserCacheManager.SetPageFieldAccessExpired(
                (int)dr["ProjectID"], (int)dr["PageID"], true); 
		}

		/// <summary>
		/// Removes a role's settings on every page of the project in one statement.
		/// </summary>
		public void DeleteRecord(DBAccess access, int ProjectID, int RoleID)
		{
			this.sqlCommand.Append("DELETE FROM PAGEFIELDACCESS");
			this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RoleID = @RoleID");

			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			this.sqlParameters[1] = access.GetParameter("@RoleID", DbType.Int32, RoleID);

            // Only the project and role are known here, not which pages were affected, so every
            // page-field cache entry is expired rather than a single page.
            UserCacheManager.SetAllPageFieldExpired();
		}


		/// <summary>
		/// Removes one field setting. Key values are read from the Original version because a
		/// deleted DataRow rejects reads of its current values.
		/// </summary>
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("DELETE FROM PAGEFIELDACCESS");
            this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND PageID = @PageID");
			this.sqlCommand.Append(" AND FIELDID = @FIELDID");
			this.sqlCommand.Append(" AND ROLEID = @ROLEID");

			this.sqlParameters = new IDataParameter[5];
			this.sqlParameters[0] = access.GetParameter("@AccessControl", DbType.Int32, dr["AccessControl", DataRowVersion.Original]);
			this.sqlParameters[1] = access.GetParameter("@PROJECTID", DbType.Int32, dr["PROJECTID", DataRowVersion.Original]);
			this.sqlParameters[2] = access.GetParameter("@PAGEID", DbType.Int32, dr["PAGEID", DataRowVersion.Original]);
			this.sqlParameters[3] = access.GetParameter("@FIELDID", DbType.Int32, dr["FIELDID", DataRowVersion.Original]);
			this.sqlParameters[4] = access.GetParameter("@ROLEID", DbType.Int32, dr["ROLEID", DataRowVersion.Original]);

            // The cache key also comes from the Original version, for the same reason as the
            // parameters above.
            UserCacheManager.SetPageFieldAccessExpired(
                (int)dr["ProjectID", DataRowVersion.Original], (int)dr["PageID", DataRowVersion.Original], true); 
		}
		#endregion

		#region Propertities
		/// <summary>
		/// Table name reported to BaseAccess.
		/// </summary>
		protected override string TableName
		{
			get { return "PageFieldAccess"; }
		}
		#endregion
	}
}
