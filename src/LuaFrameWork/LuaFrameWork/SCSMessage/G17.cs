using System;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// Asks the strategy control server for the GUI property versions of a strategy; the answer
    /// (G18) carries them as XML in Details.
    /// </summary>
    public class G17 : SCSBaseMessage
    {
        public override void SendMsg()
        {
            try
            {
                if (!InitMsg())
                {
                    return;
                }
                LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(this.ResultHandle, "UserID", UserID, UserID.Length);
                LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(this.ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(this.ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(this.ResultHandle, "VersionID", VersionID, VersionID.Length);
                LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(this.ResultHandle, "ReserveString", ReserveString, ReserveString.Length);
                ResponseMessgageID = "G18";

                base.SendMsg();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
    }
}
