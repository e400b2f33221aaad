/*
 * Sends a strategy-service detail request with the portfolio, strategy server, version and reserve
 * strings, and names G56 as the reply. Receiving is left wholly to the base class.
 */
using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// G55:策略服务详情请求查询
    /// </summary>
    public class G55 : SCSBaseMessage
    {
        #region ISCSMessage 成员

        /// <summary>
        /// 发送数据
        /// </summary>
        public override void SendMsg()
        {
            // InitMsg must succeed before any field is written; if it returns false, nothing is
            // sent.
            try
            {
                //调用父类事先判断,
                if (false == this.InitMsg())
                {
                    return;
                }
                //设置消息返回内容体的内容
                MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                // CodeID is sent under the wire name StrategyServerID. Each string is written with
                // its own length, so a null value throws, and that exception is logged here.
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, ReserveString.Length);
                this.ResponseMessgageID = "G56";
                base.SendMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 返回接收的详情数据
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
        #endregion
    }
}
