namespace LuaFrameWork.WebServicesInterface4SM {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event UpdateCertificateNumberCompletedEventHandler UpdateCertificateNumberCompleted;
        
        /// <remarks/>
        public event CheckDZHServerValidateCompletedEventHandler CheckDZHServerValidateCompleted;
        
        /// <remarks/>
        public event DownloadDTSSysFileCompletedEventHandler DownloadDTSSysFileCompleted;
        
        /// <remarks/>
        public event GetMD5ForDTSSysFileCompletedEventHandler GetMD5ForDTSSysFileCompleted;
        
        /// <remarks/>
        public event QueryByParmsCompletedEventHandler QueryByParmsCompleted;
        
        /// <remarks/>
        public event QueryCompletedEventHandler QueryCompleted;
        
        /// <remarks/>
        public event ExecuteCompletedEventHandler ExecuteCompleted;
        
        /// <remarks/>
        public event ExecuteByParmsCompletedEventHandler ExecuteByParmsCompleted;
        
        /// <remarks/>
        public event StrategyAccountInfoInsertCompletedEventHandler StrategyAccountInfoInsertCompleted;
        
        /// <remarks/>
        public event StrategyAccountInfoGetCompletedEventHandler StrategyAccountInfoGetCompleted;
        
        /// <remarks/>
        public event StrategyAccountInfoDeleteCompletedEventHandler StrategyAccountInfoDeleteCompleted;
        
        /// <remarks/>
        public event StrategyAccountInfoReAddCompletedEventHandler StrategyAccountInfoReAddCompleted;
        
        /// <remarks/>
        public event StrategyAttachmentUploadCompletedEventHandler StrategyAttachmentUploadCompleted;
        
        /// <remarks/>
        public event StrategyAttachmentDownloadCompletedEventHandler StrategyAttachmentDownloadCompleted;
        
        /// <remarks/>
        public event CheckDTSClientVersionCompletedEventHandler CheckDTSClientVersionCompleted;
        
        /// <remarks/>
        public event GDTSRoleInsertCompletedEventHandler GDTSRoleInsertCompleted;
        
        /// <remarks/>
        public event GDTSRoleUpdateCompletedEventHandler GDTSRoleUpdateCompleted;
        
        /// <remarks/>
        public event GDTSRoleGetAllCompletedEventHandler GDTSRoleGetAllCompleted;
        
        /// <remarks/>
        public event GDTSRoleDeleteCompletedEventHandler GDTSRoleDeleteCompleted;
        
        /// <remarks/>
        public event GDTSRoleMapDTSUserInsertCompletedEventHandler GDTSRoleMapDTSUserInsertCompleted;
        
        /// <remarks/>
        public event GDTSRoleMapDTSUserReplaceCompletedEventHandler GDTSRoleMapDTSUserReplaceCompleted;
        
        /// <remarks/>
        public event GDTSRoleMapDTSUserGetByCompletedEventHandler GDTSRoleMapDTSUserGetByCompleted;
        
        /// <remarks/>
        public event GDTSRoleMapDTSUserDeleteCompletedEventHandler GDTSRoleMapDTSUserDeleteCompleted;
        
        /// <remarks/>
        public event GDTSModuleRoleInsertCompletedEventHandler GDTSModuleRoleInsertCompleted;
        
        /// <remarks/>
        public event GDTSModuleRoleUpdateCompletedEventHandler GDTSModuleRoleUpdateCompleted;
        
        /// <remarks/>
        public event GDTSModuleRoleGetCompletedEventHandler GDTSModuleRoleGetCompleted;
        
        /// <remarks/>
        public event GDTSModuleRoleGetByRoleModuleIDCompletedEventHandler GDTSModuleRoleGetByRoleModuleIDCompleted;

        /// <remarks/>
        public event GDTSModuleRoleDeleteCompletedEventHandler GDTSModuleRoleDeleteCompleted;
        
        /// <remarks/>
        public event GDTSSolutionInsertCompletedEventHandler GDTSSolutionInsertCompleted;
        
        /// <remarks/>
        public event GDTSSolutionUpdateCompletedEventHandler GDTSSolutionUpdateCompleted;
        
        /// <remarks/>
        public event GDTSSolutionGetAllCompletedEventHandler GDTSSolutionGetAllCompleted;
        
        /// <remarks/>
        public event GDTSSolutionDeleteCompletedEventHandler GDTSSolutionDeleteCompleted;
        
        /// <remarks/>
        public event GDTSModuleInsertCompletedEventHandler GDTSModuleInsertCompleted;
        
        /// <remarks/>
        public event GDTSModuleUpdateCompletedEventHandler GDTSModuleUpdateCompleted;
        
        /// <remarks/>
        public event GDTSModuleGetAllCompletedEventHandler GDTSModuleGetAllCompleted;
        
        /// <remarks/>
        public event GDTSModuleGetCompletedEventHandler GDTSModuleGetCompleted;
        
        /// <remarks/>
        public event GDTSModuleDeleteCompletedEventHandler GDTSModuleDeleteCompleted;

        /// <remarks/>
        public event GDTSSolutionRoleInsertCompletedEventHandler GDTSSolutionRoleInsertCompleted;
        
        /// <remarks/>
        public event GDTSSolutionRoleUpdateCompletedEventHandler GDTSSolutionRoleUpdateCompleted;

        /// <remarks/>
        public event GDTSSolutionRoleGetCompletedEventHandler GDTSSolutionRoleGetCompleted;
        
        /// <remarks/>
        public event GDTSSolutionRoleDeleteCompletedEventHandler GDTSSolutionRoleDeleteCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemRoleInsertCompletedEventHandler GDTSModuleItemRoleInsertCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemRoleUpdateCompletedEventHandler GDTSModuleItemRoleUpdateCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemRoleGetCompletedEventHandler GDTSModuleItemRoleGetCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemRoleGetByIDCompletedEventHandler GDTSModuleItemRoleGetByIDCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemRoleDeleteCompletedEventHandler GDTSModuleItemRoleDeleteCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemDTSUserInsertCompletedEventHandler GDTSModuleItemDTSUserInsertCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemDTSUserUpdateCompletedEventHandler GDTSModuleItemDTSUserUpdateCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemDTSUserUpdatePartCompletedEventHandler GDTSModuleItemDTSUserUpdatePartCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemDTSUserGetCompletedEventHandler GDTSModuleItemDTSUserGetCompleted;
        
        /// <remarks/>
        public event GDTSModuleItemDTSUserDeleteCompletedEventHandler GDTSModuleItemDTSUserDeleteCompleted;
        
        /// <remarks/>
        public event HomePageTemplateUploadCompletedEventHandler HomePageTemplateUploadCompleted;
        
        /// <remarks/>
        public event L2CMergerGetCanUsedSSListCompletedEventHandler L2CMergerGetCanUsedSSListCompleted;
        
        /// <remarks/>
        public event L2CMergerGetStrategyListCompletedEventHandler L2CMergerGetStrategyListCompleted;
        
        /// <remarks/>
        public event L2CMergerGetOftenUsedSSListCompletedEventHandler L2CMergerGetOftenUsedSSListCompleted;
        
        /// <remarks/>
        public event DTSWebSSParamHistoryGetModelCompletedEventHandler DTSWebSSParamHistoryGetModelCompleted;
        
        /// <remarks/>
        public event DTSWebSSParamHistoryGetListCompletedEventHandler DTSWebSSParamHistoryGetListCompleted;
        
        /// <remarks/>
        public event DTSWebSSParamHistoryAddCompletedEventHandler DTSWebSSParamHistoryAddCompleted;
        
        /// <remarks/>
        public event DTSWebSSParamHistoryUpdateCompletedEventHandler DTSWebSSParamHistoryUpdateCompleted;
        
        /// <remarks/>
        public event DTSWebSSParamHistoryDeleteCompletedEventHandler DTSWebSSParamHistoryDeleteCompleted;
        
        /// <remarks/>
        public event DTSLogSSHasNoParamAddCompletedEventHandler DTSLogSSHasNoParamAddCompleted;
        
        /// <remarks/>
        public event GetFormFileMD5CompletedEventHandler GetFormFileMD5Completed;
        
        /// <remarks/>
        public event GetWebSiteUrlCompletedEventHandler GetWebSiteUrlCompleted;
        
        /// <remarks/>
        public event GetHostIDCompletedEventHandler GetHostIDCompleted;
        
        /// <remarks/>
        public event SubmitDTSStrategyCompletedEventHandler SubmitDTSStrategyCompleted;
        
        /// <remarks/>
        public event UpgradeDTSStrategyCompletedEventHandler UpgradeDTSStrategyCompleted;
        
        /// <remarks/>
        public event SubmitDTSStrategyZipFileCompletedEventHandler SubmitDTSStrategyZipFileCompleted;
        
        /// <remarks/>
        public event SubmitDTSStrategyZipFileBySVCompletedEventHandler SubmitDTSStrategyZipFileBySVCompleted;
        
        /// <remarks/>
        public event GetDTSStrategyZipFileCompletedEventHandler GetDTSStrategyZipFileCompleted;
        
        /// <remarks/>
        public event GetDTSStrategyZipFileBySVCompletedEventHandler GetDTSStrategyZipFileBySVCompleted;
    }
}
