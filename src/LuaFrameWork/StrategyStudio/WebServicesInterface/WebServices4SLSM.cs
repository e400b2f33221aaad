namespace StrategyStudio.WebServicesInterface {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServices4SLSMSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject))]
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private MySoapHeader mySoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback HomePageImageFolderDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback HomePageTemplateImagesGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback HomePageTemplateImagesGetByFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback HomePageImageGetOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsGetALLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsGetAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetByAvailableDZHAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSUserByDZHAccountAndDTSSystemIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsIsAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsGetByDTSSystemIDOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyAssignationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyBatchApproveOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyBatchApproveBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyGetBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyUpdateBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyApproveApplyDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDZHServerTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCertificateNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckDZHServerValidateOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback GDTSSolutionRoleGetByRoleSolutionIDOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback HomePageImageUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback HomePageImageDeleteOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback StrategyMapServerpsvGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyMapServerpsvGetFirstOperationCompleted;
        
        private System.Threading.SendOrPostCallback StrategyMapServerpsvGetLastOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyMapServerpsvGetByStrategyNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GDTSStrategyMapServerpsvGetLastByStrategyGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitVMStrategy2DTSServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitVMStrategy2DTSServerBySMSOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitVMStrategy2DTSServerBySVOperationCompleted;
        
        private System.Threading.SendOrPostCallback SheddingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGDSStrategyByDTSUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback BackgroundTest2OperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback BroadcastSSListOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback GetDTSInfoByDZHAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSInfoByDZHAccount2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSInfoByDZHAccount3OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDTSInfoByDTSUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDZHUserIDExistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterNewDZHUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnRegisterDZHUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDZHUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDZHUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback WebDTSLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback WebDTSLogin2OperationCompleted;
        
        private System.Threading.SendOrPostCallback WebDZHLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDZHUserInfoOperationCompleted;
        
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

        private System.Threading.SendOrPostCallback UpdateDZHInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetALLDTSSystemlikeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFormLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFormImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormImageOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        private HomePageImageFolderDeleteCompletedEventHandler HomePageImageFolderDeleteCompletedHandler;

        private HomePageTemplateImagesGetCompletedEventHandler HomePageTemplateImagesGetCompletedHandler;

        private HomePageTemplateImagesGetByFolderCompletedEventHandler HomePageTemplateImagesGetByFolderCompletedHandler;

        private HomePageImageGetCompletedEventHandler HomePageImageGetCompletedHandler;

        private L2CMergerGetCanUsedSSListCompletedEventHandler L2CMergerGetCanUsedSSListCompletedHandler;

        private L2CMergerGetStrategyListCompletedEventHandler L2CMergerGetStrategyListCompletedHandler;

        private L2CMergerGetOftenUsedSSListCompletedEventHandler L2CMergerGetOftenUsedSSListCompletedHandler;

        private DTSWebSSParamHistoryGetModelCompletedEventHandler DTSWebSSParamHistoryGetModelCompletedHandler;

        private DTSWebSSParamHistoryGetListCompletedEventHandler DTSWebSSParamHistoryGetListCompletedHandler;

        private DTSWebSSParamHistoryAddCompletedEventHandler DTSWebSSParamHistoryAddCompletedHandler;

        private DTSWebSSParamHistoryUpdateCompletedEventHandler DTSWebSSParamHistoryUpdateCompletedHandler;

        private DTSWebSSParamHistoryDeleteCompletedEventHandler DTSWebSSParamHistoryDeleteCompletedHandler;

        private DTSLogSSHasNoParamAddCompletedEventHandler DTSLogSSHasNoParamAddCompletedHandler;

        private DTSWebL2CStrategyInfoInsertCompletedEventHandler DTSWebL2CStrategyInfoInsertCompletedHandler;

        private DTSWebL2CStrategyInfoUpadteCompletedEventHandler DTSWebL2CStrategyInfoUpadteCompletedHandler;

        private DTSWebL2CStrategyInfoGetCompletedEventHandler DTSWebL2CStrategyInfoGetCompletedHandler;

        private DTSWebL2CStrategyInfoDeleteCompletedEventHandler DTSWebL2CStrategyInfoDeleteCompletedHandler;

        private DTSWeb_SSAttachFileAddCompletedEventHandler DTSWeb_SSAttachFileAddCompletedHandler;

        private DTSWeb_SSAttachFileGetCompletedEventHandler DTSWeb_SSAttachFileGetCompletedHandler;

        private DTSWeb_SSAttachFileDeleteCompletedEventHandler DTSWeb_SSAttachFileDeleteCompletedHandler;

        private DTSWeb_StrategyApplySettingAddCompletedEventHandler DTSWeb_StrategyApplySettingAddCompletedHandler;

        private DTSWeb_StrategyApplySettingGetCompletedEventHandler DTSWeb_StrategyApplySettingGetCompletedHandler;

        private DTSWeb_StrategyApplySettingDeleteCompletedEventHandler DTSWeb_StrategyApplySettingDeleteCompletedHandler;

        private DTSWeb_AllowedApplyStrategySetupAddCompletedEventHandler DTSWeb_AllowedApplyStrategySetupAddCompletedHandler;

        private DTSWeb_AllowedApplyStrategySetupGetByStrategyIDCompletedEventHandler DTSWeb_AllowedApplyStrategySetupGetByStrategyIDCompletedHandler;

        private DTSWeb_AllowedApplyStrategySetupGetCompletedEventHandler DTSWeb_AllowedApplyStrategySetupGetCompletedHandler;

        private DTSWeb_AllowedApplyStrategySetupDeleteCompletedEventHandler DTSWeb_AllowedApplyStrategySetupDeleteCompletedHandler;

        private DTSWeb_AllowedApplyStrategySetupUpdateCompletedEventHandler DTSWeb_AllowedApplyStrategySetupUpdateCompletedHandler;

        private DTSWebL2CStrategyEvaluationInsertCompletedEventHandler DTSWebL2CStrategyEvaluationInsertCompletedHandler;

        private DTSWebL2CStrategyEvaluationUpdateCompletedEventHandler DTSWebL2CStrategyEvaluationUpdateCompletedHandler;

        private DTSWebL2CStrategyEvaluationGetCompletedEventHandler DTSWebL2CStrategyEvaluationGetCompletedHandler;

        private DTSWebL2CStrategyEvaluationDeleteCompletedEventHandler DTSWebL2CStrategyEvaluationDeleteCompletedHandler;

        private SVCommitContentCompletedEventHandler SVCommitContentCompletedHandler;

        private SVGetContentByVersionIDCompletedEventHandler SVGetContentByVersionIDCompletedHandler;

        private SVGetContentByExternalVersionIDCompletedEventHandler SVGetContentByExternalVersionIDCompletedHandler;

        private SVCommitFileCompletedEventHandler SVCommitFileCompletedHandler;

        private SVGetByVersionIDCompletedEventHandler SVGetByVersionIDCompletedHandler;

        private SVShowLogCompletedEventHandler SVShowLogCompletedHandler;

        private SVDiffCompletedEventHandler SVDiffCompletedHandler;

        private SVListCompletedEventHandler SVListCompletedHandler;

        private SVCommitFolderCompletedEventHandler SVCommitFolderCompletedHandler;

        private AlarmRecordInsertCompletedEventHandler AlarmRecordInsertCompletedHandler;

        private AlarmRecordUpdateCompletedEventHandler AlarmRecordUpdateCompletedHandler;

        private AlarmRecordGetCompletedEventHandler AlarmRecordGetCompletedHandler;

        private AlarmRecordDeleteCompletedEventHandler AlarmRecordDeleteCompletedHandler;

        private AlarmRecordDeleteByDateCompletedEventHandler AlarmRecordDeleteByDateCompletedHandler;

        private AlarmRecordDeleteByDeadLineCompletedEventHandler AlarmRecordDeleteByDeadLineCompletedHandler;

        private AlarmDeadLineInsertCompletedEventHandler AlarmDeadLineInsertCompletedHandler;

        private AlarmDeadLineUpdateCompletedEventHandler AlarmDeadLineUpdateCompletedHandler;

        private AlarmDeadLineGetAllCompletedEventHandler AlarmDeadLineGetAllCompletedHandler;

        private AlarmDeadLineGetCompletedEventHandler AlarmDeadLineGetCompletedHandler;

        private AlarmDeadLineDeleteCompletedEventHandler AlarmDeadLineDeleteCompletedHandler;

        private AlarmDicInsertCompletedEventHandler AlarmDicInsertCompletedHandler;

        private AlarmDicUpdateCompletedEventHandler AlarmDicUpdateCompletedHandler;

        private AlarmDicGetAllCompletedEventHandler AlarmDicGetAllCompletedHandler;

        private AlarmDicGetCompletedEventHandler AlarmDicGetCompletedHandler;

        private AlarmDicDeleteCompletedEventHandler AlarmDicDeleteCompletedHandler;

        private PublishMamaServerStatusCompletedEventHandler PublishMamaServerStatusCompletedHandler;

        private DTSDZHSystemsGetALLCompletedEventHandler DTSDZHSystemsGetALLCompletedHandler;

        private DTSDZHSystemsGetAvailableCompletedEventHandler DTSDZHSystemsGetAvailableCompletedHandler;

        private GetByAvailableDZHAccountCompletedEventHandler GetByAvailableDZHAccountCompletedHandler;

        private DTSUserByDZHAccountAndDTSSystemIDCompletedEventHandler DTSUserByDZHAccountAndDTSSystemIDCompletedHandler;

        private DTSDZHSystemsIsAvailableCompletedEventHandler DTSDZHSystemsIsAvailableCompletedHandler;

        private DTSDZHSystemsGetByDTSSystemIDCompletedEventHandler DTSDZHSystemsGetByDTSSystemIDCompletedHandler;

        private DTSDZHUsersIsAvailableCompletedEventHandler DTSDZHUsersIsAvailableCompletedHandler;

        private BackTestUploadCompletedEventHandler BackTestUploadCompletedHandler;

        private BackTestGetCompletedEventHandler BackTestGetCompletedHandler;

        private BackTestDownloadCompletedEventHandler BackTestDownloadCompletedHandler;

        private GDTSStrategyAllowApplyInsertCompletedEventHandler GDTSStrategyAllowApplyInsertCompletedHandler;

        private GDTSStrategyAllowApplyGetCompletedEventHandler GDTSStrategyAllowApplyGetCompletedHandler;

        private GDTSStrategyAllowApplyGetBySVCompletedEventHandler GDTSStrategyAllowApplyGetBySVCompletedHandler;

        private GDTSStrategyAllowApplyDeleteCompletedEventHandler GDTSStrategyAllowApplyDeleteCompletedHandler;

        private GDTSStrategyAllowApplyDeleteBySVCompletedEventHandler GDTSStrategyAllowApplyDeleteBySVCompletedHandler;

        private GDTSStrategyApproveApplyInsertCompletedEventHandler GDTSStrategyApproveApplyInsertCompletedHandler;

        private GDTSStrategyApproveApplyUpdateApplyStatusCompletedEventHandler GDTSStrategyApproveApplyUpdateApplyStatusCompletedHandler;

        private GDTSStrategyApproveApplyUpdateApplyStatusBySVCompletedEventHandler GDTSStrategyApproveApplyUpdateApplyStatusBySVCompletedHandler;

        private GDTSStrategyApproveApplyAssignationCompletedEventHandler GDTSStrategyApproveApplyAssignationCompletedHandler;

        private GDTSStrategyApproveApplyBatchApproveCompletedEventHandler GDTSStrategyApproveApplyBatchApproveCompletedHandler;

        private GDTSStrategyApproveApplyBatchApproveBySVCompletedEventHandler GDTSStrategyApproveApplyBatchApproveBySVCompletedHandler;

        private GDTSStrategyApproveApplyGetCompletedEventHandler GDTSStrategyApproveApplyGetCompletedHandler;

        private GDTSStrategyApproveApplyGetBySVCompletedEventHandler GDTSStrategyApproveApplyGetBySVCompletedHandler;

        private GDTSStrategyApproveApplyUpdateCompletedEventHandler GDTSStrategyApproveApplyUpdateCompletedHandler;

        private GDTSStrategyApproveApplyUpdateBySVCompletedEventHandler GDTSStrategyApproveApplyUpdateBySVCompletedHandler;

        private GDTSStrategyApproveApplyDeleteCompletedEventHandler GDTSStrategyApproveApplyDeleteCompletedHandler;

        private GetDZHServerTokenCompletedEventHandler GetDZHServerTokenCompletedHandler;

        private UpdateCertificateNumberCompletedEventHandler UpdateCertificateNumberCompletedHandler;

        private CheckDZHServerValidateCompletedEventHandler CheckDZHServerValidateCompletedHandler;

        private DownloadDTSSysFileCompletedEventHandler DownloadDTSSysFileCompletedHandler;

        private GetMD5ForDTSSysFileCompletedEventHandler GetMD5ForDTSSysFileCompletedHandler;

        private QueryByParmsCompletedEventHandler QueryByParmsCompletedHandler;

        private QueryCompletedEventHandler QueryCompletedHandler;

        private ExecuteCompletedEventHandler ExecuteCompletedHandler;

        private ExecuteByParmsCompletedEventHandler ExecuteByParmsCompletedHandler;

        private StrategyAccountInfoInsertCompletedEventHandler StrategyAccountInfoInsertCompletedHandler;

        private StrategyAccountInfoGetCompletedEventHandler StrategyAccountInfoGetCompletedHandler;

        private StrategyAccountInfoDeleteCompletedEventHandler StrategyAccountInfoDeleteCompletedHandler;

        private StrategyAccountInfoReAddCompletedEventHandler StrategyAccountInfoReAddCompletedHandler;

        private StrategyAttachmentUploadCompletedEventHandler StrategyAttachmentUploadCompletedHandler;

        private StrategyAttachmentDownloadCompletedEventHandler StrategyAttachmentDownloadCompletedHandler;

        private CheckDTSClientVersionCompletedEventHandler CheckDTSClientVersionCompletedHandler;

        private GDTSRoleInsertCompletedEventHandler GDTSRoleInsertCompletedHandler;

        private GDTSRoleUpdateCompletedEventHandler GDTSRoleUpdateCompletedHandler;

        private GDTSRoleGetAllCompletedEventHandler GDTSRoleGetAllCompletedHandler;

        private GDTSRoleDeleteCompletedEventHandler GDTSRoleDeleteCompletedHandler;

        private GDTSRoleMapDTSUserInsertCompletedEventHandler GDTSRoleMapDTSUserInsertCompletedHandler;

        private GDTSRoleMapDTSUserReplaceCompletedEventHandler GDTSRoleMapDTSUserReplaceCompletedHandler;

        private GDTSRoleMapDTSUserGetByCompletedEventHandler GDTSRoleMapDTSUserGetByCompletedHandler;

        private GDTSRoleMapDTSUserDeleteCompletedEventHandler GDTSRoleMapDTSUserDeleteCompletedHandler;

        private GDTSModuleRoleInsertCompletedEventHandler GDTSModuleRoleInsertCompletedHandler;

        private GDTSModuleRoleUpdateCompletedEventHandler GDTSModuleRoleUpdateCompletedHandler;

        private GDTSModuleRoleGetCompletedEventHandler GDTSModuleRoleGetCompletedHandler;

        private GDTSModuleRoleGetByRoleModuleIDCompletedEventHandler GDTSModuleRoleGetByRoleModuleIDCompletedHandler;

        private GDTSModuleRoleDeleteCompletedEventHandler GDTSModuleRoleDeleteCompletedHandler;

        private GDTSSolutionInsertCompletedEventHandler GDTSSolutionInsertCompletedHandler;

        private GDTSSolutionUpdateCompletedEventHandler GDTSSolutionUpdateCompletedHandler;

        private GDTSSolutionGetAllCompletedEventHandler GDTSSolutionGetAllCompletedHandler;

        private GDTSSolutionDeleteCompletedEventHandler GDTSSolutionDeleteCompletedHandler;

        private GDTSModuleInsertCompletedEventHandler GDTSModuleInsertCompletedHandler;

        private GDTSModuleUpdateCompletedEventHandler GDTSModuleUpdateCompletedHandler;

        private GDTSModuleGetAllCompletedEventHandler GDTSModuleGetAllCompletedHandler;

        private GDTSModuleGetCompletedEventHandler GDTSModuleGetCompletedHandler;

        private GDTSModuleDeleteCompletedEventHandler GDTSModuleDeleteCompletedHandler;

        private GDTSSolutionRoleInsertCompletedEventHandler GDTSSolutionRoleInsertCompletedHandler;

        private GDTSSolutionRoleUpdateCompletedEventHandler GDTSSolutionRoleUpdateCompletedHandler;

        private GDTSSolutionRoleGetByRoleSolutionIDCompletedEventHandler GDTSSolutionRoleGetByRoleSolutionIDCompletedHandler;

        private GDTSSolutionRoleGetCompletedEventHandler GDTSSolutionRoleGetCompletedHandler;

        private GDTSSolutionRoleDeleteCompletedEventHandler GDTSSolutionRoleDeleteCompletedHandler;

        private GDTSModuleItemRoleInsertCompletedEventHandler GDTSModuleItemRoleInsertCompletedHandler;

        private GDTSModuleItemRoleUpdateCompletedEventHandler GDTSModuleItemRoleUpdateCompletedHandler;

        private GDTSModuleItemRoleGetCompletedEventHandler GDTSModuleItemRoleGetCompletedHandler;

        private GDTSModuleItemRoleGetByIDCompletedEventHandler GDTSModuleItemRoleGetByIDCompletedHandler;

        private GDTSModuleItemRoleDeleteCompletedEventHandler GDTSModuleItemRoleDeleteCompletedHandler;

        private GDTSModuleItemDTSUserInsertCompletedEventHandler GDTSModuleItemDTSUserInsertCompletedHandler;

        private GDTSModuleItemDTSUserUpdateCompletedEventHandler GDTSModuleItemDTSUserUpdateCompletedHandler;

        private GDTSModuleItemDTSUserUpdatePartCompletedEventHandler GDTSModuleItemDTSUserUpdatePartCompletedHandler;

        private GDTSModuleItemDTSUserGetCompletedEventHandler GDTSModuleItemDTSUserGetCompletedHandler;

        private GDTSModuleItemDTSUserDeleteCompletedEventHandler GDTSModuleItemDTSUserDeleteCompletedHandler;

        private HomePageTemplateUploadCompletedEventHandler HomePageTemplateUploadCompletedHandler;

        private HomePageImageUploadCompletedEventHandler HomePageImageUploadCompletedHandler;

        private HomePageImageDeleteCompletedEventHandler HomePageImageDeleteCompletedHandler;

        private GetFormFileMD5CompletedEventHandler GetFormFileMD5CompletedHandler;

        private GetWebSiteUrlCompletedEventHandler GetWebSiteUrlCompletedHandler;

        private GetHostIDCompletedEventHandler GetHostIDCompletedHandler;

        private SubmitDTSStrategyCompletedEventHandler SubmitDTSStrategyCompletedHandler;

        private UpgradeDTSStrategyCompletedEventHandler UpgradeDTSStrategyCompletedHandler;

        private SubmitDTSStrategyZipFileCompletedEventHandler SubmitDTSStrategyZipFileCompletedHandler;

        private SubmitDTSStrategyZipFileBySVCompletedEventHandler SubmitDTSStrategyZipFileBySVCompletedHandler;

        private GetDTSStrategyZipFileCompletedEventHandler GetDTSStrategyZipFileCompletedHandler;

        private GetDTSStrategyZipFileBySVCompletedEventHandler GetDTSStrategyZipFileBySVCompletedHandler;

        private StrategyUpadteCompletedEventHandler StrategyUpadteCompletedHandler;

        private StrategyGetCompletedEventHandler StrategyGetCompletedHandler;

        private StrategyDeleteCompletedEventHandler StrategyDeleteCompletedHandler;

        private StrategyGetByStrategyGUIDCompletedEventHandler StrategyGetByStrategyGUIDCompletedHandler;

        private StrategySetIsPublicCompletedEventHandler StrategySetIsPublicCompletedHandler;

        private DeleteUserVMLuaStrategyCompletedEventHandler DeleteUserVMLuaStrategyCompletedHandler;

        private SystemStrategyCheckUpdateCompletedEventHandler SystemStrategyCheckUpdateCompletedHandler;

        private SystemStrategyGetNowTimeCompletedEventHandler SystemStrategyGetNowTimeCompletedHandler;

        private SystemStrategyGetLastVersionIDCompletedEventHandler SystemStrategyGetLastVersionIDCompletedHandler;

        private SystemStrategyDownloadCompletedEventHandler SystemStrategyDownloadCompletedHandler;

        private SystemStrategyUploadCompletedEventHandler SystemStrategyUploadCompletedHandler;

        private StrategyMapServerpsvInsertCompletedEventHandler StrategyMapServerpsvInsertCompletedHandler;

        private StrategyMapServerpsvGetCompletedEventHandler StrategyMapServerpsvGetCompletedHandler;

        private StrategyMapServerpsvGetFirstCompletedEventHandler StrategyMapServerpsvGetFirstCompletedHandler;

        private StrategyMapServerpsvGetLastCompletedEventHandler StrategyMapServerpsvGetLastCompletedHandler;

        private GDTSStrategyMapServerpsvGetByStrategyNameCompletedEventHandler GDTSStrategyMapServerpsvGetByStrategyNameCompletedHandler;

        private GDTSStrategyMapServerpsvGetLastByStrategyGUIDCompletedEventHandler GDTSStrategyMapServerpsvGetLastByStrategyGUIDCompletedHandler;

        private SubmitVMStrategy2DTSServerCompletedEventHandler SubmitVMStrategy2DTSServerCompletedHandler;

        private SubmitVMStrategy2DTSServerBySMSCompletedEventHandler SubmitVMStrategy2DTSServerBySMSCompletedHandler;

        private SubmitVMStrategy2DTSServerBySVCompletedEventHandler SubmitVMStrategy2DTSServerBySVCompletedHandler;

        private SheddingCompletedEventHandler SheddingCompletedHandler;

        private GetGDSStrategyByDTSUserIDCompletedEventHandler GetGDSStrategyByDTSUserIDCompletedHandler;

        private BackgroundTest2CompletedEventHandler BackgroundTest2CompletedHandler;

        private BackgroundTestCompletedEventHandler BackgroundTestCompletedHandler;

        private ShellStrategyGetAllCompletedEventHandler ShellStrategyGetAllCompletedHandler;

        private ShellStrategyGetCompletedEventHandler ShellStrategyGetCompletedHandler;

        private ShellStrategyInsertCompletedEventHandler ShellStrategyInsertCompletedHandler;

        private ShellStrategyUpdateCompletedEventHandler ShellStrategyUpdateCompletedHandler;

        private ShellStrategyGetByStrategyIDCompletedEventHandler ShellStrategyGetByStrategyIDCompletedHandler;

        private ShellStrategyDeleteCompletedEventHandler ShellStrategyDeleteCompletedHandler;

        private StrategyCategoryTreeJsonGetCompletedEventHandler StrategyCategoryTreeJsonGetCompletedHandler;

        private StrategyCategoryInsertCompletedEventHandler StrategyCategoryInsertCompletedHandler;

        private StrategyCategoryDeleteCompletedEventHandler StrategyCategoryDeleteCompletedHandler;

        private StrategyCategoryUpdateCompletedEventHandler StrategyCategoryUpdateCompletedHandler;

        private StrategyCategoryGetByCategoryIDCompletedEventHandler StrategyCategoryGetByCategoryIDCompletedHandler;

        private StrategyCategoryGetCategoryPathCompletedEventHandler StrategyCategoryGetCategoryPathCompletedHandler;

        private StrategyCategoryCheckCompletedEventHandler StrategyCategoryCheckCompletedHandler;

        private StrategyCategoryAllJsonGetCompletedEventHandler StrategyCategoryAllJsonGetCompletedHandler;

        private StrategyCategoryGetCompletedEventHandler StrategyCategoryGetCompletedHandler;

        private DescriptionInsertCompletedEventHandler DescriptionInsertCompletedHandler;

        private DescriptionUpadteCompletedEventHandler DescriptionUpadteCompletedHandler;

        private DescriptionGetByStrategyGUIDCompletedEventHandler DescriptionGetByStrategyGUIDCompletedHandler;

        private DescriptionDeleteCompletedEventHandler DescriptionDeleteCompletedHandler;

        private GDTSUpGetAvailableStrategyCompletedEventHandler GDTSUpGetAvailableStrategyCompletedHandler;

        private GDTSUPGetOftenUsedSSListCompletedEventHandler GDTSUPGetOftenUsedSSListCompletedHandler;

        private GDTSUPGetAllStrategyCompletedEventHandler GDTSUPGetAllStrategyCompletedHandler;

        private GDTSUPGetAllStrategyListCompletedEventHandler GDTSUPGetAllStrategyListCompletedHandler;

        private GDTSUPGetSolutionCompletedEventHandler GDTSUPGetSolutionCompletedHandler;

        private GDTSUPGetModuleCompletedEventHandler GDTSUPGetModuleCompletedHandler;

        private GDTSUPGetModuleItemsCompletedEventHandler GDTSUPGetModuleItemsCompletedHandler;

        private GDTSUPGetSolutionItemsCompletedEventHandler GDTSUPGetSolutionItemsCompletedHandler;

        private BroadcastSSListCompletedEventHandler BroadcastSSListCompletedHandler;

        private EvaluationInsertCompletedEventHandler EvaluationInsertCompletedHandler;

        private EvaluationGetByStrategyGUIDCompletedEventHandler EvaluationGetByStrategyGUIDCompletedHandler;

        private EvaluationUpdateCompletedEventHandler EvaluationUpdateCompletedHandler;

        private EvaluationDeleteCompletedEventHandler EvaluationDeleteCompletedHandler;

        private VersionHistoryGetByStrategyGUIDCompletedEventHandler VersionHistoryGetByStrategyGUIDCompletedHandler;

        private VersionHistoryListGetByStrategyGUIDCompletedEventHandler VersionHistoryListGetByStrategyGUIDCompletedHandler;

        private StrategyParamGetByStrategyGUIDCompletedEventHandler StrategyParamGetByStrategyGUIDCompletedHandler;

        private StrategyParamUpdateCompletedEventHandler StrategyParamUpdateCompletedHandler;

        private GetUserSettingsCompletedEventHandler GetUserSettingsCompletedHandler;

        private UpdateUserSettingsValueCompletedEventHandler UpdateUserSettingsValueCompletedHandler;

        private GetWebSettingsCompletedEventHandler GetWebSettingsCompletedHandler;

        private WebSettingsUpdateCompletedEventHandler WebSettingsUpdateCompletedHandler;

        private WebSettingsGetAllCompletedEventHandler WebSettingsGetAllCompletedHandler;

        private DTSDZHSystemsGetCompletedEventHandler DTSDZHSystemsGetCompletedHandler;

        private HelloWorldCompletedEventHandler HelloWorldCompletedHandler;

        private GetSMXMLStringCompletedEventHandler GetSMXMLStringCompletedHandler;

        private GetSMInfoCompletedEventHandler GetSMInfoCompletedHandler;

        private ControlSCSCompletedEventHandler ControlSCSCompletedHandler;

        private QueryCommonTableSyncDBLibCompletedEventHandler QueryCommonTableSyncDBLibCompletedHandler;

        private QueryTableSyncDBDataCompletedEventHandler QueryTableSyncDBDataCompletedHandler;

        private ModifyTableSyncDBLibCompletedEventHandler ModifyTableSyncDBLibCompletedHandler;

        private SendSCSEventCompletedEventHandler SendSCSEventCompletedHandler;

        private ControlSSLCompletedEventHandler ControlSSLCompletedHandler;

        private SendSSEventCompletedEventHandler SendSSEventCompletedHandler;

        private SendSSEvent_ByControlSSBeanCompletedEventHandler SendSSEvent_ByControlSSBeanCompletedHandler;

        private LoadEventTypeFromDBCompletedEventHandler LoadEventTypeFromDBCompletedHandler;

        private GetSSEventReplyByRequestIDCompletedEventHandler GetSSEventReplyByRequestIDCompletedHandler;

        private GetTMessageByPSVCompletedEventHandler GetTMessageByPSVCompletedHandler;

        private GetSSEventReplyByEventIDCompletedEventHandler GetSSEventReplyByEventIDCompletedHandler;

        private GetSCSEventReplyByRequestIDCompletedEventHandler GetSCSEventReplyByRequestIDCompletedHandler;

        private GetDTSServerStatusCompletedEventHandler GetDTSServerStatusCompletedHandler;

        private ConnectDTSServerCompletedEventHandler ConnectDTSServerCompletedHandler;

        private ConnectDTSServer_WithJsonCompletedEventHandler ConnectDTSServer_WithJsonCompletedHandler;

        private DTSLoginCompletedEventHandler DTSLoginCompletedHandler;

        private DTSLogin4PHPCompletedEventHandler DTSLogin4PHPCompletedHandler;

        private DTSLogin4StrategyStudioCompletedEventHandler DTSLogin4StrategyStudioCompletedHandler;

        private DTSLogin_WithISUSELBCompletedEventHandler DTSLogin_WithISUSELBCompletedHandler;

        private ChangePasswordCompletedEventHandler ChangePasswordCompletedHandler;

        private ControlSSCompletedEventHandler ControlSSCompletedHandler;

        private GetSSStateCompletedEventHandler GetSSStateCompletedHandler;

        private SendInEventCompletedEventHandler SendInEventCompletedHandler;

        private QueryStrategyCategoryDataCompletedEventHandler QueryStrategyCategoryDataCompletedHandler;

        private InsertStrategyCategoryCompletedEventHandler InsertStrategyCategoryCompletedHandler;

        private UpdateStrategyCategoryCompletedEventHandler UpdateStrategyCategoryCompletedHandler;

        private DeleteStrategyCategoryCompletedEventHandler DeleteStrategyCategoryCompletedHandler;

        private QueryStrategyDataCompletedEventHandler QueryStrategyDataCompletedHandler;

        private UpdateStrategyDataCompletedEventHandler UpdateStrategyDataCompletedHandler;

        private QueryStrategyTrackingDataCompletedEventHandler QueryStrategyTrackingDataCompletedHandler;

        private UpdateStrategyTrackingDataCompletedEventHandler UpdateStrategyTrackingDataCompletedHandler;

        private InsertStrategyCompletedEventHandler InsertStrategyCompletedHandler;

        private InsertStrategyTrackingCompletedEventHandler InsertStrategyTrackingCompletedHandler;

        private UpgradeStrategyTrackingCompletedEventHandler UpgradeStrategyTrackingCompletedHandler;

        private DeleteStrategyCompletedEventHandler DeleteStrategyCompletedHandler;

        private QueryStrategyTree4SSDevDataCompletedEventHandler QueryStrategyTree4SSDevDataCompletedHandler;

        private InsertStrategyTree4SSDevCompletedEventHandler InsertStrategyTree4SSDevCompletedHandler;

        private UpdateStrategyTree4SSDevCompletedEventHandler UpdateStrategyTree4SSDevCompletedHandler;

        private DeleteStrategyTree4SSDevCompletedEventHandler DeleteStrategyTree4SSDevCompletedHandler;

        private QueryStrategyTracking4SSDevDataCompletedEventHandler QueryStrategyTracking4SSDevDataCompletedHandler;

        private InsertStrategyTracking4SSDevCompletedEventHandler InsertStrategyTracking4SSDevCompletedHandler;

        private UpgradeStrategyTracking4SSDevCompletedEventHandler UpgradeStrategyTracking4SSDevCompletedHandler;

        private UpdateStrategyTracking4SSDevDataCompletedEventHandler UpdateStrategyTracking4SSDevDataCompletedHandler;

        private QueryStrategy4SSDevDataCompletedEventHandler QueryStrategy4SSDevDataCompletedHandler;

        private InsertStrategy4SSDevCompletedEventHandler InsertStrategy4SSDevCompletedHandler;

        private UpdateStrategy4SSDevDataCompletedEventHandler UpdateStrategy4SSDevDataCompletedHandler;

        private DeleteStrategy4SSDevCompletedEventHandler DeleteStrategy4SSDevCompletedHandler;

        private UploadImageCompletedEventHandler UploadImageCompletedHandler;

        private GetDTSInfoByDZHAccountCompletedEventHandler GetDTSInfoByDZHAccountCompletedHandler;

        private GetDTSInfoByDZHAccount2CompletedEventHandler GetDTSInfoByDZHAccount2CompletedHandler;

        private GetDTSInfoByDZHAccount3CompletedEventHandler GetDTSInfoByDZHAccount3CompletedHandler;

        private GetDTSInfoByDTSUserIDCompletedEventHandler GetDTSInfoByDTSUserIDCompletedHandler;

        private IsDZHUserIDExistsCompletedEventHandler IsDZHUserIDExistsCompletedHandler;

        private RegisterNewDZHUserCompletedEventHandler RegisterNewDZHUserCompletedHandler;

        private UnRegisterDZHUserIDCompletedEventHandler UnRegisterDZHUserIDCompletedHandler;

        private DeleteDZHUserIDCompletedEventHandler DeleteDZHUserIDCompletedHandler;

        private UpdateDZHUserInfoCompletedEventHandler UpdateDZHUserInfoCompletedHandler;

        private WebDTSLoginCompletedEventHandler WebDTSLoginCompletedHandler;

        private WebDTSLogin2CompletedEventHandler WebDTSLogin2CompletedHandler;

        private WebDZHLoginCompletedEventHandler WebDZHLoginCompletedHandler;

        private GetDZHUserInfoCompletedEventHandler GetDZHUserInfoCompletedHandler;

        private UpdateDZHSYSInfoCompletedEventHandler UpdateDZHSYSInfoCompletedHandler;

        private GetDTSDZHUserIDMapsBySysIDCompletedEventHandler GetDTSDZHUserIDMapsBySysIDCompletedHandler;

        private DeleteMapsCompletedEventHandler DeleteMapsCompletedHandler;

        private GetDTSDZHDZHAccountCompletedEventHandler GetDTSDZHDZHAccountCompletedHandler;

        private IsDTSBindCompletedEventHandler IsDTSBindCompletedHandler;

        private CreateMapsCompletedEventHandler CreateMapsCompletedHandler;

        private IsDSTUserExistsCompletedEventHandler IsDSTUserExistsCompletedHandler;

        private GetDTSSystemInfoCompletedEventHandler GetDTSSystemInfoCompletedHandler;

        private GetALLDTSSystemInfoCompletedEventHandler GetALLDTSSystemInfoCompletedHandler;

        private GetALLDTSSystemInfo2CompletedEventHandler GetALLDTSSystemInfo2CompletedHandler;

        private UpdateDZHInfoCompletedEventHandler UpdateDZHInfoCompletedHandler;

        private GetALLDTSSystemlikeCompletedEventHandler GetALLDTSSystemlikeCompletedHandler;

        private SaveFormLayoutCompletedEventHandler SaveFormLayoutCompletedHandler;

        private GetFormLayoutCompletedEventHandler GetFormLayoutCompletedHandler;

        private SaveFormImageCompletedEventHandler SaveFormImageCompletedHandler;

        private GetFormImageCompletedEventHandler GetFormImageCompletedHandler;
    }
}
