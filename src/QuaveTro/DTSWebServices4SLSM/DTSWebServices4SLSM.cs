namespace QuaveTro.DTSWebServices4SLSM {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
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
        
        /// <remarks/>
        public int MapID {
            get {
                return this.mapIDField;
            }
            set {
                this.mapIDField = value;
            }
        }
        
        /// <remarks/>
        public string StrategyGUID {
            get {
                return this.strategyGUIDField;
            }
            set {
                this.strategyGUIDField = value;
            }
        }
        
        /// <remarks/>
        public string StrategyVersion {
            get {
                return this.strategyVersionField;
            }
            set {
                this.strategyVersionField = value;
            }
        }
        
        /// <remarks/>
        public string PortfolioID_DTSServer {
            get {
                return this.portfolioID_DTSServerField;
            }
            set {
                this.portfolioID_DTSServerField = value;
            }
        }
        
        /// <remarks/>
        public string StrategyID_DTSServer {
            get {
                return this.strategyID_DTSServerField;
            }
            set {
                this.strategyID_DTSServerField = value;
            }
        }
        
        /// <remarks/>
        public string VersionID_DTSServer {
            get {
                return this.versionID_DTSServerField;
            }
            set {
                this.versionID_DTSServerField = value;
            }
        }
        
        /// <remarks/>
        public string PublishType_DTSServer {
            get {
                return this.publishType_DTSServerField;
            }
            set {
                this.publishType_DTSServerField = value;
            }
        }
        
        /// <remarks/>
        public string DTSUserID {
            get {
                return this.dTSUserIDField;
            }
            set {
                this.dTSUserIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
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
        
        /// <remarks/>
        public int StrategyVersionID {
            get {
                return this.strategyVersionIDField;
            }
            set {
                this.strategyVersionIDField = value;
            }
        }
        
        /// <remarks/>
        public int MainID {
            get {
                return this.mainIDField;
            }
            set {
                this.mainIDField = value;
            }
        }
        
        /// <remarks/>
        public string StrategyGUID {
            get {
                return this.strategyGUIDField;
            }
            set {
                this.strategyGUIDField = value;
            }
        }
        
        /// <remarks/>
        public string StrategyVersion {
            get {
                return this.strategyVersionField;
            }
            set {
                this.strategyVersionField = value;
            }
        }
        
        /// <remarks/>
        public string StrategyZIPFileName {
            get {
                return this.strategyZIPFileNameField;
            }
            set {
                this.strategyZIPFileNameField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public int EvaluationResult {
            get {
                return this.evaluationResultField;
            }
            set {
                this.evaluationResultField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        /// <remarks/>
        public decimal RealTradeIndicator1 {
            get {
                return this.realTradeIndicator1Field;
            }
            set {
                this.realTradeIndicator1Field = value;
            }
        }
        
        /// <remarks/>
        public decimal RealTradeIndicator2 {
            get {
                return this.realTradeIndicator2Field;
            }
            set {
                this.realTradeIndicator2Field = value;
            }
        }
        
        /// <remarks/>
        public decimal RealTradeIndicator3 {
            get {
                return this.realTradeIndicator3Field;
            }
            set {
                this.realTradeIndicator3Field = value;
            }
        }
        
        /// <remarks/>
        public decimal BackTestIndicator1 {
            get {
                return this.backTestIndicator1Field;
            }
            set {
                this.backTestIndicator1Field = value;
            }
        }
        
        /// <remarks/>
        public decimal BackTestIndicator2 {
            get {
                return this.backTestIndicator2Field;
            }
            set {
                this.backTestIndicator2Field = value;
            }
        }
        
        /// <remarks/>
        public decimal BackTestIndicator3 {
            get {
                return this.backTestIndicator3Field;
            }
            set {
                this.backTestIndicator3Field = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Result {
        
        private bool successField;
        
        private string returnMessageField;
        
        private object dataField;
        
        private string strDataField;
        
        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public string ReturnMessage {
            get {
                return this.returnMessageField;
            }
            set {
                this.returnMessageField = value;
            }
        }
        
        /// <remarks/>
        public object Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        /// <remarks/>
        public string StrData {
            get {
                return this.strDataField;
            }
            set {
                this.strDataField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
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
        
        /// <remarks/>
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string StrategyGUID {
            get {
                return this.strategyGUIDField;
            }
            set {
                this.strategyGUIDField = value;
            }
        }
        
        /// <remarks/>
        public string StrategyVersion {
            get {
                return this.strategyVersionField;
            }
            set {
                this.strategyVersionField = value;
            }
        }
        
        /// <remarks/>
        public string ParamXMLString {
            get {
                return this.paramXMLStringField;
            }
            set {
                this.paramXMLStringField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        /// <remarks/>
        public string DTSUserID {
            get {
                return this.dTSUserIDField;
            }
            set {
                this.dTSUserIDField = value;
            }
        }
    }
}
