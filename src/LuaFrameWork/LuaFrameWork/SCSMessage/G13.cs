/*
 * Sends a request that carries only the user field and parses its reply. SendMsg writes into
 * ResultHandle only after InitMsg succeeds, sets the reply ID it expects to "G14", then hands off
 * to the base send. GetMsg defers entirely to the base parser, and both methods log and swallow
 * any exception.
 */
using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    public class G13 : SCSBaseMessage
    {
        public override void SendMsg()
        {
            try
            {
                if (base.InitMsg() == false)
                {
                    return;
                }
                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);   //用户号
                base.ResponseMessgageID = "G14";                 //读取应答报文标示
                
                ////发送报文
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
                //解析应答报文
                base.GetMsg();
            }
            catch (Exception errMsg)
            {
                log.Error(errMsg);
            }
        }
    }
}
