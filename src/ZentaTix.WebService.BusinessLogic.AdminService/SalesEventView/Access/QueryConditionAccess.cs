/*
 * Builds parameterized SQL for the QueryCondition table, whose rows hold a field, a selection type
 * and a selections string for a condition within a project. The methods cover a per-project read,
 * an insert and a delete. Each appends to the inherited sqlCommand and replaces sqlParameters.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Xml.Serialization;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
	internal class QueryConditionAccess:BaseAccess
	{

		protected override string TableName
		{
			get
			{
				return "QueryCondition";
			}
		}

		/// <summary>
		/// The column list is explicit, so the returned rows carry exactly these five columns in
		/// this order, whatever else the table holds.
		/// </summary>
		public void SelectRecord(DBAccess access,int projectID)
		{
			sqlCommand.Append(@"Select
                                    ProjectID,
                                    QConditionID,
                                    QCFieldID,
                                    QCSelectionType,
                                    QCSelections
                                    From QueryCondition
                                    Where ProjectID=@projectID");
			sqlParameters = new IDataParameter[]
                                {
                                    access.GetParameter("@projectID", DbType.Int32, projectID)
                                };

		}
		/// <summary>
		/// QCSelections is the only string value and is passed whole, so any structure inside it is
		/// left to whoever writes and reads it. The other four columns go as Int32.
		/// </summary>
		public void AddRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append(@"Insert into QueryCondition
                                                        (ProjectID,
                                                        QConditionID,
                                                        QCFieldID,
                                                        QCSelectionType,
                                                        QCSelections)
                                                        Values
                                                        (@projectID,
                                                        @qConditionID,
                                                        @qCFieldID,
                                                        @qCSelectionType,
                                                        @qCSelections)");
			sqlParameters = new IDataParameter[]
                            {
                                    access.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]),
                                    access.GetParameter("@qConditionID", DbType.Int32, dr["QConditionID"]),
                                    access.GetParameter("@qCFieldID",DbType.Int32, dr["QCFieldID"]),
                                    access.GetParameter("@qCSelectionType",DbType.Int32, dr["QCSelectionType"]),
                                    access.GetParameter("@qCSelections",DbType.String, dr["QCSelections"])
                            };

		}
		public void UpdateRecord(DBAccess access,DataRow dr)
		{

		}
		/// <summary>
		/// The row is matched on ProjectID, QConditionID and QCFieldID only, so every stored row
		/// with those three values is removed, whatever its QCSelectionType or QCSelections.
		/// </summary>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			sqlCommand.Append(@"Delete From QueryCondition
                                Where ProjectID=@projectID AND QConditionID=@qConditionID AND QCFieldID=@qCFieldID");
			// DataRowVersion.Original is read because a deleted DataRow throws on its current
			// values, so the key used is the one the row had when it was loaded.
			sqlParameters = new IDataParameter[]
                                {
                                    access.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]),
                                    access.GetParameter("@qConditionID", DbType.Int32, dr["QConditionID", DataRowVersion.Original]),
                                    access.GetParameter("@qCFieldID", DbType.Int32, dr["QCFieldID", DataRowVersion.Original])
                                };
		}
	}
}
