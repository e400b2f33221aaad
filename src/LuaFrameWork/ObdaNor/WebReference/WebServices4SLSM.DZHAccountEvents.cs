/*
 * Adds two completion events to the partial SOAP client proxy class.
 */
namespace ObdaNor.WebReference {

    public partial class WebServices4SLSM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event GetByAvailableDZHAccountCompletedEventHandler GetByAvailableDZHAccountCompleted;
        
        /// <summary>
        /// Handlers receive plain AsyncCompletedEventArgs, which carries no typed result.
        /// </summary>
        public event DTSUserByDZHAccountAndDTSSystemIDCompletedEventHandler DTSUserByDZHAccountAndDTSSystemIDCompleted;
    }
}
