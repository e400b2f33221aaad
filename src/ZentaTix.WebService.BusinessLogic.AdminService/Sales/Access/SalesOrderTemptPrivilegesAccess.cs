/*
 * Stages parameterized SQL for SalesOrderTemptPrivileges, a table of per-account-type permission
 * settings for each sales template. Each public method appends its statement to the inherited
 * sqlCommand and replaces sqlParameters with parameters built through DBAccess. Nothing here
 * executes the command. A row is identified by ProjectID, AccountTypeID and SalesTemplateID. The
 * eight other columns are permission values, all bound as Int32. Select takes a bare project id,
 * while insert, update and delete read a DataRow whose column names must match the table's.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	public class SalesOrderTemptPrivilegesAccess : BaseAccess
	{
		/// <summary>
		/// Loads every privilege row of one project across all account types and templates:
		/// projectID 4 returns only rows whose ProjectID is 4, and an unknown id returns none.
		/// </summary>
		public void SelectSalesOrderTemptPrivileges(DBAccess dbAccess, int projectID)
		{
			sqlCommand.Append(@"SELECT ProjectID,
									  AccountTypeID,
									  SalesTemplateID,
									  CanEditSalesDiscount,
									  CanEditSalesContract,
									  CanApproveSalesContract,
									  CanEditSalesOrder,
									  CanEditSalesPrice,
									  CanEditSalesTerms,
									  SalesAccountAccess,
									  CustomerAccountAccess
								FROM SalesOrderTemptPrivileges
								WHERE ProjectID=@projectID");

			sqlParameters = new IDataParameter[1];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
		}

		public void InsertSalesOrderTemptPrivileges(DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(@"INSERT INTO SalesOrderTemptPrivileges
										   (ProjectID,
										   AccountTypeID,
										   SalesTemplateID,
										   CanEditSalesDiscount,
										   CanEditSalesContract,
										   CanApproveSalesContract,
										   CanEditSalesOrder,
										   CanEditSalesPrice,
										   CanEditSalesTerms,
										   SalesAccountAccess,
										   CustomerAccountAccess)
									 VALUES
										   (@projectID,
										   @accountTypeID,
										   @salesTemplateID,
										   @canEditSalesDiscount,
										   @canEditSalesContract,
										   @canApproveSalesContract,
										   @canEditSalesOrder,
										   @canEditSalesPrice,
										   @canEditSalesTerms,
										   @salesAccountAccess,
										   @customerAccountAccess)");

			// Eleven parameters for eleven placeholders: the three identifying columns followed by
			// the eight permission columns, in the order of the column list.
			sqlParameters = new IDataParameter[11];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@accountTypeID", DbType.Int32, dr["AccountTypeID"]);
			sqlParameters[2] = dbAccess.GetParameter("@salesTemplateID", DbType.Int32, dr["SalesTemplateID"]);
			// Every permission value is bound as Int32, so the DataRow must hold values
			// convertible to an integer rather than text.
			sqlParameters[3] = dbAccess.GetParameter("@canEditSalesDiscount", DbType.Int32, dr["CanEditSalesDiscount"]);
			sqlParameters[4] = dbAccess.GetParameter("@canEditSalesContract", DbType.Int32, dr["CanEditSalesContract"]);
			sqlParameters[5] = dbAccess.GetParameter("@canApproveSalesContract", DbType.Int32, dr["CanApproveSalesContract"]);
			sqlParameters[6] = dbAccess.GetParameter("@canEditSalesOrder", DbType.Int32, dr["CanEditSalesOrder"]);
			sqlParameters[7] = dbAccess.GetParameter("@canEditSalesPrice", DbType.Int32, dr["CanEditSalesPrice"]);
			sqlParameters[8] = dbAccess.GetParameter("@canEditSalesTerms", DbType.Int32, dr["CanEditSalesTerms"]);
			sqlParameters[9] = dbAccess.GetParameter("@salesAccountAccess", DbType.Int32, dr["SalesAccountAccess"]);
			sqlParameters[10] = dbAccess.GetParameter("@customerAccountAccess", DbType.Int32, dr["CustomerAccountAccess"]);
		}

		/// <summary>
		/// Rewrites all eight permission columns at once, so the row must carry every value, not
		/// just the changed ones. The three identifying columns come from the current row values
		/// and serve only to find the row.
		/// </summary>
		public void UpdateSalesOrderTemptPrivileges (DBAccess dbAccess, DataRow dr)
		{
			sqlCommand.Append(@"UPDATE SalesOrderTemptPrivileges
								   SET 
									  CanEditSalesDiscount = @canEditSalesDiscount,
									  CanEditSalesContract = @canEditSalesContract,
									  CanApproveSalesContract = @canApproveSalesContract,
									  CanEditSalesOrder = @canEditSalesOrder,
									  CanEditSalesPrice = @canEditSalesPrice,
									  CanEditSalesTerms = @canEditSalesTerms,
									  SalesAccountAccess = @salesAccountAccess,
									  CustomerAccountAccess = @customerAccountAccess
								 WHERE ProjectID=@projectID AND AccountTypeID = @accountTypeID
									AND SalesTemplateID = @salesTemplateID");

			// Same eleven-parameter layout as the insert: three key parameters feed the WHERE
			// clause, eight feed SET.
			sqlParameters = new IDataParameter[11];

			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@accountTypeID", DbType.Int32, dr["AccountTypeID"]);
			sqlParameters[2] = dbAccess.GetParameter("@salesTemplateID", DbType.Int32, dr["SalesTemplateID"]);
			sqlParameters[3] = dbAccess.GetParameter("@canEditSalesDiscount", DbType.Int32, dr["CanEditSalesDiscount"]);
			sqlParameters[4] = dbAccess.GetParameter("@canEditSalesContract", DbType.Int32, dr["CanEditSalesContract"]);
			sqlParameters[5] = dbAccess.GetParameter("@canApproveSalesContract", DbType.Int32, dr["CanApproveSalesContract"]);
			sqlParameters[6] = dbAccess.GetParameter("@canEditSalesOrder", DbType.Int32, dr["CanEditSalesOrder"]);
			sqlParameters[7] = dbAccess.GetParameter("@canEditSalesPrice", DbType.Int32, dr["CanEditSalesPrice"]);
			sqlParameters[8] = dbAccess.GetParameter("@canEditSalesTerms", DbType.Int32, dr["CanEditSalesTerms"]);
			sqlParameters[9] = dbAccess.GetParameter("@salesAccountAccess", DbType.Int32, dr["SalesAccountAccess"]);
			sqlParameters[10] = dbAccess.GetParameter("@customerAccountAccess", DbType.Int32, dr["CustomerAccountAccess"]);
		}

		public void DeleteSalesOrderTemptPrivileges (DBAccess dbAccess, DataRow dr)
		{
			// Removes exactly one account type's settings for one template of one project. All
			// three key columns are needed to avoid matching siblings.
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptPrivileges
									WHERE ProjectID=@projectID AND AccountTypeID = @accountTypeID
									AND SalesTemplateID = @salesTemplateID");

			// Only the three key parameters are built, matching the three placeholders in the
			// DELETE.
			sqlParameters = new IDataParameter[3];

			// The key values come from DataRowVersion.Original, since a deleted DataRow throws
			// when its current version is read.
			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
			sqlParameters[1] = dbAccess.GetParameter("@accountTypeID", DbType.Int32, dr["AccountTypeID", DataRowVersion.Original]);
			sqlParameters[2] = dbAccess.GetParameter("@salesTemplateID", DbType.Int32, dr["SalesTemplateID", DataRowVersion.Original]);
		}

		/// <summary>
		/// Keep this equal to the table named in the SQL strings of this class.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return ("SalesOrderTemptPrivileges");
			}
		}
	}
}
