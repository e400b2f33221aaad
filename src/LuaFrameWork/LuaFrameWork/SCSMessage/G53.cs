/*
 * Sends a G53 request with the portfolio, strategy server, version and reserve fields and names
 * G54 as the reply. Sending stops if InitMsg fails. Errors in SendMsg, and in GetMsg, which only
 * reads the base fields, are logged instead of thrown.
 */
using System;
using log4net;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    public class G53 : SCSBaseMessage
    {
        public override void SendMsg()
        {
            try
            {
                if (!InitMsg()) return;

                // Every length here is the string's char count.
                MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, ReserveString.Length);
                
                ResponseMessgageID = "G54";
                base.SendMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public override void GetMsg()
        {
            try
            {
                base.GetMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
