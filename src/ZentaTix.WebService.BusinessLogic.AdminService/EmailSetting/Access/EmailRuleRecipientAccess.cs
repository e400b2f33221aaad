/*
 * Builds the SQL text and parameter arrays for reading and writing the EmailRuleRecipient table,
 * which links an email rule in a project to its recipients. Each method appends its statement to
 * the inherited sqlCommand and assigns a new array to sqlParameters, but none of them runs the
 * statement. Because Append adds to what sqlCommand already holds, each call should start from an
 * empty command. Rows are keyed by ProjectID, RuleID, RecipientTypeID and RecipientID. The update
 * and delete statements use that key, and the copy statement clones a template project's rows
 * under a new project ID.
 */
using System;

using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
	//==============================================================================
	//
	//   类名 :  EmailRuleRecipientAccess
	//   描述 :  数据表EmailRuleRecipient数据库存取类
	//
	//==============================================================================
	public class EmailRuleRecipientAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		#region 操作数据

		/// <summary>
		/// Reads every recipient row of every project. This overload never assigns sqlParameters,
		/// and the access argument is not used.
		/// </summary>
		public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access)
		{
			sqlCommand.Append("SELECT * FROM EmailRuleRecipient");

		}

		/// <summary>
		/// 获得指定记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="ProjectID"></param>
		public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int ProjectID)
		{
			// Limits the rows to one project; @ProjectID in the text matches the single parameter
			// built below.
			sqlCommand.Append("SELECT * FROM EmailRuleRecipient");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID");
			
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
		}

		/// <summary>
		/// 获得指定记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="ProjectID"></param>
		/// <param name="RuleID"></param>
        public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int ProjectID, int RuleID)
		{
			// Narrows the rows to one rule within one project; the two parameters match the two
			// placeholders in order of appearance.
			sqlCommand.Append("SELECT * FROM EmailRuleRecipient");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");
			
            sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
		}

		public void SelectAllUserRoleRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int ProjectID)
		{
            // Joins each recipient row to its rule in EmailRules on both ProjectID and RuleID, so
            // a recipient whose rule row is missing is dropped from the result. RecipientID comes
            // back under the alias roleid, and each row also carries the rule's triggerid and
            // Enable.
            sqlCommand.Append(" SELECT a.projectid,a.ruleid,a.recipientid as roleid,b.triggerid,b.Enable FROM EmailRuleRecipient as a, EmailRules as b where a.projectid=@ProjectID and a.projectid=b.projectid and a.ruleid=b.ruleid ");

			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
		}

		public void SelectUserRoleRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int ProjectID, int RuleID)
		{
            // Turns a rule's recipients into users: the inner query lists the RecipientIDs for the
            // rule, and the outer query returns each ProjectMembers user whose roleid is in that
            // list. DISTINCT returns a user once even if they hold two of the listed roles.
            // @ProjectID appears in both queries but needs only one parameter object.
            sqlCommand.Append("select distinct UserID from ProjectMembers where projectid=@ProjectID and roleid in( ");
			sqlCommand.Append("SELECT RecipientID FROM EmailRuleRecipient WHERE ProjectID = @ProjectID AND RuleID = @RuleID )");

			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
		}

		/// <summary>
		/// 添加新记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void AddRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, DataRow dr)
		{
            // Inserts all nine columns from the row. The DataRow indexer throws if the row lacks
            // any of the named columns, so the row must come from a table with this full schema.
            sqlCommand.Append("INSERT INTO EmailRuleRecipient (ProjectID,RuleID,RecipientTypeID,RecipientID,CCEmailAddress,RecipientScope,TaskID,workFlowID,WorkFlowStateID)");
            sqlCommand.Append(" VALUES (@ProjectID,@RuleID,@RecipientTypeID,@RecipientID,@CCEmailAddress,@RecipientScope,@TaskID,@workFlowID,@WorkFlowStateID)");
			
            sqlParameters = new IDataParameter[9];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[2] = access.GetParameter("@RecipientTypeID", DbType.Int32, dr["RecipientTypeID"]);
            sqlParameters[3] = access.GetParameter("@RecipientID", DbType.Int32, dr["RecipientID"]);
            sqlParameters[4] = access.GetParameter("@CCEmailAddress", DbType.String, dr["CCEmailAddress"]);
            sqlParameters[5] = access.GetParameter("@RecipientScope", DbType.Int32, dr["RecipientScope"]);
            sqlParameters[6] = access.GetParameter("@TaskID", DbType.Int32, dr["TaskID"]);
            sqlParameters[7] = access.GetParameter("@workFlowID", DbType.Int32, dr["workFlowID"]);
            sqlParameters[8] = access.GetParameter("@WorkFlowStateID", DbType.Int32, dr["WorkFlowStateID"]);
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void UpdateRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, DataRow dr)
		{
            // Only the five non-key columns are set. The four key columns appear only in WHERE and
            // take the row's current values, so an update cannot change a row's key. A row whose
            // key was edited in memory matches nothing.
            sqlCommand.Append("UPDATE EmailRuleRecipient SET CCEmailAddress = @CCEmailAddress,RecipientScope = @RecipientScope,TaskID=@TaskID,workFlowID=@workFlowID,WorkFlowStateID=@WorkFlowStateID");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  AND RuleID = @RuleID and RecipientTypeID = @RecipientTypeID and RecipientID = @RecipientID");
			
            sqlParameters = new IDataParameter[9];
            sqlParameters[0] = access.GetParameter("@CCEmailAddress", DbType.String, dr["CCEmailAddress"]);
            sqlParameters[1] = access.GetParameter("@RecipientScope", DbType.Int32, dr["RecipientScope"]);
            sqlParameters[2] = access.GetParameter("@TaskID", DbType.Int32, dr["TaskID"]);
            sqlParameters[3] = access.GetParameter("@workFlowID", DbType.Int32, dr["workFlowID"]);
            sqlParameters[4] = access.GetParameter("@WorkFlowStateID", DbType.Int32, dr["WorkFlowStateID"]);
            sqlParameters[5] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[6] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
            sqlParameters[7] = access.GetParameter("@RecipientTypeID", DbType.Int32, dr["RecipientTypeID"]);
            sqlParameters[8] = access.GetParameter("@RecipientID", DbType.Int32, dr["RecipientID"]);
                        
        }

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void DeleteRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, DataRow dr)
		{
            // Deletes exactly one recipient, identified by the full four-column key.
            sqlCommand.Append("DELETE FROM EmailRuleRecipient");
            sqlCommand.Append("  WHERE ProjectID = @ProjectID AND RuleID = @RuleID  and [RecipientTypeID] = @RecipientTypeID and [RecipientID] = @RecipientID");
			
            sqlParameters = new IDataParameter[4];
			// The key is read from DataRowVersion.Original because a DataRow already marked
			// Deleted throws when its current values are read.
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@RecipientTypeID", DbType.Int32, dr["RecipientTypeID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@RecipientID", DbType.Int32, dr["RecipientID", DataRowVersion.Original]);
		}
    
        /// <summary>
        /// 复制记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        public void CopyRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int templateProjectID, int newProjectID)
        {
            // Copies every row of the template project into the new project with one INSERT ...
            // SELECT. Only ProjectID is replaced, by @newProjectID. For example, a template with
            // three recipient rows yields three new rows, and an empty template inserts none.
            sqlCommand.Append("INSERT INTO EmailRuleRecipient(ProjectID,RuleID,RecipientTypeID ");
            // workFlowID is in this column list, so copied rows keep the template value
            // together with WorkflowStateID.
            sqlCommand.Append(",RecipientID,CCEmailAddress,RecipientScope,TaskID,workFlowID,WorkflowStateID) ");
            sqlCommand.Append("(SELECT @newProjectID,RuleID,RecipientTypeID,RecipientID,CCEmailAddress ");
            sqlCommand.Append(",RecipientScope,TaskID,workFlowID,WorkflowStateID ");
            sqlCommand.Append("  FROM EmailRuleRecipient WHERE ProjectID = @templateProjectID) ");

            // The two IDs are passed as parameters, not spliced into the text; @newProjectID fills
            // the selected ProjectID column and @templateProjectID filters the source rows.
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

		#endregion

		#region 内部数据

		/// <summary>
		/// Gives the base class the name of the table these statements target.
		/// </summary>
		protected override string TableName
		{
			get{return "EmailRuleRecipient";}
		}

		#endregion
	}
}
