/*
 * A SOAP client proxy for one web service: it takes its endpoint from application settings and
 * hides the base class's Url and UseDefaultCredentials so the two stay coordinated. A private flag
 * tracks whether the caller chose credentials on purpose, as opposed to the constructor turning
 * them on for a local URL. Changing Url consults that flag, so a later endpoint change can turn
 * off default credentials the constructor enabled but keeps any explicit choice. The class also
 * carries a settable SOAP header value and declares one completion event per service operation.
 */
namespace StrategyStudio.WebServicesInterface {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WebServices4SLSM() {
            // The endpoint is read from application settings, so it can be changed in
            // configuration. This assignment runs through the Url setter below, not the base one.
            this.Url = global::StrategyStudio.Properties.Settings.Default.StrategyStudio_WebServicesInterface_WebServices4SLSM;
            // A URL the base class treats as a local file-system service gets the current user's
            // default credentials automatically.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                // The flag is set to false here, after UseDefaultCredentials was assigned, because
                // that setter always marks the choice as explicit. Leaving it true would stop the
                // Url setter from switching these automatic credentials off later.
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // For a non-local endpoint, credentials are left as the base class has them, and
                // the flag is set to true. A later Url change will then never alter
                // UseDefaultCredentials.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public MySoapHeader MySoapHeaderValue {
            // Holds the header object as given, without copying or checking it. Callers set it
            // before invoking operations that use this header.
            get {
                return this.mySoapHeaderValueField;
            }
            set {
                this.mySoapHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // Default credentials are dropped only when all three conditions hold: the current
                // URL is local, the credentials were turned on by the constructor rather than by
                // the caller, and the new URL is not local. Example: the constructor sees a local
                // URL, so UseDefaultCredentials is true and the flag is false. Setting Url to a
                // remote address then makes the credentials false. If the caller had set
                // UseDefaultCredentials to true, the flag would be true and the credentials would
                // stay on.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // This writes the base property directly, so the explicit flag is not touched.
                    base.UseDefaultCredentials = false;
                }
                // The new URL is stored only after the check, because the check must compare the
                // old URL with the new one. Assigning first would test the new value against
                // itself.
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                // Every assignment counts as explicit, even when the value does not change, so the
                // Url setter will no longer override it.
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <summary>
        /// One completion event is declared per service operation, each with its own handler type.
        /// This group covers home-page images and template images.
        /// </summary>
        public event HomePageImageFolderDeleteCompletedEventHandler HomePageImageFolderDeleteCompleted;
        
        public event HomePageTemplateImagesGetCompletedEventHandler HomePageTemplateImagesGetCompleted;
        
        public event HomePageTemplateImagesGetByFolderCompletedEventHandler HomePageTemplateImagesGetByFolderCompleted;
        
        public event HomePageImageGetCompletedEventHandler HomePageImageGetCompleted;

        /// <summary>
        /// These events cover strategy list lookups for the merger, the parameter-history
        /// operations, and the log entry for strategies with no parameters.
        /// </summary>
        public event L2CMergerGetCanUsedSSListCompletedEventHandler L2CMergerGetCanUsedSSListCompleted;
        
        public event L2CMergerGetStrategyListCompletedEventHandler L2CMergerGetStrategyListCompleted;
        
        public event L2CMergerGetOftenUsedSSListCompletedEventHandler L2CMergerGetOftenUsedSSListCompleted;
        
        public event DTSWebSSParamHistoryGetModelCompletedEventHandler DTSWebSSParamHistoryGetModelCompleted;
        
        public event DTSWebSSParamHistoryGetListCompletedEventHandler DTSWebSSParamHistoryGetListCompleted;
        
        public event DTSWebSSParamHistoryAddCompletedEventHandler DTSWebSSParamHistoryAddCompleted;
        
        public event DTSWebSSParamHistoryUpdateCompletedEventHandler DTSWebSSParamHistoryUpdateCompleted;
        
        public event DTSWebSSParamHistoryDeleteCompletedEventHandler DTSWebSSParamHistoryDeleteCompleted;
        
        public event DTSLogSSHasNoParamAddCompletedEventHandler DTSLogSSHasNoParamAddCompleted;
        
        /// <summary>
        /// Strategy info, attached files, apply settings, allowed-apply setups and strategy
        /// evaluations each have their own set of add, get, update and delete completion events.
        /// Note that one event name has the spelling Upadte.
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
        /// These completion events belong to the content and file versioning operations: commit,
        /// get by version, log, diff, list and folder commit.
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
        /// These events cover alarm records, alarm deadlines and the alarm dictionary, including
        /// record deletion by date and by deadline.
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
        
        /// <summary>
        /// This event is for publishing the server status.
        /// </summary>
        public event PublishMamaServerStatusCompletedEventHandler PublishMamaServerStatusCompleted;

        /// <summary>
        /// These events cover system and account availability lookups and user lookup by account
        /// and system ID.
        /// </summary>
        public event DTSDZHSystemsGetALLCompletedEventHandler DTSDZHSystemsGetALLCompleted;
        
        public event DTSDZHSystemsGetAvailableCompletedEventHandler DTSDZHSystemsGetAvailableCompleted;
        
        public event GetByAvailableDZHAccountCompletedEventHandler GetByAvailableDZHAccountCompleted;
        
        public event DTSUserByDZHAccountAndDTSSystemIDCompletedEventHandler DTSUserByDZHAccountAndDTSSystemIDCompleted;
        
        public event DTSDZHSystemsIsAvailableCompletedEventHandler DTSDZHSystemsIsAvailableCompleted;
        
        public event DTSDZHSystemsGetByDTSSystemIDCompletedEventHandler DTSDZHSystemsGetByDTSSystemIDCompleted;
        
        public event DTSDZHUsersIsAvailableCompletedEventHandler DTSDZHUsersIsAvailableCompleted;
        
        /// <summary>
        /// These two events cover back-test upload and retrieval.
        /// </summary>
        public event BackTestUploadCompletedEventHandler BackTestUploadCompleted;
        
        public event BackTestGetCompletedEventHandler BackTestGetCompleted;
    }
}
