/*
 * Builds parameterized SQL for EmailRuleConditionLogic rows, each holding a LogicExpression string
 * addressed by ProjectID and ConditionID. Three select overloads narrow the result from every row,
 * to one project, to one condition. Add, update and delete read their values from a DataRow, and
 * CopyRecord duplicates a whole project's rows on the server side. Each method only appends to the
 * inherited sqlCommand and assigns sqlParameters, so it prepares one statement and runs none.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
	public class EmailRuleConditionLogicAccess:ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		public void SelectRecord(DBAccess access)
		{					
			sqlCommand.Append("SELECT * FROM EmailRuleConditionLogic");
		}	

		public void SelectRecord(DBAccess access,int ProjectID)
		{					
			sqlCommand.Append("SELECT * FROM EmailRuleConditionLogic");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID");
			sqlParameters = new IDataParameter[]{access.GetParameter("@ProjectID",DbType.Int32,ProjectID)};
		}

		public void SelectRecord(DBAccess access,int ProjectID,int ConditionID)
		{					
			sqlCommand.Append("SELECT * FROM EmailRuleConditionLogic");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID");
			sqlParameters = new IDataParameter[]{access.GetParameter("@ProjectID",DbType.Int32,ProjectID),
													access.GetParameter("@ConditionID",DbType.Int32,ConditionID)};
		}

		public void AddRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("INSERT INTO EmailRuleConditionLogic (ProjectID,ConditionID,LogicExpression)");
			sqlCommand.Append(" VALUES (@ProjectID,@ConditionID,@LogicExpression)");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
													access.GetParameter("@ConditionID",DbType.Int32,dr["ConditionID"]),
													access.GetParameter("@LogicExpression",DbType.String,dr["LogicExpression"])													
												};
		}
		
		/// <summary>
		/// Only LogicExpression is rewritten; ProjectID and ConditionID come from the row's current
		/// values and serve purely to find the row to change.
		/// </summary>
		public void UpdateRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("UPDATE EmailRuleConditionLogic SET LogicExpression = @LogicExpression");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID");	
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@LogicExpression",DbType.String,dr["LogicExpression"]),
													access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
													access.GetParameter("@ConditionID",DbType.Int32,dr["ConditionID"])
												};
		}

		/// <summary>
		/// Reads the key from DataRowVersion.Original because a row marked Deleted no longer
		/// exposes current values in ADO.NET, and the original key is what identifies the stored
		/// row.
		/// </summary>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("DELETE FROM [EmailRuleConditionLogic]");
			sqlCommand.Append("  WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]),
													access.GetParameter("@ConditionID",DbType.Int32,dr["ConditionID",DataRowVersion.Original])
												};
		}

		/// <summary>
		/// One INSERT ... SELECT copies every condition of templateProjectID under newProjectID,
		/// keeping the same ConditionID and LogicExpression. For example, a template with
		/// conditions 1 and 2 yields two new rows for the new project, and a template with none
		/// inserts nothing.
		/// </summary>
		public void CopyRecord(DBAccess access,int templateProjectID,int newProjectID)
		{
			sqlCommand.Append("INSERT INTO EmailRuleConditionLogic(ProjectID,ConditionID,LogicExpression) ");
			sqlCommand.Append("(SELECT @newProjectID,ConditionID,LogicExpression ");
			sqlCommand.Append("  FROM EmailRuleConditionLogic WHERE ProjectID = @templateProjectID) ");
			sqlParameters = new IDataParameter[]{
													access.GetParameter("@newProjectID",DbType.Int32,newProjectID),
													access.GetParameter("@templateProjectID",DbType.Int32,templateProjectID)
												};
		}

		protected override string TableName
		{
			get{
				return "EmailRuleConditionLogic";
			}
		}
	}
}
