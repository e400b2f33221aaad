// Part of the SOAP stand-in (stubs/WebService, see WebServices4SLSM.asmx.cs): the web methods that the
// method-by-method pass over the proxies' callers found missing.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace WebService
{
    public partial class WebServices4SLSM
    {
        /// <summary>The server hands the users' VM-Lua strategy servers (their module items with IsVMLuaSS = 1) to
        /// its strategy servers, machines the stand-in has none of: it answers whether there is such a list to hand on.</summary>
        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool BroadcastSSList(string dtsUserID)
        {
            return Database.Scalar("select 1 from gdts_module_item_dtsuser where IsVMLuaSS = 1 limit 1") != null;
        }
    }
}
