/*
 * Builds parameterized SQL for tax plans: select all plans of one project, and insert, update or
 * delete a single plan. Each method appends its statement to the inherited command text and
 * replaces the parameter array, taking values from a DataRow by column name. The row must
 * therefore contain every column the statement names, except for delete, which reads only the two
 * key columns. ProjectID and TaxPlanID together identify a plan: update and delete match on both,
 * and update never changes either. DBAccess is used only to create parameters; the statement runs
 * when the caller executes it.
 */
using System;

using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    public class SATaxPlanAccess : BaseAccess
    {
        /// <summary>
        /// Returns every column for each plan of the project. There is no ORDER BY, so the database
        /// chooses the row order.
        /// </summary>
        public void SelectSATaxPlan(DBAccess dbAccess, int projectID)
        {
            this.sqlCommand.Append(@"SELECT ProjectID,
										  TaxPlanID,
										  Name,
										  Description,
										  AccountingMainAccount,
										  AccountingSubAccount,
										  AccountingMainAccountID,
										  AccountingSubAccountID,
										  TaxLocationApplicableOption,
										  TaxLineItemApplicableOption,
										  ThisTaxIsTaxableByOtherTax,
										  DefaultTaxValue
									FROM SATaxPlan
									WHERE ProjectID=@projectID");

            // The parameter array is replaced, not extended, so parameters set earlier on this
            // object are dropped.
            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// TaxPlanID comes from the caller's row and is not generated here, so a (ProjectID,
        /// TaxPlanID) pair that already exists reaches the database exactly as given.
        /// </summary>
        public void InsertSATaxPlan(DBAccess dbAccess, DataRow dr)
        {
            this.SqlCommand.Append(@"INSERT INTO SATaxPlan
										   (ProjectID,
										   TaxPlanID,
										   Name,
										   Description,
										   AccountingMainAccount,
										   AccountingSubAccount,
										   AccountingMainAccountID,
										   AccountingSubAccountID,
										   TaxLocationApplicableOption,
										   TaxLineItemApplicableOption,
										   ThisTaxIsTaxableByOtherTax,
										   DefaultTaxValue)
									 VALUES
										   (@projectID, 
										   @taxPlanID, 
										   @name,
										   @description,
										   @accountingMainAccount,
										   @accountingSubAccount,
										   @accountingMainAccountID, 
										   @accountingSubAccountID, 
										   @taxLocationApplicableOption, 
										   @taxLineItemApplicableOption, 
										   @thisTaxIsTaxableByOtherTax, 
										   @defaultTaxValue)");
            // Twelve parameters match the twelve placeholders. The three text columns are bound as
            // String, DefaultTaxValue as Decimal and all the others as Int32.
            this.sqlParameters = new IDataParameter[12];
            // Values are read with the row's default version, so an Added or Modified row supplies
            // its latest values.
            this.sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = dbAccess.GetParameter("@taxPlanID", DbType.Int32, dr["TaxPlanID"]);
            this.sqlParameters[2] = dbAccess.GetParameter("@name", DbType.String, dr["Name"]);

            this.sqlParameters[3] = dbAccess.GetParameter("@description", DbType.String, dr["Description"]);
            this.sqlParameters[4] = dbAccess.GetParameter("@accountingMainAccount", DbType.String, dr["AccountingMainAccount"]);
            this.sqlParameters[5] = dbAccess.GetParameter("@accountingSubAccount", DbType.String, dr["AccountingSubAccount"]);
            this.sqlParameters[6] = dbAccess.GetParameter("@accountingMainAccountID", DbType.Int32, dr["AccountingMainAccountID"]);
            this.sqlParameters[7] = dbAccess.GetParameter("@accountingSubAccountID", DbType.Int32, dr["AccountingSubAccountID"]);
            this.sqlParameters[8] = dbAccess.GetParameter("@taxLocationApplicableOption", DbType.Int32, dr["TaxLocationApplicableOption"]);
            this.sqlParameters[9] = dbAccess.GetParameter("@taxLineItemApplicableOption", DbType.Int32, dr["TaxLineItemApplicableOption"]);
            this.sqlParameters[10] = dbAccess.GetParameter("@thisTaxIsTaxableByOtherTax", DbType.Int32, dr["ThisTaxIsTaxableByOtherTax"]);
            // DefaultTaxValue is bound as Decimal, so a fractional value in the row is kept as a
            // fraction.
            this.sqlParameters[11] = dbAccess.GetParameter("@defaultTaxValue", DbType.Decimal, dr["DefaultTaxValue"]);
        }

        /// <summary>
        /// All ten non-key columns are overwritten, including ones that did not change. The keys
        /// are read from the current version, so a row loaded with TaxPlanID 7 and edited to 8
        /// targets plan 8, or matches nothing if plan 8 does not exist.
        /// </summary>
        public void UpdateSATaxPlan(DBAccess dbAccess, DataRow dr)
        {
            this.SqlCommand.Append(@"UPDATE SATaxPlan
									   SET 
										  Name = @name,
										  Description = @description,
										  AccountingMainAccount = @accountingMainAccount,
										  AccountingSubAccount = @accountingSubAccount,
										  AccountingMainAccountID = @accountingMainAccountID, 
										  AccountingSubAccountID = @accountingSubAccountID, 
										  TaxLocationApplicableOption = @taxLocationApplicableOption, 
										  TaxLineItemApplicableOption = @taxLineItemApplicableOption, 
										  ThisTaxIsTaxableByOtherTax = @thisTaxIsTaxableByOtherTax, 
										  DefaultTaxValue = @defaultTaxValue
									 WHERE ProjectID=@projectID AND TaxPlanID=@taxPlanID");
            // These are the same twelve bindings the insert uses; here ProjectID and TaxPlanID
            // feed only the WHERE clause.
            this.sqlParameters = new IDataParameter[12];
            this.sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = dbAccess.GetParameter("@taxPlanID", DbType.Int32, dr["TaxPlanID"]);
            this.sqlParameters[2] = dbAccess.GetParameter("@name", DbType.String, dr["Name"]);

            this.sqlParameters[3] = dbAccess.GetParameter("@description", DbType.String, dr["Description"]);
            this.sqlParameters[4] = dbAccess.GetParameter("@accountingMainAccount", DbType.String, dr["AccountingMainAccount"]);
            this.sqlParameters[5] = dbAccess.GetParameter("@accountingSubAccount", DbType.String, dr["AccountingSubAccount"]);
            this.sqlParameters[6] = dbAccess.GetParameter("@accountingMainAccountID", DbType.Int32, dr["AccountingMainAccountID"]);
            this.sqlParameters[7] = dbAccess.GetParameter("@accountingSubAccountID", DbType.Int32, dr["AccountingSubAccountID"]);
            this.sqlParameters[8] = dbAccess.GetParameter("@taxLocationApplicableOption", DbType.Int32, dr["TaxLocationApplicableOption"]);
            this.sqlParameters[9] = dbAccess.GetParameter("@taxLineItemApplicableOption", DbType.Int32, dr["TaxLineItemApplicableOption"]);
            this.sqlParameters[10] = dbAccess.GetParameter("@thisTaxIsTaxableByOtherTax", DbType.Int32, dr["ThisTaxIsTaxableByOtherTax"]);
            this.sqlParameters[11] = dbAccess.GetParameter("@defaultTaxValue", DbType.Decimal, dr["DefaultTaxValue"]);
        }

        /// <summary>
        /// Keys are read from DataRowVersion.Original, which a row marked Deleted still has,
        /// whereas reading its current values would throw. A row removed with Delete() can
        /// therefore be passed directly, and a row whose keys were edited deletes the plan it was
        /// loaded as. An Added row has no original version, so passing one throws.
        /// </summary>
        public void DeleteSATaxPlan(DBAccess dbAccess, DataRow dr)
        {
            this.sqlCommand.Append(@"DELETE FROM SATaxPlan
									WHERE ProjectID=@projectID AND TaxPlanID=@taxPlanID");
            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            this.sqlParameters[1] = dbAccess.GetParameter("@taxPlanID", DbType.Int32, dr["TaxPlanID", DataRowVersion.Original]);
        }

        /// <summary>
        /// Supplies the table name to the BaseAccess base class.
        /// </summary>
        protected override string TableName
        {
            get { return "SATaxPlan"; }
        }
    }
}
