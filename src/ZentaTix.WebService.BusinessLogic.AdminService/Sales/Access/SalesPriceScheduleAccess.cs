/*
 * Builds parameterized SQL for the SalesPriceSchedule table, whose rows are keyed by BaseProjectID
 * and PriceScheduleID. The select, insert and update statements carry the same six columns. The
 * delete statement also clears matching rows from three related price tables in one batch. Each
 * method appends to the inherited sqlCommand and replaces sqlParameters; the SQL is run elsewhere.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    public class SalesPriceScheduleAccess : BaseAccess
    {

        #region BaseAccess Members
        protected override string TableName
        {
            get { return "SalesPriceSchedule"; }
        }
        #endregion

        #region Specific methods
        //Get records
        public void SelectSalesPriceSchedules(DBAccess dbAccess, int projectID)
        {
            sqlCommand.Append(@"SELECT 
									BaseProjectID,
									PriceScheduleID,
									IfAllProductLines,
									PriceScheduleName,
									AssetEditionID,
									SalesScheduleType
								FROM SalesPriceSchedule
								WHERE BaseProjectID=@projectID");

            // The single parameter is named @projectID but filters the BaseProjectID column.
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);            
        }
        //Insert record.
        public void AddSalesPriceSchedules(DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"INSERT INTO SalesPriceSchedule
										   (BaseProjectID,
											PriceScheduleID,
											IfAllProductLines,
											PriceScheduleName,
											AssetEditionID,
											SalesScheduleType)
									 VALUES
										   (@baseProjectID,
											@priceScheduleID,
											@ifAllProductLines,
											@priceScheduleName,
											@assetEditionID,
											@salesScheduleType)");

            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = dbAccess.GetParameter("@baseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
            // IfAllProductLines is passed as an Int32 parameter, like the ID columns.
            sqlParameters[2] = dbAccess.GetParameter("@ifAllProductLines", DbType.Int32, dr["IfAllProductLines"]);
            sqlParameters[3] = dbAccess.GetParameter("@priceScheduleName", DbType.String, dr["PriceScheduleName"]);
            sqlParameters[4] = dbAccess.GetParameter("@assetEditionID", DbType.Int32, dr["AssetEditionID"]);
            sqlParameters[5] = dbAccess.GetParameter("@salesScheduleType", DbType.Int32, dr["SalesScheduleType"]);
        }
        //Update record.
        public void UpdateSalesPriceSchedules(DBAccess dbAccess, DataRow dr)
        {
            // The two key columns appear only in WHERE. The statement changes the other four
            // columns and finds the stored row by the row's current key values.
            sqlCommand.Append(@"UPDATE SalesPriceSchedule
								   SET IfAllProductLines = @ifAllProductLines,
									   PriceScheduleName = @priceScheduleName,
									   AssetEditionID = @assetEditionID,
									   SalesScheduleType = @salesScheduleType
								 WHERE BaseProjectID=@baseProjectID AND PriceScheduleID=@priceScheduleID");

            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = dbAccess.GetParameter("@baseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
            sqlParameters[2] = dbAccess.GetParameter("@ifAllProductLines", DbType.Int32, dr["IfAllProductLines"]);
            sqlParameters[3] = dbAccess.GetParameter("@priceScheduleName", DbType.String, dr["PriceScheduleName"]);
            sqlParameters[4] = dbAccess.GetParameter("@assetEditionID", DbType.Int32, dr["AssetEditionID"]);
            sqlParameters[5] = dbAccess.GetParameter("@salesScheduleType", DbType.Int32, dr["SalesScheduleType"]);
        }
        //Delete record.
        public void DeleteSalesPriceSchedules(DBAccess dbAccess, DataRow dr)
        {
            // Four DELETE statements are joined with semicolons into one command text and share
            // the two parameters. The first and last filter on BaseProjectID and the middle two on
            // ProjectID, all with the same value, so the schedule and its asset prices, volume
            // prices and applicability rows go together.
            sqlCommand.Append(@"DELETE FROM SalesPriceSchedule
									   WHERE BaseProjectID=@projectID
									   AND PriceScheduleID=@priceScheduleID;");

            sqlCommand.Append(@"DELETE FROM SalesOrderTemptAssetPrice
									   WHERE ProjectID = @projectID 
									   AND PriceScheduleID = @priceScheduleID;");

            sqlCommand.Append(@"DELETE FROM SalesOrderTemptAssetVolPrice
									   WHERE ProjectID=@projectID
									   AND PriceScheduleID=@priceScheduleID;");

            sqlCommand.Append(@"DELETE FROM SalesPriceScheduleApplicable
									   WHERE BaseProjectID=@projectID
									   AND PriceScheduleID=@priceScheduleID");
            
            sqlParameters = new IDataParameter[2];
            // Original values are read because the row is expected to be in the Deleted state,
            // where current values cannot be read. A newly added row has no Original version, and
            // reading it here throws.
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["BaseProjectID", DataRowVersion.Original]);
            sqlParameters[1] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID", DataRowVersion.Original]);
        }
        #endregion
    }
}
