using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// Asks the SCS for a strategy's parameters (reply G42, the parameter XML in Details). The
    /// reply is also kept in CallBackClass.SSParameters under "portfolioID#strategyID#versionID"
    /// for the callers that wait on that table.
    /// </summary>
    public class G41 : SCSBaseMessage
    {
        public override void SendMsg()
        {
            try
            {
                if (false == base.InitMsg()) { return; }

                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);

                base.ResponseMessgageID = "G42";
                base.SendMsg();
            }
            catch (Exception errMsg)
            {
                log.Error(errMsg);
            }
        }

        public override void GetMsg()
        {
            try
            {
                base.GetMsg();
                // The reply is read into the request that was sent, so its IDs name the key.
                string key = PortfolioID + "#" + CodeID + "#" + VersionID;
                lock (CallBackClass.SSParameters)
                {
                    if (CallBackClass.SSParameters.ContainsKey(key))
                    {
                        CallBackClass.SSParameters[key] = this;
                    }
                }
            }
            catch (Exception errMsg)
            {
                log.Error(errMsg);
            }
        }
    }
}
