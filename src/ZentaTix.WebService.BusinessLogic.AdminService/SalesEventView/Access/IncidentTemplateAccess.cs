/*
 * Builds SQL for the IncidentTemplate table, whose rows are keyed by the pair ITProjectID and
 * ITemplateID. SelectRecord loads every template of a project with an explicit column list, and
 * AddRecord creates a template from six fields only. UpdateRecord rewrites a fixed set of
 * permission, attachment and document flags, and DeleteRecord removes one template. Each method
 * appends to the inherited sqlCommand and replaces the inherited sqlParameters array, leaving
 * execution to the caller. Insert, update and delete all take their values from a DataRow whose
 * column names match the table's.
 */
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.SalesEventView.Access
{
    /// <summary>
    /// Only the table name is overridden; the command text and parameter fields come from
    /// BaseAccess.
    /// </summary>
    internal class IncidentTemplateAccess: BaseAccess
    {
        protected override string TableName
        {
            get { return "IncidentTemplate"; }
        }

        /// <summary>
        /// Returns all templates of one project, not a single template, because the filter is on
        /// ITProjectID alone. The columns are named one by one rather than with *, so a column
        /// added to the table stays out of the result until it is listed here. A listed column that
        /// no longer exists in the table makes the statement fail.
        /// </summary>
        public void SelectRecord(DBAccess access, int projectID)
        {
            sqlCommand.Append(@"Select
                                ITProjectID,
                                ITemplateID,
                                ITTitle,
                                ITOwnerRequired,
                                ITDefaultStatusID,
                                ITDescription,
                                ITStartDateVisible,
                                ITFinishDateVisible,
                                ITOwnerVisible,
                                ITStatusVisible,
                                ITTitleLabel,
                                ITDescriptionLabel,
                                ITStartDateLabel,
                                ITFinishDateLabel,
                                ITOwnerLabel,
                                ITStatusLabel,
                                ITDefaultOwnerID,
                                ITStartDateWithTime,
                                ITFinishDateWithTime,
                                ITStartDateDefaultValue,
                                ITFinishDateDefaultValue,
                                ITStartDateOffsetDays,
                                ITFinishDateOffsetDays,
                                ITStartDateOffsetHours,
                                ITFinishDateOffsetHours,
                                ITIsGeneralEvent,
                                ITCustomField1Label,
                                ITCustomField2Label,
                                ITCustomField1Visible,
                                ITCustomField2Visible,
                                ITDefaultField1ID,
                                ITDefaultField2ID,
                                AttachmentTypeID,
                                CategoryID,
                                TemplateID,
                                EventComment,
                                EventCommentLabel,
                                EventCommentVisible,
                                IfReminder,
                                RemindHours,
                                RemindMinutes,
                                RemindRepeatInMinutes,
                                RemindNumbers,
                                IfAutoCreateEvent,
                                ShowTimeAs,
                                EventTypeID,
                                IfEveryOneCanCreate,
                                IfCustomerCanCreate,
                                IfClosedVisible,
                                IfClosedLabel,
                                OwnerVisible,
                                StatusVisible,
                                AvailableCustomerLabel,
                                IfAllFormTemplates,
                                IfAllDocTemplates,
                                IfNewDocument,
                                IfNewDocFromTemplate,
                                IfLinkToExistingDoc,
                                IfAttachmentMandatory,
                                TemplateName,
                                IfSingleOpenEvent,
                                IfCustomerAccessVisible,
                                DefaultCustomerAccess,
                                CustomerAccessLabel,
                                SupportFormUser,
                                IfAutoCloseForm,
                                IfGlobalEvent,
                                AssetLinkOption,
                                LinkedScheduleGraphicID,
                                EventScheduleTypeID,
                                Reserved1,
                                Reserved2,
                                LinkedStandardAssetOpID,
                                IfRequireScheduling,
                                IfWorkOrderEvent,
                                IfCustomerContact,
                                IfServiceTrackingEvent,
                                ITUserManagerLabel,
                                IfUserManagerVisible,
                                PowerUserAccessOption,
                                IfPowerUserCanCreate,
                                EventTemplateCode,
                                AttachmentTypes,
                                CopyKnowledgeTitle,
                                CopyKnowledgeDescription,
                                TimestampDescription,
                                IfEveryOneCanEdit,
                                IfEveryOneCanDelete,
                                DefaultKnowledgeFolderID,
                                IfCustomerCanEdit,
                                IfCustomerCanDelete,
                                AutoAssignOption,
                                LastAssignedUserID,
                                NoCustomerCanAccess,
                                AssetPriceScheduleID,
                                CustomerOrInternalEvent,
                                FinishDateCustomerAccess,
                                StartDateCustomerAccess,
                                AutoSetStatusAllEmailSent,
                                EndDateEditMethod,
                                ITStartDateOffsetMinutes,
                                ITFinishDateOffsetMinutes,
                                VariableID,
                                ITDefaultCloseStatusID
                                From IncidentTemplate
                                Where ITProjectID=@iTProjectID");
            // The placeholder is spelled @iTProjectID with a lower-case i, matching the SQL text
            // above; the parameter name here keeps that exact spelling.
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@iTProjectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// Creates a template from six values: project, template ID, title, description, event type
        /// and linked asset operation. Every other IncidentTemplate column is omitted from the
        /// INSERT, so it gets the table's default or NULL. ITemplateID is supplied by the caller in
        /// the DataRow rather than generated here.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("INSERT INTO IncidentTemplate(ITProjectID,ITemplateID,ITTitle,ITDescription,EventTypeID,LinkedStandardAssetOpID) ");
            sqlCommand.Append("VALUES(@ITProjectID,@ITemplateID,@ITTitle,@ITDescription,@EventTypeID,@LinkedStandardAssetOpID)");
            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@ITProjectID", DbType.Int32, dr["ITProjectID"]);
            sqlParameters[1] = access.GetParameter("@ITemplateID", DbType.Int32, dr["ITemplateID"]);
            sqlParameters[2] = access.GetParameter("@ITTitle", DbType.String, dr["ITTitle"]);
            sqlParameters[3] = access.GetParameter("@ITDescription", DbType.String, dr["ITDescription"]);
            sqlParameters[4] = access.GetParameter("@EventTypeID", DbType.Int32, dr["EventTypeID"]);
            sqlParameters[5] = access.GetParameter("@LinkedStandardAssetOpID", DbType.Int32, dr["LinkedStandardAssetOpID"]);
        }

        /// <summary>
        /// Changes twelve columns: the create, edit and delete rights for everyone and for
        /// customers, the asset price schedule, the attachment and document options, and the
        /// attachment type. Title, description and the other columns read by SelectRecord are not
        /// in the SET list, so edits to them in the DataRow are not saved by this statement.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(@"UPDATE IncidentTemplate SET 
                                                            IfEveryOneCanCreate=@IfEveryOneCanCreate,
                                                            IfCustomerCanCreate=@IfCustomerCanCreate,
                                                            IfEveryOneCanEdit=@IfEveryOneCanEdit,
                                                            IfCustomerCanEdit=@IfCustomerCanEdit,
                                                            IfCustomerCanDelete=@IfCustomerCanDelete,
                                                            IfEveryOneCanDelete=@IfEveryOneCanDelete,
                                                            AssetPriceScheduleID=@AssetPriceScheduleID,
                                                            IfAttachmentMandatory=@IfAttachmentMandatory,
                                                            IfNewDocument=@IfNewDocument,
                                                            IfAllDocTemplates=@IfAllDocTemplates,
                                                            IfNewDocFromTemplate=@IfNewDocFromTemplate,
                                                            AttachmentTypeID=@AttachmentTypeID   
                                                            WHERE ITProjectID=@ITProjectID AND ITemplateID=@ITemplateID");
            // Fourteen parameters: twelve for the SET list and two for the key. Their order in the
            // array does not follow the SQL text; each entry carries its own placeholder name. For
            // example, the key pair sits at 8 and 9, while the edit and delete rights come after
            // it at 10 to 13.
            sqlParameters = new IDataParameter[14];
            sqlParameters[0] = access.GetParameter("@IfEveryOneCanCreate", DbType.Int32, dr["IfEveryOneCanCreate"]);
            sqlParameters[1] = access.GetParameter("@IfCustomerCanCreate", DbType.Int32, dr["IfCustomerCanCreate"]);
            sqlParameters[2] = access.GetParameter("@AssetPriceScheduleID", DbType.Int32, dr["AssetPriceScheduleID"]);
            sqlParameters[3] = access.GetParameter("@IfAttachmentMandatory", DbType.Int32, dr["IfAttachmentMandatory"]);
            sqlParameters[4] = access.GetParameter("@IfNewDocument", DbType.Int32, dr["IfNewDocument"]);
            sqlParameters[5] = access.GetParameter("@IfAllDocTemplates", DbType.Int32, dr["IfAllDocTemplates"]);
            sqlParameters[6] = access.GetParameter("@IfNewDocFromTemplate", DbType.Int32, dr["IfNewDocFromTemplate"]);
            sqlParameters[7] = access.GetParameter("@AttachmentTypeID", DbType.Int32, dr["AttachmentTypeID"]);
            // The key comes from the row's current values, so the statement targets the template
            // the DataRow identifies now. If ITProjectID or ITemplateID were edited in the row,
            // the database row they were loaded from would not be matched.
            sqlParameters[8] = access.GetParameter("@ITProjectID", DbType.Int32, dr["ITProjectID"]);
            sqlParameters[9] = access.GetParameter("@ITemplateID", DbType.Int32, dr["ITemplateID"]);
            sqlParameters[10] = access.GetParameter("@IfEveryOneCanEdit", DbType.Int32, dr["IfEveryOneCanEdit"]);
            sqlParameters[11] = access.GetParameter("@IfEveryOneCanDelete", DbType.Int32, dr["IfEveryOneCanDelete"]);
            sqlParameters[12] = access.GetParameter("@IfCustomerCanEdit", DbType.Int32, dr["IfCustomerCanEdit"]);
            sqlParameters[13] = access.GetParameter("@IfCustomerCanDelete", DbType.Int32, dr["IfCustomerCanDelete"]);
        }

        /// <summary>
        /// Removes one template by its project and template IDs.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM IncidentTemplate WHERE ");
            sqlCommand.Append("ITProjectID=@ITProjectID and ITemplateID=@ITemplateID");
            sqlParameters = new IDataParameter[2];
            // The Original version is read because a DataRow marked as deleted throws when its
            // current values are accessed. The original values are the key the row held before it
            // was changed or deleted.
            sqlParameters[0] = access.GetParameter("@ITProjectID", DbType.Int32, dr["ITProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@ITemplateID", DbType.Int32, dr["ITemplateID", DataRowVersion.Original]);
        }
    }
}
