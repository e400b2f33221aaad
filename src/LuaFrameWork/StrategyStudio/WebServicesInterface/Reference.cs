namespace StrategyStudio.WebServicesInterface {
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System;
	using System.Web.Services.Protocols;
	using System.Web.Services;
	using System.ComponentModel;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class MySoapHeader : System.Web.Services.Protocols.SoapHeader {
		
		private string userIDField;
		
		private string passwordField;
		
		private string sessionField;
		
		private System.Xml.XmlAttribute[] anyAttrField;
		
		public string UserID {
			get {
				return this.userIDField;
			}
			set {
				this.userIDField = value;
			}
		}
		
		public string Password {
			get {
				return this.passwordField;
			}
			set {
				this.passwordField = value;
			}
		}
		
		public string Session {
			get {
				return this.sessionField;
			}
			set {
				this.sessionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAnyAttributeAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr {
			get {
				return this.anyAttrField;
			}
			set {
				this.anyAttrField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSStrategyParam {
		
		private int idField;
		
		private string strategyGUIDField;
		
		private string strategyVersionField;
		
		private string paramXMLStringField;
		
		private string descriptionField;
		
		private System.DateTime createTimeField;
		
		private string dTSUserIDField;
		
		public int ID {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		public string StrategyGUID {
			get {
				return this.strategyGUIDField;
			}
			set {
				this.strategyGUIDField = value;
			}
		}
		
		public string StrategyVersion {
			get {
				return this.strategyVersionField;
			}
			set {
				this.strategyVersionField = value;
			}
		}
		
		public string ParamXMLString {
			get {
				return this.paramXMLStringField;
			}
			set {
				this.paramXMLStringField = value;
			}
		}
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
		
		public string DTSUserID {
			get {
				return this.dTSUserIDField;
			}
			set {
				this.dTSUserIDField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSStrategyEvaluation {
		
		private int idField;
		
		private string strategyGUIDField;
		
		private string strategyVersionField;
		
		private int evaluationResultField;
		
		private string evaluationTextField;
		
		private System.DateTime createTimeField;
		
		private string dTSUserIDField;
		
		private string dTSUserNameField;
		
		private string dZHUserIDField;
		
		public int ID {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		public string StrategyGUID {
			get {
				return this.strategyGUIDField;
			}
			set {
				this.strategyGUIDField = value;
			}
		}
		
		public string StrategyVersion {
			get {
				return this.strategyVersionField;
			}
			set {
				this.strategyVersionField = value;
			}
		}
		
		public int EvaluationResult {
			get {
				return this.evaluationResultField;
			}
			set {
				this.evaluationResultField = value;
			}
		}
		
		public string EvaluationText {
			get {
				return this.evaluationTextField;
			}
			set {
				this.evaluationTextField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
		
		public string DTSUserID {
			get {
				return this.dTSUserIDField;
			}
			set {
				this.dTSUserIDField = value;
			}
		}
		
		public string DTSUserName {
			get {
				return this.dTSUserNameField;
			}
			set {
				this.dTSUserNameField = value;
			}
		}
		
		public string DZHUserID {
			get {
				return this.dZHUserIDField;
			}
			set {
				this.dZHUserIDField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSStrategyDescription {
		
		private int idField;
		
		private string strategyGUIDField;
		
		private string iconUrlField;
		
		private string titleField;
		
		private string screenShotURLsField;
		
		private string descriptionField;
		
		private System.DateTime createTimeField;
		
		private GDTSStrategy gDTSStrategyField;
		
		public int ID {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		public string StrategyGUID {
			get {
				return this.strategyGUIDField;
			}
			set {
				this.strategyGUIDField = value;
			}
		}
		
		public string IconUrl {
			get {
				return this.iconUrlField;
			}
			set {
				this.iconUrlField = value;
			}
		}
		
		public string Title {
			get {
				return this.titleField;
			}
			set {
				this.titleField = value;
			}
		}
		
		public string ScreenShotURLs {
			get {
				return this.screenShotURLsField;
			}
			set {
				this.screenShotURLsField = value;
			}
		}
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
		
		public GDTSStrategy GDTSStrategy {
			get {
				return this.gDTSStrategyField;
			}
			set {
				this.gDTSStrategyField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ReleaseStrategy))]
	public class GDTSStrategy {
		
		private int mainIDField;
		
		private string strategyGUIDField;
		
		private string strategyNameField;
		
		private int categoryIDField;
		
		private System.Nullable<int> categoryID2Field;
		
		private System.Nullable<int> categoryID3Field;
		
		private int strategyKindField;
		
		private string lastVersionField;
		
		private int isPublicField;
		
		private string dTSUserIDField;
		
		private string dTSUserNameField;
		
		private string dZHUserIDField;
		
		private System.DateTime updateTimeField;
		
		private System.DateTime createTimeField;
		
		private GDTSStrategyCategory gDTSStrategyCategoryField;
		
		public int MainID {
			get {
				return this.mainIDField;
			}
			set {
				this.mainIDField = value;
			}
		}
		
		public string StrategyGUID {
			get {
				return this.strategyGUIDField;
			}
			set {
				this.strategyGUIDField = value;
			}
		}
		
		public string StrategyName {
			get {
				return this.strategyNameField;
			}
			set {
				this.strategyNameField = value;
			}
		}
		
		public int CategoryID {
			get {
				return this.categoryIDField;
			}
			set {
				this.categoryIDField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<int> CategoryID2 {
			get {
				return this.categoryID2Field;
			}
			set {
				this.categoryID2Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<int> CategoryID3 {
			get {
				return this.categoryID3Field;
			}
			set {
				this.categoryID3Field = value;
			}
		}
		
		public int StrategyKind {
			get {
				return this.strategyKindField;
			}
			set {
				this.strategyKindField = value;
			}
		}
		
		public string LastVersion {
			get {
				return this.lastVersionField;
			}
			set {
				this.lastVersionField = value;
			}
		}
		
		public int IsPublic {
			get {
				return this.isPublicField;
			}
			set {
				this.isPublicField = value;
			}
		}
		
		public string DTSUserID {
			get {
				return this.dTSUserIDField;
			}
			set {
				this.dTSUserIDField = value;
			}
		}
		
		public string DTSUserName {
			get {
				return this.dTSUserNameField;
			}
			set {
				this.dTSUserNameField = value;
			}
		}
		
		public string DZHUserID {
			get {
				return this.dZHUserIDField;
			}
			set {
				this.dZHUserIDField = value;
			}
		}
		
		public System.DateTime UpdateTime {
			get {
				return this.updateTimeField;
			}
			set {
				this.updateTimeField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
		
		public GDTSStrategyCategory GDTSStrategyCategory {
			get {
				return this.gDTSStrategyCategoryField;
			}
			set {
				this.gDTSStrategyCategoryField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSStrategyCategory {
		
		private int categoryIDField;
		
		private string categoryNameField;
		
		private string iconURLField;
		
		private string descriptionField;
		
		private int parentIDField;
		
		private System.DateTime createTimeField;
		
		private string createUserIDField;
		
		private GDTSStrategyCategory[] childrenField;
		
		public int CategoryID {
			get {
				return this.categoryIDField;
			}
			set {
				this.categoryIDField = value;
			}
		}
		
		public string CategoryName {
			get {
				return this.categoryNameField;
			}
			set {
				this.categoryNameField = value;
			}
		}
		
		public string IconURL {
			get {
				return this.iconURLField;
			}
			set {
				this.iconURLField = value;
			}
		}
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public int ParentID {
			get {
				return this.parentIDField;
			}
			set {
				this.parentIDField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
		
		public string CreateUserID {
			get {
				return this.createUserIDField;
			}
			set {
				this.createUserIDField = value;
			}
		}
		
		public GDTSStrategyCategory[] children {
			get {
				return this.childrenField;
			}
			set {
				this.childrenField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class ReleaseStrategy : GDTSStrategy {
		
		private string gDSFileNameField;
		
		private string[] functionListField;
		
		private string[] mFileListField;
		
		private string[] rFileListField;
		
		private string xmlFileField;
		
		private string luaFileField;
		
		private string descriptionField;
		
		private string versionIDField;
		
		private string strategyIDField;
		
		private string portfolioIDField;
		
		private string newVersionIDField;
		
		private string ownerStrategyGUIDField;
		
		private GDTSStrategyMapServerpsv sMSField;
		
		public string GDSFileName {
			get {
				return this.gDSFileNameField;
			}
			set {
				this.gDSFileNameField = value;
			}
		}
		
		public string[] FunctionList {
			get {
				return this.functionListField;
			}
			set {
				this.functionListField = value;
			}
		}
		
		public string[] MFileList {
			get {
				return this.mFileListField;
			}
			set {
				this.mFileListField = value;
			}
		}
		
		public string[] RFileList {
			get {
				return this.rFileListField;
			}
			set {
				this.rFileListField = value;
			}
		}
		
		public string XmlFile {
			get {
				return this.xmlFileField;
			}
			set {
				this.xmlFileField = value;
			}
		}
		
		public string LuaFile {
			get {
				return this.luaFileField;
			}
			set {
				this.luaFileField = value;
			}
		}
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public string VersionID {
			get {
				return this.versionIDField;
			}
			set {
				this.versionIDField = value;
			}
		}
		
		public string StrategyID {
			get {
				return this.strategyIDField;
			}
			set {
				this.strategyIDField = value;
			}
		}
		
		public string PortfolioID {
			get {
				return this.portfolioIDField;
			}
			set {
				this.portfolioIDField = value;
			}
		}
		
		public string NewVersionID {
			get {
				return this.newVersionIDField;
			}
			set {
				this.newVersionIDField = value;
			}
		}
		
		public string OwnerStrategyGUID {
			get {
				return this.ownerStrategyGUIDField;
			}
			set {
				this.ownerStrategyGUIDField = value;
			}
		}
		
		public GDTSStrategyMapServerpsv SMS {
			get {
				return this.sMSField;
			}
			set {
				this.sMSField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSStrategyMapServerpsv {
		
		private int mapIDField;
		
		private string strategyGUIDField;
		
		private string strategyVersionField;
		
		private string portfolioID_DTSServerField;
		
		private string strategyID_DTSServerField;
		
		private string versionID_DTSServerField;
		
		private string publishType_DTSServerField;
		
		private string sVNVersion_DTSServerField;
		
		private string dTSUserIDField;
		
		private System.DateTime createTimeField;
		
		public int MapID {
			get {
				return this.mapIDField;
			}
			set {
				this.mapIDField = value;
			}
		}
		
		public string StrategyGUID {
			get {
				return this.strategyGUIDField;
			}
			set {
				this.strategyGUIDField = value;
			}
		}
		
		public string StrategyVersion {
			get {
				return this.strategyVersionField;
			}
			set {
				this.strategyVersionField = value;
			}
		}
		
		public string PortfolioID_DTSServer {
			get {
				return this.portfolioID_DTSServerField;
			}
			set {
				this.portfolioID_DTSServerField = value;
			}
		}
		
		public string StrategyID_DTSServer {
			get {
				return this.strategyID_DTSServerField;
			}
			set {
				this.strategyID_DTSServerField = value;
			}
		}
		
		public string VersionID_DTSServer {
			get {
				return this.versionID_DTSServerField;
			}
			set {
				this.versionID_DTSServerField = value;
			}
		}
		
		public string PublishType_DTSServer {
			get {
				return this.publishType_DTSServerField;
			}
			set {
				this.publishType_DTSServerField = value;
			}
		}
		
		public string SVNVersion_DTSServer {
			get {
				return this.sVNVersion_DTSServerField;
			}
			set {
				this.sVNVersion_DTSServerField = value;
			}
		}
		
		public string DTSUserID {
			get {
				return this.dTSUserIDField;
			}
			set {
				this.dTSUserIDField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSShellStrategy {
		
		private int idField;
		
		private string dTSShell_StrategyIDField;
		
		private string dTSShell_VersionIDField;
		
		private string dTSShell_StrategyNameField;
		
		public int ID {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		public string DTSShell_StrategyID {
			get {
				return this.dTSShell_StrategyIDField;
			}
			set {
				this.dTSShell_StrategyIDField = value;
			}
		}
		
		public string DTSShell_VersionID {
			get {
				return this.dTSShell_VersionIDField;
			}
			set {
				this.dTSShell_VersionIDField = value;
			}
		}
		
		public string DTSShell_StrategyName {
			get {
				return this.dTSShell_StrategyNameField;
			}
			set {
				this.dTSShell_StrategyNameField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSStrategyVersionHistory {
		
		private int strategyVersionIDField;
		
		private int mainIDField;
		
		private string strategyGUIDField;
		
		private string strategyVersionField;
		
		private string ownerStrategyGUIDField;
		
		private string ownerDTSUserIDField;
		
		private string strategyZIPFileNameField;
		
		private string descriptionField;
		
		private int evaluationResultField;
		
		private System.DateTime createTimeField;
		
		private decimal realTradeIndicator1Field;
		
		private decimal realTradeIndicator2Field;
		
		private decimal realTradeIndicator3Field;
		
		private decimal backTestIndicator1Field;
		
		private decimal backTestIndicator2Field;
		
		private decimal backTestIndicator3Field;
		
		public int StrategyVersionID {
			get {
				return this.strategyVersionIDField;
			}
			set {
				this.strategyVersionIDField = value;
			}
		}
		
		public int MainID {
			get {
				return this.mainIDField;
			}
			set {
				this.mainIDField = value;
			}
		}
		
		public string StrategyGUID {
			get {
				return this.strategyGUIDField;
			}
			set {
				this.strategyGUIDField = value;
			}
		}
		
		public string StrategyVersion {
			get {
				return this.strategyVersionField;
			}
			set {
				this.strategyVersionField = value;
			}
		}
		
		public string OwnerStrategyGUID {
			get {
				return this.ownerStrategyGUIDField;
			}
			set {
				this.ownerStrategyGUIDField = value;
			}
		}
		
		public string OwnerDTSUserID {
			get {
				return this.ownerDTSUserIDField;
			}
			set {
				this.ownerDTSUserIDField = value;
			}
		}
		
		public string StrategyZIPFileName {
			get {
				return this.strategyZIPFileNameField;
			}
			set {
				this.strategyZIPFileNameField = value;
			}
		}
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public int EvaluationResult {
			get {
				return this.evaluationResultField;
			}
			set {
				this.evaluationResultField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
		
		public decimal RealTradeIndicator1 {
			get {
				return this.realTradeIndicator1Field;
			}
			set {
				this.realTradeIndicator1Field = value;
			}
		}
		
		public decimal RealTradeIndicator2 {
			get {
				return this.realTradeIndicator2Field;
			}
			set {
				this.realTradeIndicator2Field = value;
			}
		}
		
		public decimal RealTradeIndicator3 {
			get {
				return this.realTradeIndicator3Field;
			}
			set {
				this.realTradeIndicator3Field = value;
			}
		}
		
		public decimal BackTestIndicator1 {
			get {
				return this.backTestIndicator1Field;
			}
			set {
				this.backTestIndicator1Field = value;
			}
		}
		
		public decimal BackTestIndicator2 {
			get {
				return this.backTestIndicator2Field;
			}
			set {
				this.backTestIndicator2Field = value;
			}
		}
		
		public decimal BackTestIndicator3 {
			get {
				return this.backTestIndicator3Field;
			}
			set {
				this.backTestIndicator3Field = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSModuleItemDTSUser {
		
		private int userModuleItemIDField;
		
		private int roleModuleItemIDField;
		
		private int roleModuleIDField;
		
		private string dTSUserIDField;
		
		private int isVMLuaSSField;
		
		private int mapIDField;
		
		private string portfolioID_L2CField;
		
		private string templateStrategyIDField;
		
		private string templateVersionIDField;
		
		private char publishTypeField;
		
		private string strategyGUIDField;
		
		private string strategyNameField;
		
		private string vMLuaSS_VersionField;
		
		private int canOpenField;
		
		private int canDisplayField;
		
		private string iconURLField;
		
		private int sortOrderField;
		
		private string reserveStringField;
		
		private string descriptionField;
		
		private System.DateTime createTimeField;
		
		public int UserModuleItemID {
			get {
				return this.userModuleItemIDField;
			}
			set {
				this.userModuleItemIDField = value;
			}
		}
		
		public int RoleModuleItemID {
			get {
				return this.roleModuleItemIDField;
			}
			set {
				this.roleModuleItemIDField = value;
			}
		}
		
		public int RoleModuleID {
			get {
				return this.roleModuleIDField;
			}
			set {
				this.roleModuleIDField = value;
			}
		}
		
		public string DTSUserID {
			get {
				return this.dTSUserIDField;
			}
			set {
				this.dTSUserIDField = value;
			}
		}
		
		public int IsVMLuaSS {
			get {
				return this.isVMLuaSSField;
			}
			set {
				this.isVMLuaSSField = value;
			}
		}
		
		public int MapID {
			get {
				return this.mapIDField;
			}
			set {
				this.mapIDField = value;
			}
		}
		
		public string PortfolioID_L2C {
			get {
				return this.portfolioID_L2CField;
			}
			set {
				this.portfolioID_L2CField = value;
			}
		}
		
		public string TemplateStrategyID {
			get {
				return this.templateStrategyIDField;
			}
			set {
				this.templateStrategyIDField = value;
			}
		}
		
		public string TemplateVersionID {
			get {
				return this.templateVersionIDField;
			}
			set {
				this.templateVersionIDField = value;
			}
		}
		
		public char PublishType {
			get {
				return this.publishTypeField;
			}
			set {
				this.publishTypeField = value;
			}
		}
		
		public string StrategyGUID {
			get {
				return this.strategyGUIDField;
			}
			set {
				this.strategyGUIDField = value;
			}
		}
		
		public string StrategyName {
			get {
				return this.strategyNameField;
			}
			set {
				this.strategyNameField = value;
			}
		}
		
		public string VMLuaSS_Version {
			get {
				return this.vMLuaSS_VersionField;
			}
			set {
				this.vMLuaSS_VersionField = value;
			}
		}
		
		public int CanOpen {
			get {
				return this.canOpenField;
			}
			set {
				this.canOpenField = value;
			}
		}
		
		public int CanDisplay {
			get {
				return this.canDisplayField;
			}
			set {
				this.canDisplayField = value;
			}
		}
		
		public string IconURL {
			get {
				return this.iconURLField;
			}
			set {
				this.iconURLField = value;
			}
		}
		
		public int SortOrder {
			get {
				return this.sortOrderField;
			}
			set {
				this.sortOrderField = value;
			}
		}
		
		public string ReserveString {
			get {
				return this.reserveStringField;
			}
			set {
				this.reserveStringField = value;
			}
		}
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSModuleItemRole {
		
		private int roleModuleItemIDField;
		
		private int roleModuleIDField;
		
		private int roleIDField;
		
		private int isVMLuaSSField;
		
		private string templateStrategyIDField;
		
		private string templateVersionIDField;
		
		private char publishTypeField;
		
		private string strategyGUIDField;
		
		private string strategyNameField;
		
		private string vMLuaSS_VersionField;
		
		private string dTSUserIDField;
		
		private int canOpenField;
		
		private int canDisplayField;
		
		private string iconURLField;
		
		private int sortOrderField;
		
		private string reserveStringField;
		
		private string descriptionField;
		
		private System.DateTime createTimeField;
		
		public int RoleModuleItemID {
			get {
				return this.roleModuleItemIDField;
			}
			set {
				this.roleModuleItemIDField = value;
			}
		}
		
		public int RoleModuleID {
			get {
				return this.roleModuleIDField;
			}
			set {
				this.roleModuleIDField = value;
			}
		}
		
		public int RoleID {
			get {
				return this.roleIDField;
			}
			set {
				this.roleIDField = value;
			}
		}
		
		public int IsVMLuaSS {
			get {
				return this.isVMLuaSSField;
			}
			set {
				this.isVMLuaSSField = value;
			}
		}
		
		public string TemplateStrategyID {
			get {
				return this.templateStrategyIDField;
			}
			set {
				this.templateStrategyIDField = value;
			}
		}
		
		public string TemplateVersionID {
			get {
				return this.templateVersionIDField;
			}
			set {
				this.templateVersionIDField = value;
			}
		}
		
		public char PublishType {
			get {
				return this.publishTypeField;
			}
			set {
				this.publishTypeField = value;
			}
		}
		
		public string StrategyGUID {
			get {
				return this.strategyGUIDField;
			}
			set {
				this.strategyGUIDField = value;
			}
		}
		
		public string StrategyName {
			get {
				return this.strategyNameField;
			}
			set {
				this.strategyNameField = value;
			}
		}
		
		public string VMLuaSS_Version {
			get {
				return this.vMLuaSS_VersionField;
			}
			set {
				this.vMLuaSS_VersionField = value;
			}
		}
		
		public string DTSUserID {
			get {
				return this.dTSUserIDField;
			}
			set {
				this.dTSUserIDField = value;
			}
		}
		
		public int CanOpen {
			get {
				return this.canOpenField;
			}
			set {
				this.canOpenField = value;
			}
		}
		
		public int CanDisplay {
			get {
				return this.canDisplayField;
			}
			set {
				this.canDisplayField = value;
			}
		}
		
		public string IconURL {
			get {
				return this.iconURLField;
			}
			set {
				this.iconURLField = value;
			}
		}
		
		public int SortOrder {
			get {
				return this.sortOrderField;
			}
			set {
				this.sortOrderField = value;
			}
		}
		
		public string ReserveString {
			get {
				return this.reserveStringField;
			}
			set {
				this.reserveStringField = value;
			}
		}
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSSolutionRole {
		
		private int roleSolutionIDField;
		
		private int roleIDField;
		
		private int solutionIDField;
		
		private int canOpenField;
		
		private int canDisplayField;
		
		private int sortOrderField;
		
		private string reserveStringField;
		
		private System.DateTime createTimeField;
		
		public int RoleSolutionID {
			get {
				return this.roleSolutionIDField;
			}
			set {
				this.roleSolutionIDField = value;
			}
		}
		
		public int RoleID {
			get {
				return this.roleIDField;
			}
			set {
				this.roleIDField = value;
			}
		}
		
		public int SolutionID {
			get {
				return this.solutionIDField;
			}
			set {
				this.solutionIDField = value;
			}
		}
		
		public int CanOpen {
			get {
				return this.canOpenField;
			}
			set {
				this.canOpenField = value;
			}
		}
		
		public int CanDisplay {
			get {
				return this.canDisplayField;
			}
			set {
				this.canDisplayField = value;
			}
		}
		
		public int SortOrder {
			get {
				return this.sortOrderField;
			}
			set {
				this.sortOrderField = value;
			}
		}
		
		public string ReserveString {
			get {
				return this.reserveStringField;
			}
			set {
				this.reserveStringField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSModule {
		
		private int moduleIDField;
		
		private string displayNameField;
		
		private string iconURLField;
		
		private string logicModuleIDField;
		
		private string reserveStringField;
		
		private string descriptionField;
		
		private System.DateTime createTimeField;
		
		private string createUserIDField;
		
		public int ModuleID {
			get {
				return this.moduleIDField;
			}
			set {
				this.moduleIDField = value;
			}
		}
		
		public string DisplayName {
			get {
				return this.displayNameField;
			}
			set {
				this.displayNameField = value;
			}
		}
		
		public string IconURL {
			get {
				return this.iconURLField;
			}
			set {
				this.iconURLField = value;
			}
		}
		
		public string LogicModuleID {
			get {
				return this.logicModuleIDField;
			}
			set {
				this.logicModuleIDField = value;
			}
		}
		
		public string ReserveString {
			get {
				return this.reserveStringField;
			}
			set {
				this.reserveStringField = value;
			}
		}
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
		
		public string CreateUserID {
			get {
				return this.createUserIDField;
			}
			set {
				this.createUserIDField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class GDTSSolution {
		
		private int solutionIDField;
		
		private string displayNameField;
		
		private string iconURLField;
		
		private string reserveStringField;
		
		private string descriptionField;
		
		private System.DateTime createTimeField;
		
		private string managerIDField;
		
		public int SolutionID {
			get {
				return this.solutionIDField;
			}
			set {
				this.solutionIDField = value;
			}
		}
		
		public string DisplayName {
			get {
				return this.displayNameField;
			}
			set {
				this.displayNameField = value;
			}
		}
		
		public string IconURL {
			get {
				return this.iconURLField;
			}
			set {
				this.iconURLField = value;
			}
		}
		
		public string ReserveString {
			get {
				return this.reserveStringField;
			}
			set {
				this.reserveStringField = value;
			}
		}
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public System.DateTime CreateTime {
			get {
				return this.createTimeField;
			}
			set {
				this.createTimeField = value;
			}
		}
		
		public string ManagerID {
			get {
				return this.managerIDField;
			}
			set {
				this.managerIDField = value;
			}
		}
	}
}
