/*
 * Builds parameterized SQL for the SalesOrderTemptUpgdVolPrice table, whose rows hold a quantity
 * range with a unit price, keyed by project, price row, price schedule and product upgrade. The
 * select reads all rows of a project, and insert, update and delete each take one DataRow. Every
 * method appends to the inherited sqlCommand and replaces sqlParameters, leaving execution to the
 * caller.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Xml.Serialization;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	internal class SalesOrderTemptUpgdVolPriceAccess:BaseAccess
	{
		/// <summary>
		/// Returns every price range of the project across all schedules and upgrades. No ORDER BY
		/// is applied, so ranges come back in whatever order the database returns them.
		/// </summary>
		public void SelectSalesOrderTemptUpgdVolPrice(DBAccess dbAccess,int projectID)
		{
			sqlCommand.Append(@"SELECT ProjectID,
									  PUpgradeVolumeSalesPriceID,
									  PriceScheduleID,
									  ProductUpgradeID,
									  QuantityFrom,
									  QuantityTo,
									  UnitPrice
								FROM SalesOrderTemptUpgdVolPrice
								WHERE ProjectID=@projectID");

			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,projectID)
						  };
		}
		/// <summary>
		/// QuantityFrom and QuantityTo are written exactly as the row holds them. This method
		/// applies no check on the range bounds or on overlap with other ranges of the same
		/// schedule and upgrade.
		/// </summary>
		public void InsertSalesOrderTemptUpgdVolPrice(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"INSERT INTO SalesOrderTemptUpgdVolPrice
										   (ProjectID,
										   PUpgradeVolumeSalesPriceID,
										   PriceScheduleID,
										   ProductUpgradeID,
										   QuantityFrom,
										   QuantityTo,
										   UnitPrice)
									 VALUES
										   (@projectID, 
										   @pUpgradeVolumeSalesPriceID, 
										   @priceScheduleID, 
										   @productUpgradeID, 
										   @quantityFrom, 
										   @quantityTo, 
										   @unitPrice)");

			// Every value but UnitPrice is sent as Int32; UnitPrice is sent as Double, so a
			// fractional price in the row is kept.
			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,dr["ProjectID"]),
							dbAccess.GetParameter("@pUpgradeVolumeSalesPriceID",System.Data.DbType.Int32,dr["PUpgradeVolumeSalesPriceID"]),
							dbAccess.GetParameter("@priceScheduleID",System.Data.DbType.Int32,dr["PriceScheduleID"]),
							dbAccess.GetParameter("@productUpgradeID",System.Data.DbType.Int32,dr["ProductUpgradeID"]),
							dbAccess.GetParameter("@quantityFrom",System.Data.DbType.Int32,dr["QuantityFrom"]),
							dbAccess.GetParameter("@quantityTo",System.Data.DbType.Int32,dr["QuantityTo"]),
							dbAccess.GetParameter("@unitPrice",System.Data.DbType.Double,dr["UnitPrice"])
						  };
		}
		/// <summary>
		/// Only the range bounds and the price are rewritten, and all four key columns form the
		/// WHERE. For a row with key 5, 10, 3 and 7 whose UnitPrice changed from 12.5 to 11, the
		/// statement sets UnitPrice to 11 on the stored row with that key.
		/// </summary>
		public void UpdateSalesOrderTemptUpgdVolPrice(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"UPDATE SalesOrderTemptUpgdVolPrice
								   SET  
									  QuantityFrom = @quantityFrom, 
									  QuantityTo = @quantityTo, 
									  UnitPrice = @unitPrice
								WHERE  ProjectID = @projectID AND  PUpgradeVolumeSalesPriceID = @pUpgradeVolumeSalesPriceID
									AND PriceScheduleID = @priceScheduleID AND ProductUpgradeID = @productUpgradeID");
			// UnitPrice again goes as Double, matching the insert, while the bounds and keys stay
			// Int32.
			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,dr["ProjectID"]), 
							dbAccess.GetParameter("@pUpgradeVolumeSalesPriceID",System.Data.DbType.Int32,dr["PUpgradeVolumeSalesPriceID"]), 
							dbAccess.GetParameter("@priceScheduleID",System.Data.DbType.Int32,dr["PriceScheduleID"]),
							dbAccess.GetParameter("@productUpgradeID",System.Data.DbType.Int32,dr["ProductUpgradeID"]), 
							dbAccess.GetParameter("@quantityFrom",System.Data.DbType.Int32,dr["QuantityFrom"]), 
							dbAccess.GetParameter("@quantityTo",System.Data.DbType.Int32,dr["QuantityTo"]), 
							dbAccess.GetParameter("@unitPrice",System.Data.DbType.Double,dr["UnitPrice"])
						  };

		}
		public void DeleteSalesOrderTemptUpgdVolPrice(DBAccess dbAccess,DataRow dr)
		{
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptUpgdVolPrice
									WHERE  ProjectID = @projectID AND  PUpgradeVolumeSalesPriceID = @pUpgradeVolumeSalesPriceID
										AND PriceScheduleID = @priceScheduleID AND ProductUpgradeID = @productUpgradeID");

			// The key is taken from DataRowVersion.Original because a deleted DataRow throws when
			// its current values are read. All four key columns must match for the stored row to
			// be removed.
			sqlParameters=new IDataParameter[]
						  {
							dbAccess.GetParameter("@projectID",System.Data.DbType.Int32,dr["ProjectID",DataRowVersion.Original]), 
							dbAccess.GetParameter("@pUpgradeVolumeSalesPriceID",System.Data.DbType.Int32,dr["PUpgradeVolumeSalesPriceID",DataRowVersion.Original]), 
							dbAccess.GetParameter("@priceScheduleID",System.Data.DbType.Int32,dr["PriceScheduleID",DataRowVersion.Original]),
							dbAccess.GetParameter("@productUpgradeID",System.Data.DbType.Int32,dr["ProductUpgradeID",DataRowVersion.Original]) 
						  };
		}

		protected override string TableName
		{
			get
			{
				return "SalesOrderTemptUpgdVolPrice";
			}
		}

	}
}
