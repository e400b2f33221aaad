/*
 * SOAP client proxy whose endpoint comes from application settings; a private flag records whether
 * the caller chose default credentials, so credentials enabled automatically for a
 * local-file-system endpoint are dropped when Url moves to a non-local one.
 */
namespace ObdaNor.WebReference {
    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public WebServices4SLSM() {
            this.Url = global::ObdaNor.Properties.Settings.Default.DTSUpgrade_WebReference_WebServices4SLSM;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                // Must follow the line above, because the UseDefaultCredentials setter marks the
                // choice as explicit; clearing the flag keeps this automatic setting revocable.
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public MySoapHeader MySoapHeaderValue {
            get {
                return this.mySoapHeaderValueField;
            }
            set {
                this.mySoapHeaderValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // Only an automatic choice is undone, and only on a local-to-non-local change; an
                // explicit setting survives any Url change.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
    }
}
