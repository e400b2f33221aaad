/*
 * Declares the strategy-side completion events of the partial WebServices4SLSM SOAP proxy, beside
 * the role and module events and web methods in the class's other parts. Each event's delegate is
 * declared alongside with the signature (object sender, AsyncCompletedEventArgs e), so a handler
 * learns only whether the call failed (e.Error), was cancelled (e.Cancelled) and its UserState,
 * never a typed return value. Warning 1591, the missing-XML-comment warning, is switched off just
 * for these members and restored after the class.
 */
namespace LuaFrameWork.WebServicesInterface4SM {
    #pragma warning disable 1591

    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// As a field-like event it stays null until a handler is added with +=, so code that
        /// raises it has to test for null first, as with every event here.
        /// </summary>
        public event StrategyUpadteCompletedEventHandler StrategyUpadteCompleted;
        
        public event StrategyGetCompletedEventHandler StrategyGetCompleted;
        
        public event StrategyDeleteCompletedEventHandler StrategyDeleteCompleted;
        
        public event StrategyGetByStrategyGUIDCompletedEventHandler StrategyGetByStrategyGUIDCompleted;
        
        public event StrategySetIsPublicCompletedEventHandler StrategySetIsPublicCompleted;
        
        public event DeleteUserVMLuaStrategyCompletedEventHandler DeleteUserVMLuaStrategyCompleted;
        
        public event SystemStrategyCheckUpdateCompletedEventHandler SystemStrategyCheckUpdateCompleted;
        
        /// <summary>
        /// The synchronous SystemStrategyGetNowTime result cannot travel in
        /// AsyncCompletedEventArgs, so a handler here can only react to completion, error or
        /// cancellation.
        /// </summary>
        public event SystemStrategyGetNowTimeCompletedEventHandler SystemStrategyGetNowTimeCompleted;
        
        public event SystemStrategyGetLastVersionIDCompletedEventHandler SystemStrategyGetLastVersionIDCompleted;
        
        public event SystemStrategyDownloadCompletedEventHandler SystemStrategyDownloadCompleted;
        
        public event SystemStrategyUploadCompletedEventHandler SystemStrategyUploadCompleted;
        
        /// <summary>
        /// The StrategyMapServerpsv events below come in Insert, Get, GetFirst and GetLast forms,
        /// and the web methods file has a synchronous StrategyMapServerpsvGetLast(strategyGUID,
        /// strategyVersion) that returns a DataTable.
        /// </summary>
        public event StrategyMapServerpsvInsertCompletedEventHandler StrategyMapServerpsvInsertCompleted;
        
        public event StrategyMapServerpsvGetCompletedEventHandler StrategyMapServerpsvGetCompleted;
        
        public event StrategyMapServerpsvGetFirstCompletedEventHandler StrategyMapServerpsvGetFirstCompleted;
        
        public event StrategyMapServerpsvGetLastCompletedEventHandler StrategyMapServerpsvGetLastCompleted;
        
        /// <summary>
        /// The synchronous GDTSStrategyMapServerpsvGetByStrategyName(strategyName, dtsUserID)
        /// returns a DataTable, and e has no Result property, so those rows never reach a
        /// subscriber of this event.
        /// </summary>
        public event GDTSStrategyMapServerpsvGetByStrategyNameCompletedEventHandler GDTSStrategyMapServerpsvGetByStrategyNameCompleted;
        
        public event GDTSStrategyMapServerpsvGetLastByStrategyGUIDCompletedEventHandler GDTSStrategyMapServerpsvGetLastByStrategyGUIDCompleted;
        
        public event SubmitVMStrategy2DTSServerCompletedEventHandler SubmitVMStrategy2DTSServerCompleted;
        
        public event SubmitVMStrategy2DTSServerBySVCompletedEventHandler SubmitVMStrategy2DTSServerBySVCompleted;
        
        /// <summary>
        /// Subscribing the same handler twice adds it twice, so it runs twice per raise, and -=
        /// removes only one copy.
        /// </summary>
        public event SheddingCompletedEventHandler SheddingCompleted;
        
        public event GetGDSStrategyByDTSUserIDCompletedEventHandler GetGDSStrategyByDTSUserIDCompleted;
        
        public event BackgroundTestCompletedEventHandler BackgroundTestCompleted;
        
        /// <summary>
        /// The six ShellStrategy events share one proxy instance with everything else, so a handler
        /// added here stays attached for that proxy's lifetime unless it is removed.
        /// </summary>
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
        
        /// <summary>
        /// Pairs with GDTSUpGetAvailableStrategy(dtsUserID, moduleItemID, orderField, orderType),
        /// whose DataTable result is not part of this event's arguments.
        /// </summary>
        public event GDTSUpGetAvailableStrategyCompletedEventHandler GDTSUpGetAvailableStrategyCompleted;
        
        public event GDTSUPGetOftenUsedSSListCompletedEventHandler GDTSUPGetOftenUsedSSListCompleted;
        
        public event GDTSUPGetAllStrategyCompletedEventHandler GDTSUPGetAllStrategyCompleted;
        
        /// <summary>
        /// GDTSUPGetAllStrategy is paged through pageSize and pageIndex in its synchronous form,
        /// and this List variant has its own event, so the two completions cannot be told apart by
        /// a shared handler unless it checks sender or UserState.
        /// </summary>
        public event GDTSUPGetAllStrategyListCompletedEventHandler GDTSUPGetAllStrategyListCompleted;
        
        public event GDTSUPGetSolutionCompletedEventHandler GDTSUPGetSolutionCompleted;
        
        public event GDTSUPGetModuleCompletedEventHandler GDTSUPGetModuleCompleted;
        
        public event GDTSUPGetModuleItemsCompletedEventHandler GDTSUPGetModuleItemsCompleted;
        
        public event GDTSUPGetSolutionItemsCompletedEventHandler GDTSUPGetSolutionItemsCompleted;
        
        public event EvaluationInsertCompletedEventHandler EvaluationInsertCompleted;
        
        public event EvaluationGetByStrategyGUIDCompletedEventHandler EvaluationGetByStrategyGUIDCompleted;
        
        public event EvaluationUpdateCompletedEventHandler EvaluationUpdateCompleted;
        
        public event EvaluationDeleteCompletedEventHandler EvaluationDeleteCompleted;
        
        /// <summary>
        /// The two VersionHistory events mirror the synchronous calls that take a strategyGUID, one
        /// adding strategyVersion to pick a single version.
        /// </summary>
        public event VersionHistoryGetByStrategyGUIDCompletedEventHandler VersionHistoryGetByStrategyGUIDCompleted;
        
        public event VersionHistoryListGetByStrategyGUIDCompletedEventHandler VersionHistoryListGetByStrategyGUIDCompleted;
        
        public event StrategyParamGetByStrategyGUIDCompletedEventHandler StrategyParamGetByStrategyGUIDCompleted;
        
        public event StrategyParamUpdateCompletedEventHandler StrategyParamUpdateCompleted;
        
        public event GetUserSettingsCompletedEventHandler GetUserSettingsCompleted;
        
        public event UpdateUserSettingsValueCompletedEventHandler UpdateUserSettingsValueCompleted;
        
        /// <summary>
        /// The synchronous GetWebSettings(settingID) returns a string, which a handler of this
        /// event must fetch by other means.
        /// </summary>
        public event GetWebSettingsCompletedEventHandler GetWebSettingsCompleted;
        
        public event WebSettingsUpdateCompletedEventHandler WebSettingsUpdateCompleted;
        
        public event WebSettingsGetAllCompletedEventHandler WebSettingsGetAllCompleted;
        
        public event DTSDZHSystemsGetCompletedEventHandler DTSDZHSystemsGetCompleted;
        
        public event DTSDZHSystemsGetALLCompletedEventHandler DTSDZHSystemsGetALLCompleted;
        
        public event DTSDZHSystemsGetAvailableCompletedEventHandler DTSDZHSystemsGetAvailableCompleted;
        
        public event GetByAvailableBRIVIFENAccountCompletedEventHandler GetByAvailableBRIVIFENAccountCompleted;
        
        public event DTSUserByBRIVIFENAccountAndDTSSystemIDCompletedEventHandler DTSUserByBRIVIFENAccountAndDTSSystemIDCompleted;
        
        public event DTSDZHSystemsIsAvailableCompletedEventHandler DTSDZHSystemsIsAvailableCompleted;
        
        /// <summary>
        /// HelloWorldCompleted uses the same argument type as the data calls, so it can only signal
        /// that the round trip finished or failed.
        /// </summary>
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        /// <summary>
        /// Last event of this part; the restore that follows limits the 1591 suppression to the
        /// members declared above it.
        /// </summary>
        public event GetSMXMLStringCompletedEventHandler GetSMXMLStringCompleted;
    }
    
    #pragma warning restore 1591
}
