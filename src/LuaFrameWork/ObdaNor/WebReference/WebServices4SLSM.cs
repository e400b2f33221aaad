namespace ObdaNor.WebReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServices4SLSMSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject))]
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private MySoapHeader mySoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback DTSWebL2CStrategyInfoUpadteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebL2CStrategyInfoGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebL2CStrategyInfoDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_SSAttachFileAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_SSAttachFileGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_SSAttachFileDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_StrategyApplySettingAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_StrategyApplySettingGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_StrategyApplySettingDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_AllowedApplyStrategySetupAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_AllowedApplyStrategySetupGetByStrategyIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_AllowedApplyStrategySetupGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_AllowedApplyStrategySetupDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWeb_AllowedApplyStrategySetupUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebL2CStrategyEvaluationInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebL2CStrategyEvaluationUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebL2CStrategyEvaluationGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebL2CStrategyEvaluationDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVCommitContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVGetContentByVersionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVGetContentByExternalVersionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVCommitFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVGetByVersionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVShowLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVDiffOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SVCommitFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmRecordInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmRecordUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmRecordGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmRecordDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmRecordDeleteByDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmRecordDeleteByDeadLineOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDeadLineInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDeadLineUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDeadLineGetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDeadLineGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDeadLineDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDicInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDicUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDicGetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDicGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlarmDicDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback PublishMamaServerStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHUsersIsAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback BackTestUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback BackTestGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback BackTestDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyAllowApplyInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyAllowApplyGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyAllowApplyGetBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyAllowApplyDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyAllowApplyDeleteBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyUpdateApplyStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyUpdateApplyStatusBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyBatchApproveOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyBatchApproveBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyGetBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyUpdateBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBRIVIFENServerTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCertificateNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckBRIVIFENServerValidateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadDTSSysFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMD5ForDTSSysFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryByParmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecuteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecuteByParmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyAccountInfoInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyAccountInfoGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyAccountInfoDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyAccountInfoReAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyAttachmentUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyAttachmentDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckDTSClientVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSRoleInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSRoleUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSRoleGetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSRoleDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSRoleMapDTSUserInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSRoleMapDTSUserReplaceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSRoleMapDTSUserGetByOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSRoleMapDTSUserDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleRoleInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleRoleUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleRoleGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleRoleGetByRoleModuleIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleRoleDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSSolutionInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSSolutionUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSSolutionGetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSSolutionDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleGetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSSolutionRoleInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSSolutionRoleUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSSolutionRoleGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSSolutionRoleDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemRoleInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemRoleUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemRoleGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemRoleGetByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemRoleDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemDTSUserInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemDTSUserUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemDTSUserUpdatePartOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemDTSUserGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSModuleItemDTSUserDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback HomePageTemplateUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback L2CMergerGetCanUsedSSListOperationCompleted;
        
        private System.Threading.SendOrPostCallback L2CMergerGetStrategyListOperationCompleted;
        
        private System.Threading.SendOrPostCallback L2CMergerGetOftenUsedSSListOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebSSParamHistoryGetModelOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebSSParamHistoryGetListOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebSSParamHistoryAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebSSParamHistoryUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebSSParamHistoryDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSLogSSHasNoParamAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSWebL2CStrategyInfoInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormFileMD5OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWebSiteUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHostIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitDTSStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeDTSStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitDTSStrategyZipFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitDTSStrategyZipFileBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSStrategyZipFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSStrategyZipFileBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyUpadteOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategySetIsPublicOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserVMLuaStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemStrategyCheckUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemStrategyGetNowTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemStrategyGetLastVersionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemStrategyDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemStrategyUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyMapServerpsvInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyMapServerpsvGetFirstOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyMapServerpsvGetLastOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyMapServerpsvGetByStrategyNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyMapServerpsvGetLastByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitVMStrategy2DTSServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitVMStrategy2DTSServerBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback SheddingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGDSStrategyByDTSUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback BackgroundTestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShellStrategyGetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShellStrategyGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShellStrategyInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShellStrategyUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShellStrategyGetByStrategyIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShellStrategyDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryTreeJsonGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryGetByCategoryIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryGetCategoryPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryAllJsonGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyCategoryGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DescriptionInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback DescriptionUpadteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DescriptionGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DescriptionDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUpGetAvailableStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUPGetOftenUsedSSListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUPGetAllStrategyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUPGetAllStrategyListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUPGetSolutionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUPGetModuleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUPGetModuleItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSUPGetSolutionItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvaluationInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvaluationGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvaluationUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvaluationDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback VersionHistoryGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback VersionHistoryListGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyParamGetByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyParamUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserSettingsValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWebSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback WebSettingsUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback WebSettingsGetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsGetALLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsGetAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetByAvailableBRIVIFENAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSUserByBRIVIFENAccountAndDTSSystemIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsIsAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsGetByDTSSystemIDOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback DTSLogin4PHPOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSLogin4StrategyStudioOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSLogin_WithISUSELBOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangePasswordOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback GetDTSInfoByBRIVIFENAccount3OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSInfoByDTSUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsBRIVIFENUserIDExistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterNewBRIVIFENUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnRegisterBRIVIFENUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteBRIVIFENUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateBRIVIFENUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback WebDTSLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback WebDTSLogin2OperationCompleted;
        
        private System.Threading.SendOrPostCallback WebBRIVIFENLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBRIVIFENUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDZHSYSInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSDZHUserIDMapsBySysIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteMapsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSDZHDZHAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDTSBindOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateMapsOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDSTUserExistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSSystemInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetALLDTSSystemInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetALLDTSSystemInfo2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateBRIVIFENInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetALLDTSSystemlikeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFormLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFormImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormImageOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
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
        
        public event GetMD5ForDTSSysFileCompletedEventHandler GetMD5ForDTSSysFileCompleted;
        
        public event QueryByParmsCompletedEventHandler QueryByParmsCompleted;
        
        public event QueryCompletedEventHandler QueryCompleted;
        
        public event ExecuteCompletedEventHandler ExecuteCompleted;
        
        public event ExecuteByParmsCompletedEventHandler ExecuteByParmsCompleted;
        
        public event StrategyAccountInfoInsertCompletedEventHandler StrategyAccountInfoInsertCompleted;
        
        public event StrategyAccountInfoGetCompletedEventHandler StrategyAccountInfoGetCompleted;
        
        public event StrategyAccountInfoDeleteCompletedEventHandler StrategyAccountInfoDeleteCompleted;
        
        public event StrategyAccountInfoReAddCompletedEventHandler StrategyAccountInfoReAddCompleted;
        
        public event StrategyAttachmentUploadCompletedEventHandler StrategyAttachmentUploadCompleted;
        
        public event StrategyAttachmentDownloadCompletedEventHandler StrategyAttachmentDownloadCompleted;
        
        public event CheckDTSClientVersionCompletedEventHandler CheckDTSClientVersionCompleted;
        
        public event GDTSRoleInsertCompletedEventHandler GDTSRoleInsertCompleted;
        
        public event GDTSRoleUpdateCompletedEventHandler GDTSRoleUpdateCompleted;
        
        public event GDTSRoleGetAllCompletedEventHandler GDTSRoleGetAllCompleted;
        
        public event GDTSRoleDeleteCompletedEventHandler GDTSRoleDeleteCompleted;
        
        public event GDTSRoleMapDTSUserInsertCompletedEventHandler GDTSRoleMapDTSUserInsertCompleted;
        
        public event GDTSRoleMapDTSUserReplaceCompletedEventHandler GDTSRoleMapDTSUserReplaceCompleted;
        
        public event GDTSRoleMapDTSUserGetByCompletedEventHandler GDTSRoleMapDTSUserGetByCompleted;
        
        public event GDTSRoleMapDTSUserDeleteCompletedEventHandler GDTSRoleMapDTSUserDeleteCompleted;
        
        public event GDTSModuleRoleInsertCompletedEventHandler GDTSModuleRoleInsertCompleted;
        
        public event GDTSModuleRoleUpdateCompletedEventHandler GDTSModuleRoleUpdateCompleted;
        
        public event GDTSModuleRoleGetCompletedEventHandler GDTSModuleRoleGetCompleted;
        
        public event GDTSModuleRoleGetByRoleModuleIDCompletedEventHandler GDTSModuleRoleGetByRoleModuleIDCompleted;
        
        public event GDTSModuleRoleDeleteCompletedEventHandler GDTSModuleRoleDeleteCompleted;
        
        public event GDTSSolutionInsertCompletedEventHandler GDTSSolutionInsertCompleted;
        
        public event GDTSSolutionUpdateCompletedEventHandler GDTSSolutionUpdateCompleted;
        
        public event GDTSSolutionGetAllCompletedEventHandler GDTSSolutionGetAllCompleted;
        
        public event GDTSSolutionDeleteCompletedEventHandler GDTSSolutionDeleteCompleted;
        
        public event GDTSModuleInsertCompletedEventHandler GDTSModuleInsertCompleted;
        
        public event GDTSModuleUpdateCompletedEventHandler GDTSModuleUpdateCompleted;
        
        public event GDTSModuleGetAllCompletedEventHandler GDTSModuleGetAllCompleted;
        
        public event GDTSModuleGetCompletedEventHandler GDTSModuleGetCompleted;
        
        public event GDTSModuleDeleteCompletedEventHandler GDTSModuleDeleteCompleted;
        
        public event GDTSSolutionRoleInsertCompletedEventHandler GDTSSolutionRoleInsertCompleted;
        
        public event GDTSSolutionRoleUpdateCompletedEventHandler GDTSSolutionRoleUpdateCompleted;
        
        public event GDTSSolutionRoleGetCompletedEventHandler GDTSSolutionRoleGetCompleted;
        
        public event GDTSSolutionRoleDeleteCompletedEventHandler GDTSSolutionRoleDeleteCompleted;
        
        public event GDTSModuleItemRoleInsertCompletedEventHandler GDTSModuleItemRoleInsertCompleted;
        
        public event GDTSModuleItemRoleUpdateCompletedEventHandler GDTSModuleItemRoleUpdateCompleted;
        
        public event GDTSModuleItemRoleGetCompletedEventHandler GDTSModuleItemRoleGetCompleted;
        
        public event GDTSModuleItemRoleGetByIDCompletedEventHandler GDTSModuleItemRoleGetByIDCompleted;
        
        public event GDTSModuleItemRoleDeleteCompletedEventHandler GDTSModuleItemRoleDeleteCompleted;
        
        public event GDTSModuleItemDTSUserInsertCompletedEventHandler GDTSModuleItemDTSUserInsertCompleted;
        
        public event GDTSModuleItemDTSUserUpdateCompletedEventHandler GDTSModuleItemDTSUserUpdateCompleted;
        
        public event GDTSModuleItemDTSUserUpdatePartCompletedEventHandler GDTSModuleItemDTSUserUpdatePartCompleted;
        
        public event GDTSModuleItemDTSUserGetCompletedEventHandler GDTSModuleItemDTSUserGetCompleted;
        
        public event GDTSModuleItemDTSUserDeleteCompletedEventHandler GDTSModuleItemDTSUserDeleteCompleted;
        
        public event HomePageTemplateUploadCompletedEventHandler HomePageTemplateUploadCompleted;
        
        public event L2CMergerGetCanUsedSSListCompletedEventHandler L2CMergerGetCanUsedSSListCompleted;
        
        public event L2CMergerGetStrategyListCompletedEventHandler L2CMergerGetStrategyListCompleted;
        
        public event L2CMergerGetOftenUsedSSListCompletedEventHandler L2CMergerGetOftenUsedSSListCompleted;
        
        public event DTSWebSSParamHistoryGetModelCompletedEventHandler DTSWebSSParamHistoryGetModelCompleted;
        
        public event DTSWebSSParamHistoryGetListCompletedEventHandler DTSWebSSParamHistoryGetListCompleted;
        
        public event DTSWebSSParamHistoryAddCompletedEventHandler DTSWebSSParamHistoryAddCompleted;
        
        public event DTSWebSSParamHistoryUpdateCompletedEventHandler DTSWebSSParamHistoryUpdateCompleted;
        
        public event DTSWebSSParamHistoryDeleteCompletedEventHandler DTSWebSSParamHistoryDeleteCompleted;
        
        public event DTSLogSSHasNoParamAddCompletedEventHandler DTSLogSSHasNoParamAddCompleted;
        
        public event DTSWebL2CStrategyInfoInsertCompletedEventHandler DTSWebL2CStrategyInfoInsertCompleted;
        
        public event GetFormFileMD5CompletedEventHandler GetFormFileMD5Completed;
        
        public event GetWebSiteUrlCompletedEventHandler GetWebSiteUrlCompleted;
        
        public event GetHostIDCompletedEventHandler GetHostIDCompleted;
        
        public event SubmitDTSStrategyCompletedEventHandler SubmitDTSStrategyCompleted;
        
        public event UpgradeDTSStrategyCompletedEventHandler UpgradeDTSStrategyCompleted;
        
        public event SubmitDTSStrategyZipFileCompletedEventHandler SubmitDTSStrategyZipFileCompleted;
        
        public event SubmitDTSStrategyZipFileBySVCompletedEventHandler SubmitDTSStrategyZipFileBySVCompleted;
        
        public event GetDTSStrategyZipFileCompletedEventHandler GetDTSStrategyZipFileCompleted;
        
        public event GetDTSStrategyZipFileBySVCompletedEventHandler GetDTSStrategyZipFileBySVCompleted;
        
        public event StrategyUpadteCompletedEventHandler StrategyUpadteCompleted;
        
        public event StrategyGetCompletedEventHandler StrategyGetCompleted;
        
        public event StrategyDeleteCompletedEventHandler StrategyDeleteCompleted;
        
        public event StrategyGetByStrategyGUIDCompletedEventHandler StrategyGetByStrategyGUIDCompleted;
        
        public event StrategySetIsPublicCompletedEventHandler StrategySetIsPublicCompleted;
        
        public event DeleteUserVMLuaStrategyCompletedEventHandler DeleteUserVMLuaStrategyCompleted;
        
        public event SystemStrategyCheckUpdateCompletedEventHandler SystemStrategyCheckUpdateCompleted;
        
        public event SystemStrategyGetNowTimeCompletedEventHandler SystemStrategyGetNowTimeCompleted;
        
        public event SystemStrategyGetLastVersionIDCompletedEventHandler SystemStrategyGetLastVersionIDCompleted;
        
        public event SystemStrategyDownloadCompletedEventHandler SystemStrategyDownloadCompleted;
        
        public event SystemStrategyUploadCompletedEventHandler SystemStrategyUploadCompleted;
        
        public event StrategyMapServerpsvInsertCompletedEventHandler StrategyMapServerpsvInsertCompleted;
        
        public event StrategyMapServerpsvGetFirstCompletedEventHandler StrategyMapServerpsvGetFirstCompleted;
        
        public event StrategyMapServerpsvGetLastCompletedEventHandler StrategyMapServerpsvGetLastCompleted;
        
        public event GDTSStrategyMapServerpsvGetByStrategyNameCompletedEventHandler GDTSStrategyMapServerpsvGetByStrategyNameCompleted;
        
        public event GDTSStrategyMapServerpsvGetLastByStrategyGUIDCompletedEventHandler GDTSStrategyMapServerpsvGetLastByStrategyGUIDCompleted;
        
        public event SubmitVMStrategy2DTSServerCompletedEventHandler SubmitVMStrategy2DTSServerCompleted;
        
        public event SubmitVMStrategy2DTSServerBySVCompletedEventHandler SubmitVMStrategy2DTSServerBySVCompleted;
        
        public event SheddingCompletedEventHandler SheddingCompleted;
        
        public event GetGDSStrategyByDTSUserIDCompletedEventHandler GetGDSStrategyByDTSUserIDCompleted;
        
        public event BackgroundTestCompletedEventHandler BackgroundTestCompleted;
        
        public event ShellStrategyGetAllCompletedEventHandler ShellStrategyGetAllCompleted;
        
        public event ShellStrategyGetCompletedEventHandler ShellStrategyGetCompleted;
        
        public event ShellStrategyInsertCompletedEventHandler ShellStrategyInsertCompleted;
        
        public event ShellStrategyUpdateCompletedEventHandler ShellStrategyUpdateCompleted;
        
        public event ShellStrategyGetByStrategyIDCompletedEventHandler ShellStrategyGetByStrategyIDCompleted;
        
        public event ShellStrategyDeleteCompletedEventHandler ShellStrategyDeleteCompleted;
        
        public event StrategyCategoryTreeJsonGetCompletedEventHandler StrategyCategoryTreeJsonGetCompleted;
        
        public event StrategyCategoryInsertCompletedEventHandler StrategyCategoryInsertCompleted;
        
        public event StrategyCategoryDeleteCompletedEventHandler StrategyCategoryDeleteCompleted;
        
        public event StrategyCategoryUpdateCompletedEventHandler StrategyCategoryUpdateCompleted;
        
        public event StrategyCategoryGetByCategoryIDCompletedEventHandler StrategyCategoryGetByCategoryIDCompleted;
        
        public event StrategyCategoryGetCategoryPathCompletedEventHandler StrategyCategoryGetCategoryPathCompleted;
        
        public event StrategyCategoryCheckCompletedEventHandler StrategyCategoryCheckCompleted;
        
        public event StrategyCategoryAllJsonGetCompletedEventHandler StrategyCategoryAllJsonGetCompleted;
        
        public event StrategyCategoryGetCompletedEventHandler StrategyCategoryGetCompleted;
        
        public event DescriptionInsertCompletedEventHandler DescriptionInsertCompleted;
        
        public event DescriptionUpadteCompletedEventHandler DescriptionUpadteCompleted;
        
        public event DescriptionGetByStrategyGUIDCompletedEventHandler DescriptionGetByStrategyGUIDCompleted;
        
        public event DescriptionDeleteCompletedEventHandler DescriptionDeleteCompleted;
        
        public event GDTSUpGetAvailableStrategyCompletedEventHandler GDTSUpGetAvailableStrategyCompleted;
        
        public event GDTSUPGetOftenUsedSSListCompletedEventHandler GDTSUPGetOftenUsedSSListCompleted;
        
        public event GDTSUPGetAllStrategyCompletedEventHandler GDTSUPGetAllStrategyCompleted;
        
        public event GDTSUPGetAllStrategyListCompletedEventHandler GDTSUPGetAllStrategyListCompleted;
        
        public event GDTSUPGetSolutionCompletedEventHandler GDTSUPGetSolutionCompleted;
        
        public event GDTSUPGetModuleCompletedEventHandler GDTSUPGetModuleCompleted;
        
        public event GDTSUPGetModuleItemsCompletedEventHandler GDTSUPGetModuleItemsCompleted;
        
        public event GDTSUPGetSolutionItemsCompletedEventHandler GDTSUPGetSolutionItemsCompleted;
        
        public event EvaluationInsertCompletedEventHandler EvaluationInsertCompleted;
        
        public event EvaluationGetByStrategyGUIDCompletedEventHandler EvaluationGetByStrategyGUIDCompleted;
        
        public event EvaluationUpdateCompletedEventHandler EvaluationUpdateCompleted;
        
        public event EvaluationDeleteCompletedEventHandler EvaluationDeleteCompleted;
        
        public event VersionHistoryGetByStrategyGUIDCompletedEventHandler VersionHistoryGetByStrategyGUIDCompleted;
        
        public event VersionHistoryListGetByStrategyGUIDCompletedEventHandler VersionHistoryListGetByStrategyGUIDCompleted;
        
        public event StrategyParamGetByStrategyGUIDCompletedEventHandler StrategyParamGetByStrategyGUIDCompleted;
        
        public event StrategyParamUpdateCompletedEventHandler StrategyParamUpdateCompleted;
        
        public event GetUserSettingsCompletedEventHandler GetUserSettingsCompleted;
        
        public event UpdateUserSettingsValueCompletedEventHandler UpdateUserSettingsValueCompleted;
        
        public event GetWebSettingsCompletedEventHandler GetWebSettingsCompleted;
        
        public event WebSettingsUpdateCompletedEventHandler WebSettingsUpdateCompleted;
        
        public event WebSettingsGetAllCompletedEventHandler WebSettingsGetAllCompleted;
        
        public event DTSDZHSystemsGetCompletedEventHandler DTSDZHSystemsGetCompleted;
        
        public event DTSDZHSystemsGetALLCompletedEventHandler DTSDZHSystemsGetALLCompleted;
        
        public event DTSDZHSystemsGetAvailableCompletedEventHandler DTSDZHSystemsGetAvailableCompleted;
        
        public event GetByAvailableBRIVIFENAccountCompletedEventHandler GetByAvailableBRIVIFENAccountCompleted;
        
        public event DTSUserByBRIVIFENAccountAndDTSSystemIDCompletedEventHandler DTSUserByBRIVIFENAccountAndDTSSystemIDCompleted;
        
        public event DTSDZHSystemsIsAvailableCompletedEventHandler DTSDZHSystemsIsAvailableCompleted;
        
        public event DTSDZHSystemsGetByDTSSystemIDCompletedEventHandler DTSDZHSystemsGetByDTSSystemIDCompleted;
        
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        public event GetSMXMLStringCompletedEventHandler GetSMXMLStringCompleted;
        
        public event GetSMInfoCompletedEventHandler GetSMInfoCompleted;
        
        public event ControlSCSCompletedEventHandler ControlSCSCompleted;
        
        public event QueryCommonTableSyncDBLibCompletedEventHandler QueryCommonTableSyncDBLibCompleted;
        
        public event QueryTableSyncDBDataCompletedEventHandler QueryTableSyncDBDataCompleted;
        
        public event ModifyTableSyncDBLibCompletedEventHandler ModifyTableSyncDBLibCompleted;
        
        public event SendSCSEventCompletedEventHandler SendSCSEventCompleted;
        
        public event ControlSSLCompletedEventHandler ControlSSLCompleted;
        
        public event SendSSEventCompletedEventHandler SendSSEventCompleted;
        
        public event SendSSEvent_ByControlSSBeanCompletedEventHandler SendSSEvent_ByControlSSBeanCompleted;
        
        public event LoadEventTypeFromDBCompletedEventHandler LoadEventTypeFromDBCompleted;
        
        public event GetSSEventReplyByRequestIDCompletedEventHandler GetSSEventReplyByRequestIDCompleted;
        
        public event GetTMessageByPSVCompletedEventHandler GetTMessageByPSVCompleted;
        
        public event GetSSEventReplyByEventIDCompletedEventHandler GetSSEventReplyByEventIDCompleted;
        
        public event GetSCSEventReplyByRequestIDCompletedEventHandler GetSCSEventReplyByRequestIDCompleted;
        
        public event GetDTSServerStatusCompletedEventHandler GetDTSServerStatusCompleted;
        
        public event ConnectDTSServerCompletedEventHandler ConnectDTSServerCompleted;
        
        public event ConnectDTSServer_WithJsonCompletedEventHandler ConnectDTSServer_WithJsonCompleted;
        
        public event DTSLoginCompletedEventHandler DTSLoginCompleted;
        
        public event DTSLogin4PHPCompletedEventHandler DTSLogin4PHPCompleted;
        
        public event DTSLogin4StrategyStudioCompletedEventHandler DTSLogin4StrategyStudioCompleted;
        
        public event DTSLogin_WithISUSELBCompletedEventHandler DTSLogin_WithISUSELBCompleted;
        
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        public event ControlSSCompletedEventHandler ControlSSCompleted;
        
        public event GetSSStateCompletedEventHandler GetSSStateCompleted;
        
        public event SendInEventCompletedEventHandler SendInEventCompleted;
        
        public event QueryStrategyCategoryDataCompletedEventHandler QueryStrategyCategoryDataCompleted;
        
        public event InsertStrategyCategoryCompletedEventHandler InsertStrategyCategoryCompleted;
        
        public event UpdateStrategyCategoryCompletedEventHandler UpdateStrategyCategoryCompleted;
        
        public event DeleteStrategyCategoryCompletedEventHandler DeleteStrategyCategoryCompleted;
        
        public event QueryStrategyDataCompletedEventHandler QueryStrategyDataCompleted;
        
        public event UpdateStrategyDataCompletedEventHandler UpdateStrategyDataCompleted;
        
        public event QueryStrategyTrackingDataCompletedEventHandler QueryStrategyTrackingDataCompleted;
        
        public event UpdateStrategyTrackingDataCompletedEventHandler UpdateStrategyTrackingDataCompleted;
        
        public event InsertStrategyCompletedEventHandler InsertStrategyCompleted;
        
        public event InsertStrategyTrackingCompletedEventHandler InsertStrategyTrackingCompleted;
        
        public event UpgradeStrategyTrackingCompletedEventHandler UpgradeStrategyTrackingCompleted;
        
        public event DeleteStrategyCompletedEventHandler DeleteStrategyCompleted;
        
        public event QueryStrategyTree4SSDevDataCompletedEventHandler QueryStrategyTree4SSDevDataCompleted;
        
        public event InsertStrategyTree4SSDevCompletedEventHandler InsertStrategyTree4SSDevCompleted;
        
        public event UpdateStrategyTree4SSDevCompletedEventHandler UpdateStrategyTree4SSDevCompleted;
        
        public event DeleteStrategyTree4SSDevCompletedEventHandler DeleteStrategyTree4SSDevCompleted;
        
        public event QueryStrategyTracking4SSDevDataCompletedEventHandler QueryStrategyTracking4SSDevDataCompleted;
        
        public event InsertStrategyTracking4SSDevCompletedEventHandler InsertStrategyTracking4SSDevCompleted;
        
        public event UpgradeStrategyTracking4SSDevCompletedEventHandler UpgradeStrategyTracking4SSDevCompleted;
        
        public event UpdateStrategyTracking4SSDevDataCompletedEventHandler UpdateStrategyTracking4SSDevDataCompleted;
        
        public event QueryStrategy4SSDevDataCompletedEventHandler QueryStrategy4SSDevDataCompleted;
        
        public event InsertStrategy4SSDevCompletedEventHandler InsertStrategy4SSDevCompleted;
        
        public event UpdateStrategy4SSDevDataCompletedEventHandler UpdateStrategy4SSDevDataCompleted;
        
        public event DeleteStrategy4SSDevCompletedEventHandler DeleteStrategy4SSDevCompleted;
        
        public event UploadImageCompletedEventHandler UploadImageCompleted;
        
        public event GetDTSInfoByBRIVIFENAccountCompletedEventHandler GetDTSInfoByBRIVIFENAccountCompleted;
        
        public event GetDTSInfoByBRIVIFENAccount2CompletedEventHandler GetDTSInfoByBRIVIFENAccount2Completed;
        
        public event GetDTSInfoByBRIVIFENAccount3CompletedEventHandler GetDTSInfoByBRIVIFENAccount3Completed;
        
        public event GetDTSInfoByDTSUserIDCompletedEventHandler GetDTSInfoByDTSUserIDCompleted;
        
        public event IsBRIVIFENUserIDExistsCompletedEventHandler IsBRIVIFENUserIDExistsCompleted;
        
        public event RegisterNewBRIVIFENUserCompletedEventHandler RegisterNewBRIVIFENUserCompleted;
        
        public event UnRegisterBRIVIFENUserIDCompletedEventHandler UnRegisterBRIVIFENUserIDCompleted;
        
        public event DeleteBRIVIFENUserIDCompletedEventHandler DeleteBRIVIFENUserIDCompleted;
        
        public event UpdateBRIVIFENUserInfoCompletedEventHandler UpdateBRIVIFENUserInfoCompleted;
        
        public event WebDTSLoginCompletedEventHandler WebDTSLoginCompleted;
        
        public event WebDTSLogin2CompletedEventHandler WebDTSLogin2Completed;
        
        public event WebBRIVIFENLoginCompletedEventHandler WebBRIVIFENLoginCompleted;
        
        public event GetBRIVIFENUserInfoCompletedEventHandler GetBRIVIFENUserInfoCompleted;
        
        public event UpdateDZHSYSInfoCompletedEventHandler UpdateDZHSYSInfoCompleted;
        
        public event GetDTSDZHUserIDMapsBySysIDCompletedEventHandler GetDTSDZHUserIDMapsBySysIDCompleted;
        
        public event DeleteMapsCompletedEventHandler DeleteMapsCompleted;
        
        public event GetDTSDZHDZHAccountCompletedEventHandler GetDTSDZHDZHAccountCompleted;
        
        public event IsDTSBindCompletedEventHandler IsDTSBindCompleted;
        
        public event CreateMapsCompletedEventHandler CreateMapsCompleted;
        
        public event IsDSTUserExistsCompletedEventHandler IsDSTUserExistsCompleted;
        
        public event GetDTSSystemInfoCompletedEventHandler GetDTSSystemInfoCompleted;
        
        public event GetALLDTSSystemInfoCompletedEventHandler GetALLDTSSystemInfoCompleted;
        
        public event GetALLDTSSystemInfo2CompletedEventHandler GetALLDTSSystemInfo2Completed;
        
        public event UpdateBRIVIFENInfoCompletedEventHandler UpdateBRIVIFENInfoCompleted;
        
        public event GetALLDTSSystemlikeCompletedEventHandler GetALLDTSSystemlikeCompleted;
        
        public event SaveFormLayoutCompletedEventHandler SaveFormLayoutCompleted;
        
        public event GetFormLayoutCompletedEventHandler GetFormLayoutCompleted;
        
        public event SaveFormImageCompletedEventHandler SaveFormImageCompleted;
        
        public event GetFormImageCompletedEventHandler GetFormImageCompleted;
    }
}
