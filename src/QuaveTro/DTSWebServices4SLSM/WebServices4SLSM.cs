namespace QuaveTro.DTSWebServices4SLSM {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServices4SLSMSoap", Namespace="http://tempuri.org/")]
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GDTSUpGetAvailableStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUPGetOftenUsedSSListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUPGetAllStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvaluationInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvaluationGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvaluationUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvaluationDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback VersionHistoryGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyParamGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyParamUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserSettingsValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWebSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSUserByBRIVIFENAccountAndDTSSystemIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVCommitContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVGetContentByVersionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVGetContentByExternalVersionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVCommitFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVGetByVersionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVShowLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVDiffOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVCommitFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSMXMLStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSMInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ControlSCSOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryCommonTableSyncDBLibOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryTableSyncDBDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModifyTableSyncDBLibOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendSCSEventOperationCompleted;
        
        private System.Threading.SendOrPostCallback ControlSSLOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendSSEventOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendSSEvent_ByControlSSBeanOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoadEventTypeFromDBOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSSEventReplyByRequestIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTMessageByPSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSSEventReplyByEventIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSCSEventReplyByRequestIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSServerStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConnectDTSServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConnectDTSServer_WithJsonOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSLogin_WithISUSELBOperationCompleted;
        
        private System.Threading.SendOrPostCallback ControlSSOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSSStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendInEventOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStrategyCategoryDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStrategyCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStrategyCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteStrategyCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStrategyDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStrategyDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStrategyTrackingDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStrategyTrackingDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStrategyTrackingOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeStrategyTrackingOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStrategyTree4SSDevDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStrategyTree4SSDevOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStrategyTree4SSDevOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteStrategyTree4SSDevOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStrategyTracking4SSDevDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStrategyTracking4SSDevOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeStrategyTracking4SSDevOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStrategyTracking4SSDevDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStrategy4SSDevDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStrategy4SSDevOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStrategy4SSDevDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteStrategy4SSDevOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSInfoByBRIVIFENAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSInfoByBRIVIFENAccount2OperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFormLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWebSiteUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHostIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitDTSStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeDTSStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitDTSStrategyZipFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSStrategyZipFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyUpadteOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemStrategyCheckUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemStrategyDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemStrategyUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyMapServerpsvInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyMapServerpsvGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitVMStrategy2DTSServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGDSStrategyByDTSUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShellStrategyGetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryTreeJsonGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryGetByCategoryIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryAllJsonGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DescriptionInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback DescriptionUpadteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DescriptionGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DescriptionDeleteOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WebServices4SLSM() {
            this.Url = global::QuaveTro.Properties.Settings.Default.QuaveTro_DTSWebServices4SLSM_WebServices4SLSM;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event GDTSUpGetAvailableStrategyCompletedEventHandler GDTSUpGetAvailableStrategyCompleted;
        
        /// <remarks/>
        public event GDTSUPGetOftenUsedSSListCompletedEventHandler GDTSUPGetOftenUsedSSListCompleted;
        
        /// <remarks/>
        public event GDTSUPGetAllStrategyCompletedEventHandler GDTSUPGetAllStrategyCompleted;
        
        /// <remarks/>
        public event EvaluationInsertCompletedEventHandler EvaluationInsertCompleted;
        
        /// <remarks/>
        public event EvaluationGetByStrategyGUIDCompletedEventHandler EvaluationGetByStrategyGUIDCompleted;
        
        /// <remarks/>
        public event EvaluationUpdateCompletedEventHandler EvaluationUpdateCompleted;
        
        /// <remarks/>
        public event EvaluationDeleteCompletedEventHandler EvaluationDeleteCompleted;
        
        /// <remarks/>
        public event VersionHistoryGetByStrategyGUIDCompletedEventHandler VersionHistoryGetByStrategyGUIDCompleted;
        
        /// <remarks/>
        public event StrategyParamGetByStrategyGUIDCompletedEventHandler StrategyParamGetByStrategyGUIDCompleted;
        
        /// <remarks/>
        public event StrategyParamUpdateCompletedEventHandler StrategyParamUpdateCompleted;
        
        /// <remarks/>
        public event GetUserSettingsCompletedEventHandler GetUserSettingsCompleted;
        
        /// <remarks/>
        public event UpdateUserSettingsValueCompletedEventHandler UpdateUserSettingsValueCompleted;
        
        /// <remarks/>
        public event GetWebSettingsCompletedEventHandler GetWebSettingsCompleted;
        
        /// <remarks/>
        public event DTSDZHSystemsGetCompletedEventHandler DTSDZHSystemsGetCompleted;
        
        /// <remarks/>
        public event DTSUserByBRIVIFENAccountAndDTSSystemIDCompletedEventHandler DTSUserByBRIVIFENAccountAndDTSSystemIDCompleted;
        
        /// <remarks/>
        public event SVCommitContentCompletedEventHandler SVCommitContentCompleted;
        
        /// <remarks/>
        public event SVGetContentByVersionIDCompletedEventHandler SVGetContentByVersionIDCompleted;
        
        /// <remarks/>
        public event SVGetContentByExternalVersionIDCompletedEventHandler SVGetContentByExternalVersionIDCompleted;
        
        /// <remarks/>
        public event SVCommitFileCompletedEventHandler SVCommitFileCompleted;
        
        /// <remarks/>
        public event SVGetByVersionIDCompletedEventHandler SVGetByVersionIDCompleted;
        
        /// <remarks/>
        public event SVShowLogCompletedEventHandler SVShowLogCompleted;
        
        /// <remarks/>
        public event SVDiffCompletedEventHandler SVDiffCompleted;
        
        /// <remarks/>
        public event SVListCompletedEventHandler SVListCompleted;
        
        /// <remarks/>
        public event SVCommitFolderCompletedEventHandler SVCommitFolderCompleted;
        
        /// <remarks/>
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        /// <remarks/>
        public event GetSMXMLStringCompletedEventHandler GetSMXMLStringCompleted;
        
        /// <remarks/>
        public event GetSMInfoCompletedEventHandler GetSMInfoCompleted;
        
        /// <remarks/>
        public event ControlSCSCompletedEventHandler ControlSCSCompleted;
        
        /// <remarks/>
        public event QueryCommonTableSyncDBLibCompletedEventHandler QueryCommonTableSyncDBLibCompleted;
        
        /// <remarks/>
        public event QueryTableSyncDBDataCompletedEventHandler QueryTableSyncDBDataCompleted;
        
        /// <remarks/>
        public event ModifyTableSyncDBLibCompletedEventHandler ModifyTableSyncDBLibCompleted;
        
        /// <remarks/>
        public event SendSCSEventCompletedEventHandler SendSCSEventCompleted;
        
        /// <remarks/>
        public event ControlSSLCompletedEventHandler ControlSSLCompleted;
    }
}
