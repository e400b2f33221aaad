/*
 * Builds and sends one outgoing request: once InitMsg succeeds it writes Details and an empty
 * ReserveString into the native ResultHandle, records "G50" as the expected reply and hands off to
 * the base send. Receiving defers to the base class, and both paths log exceptions instead of
 * rethrowing.
 */
using System;
using System.Text;


namespace LuaFrameWork.SCSMessage
{

/// <summary>
///  订阅IF的消息
/// </summary>
public class G49:SCSBaseMessage
    {
    /// <summary>
    /// 发送订阅IF推送的包
    /// </summary>
    public override void SendMsg()
    {
        try
        {
            if (!InitMsg())
            {
                return;
            }
            
            // The length passed is the UTF-8 byte count, not the character count, so multibyte
            // text is sized by its encoded bytes.
            SystemFile.MethodFormCppDll.setCharField(ResultHandle, "Details", Details, Encoding.UTF8.GetByteCount(Details));
            SystemFile.MethodFormCppDll.setCharField(ResultHandle, "ReserveString", "", 0);

            ResponseMessgageID = "G50";
            base.SendMsg();

        }
        catch (Exception ex)
        {
            log.Error(ex);
        }
    }


    /// <summary>
    /// 当接收到的把Receive设置为真时 就改写此函数,从接收到的包中提取所需的数据
    /// 加载对应的字段
    /// 
    /// </summary>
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
