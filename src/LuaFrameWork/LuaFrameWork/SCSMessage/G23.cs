using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// Request on a strategy version of a portfolio (user, portfolio, strategy, version); the reply is G24 and carries the common response fields.
    /// </summary>
    public class G23 : SCSBaseMessage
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
                ResponseMessgageID = "G24";
                base.SendMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
