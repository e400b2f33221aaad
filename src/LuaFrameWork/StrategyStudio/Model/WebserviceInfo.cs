/*
 * Holds a web service's Id, URL and user ID as settable string properties.
 */
using System.Web.Services.Description;

namespace StrategyStudio.Model
{
    public class WebserviceInfo
    {
        public string Id { set; get; }
        public string WebServiceUrl { set; get; }
        public string DTSUserID { set; get; }
    }
}
