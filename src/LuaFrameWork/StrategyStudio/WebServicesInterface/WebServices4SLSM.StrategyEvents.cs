/*
 * Declares the completion events of a SOAP client proxy, one per remote operation, in one part of
 * a partial class whose other parts share these members. Each is a field-like event, so code
 * outside the class can only add or remove handlers with += and -=, while any part of
 * WebServices4SLSM may raise it. An event with no subscribers holds null, so raising code must
 * test for that first.
 */
namespace StrategyStudio.WebServicesInterface {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Each event has its own delegate type named after it, so the handler signature, and the
        /// result it receives, is fixed per operation rather than shared across the class.
        /// </summary>
        public event GDTSModuleItemDTSUserDeleteCompletedEventHandler GDTSModuleItemDTSUserDeleteCompleted;
        
        /// <summary>
        /// Template upload, image upload and image delete each have a separate event, so a handler
        /// attached to one is never invoked when another is raised.
        /// </summary>
        public event HomePageTemplateUploadCompletedEventHandler HomePageTemplateUploadCompleted;
        
        public event HomePageImageUploadCompletedEventHandler HomePageImageUploadCompleted;
        
        public event HomePageImageDeleteCompletedEventHandler HomePageImageDeleteCompleted;
        
        /// <summary>
        /// A handler stays attached across calls until removed with -=, so attaching the same
        /// handler before every call makes it run once per attachment each time the event is
        /// raised.
        /// </summary>
        public event GetFormFileMD5CompletedEventHandler GetFormFileMD5Completed;
        
        public event GetWebSiteUrlCompletedEventHandler GetWebSiteUrlCompleted;
        
        public event GetHostIDCompletedEventHandler GetHostIDCompleted;
        
        /// <summary>
        /// The submit and zip-file operations come in plain and BySV forms with one event each, so
        /// a caller using a BySV form must subscribe to the matching BySV event.
        /// </summary>
        public event SubmitDTSStrategyCompletedEventHandler SubmitDTSStrategyCompleted;
        
        public event UpgradeDTSStrategyCompletedEventHandler UpgradeDTSStrategyCompleted;
        
        public event SubmitDTSStrategyZipFileCompletedEventHandler SubmitDTSStrategyZipFileCompleted;
        
        public event SubmitDTSStrategyZipFileBySVCompletedEventHandler SubmitDTSStrategyZipFileBySVCompleted;
        
        public event GetDTSStrategyZipFileCompletedEventHandler GetDTSStrategyZipFileCompleted;
        
        public event GetDTSStrategyZipFileBySVCompletedEventHandler GetDTSStrategyZipFileBySVCompleted;
        
        /// <summary>
        /// Event names must stay exactly as spelled, since subscribers bind to them by name at
        /// compile time and a rename breaks every one of them.
        /// </summary>
        public event StrategyUpadteCompletedEventHandler StrategyUpadteCompleted;
        
        public event StrategyGetCompletedEventHandler StrategyGetCompleted;
        
        public event StrategyDeleteCompletedEventHandler StrategyDeleteCompleted;
        
        public event StrategyGetByStrategyGUIDCompletedEventHandler StrategyGetByStrategyGUIDCompleted;
        
        public event StrategySetIsPublicCompletedEventHandler StrategySetIsPublicCompleted;
        
        public event DeleteUserVMLuaStrategyCompletedEventHandler DeleteUserVMLuaStrategyCompleted;
        
        /// <summary>
        /// Update checks, server time, latest version ID, download and upload on system strategies
        /// each carry their own handler type.
        /// </summary>
        public event SystemStrategyCheckUpdateCompletedEventHandler SystemStrategyCheckUpdateCompleted;
        
        public event SystemStrategyGetNowTimeCompletedEventHandler SystemStrategyGetNowTimeCompleted;
        
        public event SystemStrategyGetLastVersionIDCompletedEventHandler SystemStrategyGetLastVersionIDCompleted;
        
        public event SystemStrategyDownloadCompletedEventHandler SystemStrategyDownloadCompleted;
        
        public event SystemStrategyUploadCompletedEventHandler SystemStrategyUploadCompleted;
        
        /// <summary>
        /// The psv map events cover insert, get, first, last, and lookups by strategy name or GUID;
        /// subscribing to one does not deliver what is raised on another.
        /// </summary>
        public event StrategyMapServerpsvInsertCompletedEventHandler StrategyMapServerpsvInsertCompleted;
        
        public event StrategyMapServerpsvGetCompletedEventHandler StrategyMapServerpsvGetCompleted;
        
        public event StrategyMapServerpsvGetFirstCompletedEventHandler StrategyMapServerpsvGetFirstCompleted;
        
        public event StrategyMapServerpsvGetLastCompletedEventHandler StrategyMapServerpsvGetLastCompleted;
        
        public event GDTSStrategyMapServerpsvGetByStrategyNameCompletedEventHandler GDTSStrategyMapServerpsvGetByStrategyNameCompleted;
        
        public event GDTSStrategyMapServerpsvGetLastByStrategyGUIDCompletedEventHandler GDTSStrategyMapServerpsvGetLastByStrategyGUIDCompleted;
        
        /// <summary>
        /// Plain, BySMS and BySV submit variants follow the same one-event-per-form rule as the
        /// BySV zip-file operations above.
        /// </summary>
        public event SubmitVMStrategy2DTSServerCompletedEventHandler SubmitVMStrategy2DTSServerCompleted;
        
        public event SubmitVMStrategy2DTSServerBySMSCompletedEventHandler SubmitVMStrategy2DTSServerBySMSCompleted;
        
        public event SubmitVMStrategy2DTSServerBySVCompletedEventHandler SubmitVMStrategy2DTSServerBySVCompleted;
        
        public event SheddingCompletedEventHandler SheddingCompleted;
        
        public event GetGDSStrategyByDTSUserIDCompletedEventHandler GetGDSStrategyByDTSUserIDCompleted;
        
        /// <summary>
        /// BackgroundTest2 and BackgroundTest are unrelated members despite the shared stem; each
        /// needs its own subscription.
        /// </summary>
        public event BackgroundTest2CompletedEventHandler BackgroundTest2Completed;
        
        public event BackgroundTestCompletedEventHandler BackgroundTestCompleted;
        
        /// <summary>
        /// Shell strategy events cover get all, get, insert, update, get by strategy ID and delete.
        /// </summary>
        public event ShellStrategyGetAllCompletedEventHandler ShellStrategyGetAllCompleted;
        
        public event ShellStrategyGetCompletedEventHandler ShellStrategyGetCompleted;
        
        public event ShellStrategyInsertCompletedEventHandler ShellStrategyInsertCompleted;
        
        public event ShellStrategyUpdateCompletedEventHandler ShellStrategyUpdateCompleted;
        
        public event ShellStrategyGetByStrategyIDCompletedEventHandler ShellStrategyGetByStrategyIDCompleted;
        
        public event ShellStrategyDeleteCompletedEventHandler ShellStrategyDeleteCompleted;
        
        /// <summary>
        /// Category events include tree and full-list retrieval as JSON, path lookup and a check,
        /// alongside the usual insert, delete, update and get.
        /// </summary>
        public event StrategyCategoryTreeJsonGetCompletedEventHandler StrategyCategoryTreeJsonGetCompleted;
        
        public event StrategyCategoryInsertCompletedEventHandler StrategyCategoryInsertCompleted;
        
        public event StrategyCategoryDeleteCompletedEventHandler StrategyCategoryDeleteCompleted;
        
        public event StrategyCategoryUpdateCompletedEventHandler StrategyCategoryUpdateCompleted;
        
        public event StrategyCategoryGetByCategoryIDCompletedEventHandler StrategyCategoryGetByCategoryIDCompleted;
        
        public event StrategyCategoryGetCategoryPathCompletedEventHandler StrategyCategoryGetCategoryPathCompleted;
        
        public event StrategyCategoryCheckCompletedEventHandler StrategyCategoryCheckCompleted;
        
        public event StrategyCategoryAllJsonGetCompletedEventHandler StrategyCategoryAllJsonGetCompleted;
        
        public event StrategyCategoryGetCompletedEventHandler StrategyCategoryGetCompleted;
        
        /// <summary>
        /// Description events are keyed on strategy GUID for retrieval, mirroring the evaluation
        /// group below.
        /// </summary>
        public event DescriptionInsertCompletedEventHandler DescriptionInsertCompleted;
        
        public event DescriptionUpadteCompletedEventHandler DescriptionUpadteCompleted;
        
        public event DescriptionGetByStrategyGUIDCompletedEventHandler DescriptionGetByStrategyGUIDCompleted;
        
        public event DescriptionDeleteCompletedEventHandler DescriptionDeleteCompleted;
        
        /// <summary>
        /// GDTSUp and GDTSUP prefixes name distinct members because C# identifiers are
        /// case-sensitive, so each must be subscribed to by its exact spelling.
        /// </summary>
        public event GDTSUpGetAvailableStrategyCompletedEventHandler GDTSUpGetAvailableStrategyCompleted;
        
        public event GDTSUPGetOftenUsedSSListCompletedEventHandler GDTSUPGetOftenUsedSSListCompleted;
        
        public event GDTSUPGetAllStrategyCompletedEventHandler GDTSUPGetAllStrategyCompleted;
        
        public event GDTSUPGetAllStrategyListCompletedEventHandler GDTSUPGetAllStrategyListCompleted;
        
        public event GDTSUPGetSolutionCompletedEventHandler GDTSUPGetSolutionCompleted;
        
        public event GDTSUPGetModuleCompletedEventHandler GDTSUPGetModuleCompleted;
        
        public event GDTSUPGetModuleItemsCompletedEventHandler GDTSUPGetModuleItemsCompleted;
        
        public event GDTSUPGetSolutionItemsCompletedEventHandler GDTSUPGetSolutionItemsCompleted;
        
        public event BroadcastSSListCompletedEventHandler BroadcastSSListCompleted;
        
        /// <summary>
        /// Insert, get by strategy GUID, update and delete for evaluations each have their own
        /// event.
        /// </summary>
        public event EvaluationInsertCompletedEventHandler EvaluationInsertCompleted;
        
        public event EvaluationGetByStrategyGUIDCompletedEventHandler EvaluationGetByStrategyGUIDCompleted;
        
        public event EvaluationUpdateCompletedEventHandler EvaluationUpdateCompleted;
        
        public event EvaluationDeleteCompletedEventHandler EvaluationDeleteCompleted;
        
        /// <summary>
        /// Subscribers hold no reference back from the proxy's side, but the proxy holds every
        /// attached handler, keeping its target alive until the handler is removed or the proxy is
        /// released.
        /// </summary>
        public event VersionHistoryGetByStrategyGUIDCompletedEventHandler VersionHistoryGetByStrategyGUIDCompleted;
    }
}
