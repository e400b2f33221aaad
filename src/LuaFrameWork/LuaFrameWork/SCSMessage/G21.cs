/*
 * Fills a native message handle with user, portfolio, strategy-server, version, description and
 * details fields, names G22 as the reply and passes sending to the base class. SendMsg does
 * nothing unless InitMsg succeeds, and it writes all fields before setting ResponseMessgageID and
 * calling base.SendMsg. GetMsg only delegates to the base class. Exceptions in either method are
 * logged and not rethrown.
 */
using System;
using System.Text;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    public class G21:SCSBaseMessage
    {
        /// <summary>
        /// The fields start empty, so the UTF-8 byte counts in SendMsg work unless a caller assigns
        /// null.
        /// </summary>
        private String m_description = string.Empty;
        private String m_reserveString = string.Empty;
        private String m_details = string.Empty;

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public string ReserveString
        {
            get { return m_reserveString; }
            set { m_reserveString = value; }
        }

        public string Details
        {
            get { return m_details; }
            set { m_details = value; }
        }

        public override void SendMsg()
        {
            try
            {
                if (!InitMsg()) return;

                int bufLen = 0;
                // Identifier fields pass string Length, which equals the byte count only when
                // every character is single-byte.
                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, PortfolioID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                // The length passed is the UTF-8 byte count, not the character count. For example,
                // the two characters "策略" give 6.
                bufLen = System.Text.Encoding.UTF8.GetByteCount(Description);                
                MethodFormCppDll.setCharField(ResultHandle, "Description", m_description, bufLen);
                bufLen = System.Text.Encoding.UTF8.GetByteCount(Details);
                MethodFormCppDll.setCharField(ResultHandle, "Details", m_details, bufLen);
                // ReserveString is always sent empty with length 0, whatever the ReserveString
                // property holds.
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", string.Empty, 0);

                // The reply ID is assigned only after every field has been written, just before
                // base.SendMsg runs.
                ResponseMessgageID = "G22";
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
