/*
 * A SOAP client proxy whose constructor takes its endpoint from the application settings and then
 * works out whether default Windows credentials should be sent. The Url and UseDefaultCredentials
 * properties and the constructor share one flag, useDefaultCredentialsSetExplicitly. That flag
 * records whether a caller chose the credential setting, so that later URL changes can undo only
 * an automatic choice. The class also carries a SOAP header value and declares a completion event
 * for each remote operation, covering strategy, attachment, version-control, alarm, back-test and
 * approval calls.
 */
namespace LuaFrameWork.WebServicesInterface4SM {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Construction order matters: the URL is assigned first, so the credential decision below
        /// is made against the configured endpoint.
        /// </summary>
        public WebServices4SLSM() {
            // This assignment goes through the hiding Url setter below, not straight to the base
            // property. That setter compares the new value with the current base.Url before
            // storing it.
            this.Url = global::LuaFrameWork.Properties.Settings.Default.LuaFrameWork_WebServicesInterface4SM_WebServices4SLSM;
            // A URL that the check reports as local gets default credentials automatically, but it
            // is not marked as explicit. A later move to a non-local URL can then switch them off
            // again.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                // Writing the field after the property matters. The UseDefaultCredentials setter
                // just above has already set this flag to true, so this line puts it back to
                // false.
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // For any other URL the flag is set even though the caller chose nothing. The Url
                // setter will then never clear credentials for this instance.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Only stores and returns the header object held in mySoapHeaderValueField. Nothing here
        /// checks or copies it, so null is accepted and the caller keeps sharing the same instance.
        /// </summary>
        public MySoapHeader MySoapHeaderValue {
            get {
                return this.mySoapHeaderValueField;
            }
            set {
                this.mySoapHeaderValueField = value;
            }
        }
        
        /// <summary>
        /// Hides the base Url so that switching endpoints can also reset automatically chosen
        /// credentials. Code that reaches the object through a SoapHttpClientProtocol reference
        /// calls the base property and skips this logic.
        /// </summary>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // All three conditions must hold. The current URL is local, the credential setting
                // was not chosen explicitly, and the new URL is not local. For example, if the
                // constructor saw a local URL (flag false) and Url is then set to a remote
                // address, default credentials are turned off.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // Writes to base.UseDefaultCredentials directly so that the hiding setter does
                    // not mark the change as explicit.
                    base.UseDefaultCredentials = false;
                }
                // The URL is stored only after the check, because the test has to look at the old
                // value in base.Url.
                base.Url = value;
            }
        }
        
        /// <summary>
        /// Hides the base property so that every assignment made through this type is recorded as
        /// an explicit choice.
        /// </summary>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                // Once this is true, the Url setter leaves the credential setting alone for the
                // life of the instance, whatever URL is assigned later.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Each event below has its own handler type, one per remote operation, named after that
        /// operation. Spellings such as Upadte are kept exactly as declared.
        /// </summary>
        public event DTSWebL2CStrategyInfoInsertCompletedEventHandler DTSWebL2CStrategyInfoInsertCompleted;
        
        public event DTSWebL2CStrategyInfoUpadteCompletedEventHandler DTSWebL2CStrategyInfoUpadteCompleted;
        
        public event DTSWebL2CStrategyInfoGetCompletedEventHandler DTSWebL2CStrategyInfoGetCompleted;
        
        public event DTSWebL2CStrategyInfoDeleteCompletedEventHandler DTSWebL2CStrategyInfoDeleteCompleted;
        
        public event DTSWeb_SSAttachFileAddCompletedEventHandler DTSWeb_SSAttachFileAddCompleted;
        
        public event DTSWeb_SSAttachFileGetCompletedEventHandler DTSWeb_SSAttachFileGetCompleted;
        
        public event DTSWeb_SSAttachFileDeleteCompletedEventHandler DTSWeb_SSAttachFileDeleteCompleted;
        
        public event DTSWeb_StrategyApplySettingAddCompletedEventHandler DTSWeb_StrategyApplySettingAddCompleted;
        
        public event DTSWeb_StrategyApplySettingGetCompletedEventHandler DTSWeb_StrategyApplySettingGetCompleted;
        
        public event DTSWeb_StrategyApplySettingDeleteCompletedEventHandler DTSWeb_StrategyApplySettingDeleteCompleted;
        
        public event DTSWeb_AllowedApplyStrategySetupAddCompletedEventHandler DTSWeb_AllowedApplyStrategySetupAddCompleted;
        
        public event DTSWeb_AllowedApplyStrategySetupGetByStrategyIDCompletedEventHandler DTSWeb_AllowedApplyStrategySetupGetByStrategyIDCompleted;
        
        public event DTSWeb_AllowedApplyStrategySetupGetCompletedEventHandler DTSWeb_AllowedApplyStrategySetupGetCompleted;
        
        public event DTSWeb_AllowedApplyStrategySetupDeleteCompletedEventHandler DTSWeb_AllowedApplyStrategySetupDeleteCompleted;
        
        public event DTSWeb_AllowedApplyStrategySetupUpdateCompletedEventHandler DTSWeb_AllowedApplyStrategySetupUpdateCompleted;
        
        public event DTSWebL2CStrategyEvaluationInsertCompletedEventHandler DTSWebL2CStrategyEvaluationInsertCompleted;
        
        public event DTSWebL2CStrategyEvaluationUpdateCompletedEventHandler DTSWebL2CStrategyEvaluationUpdateCompleted;
        
        public event DTSWebL2CStrategyEvaluationGetCompletedEventHandler DTSWebL2CStrategyEvaluationGetCompleted;
        
        public event DTSWebL2CStrategyEvaluationDeleteCompletedEventHandler DTSWebL2CStrategyEvaluationDeleteCompleted;
        
        /// <summary>
        /// These events belong to the operations whose names start with SV and take version IDs,
        /// content, files, folders, logs and diffs.
        /// </summary>
        public event SVCommitContentCompletedEventHandler SVCommitContentCompleted;
        
        public event SVGetContentByVersionIDCompletedEventHandler SVGetContentByVersionIDCompleted;
        
        public event SVGetContentByExternalVersionIDCompletedEventHandler SVGetContentByExternalVersionIDCompleted;
        
        public event SVCommitFileCompletedEventHandler SVCommitFileCompleted;
        
        public event SVGetByVersionIDCompletedEventHandler SVGetByVersionIDCompleted;
        
        public event SVShowLogCompletedEventHandler SVShowLogCompleted;
        
        public event SVDiffCompletedEventHandler SVDiffCompleted;
        
        public event SVListCompletedEventHandler SVListCompleted;
        
        public event SVCommitFolderCompletedEventHandler SVCommitFolderCompleted;
        
        /// <summary>
        /// Alarm events follow, split into three operation groups for records, deadlines and the
        /// dictionary. Record deletion has by-date and by-deadline forms as well as the plain
        /// delete.
        /// </summary>
        public event AlarmRecordInsertCompletedEventHandler AlarmRecordInsertCompleted;
        
        public event AlarmRecordUpdateCompletedEventHandler AlarmRecordUpdateCompleted;
        
        public event AlarmRecordGetCompletedEventHandler AlarmRecordGetCompleted;
        
        public event AlarmRecordDeleteCompletedEventHandler AlarmRecordDeleteCompleted;
        
        public event AlarmRecordDeleteByDateCompletedEventHandler AlarmRecordDeleteByDateCompleted;
        
        public event AlarmRecordDeleteByDeadLineCompletedEventHandler AlarmRecordDeleteByDeadLineCompleted;
        
        public event AlarmDeadLineInsertCompletedEventHandler AlarmDeadLineInsertCompleted;
        
        public event AlarmDeadLineUpdateCompletedEventHandler AlarmDeadLineUpdateCompleted;
        
        public event AlarmDeadLineGetAllCompletedEventHandler AlarmDeadLineGetAllCompleted;
        
        public event AlarmDeadLineGetCompletedEventHandler AlarmDeadLineGetCompleted;
        
        public event AlarmDeadLineDeleteCompletedEventHandler AlarmDeadLineDeleteCompleted;
        
        public event AlarmDicInsertCompletedEventHandler AlarmDicInsertCompleted;
        
        public event AlarmDicUpdateCompletedEventHandler AlarmDicUpdateCompleted;
        
        public event AlarmDicGetAllCompletedEventHandler AlarmDicGetAllCompleted;
        
        public event AlarmDicGetCompletedEventHandler AlarmDicGetCompleted;
        
        public event AlarmDicDeleteCompletedEventHandler AlarmDicDeleteCompleted;
        
        public event PublishMamaServerStatusCompletedEventHandler PublishMamaServerStatusCompleted;
        
        public event DTSDZHSystemsGetByDTSSystemIDCompletedEventHandler DTSDZHSystemsGetByDTSSystemIDCompleted;
        
        public event DTSDZHUsersIsAvailableCompletedEventHandler DTSDZHUsersIsAvailableCompleted;
        
        public event BackTestUploadCompletedEventHandler BackTestUploadCompleted;
        
        public event BackTestGetCompletedEventHandler BackTestGetCompleted;
        
        public event BackTestDownloadCompletedEventHandler BackTestDownloadCompleted;
        
        /// <summary>
        /// Many approval and allow-apply events come in pairs, a plain form and a BySV form, each
        /// with its own handler type.
        /// </summary>
        public event GDTSStrategyAllowApplyInsertCompletedEventHandler GDTSStrategyAllowApplyInsertCompleted;
        
        public event GDTSStrategyAllowApplyGetCompletedEventHandler GDTSStrategyAllowApplyGetCompleted;
        
        public event GDTSStrategyAllowApplyGetBySVCompletedEventHandler GDTSStrategyAllowApplyGetBySVCompleted;
        
        public event GDTSStrategyAllowApplyDeleteCompletedEventHandler GDTSStrategyAllowApplyDeleteCompleted;
        
        public event GDTSStrategyAllowApplyDeleteBySVCompletedEventHandler GDTSStrategyAllowApplyDeleteBySVCompleted;
        
        public event GDTSStrategyApproveApplyInsertCompletedEventHandler GDTSStrategyApproveApplyInsertCompleted;
        
        public event GDTSStrategyApproveApplyUpdateApplyStatusCompletedEventHandler GDTSStrategyApproveApplyUpdateApplyStatusCompleted;
        
        public event GDTSStrategyApproveApplyUpdateApplyStatusBySVCompletedEventHandler GDTSStrategyApproveApplyUpdateApplyStatusBySVCompleted;
        
        public event GDTSStrategyApproveApplyBatchApproveCompletedEventHandler GDTSStrategyApproveApplyBatchApproveCompleted;
        
        public event GDTSStrategyApproveApplyBatchApproveBySVCompletedEventHandler GDTSStrategyApproveApplyBatchApproveBySVCompleted;
        
        public event GDTSStrategyApproveApplyGetCompletedEventHandler GDTSStrategyApproveApplyGetCompleted;
        
        public event GDTSStrategyApproveApplyGetBySVCompletedEventHandler GDTSStrategyApproveApplyGetBySVCompleted;
        
        public event GDTSStrategyApproveApplyUpdateCompletedEventHandler GDTSStrategyApproveApplyUpdateCompleted;
        
        public event GDTSStrategyApproveApplyUpdateBySVCompletedEventHandler GDTSStrategyApproveApplyUpdateBySVCompleted;
        
        public event GDTSStrategyApproveApplyDeleteCompletedEventHandler GDTSStrategyApproveApplyDeleteCompleted;
        
        /// <summary>
        /// The last declared event, belonging to the token request operation.
        /// </summary>
        public event GetDZHServerTokenCompletedEventHandler GetDZHServerTokenCompleted;
    }
}
