/*
 * Builds parameterized SQL for the SalesProgress table, whose rows are identified by ProjectID
 * together with ProgressStatusID. The select reads every row of a project, while the insert,
 * update and delete take their values from a DataRow whose column names match the table. Each
 * method appends its statement to the inherited command text and sets a new parameter array. Every
 * flag and option column is sent as Int32, with no conversion done here.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility ;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	/// <summary>
	/// Description of SalesProgressAccess.
	/// </summary>
	public class SalesProgressAccess : BaseAccess
	{
		/// <summary>
		/// Returns all 24 columns that the insert and update read, so a row from this select
		/// carries every field those methods need.
		/// </summary>
		public void SelectSalesProgress(DBAccess dbAccess, int projectID)
		{
			// Column names are spelled the same here, in the insert and update SQL, and in the
			// DataRow lookups; renaming one, such as IfSalseOrderClosed, means changing every one
			// of these places.
			this.sqlCommand.Append(@"SELECT 
										ProjectID,
										ProgressStatusID,
										SalesStatusID,
										IfResetSalesPossibility,
										SalesPossibility,
										IfSalesPossibilityReadOnly,
										IfPONumberMandatory,
										IfQuoteIsReady,
										IfInvoiceIsReady,
										IfSalesOrderIsReady,
										IfShippingIsReady,
										IfSalseOrderClosed,
										QuoteRevisionControl,
										IfSalseQuoteClosed,
										IfQuoteValidMandatory,
										SetProbabilityOption,
										IfSalesOrderMustCreated,
	                                    SalesApplicable,
                                        QuoteMustBeSent,
                                        IfEnablePrintSalesOrder,
                                        IfQuoteDateMandatory,
                                        IfExpPODateMandatory,
                                        SalesPersonOption,
										IfSalesTaxMandatory
									FROM SalesProgress
									WHERE ProjectID=@projectID");

			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,projectID);
		}

		/// <summary>
		/// Inserts one row for a project and progress status, taking all 24 values from the DataRow
		/// by column name. A column missing from the row makes the DataRow indexer throw
		/// ArgumentException while the parameters are being built.
		/// </summary>
		public void AddSalesProgress(DBAccess dbAccess,DataRow dr)
		{
			this.SqlCommand.Append(@"INSERT INTO SalesProgress
										   (ProjectID,
										   ProgressStatusID,
										   SalesStatusID,
										   IfResetSalesPossibility,
										   SalesPossibility,
										   IfSalesPossibilityReadOnly,
										   IfPONumberMandatory,
										   IfQuoteIsReady,
										   IfInvoiceIsReady,
										   IfSalesOrderIsReady,
										   IfShippingIsReady,
										   IfSalseOrderClosed,
										   QuoteRevisionControl,
										   IfSalseQuoteClosed,
										   IfQuoteValidMandatory,
										   SetProbabilityOption,
										   IfSalesOrderMustCreated,
	                                       SalesApplicable,
                                           QuoteMustBeSent,
                                           IfEnablePrintSalesOrder,
                                           IfQuoteDateMandatory,
                                           IfExpPODateMandatory,
                                           SalesPersonOption,
										   IfSalesTaxMandatory)
									 VALUES
										   (@projectID,
										   @progressStatusID,
										   @salesStatusID,
										   @ifResetSalesPossibility,
										   @salesPossibility,
										   @ifSalesPossibilityReadOnly,
										   @ifPONumberMandatory,
										   @ifQuoteIsReady,
										   @ifInvoiceIsReady,
										   @ifSalesOrderIsReady,
										   @ifShippingIsReady,
										   @ifSalseOrderClosed,
										   @quoteRevisionControl,
										   @ifSalseQuoteClosed,
										   @ifQuoteValidMandatory,
										   @setProbabilityOption,
										   @ifSalesOrderMustCreated,
										   @salesApplicable,
                                           @quoteMustBeSent,
                                           @ifEnablePrintSalesOrder,
                                           @ifQuoteDateMandatory,
                                           @ifExpPODateMandatory,
                                           @salesPersonOption,
										   @ifSalesTaxMandatory)");
			
			// The array has one slot per placeholder in the VALUES list, 24 here, in the same
			// order as the column list. Adding a column means growing this size and changing both
			// SQL lists together, or a slot is left null or the index runs past the end.
			this.sqlParameters = new IDataParameter[24];
			this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]); 
			this.sqlParameters[1] = dbAccess.GetParameter("@progressStatusID",DbType.Int32,dr["ProgressStatusID"]); 
			this.sqlParameters[2] = dbAccess.GetParameter("@salesStatusID",DbType.Int32,dr["SalesStatusID"]); 
			this.sqlParameters[3] = dbAccess.GetParameter("@ifResetSalesPossibility",DbType.Int32,dr["IfResetSalesPossibility"]); 
			this.sqlParameters[4] = dbAccess.GetParameter("@salesPossibility",DbType.Int32,dr["SalesPossibility"]); 
			this.sqlParameters[5] = dbAccess.GetParameter("@ifSalesPossibilityReadOnly",DbType.Int32,dr["IfSalesPossibilityReadOnly"]); 
			this.sqlParameters[6] = dbAccess.GetParameter("@ifPONumberMandatory",DbType.Int32,dr["IfPONumberMandatory"]); 
			this.sqlParameters[7] = dbAccess.GetParameter("@ifQuoteIsReady",DbType.Int32,dr["IfQuoteIsReady"]); 
			this.sqlParameters[8] = dbAccess.GetParameter("@ifInvoiceIsReady",DbType.Int32,dr["IfInvoiceIsReady"]); 
			this.sqlParameters[9] = dbAccess.GetParameter("@ifSalesOrderIsReady",DbType.Int32,dr["IfSalesOrderIsReady"]); 
			this.sqlParameters[10] = dbAccess.GetParameter("@ifShippingIsReady",DbType.Int32,dr["IfShippingIsReady"]); 
			this.sqlParameters[11] = dbAccess.GetParameter("@ifSalseOrderClosed",DbType.Int32,dr["IfSalseOrderClosed"]); 
			this.sqlParameters[12] = dbAccess.GetParameter("@quoteRevisionControl",DbType.Int32,dr["QuoteRevisionControl"]); 
			this.sqlParameters[13] = dbAccess.GetParameter("@ifSalseQuoteClosed",DbType.Int32,dr["IfSalseQuoteClosed"]); 
			this.sqlParameters[14] = dbAccess.GetParameter("@ifQuoteValidMandatory",DbType.Int32,dr["IfQuoteValidMandatory"]); 
			this.sqlParameters[15] = dbAccess.GetParameter("@setProbabilityOption",DbType.Int32,dr["SetProbabilityOption"]); 
			this.sqlParameters[16] = dbAccess.GetParameter("@ifSalesOrderMustCreated",DbType.Int32,dr["IfSalesOrderMustCreated"]); 
			this.sqlParameters[17] = dbAccess.GetParameter("@salesApplicable",DbType.Int32,dr["SalesApplicable"]);
            this.sqlParameters[18] = dbAccess.GetParameter("@quoteMustBeSent", DbType.Int32, dr["QuoteMustBeSent"]);
		    this.sqlParameters[19] = dbAccess.GetParameter("@ifEnablePrintSalesOrder", DbType.Int32, dr["IfEnablePrintSalesOrder"]);
            this.sqlParameters[20] = dbAccess.GetParameter("@ifQuoteDateMandatory", DbType.Int32, dr["IfQuoteDateMandatory"]);
            this.sqlParameters[21] = dbAccess.GetParameter("@ifExpPODateMandatory", DbType.Int32, dr["IfExpPODateMandatory"]);
            this.sqlParameters[22] = dbAccess.GetParameter("@salesPersonOption", DbType.Int32, dr["SalesPersonOption"]);
            this.sqlParameters[23] = dbAccess.GetParameter("@ifSalesTaxMandatory", DbType.Int32, dr["IfSalesTaxMandatory"]);
		}

		/// <summary>
		/// Rewrites every settings column of one row. ProjectID and ProgressStatusID are used only
		/// to find the row, so they cannot be changed through this method.
		/// </summary>
		public void UpdateSalesProgress(DBAccess dbAccess,DataRow dr)
		{
			this.SqlCommand.Append(@"UPDATE SalesProgress
									   SET 
										  SalesStatusID = @salesStatusID,
										  IfResetSalesPossibility = @ifResetSalesPossibility,
										  SalesPossibility = @salesPossibility,
										  IfSalesPossibilityReadOnly = @ifSalesPossibilityReadOnly,
										  IfPONumberMandatory = @ifPONumberMandatory,
										  IfQuoteIsReady = @ifQuoteIsReady,
										  IfInvoiceIsReady = @ifInvoiceIsReady,
										  IfSalesOrderIsReady = @ifSalesOrderIsReady,
										  IfShippingIsReady = @ifShippingIsReady,
										  IfSalseOrderClosed = @ifSalseOrderClosed,
										  QuoteRevisionControl = @quoteRevisionControl,
										  IfSalseQuoteClosed = @ifSalseQuoteClosed,
										  IfQuoteValidMandatory = @ifQuoteValidMandatory,
										  SetProbabilityOption = @setProbabilityOption,
										  IfSalesOrderMustCreated = @ifSalesOrderMustCreated,
	                                      SalesApplicable = @salesApplicable,
                                          QuoteMustBeSent = @quoteMustBeSent,
                                          IfEnablePrintSalesOrder = @ifEnablePrintSalesOrder,
                                          IfQuoteDateMandatory = @ifQuoteDateMandatory,
                                          IfExpPODateMandatory = @ifExpPODateMandatory,
                                          SalesPersonOption = @salesPersonOption,
										  IfSalesTaxMandatory = @ifSalesTaxMandatory
									 WHERE ProjectID=@projectID AND ProgressStatusID = @progressStatusID");
			
			// Builds the same 24 parameters as the insert from the row's current values, and the
			// first two feed the WHERE clause. If the key in the DataRow has been edited, the
			// update matches the new key values.
			this.sqlParameters = new IDataParameter[24];
			this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]); 
			this.sqlParameters[1] = dbAccess.GetParameter("@progressStatusID",DbType.Int32,dr["ProgressStatusID"]); 
			this.sqlParameters[2] = dbAccess.GetParameter("@salesStatusID",DbType.Int32,dr["SalesStatusID"]); 
			this.sqlParameters[3] = dbAccess.GetParameter("@ifResetSalesPossibility",DbType.Int32,dr["IfResetSalesPossibility"]); 
			this.sqlParameters[4] = dbAccess.GetParameter("@salesPossibility",DbType.Int32,dr["SalesPossibility"]); 
			this.sqlParameters[5] = dbAccess.GetParameter("@ifSalesPossibilityReadOnly",DbType.Int32,dr["IfSalesPossibilityReadOnly"]); 
			this.sqlParameters[6] = dbAccess.GetParameter("@ifPONumberMandatory",DbType.Int32,dr["IfPONumberMandatory"]); 
			this.sqlParameters[7] = dbAccess.GetParameter("@ifQuoteIsReady",DbType.Int32,dr["IfQuoteIsReady"]); 
			this.sqlParameters[8] = dbAccess.GetParameter("@ifInvoiceIsReady",DbType.Int32,dr["IfInvoiceIsReady"]); 
			this.sqlParameters[9] = dbAccess.GetParameter("@ifSalesOrderIsReady",DbType.Int32,dr["IfSalesOrderIsReady"]); 
			this.sqlParameters[10] = dbAccess.GetParameter("@ifShippingIsReady",DbType.Int32,dr["IfShippingIsReady"]); 
			this.sqlParameters[11] = dbAccess.GetParameter("@ifSalseOrderClosed",DbType.Int32,dr["IfSalseOrderClosed"]); 
			this.sqlParameters[12] = dbAccess.GetParameter("@quoteRevisionControl",DbType.Int32,dr["QuoteRevisionControl"]);
            this.sqlParameters[13] = dbAccess.GetParameter("@ifSalseQuoteClosed", DbType.Int32, dr["IfSalseQuoteClosed"]);
            this.sqlParameters[14] = dbAccess.GetParameter("@ifQuoteValidMandatory", DbType.Int32, dr["IfQuoteValidMandatory"]);
            this.sqlParameters[15] = dbAccess.GetParameter("@setProbabilityOption", DbType.Int32, dr["SetProbabilityOption"]);
            this.sqlParameters[16] = dbAccess.GetParameter("@ifSalesOrderMustCreated", DbType.Int32, dr["IfSalesOrderMustCreated"]); 
			this.sqlParameters[17] = dbAccess.GetParameter("@salesApplicable",DbType.Int32,dr["SalesApplicable"]);
            this.sqlParameters[18] = dbAccess.GetParameter("@quoteMustBeSent", DbType.Int32, dr["QuoteMustBeSent"]);
		    this.sqlParameters[19] = dbAccess.GetParameter("@ifEnablePrintSalesOrder", DbType.Int32, dr["IfEnablePrintSalesOrder"]);
            this.sqlParameters[20] = dbAccess.GetParameter("@ifQuoteDateMandatory", DbType.Int32, dr["IfQuoteDateMandatory"]);
            this.sqlParameters[21] = dbAccess.GetParameter("@ifExpPODateMandatory", DbType.Int32, dr["IfExpPODateMandatory"]);
            this.sqlParameters[22] = dbAccess.GetParameter("@salesPersonOption", DbType.Int32, dr["SalesPersonOption"]);
			this.sqlParameters[23] = dbAccess.GetParameter("@ifSalesTaxMandatory",DbType.Int32,dr["IfSalesTaxMandatory"]);
		}

		/// <summary>
		/// Removes a single project and progress-status row.
		/// </summary>
		public void DeleteSalesProgress(DBAccess dbAccess,DataRow dr)
		{
			this.sqlCommand.Append(@"DELETE FROM SalesProgress
										WHERE ProjectID=@projectID AND ProgressStatusID = @progressStatusID");

			// Reads the keys from the Original row version, which stays readable after
			// DataRow.Delete, whereas reading the Current version of a deleted row throws.
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
			this.sqlParameters[1] = dbAccess.GetParameter("@progressStatusID",DbType.Int32,dr["ProgressStatusID",DataRowVersion.Original]);
		}

		/// <summary>
		/// Matches the table named in every statement above.
		/// </summary>
		protected override string TableName
		{
			get { return "SalesProgress";}
		}
	}
}
