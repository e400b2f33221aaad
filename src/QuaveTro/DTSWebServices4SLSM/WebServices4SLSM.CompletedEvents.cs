namespace QuaveTro.DTSWebServices4SLSM {
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;
	
	
	public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		/// <remarks/>
		public event SendSSEventCompletedEventHandler SendSSEventCompleted;
		
		/// <remarks/>
		public event SendSSEvent_ByControlSSBeanCompletedEventHandler SendSSEvent_ByControlSSBeanCompleted;
		
		/// <remarks/>
		public event LoadEventTypeFromDBCompletedEventHandler LoadEventTypeFromDBCompleted;
		
		/// <remarks/>
		public event GetSSEventReplyByRequestIDCompletedEventHandler GetSSEventReplyByRequestIDCompleted;
		
		/// <remarks/>
		public event GetTMessageByPSVCompletedEventHandler GetTMessageByPSVCompleted;
		
		/// <remarks/>
		public event GetSSEventReplyByEventIDCompletedEventHandler GetSSEventReplyByEventIDCompleted;
		
		/// <remarks/>
		public event GetSCSEventReplyByRequestIDCompletedEventHandler GetSCSEventReplyByRequestIDCompleted;
		
		/// <remarks/>
		public event GetDTSServerStatusCompletedEventHandler GetDTSServerStatusCompleted;
		
		/// <remarks/>
		public event ConnectDTSServerCompletedEventHandler ConnectDTSServerCompleted;
		
		/// <remarks/>
		public event ConnectDTSServer_WithJsonCompletedEventHandler ConnectDTSServer_WithJsonCompleted;
		
		/// <remarks/>
		public event DTSLoginCompletedEventHandler DTSLoginCompleted;
		
		/// <remarks/>
		public event DTSLogin_WithISUSELBCompletedEventHandler DTSLogin_WithISUSELBCompleted;
		
		/// <remarks/>
		public event ControlSSCompletedEventHandler ControlSSCompleted;
		
		/// <remarks/>
		public event GetSSStateCompletedEventHandler GetSSStateCompleted;
		
		/// <remarks/>
		public event SendInEventCompletedEventHandler SendInEventCompleted;
		
		/// <remarks/>
		public event QueryStrategyCategoryDataCompletedEventHandler QueryStrategyCategoryDataCompleted;
		
		/// <remarks/>
		public event InsertStrategyCategoryCompletedEventHandler InsertStrategyCategoryCompleted;
		
		/// <remarks/>
		public event UpdateStrategyCategoryCompletedEventHandler UpdateStrategyCategoryCompleted;
		
		/// <remarks/>
		public event DeleteStrategyCategoryCompletedEventHandler DeleteStrategyCategoryCompleted;
		
		/// <remarks/>
		public event QueryStrategyDataCompletedEventHandler QueryStrategyDataCompleted;
		
		/// <remarks/>
		public event UpdateStrategyDataCompletedEventHandler UpdateStrategyDataCompleted;
		
		/// <remarks/>
		public event QueryStrategyTrackingDataCompletedEventHandler QueryStrategyTrackingDataCompleted;
		
		/// <remarks/>
		public event UpdateStrategyTrackingDataCompletedEventHandler UpdateStrategyTrackingDataCompleted;
		
		/// <remarks/>
		public event InsertStrategyCompletedEventHandler InsertStrategyCompleted;
		
		/// <remarks/>
		public event InsertStrategyTrackingCompletedEventHandler InsertStrategyTrackingCompleted;
		
		/// <remarks/>
		public event UpgradeStrategyTrackingCompletedEventHandler UpgradeStrategyTrackingCompleted;
		
		/// <remarks/>
		public event DeleteStrategyCompletedEventHandler DeleteStrategyCompleted;
		
		/// <remarks/>
		public event QueryStrategyTree4SSDevDataCompletedEventHandler QueryStrategyTree4SSDevDataCompleted;
		
		/// <remarks/>
		public event InsertStrategyTree4SSDevCompletedEventHandler InsertStrategyTree4SSDevCompleted;
		
		/// <remarks/>
		public event UpdateStrategyTree4SSDevCompletedEventHandler UpdateStrategyTree4SSDevCompleted;
		
		/// <remarks/>
		public event DeleteStrategyTree4SSDevCompletedEventHandler DeleteStrategyTree4SSDevCompleted;
		
		/// <remarks/>
		public event QueryStrategyTracking4SSDevDataCompletedEventHandler QueryStrategyTracking4SSDevDataCompleted;
		
		/// <remarks/>
		public event InsertStrategyTracking4SSDevCompletedEventHandler InsertStrategyTracking4SSDevCompleted;
		
		/// <remarks/>
		public event UpgradeStrategyTracking4SSDevCompletedEventHandler UpgradeStrategyTracking4SSDevCompleted;
		
		/// <remarks/>
		public event UpdateStrategyTracking4SSDevDataCompletedEventHandler UpdateStrategyTracking4SSDevDataCompleted;
		
		/// <remarks/>
		public event QueryStrategy4SSDevDataCompletedEventHandler QueryStrategy4SSDevDataCompleted;
		
		/// <remarks/>
		public event InsertStrategy4SSDevCompletedEventHandler InsertStrategy4SSDevCompleted;
		
		/// <remarks/>
		public event UpdateStrategy4SSDevDataCompletedEventHandler UpdateStrategy4SSDevDataCompleted;
		
		/// <remarks/>
		public event DeleteStrategy4SSDevCompletedEventHandler DeleteStrategy4SSDevCompleted;
		
		/// <remarks/>
		public event UploadImageCompletedEventHandler UploadImageCompleted;
		
		/// <remarks/>
		public event GetDTSInfoByBRIVIFENAccountCompletedEventHandler GetDTSInfoByBRIVIFENAccountCompleted;
		
		/// <remarks/>
		public event GetDTSInfoByBRIVIFENAccount2CompletedEventHandler GetDTSInfoByBRIVIFENAccount2Completed;
		
		/// <remarks/>
		public event SaveFormLayoutCompletedEventHandler SaveFormLayoutCompleted;
		
		/// <remarks/>
		public event GetFormLayoutCompletedEventHandler GetFormLayoutCompleted;
		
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
		public event GetDTSStrategyZipFileCompletedEventHandler GetDTSStrategyZipFileCompleted;
		
		/// <remarks/>
		public event StrategyUpadteCompletedEventHandler StrategyUpadteCompleted;
		
		/// <remarks/>
		public event StrategyDeleteCompletedEventHandler StrategyDeleteCompleted;
		
		/// <remarks/>
		public event StrategyGetByStrategyGUIDCompletedEventHandler StrategyGetByStrategyGUIDCompleted;
		
		/// <remarks/>
		public event SystemStrategyCheckUpdateCompletedEventHandler SystemStrategyCheckUpdateCompleted;
		
		/// <remarks/>
		public event SystemStrategyDownloadCompletedEventHandler SystemStrategyDownloadCompleted;
		
		/// <remarks/>
		public event SystemStrategyUploadCompletedEventHandler SystemStrategyUploadCompleted;
		
		/// <remarks/>
		public event StrategyMapServerpsvInsertCompletedEventHandler StrategyMapServerpsvInsertCompleted;
		
		/// <remarks/>
		public event StrategyMapServerpsvGetCompletedEventHandler StrategyMapServerpsvGetCompleted;
		
		/// <remarks/>
		public event SubmitVMStrategy2DTSServerCompletedEventHandler SubmitVMStrategy2DTSServerCompleted;
		
		/// <remarks/>
		public event GetGDSStrategyByDTSUserIDCompletedEventHandler GetGDSStrategyByDTSUserIDCompleted;
		
		/// <remarks/>
		public event ShellStrategyGetAllCompletedEventHandler ShellStrategyGetAllCompleted;
		
		/// <remarks/>
		public event StrategyCategoryTreeJsonGetCompletedEventHandler StrategyCategoryTreeJsonGetCompleted;
		
		/// <remarks/>
		public event StrategyCategoryInsertCompletedEventHandler StrategyCategoryInsertCompleted;
		
		/// <remarks/>
		public event StrategyCategoryDeleteCompletedEventHandler StrategyCategoryDeleteCompleted;
		
		/// <remarks/>
		public event StrategyCategoryUpdateCompletedEventHandler StrategyCategoryUpdateCompleted;
		
		/// <remarks/>
		public event StrategyCategoryGetByCategoryIDCompletedEventHandler StrategyCategoryGetByCategoryIDCompleted;
		
		/// <remarks/>
		public event StrategyCategoryCheckCompletedEventHandler StrategyCategoryCheckCompleted;
		
		/// <remarks/>
		public event StrategyCategoryAllJsonGetCompletedEventHandler StrategyCategoryAllJsonGetCompleted;
		
		/// <remarks/>
		public event StrategyCategoryGetCompletedEventHandler StrategyCategoryGetCompleted;
		
		/// <remarks/>
		public event DescriptionInsertCompletedEventHandler DescriptionInsertCompleted;
		
		/// <remarks/>
		public event DescriptionUpadteCompletedEventHandler DescriptionUpadteCompleted;
	}
}
