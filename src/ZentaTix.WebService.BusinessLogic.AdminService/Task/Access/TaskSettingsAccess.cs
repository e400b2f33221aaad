/*
 * Builds SQL for a project's task settings: an insert from a DataRow, and a copy that clones a
 * template project's settings under a new project ID. Both methods append to the inherited command
 * text and replace the parameter array, and the caller executes the statement. The same ten
 * columns are written in both statements, and every parameter is bound as Int32.
 */
using System;

using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Task.Access
{
    public class TaskSettingsAccess : BaseAccess
    {
        /// <summary>
        /// The row must contain all ten columns. Nothing checks whether the project already has
        /// settings, so a second call tries to insert another row.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            this.sqlCommand.Append("Insert Into TaskSettings ");
            this.sqlCommand.Append(" (ProjectID,IfSupportTask,TaskStatusOption,");
            this.sqlCommand.Append("TaskPriorityOption,LinkedPriorityField,IfLimitedTeamMembers,TaskTreeLevels,");
            this.sqlCommand.Append("IfTaskApplicableStatus,EnableTeamMemberAccess,SelectedTaskOption)");
            this.sqlCommand.Append(" Values(@ProjectID,@IfSupportTask,@TaskStatusOption,");
            this.sqlCommand.Append("@TaskPriorityOption,@LinkedPriorityField,@IfLimitedTeamMembers,@TaskTreeLevels,");
            this.sqlCommand.Append("@IfTaskApplicableStatus,@EnableTeamMemberAccess,@SelectedTaskOption)");

            // Parameters are matched to the placeholders by name, and their order follows the
            // column list.
            this.sqlParameters = new IDataParameter[10];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = access.GetParameter("@IfSupportTask", DbType.Int32, dr["IfSupportTask"]);
            this.sqlParameters[2] = access.GetParameter("@TaskStatusOption", DbType.Int32, dr["TaskStatusOption"]);
            this.sqlParameters[3] = access.GetParameter("@TaskPriorityOption", DbType.Int32, dr["TaskPriorityOption"]);
            this.sqlParameters[4] = access.GetParameter("@LinkedPriorityField", DbType.Int32, dr["LinkedPriorityField"]);
            this.sqlParameters[5] = access.GetParameter("@IfLimitedTeamMembers", DbType.Int32, dr["IfLimitedTeamMembers"]);
            this.sqlParameters[6] = access.GetParameter("@TaskTreeLevels", DbType.Int32, dr["TaskTreeLevels"]);
            this.sqlParameters[7] = access.GetParameter("@IfTaskApplicableStatus", DbType.Int32, dr["IfTaskApplicableStatus"]);
            this.sqlParameters[8] = access.GetParameter("@EnableTeamMemberAccess", DbType.Int32, dr["EnableTeamMemberAccess"]);
            this.sqlParameters[9] = access.GetParameter("@SelectedTaskOption", DbType.Int32, dr["SelectedTaskOption"]);
        }

        /// <summary>
        /// INSERT ... SELECT copies every settings row of templateProjectID and changes only
        /// ProjectID. For example, template 5 with one row produces one row for project 9 with the
        /// same nine option values. A template with no rows inserts nothing and raises no error.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            this.sqlCommand.Append("Insert Into TaskSettings ");
            this.sqlCommand.Append(" (ProjectID,IfSupportTask,TaskStatusOption,");
            this.sqlCommand.Append("TaskPriorityOption,LinkedPriorityField,IfLimitedTeamMembers,TaskTreeLevels,");
            this.sqlCommand.Append("IfTaskApplicableStatus,EnableTeamMemberAccess,SelectedTaskOption)");

            // @newProjectID sits in the SELECT list, so it is written as a constant into each
            // copied row.
            this.sqlCommand.Append("(SELECT @newProjectID,IfSupportTask,TaskStatusOption,TaskPriorityOption ,LinkedPriorityField,IfLimitedTeamMembers,TaskTreeLevels,");
            this.sqlCommand.Append("IfTaskApplicableStatus,EnableTeamMemberAccess,SelectedTaskOption ");
            this.sqlCommand.Append("FROM TaskSettings WHERE ProjectID = @templateProjectID)  ");

            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            this.sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        protected override string TableName
        {
            get { return "TaskSettings"; }
        }
    }
}
