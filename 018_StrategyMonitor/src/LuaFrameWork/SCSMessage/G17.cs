using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// Request for the property versions of a strategy. The reply type is G18; its Details hold the
    /// version list as XML.
    /// </summary>
    public class G17 : SCSBaseMessage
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
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, ReserveString.Length);

                base.ResponseMessgageID = "G18";
                base.SendMsg();
            }
            catch (Exception errMsg)
            {
                log.Error(errMsg);
            }
        }
    }
}
