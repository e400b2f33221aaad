/*
 * Declares the completion events of a SOAP client class derived from SoapHttpClientProtocol, with
 * one event for each remote operation. The operations cover SM and server control, SS and SCS
 * event sending and reply lookup, DTS server connection and login, strategy and tracking records
 * and their 4SSDev forms, image upload, and DZH account and user ID maps. Each event is field-like
 * and has a delegate type named after its operation. Subscriptions belong to one proxy instance,
 * so a handler added on one instance never runs for another instance.
 */
namespace LuaFrameWork.WebServicesInterface4SM {
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// A field-like event starts with no handlers, so its backing delegate is null until the
        /// first += and any code raising it must test for null first. The language makes += and -=
        /// on such events safe to call from several threads.
        /// </summary>
        public event GetSMInfoCompletedEventHandler GetSMInfoCompleted;
        
        public event ControlSCSCompletedEventHandler ControlSCSCompleted;
        
        public event QueryCommonTableSyncDBLibCompletedEventHandler QueryCommonTableSyncDBLibCompleted;
        
        public event QueryTableSyncDBDataCompletedEventHandler QueryTableSyncDBDataCompleted;
        
        public event ModifyTableSyncDBLibCompletedEventHandler ModifyTableSyncDBLibCompleted;
        
        public event SendSCSEventCompletedEventHandler SendSCSEventCompleted;
        
        public event ControlSSLCompletedEventHandler ControlSSLCompleted;
        
        public event SendSSEventCompletedEventHandler SendSSEventCompleted;
        
        /// <summary>
        /// SendSSEvent and SendSSEvent_ByControlSSBean are separate events, so a handler subscribed
        /// to one is never invoked through the other.
        /// </summary>
        public event SendSSEvent_ByControlSSBeanCompletedEventHandler SendSSEvent_ByControlSSBeanCompleted;
        
        public event LoadEventTypeFromDBCompletedEventHandler LoadEventTypeFromDBCompleted;
        
        /// <summary>
        /// Reply lookups by request ID and by event ID each have their own event, and this holds
        /// for both SS and SCS. A handler has to be attached to the exact event for the lookup it
        /// waits on.
        /// </summary>
        public event GetSSEventReplyByRequestIDCompletedEventHandler GetSSEventReplyByRequestIDCompleted;
        
        public event GetTMessageByPSVCompletedEventHandler GetTMessageByPSVCompleted;
        
        public event GetSSEventReplyByEventIDCompletedEventHandler GetSSEventReplyByEventIDCompleted;
        
        public event GetSCSEventReplyByRequestIDCompletedEventHandler GetSCSEventReplyByRequestIDCompleted;
        
        public event GetDTSServerStatusCompletedEventHandler GetDTSServerStatusCompleted;
        
        public event ConnectDTSServerCompletedEventHandler ConnectDTSServerCompleted;
        
        public event ConnectDTSServer_WithJsonCompletedEventHandler ConnectDTSServer_WithJsonCompleted;
        
        /// <summary>
        /// Each login variant has its own event. Adding the same handler twice to one event makes
        /// it run twice per raise, and a single -= removes only the last matching subscription.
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
        /// Strategy category records get query, insert, update and delete events. A multicast event
        /// runs its handlers in subscription order, and an exception thrown by one handler stops
        /// every handler after it.
        /// </summary>
        public event QueryStrategyCategoryDataCompletedEventHandler QueryStrategyCategoryDataCompleted;
        
        public event InsertStrategyCategoryCompletedEventHandler InsertStrategyCategoryCompleted;
        
        public event UpdateStrategyCategoryCompletedEventHandler UpdateStrategyCategoryCompleted;
        
        public event DeleteStrategyCategoryCompletedEventHandler DeleteStrategyCategoryCompleted;
        
        public event QueryStrategyDataCompletedEventHandler QueryStrategyDataCompleted;
        
        public event UpdateStrategyDataCompletedEventHandler UpdateStrategyDataCompleted;
        
        public event QueryStrategyTrackingDataCompletedEventHandler QueryStrategyTrackingDataCompleted;
        
        public event UpdateStrategyTrackingDataCompletedEventHandler UpdateStrategyTrackingDataCompleted;
        
        /// <summary>
        /// Strategy and tracking records also have insert, upgrade and delete events. Upgrade and
        /// update are distinct events for tracking data.
        /// </summary>
        public event InsertStrategyCompletedEventHandler InsertStrategyCompleted;
        
        public event InsertStrategyTrackingCompletedEventHandler InsertStrategyTrackingCompleted;
        
        public event UpgradeStrategyTrackingCompletedEventHandler UpgradeStrategyTrackingCompleted;
        
        public event DeleteStrategyCompletedEventHandler DeleteStrategyCompleted;
        
        /// <summary>
        /// The 4SSDev events repeat the strategy events under separate names, so handlers on the
        /// plain strategy events never see 4SSDev completions.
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
        
        public event UploadImageCompletedEventHandler UploadImageCompleted;
        
        /// <summary>
        /// GetDTSInfoByDZHAccount, its 2 and 3 forms and the by-DTSUserID lookup are four distinct
        /// events, and each needs its own subscription.
        /// </summary>
        public event GetDTSInfoByDZHAccountCompletedEventHandler GetDTSInfoByDZHAccountCompleted;
        
        public event GetDTSInfoByDZHAccount2CompletedEventHandler GetDTSInfoByDZHAccount2Completed;
        
        public event GetDTSInfoByDZHAccount3CompletedEventHandler GetDTSInfoByDZHAccount3Completed;
        
        public event GetDTSInfoByDTSUserIDCompletedEventHandler GetDTSInfoByDTSUserIDCompleted;
        
        /// <summary>
        /// DZH user existence, registration, unregistration, deletion and info update each raise
        /// under their own name.
        /// </summary>
        public event IsDZHUserIDExistsCompletedEventHandler IsDZHUserIDExistsCompleted;
        
        public event RegisterNewDZHUserCompletedEventHandler RegisterNewDZHUserCompleted;
        
        public event UnRegisterDZHUserIDCompletedEventHandler UnRegisterDZHUserIDCompleted;
        
        public event DeleteDZHUserIDCompletedEventHandler DeleteDZHUserIDCompleted;
        
        public event UpdateDZHUserInfoCompletedEventHandler UpdateDZHUserInfoCompleted;
        
        /// <summary>
        /// WebDTSLogin and WebDTSLogin2 are separate events, in the same way as the numbered
        /// account lookups.
        /// </summary>
        public event WebDTSLoginCompletedEventHandler WebDTSLoginCompleted;
        
        public event WebDTSLogin2CompletedEventHandler WebDTSLogin2Completed;
        
        public event WebDZHLoginCompletedEventHandler WebDZHLoginCompleted;
        
        public event GetDZHUserInfoCompletedEventHandler GetDZHUserInfoCompleted;
        
        public event UpdateDZHSYSInfoCompletedEventHandler UpdateDZHSYSInfoCompleted;
        
        /// <summary>
        /// An event holds a strong reference to each handler's target. A subscriber therefore stays
        /// reachable at least as long as this proxy unless it unsubscribes with -=.
        /// </summary>
        public event GetDTSDZHUserIDMapsBySysIDCompletedEventHandler GetDTSDZHUserIDMapsBySysIDCompleted;
        
        public event DeleteMapsCompletedEventHandler DeleteMapsCompleted;
        
        public event GetDTSDZHDZHAccountCompletedEventHandler GetDTSDZHDZHAccountCompleted;
        
        public event IsDTSBindCompletedEventHandler IsDTSBindCompleted;
        
        public event CreateMapsCompletedEventHandler CreateMapsCompleted;
        
        public event IsDSTUserExistsCompletedEventHandler IsDSTUserExistsCompleted;
        
        /// <summary>
        /// IsDSTUserExists is spelled differently from the DTS names and is a separate event from
        /// IsDZHUserIDExists.
        /// </summary>
        public event GetDTSSystemInfoCompletedEventHandler GetDTSSystemInfoCompleted;
    }
}
