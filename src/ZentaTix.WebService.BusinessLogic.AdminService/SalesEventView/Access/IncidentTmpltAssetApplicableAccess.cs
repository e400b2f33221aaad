/*
 * Builds SQL and parameters for the IncidentTmpltAssetApplicable table, following the same
 * append-then-queue pattern as the other access classes. Rows are selected by project, inserted
 * from four Int32 ID columns, and deleted only when all four original IDs match. The class has no
 * access modifier, so it is internal to its assembly.
 */
using System;
using System.Linq;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    /// <summary>
    /// Function: IncidentTmpltAssetApplicable Table operation.
    /// </summary>
    #region -------------------------IncidentTmpltAssetApplicableAccess-----------------------
    class IncidentTmpltAssetApplicableAccess : BaseAccess
    {
        /// <summary>
        /// This is the table name reported to BaseAccess, and it matches the statements below.
        /// </summary>
        protected override string TableName
        {
            get { return "IncidentTmpltAssetApplicable"; }
        }

        /// <summary>
        /// SELECT * returns whatever columns the table defines, so the shape of the result follows
        /// the table schema and not this code.
        /// </summary>
        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append("SELECT * FROM IncidentTmpltAssetApplicable WHERE ProjectID=@ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// Inserts one row from the current values of the four ID columns.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(@"Insert into IncidentTmpltAssetApplicable
                                (ProjectID,
                                AssetCategoryID,
                                AssetTemplateID,
                                EventTemplateID)
                                Values
                                (@projectID,
                                @assetCategoryID,
                                @assetTemplateID,
                                @eventTemplateID)");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@projectID", System.Data.DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@assetCategoryID", System.Data.DbType.Int32, dr["AssetCategoryID"]);
            sqlParameters[2] = access.GetParameter("@assetTemplateID", System.Data.DbType.Int32, dr["AssetTemplateID"]);
            sqlParameters[3] = access.GetParameter("@eventTemplateID", System.Data.DbType.Int32, dr["EventTemplateID"]);
        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            
        }

        /// <summary>
        /// The row is matched on all four columns together, so deleting one row removes only that
        /// exact combination. For example, original values 1, 2, 3, 4 delete only rows with
        /// ProjectID 1, AssetCategoryID 2, AssetTemplateID 3 and EventTemplateID 4.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(@"Delete From IncidentTmpltAssetApplicable
                                Where ProjectID=@projectID AND AssetCategoryID=@assetCategoryID AND AssetTemplateID=@assetTemplateID AND EventTemplateID=@eventTemplateID");
            sqlParameters = new IDataParameter[4];
            // Original values are read because a deleted row has no current version to read.
            sqlParameters[0] = access.GetParameter("@projectID", System.Data.DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@assetCategoryID", System.Data.DbType.Int32, dr["AssetCategoryID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@assetTemplateID", System.Data.DbType.Int32, dr["AssetTemplateID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@eventTemplateID", System.Data.DbType.Int32, dr["EventTemplateID", DataRowVersion.Original]);
        }
    }
    #endregion
}
