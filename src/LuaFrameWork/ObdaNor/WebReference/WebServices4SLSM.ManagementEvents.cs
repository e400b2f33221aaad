/*
 * Declares, on a SOAP client proxy derived from SoapHttpClientProtocol, one public completion
 * event per remote operation. The operations cover generic queries and executes, strategy accounts
 * and attachments, role, solution, module and module-item permission maps, parameter history, and
 * strategy package submission and retrieval. Each is a field-like event, so its subscribers are
 * kept in a per-instance multicast delegate that starts out null. No logic runs here; the events
 * only store subscriptions, and a handler added after an event has been raised does not receive
 * that earlier raise.
 */
namespace ObdaNor.WebReference {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    
    
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// As a field-like event, its compiler-generated += and -= update the backing delegate
        /// atomically, so handlers subscribed from several threads are not lost.
        /// </summary>
        public event GetMD5ForDTSSysFileCompletedEventHandler GetMD5ForDTSSysFileCompleted;
        
        /// <summary>
        /// Adding the same handler twice makes it run twice per raise, and a single -= removes only
        /// the most recently added copy.
        /// </summary>
        public event QueryByParmsCompletedEventHandler QueryByParmsCompleted;
        
        /// <summary>
        /// With no subscribers the backing delegate is null, so any code that raises this event has
        /// to check for null first.
        /// </summary>
        public event QueryCompletedEventHandler QueryCompleted;
        
        /// <summary>
        /// Handlers run one after another in the order they were subscribed, on the thread that
        /// raises the event; if one throws, the handlers after it do not run.
        /// </summary>
        public event ExecuteCompletedEventHandler ExecuteCompleted;
        
        public event ExecuteByParmsCompletedEventHandler ExecuteByParmsCompleted;
        
        /// <summary>
        /// The StrategyAccountInfo events separate insert, get, delete and re-add, so a caller must
        /// subscribe to each operation it starts rather than to one shared event.
        /// </summary>
        public event StrategyAccountInfoInsertCompletedEventHandler StrategyAccountInfoInsertCompleted;
        
        public event StrategyAccountInfoGetCompletedEventHandler StrategyAccountInfoGetCompleted;
        
        public event StrategyAccountInfoDeleteCompletedEventHandler StrategyAccountInfoDeleteCompleted;
        
        public event StrategyAccountInfoReAddCompletedEventHandler StrategyAccountInfoReAddCompleted;
        
        /// <summary>
        /// The upload and download events are distinct, so a handler attached for uploads is not
        /// called when a download completes.
        /// </summary>
        public event StrategyAttachmentUploadCompletedEventHandler StrategyAttachmentUploadCompleted;
        
        public event StrategyAttachmentDownloadCompletedEventHandler StrategyAttachmentDownloadCompleted;
        
        public event CheckDTSClientVersionCompletedEventHandler CheckDTSClientVersionCompleted;
        
        /// <summary>
        /// From here the GDTS events come in groups per entity (role, role-to-user map, module
        /// role, solution, module, solution role, module-item role, module-item user), each with
        /// its own insert, update, get and delete events.
        /// </summary>
        public event GDTSRoleInsertCompletedEventHandler GDTSRoleInsertCompleted;
        
        public event GDTSRoleUpdateCompletedEventHandler GDTSRoleUpdateCompleted;
        
        public event GDTSRoleGetAllCompletedEventHandler GDTSRoleGetAllCompleted;
        
        public event GDTSRoleDeleteCompletedEventHandler GDTSRoleDeleteCompleted;
        
        public event GDTSRoleMapDTSUserInsertCompletedEventHandler GDTSRoleMapDTSUserInsertCompleted;
        
        /// <summary>
        /// Replace has its own event, separate from insert and delete on the same role-to-user map.
        /// </summary>
        public event GDTSRoleMapDTSUserReplaceCompletedEventHandler GDTSRoleMapDTSUserReplaceCompleted;
        
        public event GDTSRoleMapDTSUserGetByCompletedEventHandler GDTSRoleMapDTSUserGetByCompleted;
        
        public event GDTSRoleMapDTSUserDeleteCompletedEventHandler GDTSRoleMapDTSUserDeleteCompleted;
        
        public event GDTSModuleRoleInsertCompletedEventHandler GDTSModuleRoleInsertCompleted;
        
        public event GDTSModuleRoleUpdateCompletedEventHandler GDTSModuleRoleUpdateCompleted;
        
        public event GDTSModuleRoleGetCompletedEventHandler GDTSModuleRoleGetCompleted;
        
        /// <summary>
        /// The lookup by role and module ID is a separate event from the plain get just above, so
        /// each needs its own subscription.
        /// </summary>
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
        
        /// <summary>
        /// UpdatePart has its own event, distinct from the full Update event above it.
        /// </summary>
        public event GDTSModuleItemDTSUserUpdatePartCompletedEventHandler GDTSModuleItemDTSUserUpdatePartCompleted;
        
        public event GDTSModuleItemDTSUserGetCompletedEventHandler GDTSModuleItemDTSUserGetCompleted;
        
        public event GDTSModuleItemDTSUserDeleteCompletedEventHandler GDTSModuleItemDTSUserDeleteCompleted;
        
        public event HomePageTemplateUploadCompletedEventHandler HomePageTemplateUploadCompleted;
        
        /// <summary>
        /// The three L2CMerger list events are independent, and a subscriber to one of them is not
        /// notified when another completes.
        /// </summary>
        public event L2CMergerGetCanUsedSSListCompletedEventHandler L2CMergerGetCanUsedSSListCompleted;
        
        public event L2CMergerGetStrategyListCompletedEventHandler L2CMergerGetStrategyListCompleted;
        
        public event L2CMergerGetOftenUsedSSListCompletedEventHandler L2CMergerGetOftenUsedSSListCompleted;
        
        /// <summary>
        /// The DTSWebSSParamHistory events cover get-model, get-list, add, update and delete, each
        /// raised separately.
        /// </summary>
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
        
        /// <summary>
        /// Submit and Upgrade have separate events, so code that starts an upgrade must subscribe
        /// to UpgradeDTSStrategyCompleted, not to the submit event.
        /// </summary>
        public event SubmitDTSStrategyCompletedEventHandler SubmitDTSStrategyCompleted;
        
        public event UpgradeDTSStrategyCompletedEventHandler UpgradeDTSStrategyCompleted;
        
        public event SubmitDTSStrategyZipFileCompletedEventHandler SubmitDTSStrategyZipFileCompleted;
        
        /// <summary>
        /// The BySV variants of the zip submit and fetch each have their own event, distinct from
        /// the plain zip events.
        /// </summary>
        public event SubmitDTSStrategyZipFileBySVCompletedEventHandler SubmitDTSStrategyZipFileBySVCompleted;
        
        public event GetDTSStrategyZipFileCompletedEventHandler GetDTSStrategyZipFileCompleted;
        
        public event GetDTSStrategyZipFileBySVCompletedEventHandler GetDTSStrategyZipFileBySVCompleted;
        
        /// <summary>
        /// The Upadte spelling is part of both the event and delegate names, so subscribers must
        /// use it exactly as written.
        /// </summary>
        public event StrategyUpadteCompletedEventHandler StrategyUpadteCompleted;
        
        public event StrategyGetCompletedEventHandler StrategyGetCompleted;
    }
}
