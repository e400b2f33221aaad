/*
 * Builds the parameterized SQL for listing, inserting, updating and deleting rows of
 * SalesOrderTemptUpgdPrice, where a row is identified by ProjectID, ProductUpgradeID and
 * PriceScheduleID together. Each method writes its statement into the inherited sqlCommand buffer
 * and replaces sqlParameters, leaving execution to the caller. Insert and update take values from
 * a DataRow by column name. Delete reads the row's original values, so it works on rows already
 * marked Deleted.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    public class SalesOrderTemptUpgdPriceAccess : BaseAccess
    {
        protected override string TableName
        {
            get
            {
                return "SalesOrderTemptUpgdPrice";
            }
        }

        public void SelectSalesOrderTemptUpgdPrice(DBAccess dbAccess, int projectID)
        {
            // Lists the ten columns by name instead of using *, so the result always has this
            // column set and order.
            sqlCommand.Append(@"SELECT ProjectID,
									  ProductUpgradeID,
									  PriceScheduleID,
									  UnitPrice,
									  IfTaxable,
									  IfSupportVolumePrice,
									  PriceOption,
									  IfDiscountWithAnyPlan,
									  StdDiscountWithSupport,
									  SalesPercentage
								FROM SalesOrderTemptUpgdPrice
								WHERE ProjectID=@projectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }

        public void InsertSalesOrderTemptUpgdPrice(DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"INSERT INTO SalesOrderTemptUpgdPrice
										   (ProjectID,
										   ProductUpgradeID,
										   PriceScheduleID,
										   UnitPrice,
										   IfTaxable,
										   IfSupportVolumePrice,
										   PriceOption,
										   IfDiscountWithAnyPlan,
										   StdDiscountWithSupport,
										   SalesPercentage)
									 VALUES
										   (@projectID,
										   @productUpgradeID,
										   @priceScheduleID,
										   @unitPrice,
										   @ifTaxable,
										   @ifSupportVolumePrice,
										   @priceOption,
										   @ifDiscountWithAnyPlan,
										   @stdDiscountWithSupport,
										   @salesPercentage)");

            // UnitPrice is the only Double parameter; the other nine, including
            // StdDiscountWithSupport and SalesPercentage, are declared Int32.
            sqlParameters = new IDataParameter[10];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@productUpgradeID", DbType.Int32, dr["ProductUpgradeID"]);
            sqlParameters[2] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
            sqlParameters[3] = dbAccess.GetParameter("@unitPrice", DbType.Double, dr["UnitPrice"]);
            sqlParameters[4] = dbAccess.GetParameter("@ifTaxable", DbType.Int32, dr["IfTaxable"]);
            sqlParameters[5] = dbAccess.GetParameter("@ifSupportVolumePrice", DbType.Int32, dr["IfSupportVolumePrice"]);
            sqlParameters[6] = dbAccess.GetParameter("@priceOption", DbType.Int32, dr["PriceOption"]);
            sqlParameters[7] = dbAccess.GetParameter("@ifDiscountWithAnyPlan", DbType.Int32, dr["IfDiscountWithAnyPlan"]);
            sqlParameters[8] = dbAccess.GetParameter("@stdDiscountWithSupport", DbType.Int32, dr["StdDiscountWithSupport"]);
            sqlParameters[9] = dbAccess.GetParameter("@salesPercentage", DbType.Int32, dr["SalesPercentage"]);
        }

        public void UpdateSalesOrderTemptUpgdPrice(DBAccess dbAccess, DataRow dr)
        {
            // Only the seven price settings are changed. The three key columns appear only in the
            // WHERE clause and take the row's current values, so editing a key in the DataRow
            // sends the update to another row instead of renaming this one. For example, a row
            // loaded with ProjectID 5, ProductUpgradeID 12 and PriceScheduleID 3, whose
            // PriceScheduleID is then set to 4, updates the row keyed 5, 12, 4 if one exists.
            sqlCommand.Append(@"UPDATE SalesOrderTemptUpgdPrice
								   SET 
									  UnitPrice = @unitPrice,
									  IfTaxable = @ifTaxable,
									  IfSupportVolumePrice = @ifSupportVolumePrice,
									  PriceOption = @priceOption,
									  IfDiscountWithAnyPlan = @ifDiscountWithAnyPlan,
									  StdDiscountWithSupport = @stdDiscountWithSupport,
									  SalesPercentage = @salesPercentage
								WHERE ProjectID = @projectID AND ProductUpgradeID = @productUpgradeID
									AND PriceScheduleID = @priceScheduleID");

            // All ten parameters are created, the three key ones included, because the WHERE
            // clause needs them.
            sqlParameters = new IDataParameter[10];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@productUpgradeID", DbType.Int32, dr["ProductUpgradeID"]);
            sqlParameters[2] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
            sqlParameters[3] = dbAccess.GetParameter("@unitPrice", DbType.Double, dr["UnitPrice"]);
            sqlParameters[4] = dbAccess.GetParameter("@ifTaxable", DbType.Int32, dr["IfTaxable"]);
            sqlParameters[5] = dbAccess.GetParameter("@ifSupportVolumePrice", DbType.Int32, dr["IfSupportVolumePrice"]);
            sqlParameters[6] = dbAccess.GetParameter("@priceOption", DbType.Int32, dr["PriceOption"]);
            sqlParameters[7] = dbAccess.GetParameter("@ifDiscountWithAnyPlan", DbType.Int32, dr["IfDiscountWithAnyPlan"]);
            sqlParameters[8] = dbAccess.GetParameter("@stdDiscountWithSupport", DbType.Int32, dr["StdDiscountWithSupport"]);
            sqlParameters[9] = dbAccess.GetParameter("@salesPercentage", DbType.Int32, dr["SalesPercentage"]);
        }

        public void DeleteSalesOrderTemptUpgdPrice(DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"DELETE FROM SalesOrderTemptUpgdPrice
									WHERE ProjectID = @projectID AND ProductUpgradeID = @productUpgradeID
										AND PriceScheduleID = @priceScheduleID");

            sqlParameters = new IDataParameter[3];
            // Original values are used since a row already marked Deleted has no readable current
            // version. The three-part key then deletes exactly the one stored price row it was
            // loaded from, or nothing if that row is already gone.
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = dbAccess.GetParameter("@productUpgradeID", DbType.Int32, dr["ProductUpgradeID", DataRowVersion.Original]);
            sqlParameters[2] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID", DataRowVersion.Original]);
        }

    }
}
