/*
 * Builds the parameterized SQL for reading and changing rows of the AcctOwnerPrivilege table,
 * which stores integer privilege settings for each project and account type. Each public method
 * appends one statement to the inherited sqlCommand and replaces the inherited sqlParameters array
 * with parameters made through the supplied DBAccess. None of the methods runs its statement, so
 * the caller must execute it afterwards from that shared state. The select filters on the project
 * alone, while update and delete identify a single row by the pair ProjectID and AccountTypeID.
 * Insert, update and delete read their values from a DataRow whose column names match the table's.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	/// <summary>
	/// Data-access helper for the privilege table whose methods only prepare state inherited from
	/// BaseAccess. Each call overwrites sqlParameters, so a statement must be prepared and run
	/// before the next one is prepared, or the earlier statement's parameters are lost.
	/// </summary>
	public class AcctOwnerPrivilegeAccess : BaseAccess
	{
		/// <summary>
		/// Table name exposed to the base class. It matches the name written literally into every
		/// statement below, so renaming the table means changing both.
		/// </summary>
		protected override string TableName
		{
			get { return "AcctOwnerPrivilege"; }
		}

		/// <summary>
		/// Prepares a query for every privilege row of one project, with one row for each account
		/// type stored for it. projectID is the only filter, so a project with no rows yields an
		/// empty result rather than an error.
		/// </summary>
		public void SelectAcctOwnerPrivilege(DBAccess dbAccess, int projectID) 
		{
			// The column list is the two key columns plus the same fifty settings that
			// UpdateAcctOwnerPrivilege writes, so a row read here can be edited and passed back to
			// that method. A new column has to be added to this list, to the update text and to
			// the update's parameter array.
			sqlCommand.Append(@"SELECT 
										ProjectID,
                                        AccountTypeID,
                                        CanAssignTeam,
                                        CanView,
                                        CanChange,
                                        CanViewOwnCust,
                                        CanChangeOwnCust,
                                        TrustForwardToOption,
                                        TrustForwardFromOption,
                                        TrusViewOption,
                                        CanEditSalesTax,
                                        CanEditPriorityOrder,
                                        CanImportSalesTax,
                                        CanEditSalesQuota,
                                        CanViewSalesQuota,
                                        CanCreateInstallSite,
                                        CanEditInstallSite,
                                        CanCreateCustomer,
                                        CanEditSystemEvent,
                                        CanEditSupportEvent,
                                        CanEditAssetOpEvent,
                                        CanEditPowerUserEvent,
                                        CanDeleteSystemEvent,
                                        CanDeleteSupportEvent,
                                        CanDeleteAssetOpEvent,
                                        CanDeletePowerUserEvent,
                                        CanEditSalesContract,
                                        SalesDiscountContractAccess,
                                        CanEditLinkedIssue,
                                        SalesAccountAccess,
                                        CustomerAccountAccess,
                                        CanAssignSalesperson,
                                        CanAssignRenewalContact,
                                        CanSaveCustomerPublicQuery,
                                        CanDefineCustomerViewList,
                                        CanDefineIncidentViewList,
                                        CanDefineEventViewList,
                                        CanDefineKBViewList,
                                        CanDefineOthersList,
                                        CanEditGlobalEvent,
                                        CanDeleteGlobalEvent,
                                        CanDefinePublicCustomerVw,
                                        CanDefinePrivateCustomerVw,
                                        CanDefinePublicReportVw,
                                        CanDefinePrivateReportVw,
                                        CanAssignTeamMember3,
                                        ReportViewSchemaID,
                                        CanEditFirstContactDates,
                                        CanEditLifecycleDates,
                                        CanEditSalesAnalysis,
                                        CanEditOwnWorkHours,
                                        CanEditOtherWorkHours
									    FROM AcctOwnerPrivilege
									    WHERE ProjectID=@projectID");
			// One parameter for the single placeholder in the WHERE clause; its name must match
			// @projectID exactly or the placeholder stays unbound.
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID); 
		}

		/// <summary>
		/// Prepares an insert that supplies only nine of the columns the select reads; every other
		/// column takes whatever the table gives it on insert. Each value is read from the column
		/// of dr with the same name, so dr must contain all nine columns, or the DataRow indexer
		/// throws before any parameter is made.
		/// </summary>
		public void InsertAcctOwnerPrivilege(DBAccess dbAccess, DataRow dr) 
		{
			// The placeholders in VALUES line up by position with the column list above them, so a
			// column and its placeholder must be added or removed together.
			sqlCommand.Append(@"INSERT INTO AcctOwnerPrivilege
											(ProjectID,
											AccountTypeID,
											CanEditSalesTax,
											CanEditPriorityOrder,
											CanImportSalesTax,
											CanEditSalesQuota,
											CanViewSalesQuota,
											SalesAccountAccess,
											CustomerAccountAccess)
										VALUES
											(@projectID,
											@accountTypeID,
											@canEditSalesTax,
											@canEditPriorityOrder,
											@canImportSalesTax,
											@canEditSalesQuota,
											@canViewSalesQuota,
											@salesAccountAccess,
											@customerAccountAccess)");
			
			// Nine parameters, one for each placeholder. If a column is added, the array size and
			// the indexes must grow together, or the last assignment falls outside the array.
			sqlParameters = new IDataParameter[9];
			// Values come from dr's current version, and each one is declared as DbType.Int32,
			// including the two key columns.
			sqlParameters[0] = dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@accountTypeID",DbType.Int32,dr["AccountTypeID"]);
			sqlParameters[2] = dbAccess.GetParameter("@canEditSalesTax",DbType.Int32,dr["CanEditSalesTax"]);
			sqlParameters[3] = dbAccess.GetParameter("@canEditPriorityOrder",DbType.Int32,dr["CanEditPriorityOrder"]);
			sqlParameters[4] = dbAccess.GetParameter("@canImportSalesTax",DbType.Int32,dr["CanImportSalesTax"]);
			sqlParameters[5] = dbAccess.GetParameter("@canEditSalesQuota",DbType.Int32,dr["CanEditSalesQuota"]);
			sqlParameters[6] = dbAccess.GetParameter("@canViewSalesQuota",DbType.Int32,dr["CanViewSalesQuota"]);
			sqlParameters[7] = dbAccess.GetParameter("@salesAccountAccess",DbType.Int32,dr["SalesAccountAccess"]);
			sqlParameters[8] = dbAccess.GetParameter("@customerAccountAccess",DbType.Int32,dr["CustomerAccountAccess"]);

		}

		/// <summary>
		/// Prepares an update that overwrites all fifty setting columns of the row matching the
		/// project and account type in dr; the key columns themselves are never changed. The keys
		/// are read from dr's current values, so a row whose ProjectID or AccountTypeID was edited
		/// is matched by its new values. If no row matches, the statement changes nothing.
		/// </summary>
		public void UpdateAcctOwnerPrivilege(DBAccess dbAccess, DataRow dr) 
		{
			// Each placeholder is the column name with a lower-case first letter, and each one
			// needs a parameter of the same name in the array below. The array lists the two key
			// parameters first, although they appear last in this text.
			sqlCommand.Append(@"Update AcctOwnerPrivilege 
                                Set
                                CanAssignTeam=@canAssignTeam,
                                CanView=@canView,
                                CanChange=@canChange,
                                CanViewOwnCust=@canViewOwnCust,
                                CanChangeOwnCust=@canChangeOwnCust,
                                TrustForwardToOption=@trustForwardToOption,
                                TrustForwardFromOption=@trustForwardFromOption,
                                TrusViewOption=@trusViewOption,
                                CanEditSalesTax=@canEditSalesTax,
                                CanEditPriorityOrder=@canEditPriorityOrder,
                                CanImportSalesTax=@canImportSalesTax,
                                CanEditSalesQuota=@canEditSalesQuota,
                                CanViewSalesQuota=@canViewSalesQuota,
                                CanCreateInstallSite=@canCreateInstallSite,
                                CanEditInstallSite=@canEditInstallSite,
                                CanCreateCustomer=@canCreateCustomer,
                                CanEditSystemEvent=@canEditSystemEvent,
                                CanEditSupportEvent=@canEditSupportEvent,
                                CanEditAssetOpEvent=@canEditAssetOpEvent,
                                CanEditPowerUserEvent=@canEditPowerUserEvent,
                                CanDeleteSystemEvent=@canDeleteSystemEvent,
                                CanDeleteSupportEvent=@canDeleteSupportEvent,
                                CanDeleteAssetOpEvent=@canDeleteAssetOpEvent,
                                CanDeletePowerUserEvent=@canDeletePowerUserEvent,
                                CanEditSalesContract=@canEditSalesContract,
                                SalesDiscountContractAccess=@salesDiscountContractAccess,
                                CanEditLinkedIssue=@canEditLinkedIssue,
                                SalesAccountAccess=@salesAccountAccess,
                                CustomerAccountAccess=@customerAccountAccess,
                                CanAssignSalesperson=@canAssignSalesperson,
                                CanAssignRenewalContact=@canAssignRenewalContact,
                                CanSaveCustomerPublicQuery=@canSaveCustomerPublicQuery,
                                CanDefineCustomerViewList=@canDefineCustomerViewList,
                                CanDefineIncidentViewList=@canDefineIncidentViewList,
                                CanDefineEventViewList=@canDefineEventViewList,
                                CanDefineKBViewList=@canDefineKBViewList,
                                CanDefineOthersList=@canDefineOthersList,
                                CanEditGlobalEvent=@canEditGlobalEvent,
                                CanDeleteGlobalEvent=@canDeleteGlobalEvent,
                                CanDefinePublicCustomerVw=@canDefinePublicCustomerVw,
                                CanDefinePrivateCustomerVw=@canDefinePrivateCustomerVw,
                                CanDefinePublicReportVw=@canDefinePublicReportVw,
                                CanDefinePrivateReportVw=@canDefinePrivateReportVw,
                                CanAssignTeamMember3=@canAssignTeamMember3,
                                ReportViewSchemaID=@reportViewSchemaID,
                                CanEditFirstContactDates=@canEditFirstContactDates,
                                CanEditLifecycleDates=@canEditLifecycleDates,
                                CanEditSalesAnalysis=@canEditSalesAnalysis,
                                CanEditOwnWorkHours=@canEditOwnWorkHours,
                                CanEditOtherWorkHours=@canEditOtherWorkHours
                                Where ProjectID=@projectID AND AccountTypeID=@accountTypeID");

			// 52 parameters: the two keys at indexes 0 and 1, then the fifty settings at 2 to 51
			// in the order of the SET list. For example, CanEditSalesTax, the ninth setting, sits
			// at index 10.
			sqlParameters = new IDataParameter[52];
            // The two key values feed only the WHERE clause, which limits the update to one
            // project and account type.
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@accountTypeID", DbType.Int32, dr["AccountTypeID"]);
            sqlParameters[2] = dbAccess.GetParameter("@canAssignTeam", DbType.Int32, dr["CanAssignTeam"]);
            sqlParameters[3] = dbAccess.GetParameter("@canView", DbType.Int32, dr["CanView"]);
            sqlParameters[4] = dbAccess.GetParameter("@canChange", DbType.Int32, dr["CanChange"]);
            sqlParameters[5] = dbAccess.GetParameter("@canViewOwnCust", DbType.Int32, dr["CanViewOwnCust"]);
            sqlParameters[6] = dbAccess.GetParameter("@canChangeOwnCust", DbType.Int32, dr["CanChangeOwnCust"]);
            sqlParameters[7] = dbAccess.GetParameter("@trustForwardToOption", DbType.Int32, dr["TrustForwardToOption"]);
            sqlParameters[8] = dbAccess.GetParameter("@trustForwardFromOption", DbType.Int32, dr["TrustForwardFromOption"]);
            sqlParameters[9] = dbAccess.GetParameter("@trusViewOption", DbType.Int32, dr["TrusViewOption"]);
            sqlParameters[10] = dbAccess.GetParameter("@canEditSalesTax", DbType.Int32, dr["CanEditSalesTax"]);
            sqlParameters[11] = dbAccess.GetParameter("@canEditPriorityOrder", DbType.Int32, dr["CanEditPriorityOrder"]);
            sqlParameters[12] = dbAccess.GetParameter("@canImportSalesTax", DbType.Int32, dr["CanImportSalesTax"]);
            sqlParameters[13] = dbAccess.GetParameter("@canEditSalesQuota", DbType.Int32, dr["CanEditSalesQuota"]);
            sqlParameters[14] = dbAccess.GetParameter("@canViewSalesQuota", DbType.Int32, dr["CanViewSalesQuota"]);
            sqlParameters[15] = dbAccess.GetParameter("@canCreateInstallSite", DbType.Int32, dr["CanCreateInstallSite"]);
            sqlParameters[16] = dbAccess.GetParameter("@canEditInstallSite", DbType.Int32, dr["CanEditInstallSite"]);
            sqlParameters[17] = dbAccess.GetParameter("@canCreateCustomer", DbType.Int32, dr["CanCreateCustomer"]);
            sqlParameters[18] = dbAccess.GetParameter("@canEditSystemEvent", DbType.Int32, dr["CanEditSystemEvent"]);
            sqlParameters[19] = dbAccess.GetParameter("@canEditSupportEvent", DbType.Int32, dr["CanEditSupportEvent"]);
            sqlParameters[20] = dbAccess.GetParameter("@canEditAssetOpEvent", DbType.Int32, dr["CanEditAssetOpEvent"]);
            sqlParameters[21] = dbAccess.GetParameter("@canEditPowerUserEvent", DbType.Int32, dr["CanEditPowerUserEvent"]);
            sqlParameters[22] = dbAccess.GetParameter("@canDeleteSystemEvent", DbType.Int32, dr["CanDeleteSystemEvent"]);
            sqlParameters[23] = dbAccess.GetParameter("@canDeleteSupportEvent", DbType.Int32, dr["CanDeleteSupportEvent"]);
            sqlParameters[24] = dbAccess.GetParameter("@canDeleteAssetOpEvent", DbType.Int32, dr["CanDeleteAssetOpEvent"]);
            sqlParameters[25] = dbAccess.GetParameter("@canDeletePowerUserEvent", DbType.Int32, dr["CanDeletePowerUserEvent"]);
            sqlParameters[26] = dbAccess.GetParameter("@canEditSalesContract", DbType.Int32, dr["CanEditSalesContract"]);
            sqlParameters[27] = dbAccess.GetParameter("@salesDiscountContractAccess", DbType.Int32, dr["SalesDiscountContractAccess"]);
            sqlParameters[28] = dbAccess.GetParameter("@canEditLinkedIssue", DbType.Int32, dr["CanEditLinkedIssue"]);
            sqlParameters[29] = dbAccess.GetParameter("@salesAccountAccess", DbType.Int32, dr["SalesAccountAccess"]);
            sqlParameters[30] = dbAccess.GetParameter("@customerAccountAccess", DbType.Int32, dr["CustomerAccountAccess"]);
            sqlParameters[31] = dbAccess.GetParameter("@canAssignSalesperson", DbType.Int32, dr["CanAssignSalesperson"]);
            sqlParameters[32] = dbAccess.GetParameter("@canAssignRenewalContact", DbType.Int32, dr["CanAssignRenewalContact"]);
            sqlParameters[33] = dbAccess.GetParameter("@canSaveCustomerPublicQuery", DbType.Int32, dr["CanSaveCustomerPublicQuery"]);
            sqlParameters[34] = dbAccess.GetParameter("@canDefineCustomerViewList", DbType.Int32, dr["CanDefineCustomerViewList"]);
            sqlParameters[35] = dbAccess.GetParameter("@canDefineIncidentViewList", DbType.Int32, dr["CanDefineIncidentViewList"]);
            sqlParameters[36] = dbAccess.GetParameter("@canDefineEventViewList", DbType.Int32, dr["CanDefineEventViewList"]);
            sqlParameters[37] = dbAccess.GetParameter("@canDefineKBViewList", DbType.Int32, dr["CanDefineKBViewList"]);
            sqlParameters[38] = dbAccess.GetParameter("@canDefineOthersList", DbType.Int32, dr["CanDefineOthersList"]);
            sqlParameters[39] = dbAccess.GetParameter("@canEditGlobalEvent", DbType.Int32, dr["CanEditGlobalEvent"]);
            sqlParameters[40] = dbAccess.GetParameter("@canDeleteGlobalEvent", DbType.Int32, dr["CanDeleteGlobalEvent"]);
            sqlParameters[41] = dbAccess.GetParameter("@canDefinePublicCustomerVw", DbType.Int32, dr["CanDefinePublicCustomerVw"]);
            sqlParameters[42] = dbAccess.GetParameter("@canDefinePrivateCustomerVw", DbType.Int32, dr["CanDefinePrivateCustomerVw"]);
            sqlParameters[43] = dbAccess.GetParameter("@canDefinePublicReportVw", DbType.Int32, dr["CanDefinePublicReportVw"]);
            sqlParameters[44] = dbAccess.GetParameter("@canDefinePrivateReportVw", DbType.Int32, dr["CanDefinePrivateReportVw"]);
            sqlParameters[45] = dbAccess.GetParameter("@canAssignTeamMember3", DbType.Int32, dr["CanAssignTeamMember3"]);
            sqlParameters[46] = dbAccess.GetParameter("@reportViewSchemaID", DbType.Int32, dr["ReportViewSchemaID"]);
            sqlParameters[47] = dbAccess.GetParameter("@canEditFirstContactDates", DbType.Int32, dr["CanEditFirstContactDates"]);
            sqlParameters[48] = dbAccess.GetParameter("@canEditLifecycleDates", DbType.Int32, dr["CanEditLifecycleDates"]);
            sqlParameters[49] = dbAccess.GetParameter("@canEditSalesAnalysis", DbType.Int32, dr["CanEditSalesAnalysis"]);
            sqlParameters[50] = dbAccess.GetParameter("@canEditOwnWorkHours", DbType.Int32, dr["CanEditOwnWorkHours"]);
            sqlParameters[51] = dbAccess.GetParameter("@canEditOtherWorkHours", DbType.Int32, dr["CanEditOtherWorkHours"]);
		}

		/// <summary>
		/// Prepares a delete of the single row keyed by dr's project and account type. The keys are
		/// read from DataRowVersion.Original because a DataRow marked Deleted has no current
		/// version, and reading its current values throws. The original version also holds the
		/// values the row was loaded or last accepted with, even if its keys were edited before
		/// deletion.
		/// </summary>
		public void DeleteAcctOwnerPrivilege(DBAccess dbAccess, DataRow dr) 
		{
			// Both key columns are in the WHERE clause, so only the one matching row is removed,
			// never every row of the project.
			sqlCommand.Append(@"Delete From AcctOwnerPrivilege Where ProjectID=@projectID AND AccountTypeID=@accountTypeID");

			// Two parameters for the two placeholders. A row that was added and never accepted has
			// no original version, so reading it here throws.
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
			sqlParameters[1] = dbAccess.GetParameter("@accountTypeID", DbType.Int32, dr["AccountTypeID",DataRowVersion.Original]);
		}
	}
}
