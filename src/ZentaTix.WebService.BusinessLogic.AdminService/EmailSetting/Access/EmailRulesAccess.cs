/*
 * Builds the SQL text and parameter arrays for the EmailRules table, the EmailNotificationActions
 * table and the SummaryReportSendHistory table. No method here runs a command. Each one appends
 * statement text to the inherited sqlCommand buffer and, apart from the unfiltered SelectRecord,
 * assigns a new sqlParameters array whose placeholder names match that text. Because the text is
 * appended rather than assigned, each builder expects a buffer that holds no earlier statement.
 * Rules are keyed by the pair (ProjectID, RuleID). Reads, updates and deletes all filter on that
 * pair. DeleteRecord and DeleteSendHistoryRecord take the pair from a deleted DataRow.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
	/// <summary>
	/// Summary description for EmailRulesAccess.
	/// </summary>
	public class EmailRulesAccess:BaseAccess
	{
		#region SQL Statement
        protected override string TableName
        {
            get
            {
                return "EmailRules";
            }
        }
        #endregion

        #region SelectRecord
        /// <summary>
        /// Basic SELECT Statement
        /// </summary>
        /// <param name="access"></param>
        public void SelectRecord(DBAccess access)
        {
            // There is no WHERE clause and no parameter is set, so the statement returns every
            // rule of every project.
            sqlCommand.Append("Select * FROM EmailRules");
        }

        /// <summary>
        /// Basic SELECT Statement
        /// </summary>
        /// <param name="access"></param>
        public void SelectEmailNotificationActions(DBAccess access, int ProjectID)
        {
            // Reads a different table, EmailNotificationActions, and keeps only the given
            // project's rows whose ifbyemail column equals 1.
            sqlCommand.Append("Select * FROM EmailNotificationActions");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  and ifbyemail=1 ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void SelectEmailRecord(DBAccess access, int ProjectID)
        {
            // Works like SelectRecord(access, ProjectID) but drops rules whose Enable value is not
            // 1; Enable is the column that AddRecord and UpdateRecord bind as an Int32.
            sqlCommand.Append("Select * FROM EmailRules");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and Enable=1");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }
        /// <summary>
        /// Basic SELECT Statement
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("Select * FROM EmailRules");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            // A new one-element array replaces any earlier parameters, so the array always matches
            // the single placeholder in this statement.
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Basic SELECT Statement
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        /// <param name="RuleID"></param>
        public void SelectRecord(DBAccess access, int ProjectID, int RuleID)
        {
            sqlCommand.Append("Select * FROM EmailRules");
            // Both key columns are filtered, so this narrows the per-project query to the one rule
            // id.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
        }
        #endregion

        #region AddRecord
        /// <summary>
        /// Add new record
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access,  DataRow dr)
        {
            // RuleID comes from the row rather than from the database, so the caller must assign
            // it before building the insert. The (ProjectID, RuleID) pair stored here is the one
            // that UpdateRecord and DeleteRecord later match on.
            sqlCommand.Append("INSERT INTO EmailRules (ProjectID,RuleID,RuleTypeID,RuleOrderNo,RuleName,TriggerID,ConditionID,RuleDescription,TaskIDS,Enable)");
            sqlCommand.Append(" VALUES ( @ProjectID,@RuleID,@RuleTypeID,@RuleOrderNo,@RuleName,@TriggerID,@ConditionID,@RuleDescription,@TaskIDS,@Enable)");

            sqlParameters = new IDataParameter[10];
            // Values are passed straight from the row's current version. A column holding DBNull
            // is handed to GetParameter unchanged.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[2] = access.GetParameter("@RuleTypeID", DbType.Int32, dr["RuleTypeID"]);
            sqlParameters[3] = access.GetParameter("@RuleOrderNo", DbType.Int32, dr["RuleOrderNo"]);
            sqlParameters[4] = access.GetParameter("@RuleName", DbType.String, dr["RuleName"]);
            sqlParameters[5] = access.GetParameter("@TriggerID", DbType.Int32, dr["TriggerID"]);
            sqlParameters[6] = access.GetParameter("@ConditionID", DbType.Int32, dr["ConditionID"]);
            sqlParameters[7] = access.GetParameter("@RuleDescription", DbType.String, dr["RuleDescription"]);
            sqlParameters[8] = access.GetParameter("@Enable", DbType.Int32, dr["Enable"]);

            sqlParameters[9] = access.GetParameter("@TaskIDS", DbType.String, dr["TaskIDS"]);
        }
        #endregion

        #region UpdateRecord
        /// <summary>
        /// Update record
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE EmailRules ");
            // ProjectID and RuleID appear only in the WHERE clause, so an update never moves a
            // rule to another project or id. Both key values are read from the row's current
            // version, whereas DeleteRecord reads the Original version.
            sqlCommand.Append("SET RuleTypeID = @RuleTypeID,RuleOrderNo = @RuleOrderNo,RuleName = @RuleName,TriggerID = @TriggerID,ConditionID = @ConditionID,RuleDescription = @RuleDescription,TaskIDS=@TaskIDS,Enable=@Enable");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");

            sqlParameters = new IDataParameter[10];
            sqlParameters[0] = access.GetParameter("@RuleTypeID", DbType.Int32, dr["RuleTypeID"]);
            sqlParameters[1] = access.GetParameter("@RuleOrderNo", DbType.Int32, dr["RuleOrderNo"]);
            sqlParameters[2] = access.GetParameter("@RuleName", DbType.String, dr["RuleName"]);
            sqlParameters[3] = access.GetParameter("@TriggerID", DbType.Int32, dr["TriggerID"]);
            sqlParameters[4] = access.GetParameter("@ConditionID", DbType.Int32, dr["ConditionID"]);
            sqlParameters[5] = access.GetParameter("@RuleDescription", DbType.String, dr["RuleDescription"]);
            sqlParameters[6] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[7] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[8] = access.GetParameter("@Enable", DbType.Int32, dr["Enable"]);
            sqlParameters[9] = access.GetParameter("@TaskIDS", DbType.String, dr["TaskIDS"]);

        }
        #endregion

        #region DeleteRecord
        /// <summary>
        /// Delete record
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            // Only the key columns matter here. They are read through DataRowVersion.Original
            // because a DataRow marked Deleted no longer exposes its current values, and asking
            // for them throws.
            sqlCommand.Append("DELETE FROM EmailRules");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);

        }
        #endregion
        
        #region DeleteSendHistoryRecord
        /// <summary>
        /// Delete send history records of a rule
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void DeleteSendHistoryRecord(DBAccess access, DataRow dr)
        {
            // Targets the history table that SummaryReportSendHistoryAccess manages and removes
            // every send entry for one rule in one project. It reads the same Original key as
            // DeleteRecord, so both deletes can be built from the same deleted row.
            sqlCommand.Append("DELETE FROM SummaryReportSendHistory");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);

        }
        #endregion
        
        // Used for project copy
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            // Copies each template rule under the new ProjectID and keeps its RuleID and its
            // other columns.
            sqlCommand.Append("INSERT INTO EmailRules(ProjectID,RuleID,RuleTypeID,RuleOrderNo ");
            sqlCommand.Append(",RuleName,TriggerID,ConditionID,RuleDescription,TaskIDS,Enable) ");
            // The SELECT puts @newProjectID in place of ProjectID for every row that matches
            // @templateProjectID. If the template project has no rules, the statement inserts
            // nothing.
            sqlCommand.Append("(SELECT @newProjectID,RuleID,RuleTypeID,RuleOrderNo,RuleName,TriggerID ");
            sqlCommand.Append(",ConditionID,RuleDescription,TaskIDS,Enable  FROM EmailRules ");
            sqlCommand.Append(" WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[2];
            // The new project id is bound first and the template id second. Each is tied to its
            // placeholder by name, not by where it appears in the SQL.
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID); 
        }
        
	}
}
