/*
 * Builds and sends the request for a strategy's output. SendMsg stops quietly if InitMsg fails;
 * otherwise it writes four strings into the native message at ResultHandle, records G52 as the
 * expected reply and hands off to the base send. GetMsg defers to the base, and both paths log
 * exceptions instead of rethrowing them.
 */
using System;




namespace LuaFrameWork.SCSMessage
{
    ///策略输出的请求
    public class G51 : SCSBaseMessage
    {

        public override void SendMsg()
        {
            try
            {
                if (!InitMsg())
                {
                    return;
                }
                // Each length is read from the string itself, so a null PortfolioID, CodeID,
                // VersionID or ReserveString throws here, and the catch below logs it.
                LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(this.ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(this.ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(this.ResultHandle, "VersionID", VersionID, VersionID.Length);
                LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(this.ResultHandle, "ReserveString", ReserveString, ReserveString.Length);
                // This is set before base.SendMsg runs, so the base send sees G52 as the reply ID.
                ResponseMessgageID = "G52";

                base.SendMsg();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public override void GetMsg()
        {
            try
            {
                base.GetMsg();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
    }
}
