/*
 * Builds select, insert, update and delete statements for SalesTemplateServiceApplicable. One row
 * is identified by ProjectID, SalesTemplateID, ServiceTemplateID and TypeID together, and carries
 * AutoAddIfApplicable and DisplayOrderNo. Each method appends SQL to the inherited sqlCommand and
 * sets sqlParameters from a project ID or a DataRow; the caller runs the statement.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    internal class SalesTemplateServiceApplicableAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "SalesTemplateServiceApplicable"; }
        }

        public void SelectSalesServiceApp(DBAccess dbAccess,int projectID)
        {
            // Names the six columns instead of using *, so the result holds only these, in this
            // order.
            sqlCommand.Append(@"SELECT ProjectID
                                       ,SalesTemplateID
                                       ,ServiceTemplateID
                                       ,TypeID
                                       ,AutoAddIfApplicable
                                       ,DisplayOrderNo
                                      FROM SalesTemplateServiceApplicable
								      WHERE ProjectID=@projectID");
            // A single Int32 parameter filters the rows to one project.
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// All six values, keys included, come from the row's current version and are bound as
        /// Int32.
        /// </summary>
        public void AddSalesServiceApp(DBAccess dbAccess,DataRow dr)
        {
            sqlCommand.Append(@"INSERT INTO SalesTemplateServiceApplicable
                                           (ProjectID
                                           ,SalesTemplateID
                                           ,ServiceTemplateID
                                           ,TypeID
                                           ,AutoAddIfApplicable
                                           ,DisplayOrderNo)
									 VALUES
										   (@ProjectID,
										   @SalesTemplateID,
										   @ServiceTemplateID,
										   @TypeID,
										   @AutoAddIfApplicable,
										   @DisplayOrderNo)");
            // Parameter order follows the column list of the INSERT.
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = dbAccess.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@SalesTemplateID", DbType.Int32, dr["SalesTemplateID"]);
            sqlParameters[2] = dbAccess.GetParameter("@ServiceTemplateID", DbType.Int32, dr["ServiceTemplateID"]);
            sqlParameters[3] = dbAccess.GetParameter("@TypeID", DbType.Int32, dr["TypeID"]);
            sqlParameters[4] = dbAccess.GetParameter("@AutoAddIfApplicable", DbType.Int32, dr["AutoAddIfApplicable"]);
            sqlParameters[5] = dbAccess.GetParameter("@DisplayOrderNo", DbType.Int32, dr["DisplayOrderNo"]);
        }

        /// <summary>
        /// Only AutoAddIfApplicable and DisplayOrderNo change; the four key columns find the record
        /// and come from the current version. For example, a row keyed (1, 5, 8, 2) whose
        /// DisplayOrderNo was set to 3 updates that one record's order to 3.
        /// </summary>
        public void UpdateSalesServiceAPP(DBAccess dbAccess,DataRow dr)
        {
            sqlCommand.Append(@"UPDATE SalesTemplateServiceApplicable
							   SET 
								AutoAddIfApplicable = @AutoAddIfApplicable,
								DisplayOrderNo = @DisplayOrderNo
							 WHERE ProjectID=@ProjectID AND SalesTemplateID=@SalesTemplateID
							 AND ServiceTemplateID=@ServiceTemplateID AND TypeID=@TypeID");
            // There are six parameters: two for the SET list and four for the WHERE clause.
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = dbAccess.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@SalesTemplateID", DbType.Int32, dr["SalesTemplateID"]);
            sqlParameters[2] = dbAccess.GetParameter("@ServiceTemplateID", DbType.Int32, dr["ServiceTemplateID"]);
            sqlParameters[3] = dbAccess.GetParameter("@TypeID", DbType.Int32, dr["TypeID"]);
            sqlParameters[4] = dbAccess.GetParameter("@AutoAddIfApplicable", DbType.Int32, dr["AutoAddIfApplicable"]);
            sqlParameters[5] = dbAccess.GetParameter("@DisplayOrderNo", DbType.Int32, dr["DisplayOrderNo"]);
        }

        /// <summary>
        /// Keys are read from DataRowVersion.Original, which stays readable after the row is marked
        /// Deleted.
        /// </summary>
        public void DeleteSalesServiceApp(DBAccess dbAccess,DataRow dr)
        {
            sqlCommand.Append(@"DELETE FROM SalesTemplateServiceApplicable
									   WHERE ProjectID=@ProjectID AND SalesTemplateID=@SalesTemplateID
							 AND ServiceTemplateID=@ServiceTemplateID AND TypeID=@TypeID");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = dbAccess.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = dbAccess.GetParameter("@SalesTemplateID", DbType.Int32, dr["SalesTemplateID",DataRowVersion.Original]);
            sqlParameters[2] = dbAccess.GetParameter("@ServiceTemplateID", DbType.Int32, dr["ServiceTemplateID",DataRowVersion.Original]);
            sqlParameters[3] = dbAccess.GetParameter("@TypeID", DbType.Int32, dr["TypeID",DataRowVersion.Original]);
        }
    }
}
