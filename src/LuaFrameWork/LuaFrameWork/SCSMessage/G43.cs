/*
 * Fills a native message handle with user, portfolio, strategy-server, version and details fields
 * and names G44 as the reply before passing sending to the base class. The Details value comes
 * from the base class. Nothing is sent if InitMsg fails, and exceptions are logged and not
 * rethrown.
 */
using System;
using System.Text;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    public class G43:SCSBaseMessage
    {
        public override void SendMsg()
        {
            try
            {
                if (!InitMsg()) return;
                // Identifier lengths use string Length, while Details below uses its UTF-8 byte
                // count.
                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                //对消息统一UTF8编码
                MethodFormCppDll.setCharField(ResultHandle, "Details", Details,System.Text.Encoding.UTF8.GetByteCount(Details));

                // ReserveString is always sent as an empty value of length 0.
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", string.Empty, 0);

                ResponseMessgageID = "G44";
                base.SendMsg();
            }
            catch (Exception exp)
            {
                SCSBaseMessage.log.Error(exp);
            }
        }

        public override void GetMsg()
        {
            try
            {
                base.GetMsg();
            }
            catch (Exception exp)
            {
                SCSBaseMessage.log.Error(exp);
            }
        }
    }
}
