using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// Unbinds a strategy version from a user's portfolio (user, portfolio, strategy, version); the reply is G40 with ResponseType "1" when the server accepted it, else RejectReason and Details.
    /// </summary>
    public class G39 : SCSBaseMessage
    {
        public override void SendMsg()
        {
            try
            {
                if (!InitMsg())
                    return;
                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", string.Empty, 0);
                ResponseMessgageID = "G40";
                base.SendMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
