/*
 * Builds and sends a query message carrying the user ID and naming G12 as the reply, then receives
 * that reply through the base class.
 */
using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    public class G11 : SCSBaseMessage
    {
        #region ISCSMessage 成员
        /// <summary>
        /// 发送查询数据包
        /// </summary>
        public override void SendMsg()
        {
            // A failed InitMsg ends the send silently, and any exception, including one from a
            // null UserID, is logged and not rethrown.
            try
            {
                //调用父类事先判断,
                if (false == this.InitMsg())
                {
                    return;
                }
                //设置消息返回内容体的内容
                MethodFormCppDll.setCharField(ResultHandle,"UserID", UserID, UserID.Length);
                this.ResponseMessgageID = "G12";
                base.SendMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 查询数据包返回数据
        /// </summary>
        public override void GetMsg()
        {
            // Unlike SendMsg, failures here are logged and then passed on to the caller.
            try
            {
                base.GetMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                throw ex;
            }
        }
        #endregion
    }
}
