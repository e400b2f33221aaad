/*
 * Declares a long run of public completion events on a SOAP-over-HTTP client proxy, grouped by
 * names that pair with approval, token, query, account, attachment, role, solution and module
 * calls; this part holds no methods or logic. Each event is a field-like C# event, so its backing
 * delegate stays null until a handler is added with += and becomes a multicast list as more are
 * added. Because the class is partial, these members join the type's other parts, and any part
 * that names a base class must name SoapHttpClientProtocol.
 */
namespace StrategyStudio.WebServicesInterface {
    using System.Web.Services;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    
    
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Events are per instance: a handler added here fires only for this proxy object. The
        /// proxy keeps a reference to the handler's target, so that subscriber stays reachable
        /// until it unsubscribes with -= or the proxy itself is no longer referenced.
        /// </summary>
        public event BackTestDownloadCompletedEventHandler BackTestDownloadCompleted;
        
        /// <summary>
        /// Each event has its own delegate type, so a handler on the Insert event is not invoked
        /// for Get or Delete. Code that needs every outcome of this group must subscribe to each
        /// event separately.
        /// </summary>
        public event GDTSStrategyAllowApplyInsertCompletedEventHandler GDTSStrategyAllowApplyInsertCompleted;
        
        public event GDTSStrategyAllowApplyGetCompletedEventHandler GDTSStrategyAllowApplyGetCompleted;
        
        /// <summary>
        /// The BySV events are separate from their plain counterparts, so subscribing to
        /// GDTSStrategyAllowApplyGetCompleted does not also cover
        /// GDTSStrategyAllowApplyGetBySVCompleted.
        /// </summary>
        public event GDTSStrategyAllowApplyGetBySVCompletedEventHandler GDTSStrategyAllowApplyGetBySVCompleted;
        
        public event GDTSStrategyAllowApplyDeleteCompletedEventHandler GDTSStrategyAllowApplyDeleteCompleted;
        
        public event GDTSStrategyAllowApplyDeleteBySVCompletedEventHandler GDTSStrategyAllowApplyDeleteBySVCompleted;
        
        /// <summary>
        /// Adding the same handler twice makes it run twice per raise, and one -= removes only the
        /// last copy added. For example, two += followed by one -= leaves one call per raise.
        /// </summary>
        public event GDTSStrategyApproveApplyInsertCompletedEventHandler GDTSStrategyApproveApplyInsertCompleted;
        
        public event GDTSStrategyApproveApplyUpdateApplyStatusCompletedEventHandler GDTSStrategyApproveApplyUpdateApplyStatusCompleted;
        
        public event GDTSStrategyApproveApplyUpdateApplyStatusBySVCompletedEventHandler GDTSStrategyApproveApplyUpdateApplyStatusBySVCompleted;
        
        public event GDTSStrategyApproveApplyAssignationCompletedEventHandler GDTSStrategyApproveApplyAssignationCompleted;
        
        public event GDTSStrategyApproveApplyBatchApproveCompletedEventHandler GDTSStrategyApproveApplyBatchApproveCompleted;
        
        public event GDTSStrategyApproveApplyBatchApproveBySVCompletedEventHandler GDTSStrategyApproveApplyBatchApproveBySVCompleted;
        
        public event GDTSStrategyApproveApplyGetCompletedEventHandler GDTSStrategyApproveApplyGetCompleted;
        
        public event GDTSStrategyApproveApplyGetBySVCompletedEventHandler GDTSStrategyApproveApplyGetBySVCompleted;
        
        public event GDTSStrategyApproveApplyUpdateCompletedEventHandler GDTSStrategyApproveApplyUpdateCompleted;
        
        public event GDTSStrategyApproveApplyUpdateBySVCompletedEventHandler GDTSStrategyApproveApplyUpdateBySVCompleted;
        
        public event GDTSStrategyApproveApplyDeleteCompletedEventHandler GDTSStrategyApproveApplyDeleteCompleted;
        
        /// <summary>
        /// Until a handler is attached, the backing field is null. Code that raises this event has
        /// to test for null, or copy the field to a local and test that, to avoid a
        /// NullReferenceException when nobody is listening.
        /// </summary>
        public event GetDZHServerTokenCompletedEventHandler GetDZHServerTokenCompleted;
        
        public event UpdateCertificateNumberCompletedEventHandler UpdateCertificateNumberCompleted;
        
        public event CheckDZHServerValidateCompletedEventHandler CheckDZHServerValidateCompleted;
        
        public event DownloadDTSSysFileCompletedEventHandler DownloadDTSSysFileCompleted;
        
        public event GetMD5ForDTSSysFileCompletedEventHandler GetMD5ForDTSSysFileCompleted;
        
        /// <summary>
        /// Handlers run in the order they were added. If one throws, the handlers after it in the
        /// invocation list do not run for that raise.
        /// </summary>
        public event QueryByParmsCompletedEventHandler QueryByParmsCompleted;
        
        public event QueryCompletedEventHandler QueryCompleted;
        
        public event ExecuteCompletedEventHandler ExecuteCompleted;
        
        public event ExecuteByParmsCompletedEventHandler ExecuteByParmsCompleted;
        
        /// <summary>
        /// The compiler-generated add and remove accessors of a field-like event update the
        /// delegate atomically, so += and -= from different threads do not drop each other's
        /// subscriptions. Invoking the handlers gets no such synchronization.
        /// </summary>
        public event StrategyAccountInfoInsertCompletedEventHandler StrategyAccountInfoInsertCompleted;
        
        public event StrategyAccountInfoGetCompletedEventHandler StrategyAccountInfoGetCompleted;
        
        public event StrategyAccountInfoDeleteCompletedEventHandler StrategyAccountInfoDeleteCompleted;
        
        public event StrategyAccountInfoReAddCompletedEventHandler StrategyAccountInfoReAddCompleted;
        
        public event StrategyAttachmentUploadCompletedEventHandler StrategyAttachmentUploadCompleted;
        
        public event StrategyAttachmentDownloadCompletedEventHandler StrategyAttachmentDownloadCompleted;
        
        public event CheckDTSClientVersionCompletedEventHandler CheckDTSClientVersionCompleted;
        
        /// <summary>
        /// From here the events follow an Insert, Update, Get and Delete set per entity name. A
        /// method can be attached to several of them only if its signature fits each event's
        /// delegate type, and a delegate instance of one type cannot be added to another event.
        /// </summary>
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
        
        /// <summary>
        /// The module events sit apart from the module-role and module-item events around them. A
        /// listener for module changes therefore has to attach to each relevant group explicitly.
        /// </summary>
        public event GDTSModuleInsertCompletedEventHandler GDTSModuleInsertCompleted;
        
        public event GDTSModuleUpdateCompletedEventHandler GDTSModuleUpdateCompleted;
        
        public event GDTSModuleGetAllCompletedEventHandler GDTSModuleGetAllCompleted;
        
        public event GDTSModuleGetCompletedEventHandler GDTSModuleGetCompleted;
        
        public event GDTSModuleDeleteCompletedEventHandler GDTSModuleDeleteCompleted;
        
        public event GDTSSolutionRoleInsertCompletedEventHandler GDTSSolutionRoleInsertCompleted;
        
        public event GDTSSolutionRoleUpdateCompletedEventHandler GDTSSolutionRoleUpdateCompleted;
        
        public event GDTSSolutionRoleGetByRoleSolutionIDCompletedEventHandler GDTSSolutionRoleGetByRoleSolutionIDCompleted;
        
        public event GDTSSolutionRoleGetCompletedEventHandler GDTSSolutionRoleGetCompleted;
        
        public event GDTSSolutionRoleDeleteCompletedEventHandler GDTSSolutionRoleDeleteCompleted;
        
        /// <summary>
        /// Both the GetByID event and the plain Get event exist for module item roles, so a handler
        /// attached to only one of them will not be called for the other.
        /// </summary>
        public event GDTSModuleItemRoleInsertCompletedEventHandler GDTSModuleItemRoleInsertCompleted;
        
        public event GDTSModuleItemRoleUpdateCompletedEventHandler GDTSModuleItemRoleUpdateCompleted;
        
        public event GDTSModuleItemRoleGetCompletedEventHandler GDTSModuleItemRoleGetCompleted;
        
        public event GDTSModuleItemRoleGetByIDCompletedEventHandler GDTSModuleItemRoleGetByIDCompleted;
        
        public event GDTSModuleItemRoleDeleteCompletedEventHandler GDTSModuleItemRoleDeleteCompleted;
        
        public event GDTSModuleItemDTSUserInsertCompletedEventHandler GDTSModuleItemDTSUserInsertCompleted;
        
        public event GDTSModuleItemDTSUserUpdateCompletedEventHandler GDTSModuleItemDTSUserUpdateCompleted;
        
        public event GDTSModuleItemDTSUserUpdatePartCompletedEventHandler GDTSModuleItemDTSUserUpdatePartCompleted;
        
        /// <summary>
        /// Removing with -= a handler that was never added leaves the list unchanged and raises no
        /// error. Removing the last remaining handler sets the backing field back to null.
        /// </summary>
        public event GDTSModuleItemDTSUserGetCompletedEventHandler GDTSModuleItemDTSUserGetCompleted;
    }
}
