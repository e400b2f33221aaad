/*
 * Builds parameterized SQL for asset template prices in SalesOrderTemptAssetPrice, where each row
 * is keyed by ProjectID, PriceScheduleID and AssetTemplateID. The select reads one project's rows.
 * The add, update and delete methods take a DataRow and copy its values into parameters, appending
 * the statement to the inherited sqlCommand and replacing sqlParameters for the caller to run.
 */
using System;
using System.Data;


namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    public class SalesOrderTemptAssetPriceAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
    {
        #region BaseAccess members

        protected override string TableName { get { return "SalesOrderTemptAssetPrice"; } }

        #endregion

        #region public method
        /// <summary>
        /// Returns every row of the project across all its price schedules and asset templates; a
        /// project with none gives an empty result.
        /// </summary>
        public void SelectSalesOrderTemptAssetPrice(ZentaTix.Windows.Framework.DataAccess.DBAccess dbAccess, int projectID)
        {
            sqlCommand.Append(@"SELECT 
									ProjectID,
									PriceScheduleID,
									AssetTemplateID,
									UnitPrice,
									IfTaxable,
									IfSupportVolumePrice,
									PriceOption
								FROM SalesOrderTemptAssetPrice
								WHERE ProjectID=@projectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// Placeholder names here are lower camel case, while the DataRow columns read below are
        /// Pascal case; the two sets are paired by hand, so a renamed column must change in both
        /// places.
        /// </summary>
        public void AddSalesOrderTemptAssetPrice(ZentaTix.Windows.Framework.DataAccess.DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"INSERT INTO SalesOrderTemptAssetPrice
										   (ProjectID,
										   PriceScheduleID,
										   AssetTemplateID,
										   UnitPrice,
										   IfTaxable,
										   IfSupportVolumePrice,
										   PriceOption)
									 VALUES
										   (@projectID,
										   @priceScheduleID,
										   @assetTemplateID,
										   @unitPrice, 
										   @ifTaxable,
										   @ifSupportVolumePrice,
										   @priceOption)");


            sqlParameters = new IDataParameter[7];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
            sqlParameters[2] = dbAccess.GetParameter("@assetTemplateID", DbType.Int32, dr["AssetTemplateID"]);
            sqlParameters[3] = dbAccess.GetParameter("@unitPrice", DbType.Double, dr["UnitPrice"]);
            sqlParameters[4] = dbAccess.GetParameter("@ifTaxable", DbType.Int32, dr["IfTaxable"]);
            sqlParameters[5] = dbAccess.GetParameter("@ifSupportVolumePrice", DbType.Int32, dr["IfSupportVolumePrice"]);
            sqlParameters[6] = dbAccess.GetParameter("@priceOption", DbType.Int32, dr["PriceOption"]);
        }

        /// <summary>
        /// Only the price, the two flags and PriceOption are set; the three key columns sit only in
        /// WHERE, so a key cannot change here. For ProjectID 3, PriceScheduleID 2 and
        /// AssetTemplateID 9, only that combination changes, and template 9 under schedule 1 keeps
        /// its own price.
        /// </summary>
        public void UpdateSalesOrderTemptAssetPrice(ZentaTix.Windows.Framework.DataAccess.DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"UPDATE SalesOrderTemptAssetPrice
								   SET 
									  UnitPrice = @unitPrice,
									  IfTaxable = @ifTaxable,
									  IfSupportVolumePrice = @ifSupportVolumePrice,
									  PriceOption = @priceOption
									WHERE ProjectID = @projectID AND PriceScheduleID = @priceScheduleID
									AND AssetTemplateID = @assetTemplateID");


            // Seven entries match the seven placeholders, three of which only locate the row.
            sqlParameters = new IDataParameter[7];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID"]);
            sqlParameters[2] = dbAccess.GetParameter("@assetTemplateID", DbType.Int32, dr["AssetTemplateID"]);
            sqlParameters[3] = dbAccess.GetParameter("@unitPrice", DbType.Double, dr["UnitPrice"]);
            sqlParameters[4] = dbAccess.GetParameter("@ifTaxable", DbType.Int32, dr["IfTaxable"]);
            sqlParameters[5] = dbAccess.GetParameter("@ifSupportVolumePrice", DbType.Int32, dr["IfSupportVolumePrice"]);
            sqlParameters[6] = dbAccess.GetParameter("@priceOption", DbType.Int32, dr["PriceOption"]);
        }

        /// <summary>
        /// Removes one price for one schedule and template; if the three-column key matches no row,
        /// nothing is deleted.
        /// </summary>
        public void DeleteSalesOrderTemptAssetPrice(ZentaTix.Windows.Framework.DataAccess.DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"DELETE FROM SalesOrderTemptAssetPrice
									   WHERE ProjectID = @projectID AND PriceScheduleID = @priceScheduleID
									   AND AssetTemplateID = @assetTemplateID");

            sqlParameters = new IDataParameter[3];
            // The Original version is read because a row marked deleted cannot give its current
            // values. A newly added, never accepted row has no original version, and the indexer
            // throws for it.
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = dbAccess.GetParameter("@priceScheduleID", DbType.Int32, dr["PriceScheduleID", DataRowVersion.Original]);
            sqlParameters[2] = dbAccess.GetParameter("@assetTemplateID", DbType.Int32, dr["AssetTemplateID", DataRowVersion.Original]);
        }
        #endregion

    }
}
