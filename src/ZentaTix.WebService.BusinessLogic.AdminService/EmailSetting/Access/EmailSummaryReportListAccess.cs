/*
 * Produces parameterized SQL for EmailSummaryReportList, whose rows pair a project and ReportID
 * with a name, a description, and the DllName and DllFunctionName columns. Every method only fills
 * the inherited sqlCommand and sqlParameters. (ProjectID, ReportID) serves as the key for lookup,
 * update and delete, and CopyRecord duplicates a template project's report list under a new
 * project ID.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
	public class EmailSummaryReportListAccess : BaseAccess
	{
		/// <summary>
		/// Has no WHERE clause, so it returns the report list of all projects and sets no
		/// parameters.
		/// </summary>
		public void SelectRecord(DBAccess access)
		{
			this.sqlCommand.Append("SELECT * FROM EmailSummaryReportList");
		}

		public void SelectRecord(DBAccess access, int ProjectID)
		{
			this.sqlCommand.Append("SELECT * FROM EmailSummaryReportList");
			this.sqlCommand.Append(" WHERE ProjectID = @ProjectID");

			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
		}

		/// <summary>
		/// Binds both key columns, selecting one report of one project.
		/// </summary>
		public void SelectRecord(DBAccess access, int ProjectID, int ReportID)
		{
			this.sqlCommand.Append("SELECT * FROM EmailSummaryReportList");
			this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ReportID = @ReportID");

			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			this.sqlParameters[1] = access.GetParameter("@ReportID", DbType.Int32, ReportID);
		}

		/// <summary>
		/// ReportID is taken from the row rather than generated, so the caller decides report
		/// numbering within a project.
		/// </summary>
		public void AddRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("INSERT INTO EmailSummaryReportList (ProjectID,ReportID,ReportName,ReportDescription,DllName,DllFunctionName)");
			this.sqlCommand.Append(" VALUES (@ProjectID,@ReportID,@ReportName,@ReportDescription,@DllName,@DllFunctionName)");

			this.sqlParameters = new IDataParameter[6];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			this.sqlParameters[1] = access.GetParameter("@ReportID", DbType.Int32, dr["ReportID"]);
			this.sqlParameters[2] = access.GetParameter("@ReportName", DbType.String, dr["ReportName"]);
			this.sqlParameters[3] = access.GetParameter("@ReportDescription", DbType.String, dr["ReportDescription"]);
			this.sqlParameters[4] = access.GetParameter("@DllName", DbType.String, dr["DllName"]);
			this.sqlParameters[5] = access.GetParameter("@DllFunctionName", DbType.String, dr["DllFunctionName"]);
		}

		/// <summary>
		/// Every non-key column is overwritten with the row's current value, including unchanged
		/// ones. ProjectID and ReportID only locate the row.
		/// </summary>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("UPDATE EmailSummaryReportList SET ReportName = @ReportName,ReportDescription = @ReportDescription,DllName = @DllName,DllFunctionName = @DllFunctionName");
			this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ReportID = @ReportID");

			this.sqlParameters = new IDataParameter[6];
			this.sqlParameters[0] = access.GetParameter("@ReportName", DbType.String, dr["ReportName"]);
			this.sqlParameters[1] = access.GetParameter("@ReportDescription", DbType.String, dr["ReportDescription"]);
			this.sqlParameters[2] = access.GetParameter("@DllName", DbType.String, dr["DllName"]);
			this.sqlParameters[3] = access.GetParameter("@DllFunctionName", DbType.String, dr["DllFunctionName"]);
			this.sqlParameters[4] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			this.sqlParameters[5] = access.GetParameter("@ReportID", DbType.Int32, dr["ReportID"]);
		}

		/// <summary>
		/// The Original version is read because a deleted DataRow's current values are
		/// inaccessible. It also means the row removed is the one the DataTable loaded, even if its
		/// key cells were edited before deletion.
		/// </summary>
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("DELETE FROM EmailSummaryReportList");
			this.sqlCommand.Append("  WHERE ProjectID = @ProjectID AND ReportID = @ReportID");

			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
			this.sqlParameters[1] = access.GetParameter("@ReportID", DbType.Int32, dr["ReportID", DataRowVersion.Original]);
		}

		/// <summary>
		/// Server-side INSERT ... SELECT: each report row of templateProjectID is re-inserted with
		/// ProjectID replaced by newProjectID, and ReportID and all text columns are copied
		/// verbatim. For example, reports 1, 2 and 5 of project 3 become reports 1, 2 and 5 of
		/// project 8.
		/// </summary>
		public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
		{
			this.sqlCommand.Append("INSERT INTO EmailSummaryReportList(ProjectID,ReportID,ReportName,ReportDescription ");
			this.sqlCommand.Append(",DllName,DllFunctionName)(SELECT @newProjectID,ReportID,ReportName,ReportDescription ");
			this.sqlCommand.Append(",DllName,DllFunctionName  FROM EmailSummaryReportList WHERE ProjectID = @templateProjectID) ");

			// Placeholders are bound in text order, so @newProjectID comes before
			// @templateProjectID.
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
			this.sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
		}


		/// <summary>
		/// Table name given to BaseAccess; it matches the table named in each statement above.
		/// </summary>
		protected override string TableName
		{
			get { return "EmailSummaryReportList"; }
		}
	}
}
