/*
 * Builds the SQL text and the single parameter that read one project's operation templates, for a
 * caller that runs the statement. The methods return nothing: SelectRecord appends its text to the
 * inherited sqlCommand and puts a new array in sqlParameters, and the caller executes both through
 * a DBAccess afterwards. The insert, update and delete methods keep the same signature shape as
 * the other access classes but build no statement. A caller must therefore read these templates
 * here but write them through other code.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    /// <summary>
    /// AssetOPTemplatesAccess
    /// </summary>
    class AssetOPTemplatesAccess : BaseAccess
    {
        /// <summary>
        /// Builds SQL for AssetOpTemplates; only reading is implemented.
        /// </summary>
        protected override string TableName
        {
            // The base class can use this name, but SelectRecord writes its own FROM clause, so
            // changing this value does not change the query. The two spellings differ only in
            // letter case.
            get { return "AssetOPTemplates"; }
        }

        /// <summary>
        /// select AssetOPTemplates
        /// </summary>
        /// <returns></returns>
        public void SelectRecord(DBAccess access, int projectID)
        {

            // Columns are listed explicitly, so a new column is not returned until added here; the
            // result column names match the table.
            sqlCommand.Append
            (@"Select
                                ProjectID,
                                OpTemplateID,
                                OperationName,
                                OperationDescription,
                                OpDescriptionFormat,
                                OperationTypeID,
                                NewAssetUseManager,
                                NewAssetUseSWise,
                                AllowOverlapServOp,
                                AllowOverlapInvenOp,
                                NewAssetOwnership,
                                AssignAssetItem,
                                AssignCustomer,
                                AssignTeamMember,
                                TimeRequired,
                                DefaultOpStatusID,
                                StatusChangeType,
                                ExtnIDValueMethod,
                                NextExtnOpID,
                                ExtnIDPrefix,
                                DueDateAsDueDate,
                                EndDateAsEndDate,
                                StartDateAsStartDate,
                                IfOpenEnded,
                                ReassignmentIsAllowed,
                                ActivatedBySWise,
                                ActivatedByAssetMgr,
                                CustomerRequired,
                                TeamMemberRequired,
                                AssetWithCustOwnedByCmp,
                                AssetWithCustOwnedByCust,
                                AssetWithCmpOwnedByCmp,
                                AssetWithCmpOwnedByCust,
                                StateIDForGExtID,
                                IfAssetTaxable,
                                IfInvoiceNeeded,
                                LinkedField4PODate,
                                LinkedField4DateQuoted,
                                LinkedField4InvoiceDate,
                                LinkedField4PaymentDueDate,
                                LinkedField4WarrentyStartDate,
                                LinkedField4WarrentyEndDate,
                                SalesPriceScheduleID,
                                IfSelectContact,
                                LineItemDiscountOption,
                                IfSpecifyLineItemWarrentyDate,
                                IfSupportFromInventory,
                                FromInventoryOptionID,
                                IfSupportFutureInventory,
                                FutureInventoryOptionID,
                                IfSpecifyInventoryChange,
                                FutureInventoryLevelID,
                                FromInventoryLocationLabel,
                                FutureInventoryLocationLabel,
                                DefaultShipToAddressID,
                                DefaultBillToAddressID,
                                DefaultCompanyAddressID,
                                SupportDisplaySalesInfo,
                                IfPopulateSalesInfo,
                                POFooterFormatOption,
                                IfSpecifyLineItemDeliveryDate
                                From AssetOpTemplates
                                Where ProjectID=@projectID"
            );
            // A new one-slot array replaces any parameters from an earlier call, matching the
            // single @projectID placeholder in the text. If a placeholder is added to the query,
            // this length and the slots filled below must grow with it. For example, filtering on
            // both project and operation type would need two slots.
            sqlParameters = new IDataParameter[1];
            // Filters to one project with a typed Int32 parameter.
            sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, projectID);
        }
        /// <summary>
        /// Empty: calls build no SQL text and no parameters.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        { }
        /// <summary>
        /// Like AddRecord, this takes a row but appends no text and sets no parameters. Whatever
        /// sqlCommand and sqlParameters already hold stays as it is.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        { }
        /// <summary>
        /// The row is not read at all, neither its current nor its original version. As a result,
        /// no key columns are sent to the database.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        { }
    }
}
