/*
 * Builds the SQL text and parameter arrays for reading, adding, changing, deleting and copying
 * EmailNotificationTrigger rows. Each method only appends SQL to the inherited sqlCommand buffer
 * and sets sqlParameters from its arguments or a DataRow; none of them runs anything itself.
 * Because the builders append rather than assign, calling two of them on one instance without the
 * buffer being cleared between calls would join their SQL.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
	/// <summary>
	/// Rows are keyed by ProjectID plus TriggerID.
	/// </summary>
	public class EmailNotificationTriggerAccess : BaseAccess
	{
		/// <summary>
		/// The name returned here matches the table literal written into every statement below, so
		/// renaming the table means changing both.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return "EmailNotificationTrigger";
			}
		}

		/// <summary>
		/// No filter, so triggers from every project are returned.
		/// </summary>
		public void SelectRecord(DBAccess access)
		{
            sqlCommand.Append("SELECT * FROM EmailNotificationTrigger");
		}
		/// <summary>
		/// Returns the whole trigger list for one project.
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID)
		{
			sqlCommand.Append("SELECT * FROM EmailNotificationTrigger");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID");

			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
		}
        /// <summary>
        /// Filters on both key columns, so it targets a single trigger rather than the project's
        /// list.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int TriggerID)
        {
			sqlCommand.Append("SELECT * FROM EmailNotificationTrigger");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND TriggerID = @TriggerID");
			
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			sqlParameters[1] = access.GetParameter("@TriggerID",DbType.Int32,TriggerID);
        }

		/// <summary>
		/// TriggerID is supplied by the caller. ChangeFromValue and ChangeToValue are stored as
		/// strings whatever the type of FieldID's field.
		/// </summary>
		public void AddRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("INSERT INTO EmailNotificationTrigger(ProjectID,TriggerID,TriggerType,  ");
			sqlCommand.Append("TriggerName,FieldID,ChangeFromValue,ChangeToValue) VALUES   ");
            sqlCommand.Append("(@ProjectID, @TriggerID,@TriggerType,@TriggerName,@FieldID  ");
            sqlCommand.Append(",@ChangeFromValue,@ChangeToValue)  ");
		    
			// One parameter per column in the INSERT list; a new column needs a placeholder in the
			// SQL, a slot here and a larger array.
			sqlParameters = new IDataParameter[7];
			sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@TriggerID",DbType.Int32,dr["TriggerID"]);
            // TriggerType and FieldID are sent as Int32, so the row must hold integer values in
            // those columns.
            sqlParameters[2] = access.GetParameter("@TriggerType", DbType.Int32, dr["TriggerType"]);
			sqlParameters[3] = access.GetParameter("@TriggerName",DbType.String,dr["TriggerName"]);
			sqlParameters[4] = access.GetParameter("@FieldID",DbType.Int32,dr["FieldID"]);
			sqlParameters[5] = access.GetParameter("@ChangeFromValue",DbType.String,dr["ChangeFromValue"]);
            sqlParameters[6] = access.GetParameter("@ChangeToValue", DbType.String, dr["ChangeToValue"]);
        }

		public void UpdateRecord(DBAccess access,DataRow dr)
		{
			// Only the key pair identifies the row; TriggerID and ProjectID themselves are never
			// rewritten.
			sqlCommand.Append("UPDATE EmailNotificationTrigger SET TriggerType = @TriggerType,TriggerName = @TriggerName,FieldID = @FieldID,ChangeFromValue = @ChangeFromValue,ChangeToValue = @ChangeToValue");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND TriggerID = @TriggerID");
			
			// The five SET values fill the first slots and the two key values fill the last two.
			sqlParameters = new IDataParameter[7];
            sqlParameters[0] = access.GetParameter("@TriggerType", DbType.Int32, dr["TriggerType"]);			
			sqlParameters[1] = access.GetParameter("@TriggerName",DbType.String,dr["TriggerName"]);
			sqlParameters[2] = access.GetParameter("@FieldID",DbType.Int32,dr["FieldID"]);
			sqlParameters[3] = access.GetParameter("@ChangeFromValue",DbType.String,dr["ChangeFromValue"]);
			sqlParameters[4] = access.GetParameter("@ChangeToValue",DbType.String,dr["ChangeToValue"]);
            // Key values come from the current row version, so a changed key matches a different
            // row or none.
            sqlParameters[5] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[6] = access.GetParameter("@TriggerID",DbType.Int32,dr["TriggerID"]);
		}

		/// <summary>
		/// Builds a DELETE that matches on the ProjectID and TriggerID pair.
		/// </summary>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append("DELETE FROM EmailNotificationTrigger");
			sqlCommand.Append(" WHERE  ProjectID = @ProjectID AND TriggerID = @TriggerID");
            
			sqlParameters = new IDataParameter[2];
            // Original versions keep the delete aimed at the stored key even if the row was edited
            // first.
            sqlParameters[0] = access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@TriggerID", DbType.Int32, dr["TriggerID", DataRowVersion.Original]);
		}
		//复制通知触发记录
		public void CopyRecord(DBAccess access,int templateProjectID,int newProjectID)
		{
            // INSERT ... SELECT copies every trigger of the template project and changes only
            // ProjectID. For example, template project 3 with triggers 1 and 2 gives project 7 the
            // rows (7,1) and (7,2), with the same names, fields and values.
            sqlCommand.Append("INSERT INTO EmailNotificationTrigger(ProjectID,TriggerID,TriggerType,TriggerName ");
            sqlCommand.Append(",FieldID,ChangeFromValue,ChangeToValue) (SELECT @newProjectID,TriggerID,TriggerType ");
            sqlCommand.Append(",TriggerName,FieldID,ChangeFromValue,ChangeToValue ");
            sqlCommand.Append("  FROM EmailNotificationTrigger WHERE ProjectID = @templateProjectID) ");
			// newProjectID supplies the value for the copied rows, while templateProjectID chooses
			// which rows are read.
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@newProjectID",DbType.Int32,newProjectID);
			sqlParameters[1] = access.GetParameter("@templateProjectID",DbType.Int32,templateProjectID);
		}

	}
}
