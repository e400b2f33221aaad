/*
 * Sends a request with user, portfolio, strategy-server, version and CurSVNVersion fields, and
 * parses the reply through the base class. SendMsg first calls InitMsg and stops if it returns
 * false, so nothing is written to ResultHandle or sent. Otherwise it fills the fields, sets the
 * expected reply ID to "G36" and calls the base send. Both methods log and swallow exceptions, so
 * a failure reaches callers only through the log.
 */
using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    //检查策略是否可升级报文体
    public class G35 : SCSBaseMessage
    {
        /// <summary>
        /// Starts empty, so an unset CurSVNVersion is written as a zero-length field rather than
        /// failing on Length.
        /// </summary>
        private string m_curSVNVersion = string.Empty;
        public string CurSVNVersion
        {
            get { return m_curSVNVersion; }
            set { m_curSVNVersion = value; }
        }

        private string m_reserveString = string.Empty;
        public string ReserveString
        {
            get { return m_reserveString; }
            set { m_reserveString = value; }
        }
        //发送消息
        public override void SendMsg()
        {
            try
            {
                //消息初始化
                if (false == base.InitMsg()) { return; }

                //报文头写入
                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                // Every field passes its string's own Length as the size, so a null ID throws
                // here; the catch below logs it and the base send is never reached.
                MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                // The StrategyServerID field takes its value from CodeID.
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "CurSVNVersion", CurSVNVersion, CurSVNVersion.Length);
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", string.Empty, 0);
                
                //设置应答报文ID
                base.ResponseMessgageID = "G36";
                ////发送报文
                base.SendMsg();
            }
            catch (Exception errMsg)
            {
                log.Error(errMsg);
            }
        }

        //获得消息  
        public override void GetMsg()
        {
            try
            {
                ////解析应答报文
                base.GetMsg();
            }
            catch (Exception errMsg)
            {
                log.Error(errMsg);
            }
        }

    }
}
