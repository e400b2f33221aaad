namespace ObdaNor.WebReference {
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Reads the endpoint from application settings, so the address can be changed in
        /// configuration without rebuilding.
        /// </summary>
        public WebServices4SLSM() {
            this.Url = global::ObdaNor.Properties.Settings.Default.DTSUpgrade_WebReference_WebServices4SLSM;
            // A local file-system endpoint gets default credentials, but the flag stays false so
            // that a later switch to a remote Url can turn them off again.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // For a remote endpoint the current credential setting counts as a deliberate
                // choice, so a later Url change never resets it.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public MySoapHeader MySoapHeaderValue {
            get {
                return this.mySoapHeaderValueField;
            }
            set {
                this.mySoapHeaderValueField = value;
            }
        }
        
        /// <summary>
        /// Hides the base property with new, so this logic runs only when the object is used
        /// through this type; a variable typed as the base protocol class sets Url without it.
        /// </summary>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // Default credentials are dropped only on a move from a local endpoint to a
                // non-local one, and only if no caller has set UseDefaultCredentials. base.Url
                // must be read before the assignment below, because it still holds the old address
                // there.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <summary>
        /// Hidden with new like Url; setting it through a base-class reference does not raise the
        /// flag.
        /// </summary>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                // Any set, true or false, marks the value as explicit, so a later Url change
                // leaves it as set.
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// One completion event per service operation; per the service design, subscribers are told
        /// through it when that asynchronous call finishes. Keep event names as they are, since
        /// each pairs with its own handler delegate type.
        /// </summary>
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
        
        public event SVCommitContentCompletedEventHandler SVCommitContentCompleted;
        
        public event SVGetContentByVersionIDCompletedEventHandler SVGetContentByVersionIDCompleted;
        
        public event SVGetContentByExternalVersionIDCompletedEventHandler SVGetContentByExternalVersionIDCompleted;
        
        public event SVCommitFileCompletedEventHandler SVCommitFileCompleted;
        
        public event SVGetByVersionIDCompletedEventHandler SVGetByVersionIDCompleted;
        
        public event SVShowLogCompletedEventHandler SVShowLogCompleted;
        
        public event SVDiffCompletedEventHandler SVDiffCompleted;
        
        public event SVListCompletedEventHandler SVListCompleted;
        
        public event SVCommitFolderCompletedEventHandler SVCommitFolderCompleted;
        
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
        
        public event DTSDZHUsersIsAvailableCompletedEventHandler DTSDZHUsersIsAvailableCompleted;
        
        public event BackTestUploadCompletedEventHandler BackTestUploadCompleted;
        
        public event BackTestGetCompletedEventHandler BackTestGetCompleted;
        
        public event BackTestDownloadCompletedEventHandler BackTestDownloadCompleted;
        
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
        
        public event GetBRIVIFENServerTokenCompletedEventHandler GetBRIVIFENServerTokenCompleted;
        
        public event UpdateCertificateNumberCompletedEventHandler UpdateCertificateNumberCompleted;
        
        public event CheckBRIVIFENServerValidateCompletedEventHandler CheckBRIVIFENServerValidateCompleted;
        
        public event DownloadDTSSysFileCompletedEventHandler DownloadDTSSysFileCompleted;
    }
}
