namespace LuaFrameWork.WebServicesInterface4SM {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServices4SLSMSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject))]
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private MySoapHeader mySoapHeaderValueField;
        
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
        
        private System.Threading.SendOrPostCallback GetByAvailableDZHAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSUserByDZHAccountAndDTSSystemIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDZHSystemsIsAvailableOperationCompleted;
        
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
    }
}
