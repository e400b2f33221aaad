/*
 * Builds SQL for SalesOrderTemptShipping, whose rows tie a project's sales order template to a
 * ship method with a DisplayOrderNo. Each method appends one statement to the inherited sqlCommand
 * and fills sqlParameters with exactly as many entries as that statement has placeholders. Update
 * and delete identify a row by ProjectID, SalesOrderTemplateID and ShipMethodID together.
 */
using System;
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	/// <summary>
	/// SalesOrderTemptShipping 的摘要描述。
	/// </summary>
	public class SalesOrderTemptShippingAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		#region public methods

		public void SelectSalesOrderTemptShipping(DBAccess dbAccess, int projectID)
		{
			// Returns only the four listed columns, and only for the single project passed in.
			this.sqlCommand.Append(@"SELECT ProjectID,
											  SalesOrderTemplateID,
											  ShipMethodID,
											  DisplayOrderNo
									FROM SalesOrderTemptShipping
									WHERE ProjectID=@projectID");
			this.sqlParameters	= new IDataParameter[1];
			this.sqlParameters[0] = dbAccess.GetParameter ( "@projectID", DbType.Int32, projectID );
		}

		public void InsertSalesOrderTemptShipping(DBAccess dbAccess, DataRow dr)
		{
			this.sqlCommand.Append(@"INSERT INTO SalesOrderTemptShipping
											   (ProjectID,
											   SalesOrderTemplateID,
											   ShipMethodID,
											   DisplayOrderNo)
										 VALUES
											   (@projectID,
											   @salesOrderTemplateID,
											   @shipMethodID,
											   @displayOrderNo)");
			// All four values are read from the row's current version and sent as Int32.
			this.sqlParameters	= new IDataParameter[4];
			this.sqlParameters[0]	= dbAccess.GetParameter ( "@projectID", DbType.Int32, dr["ProjectID"] );
			this.sqlParameters[1]	= dbAccess.GetParameter ( "@salesOrderTemplateID", DbType.Int32, dr["SalesOrderTemplateID"] );
			this.sqlParameters[2]	= dbAccess.GetParameter ( "@shipMethodID", DbType.Int32, dr["ShipMethodID"] );
			this.sqlParameters[3] = dbAccess.GetParameter ( "@displayOrderNo", DbType.Int32, dr["DisplayOrderNo"] );
		}

		public void UpdateSalesOrderTemptShipping(DBAccess dbAccess, DataRow dr)
		{
			// Only DisplayOrderNo is written; the three key values, taken from the current row
			// version, serve only to locate the row.
			this.sqlCommand.Append (@"UPDATE SalesOrderTemptShipping
									   SET 
										  DisplayOrderNo = @displayOrderNo
									 WHERE ProjectID = @projectID AND SalesOrderTemplateID = @salesOrderTemplateID
										AND ShipMethodID = @shipMethodID");
			this.sqlParameters	= new IDataParameter[4];
			this.sqlParameters[0]	= dbAccess.GetParameter ( "@projectID", DbType.Int32, dr["ProjectID"] );
			this.sqlParameters[1]	= dbAccess.GetParameter ( "@salesOrderTemplateID", DbType.Int32, dr["SalesOrderTemplateID"] );
			this.sqlParameters[2]	= dbAccess.GetParameter ( "@shipMethodID", DbType.Int32, dr["ShipMethodID"] );
			this.sqlParameters[3] = dbAccess.GetParameter ( "@displayOrderNo", DbType.Int32, dr["DisplayOrderNo"] );
		}

		public void DeleteSalesOrderTemptShipping(DBAccess dbAccess, DataRow dr)
		{
			this.sqlCommand.Append(@"DELETE FROM SalesOrderTemptShipping
									WHERE ProjectID = @projectID AND SalesOrderTemplateID = @salesOrderTemplateID
										AND ShipMethodID = @shipMethodID");
			// Key values come from DataRowVersion.Original because a row marked Deleted throws
			// when its current values are read; Original also gives the key as it was loaded, e.g.
			// a row loaded with ShipMethodID 3 and later edited to 4 still deletes the stored 3.
			this.sqlParameters	= new IDataParameter[3];
			this.sqlParameters[0]	= dbAccess.GetParameter ( "@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original] );
			this.sqlParameters[1]	= dbAccess.GetParameter ( "@salesOrderTemplateID", DbType.Int32, dr["SalesOrderTemplateID", DataRowVersion.Original] );
			this.sqlParameters[2]	= dbAccess.GetParameter ( "@shipMethodID", DbType.Int32, dr["ShipMethodID", DataRowVersion.Original] );
		}

		#endregion

		#region Protect/Private Properties/Method

		/// <summary>
		/// 設置預設的資料表名稱
		/// </summary>
		protected override string TableName
		{
			// Name returned for the base TableName contract.
			get
			{
				return "SalesOrderTemptShipping";
			}
		}

		#endregion
	}
}
