/*
 * Declares the public completion events of a SOAP-over-HTTP client proxy. Each event is named
 * after an operation and typed by its own handler delegate. They cover table sync data, server and
 * strategy events, DTS server connection and login, strategy categories, trees and tracking, and
 * BRIVIFEN account and mapping lookups. Outside this class, code can only add or remove handlers;
 * only the class itself, across its partial parts, can raise them. An event with no handlers is
 * null, so any code raising one has to check for null before invoking it.
 */
namespace ObdaNor.WebReference {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The table-sync query, data query and modify operations have separate events. A handler
        /// added here is not called when either of the other two is raised.
        /// </summary>
        public event QueryCommonTableSyncDBLibCompletedEventHandler QueryCommonTableSyncDBLibCompleted;
        
        public event QueryTableSyncDBDataCompletedEventHandler QueryTableSyncDBDataCompleted;
        
        public event ModifyTableSyncDBLibCompletedEventHandler ModifyTableSyncDBLibCompleted;
        
        /// <summary>
        /// SCS and SS event sends are reported on separate events, so a caller sending both needs a
        /// handler on each.
        /// </summary>
        public event SendSCSEventCompletedEventHandler SendSCSEventCompleted;
        
        public event ControlSSLCompletedEventHandler ControlSSLCompleted;
        
        public event SendSSEventCompletedEventHandler SendSSEventCompleted;
        
        /// <summary>
        /// Kept apart from SendSSEventCompleted: a handler on that event is not called when this
        /// one is raised.
        /// </summary>
        public event SendSSEvent_ByControlSSBeanCompletedEventHandler SendSSEvent_ByControlSSBeanCompleted;
        
        public event LoadEventTypeFromDBCompletedEventHandler LoadEventTypeFromDBCompleted;
        
        /// <summary>
        /// Reply lookups by request ID and by event ID raise different events, so subscribe to the
        /// one matching the key used for the lookup.
        /// </summary>
        public event GetSSEventReplyByRequestIDCompletedEventHandler GetSSEventReplyByRequestIDCompleted;
        
        public event GetTMessageByPSVCompletedEventHandler GetTMessageByPSVCompleted;
        
        public event GetSSEventReplyByEventIDCompletedEventHandler GetSSEventReplyByEventIDCompleted;
        
        public event GetSCSEventReplyByRequestIDCompletedEventHandler GetSCSEventReplyByRequestIDCompleted;
        
        public event GetDTSServerStatusCompletedEventHandler GetDTSServerStatusCompleted;
        
        /// <summary>
        /// The plain and JSON connect operations each have their own event, and a handler on one
        /// never sees the other's result.
        /// </summary>
        public event ConnectDTSServerCompletedEventHandler ConnectDTSServerCompleted;
        
        public event ConnectDTSServer_WithJsonCompletedEventHandler ConnectDTSServer_WithJsonCompleted;
        
        /// <summary>
        /// Four login variants follow, each with its own event. The same handler may be added to
        /// several of them and will then run for each, so it must not assume which login finished.
        /// </summary>
        public event DTSLoginCompletedEventHandler DTSLoginCompleted;
        
        public event DTSLogin4PHPCompletedEventHandler DTSLogin4PHPCompleted;
        
        public event DTSLogin4StrategyStudioCompletedEventHandler DTSLogin4StrategyStudioCompleted;
        
        public event DTSLogin_WithISUSELBCompletedEventHandler DTSLogin_WithISUSELBCompleted;
        
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        public event ControlSSCompletedEventHandler ControlSSCompleted;
        
        public event GetSSStateCompletedEventHandler GetSSStateCompleted;
        
        public event SendInEventCompletedEventHandler SendInEventCompleted;
        
        /// <summary>
        /// Category query, insert, update and delete each raise their own event; nothing here
        /// combines them into one notification.
        /// </summary>
        public event QueryStrategyCategoryDataCompletedEventHandler QueryStrategyCategoryDataCompleted;
        
        public event InsertStrategyCategoryCompletedEventHandler InsertStrategyCategoryCompleted;
        
        public event UpdateStrategyCategoryCompletedEventHandler UpdateStrategyCategoryCompleted;
        
        public event DeleteStrategyCategoryCompletedEventHandler DeleteStrategyCategoryCompleted;
        
        /// <summary>
        /// Strategy data, tracking data and strategy record changes follow, one event each. Adding
        /// one handler twice makes it run twice per raise, and a single removal takes off only one
        /// copy.
        /// </summary>
        public event QueryStrategyDataCompletedEventHandler QueryStrategyDataCompleted;
        
        public event UpdateStrategyDataCompletedEventHandler UpdateStrategyDataCompleted;
        
        public event QueryStrategyTrackingDataCompletedEventHandler QueryStrategyTrackingDataCompleted;
        
        public event UpdateStrategyTrackingDataCompletedEventHandler UpdateStrategyTrackingDataCompleted;
        
        public event InsertStrategyCompletedEventHandler InsertStrategyCompleted;
        
        public event InsertStrategyTrackingCompletedEventHandler InsertStrategyTrackingCompleted;
        
        public event UpgradeStrategyTrackingCompletedEventHandler UpgradeStrategyTrackingCompleted;
        
        public event DeleteStrategyCompletedEventHandler DeleteStrategyCompleted;
        
        /// <summary>
        /// The 4SSDev events from here to DeleteStrategy4SSDevCompleted are separate from the plain
        /// strategy events above. For example, a handler on UpdateStrategyDataCompleted is not
        /// called when UpdateStrategy4SSDevDataCompleted is raised.
        /// </summary>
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
        
        /// <summary>
        /// The proxy keeps each subscribed handler referenced, so a handler whose target should be
        /// released must be removed. A lambda can only be removed through a stored reference to the
        /// same delegate.
        /// </summary>
        public event UploadImageCompletedEventHandler UploadImageCompleted;
        
        /// <summary>
        /// The numbered lookup variants are distinct operations with separate events. A handler on
        /// GetDTSInfoByBRIVIFENAccountCompleted receives nothing from the 2 or 3 variants.
        /// </summary>
        public event GetDTSInfoByBRIVIFENAccountCompletedEventHandler GetDTSInfoByBRIVIFENAccountCompleted;
        
        public event GetDTSInfoByBRIVIFENAccount2CompletedEventHandler GetDTSInfoByBRIVIFENAccount2Completed;
        
        public event GetDTSInfoByBRIVIFENAccount3CompletedEventHandler GetDTSInfoByBRIVIFENAccount3Completed;
        
        public event GetDTSInfoByDTSUserIDCompletedEventHandler GetDTSInfoByDTSUserIDCompleted;
        
        /// <summary>
        /// The BRIVIFEN user events from here to UpdateBRIVIFENUserInfoCompleted are independent,
        /// and a handler on one receives nothing raised on another.
        /// </summary>
        public event IsBRIVIFENUserIDExistsCompletedEventHandler IsBRIVIFENUserIDExistsCompleted;
        
        public event RegisterNewBRIVIFENUserCompletedEventHandler RegisterNewBRIVIFENUserCompleted;
        
        public event UnRegisterBRIVIFENUserIDCompletedEventHandler UnRegisterBRIVIFENUserIDCompleted;
        
        public event DeleteBRIVIFENUserIDCompletedEventHandler DeleteBRIVIFENUserIDCompleted;
        
        public event UpdateBRIVIFENUserInfoCompletedEventHandler UpdateBRIVIFENUserInfoCompleted;
        
        /// <summary>
        /// Web login, web login 2 and BRIVIFEN login each have their own event. Subscribe to the one
        /// matching the call that was made.
        /// </summary>
        public event WebDTSLoginCompletedEventHandler WebDTSLoginCompleted;
        
        public event WebDTSLogin2CompletedEventHandler WebDTSLogin2Completed;
        
        public event WebBRIVIFENLoginCompletedEventHandler WebBRIVIFENLoginCompleted;
        
        public event GetBRIVIFENUserInfoCompletedEventHandler GetBRIVIFENUserInfoCompleted;
        
        /// <summary>
        /// The DZH system and map events from here to CreateMapsCompleted are raised independently.
        /// A caller making several of these calls needs a handler on each matching event.
        /// </summary>
        public event UpdateDZHSYSInfoCompletedEventHandler UpdateDZHSYSInfoCompleted;
        
        public event GetDTSDZHUserIDMapsBySysIDCompletedEventHandler GetDTSDZHUserIDMapsBySysIDCompleted;
        
        public event DeleteMapsCompletedEventHandler DeleteMapsCompleted;
        
        public event GetDTSDZHDZHAccountCompletedEventHandler GetDTSDZHDZHAccountCompleted;
        
        public event IsDTSBindCompletedEventHandler IsDTSBindCompleted;
        
        public event CreateMapsCompletedEventHandler CreateMapsCompleted;
        
        /// <summary>
        /// A different event from IsBRIVIFENUserIDExistsCompleted; a handler on one is not called
        /// for the other.
        /// </summary>
        public event IsDSTUserExistsCompletedEventHandler IsDSTUserExistsCompleted;
        
        public event GetDTSSystemInfoCompletedEventHandler GetDTSSystemInfoCompleted;
        
        public event GetALLDTSSystemInfoCompletedEventHandler GetALLDTSSystemInfoCompleted;
        
        /// <summary>
        /// The plain and 2 variants of the all-system-info lookup are separate events, just like
        /// the numbered account lookups.
        /// </summary>
        public event GetALLDTSSystemInfo2CompletedEventHandler GetALLDTSSystemInfo2Completed;
    }
}
