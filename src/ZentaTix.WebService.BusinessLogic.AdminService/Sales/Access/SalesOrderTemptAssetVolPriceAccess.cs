/*
 * Stages parameterized SQL for SalesOrderTemptAssetVolPrice, one statement per call, without
 * executing it. Each method appends its text to the inherited sqlCommand and swaps in a fresh
 * sqlParameters array built through DBAccess. A row is identified by four columns: ProjectID,
 * VolumeSalesPriceID, PriceScheduleID and AssetTemplateID. The other three columns, QuantityFrom,
 * QuantityTo and UnitPrice, are the only data the update can change. Callers pass a plain project
 * id to select and a DataRow, with columns named like the table's, to insert, update or delete.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	public class SalesOrderTemptAssetVolPriceAccess : BaseAccess
	{
		/// <summary>
		/// Returns all rows of one project: projectID 7 matches only rows whose ProjectID is 7, and
		/// an id with no rows gives an empty result.
		/// </summary>
		public void SelectSalesOrderTemptAssetVolPrice(DBAccess dbAccess, int projectID)
		{
			sqlCommand.Append(@"SELECT 
									ProjectID,
									VolumeSalesPriceID,
									PriceScheduleID,
									AssetTemplateID,
									QuantityFrom,
									QuantityTo,
									UnitPrice
								FROM SalesOrderTemptAssetVolPrice
								WHERE ProjectID=@projectID");

			sqlParameters = new IDataParameter[1];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
		}

		public void AddSalesOrderTemptAssetVolPrice(DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(@"INSERT INTO SalesOrderTemptAssetVolPrice
										   (ProjectID,
										   VolumeSalesPriceID,
										   PriceScheduleID,
										   AssetTemplateID,
										   QuantityFrom,
										   QuantityTo,
										   UnitPrice)
									 VALUES
										   (@projectID,
										   @volumeSalesPriceID,
										   @priceScheduleID,
										   @assetTemplateID,
										   @quantityFrom,
										   @quantityTo,
										   @unitPrice)");

			// Seven parameters, one for each placeholder in the VALUES list. The order in the
			// array follows the column list, though matching is by name.
			sqlParameters = new IDataParameter[7];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@volumeSalesPriceID", DbType.Int32, dr["VolumeSalesPriceID"]);
			sqlParameters[2] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
			sqlParameters[3] = dbAccess.GetParameter("@assetTemplateID", DbType.Int32, dr["AssetTemplateID"]);
			sqlParameters[4] = dbAccess.GetParameter("@quantityFrom", DbType.Int32, dr["QuantityFrom"]);
			sqlParameters[5] = dbAccess.GetParameter("@quantityTo", DbType.Int32, dr["QuantityTo"]);
			// UnitPrice is bound as Double while every other column here is Int32.
			sqlParameters[6] = dbAccess.GetParameter("@unitPrice", DbType.Double, dr["UnitPrice"]);
		}

		/// <summary>
		/// Only the quantity band and unit price are set. The four identifying columns are read
		/// from the row's current values and used solely in the WHERE clause, so all four must hold
		/// the stored key for the update to hit a row.
		/// </summary>
		public void UpdateSalesOrderTemptAssetVolPrice(DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(@"UPDATE SalesOrderTemptAssetVolPrice
								   SET QuantityFrom = @quantityFrom,
									   QuantityTo = @quantityTo,
									   UnitPrice = @unitPrice
								 WHERE ProjectID=@projectID AND VolumeSalesPriceID=@volumeSalesPriceID
								 AND PriceScheduleID=@priceScheduleID AND AssetTemplateID=@assetTemplateID");

			// Same seven-parameter layout as the insert: four for the WHERE clause, three for SET.
			sqlParameters = new IDataParameter[7];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@volumeSalesPriceID", DbType.Int32, dr["VolumeSalesPriceID"]);
			sqlParameters[2] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
			sqlParameters[3] = dbAccess.GetParameter("@assetTemplateID", DbType.Int32, dr["AssetTemplateID"]);
			sqlParameters[4] = dbAccess.GetParameter("@quantityFrom", DbType.Int32, dr["QuantityFrom"]);
			sqlParameters[5] = dbAccess.GetParameter("@quantityTo", DbType.Int32, dr["QuantityTo"]);
			sqlParameters[6] = dbAccess.GetParameter("@unitPrice", DbType.Double, dr["UnitPrice"]);
		}

		public void DeleteSalesOrderTemptAssetVolPrice(DBAccess dbAccess, DataRow dr)
		{
			// All four identifying columns are needed, because a narrower WHERE clause would
			// remove every band that shares the remaining columns.
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptAssetVolPrice
									   WHERE ProjectID=@projectID AND VolumeSalesPriceID=@volumeSalesPriceID
									   AND PriceScheduleID=@priceScheduleID AND AssetTemplateID=@assetTemplateID");

			sqlParameters = new IDataParameter[4];

			// Values come from DataRowVersion.Original because reading current values of a deleted
			// DataRow throws.
			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
			sqlParameters[1] = dbAccess.GetParameter("@volumeSalesPriceID", DbType.Int32, dr["VolumeSalesPriceID", DataRowVersion.Original]);
			sqlParameters[2] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID", DataRowVersion.Original]);
			sqlParameters[3] = dbAccess.GetParameter("@assetTemplateID", DbType.Int32, dr["AssetTemplateID", DataRowVersion.Original]);
		}

		/// <summary>
		/// Keep this equal to the table named in the SQL strings of this class.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return ("SalesOrderTemptAssetVolPrice");
			}
		}
	}
}
