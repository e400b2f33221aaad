namespace ObdaNor.WebReference {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System;
    
    
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public void SaveFormImageAsync(string relativeFilePath, byte[] fileStreamBytes, object userState) {
            if ((this.SaveFormImageOperationCompleted == null)) {
                this.SaveFormImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveFormImageOperationCompleted);
            }
            this.InvokeAsync("SaveFormImage", new object[] {
                        relativeFilePath,
                        fileStreamBytes}, this.SaveFormImageOperationCompleted, userState);
        }
        
        private void OnSaveFormImageOperationCompleted(object arg) {
            if ((this.SaveFormImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveFormImageCompleted(this, new SaveFormImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFormImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFormImage(string relativeFilePath) {
            object[] results = this.Invoke("GetFormImage", new object[] {
                        relativeFilePath});
            return ((byte[])(results[0]));
        }
        
        public void GetFormImageAsync(string relativeFilePath) {
            this.GetFormImageAsync(relativeFilePath, null);
        }
        
        public void GetFormImageAsync(string relativeFilePath, object userState) {
            if ((this.GetFormImageOperationCompleted == null)) {
                this.GetFormImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormImageOperationCompleted);
            }
            this.InvokeAsync("GetFormImage", new object[] {
                        relativeFilePath}, this.GetFormImageOperationCompleted, userState);
        }
        
        private void OnGetFormImageOperationCompleted(object arg) {
            if ((this.GetFormImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormImageCompleted(this, new GetFormImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReleaseStrategy))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GDTSStrategy {
        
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
        
        private string briviFenUserIDField;
        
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
        
        public string BRIVIFENUserID {
            get {
                return this.briviFenUserIDField;
            }
            set {
                this.briviFenUserIDField = value;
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
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class MySoapHeader : System.Web.Services.Protocols.SoapHeader {
        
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
    public partial class GDTSStrategyParam {
        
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
    public partial class GDTSStrategyEvaluation {
        
        private int idField;
        
        private string strategyGUIDField;
        
        private string strategyVersionField;
        
        private int evaluationResultField;
        
        private string evaluationTextField;
        
        private System.DateTime createTimeField;
        
        private string dTSUserIDField;
        
        private string dTSUserNameField;
        
        private string briviFenUserIDField;
        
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
        
        public string BRIVIFENUserID {
            get {
                return this.briviFenUserIDField;
            }
            set {
                this.briviFenUserIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GDTSStrategyCategory {
        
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
    public partial class ReleaseStrategy : GDTSStrategy {
        
        private string gDSFileNameField;
        
        private string[] functionListField;
        
        private string[] mFileListField;
        
        private string xmlFileField;
        
        private string luaFileField;
        
        private string descriptionField;
        
        private string versionIDField;
        
        private string strategyIDField;
        
        private string portfolioIDField;
        
        private string newVersionIDField;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GDTSShellStrategy {
        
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
    public partial class GDTSStrategyMapServerpsv {
        
        private int mapIDField;
        
        private string strategyGUIDField;
        
        private string strategyVersionField;
        
        private string portfolioID_DTSServerField;
        
        private string strategyID_DTSServerField;
        
        private string versionID_DTSServerField;
        
        private string publishType_DTSServerField;
        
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
    public partial class GDTSStrategyVersionHistory {
        
        private int strategyVersionIDField;
        
        private int mainIDField;
        
        private string strategyGUIDField;
        
        private string strategyVersionField;
        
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
    public partial class GDTSStrategyDescription {
        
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
    public partial class DTSLogSSHasNoParam {
        
        private int idField;
        
        private string strategyIDField;
        
        private string strategyVersionField;
        
        private char publicTypeField;
        
        private System.DateTime createTimeField;
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        public string StrategyVersion {
            get {
                return this.strategyVersionField;
            }
            set {
                this.strategyVersionField = value;
            }
        }
        
        public char PublicType {
            get {
                return this.publicTypeField;
            }
            set {
                this.publicTypeField = value;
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
    public partial class DTSWeb_SSParamHistory {
        
        private string strategyNameField;
        
        private char publicTypeField;
        
        private int isCurrentField;
        
        private string paramXMLStringField;
        
        private int ssParamMainIDField;
        
        private int hostIDField;
        
        private string portfolioIDField;
        
        private string strategyIDField;
        
        private string strategyVersionField;
        
        private string mainDescField;
        
        private string dtsUserIDField;
        
        private System.DateTime createTimeField;
        
        public string StrategyName {
            get {
                return this.strategyNameField;
            }
            set {
                this.strategyNameField = value;
            }
        }
        
        public char PublicType {
            get {
                return this.publicTypeField;
            }
            set {
                this.publicTypeField = value;
            }
        }
        
        public int IsCurrent {
            get {
                return this.isCurrentField;
            }
            set {
                this.isCurrentField = value;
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
        
        public int SsParamMainID {
            get {
                return this.ssParamMainIDField;
            }
            set {
                this.ssParamMainIDField = value;
            }
        }
        
        public int HostID {
            get {
                return this.hostIDField;
            }
            set {
                this.hostIDField = value;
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
        
        public string StrategyID {
            get {
                return this.strategyIDField;
            }
            set {
                this.strategyIDField = value;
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
        
        public string MainDesc {
            get {
                return this.mainDescField;
            }
            set {
                this.mainDescField = value;
            }
        }
        
        public string DtsUserID {
            get {
                return this.dtsUserIDField;
            }
            set {
                this.dtsUserIDField = value;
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
    public partial class GDTSModuleItemDTSUser {
        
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
    public partial class GDTSModuleItemRole {
        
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
}
