/*
 * Prepares parameterized SQL for the EmailRuleRecipientScope table. Each call appends to the
 * inherited sqlCommand and replaces sqlParameters, and DBAccess serves only to create parameters.
 * A record is identified by ProjectID, RuleID, RecipientTypeID and RecipientID, and ScopeItemID is
 * the only value that update changes. The select overloads narrow from the whole table to one
 * project, then one rule in it, then one recipient of that rule. Since text is appended, one
 * instance should hold one prepared command.
 */
using System;
using System.Data;
using System.Data.Common;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
    public class EmailRuleRecipientScopeAccess : BaseAccess
    {
        /// <summary>
        /// 查找所有对象的所有命令
        /// </summary>
        /// <param name="access"></param>
        public void SelectRecord(DBAccess access)
        {
            // No filter and no parameters, so rows from every project are returned.
            sqlCommand.Append("SELECT * FROM EmailRuleRecipientScope");
        }

        /// <summary>
        /// 查找指定项目的所有对象命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM EmailRuleRecipientScope");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// 查找指定触发规则的所有对象命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        /// <param name="RuleID"></param>
        public void SelectRecord(DBAccess access, int ProjectID, int RuleID)
        {
            // Returns every recipient scope of one rule, across all recipient types.
            sqlCommand.Append("SELECT * FROM EmailRuleRecipientScope");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
        }

        /// <summary>
        /// 查找指定的触发规则的作用范围
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        /// <param name="RuleID"></param>
        /// <param name="RecipientTypeID"></param>
        /// <param name="RecipientID"></param>
        public void SelectRecord(DBAccess access, int ProjectID, int RuleID, int RecipientTypeID, int RecipientID)
        {
            // Matches all four identifying columns, the same condition that update and delete use.
            sqlCommand.Append("SELECT * FROM EmailRuleRecipientScope");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID AND RecipientTypeID = @RecipientTypeID AND RecipientID = @RecipientID");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
            sqlParameters[2] = access.GetParameter("@RecipientTypeID", DbType.Int32, RecipientTypeID);
            sqlParameters[3] = access.GetParameter("@RecipientID", DbType.Int32, RecipientID);
        }

        /// <summary>
        /// 增命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            // All five values come from the DataRow's current version, and ScopeItemID is stored
            // as given.
            sqlCommand.Append("INSERT INTO EmailRuleRecipientScope (ProjectID,RuleID,RecipientTypeID,RecipientID,ScopeItemID)");
            sqlCommand.Append(" VALUES (@ProjectID,@RuleID,@RecipientTypeID,@RecipientID,@ScopeItemID)");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[2] = access.GetParameter("@RecipientTypeID", DbType.Int32, dr["RecipientTypeID"]);
            sqlParameters[3] = access.GetParameter("@RecipientID", DbType.Int32, dr["RecipientID"]);
            sqlParameters[4] = access.GetParameter("@ScopeItemID", DbType.Int32, dr["ScopeItemID"]);

        }

        /// <summary>
        /// 改命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // The WHERE values come from the current version. Editing a key column in the DataRow
            // before saving therefore makes the update aim at the record with the new values, and
            // it changes nothing if no such record exists.
            sqlCommand.Append("UPDATE EmailRuleRecipientScope SET ScopeItemID = @ScopeItemID");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID AND RecipientTypeID = @RecipientTypeID AND RecipientID = @RecipientID");

            sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ScopeItemID", DbType.Int32, dr["ScopeItemID"]);
            sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[2] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[3] = access.GetParameter("@RecipientTypeID", DbType.Int32, dr["RecipientTypeID"]);
            sqlParameters[4] = access.GetParameter("@RecipientID", DbType.Int32, dr["RecipientID"]);
        }

        /// <summary>
        /// 删命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM EmailRuleRecipientScope");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID AND RecipientTypeID = @RecipientTypeID AND RecipientID = @RecipientID");

            sqlParameters = new IDataParameter[4];
            // Original values are required because a deleted DataRow throws on reading its current
            // values. A row without an original version, such as one added and not yet accepted,
            // throws here instead.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@RecipientTypeID", DbType.Int32, dr["RecipientTypeID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@RecipientID", DbType.Int32, dr["RecipientID", DataRowVersion.Original]);
        }

        /// <summary>
        /// 复制的命令
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            // Copies every scope row of the template project under newProjectID in one
            // INSERT…SELECT. For example, template 3 with one recipient on each of rules 1 and 2
            // gives the same two rows under ProjectID 9. The statement is split over three
            // appends, so the spaces at each join must stay.
            sqlCommand.Append("INSERT INTO EmailRuleRecipientScope(ProjectID,RuleID,RecipientTypeID,RecipientID ");
            sqlCommand.Append(",ScopeItemID)(SELECT @newProjectID,RuleID,RecipientTypeID,RecipientID,ScopeItemID ");
            sqlCommand.Append("  FROM EmailRuleRecipientScope WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        /// <summary>
        /// Reports to BaseAccess the same table that every command here targets.
        /// </summary>
        protected override string TableName
        {
            get { return "EmailRuleRecipientScope"; }
        }
    }
}
