/*
 * Carries an HBR push-registration message. SendMsg writes the portfolio, strategy server,
 * version, field definition list and reserve strings onto the result handle and hands off to the
 * base send. GetMsg lets the base receive first and then copies the incoming fields back into the
 * properties. No reply message ID is set here. Both methods log exceptions and return without
 * rethrowing.
 */
using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// HBR:回报实例化推送请求消息
    /// </summary>
    public class HBR :  SCSBaseMessage
    {
        /// <summary>
        /// 消息组的字段定义列表
        /// </summary>
        private string m_fieldDefList = string.Empty;

        /// <summary>
        /// 字段定义列表
        /// </summary>
        public string FieldDefList
        {
            get
            {
                return m_fieldDefList;
            }
            set
            {
                m_fieldDefList = value;
            }
        }
        /// <summary>
        /// 发送HBR消息
        /// </summary>
        public override void SendMsg()
        {
            try
            {
                // If InitMsg returns false, no fields are written and nothing is sent.
                if (!this.InitMsg())//产生返回消息
                {
                    return;
                }
                MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "FieldDefList", FieldDefList, FieldDefList.Length);
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, ReserveString.Length);
                base.SendMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 接收HBR消息
        /// </summary>
        public override void GetMsg()
        {
            try
            {
                // Runs before the field reads below. StrategyServerID is read into CodeID,
                // mirroring how SendMsg writes it.
                base.GetMsg();
                //组合ID
                this.PortfolioID = GetCharField("PortfolioID");
                //策略服务ID
                this.CodeID = this.GetCharField("StrategyServerID");
                //服务端定的版本号
                this.VersionID = this.GetCharField("VersionID");
                //消息组的字段定义列表
                this.FieldDefList = this.GetCharField("FieldList");
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
