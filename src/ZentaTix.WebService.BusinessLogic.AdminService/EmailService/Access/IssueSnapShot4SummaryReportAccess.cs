/*
 * Builds parameterized SQL for the IssueSnapShot4SummaryReport table: a select of one project's
 * rows and two inserts of a single row, one taking separate values and one reading them from a
 * DataRow. Each method only appends statement text to the inherited sqlCommand and assigns
 * sqlParameters; nothing here executes the statement.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
	public class IssueSnapShot4SummaryReportAccess:ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{		
		public void SelectRecord(DBAccess access,int ProjectID)
		{					
			sqlCommand.Append("SELECT * FROM IssueSnapShot4SummaryReport");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID");
			sqlParameters = new IDataParameter[]{access.GetParameter("@ProjectID",DbType.Int32,ProjectID)};
		}

		public void InsertRecord(DBAccess access,int ProjectID,int IssueID,DateTime snapshotTime,int RuleID)
		{
			sqlCommand.Append("INSERT INTO IssueSnapShot4SummaryReport (ProjectID,IssueID,SnapShotTime,RuleID)");
			sqlCommand.Append(" VALUES (@ProjectID,@IssueID,@SnapShotTime,@RuleID)");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,ProjectID),
													access.GetParameter("@IssueID",DbType.Int32,IssueID),
													access.GetParameter("@SnapShotTime",DbType.DateTime,snapshotTime),
													access.GetParameter("@RuleID",DbType.Int32,RuleID)
												};
		}
		
		/// <summary>
		/// Inserts the same four columns as InsertRecord but reads them from the row's current
		/// values by column name, so the DataRow must carry ProjectID, IssueID, SnapShotTime and
		/// RuleID columns.
		/// </summary>
		public void AddRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("INSERT INTO IssueSnapShot4SummaryReport(ProjectID,IssueID,SnapShotTime,RuleID) VALUES (@ProjectID,@IssueID, @SnapShotTime,@RuleID )");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
													access.GetParameter("@IssueID",DbType.Int32,dr["IssueID"]),
													access.GetParameter("@SnapShotTime",DbType.DateTime,dr["SnapShotTime"]),
													access.GetParameter("@RuleID",DbType.Int32,dr["RuleID"])
												};
		}
		/// <summary>
		/// Returns the same table name that the SQL text above uses; keep both in step if the table
		/// is renamed.
		/// </summary>
		protected override string TableName
		{
			get{
				return "IssueSnapShot4SummaryReport";
			}
		}
	}
}
