/*
 * Builds SQL for EventAutoCreate, which holds, per project, event template and state, whether
 * events are auto-created plus a query condition and a create option. Each method appends one
 * statement to the inherited sqlCommand and sets sqlParameters; nothing here opens a connection or
 * executes anything. Update and delete identify a row by ProjectID, EventTemplateID and StateID
 * together. Insert and update bind all seven columns, while delete binds only the three key
 * columns.
 */
using System;
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
	/// <summary>
	/// EventAutoCreateAccess 的摘要描述。
	/// </summary>
	internal class EventAutoCreateAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{

		/// <summary>
		/// Table name this access class reports through the BaseAccess TableName override.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return "EventAutoCreate";
			}
		}

		/// <summary>
		/// 查詢表name="EventAutoCreate" SQL語句
		/// </summary>
		public void SelectRecord(DBAccess access,int projectID)
		{
			// Reads every stored setting for one project; the verbatim string keeps its line
			// breaks and indentation, which SQL treats as plain whitespace.
			sqlCommand.Append(

			@"Select
                                    ProjectID,
                                    EventTemplateID,
                                    StateID,
                                    IfAutoCreate,
                                    QueryConditionID,
                                    QueryCondition,
                                    CreateOption
                                    From EventAutoCreate
                                    Where ProjectID=@projectID");

			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@projectID",DbType.Int32,projectID);
		}


		/// <summary>
		/// 插入表name="EventAutoCreate" 一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">要插入的一行記錄</param>
		public void AddRecord(DBAccess access,DataRow dr)
		{
			// Placeholders follow the column list one to one, so a new column needs an entry in
			// both lists and in the parameter array below.
			sqlCommand.Append(
			@"Insert into EventAutoCreate
                                                        (ProjectID,
                                                        EventTemplateID,
                                                        StateID,
                                                        IfAutoCreate,
                                                        QueryConditionID,
                                                        QueryCondition,
                                                        CreateOption)
                                                        Values
                                                        (@projectID,
                                                        @eventTemplateID,
                                                        @stateID,
                                                        @ifAutoCreate,
                                                        @queryConditionID,
                                                        @queryCondition,
                                                        @createOption)");

			// Sized for the seven placeholders; adding a column means raising this count as well
			// as adding an entry.
			sqlParameters = new IDataParameter[7];
			sqlParameters[0] = access.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@eventTemplateID",DbType.Int32,dr["EventTemplateID"]);
			sqlParameters[2] = access.GetParameter("@stateID",DbType.Int32,dr["StateID"]);
			sqlParameters[3] = access.GetParameter("@ifAutoCreate",DbType.Int32,dr["IfAutoCreate"]);
			sqlParameters[4] = access.GetParameter("@queryConditionID",DbType.Int32,dr["QueryConditionID"]);
			// QueryCondition is the only text column; every other value, IfAutoCreate included, is
			// sent as Int32.
			sqlParameters[5] = access.GetParameter("@queryCondition",DbType.String,dr["QueryCondition"]);
			sqlParameters[6] = access.GetParameter("@createOption",DbType.Int32,dr["CreateOption"]);

		}

		/// <summary>
		/// 更新表name="EventAutoCreate" 的一行記錄
		/// </summary>
		/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
		/// <param name="dr">更新後的一行記錄</param>
		public void UpdateRecord(DBAccess access,DataRow dr)
		{
			// The key columns are not in the SET list, so an update can change the four settings
			// but never move a row to another project, template or state.
			sqlCommand.Append(
			@"Update EventAutoCreate 
                                                    Set
                                                    IfAutoCreate=@ifAutoCreate,
                                                    QueryConditionID=@queryConditionID,
                                                    QueryCondition=@queryCondition,
                                                    CreateOption=@createOption
                                                    Where ProjectID=@projectID AND EventTemplateID=@eventTemplateID AND StateID=@stateID");

			// Key values are read from the current row version, unlike DeleteRecord, which reads
			// Original.
			sqlParameters = new IDataParameter[7];
			sqlParameters[0] = access.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@eventTemplateID",DbType.Int32,dr["EventTemplateID"]);
			sqlParameters[2] = access.GetParameter("@stateID",DbType.Int32,dr["StateID"]);
			sqlParameters[3] = access.GetParameter("@ifAutoCreate",DbType.Int32,dr["IfAutoCreate"]);
			sqlParameters[4] = access.GetParameter("@queryConditionID",DbType.Int32,dr["QueryConditionID"]);
			sqlParameters[5] = access.GetParameter("@queryCondition",DbType.String,dr["QueryCondition"]);
			sqlParameters[6] = access.GetParameter("@createOption",DbType.Int32,dr["CreateOption"]);



		}
		

			/// <summary>
			/// 刪除表name="EventAutoCreate" 的一行記錄
			/// </summary>
			/// <param name="access">ZentaTix.Windows.Framework.DataAccess.DBAccess</param>
			/// <param name="dr">刪除前的記錄，根據刪除前一行中的主鍵值來刪除表中的相應記錄</param>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			// Removes the single row matching all three key values; rows for other states of the
			// same template stay.
			sqlCommand.Append(
			@"Delete From EventAutoCreate
                                Where ProjectID=@projectID AND EventTemplateID=@eventTemplateID AND StateID=@stateID");

			// Original is read because a Deleted row throws on its current values; it also yields
			// the key as loaded rather than any edited value.
			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@projectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@eventTemplateID",DbType.Int32,dr["EventTemplateID",DataRowVersion.Original]);
			sqlParameters[2] = access.GetParameter("@stateID",DbType.Int32,dr["StateID",DataRowVersion.Original]);
		}
	}
}
