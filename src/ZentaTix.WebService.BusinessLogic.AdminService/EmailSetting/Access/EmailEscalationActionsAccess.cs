/*
 * Builds parameterized SQL for the EmailEscalationActions table. Each public method appends one
 * statement to the inherited sqlCommand buffer and replaces sqlParameters with the matching
 * values, but none of them runs anything. The select overloads filter by project, by project and
 * action, or by project and rule. Add, update and delete work from a DataRow, and CopyRecord
 * clones all of a project's rows. Because the text is appended, one instance should get one
 * builder call; a second call would join two statements into one text.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
    public class EmailEscalationActionsAccess : BaseAccess
    {
        /// <summary>
        /// Appends a SELECT with no filter and assigns no parameters, since the text has no
        /// placeholders.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("SELECT * FROM EmailEscalationActions");
        }

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM EmailEscalationActions");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");

            // The array size must equal the number of placeholders in the text. Every slot is
            // filled, so no null entry reaches the command.
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int ActionID)
        {
            sqlCommand.Append("SELECT * FROM EmailEscalationActions");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ActionID = @ActionID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@ActionID", DbType.Int32, ActionID);
        }

        /// <summary>
        /// Has the same shape as the project-and-action overload but filters on RuleID. Because the
        /// key also includes ActionID, one rule can return several action rows.
        /// </summary>
        public void SelectRecordByRuleID(DBAccess access, int ProjectID, int RuleID)
        {
            sqlCommand.Append("SELECT * FROM EmailEscalationActions");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
        }

        /// <summary>
        /// Inserts all fifteen columns, the key columns included, so the row must already carry
        /// ProjectID, ActionID and RuleID; nothing here generates them. Every value, flag-like
        /// columns included, is bound as Int32.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO EmailEscalationActions (ProjectID,ActionID,RuleID,StartAfterHours,");
            sqlCommand.Append("StartAfterMinutes,RepeatInHours,RepeatInMinutes,RepeatNumber,EnableReassignment,ReassignDefaultID,");
            sqlCommand.Append("ReassignByRoutingRule,ChangeToStateID,IfByEmail,EmailFormatID,IfAfter)");
            sqlCommand.Append(" VALUES (@ProjectID,@ActionID,@RuleID,@StartAfterHours,@StartAfterMinutes,@RepeatInHours,@RepeatInMinutes,");
            sqlCommand.Append("@RepeatNumber,@EnableReassignment,@ReassignDefaultID,@ReassignByRoutingRule,@ChangeToStateID,@IfByEmail,");
            sqlCommand.Append("@EmailFormatID,@IfAfter)");
            // Slot order follows the VALUES list. Adding a column means changing both the array
            // size and the text, or a slot stays null or the index overflows the array.
            sqlParameters = new IDataParameter[15];

            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@ActionID", DbType.Int32, dr["ActionID"]);
            sqlParameters[2] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[3] = access.GetParameter("@StartAfterHours", DbType.Int32, dr["StartAfterHours"]);
            sqlParameters[4] = access.GetParameter("@StartAfterMinutes", DbType.Int32, dr["StartAfterMinutes"]);
            sqlParameters[5] = access.GetParameter("@RepeatInHours", DbType.Int32, dr["RepeatInHours"]);
            sqlParameters[6] = access.GetParameter("@RepeatInMinutes", DbType.Int32, dr["RepeatInMinutes"]);
            sqlParameters[7] = access.GetParameter("@RepeatNumber", DbType.Int32, dr["RepeatNumber"]);
            sqlParameters[8] = access.GetParameter("@EnableReassignment", DbType.Int32, dr["EnableReassignment"]);
            sqlParameters[9] = access.GetParameter("@ReassignDefaultID", DbType.Int32, dr["ReassignDefaultID"]);
            sqlParameters[10] = access.GetParameter("@ReassignByRoutingRule", DbType.Int32, dr["ReassignByRoutingRule"]);
            sqlParameters[11] = access.GetParameter("@ChangeToStateID", DbType.Int32, dr["ChangeToStateID"]);
            sqlParameters[12] = access.GetParameter("@IfByEmail", DbType.Int32, dr["IfByEmail"]);
            sqlParameters[13] = access.GetParameter("@EmailFormatID", DbType.Int32, dr["EmailFormatID"]);
            sqlParameters[14] = access.GetParameter("@IfAfter", DbType.Int32, dr["IfAfter"]);
        }

        /// <summary>
        /// Rewrites the twelve non-key columns of the row matched by ProjectID, ActionID and
        /// RuleID. The keys never appear in SET and are read from the DataRow's current values. If
        /// a key column was edited, the statement matches a different row rather than changing the
        /// stored key.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE EmailEscalationActions SET StartAfterHours = @StartAfterHours,StartAfterMinutes = @StartAfterMinutes,");
            sqlCommand.Append("RepeatInHours = @RepeatInHours,RepeatInMinutes = @RepeatInMinutes,RepeatNumber = @RepeatNumber,");
            sqlCommand.Append("EnableReassignment = @EnableReassignment,ReassignDefaultID = @ReassignDefaultID,");
            sqlCommand.Append("ReassignByRoutingRule = @ReassignByRoutingRule,ChangeToStateID = @ChangeToStateID,IfByEmail = @IfByEmail,");
            sqlCommand.Append("EmailFormatID = @EmailFormatID,IfAfter = @IfAfter");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ActionID = @ActionID AND RuleID = @RuleID");

            // The twelve SET values fill the first slots and the three key parameters come last,
            // after the SET values.
            sqlParameters = new IDataParameter[15];
            sqlParameters[0] = access.GetParameter("@StartAfterHours", DbType.Int32, dr["StartAfterHours"]);
            sqlParameters[1] = access.GetParameter("@StartAfterMinutes", DbType.Int32, dr["StartAfterMinutes"]);
            sqlParameters[2] = access.GetParameter("@RepeatInHours", DbType.Int32, dr["RepeatInHours"]);
            sqlParameters[3] = access.GetParameter("@RepeatInMinutes", DbType.Int32, dr["RepeatInMinutes"]);
            sqlParameters[4] = access.GetParameter("@RepeatNumber", DbType.Int32, dr["RepeatNumber"]);
            sqlParameters[5] = access.GetParameter("@EnableReassignment", DbType.Int32, dr["EnableReassignment"]);
            sqlParameters[6] = access.GetParameter("@ReassignDefaultID", DbType.Int32, dr["ReassignDefaultID"]);
            sqlParameters[7] = access.GetParameter("@ReassignByRoutingRule", DbType.Int32, dr["ReassignByRoutingRule"]);
            sqlParameters[8] = access.GetParameter("@ChangeToStateID", DbType.Int32, dr["ChangeToStateID"]);
            sqlParameters[9] = access.GetParameter("@IfByEmail", DbType.Int32, dr["IfByEmail"]);
            sqlParameters[10] = access.GetParameter("@EmailFormatID", DbType.Int32, dr["EmailFormatID"]);
            sqlParameters[11] = access.GetParameter("@IfAfter", DbType.Int32, dr["IfAfter"]);
            sqlParameters[12] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[13] = access.GetParameter("@ActionID", DbType.Int32, dr["ActionID"]);
            sqlParameters[14] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
        }

        /// <summary>
        /// Reads the keys from DataRowVersion.Original because ADO.NET throws when the current
        /// values of a row marked Deleted are read. The original values also match the row as it is
        /// stored.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM EmailEscalationActions");
            sqlCommand.Append("  WHERE ProjectID = @ProjectID AND ActionID = @ActionID AND RuleID = @RuleID");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ActionID", DbType.Int32, dr["ActionID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);
        }
            /// <summary>
            /// Copies every escalation action of the template project into the new project with one
            /// INSERT ... SELECT. ActionID, RuleID and all settings are kept and only ProjectID is
            /// replaced. For example, template 5 with three rows gives three new rows under project
            /// 9 with the same action and rule IDs. A template with no rows inserts nothing.
            /// </summary>
            public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO EmailEscalationActions(ProjectID,ActionID,RuleID,StartAfterHours ");
            sqlCommand.Append(",StartAfterMinutes,RepeatInHours,RepeatInMinutes,RepeatNumber,EnableReassignment ");
            sqlCommand.Append(",ReassignDefaultID,ReassignByRoutingRule,ChangeToStateID,IfByEmail,EmailFormatID ");
            sqlCommand.Append(",IfAfter)(SELECT @newProjectID,ActionID,RuleID,StartAfterHours,StartAfterMinutes ");
            sqlCommand.Append(",RepeatInHours,RepeatInMinutes,RepeatNumber,EnableReassignment,ReassignDefaultID ");
            sqlCommand.Append(",ReassignByRoutingRule,ChangeToStateID,IfByEmail,EmailFormatID,IfAfter ");
            sqlCommand.Append("  FROM EmailEscalationActions WHERE ProjectID = @templateProjectID) ");

            // Both project IDs are bound as parameters; the SELECT list uses @newProjectID as a
            // constant column value.
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        /// <summary>
        /// Overrides the base TableName with the table that every statement above uses.
        /// </summary>
        protected override string TableName
        {
            get { return "EmailEscalationActions"; }
        }
    }
}
