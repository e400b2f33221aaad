/*
 * Stages select, insert, update and delete statements for SalesCreditTemplates, whose rows are
 * identified by the pair BaseProjectID and ServiceTemplateID. Each method appends SQL text to the
 * inherited sqlCommand and replaces sqlParameters with a new array. Values come from a DataRow, or
 * from a project ID when selecting, through DBAccess.GetParameter, and running the command is left
 * to the caller. Insert and update map the columns to the same types: IDs and CreditType as Int32,
 * Quantity as Double, names and descriptions as String, and both dates as Date.
 */
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    /// <summary>
    /// Scaffold template for MS Sql 2000
    /// </summary>
    internal class SalesCreditAccess : BaseAccess
    {
        #region Generated on Wednesday, September 03, 2003 at 12:30 PM

        /// <summary>
        /// Name of the SalesCreditTemplates table in the database
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "SalesCreditTemplates";
            }
        }

        /// <summary>
        /// Select record from database connection
        /// </summary>
        public void SelectRecord(DBAccess access, int projectID)
        {
            // Returns every template row of one base project, with the same eight columns that the
            // other methods read back from a DataRow.
            sqlCommand.Append(@"SELECT BaseProjectID,ServiceTemplateID,ItemName,Quantity,ItemDesc,StartDate,EndDate,CreditType FROM SalesCreditTemplates where BaseProjectID=@ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// Add record to database connection
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            // The column list and the VALUES list run in the same order, and the parameter array
            // below follows that order too.
            sqlCommand.Append(@"INSERT INTO SalesCreditTemplates(BaseProjectID,ServiceTemplateID,ItemName,Quantity,ItemDesc,StartDate,EndDate,CreditType)");
            sqlCommand.Append(@" VALUES ( @BaseProjectID,@ServiceTemplateID,@ItemName,@Quantity,@ItemDesc,@StartDate,@EndDate,@CreditType)");

            sqlParameters = new IDataParameter[8];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@ServiceTemplateID", DbType.Int32, dr["ServiceTemplateID"]);
            sqlParameters[2] = access.GetParameter("@ItemName", DbType.String, dr["ItemName"]);
            // Quantity is sent as Double, so fractional quantities are kept.
            sqlParameters[3] = access.GetParameter("@Quantity", DbType.Double, dr["Quantity"]);
            sqlParameters[4] = access.GetParameter("@ItemDesc", DbType.String, dr["ItemDesc"]);
            sqlParameters[5] = access.GetParameter("@StartDate", DbType.Date, dr["StartDate"]);
            sqlParameters[6] = access.GetParameter("@EndDate", DbType.Date, dr["EndDate"]);
            sqlParameters[7] = access.GetParameter("@CreditType", DbType.Int32, dr["CreditType"]);
        }

        /// <summary>
        /// Update record to database connection
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // The two key columns are not in the SET list, so an update changes only the six
            // descriptive columns of the row it matches.
            sqlCommand.Append(@"UPDATE SalesCreditTemplates SET ItemName=@ItemName,Quantity=@Quantity,ItemDesc=@ItemDesc,StartDate=@StartDate,EndDate=@EndDate,CreditType=@CreditType");
            sqlCommand.Append(@" WHERE BaseProjectID = @BaseProjectID and ServiceTemplateID=@ServiceTemplateID");

            // Unlike DeleteRecord, this reads the key values from the row's current version.
            sqlParameters = new IDataParameter[8];
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
            sqlParameters[1] = access.GetParameter("@ServiceTemplateID", DbType.Int32, dr["ServiceTemplateID"]);
            sqlParameters[2] = access.GetParameter("@ItemName", DbType.String, dr["ItemName"]);
            sqlParameters[3] = access.GetParameter("@Quantity", DbType.Double, dr["Quantity"]);
            sqlParameters[4] = access.GetParameter("@ItemDesc", DbType.String, dr["ItemDesc"]);
            sqlParameters[5] = access.GetParameter("@StartDate", DbType.Date, dr["StartDate"]);
            sqlParameters[6] = access.GetParameter("@EndDate", DbType.Date, dr["EndDate"]);
            sqlParameters[7] = access.GetParameter("@CreditType", DbType.Int32, dr["CreditType"]);
        }

        /// <summary>
        /// Delete record to database connection
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(@"DELETE FROM SalesCreditTemplates");
            sqlCommand.Append(@" WHERE BaseProjectID = @BaseProjectID and ServiceTemplateID=@ServiceTemplateID");

            sqlParameters = new IDataParameter[2];
            // Reads the Original version because a DataRow marked Deleted has no current version,
            // and asking for one throws. The original key values locate the database row to
            // remove.
            sqlParameters[0] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ServiceTemplateID", DbType.Int32, dr["ServiceTemplateID", DataRowVersion.Original]);
        }

        #endregion
    }
}
