/*
 * Builds parameterized SQL for the EmailRuleConditionFields table, one statement per call. Each
 * method appends its command text to the inherited sqlCommand and assigns a fresh sqlParameters
 * array; nothing here executes the statement. Rows are identified by the four-column key
 * ProjectID, ConditionID, FieldID and FieldType. Lookups narrow first by project and then by
 * condition, and edits change only DisplayName, Operator and FieldValue. Deletes bind key values
 * from the row's original version, and CopyRecord clones a whole project's condition fields
 * server-side in one INSERT ... SELECT.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
	public class EmailRuleConditionFieldsAccess : BaseAccess
	{
		/// <summary>
		/// Has no WHERE clause, so it selects the condition fields of every project, and this
		/// overload assigns no parameters.
		/// </summary>
		public void SelectRecord(DBAccess access)
		{
			this.sqlCommand.Append("SELECT * FROM EmailRuleConditionFields");
		}

		/// <summary>
		/// Restricts the rows to one project. This is narrower than the overload above and wider
		/// than the one below, which also fixes ConditionID.
		/// </summary>
		public void SelectRecord(DBAccess access, int ProjectID)
		{
			this.sqlCommand.Append("SELECT * FROM EmailRuleConditionFields");
			this.sqlCommand.Append(" WHERE ProjectID = @ProjectID");

			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
		}

		public void SelectRecord(DBAccess access, int ProjectID, int ConditionID)
		{
			this.sqlCommand.Append("SELECT * FROM EmailRuleConditionFields");
			this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID");

			// Array entries follow the order in which the placeholders appear in the text.
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			this.sqlParameters[1] = access.GetParameter("@ConditionID", DbType.Int32, ConditionID);
		}

		/// <summary>
		/// All seven columns, key included, are bound straight from the row's current values. No
		/// column is generated or defaulted here, so the caller supplies the full key in the row.
		/// </summary>
		public void AddRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("INSERT INTO EmailRuleConditionFields (ProjectID,ConditionID,FieldID,FieldType,DisplayName,Operator,FieldValue)");
			this.sqlCommand.Append(" VALUES (@ProjectID,@ConditionID,@FieldID,@FieldType,@DisplayName,@Operator,@FieldValue)");

			this.sqlParameters = new IDataParameter[7];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			this.sqlParameters[1] = access.GetParameter("@ConditionID", DbType.Int32, dr["ConditionID"]);
			this.sqlParameters[2] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
			this.sqlParameters[3] = access.GetParameter("@FieldType", DbType.Int32, dr["FieldType"]);
			this.sqlParameters[4] = access.GetParameter("@DisplayName", DbType.String, dr["DisplayName"]);
			this.sqlParameters[5] = access.GetParameter("@Operator", DbType.String, dr["Operator"]);
			this.sqlParameters[6] = access.GetParameter("@FieldValue", DbType.String, dr["FieldValue"]);
		}

		/// <summary>
		/// Only the three descriptive columns are written. The four key columns appear only in
		/// WHERE and are bound from the row's current values, so a row whose key cells were edited
		/// in the DataTable matches the stored row carrying the new key, not the old one.
		/// </summary>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("UPDATE EmailRuleConditionFields SET DisplayName = @DisplayName,Operator = @Operator,FieldValue = @FieldValue");
			this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID AND FieldID = @FieldID AND FieldType = @FieldType");

			this.sqlParameters = new IDataParameter[7];
			this.sqlParameters[0] = access.GetParameter("@DisplayName", DbType.String, dr["DisplayName"]);
			this.sqlParameters[1] = access.GetParameter("@Operator", DbType.String, dr["Operator"]);
			this.sqlParameters[2] = access.GetParameter("@FieldValue", DbType.String, dr["FieldValue"]);
			this.sqlParameters[3] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			this.sqlParameters[4] = access.GetParameter("@ConditionID", DbType.Int32, dr["ConditionID"]);
			this.sqlParameters[5] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
			this.sqlParameters[6] = access.GetParameter("@FieldType", DbType.Int32, dr["FieldType"]);
		}

		/// <summary>
		/// Key values come from DataRowVersion.Original because a DataRow marked Deleted throws
		/// when its current values are read. The original version still holds the key the row was
		/// loaded with.
		/// </summary>
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			this.sqlCommand.Append("DELETE FROM EmailRuleConditionFields");
			this.sqlCommand.Append(" WHERE ProjectID = @ProjectID AND ConditionID = @ConditionID AND FieldID = @FieldID AND FieldType = @FieldType");

			this.sqlParameters = new IDataParameter[4];
			this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
			this.sqlParameters[1] = access.GetParameter("@ConditionID", DbType.Int32, dr["ConditionID", DataRowVersion.Original]);
			this.sqlParameters[2] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID", DataRowVersion.Original]);
			this.sqlParameters[3] = access.GetParameter("@FieldType", DbType.Int32, dr["FieldType", DataRowVersion.Original]);
		}

		/// <summary>
		/// Copies every row of the template project into the new one, rewriting only ProjectID. For
		/// example, if project 4 has three condition fields, CopyRecord(access, 4, 9) produces
		/// three rows with ProjectID 9 and identical ConditionID, FieldID, FieldType and text
		/// columns. A template with no rows inserts nothing.
		/// </summary>
		public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
		{
			this.sqlCommand.Append("INSERT INTO EmailRuleConditionFields(ProjectID,ConditionID,FieldID,FieldType ");
			this.sqlCommand.Append(",DisplayName,Operator,FieldValue)(SELECT @newProjectID,ConditionID,FieldID ");
			this.sqlCommand.Append(",FieldType,DisplayName,Operator,FieldValue ");
			this.sqlCommand.Append("  FROM EmailRuleConditionFields WHERE ProjectID = @templateProjectID) ");

			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
			this.sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
		}


		/// <summary>
		/// Name of the one table that every statement in this class targets, exposed to the base
		/// class.
		/// </summary>
		protected override string TableName
		{
			get { return "EmailRuleConditionFields"; }
		}
	}
}
