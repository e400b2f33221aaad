/*
 * Builds the SQL text and parameters for reading, adding, changing, deleting and copying rows of
 * the EmailRuleCondition table, but does not run them. Rows are keyed here by ProjectID together
 * with ConditionID. Each method appends its statement to the inherited sqlCommand buffer. Those
 * that take parameters replace the inherited sqlParameters array. Because the text is appended
 * rather than assigned, each builder needs an empty buffer; two builders on one instance would run
 * together into one invalid statement.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
	public class EmailRuleConditionAccess : BaseAccess
	{
		protected override string TableName
		{
			get
			{
				return "EmailRuleCondition";
			}
		}

		public void SelectRecord(DBAccess access)
		{
            sqlCommand.Append("SELECT * FROM EmailRuleCondition");
		}

		public void SelectRecord(DBAccess access,int ProjectID)
		{
			sqlCommand.Append("SELECT * FROM EmailRuleCondition");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID");

			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
		}

        public void SelectRecord4Summary(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM EmailRuleCondition");
            // Narrows the project's conditions to those whose ConditionType is 0; if there are no
            // such rows, the query returns an empty set rather than failing.
            sqlCommand.Append(" WHERE ConditionType = 0 and  ProjectID = @ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

		public void SelectRecord(DBAccess access,int ProjectID,int ConditionID)
		{
			sqlCommand.Append("SELECT * FROM EmailRuleCondition");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID");
			
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			sqlParameters[1] = access.GetParameter("@ConditionID",DbType.Int32,ConditionID);
		}

        public void SelectEmailConditionRecord(DBAccess access, int ProjectID, int ConditionID)
        {
            sqlCommand.Append("SELECT * FROM EmailRuleCondition");
            // Same key lookup as the two-key SelectRecord, but a row whose ConditionType is not 0
            // gives no result even when its IDs match.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID AND ConditionType = 0");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@ConditionID", DbType.Int32, ConditionID);
        }
		public void AddRecord(DBAccess access,DataRow dr)
		{
            
			sqlCommand.Append("INSERT INTO EmailRuleCondition (ProjectID,ConditionID,ConditionName,ConditionDescription,ConditionType,MemberID)");
            sqlCommand.Append(" VALUES (@ProjectID,@ConditionID,@ConditionName,@ConditionDescription,@ConditionType,@MemberID)"); 

            // Values are read from the row's current version by column name, so the DataRow must
            // belong to a table that has all six columns or the indexer throws.
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@ConditionID", DbType.Int32, dr["ConditionID"]);
            sqlParameters[2] = access.GetParameter("@ConditionName", DbType.String, dr["ConditionName"]);
            sqlParameters[3] = access.GetParameter("@ConditionDescription", DbType.String, dr["ConditionDescription"]);
            sqlParameters[4] = access.GetParameter("@ConditionType", DbType.Int32, dr["ConditionType"]);
            sqlParameters[5] = access.GetParameter("@MemberID", DbType.Int32, dr["MemberID"]);
        }
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
			
			sqlCommand.Append("UPDATE EmailRuleCondition SET ConditionName = @ConditionName,ConditionDescription = @ConditionDescription,ConditionType = @ConditionType,MemberID = @MemberID");
			// The key comes from the row's current values. If ProjectID or ConditionID were edited
			// in the DataRow, the update targets the row with the new key rather than the one
			// first loaded; the key columns themselves are never set here.
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID");
			
			sqlParameters = new IDataParameter[6];
			sqlParameters[0] = access.GetParameter("@ConditionName",DbType.String,dr["ConditionName"]);
			sqlParameters[1] = access.GetParameter("@ConditionDescription",DbType.String,dr["ConditionDescription"]);
			sqlParameters[2] = access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			sqlParameters[3] = access.GetParameter("@ConditionID",DbType.Int32,dr["ConditionID"]);
		    sqlParameters[4] = access.GetParameter("@ConditionType", DbType.Int32, dr["ConditionType"]);
            sqlParameters[5] = access.GetParameter("@MemberID", DbType.Int32, dr["MemberID"]);
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
			sqlCommand.Append("DELETE FROM EmailRuleCondition");
			sqlCommand.Append("  WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID");
			sqlParameters = new IDataParameter[2];
			// Original values are read because a row marked Deleted in its DataTable has no
			// current version, and reading it would throw; this also matches the key as it was
			// when loaded.
			sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@ConditionID", DbType.Int32, dr["ConditionID", DataRowVersion.Original]);
        }
#region 复制工程相关内容
		//复制Condition记录
		public void CopyRecord(DBAccess access,int templateProjectID,int newProjectID)
		{
            // Copies every condition of the template project into the new project in one INSERT
            // ... SELECT, keeping each ConditionID and replacing only ProjectID; a template with
            // no conditions inserts nothing.
            sqlCommand.Append("INSERT INTO EmailRuleCondition(ProjectID,ConditionID,ConditionName,ConditionDescription ");
            sqlCommand.Append(",ConditionType,MemberID)(SELECT @newProjectID,ConditionID,ConditionName,ConditionDescription ");
            sqlCommand.Append(",ConditionType,MemberID  FROM EmailRuleCondition WHERE ProjectID = @templateProjectID) ");


			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@newProjectID",DbType.Int32,newProjectID);
			sqlParameters[1] = access.GetParameter("@templateProjectID",DbType.Int32,templateProjectID);
		}
#endregion
    }
}
