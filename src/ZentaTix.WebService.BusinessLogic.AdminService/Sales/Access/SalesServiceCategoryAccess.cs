/*
 * Builds parameterised SQL that reads, inserts, renames and deletes the service categories of one
 * project, each category keyed by ProjectID plus ServiceCategoryID. Each method writes into the
 * inherited sqlCommand and sqlParameters and does not run the statement.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    /// <summary>
    /// SalesServiceCategoryAccess
    /// </summary>
    class SalesServiceCategoryAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "SalesServiceCategory"; }
        }

        /// <summary>
        /// Select all row 
        /// </summary>
        /// <param name="access"></param>
        /// <returns></returns>
        public void SelectRecord(DBAccess access, int projectID)
        {
            // Returns ProjectID, ServiceCategoryID and ServiceCategoryName for every category of
            // the project. The three Append calls build one statement, so each later piece starts
            // with a space.
            sqlCommand.Append
            ("select ProjectID,ServiceCategoryID, ServiceCategoryName"
            );
            sqlCommand.Append
            (" from SalesServiceCategory"
            );

            sqlCommand.Append
            (" Where ProjectID=@ProjectID"
            );
            sqlParameters = new IDataParameter[1];
            // Uses the GetParameter overload without a DbType, unlike the write methods below.
            sqlParameters[0] = access.GetParameter("@ProjectID", projectID);
        }

        /// <summary>
        /// insert a row
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            // The insert takes all three values from the row's current version; a duplicate key
            // pair is left to the database to accept or reject.
            sqlCommand.Append
            ("INSERT INTO SalesServiceCategory(ProjectID,ServiceCategoryID , ServiceCategoryName)");
            sqlCommand.Append
            (" VALUES (@ProjectID,@ServiceCategoryID , @ServiceCategoryName)"
            );
            sqlParameters = new IDataParameter[3];

            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@ServiceCategoryID", DbType.Int32, dr["ServiceCategoryID"]);
            sqlParameters[2] = access.GetParameter("@ServiceCategoryName", DbType.String, dr["ServiceCategoryName"]);
        }

        /// <summary>
        /// update a row
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Only the name changes. The project and category ids appear only in the WHERE clause
            // and are read from the current row version, so this update cannot change the key
            // itself.
            sqlCommand.Append("UPDATE SalesServiceCategory SET ");
            sqlCommand.Append(
                "ServiceCategoryName=@ServiceCategoryName ");

            sqlCommand.Append(" where ProjectID=@ProjectID and ServiceCategoryID=@ServiceCategoryID");
            sqlParameters = new IDataParameter[3];

            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@ServiceCategoryID", DbType.Int32, dr["ServiceCategoryID"]);
            sqlParameters[2] = access.GetParameter("@ServiceCategoryName", DbType.String, dr["ServiceCategoryName"]);

        }

        /// <summary>
        /// delete a row
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM SalesServiceCategory");
            sqlCommand.Append(" where ProjectID=@ProjectID and ServiceCategoryID=@ServiceCategoryID");
            
            sqlParameters = new IDataParameter[2];

            // Original values are needed because a row marked Deleted throws when its current
            // values are read.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ServiceCategoryID", DbType.Int32, dr["ServiceCategoryID", DataRowVersion.Original]);
        }
    }
}
