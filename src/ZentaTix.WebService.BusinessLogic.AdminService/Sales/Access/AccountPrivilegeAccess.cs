/*
 * Builds parameterized SQL for the AccountPrivilege table, which holds one row of permission flags
 * for each pair of project and account type. Each public method fills the inherited sqlCommand
 * builder and the sqlParameters array and returns nothing; no statement is run here, so the caller
 * must execute the command after the method returns. The select reads every flag of a project and
 * the insert writes only the two key columns. The update rewrites all flags of one key pair from a
 * DataRow, and the delete removes one key pair using the row's original values, so rows already
 * marked deleted can still be read.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	/// <summary>
	/// Internal, so only code in this assembly can build privilege statements with it. It declares
	/// no fields of its own. Each method replaces sqlParameters with a new array sized for its own
	/// statement, so parameters from an earlier call are dropped. The SQL text is appended to
	/// sqlCommand rather than assigned, so it joins any text the builder still holds.
	/// </summary>
	internal class AccountPrivilegeAccess : Framework.DataUtility.BaseAccess
	{
		/// <summary>
		/// Returns the same table name that every statement below writes literally. Changing it
		/// here does not change the SQL text, which names AccountPrivilege directly, so the two
		/// must be kept in step by hand.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return "AccountPrivilege";
			}
		}
		/// <summary>
		/// Prepares a read of all permission flags for one project. The filter is on ProjectID
		/// only, so the result holds one row per account type stored for that project: with
		/// projectID 5 and rows for account types 1, 2 and 3, three rows come back. A project with
		/// no rows yields an empty result, not an error. The key columns are selected along with
		/// the flags, so the returned rows can be passed back into UpateAccountPrivilege or
		/// DeleteAccountPrivilege, which both read ProjectID and AccountTypeID from the row.
		/// </summary>
		public void SelectAccountPrivilege(DBAccess dbAccess, int projectID)
		{		
			// The column list is written out instead of using an asterisk, so the result shape is
			// fixed. It mirrors the Set list of the update below column for column. A new flag
			// must be added here, to that Set list and to its parameter array. If the update reads
			// a column that this query does not select, rows loaded from here make the DataRow
			// indexer throw ArgumentException.
			sqlCommand.Append(@"Select
                                ProjectID,
                                AccountTypeID,
                                CanSubmit,
                                CanAssign,
                                CanClose,
                                CanModifyDesc,
                                IsAdmin,
                                CanDelete,
                                AutoActive,
                                CanChangeActive,
                                CanViewOnly,
                                CanSubmitAssign,
                                CanChangeProjectSetting,
                                CanViewReport,
                                CanReceiveSubmit,
                                CanReceiveForward,
                                CanReceiveNotes,
                                CanReceiveClose,
                                CanReceiveReopen,
                                CanPublish,
                                CanUseVSS,
                                CanForwardOwnInGroup,
                                CanForwardOwnOutGroup,
                                CanViewInGroup,
                                CanAssignInGroup,
                                CanDefineQuery,
                                CanSubmittToOtherProject,
                                CanAttachFile,
                                CanDetachFile,
                                CanLockFile,
                                CanUnlockFile,
                                CanCheckOut,
                                CanGetCopyOfClosedFile,
                                CanGetReadonlyCopy,
                                CanCloseFile,
                                CanReopenFile,
                                CanAssignDocumentTeam,
                                CanChangeFolder,
                                CanAssignFileToTopSecret,
                                CanModifyTopSecretFile,
                                CanGetReadonlyTopSecretFile,
                                CanChangeProgressStates,
                                CanWorkOnAllCustomer,
                                CanWorkOnOwnGroups,
                                ReadonlyCustomerAccess,
                                NoCustomerAccess,
                                CanEditRateInfo,
                                CanViewRateInfo,
                                CanAssignSalesperson,
                                CanAssignSupportMember,
                                CanAssignDistributor,
                                CanSendAnnouncement,
                                CanViewServiceAgreement,
                                CanAssignServiceAgreement,
                                CanModifyServiceAgreement,
                                CanEditCustomerCreditCard,
                                CanViewPaymentDetail,
                                CanEditPaymentDetail,
                                CanViewInvoiceDetail,
                                CanEditInvoiceDetail,
                                CanViewCustomerProfile,
                                CanEditCustomerProfile,
                                CanViewWebPoints,
                                CanEditWebPoints,
                                EnableLiveSupport,
                                CanPublishPublic,
                                CanBuildProtected,
                                CanPublishProtected,
                                CanReadProtected,
                                CanDeleteKnowledge,
                                CanDeleteCustomer,
                                CanSendEmails,
                                CanViewOtherProjectMemo,
                                CanDefineIncidentTemplate,
                                CanCreateCustomer,
                                CanSelectCustomer,
                                CanViewCustomer,
                                CanAssignTeamMember3,
                                CanGrabOthersLock,
                                CanGrabOwnBugLock,
                                CanAccurevAssociate,
                                CanAccurevRemove,
                                CanReassignWorkflow
                                From AccountPrivilege
                                Where ProjectID=@projectID");
			// One slot is enough because the statement has a single placeholder. The name passed
			// to GetParameter must match @projectID in the text exactly, including the at sign.
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
		}
		
		/// <summary>
		/// Prepares the insert of a new privilege row, taking only ProjectID and AccountTypeID from
		/// the DataRow. Any flag values the row carries are ignored, so a new row starts with
		/// whatever the table supplies for the other columns. To store flags, the caller has to
		/// follow this insert with UpateAccountPrivilege for the same key pair. The row must
		/// contain both key columns, or the DataRow indexer throws ArgumentException before any
		/// parameter is created.
		/// </summary>
		public void AddAccountPrivilege(DBAccess access,DataRow dr)
		{				
			sqlCommand.Append("Insert into AccountPrivilege(ProjectID,AccountTypeID)");
			sqlCommand.Append(" VALUES (@ProjectID,@AccountTypeID)");
			sqlParameters = new IDataParameter[2];
			// Values are read from the current version of the row, which is the version a newly
			// added row has. A row in the Added state has no Original version, and reading that
			// version would throw.
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@AccountTypeID", DbType.Int32, dr["AccountTypeID"]);
		}
		/// <summary>
		/// Prepares an update that overwrites all 81 flag columns of the one row matching the given
		/// ProjectID and AccountTypeID. Because every flag is written, the DataRow must hold all of
		/// them, not just the ones that changed; a missing column makes the indexer throw
		/// ArgumentException. For a row with ProjectID 7 and AccountTypeID 2, the statement touches
		/// only that pair. If no such pair exists, it updates nothing and raises no error by
		/// itself.
		/// </summary>
		public void UpateAccountPrivilege(DBAccess dbAccess, DataRow dr)
		{
			// The key columns appear only in the Where clause and are never set, so this statement
			// cannot move a row to another project or account type.
			sqlCommand.Append(@"Update AccountPrivilege 
                                Set
                                CanSubmit=@canSubmit,
                                CanAssign=@canAssign,
                                CanClose=@canClose,
                                CanModifyDesc=@canModifyDesc,
                                IsAdmin=@isAdmin,
                                CanDelete=@canDelete,
                                AutoActive=@autoActive,
                                CanChangeActive=@canChangeActive,
                                CanViewOnly=@canViewOnly,
                                CanSubmitAssign=@canSubmitAssign,
                                CanChangeProjectSetting=@canChangeProjectSetting,
                                CanViewReport=@canViewReport,
                                CanReceiveSubmit=@canReceiveSubmit,
                                CanReceiveForward=@canReceiveForward,
                                CanReceiveNotes=@canReceiveNotes,
                                CanReceiveClose=@canReceiveClose,
                                CanReceiveReopen=@canReceiveReopen,
                                CanPublish=@canPublish,
                                CanUseVSS=@canUseVSS,
                                CanForwardOwnInGroup=@canForwardOwnInGroup,
                                CanForwardOwnOutGroup=@canForwardOwnOutGroup,
                                CanViewInGroup=@canViewInGroup,
                                CanAssignInGroup=@canAssignInGroup,
                                CanDefineQuery=@canDefineQuery,
                                CanSubmittToOtherProject=@canSubmittToOtherProject,
                                CanAttachFile=@canAttachFile,
                                CanDetachFile=@canDetachFile,
                                CanLockFile=@canLockFile,
                                CanUnlockFile=@canUnlockFile,
                                CanCheckOut=@canCheckOut,
                                CanGetCopyOfClosedFile=@canGetCopyOfClosedFile,
                                CanGetReadonlyCopy=@canGetReadonlyCopy,
                                CanCloseFile=@canCloseFile,
                                CanReopenFile=@canReopenFile,
                                CanAssignDocumentTeam=@canAssignDocumentTeam,
                                CanChangeFolder=@canChangeFolder,
                                CanAssignFileToTopSecret=@canAssignFileToTopSecret,
                                CanModifyTopSecretFile=@canModifyTopSecretFile,
                                CanGetReadonlyTopSecretFile=@canGetReadonlyTopSecretFile,
                                CanChangeProgressStates=@canChangeProgressStates,
                                CanWorkOnAllCustomer=@canWorkOnAllCustomer,
                                CanWorkOnOwnGroups=@canWorkOnOwnGroups,
                                ReadonlyCustomerAccess=@readonlyCustomerAccess,
                                NoCustomerAccess=@noCustomerAccess,
                                CanEditRateInfo=@canEditRateInfo,
                                CanViewRateInfo=@canViewRateInfo,
                                CanAssignSalesperson=@canAssignSalesperson,
                                CanAssignSupportMember=@canAssignSupportMember,
                                CanAssignDistributor=@canAssignDistributor,
                                CanSendAnnouncement=@canSendAnnouncement,
                                CanViewServiceAgreement=@canViewServiceAgreement,
                                CanAssignServiceAgreement=@canAssignServiceAgreement,
                                CanModifyServiceAgreement=@canModifyServiceAgreement,
                                CanEditCustomerCreditCard=@canEditCustomerCreditCard,
                                CanViewPaymentDetail=@canViewPaymentDetail,
                                CanEditPaymentDetail=@canEditPaymentDetail,
                                CanViewInvoiceDetail=@canViewInvoiceDetail,
                                CanEditInvoiceDetail=@canEditInvoiceDetail,
                                CanViewCustomerProfile=@canViewCustomerProfile,
                                CanEditCustomerProfile=@canEditCustomerProfile,
                                CanViewWebPoints=@canViewWebPoints,
                                CanEditWebPoints=@canEditWebPoints,
                                EnableLiveSupport=@enableLiveSupport,
                                CanPublishPublic=@canPublishPublic,
                                CanBuildProtected=@canBuildProtected,
                                CanPublishProtected=@canPublishProtected,
                                CanReadProtected=@canReadProtected,
                                CanDeleteKnowledge=@canDeleteKnowledge,
                                CanDeleteCustomer=@canDeleteCustomer,
                                CanSendEmails=@canSendEmails,
                                CanViewOtherProjectMemo=@canViewOtherProjectMemo,
                                CanDefineIncidentTemplate=@canDefineIncidentTemplate,
                                CanCreateCustomer=@canCreateCustomer,
                                CanSelectCustomer=@canSelectCustomer,
                                CanViewCustomer=@canViewCustomer,
                                CanAssignTeamMember3=@canAssignTeamMember3,
                                CanGrabOthersLock=@canGrabOthersLock,
                                CanGrabOwnBugLock=@canGrabOwnBugLock,
                                CanAccurevAssociate=@canAccurevAssociate,
                                CanAccurevRemove=@canAccurevRemove,
                                CanReassignWorkflow=@canReassignWorkflow
                                Where ProjectID=@projectID AND AccountTypeID=@accountTypeID");

			// There are 83 slots: two for the key placeholders in the Where clause and one for
			// each of the 81 flags in the Set list. The size, the indexes and the placeholders in
			// the text have to stay in step. An index past 82 throws IndexOutOfRangeException, and
			// a slot left unfilled stays null in the array.
			sqlParameters = new IDataParameter[83];
			// Both keys are read from the row's current version, not its original one, so the
			// Where clause looks for any edited values. For example, a row loaded with
			// AccountTypeID 2 and then changed to 3 updates the stored row for type 3, not type 2.
			sqlParameters[0] =  dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = dbAccess.GetParameter("@accountTypeID", DbType.Int32, dr["AccountTypeID"]);
			// Every flag is bound with DbType.Int32, the same type as the keys. The row values are
			// handed over as they are; this method does no conversion of its own.
			sqlParameters[2] = dbAccess.GetParameter("@canSubmit", DbType.Int32, dr["CanSubmit"]);
			sqlParameters[3] = dbAccess.GetParameter("@canAssign", DbType.Int32,   dr["CanAssign"]);
			sqlParameters[4] = dbAccess.GetParameter("@canClose", DbType.Int32,    dr["CanClose"]);
			sqlParameters[5] = dbAccess.GetParameter("@canModifyDesc", DbType.Int32, dr["CanModifyDesc"]);
			sqlParameters[6] =  dbAccess.GetParameter("@isAdmin", DbType.Int32, dr["IsAdmin"]);
			sqlParameters[7] = dbAccess.GetParameter("@canDelete", DbType.Int32, dr["CanDelete"]);
			sqlParameters[8] = dbAccess.GetParameter("@autoActive", DbType.Int32, dr["AutoActive"]);
			sqlParameters[9] = dbAccess.GetParameter("@canChangeActive", DbType.Int32, dr["CanChangeActive"]);
			sqlParameters[10] = dbAccess.GetParameter("@canViewOnly", DbType.Int32, dr["CanViewOnly"]);
			sqlParameters[11] = dbAccess.GetParameter("@canSubmitAssign", DbType.Int32, dr["CanSubmitAssign"]);
			sqlParameters[12] = dbAccess.GetParameter("@canChangeProjectSetting", DbType.Int32, dr["CanChangeProjectSetting"]);
			sqlParameters[13] =  dbAccess.GetParameter("@canViewReport", DbType.Int32, dr["CanViewReport"]);
			sqlParameters[14] = dbAccess.GetParameter("@canReceiveSubmit", DbType.Int32, dr["CanReceiveSubmit"]);
			sqlParameters[15] = dbAccess.GetParameter("@canReceiveForward", DbType.Int32, dr["CanReceiveForward"]);
			sqlParameters[16] = dbAccess.GetParameter("@canReceiveNotes", DbType.Int32, dr["CanReceiveNotes"]);
			sqlParameters[17] = dbAccess.GetParameter("@canReceiveClose", DbType.Int32, dr["CanReceiveClose"]);
			sqlParameters[18] = dbAccess.GetParameter("@canReceiveReopen", DbType.Int32, dr["CanReceiveReopen"]);
			sqlParameters[19] = dbAccess.GetParameter("@canPublish", DbType.Int32, dr["CanPublish"]);
			sqlParameters[20] = dbAccess.GetParameter("@canUseVSS", DbType.Int32, dr["CanUseVSS"]);
			sqlParameters[21] = dbAccess.GetParameter("@canForwardOwnInGroup", DbType.Int32, dr["CanForwardOwnInGroup"]);
			sqlParameters[22] = dbAccess.GetParameter("@canForwardOwnOutGroup", DbType.Int32, dr["CanForwardOwnOutGroup"]);
			sqlParameters[23] = dbAccess.GetParameter("@canViewInGroup", DbType.Int32, dr["CanViewInGroup"]);
			sqlParameters[24] = dbAccess.GetParameter("@canAssignInGroup", DbType.Int32, dr["CanAssignInGroup"]);
			sqlParameters[25] = dbAccess.GetParameter("@canDefineQuery", DbType.Int32, dr["CanDefineQuery"]);
			sqlParameters[26] = dbAccess.GetParameter("@canSubmittToOtherProject", DbType.Int32, dr["CanSubmittToOtherProject"]);
			sqlParameters[27] = dbAccess.GetParameter("@canAttachFile", DbType.Int32, dr["CanAttachFile"]);
			sqlParameters[28] = dbAccess.GetParameter("@canDetachFile", DbType.Int32, dr["CanDetachFile"]);
			sqlParameters[29] = dbAccess.GetParameter("@canLockFile", DbType.Int32, dr["CanLockFile"]);
			sqlParameters[30] = dbAccess.GetParameter("@canUnlockFile", DbType.Int32, dr["CanUnlockFile"]);
			sqlParameters[31] = dbAccess.GetParameter("@canCheckOut", DbType.Int32, dr["CanCheckOut"]);
			sqlParameters[32] = dbAccess.GetParameter("@canGetCopyOfClosedFile", DbType.Int32, dr["CanGetCopyOfClosedFile"]);
			sqlParameters[33] = dbAccess.GetParameter("@canGetReadonlyCopy", DbType.Int32, dr["CanGetReadonlyCopy"]);
			sqlParameters[34] = dbAccess.GetParameter("@canCloseFile", DbType.Int32, dr["CanCloseFile"]);
			sqlParameters[35] = dbAccess.GetParameter("@canReopenFile", DbType.Int32, dr["CanReopenFile"]);
			sqlParameters[36] = dbAccess.GetParameter("@canAssignDocumentTeam", DbType.Int32, dr["CanAssignDocumentTeam"]);
			sqlParameters[37] = dbAccess.GetParameter("@canChangeFolder", DbType.Int32, dr["CanChangeFolder"]);
			sqlParameters[38] = dbAccess.GetParameter("@canAssignFileToTopSecret", DbType.Int32, dr["CanAssignFileToTopSecret"]);
			sqlParameters[39] = dbAccess.GetParameter("@canModifyTopSecretFile", DbType.Int32, dr["CanModifyTopSecretFile"]);
			sqlParameters[40] = dbAccess.GetParameter("@canGetReadonlyTopSecretFile", DbType.Int32, dr["CanGetReadonlyTopSecretFile"]);
			sqlParameters[41] = dbAccess.GetParameter("@canChangeProgressStates", DbType.Int32, dr["CanChangeProgressStates"]);
			sqlParameters[42] = dbAccess.GetParameter("@canWorkOnAllCustomer", DbType.Int32, dr["CanWorkOnAllCustomer"]);
			sqlParameters[43] = dbAccess.GetParameter("@canWorkOnOwnGroups", DbType.Int32, dr["CanWorkOnOwnGroups"]);
			sqlParameters[44] = dbAccess.GetParameter("@readonlyCustomerAccess", DbType.Int32, dr["ReadonlyCustomerAccess"]);
			sqlParameters[45] = dbAccess.GetParameter("@noCustomerAccess", DbType.Int32, dr["NoCustomerAccess"]);
			sqlParameters[46] = dbAccess.GetParameter("@canEditRateInfo", DbType.Int32, dr["CanEditRateInfo"]);
			sqlParameters[47] = dbAccess.GetParameter("@canViewRateInfo", DbType.Int32, dr["CanViewRateInfo"]);
			sqlParameters[48] = dbAccess.GetParameter("@canAssignSalesperson", DbType.Int32, dr["CanAssignSalesperson"]);
			sqlParameters[49] = dbAccess.GetParameter("@canAssignSupportMember", DbType.Int32, dr["CanAssignSupportMember"]);
			sqlParameters[50] = dbAccess.GetParameter("@canAssignDistributor", DbType.Int32, dr["CanAssignDistributor"]);
			sqlParameters[51] = dbAccess.GetParameter("@canSendAnnouncement", DbType.Int32, dr["CanSendAnnouncement"]);
			sqlParameters[52] = dbAccess.GetParameter("@canViewServiceAgreement", DbType.Int32, dr["CanViewServiceAgreement"]);
			sqlParameters[53] = dbAccess.GetParameter("@canAssignServiceAgreement", DbType.Int32, dr["CanAssignServiceAgreement"]);
			sqlParameters[54] = dbAccess.GetParameter("@canModifyServiceAgreement", DbType.Int32, dr["CanModifyServiceAgreement"]);
			sqlParameters[55] = dbAccess.GetParameter("@canEditCustomerCreditCard", DbType.Int32, dr["CanEditCustomerCreditCard"]);
			sqlParameters[56] = dbAccess.GetParameter("@canViewPaymentDetail", DbType.Int32, dr["CanViewPaymentDetail"]);
			sqlParameters[57] = dbAccess.GetParameter("@canEditPaymentDetail", DbType.Int32, dr["CanEditPaymentDetail"]);
			sqlParameters[58] = dbAccess.GetParameter("@canViewInvoiceDetail", DbType.Int32, dr["CanViewInvoiceDetail"]);
			sqlParameters[59] = dbAccess.GetParameter("@canEditInvoiceDetail", DbType.Int32, dr["CanEditInvoiceDetail"]);
			sqlParameters[60] = dbAccess.GetParameter("@canViewCustomerProfile", DbType.Int32, dr["CanViewCustomerProfile"]);
			sqlParameters[61] = dbAccess.GetParameter("@canEditCustomerProfile", DbType.Int32, dr["CanEditCustomerProfile"]);
			sqlParameters[62] = dbAccess.GetParameter("@canViewWebPoints", DbType.Int32, dr["CanViewWebPoints"]);
			sqlParameters[63] = dbAccess.GetParameter("@canEditWebPoints", DbType.Int32, dr["CanEditWebPoints"]);
			sqlParameters[64] = dbAccess.GetParameter("@enableLiveSupport", DbType.Int32, dr["EnableLiveSupport"]);
			sqlParameters[65] = dbAccess.GetParameter("@canPublishPublic", DbType.Int32, dr["CanPublishPublic"]);
			sqlParameters[66] = dbAccess.GetParameter("@canBuildProtected", DbType.Int32, dr["CanBuildProtected"]);
			sqlParameters[67] = dbAccess.GetParameter("@canPublishProtected", DbType.Int32, dr["CanPublishProtected"]);
			sqlParameters[68] = dbAccess.GetParameter("@canReadProtected", DbType.Int32, dr["CanReadProtected"]);
			sqlParameters[69] = dbAccess.GetParameter("@canDeleteKnowledge", DbType.Int32, dr["CanDeleteKnowledge"]);
			sqlParameters[70] = dbAccess.GetParameter("@canDeleteCustomer", DbType.Int32, dr["CanDeleteCustomer"]);
			sqlParameters[71] = dbAccess.GetParameter("@canSendEmails", DbType.Int32, dr["CanSendEmails"]);
			sqlParameters[72] = dbAccess.GetParameter("@canViewOtherProjectMemo", DbType.Int32, dr["CanViewOtherProjectMemo"]);
			sqlParameters[73] = dbAccess.GetParameter("@canDefineIncidentTemplate", DbType.Int32, dr["CanDefineIncidentTemplate"]);
			sqlParameters[74] = dbAccess.GetParameter("@canCreateCustomer", DbType.Int32, dr["CanCreateCustomer"]);
			sqlParameters[75] = dbAccess.GetParameter("@canSelectCustomer", DbType.Int32, dr["CanSelectCustomer"]);
			sqlParameters[76] = dbAccess.GetParameter("@canViewCustomer", DbType.Int32, dr["CanViewCustomer"]);
			sqlParameters[77] = dbAccess.GetParameter("@canAssignTeamMember3", DbType.Int32, dr["CanAssignTeamMember3"]);
			sqlParameters[78] = dbAccess.GetParameter("@canGrabOthersLock", DbType.Int32, dr["CanGrabOthersLock"]);
			sqlParameters[79] = dbAccess.GetParameter("@canGrabOwnBugLock", DbType.Int32, dr["CanGrabOwnBugLock"]);
			sqlParameters[80] = dbAccess.GetParameter("@canAccurevAssociate", DbType.Int32, dr["CanAccurevAssociate"]);
			sqlParameters[81] = dbAccess.GetParameter("@canAccurevRemove", DbType.Int32, dr["CanAccurevRemove"]);
			// The last flag fills index 82, the final slot of the array. Any new flag needs the
			// array size raised by one as well as a new index here.
			sqlParameters[82] = dbAccess.GetParameter("@canReassignWorkflow", DbType.Int32, dr["CanReassignWorkflow"]);
		}
		/// <summary>
		/// Prepares the removal of one privilege row, identified by the key pair the DataRow held
		/// when it was loaded or last accepted.
		/// </summary>
		public void DeleteAccountPrivilege(DBAccess dbAccess, DataRow dr)
		{		
			sqlCommand.Append("Delete From AccountPrivilege Where ProjectID=@projectID AND AccountTypeID=@accountTypeID");
			sqlParameters = new IDataParameter[2];
			// DataRowVersion.Original is used because a row whose Delete has been called no longer
			// exposes a current version; reading it that way throws
			// DeletedRowInaccessibleException. The original values also point at the stored row
			// even if the keys were edited before deletion: a row loaded with ProjectID 3 and
			// changed to 4 still deletes the row for 3. A row in the Added state has no original
			// version, so reading it here throws.
			sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
			sqlParameters[1] = dbAccess.GetParameter("@accountTypeID", DbType.Int32, dr["AccountTypeID",DataRowVersion.Original]);
		}
	}
}
