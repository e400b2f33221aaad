/*
 * Builds one request and reads its reply through the native message interface. SendMsg subscribes
 * via InitMsg, writes the user, portfolio, strategy server and version fields onto ResultHandle,
 * records G38 as the expected reply and passes control to the base class to send. GetMsg runs the
 * base reply handling and then reads CurSVNVersion. Both methods log any exception and do not
 * rethrow it.
 */
using System;
using LuaFrameWork.SystemFile;
using LuaEditor.Messages;
namespace LuaFrameWork.SCSMessage
{
    public class G37 : SCSBaseMessage
    {
        /// <summary>
        /// 最小SVN版本号
        /// </summary>
        public string ReserveString
        {
            get { return m_reserveString; }
            set { m_reserveString = value; }
        }
        /// <summary>
        /// 服务器SVN版本号
        /// </summary>
        public string CurSVNVersion
        {
            get { return m_curSVNVersion; }
            set { m_curSVNVersion = value; }
        }

        public override void SendMsg()
        {
            try
            {
                //初始化对调用结果的订阅
                if (!InitMsg()) 
                    return;
                // StrategyServerID is filled from the inherited CodeID. Each length argument is
                // the string's Length, so a null field throws, and the catch below logs it.
                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                // The reserve field is always written empty with length 0, whatever the
                // ReserveString property holds.
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", string.Empty, 0);

                ResponseMessgageID = "G38";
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
                m_curSVNVersion = GetCharField("CurSVNVersion");
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private string m_reserveString = string.Empty;
        private string m_curSVNVersion = string.Empty;
    }
}
