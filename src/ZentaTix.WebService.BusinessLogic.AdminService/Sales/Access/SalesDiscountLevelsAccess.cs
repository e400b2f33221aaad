/*
 * Builds the SQL and parameters for reading and saving the sales discount levels of one project.
 * The select filters by project, while the add, update and delete methods each take a DataRow and
 * copy its column values into parameters. Every method appends to the inherited sqlCommand and
 * replaces sqlParameters, and the caller runs what was built. A level is keyed by BaseProjectID
 * and DiscontLevelID. The update and delete find rows by that pair, with the delete reading it
 * from the row's original values and the update from its current ones.
 */
using System;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    internal class SalesDiscountLevelsAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
    {
        #region BaseAccess members

        protected override string TableName { get { return "SalesDiscountLevels"; } }

        #endregion

        #region public method
        public void SelectRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess dbAccess, int projectID)
        {
            sqlCommand.Append("SELECT BaseProjectID,DiscontLevelID,DiscountType,SalesDiscountName,DiscountAmount,");
            sqlCommand.Append("DiscountPercent,LineDiscountType,ProductLineID,SupportPlanTmpltID,DiscountNote FROM SalesDiscountLevels");
            // The leading tab separates this clause from the table name that ends the previous
            // fragment; without it the text would read SalesDiscountLevelsWHERE and fail to parse.
            sqlCommand.Append("	WHERE BaseProjectID=@BaseProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@BaseProjectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// Reads the current value of each column by name from dr, so the row's table must contain
        /// all ten column names, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public void AddRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"INSERT INTO SalesDiscountLevels
										   (BaseProjectID,
                                            DiscontLevelID,
                                            DiscountType,
                                            SalesDiscountName,
                                            DiscountAmount,
                                            DiscountPercent,
                                            LineDiscountType,
                                            ProductLineID,
                                            SupportPlanTmpltID,
                                            DiscountNote)
									 VALUES
										   (@BaseProjectID,
                                            @DiscontLevelID,
                                            @DiscountType,
                                            @SalesDiscountName,
                                            @DiscountAmount,
                                            @DiscountPercent,
                                            @LineDiscountType,
                                            @ProductLineID,
                                            @SupportPlanTmpltID,
                                            @DiscountNote)");

            // Entries follow the column order of the insert, one per placeholder, with amount and
            // percent passed as DbType.Double and the name and note as DbType.String.
            sqlParameters = new IDataParameter[10];
            sqlParameters[0] = dbAccess.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@DiscontLevelID", DbType.Int32, dr["DiscontLevelID"]);
            sqlParameters[2] = dbAccess.GetParameter("@DiscountType", DbType.Int32, dr["DiscountType"]);
            sqlParameters[3] = dbAccess.GetParameter("@SalesDiscountName", DbType.String, dr["SalesDiscountName"]);
            sqlParameters[4] = dbAccess.GetParameter("@DiscountAmount", DbType.Double, dr["DiscountAmount"]);
            sqlParameters[5] = dbAccess.GetParameter("@DiscountPercent", DbType.Double, dr["DiscountPercent"]);
            sqlParameters[6] = dbAccess.GetParameter("@LineDiscountType", DbType.Int32, dr["LineDiscountType"]);
            sqlParameters[7] = dbAccess.GetParameter("@ProductLineID", DbType.Int32, dr["ProductLineID"]);
            sqlParameters[8] = dbAccess.GetParameter("@SupportPlanTmpltID", DbType.Int32, dr["SupportPlanTmpltID"]);
            sqlParameters[9] = dbAccess.GetParameter("@DiscountNote", DbType.String, dr["DiscountNote"]);
        }

        /// <summary>
        /// The key pair appears only in WHERE, never in SET, so this changes the eight other
        /// columns of an existing level and cannot change its key. The key is read from the row's
        /// current values, so a row whose key was edited would match the level with the new key, or
        /// none at all.
        /// </summary>
        public void UpdateRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"Update SalesDiscountLevels SET   
                                            DiscountType=@DiscountType,
                                            SalesDiscountName=@SalesDiscountName,
                                            DiscountAmount=@DiscountAmount,
                                            DiscountPercent=@DiscountPercent,
                                            LineDiscountType=@LineDiscountType,
                                            ProductLineID=@ProductLineID,
                                            SupportPlanTmpltID=@SupportPlanTmpltID,
                                            DiscountNote=@DiscountNote  
									 WHERE   
										    BaseProjectID=@BaseProjectID AND 
                                            DiscontLevelID=@DiscontLevelID");

            // All ten placeholders are used once each, so the array holds the same ten entries as
            // AddRecord, though here two of them only locate the row.
            sqlParameters = new IDataParameter[10];
            sqlParameters[0] = dbAccess.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@DiscontLevelID", DbType.Int32, dr["DiscontLevelID"]);
            sqlParameters[2] = dbAccess.GetParameter("@DiscountType", DbType.Int32, dr["DiscountType"]);
            sqlParameters[3] = dbAccess.GetParameter("@SalesDiscountName", DbType.String, dr["SalesDiscountName"]);
            sqlParameters[4] = dbAccess.GetParameter("@DiscountAmount", DbType.Double, dr["DiscountAmount"]);
            sqlParameters[5] = dbAccess.GetParameter("@DiscountPercent", DbType.Double, dr["DiscountPercent"]);
            sqlParameters[6] = dbAccess.GetParameter("@LineDiscountType", DbType.Int32, dr["LineDiscountType"]);
            sqlParameters[7] = dbAccess.GetParameter("@ProductLineID", DbType.Int32, dr["ProductLineID"]);
            sqlParameters[8] = dbAccess.GetParameter("@SupportPlanTmpltID", DbType.Int32, dr["SupportPlanTmpltID"]);
            sqlParameters[9] = dbAccess.GetParameter("@DiscountNote", DbType.String, dr["DiscountNote"]);
        }

        /// <summary>
        /// Only the key pair is needed to remove one level; if no level has that pair, nothing is
        /// deleted.
        /// </summary>
        public void DeleteRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"DELETE FROM SalesDiscountLevels
									   WHERE BaseProjectID = @BaseProjectID AND DiscontLevelID=@DiscontLevelID");

            sqlParameters = new IDataParameter[2];
            // The Original version is read because a row marked deleted throws
            // DeletedRowInaccessibleException when its current values are read. The row must have
            // an original version, which a newly added, never accepted row lacks; in that case the
            // indexer throws VersionNotFoundException.
            sqlParameters[0] = dbAccess.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID", DataRowVersion.Original]);
            sqlParameters[1] = dbAccess.GetParameter("@DiscontLevelID", DbType.Int32, dr["DiscontLevelID", DataRowVersion.Original]);
        }
        #endregion
    }
}
