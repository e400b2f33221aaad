/*
 * Builds SQL for the SalesPriceScheduleApplicable table. Each method appends to the inherited
 * sqlCommand and replaces sqlParameters, leaving execution to the caller. The select filters by
 * base project only, insert takes current row values, update changes the product line, and delete
 * matches on all three columns.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    /// <summary>
    /// Each row links a base project to a price schedule and a product line; base project, price
    /// schedule and the stored product line act as the key in update and delete.
    /// </summary>
    public class SalesPriceScheduleApplicableAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
    {


        public void SelectSalesPriceScheduleApplicable(DBAccess dbAccess, int projectID)
        {
            // The method parameter projectID is compared with BaseProjectID, so all schedule links
            // of that base project are returned.
            sqlCommand.Append(@"SELECT 
									BaseProjectID,
									PriceScheduleID,
									ProductLineID
								FROM SalesPriceScheduleApplicable
							    WHERE BaseProjectID=@projectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }




        public void AddSalesPriceScheduleApplicable(DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"INSERT INTO SalesPriceScheduleApplicable
										   (BaseProjectID,
											PriceScheduleID,
											ProductLineID)
									 VALUES
										   (@baseProjectID,
										   @priceScheduleID,
										   @productLineID)");
            // Values come from the row's current version, so this suits rows in the Added state.
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = dbAccess.GetParameter("@baseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
            sqlParameters[2] = dbAccess.GetParameter("@productLineID", DbType.Int32, dr["ProductLineID"]);
        }

        /// <summary>
        /// Only ProductLineID is changed; BaseProjectID and PriceScheduleID are read from current values, so an edited
        /// BaseProjectID or PriceScheduleID targets the new key and matches nothing.
        /// </summary>
        public void UpdateSalesPriceScheduleApplicable(DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"UPDATE SalesPriceScheduleApplicable
								   SET ProductLineID = @productLineID
								 WHERE BaseProjectID=@baseProjectID AND PriceScheduleID=@priceScheduleID
								   AND ProductLineID=@originalProductLineID");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = dbAccess.GetParameter("@baseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
            sqlParameters[2] = dbAccess.GetParameter("@productLineID", DbType.Int32, dr["ProductLineID"]);
            sqlParameters[3] = dbAccess.GetParameter("@originalProductLineID", DbType.Int32, dr["ProductLineID", DataRowVersion.Original]);
        }

        public void DeleteSalesPriceScheduleApplicable(DBAccess dbAccess, DataRow dr)
        {
            // Only rows whose three values all match are removed. The values come from the
            // original version because a Deleted row has no current version.
            sqlCommand.Append(@"DELETE FROM SalesPriceScheduleApplicable
									   WHERE BaseProjectID=@projectID
									   AND PriceScheduleID=@priceScheduleID
									   AND ProductLineID=@productLineID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["BaseProjectID", DataRowVersion.Original]);
            sqlParameters[1] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID", DataRowVersion.Original]);
            sqlParameters[2] = dbAccess.GetParameter("@productLineID", DbType.Int32, dr["ProductLineID", DataRowVersion.Original]);

        }

        protected override string TableName
        {
            get { return "SalesPriceScheduleApplicable"; }
        }
    }
}
