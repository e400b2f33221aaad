/*
 * Builds parameterized SQL for EmailSummaryReportActions rows, each pairing a project, action and
 * rule with a ReportID. Methods append text to the inherited sqlCommand and set sqlParameters via
 * the supplied DBAccess without executing anything. ProjectID, ActionID and RuleID together
 * identify a row: update and delete match on all three, and ReportID is the only column an update
 * changes. Text accumulates across calls while parameters are overwritten, so one instance
 * prepares one statement.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
    /// <summary>
    /// 日报月报报表动作
    /// </summary>
    public class EmailSummaryReportActionsAccess : BaseAccess { 

        /// <summary>
        /// Repeats the table name that the SQL strings spell out literally; the two are not linked.
        /// </summary>
        protected override string TableName {
            get {
                return "EmailSummaryReportActions";
            }
        }

        /// <summary>
        /// 获得日报月报报表动作记录
        /// </summary>
        /// <param name="access"></param>
        public void SelectRecord(DBAccess access) {
            // Unfiltered: returns rows of every project and sets no parameters.
            sqlCommand.Append("SELECT * FROM EmailSummaryReportActions");
        }


        /// <summary>
        /// 获得日报月报报表动作记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecord(DBAccess access, int ProjectID) {
            sqlCommand.Append("SELECT * FROM EmailSummaryReportActions");
            // The leading space separates WHERE from the table name after concatenation.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
           
        }

        /// <summary>
        /// 获得日报月报报表动作记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        /// <param name="ActionID"></param>
        public void SelectRecord(DBAccess access, int ProjectID, int ActionID) {
            sqlCommand.Append("SELECT * FROM EmailSummaryReportActions");
            // Can match several rows, one per RuleID, since RuleID is also part of a row's key.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ActionID = @ActionID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@ActionID", DbType.Int32, ActionID);
        }

        /// <summary>
        /// Selects one project's rows for a given rule, possibly several with different ActionID
        /// values.
        /// </summary>
        public void SelectRecordByRuleID(DBAccess access, int ProjectID, int ruleID) {
            sqlCommand.Append("SELECT * FROM EmailSummaryReportActions");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, ruleID);
        }

        /// <summary>
        /// 添加日报月报报表动作记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("INSERT INTO EmailSummaryReportActions (ProjectID,ActionID,RuleID,ReportID)");
            sqlCommand.Append(" VALUES (@ProjectID,@ActionID,@RuleID,@ReportID)");
            sqlParameters = new IDataParameter[4];
            // All four values come from the row's current version and are handed to GetParameter
            // as they are, including DBNull.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@ActionID", DbType.Int32, dr["ActionID"]);
            sqlParameters[2] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[3] = access.GetParameter("@ReportID", DbType.Int32, dr["ReportID"]);	
      
        }  

        /// <summary>
        /// 修改日报月报报表动作记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void UpdateRecord(DBAccess access, DataRow dr) {
            // Key columns are read from the current version here, whereas DeleteRecord reads the
            // original, so the WHERE uses the row's present ProjectID, ActionID and RuleID.
            sqlCommand.Append("UPDATE EmailSummaryReportActions SET ReportID = @ReportID");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ActionID = @ActionID AND RuleID = @RuleID");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ReportID", DbType.Int32, dr["ReportID"]);
            sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[2] = access.GetParameter("@ActionID", DbType.Int32, dr["ActionID"]);
            sqlParameters[3] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
        }  

        /// <summary>
        /// 删除日报月报报表动作记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void DeleteRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("DELETE FROM EmailSummaryReportActions");
            sqlCommand.Append("  WHERE ProjectID = @ProjectID AND ActionID = @ActionID AND RuleID = @RuleID");
            // Three parameters here against four in AddRecord, since ReportID plays no part in the
            // match.
            sqlParameters = new IDataParameter[3];
            // Original values are used because a row marked Deleted has no current version to
            // read.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ActionID", DbType.Int32, dr["ActionID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);
        }

        /// <summary>
        /// 复制项目指定项目的日报月报报表动作
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID) {
            // Copies every template row to newProjectID with ActionID, RuleID and ReportID
            // unchanged; for example, template 2 holding (2,1,4,9) produces (8,1,4,9) for
            // newProjectID 8.
            sqlCommand.Append("INSERT INTO EmailSummaryReportActions(ProjectID,ActionID,RuleID,ReportID) ");
            sqlCommand.Append("(SELECT @newProjectID,ActionID,RuleID,ReportID ");
            sqlCommand.Append("  FROM EmailSummaryReportActions WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
    }
}
