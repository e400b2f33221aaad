/*
 * Sends a request carrying CodeID, CodeType, ReserveString and UserID, naming G04 as the expected
 * response, and on receipt reads CodeID back. Both directions log and swallow exceptions, so a
 * failure shows up only in the log.
 */
using System;

using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// 该消息为更新策略信息
    /// </summary>
    public class G03 : SCSBaseMessage
    {
        public override void SendMsg()
        {
            try
            {
                // A false InitMsg ends the call before any field is written or sent.
                if (!InitMsg())
                    return;

                // These lengths are character counts, which equal UTF-8 byte counts only for ASCII
                // text.
                MethodFormCppDll.setCharField(ResultHandle, "CodeID", CodeID, CodeID.Length);//代码
                MethodFormCppDll.setCharField(ResultHandle, "CodeType", CodeType, CodeType.Length);//标的物类型
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, ReserveString.Length);
                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);

                ResponseMessgageID = "G04";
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
                CodeID = GetCharField("CodeID");//代码
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
