/*
 * Prepares parameterized SQL for the EmailNotificationActions table. Each call appends statement
 * text to the inherited sqlCommand buffer and replaces sqlParameters, and the DBAccess argument is
 * used only to create the parameters. Execution happens after the object is added to a
 * BaseAccessCollection, as FullTextSearchSettingsLogic does with its own access class. A record is
 * identified by ProjectID, ActionID and RuleID, which update and delete use as their WHERE
 * condition. Because text is appended, one instance should prepare one command, since a second
 * call would join two statements while keeping only the last parameter array.
 */
using System;
using System.Data;
using System.Data.Common;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
    public class EmailNotificationActionsAccess : BaseAccess
    {
        /// <summary>
        /// 查找所有对象的所有命令
        /// </summary>
        /// <param name="access"></param>
        public void SelectRecord(DBAccess access)
        {
            // This overload has no WHERE clause and sets no parameters, so it returns rows for
            // every project.
            sqlCommand.Append("SELECT * FROM EmailNotificationActions");
        }

        /// <summary>
        /// 查找指定项目的所有对象命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM EmailNotificationActions");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            // The parameter name must match the @ProjectID placeholder in the text above.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// 查找指定的触发规则命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        /// <param name="ActionID"></param>
        public void SelectRecord(DBAccess access, int ProjectID, int ActionID)
        {
            sqlCommand.Append("SELECT * FROM EmailNotificationActions");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ActionID = @ActionID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@ActionID", DbType.Int32, ActionID);
        }

        /// <summary>
        /// Filters by rule instead of action, so it can return several actions for one rule within
        /// the project.
        /// </summary>
        public void SelectRecordByRule(DBAccess access, int ProjectID, int RuleID)
        {
            sqlCommand.Append("SELECT * FROM EmailNotificationActions");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
        }

        /// <summary>
        /// 增命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            // All five values are read from the DataRow's current version.
            sqlCommand.Append("INSERT INTO EmailNotificationActions (ProjectID,ActionID,RuleID,IfByEmail,EmailFormatID)");
            sqlCommand.Append(" VALUES (@ProjectID,@ActionID,@RuleID,@IfByEmail,@EmailFormatID)");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@ActionID", DbType.Int32, dr["ActionID"]);
            sqlParameters[2] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[3] = access.GetParameter("@IfByEmail", DbType.Int32, dr["IfByEmail"]);
            sqlParameters[4] = access.GetParameter("@EmailFormatID", DbType.Int32, dr["EmailFormatID"]);
        }

        /// <summary>
        /// 改命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Only IfByEmail and EmailFormatID are changed. The key columns are read from the
            // current version, so a row whose key was edited before saving targets the record with
            // the new key values instead of the original one.
            sqlCommand.Append("UPDATE EmailNotificationActions SET IfByEmail = @IfByEmail,EmailFormatID = @EmailFormatID");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ActionID = @ActionID AND RuleID = @RuleID ");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@IfByEmail", DbType.Int32, dr["IfByEmail"]);
            sqlParameters[1] = access.GetParameter("@EmailFormatID", DbType.Int32, dr["EmailFormatID"]);
            sqlParameters[2] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[3] = access.GetParameter("@ActionID", DbType.Int32, dr["ActionID"]);
            sqlParameters[4] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
        }

        /// <summary>
        /// 删命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM [EmailNotificationActions]");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ActionID = @ActionID AND RuleID = @RuleID");

            sqlParameters = new IDataParameter[3];
            // The Original version is read because reading current values from a deleted DataRow
            // throws. A row that has no original version, such as one added and not yet accepted,
            // throws here instead.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ActionID", DbType.Int32, dr["ActionID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);
        }

        /// <summary>
        /// 复制的命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            // One INSERT…SELECT copies every action of the template project under newProjectID and
            // keeps ActionID, RuleID and the settings. For example, template project 3 with two
            // rows yields two new rows with ProjectID 7.
            sqlCommand.Append("INSERT INTO EmailNotificationActions(ProjectID,ActionID,RuleID,IfByEmail,EmailFormatID) ");
            sqlCommand.Append("(SELECT @newProjectID,ActionID,RuleID,IfByEmail,EmailFormatID ");
            sqlCommand.Append("FROM EmailNotificationActions WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        /// <summary>
        /// Reports to BaseAccess the same table that every command here targets.
        /// </summary>
        protected override string TableName
        {
            get { return "EmailNotificationActions"; }
        }
    }
}
