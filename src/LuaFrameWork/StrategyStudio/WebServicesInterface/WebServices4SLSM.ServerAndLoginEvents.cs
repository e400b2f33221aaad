/*
 * Declares the completion events of a SOAP client proxy built on SoapHttpClientProtocol, one
 * public event for each operation name, covering strategy versions and parameters, user and web
 * settings, SCS and SS control and events, DTS server connection and login, strategy categories,
 * strategies and tracking, their 4SSDev counterparts, image upload and DZH accounts. Each member
 * is a field-like event, so code outside the class can only attach or detach handlers, and only
 * code inside the class can raise them. Nothing here attaches a handler, so every event stays null
 * until a caller subscribes.
 */
namespace StrategyStudio.WebServicesInterface {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Handlers form a multicast list and run in the order they were added; attaching the same
        /// handler twice makes it run twice per raise, and each -= removes only the most recently
        /// added copy.
        /// </summary>
        public event VersionHistoryListGetByStrategyGUIDCompletedEventHandler VersionHistoryListGetByStrategyGUIDCompleted;
        
        public event StrategyParamGetByStrategyGUIDCompletedEventHandler StrategyParamGetByStrategyGUIDCompleted;
        
        public event StrategyParamUpdateCompletedEventHandler StrategyParamUpdateCompleted;
        
        /// <summary>
        /// A handler that throws stops the handlers added after it from running for that raise,
        /// because the handlers in a multicast list are called one after another.
        /// </summary>
        public event GetUserSettingsCompletedEventHandler GetUserSettingsCompleted;
        
        public event UpdateUserSettingsValueCompletedEventHandler UpdateUserSettingsValueCompleted;
        
        public event GetWebSettingsCompletedEventHandler GetWebSettingsCompleted;
        
        public event WebSettingsUpdateCompletedEventHandler WebSettingsUpdateCompleted;
        
        /// <summary>
        /// WebSettingsGetAll and GetWebSettings are separate events, so a handler on one is never
        /// called when the other is raised.
        /// </summary>
        public event WebSettingsGetAllCompletedEventHandler WebSettingsGetAllCompleted;
        
        public event DTSDZHSystemsGetCompletedEventHandler DTSDZHSystemsGetCompleted;
        
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        public event GetSMXMLStringCompletedEventHandler GetSMXMLStringCompleted;
        
        public event GetSMInfoCompletedEventHandler GetSMInfoCompleted;
        
        /// <summary>
        /// The event keeps a reference to each attached handler, so an object that subscribes stays
        /// reachable for as long as this client does unless it detaches.
        /// </summary>
        public event ControlSCSCompletedEventHandler ControlSCSCompleted;
        
        public event QueryCommonTableSyncDBLibCompletedEventHandler QueryCommonTableSyncDBLibCompleted;
        
        public event QueryTableSyncDBDataCompletedEventHandler QueryTableSyncDBDataCompleted;
        
        public event ModifyTableSyncDBLibCompletedEventHandler ModifyTableSyncDBLibCompleted;
        
        public event SendSCSEventCompletedEventHandler SendSCSEventCompleted;
        
        public event ControlSSLCompletedEventHandler ControlSSLCompleted;
        
        public event SendSSEventCompletedEventHandler SendSSEventCompleted;
        
        /// <summary>
        /// SendSSEvent and SendSSEvent_ByControlSSBean each have their own event, so a caller that
        /// wants both completions must subscribe to both.
        /// </summary>
        public event SendSSEvent_ByControlSSBeanCompletedEventHandler SendSSEvent_ByControlSSBeanCompleted;
        
        public event LoadEventTypeFromDBCompletedEventHandler LoadEventTypeFromDBCompleted;
        
        public event GetSSEventReplyByRequestIDCompletedEventHandler GetSSEventReplyByRequestIDCompleted;
        
        public event GetTMessageByPSVCompletedEventHandler GetTMessageByPSVCompleted;
        
        public event GetSSEventReplyByEventIDCompletedEventHandler GetSSEventReplyByEventIDCompleted;
        
        public event GetSCSEventReplyByRequestIDCompletedEventHandler GetSCSEventReplyByRequestIDCompleted;
        
        public event GetDTSServerStatusCompletedEventHandler GetDTSServerStatusCompleted;
        
        /// <summary>
        /// ConnectDTSServer and ConnectDTSServer_WithJson raise different events; a handler
        /// attached to one is not told when the other completes.
        /// </summary>
        public event ConnectDTSServerCompletedEventHandler ConnectDTSServerCompleted;
        
        public event ConnectDTSServer_WithJsonCompletedEventHandler ConnectDTSServer_WithJsonCompleted;
        
        /// <summary>
        /// The four login variants from here through DTSLogin_WithISUSELB each keep their own
        /// handler list, so subscribing to DTSLogin alone misses the other three.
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
        /// Insert, update and delete of categories each have a separate event, so watching every
        /// category change means attaching to all four from query to delete.
        /// </summary>
        public event QueryStrategyCategoryDataCompletedEventHandler QueryStrategyCategoryDataCompleted;
        
        public event InsertStrategyCategoryCompletedEventHandler InsertStrategyCategoryCompleted;
        
        public event UpdateStrategyCategoryCompletedEventHandler UpdateStrategyCategoryCompleted;
        
        public event DeleteStrategyCategoryCompletedEventHandler DeleteStrategyCategoryCompleted;
        
        public event QueryStrategyDataCompletedEventHandler QueryStrategyDataCompleted;
        
        public event UpdateStrategyDataCompletedEventHandler UpdateStrategyDataCompleted;
        
        public event QueryStrategyTrackingDataCompletedEventHandler QueryStrategyTrackingDataCompleted;
        
        public event UpdateStrategyTrackingDataCompletedEventHandler UpdateStrategyTrackingDataCompleted;
        
        public event InsertStrategyCompletedEventHandler InsertStrategyCompleted;
        
        /// <summary>
        /// InsertStrategyTracking and UpgradeStrategyTracking are distinct events, so one handler
        /// does not cover both.
        /// </summary>
        public event InsertStrategyTrackingCompletedEventHandler InsertStrategyTrackingCompleted;
        
        public event UpgradeStrategyTrackingCompletedEventHandler UpgradeStrategyTrackingCompleted;
        
        public event DeleteStrategyCompletedEventHandler DeleteStrategyCompleted;
        
        /// <summary>
        /// The 4SSDev events are separate from the events of the same name without that suffix, so
        /// a handler on InsertStrategy is not run for InsertStrategy4SSDev, and the reverse holds
        /// too.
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
        /// The three numbered GetDTSInfoByDZHAccount variants and GetDTSInfoByDTSUserID each raise
        /// their own event.
        /// </summary>
        public event GetDTSInfoByDZHAccountCompletedEventHandler GetDTSInfoByDZHAccountCompleted;
        
        public event GetDTSInfoByDZHAccount2CompletedEventHandler GetDTSInfoByDZHAccount2Completed;
        
        public event GetDTSInfoByDZHAccount3CompletedEventHandler GetDTSInfoByDZHAccount3Completed;
        
        public event GetDTSInfoByDTSUserIDCompletedEventHandler GetDTSInfoByDTSUserIDCompleted;
        
        public event IsDZHUserIDExistsCompletedEventHandler IsDZHUserIDExistsCompleted;
        
        public event RegisterNewDZHUserCompletedEventHandler RegisterNewDZHUserCompleted;
        
        public event UnRegisterDZHUserIDCompletedEventHandler UnRegisterDZHUserIDCompleted;
        
        public event DeleteDZHUserIDCompletedEventHandler DeleteDZHUserIDCompleted;
        
        public event UpdateDZHUserInfoCompletedEventHandler UpdateDZHUserInfoCompleted;
        
        /// <summary>
        /// WebDTSLogin has its own handler list, apart from the DTSLogin events above, so login
        /// handlers must attach here as well to see its completion.
        /// </summary>
        public event WebDTSLoginCompletedEventHandler WebDTSLoginCompleted;
    }
}
