/*
 * Builds parameterized SQL for SalesOrderTemptProductLines rows, which pair a SalesOrderTemplateID
 * with a SalesTemplateID and a DisplayOrderNo inside one project. Each method appends its
 * statement to the inherited sqlCommand and replaces sqlParameters. A row is keyed by ProjectID,
 * SalesOrderTemplateID and SalesTemplateID, and DisplayOrderNo is the only column the update
 * statement changes.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{

    public class SalesOrderTemptProductLinesAccess : BaseAccess
    {
		#region Methods
        /// <summary>
        /// Selects every line of the project with no template filter, so the rows for all order
        /// templates of that project come back in one result.
        /// </summary>
        public void SelectSalesOrderTemptProductLines(DBAccess dbAccess, int projectID)
		{
			sqlCommand.Append(@"SELECT 
									ProjectID,
									SalesOrderTemplateID,
									SalesTemplateID,
									DisplayOrderNo
								FROM SalesOrderTemptProductLines
								WHERE ProjectID=@projectID");
			sqlParameters = new IDataParameter[]{
				dbAccess.GetParameter("@projectID",DbType.Int32,projectID)
            };
		}
		public void InsertSalesOrderTempProductLines(DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(@"INSERT INTO SalesOrderTemptProductLines
										   (ProjectID,
										   SalesOrderTemplateID,
										   SalesTemplateID,
										   DisplayOrderNo)
									 VALUES
										   (@projectID,
										   @salesOrderTemplateID,
										   @salesTemplateID,
										   @displayOrderNo)");
			sqlParameters = new IDataParameter[]{
                dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]),
		        dbAccess.GetParameter("@salesOrderTemplateID",DbType.Int32,dr["SalesOrderTemplateID"]),
		        dbAccess.GetParameter("@salesTemplateID",DbType.Int32,dr["SalesTemplateID"]),
		        dbAccess.GetParameter("@displayOrderNo",DbType.Int32,dr["DisplayOrderNo"])
	                     	};
		}
		public void UpdateSalesOrderTempProductLines(DBAccess dbAccess, DataRow dr)
		{
			// The three key columns appear only in the WHERE clause and are matched with the row's
			// current values, so only DisplayOrderNo is written.
			sqlCommand.Append(@"UPDATE SalesOrderTemptProductLines
								   SET 
									  DisplayOrderNo = @displayOrderNo
								 WHERE ProjectID=@projectID AND SalesOrderTemplateID = @salesOrderTemplateID
									AND SalesTemplateID = @salesTemplateID");
			sqlParameters = new IDataParameter[]{
                dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]),
		        dbAccess.GetParameter("@salesOrderTemplateID",DbType.Int32,dr["SalesOrderTemplateID"]),
		        dbAccess.GetParameter("@salesTemplateID",DbType.Int32,dr["SalesTemplateID"]),
		        dbAccess.GetParameter("@displayOrderNo",DbType.Int32,dr["DisplayOrderNo"])
	                     	};
		}
		public void DeleteSalesOrderTempProductLines(DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptProductLines
									WHERE ProjectID=@projectID AND SalesOrderTemplateID = @salesOrderTemplateID
										AND SalesTemplateID = @salesTemplateID");
			// The key is read from the Original version because a deleted DataRow exposes only
			// that version, and asking it for current values throws
			// DeletedRowInaccessibleException.
			sqlParameters = new IDataParameter[]{
		        dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID", DataRowVersion.Original]),
		        dbAccess.GetParameter("@salesOrderTemplateID",DbType.Int32,dr["SalesOrderTemplateID", DataRowVersion.Original]),
		        dbAccess.GetParameter("@salesTemplateID",DbType.Int32,dr["SalesTemplateID", DataRowVersion.Original])
	                     	};
		}
		#endregion

        /// <summary>
        /// Table name given to the base class; it matches the table named in each statement above.
        /// </summary>
        protected override string TableName
        {
            get { return "SalesOrderTemptProductLines"; }
        }

    }
}
