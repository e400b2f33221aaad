/*
 * Builds and reads the backtest status message through SSBaseMessage. SendMsg sends only when
 * InitMsg_T succeeds, and it sets no field of its own. GetMsg calls GetMsg_T first, then copies
 * Status, PriceDateTime and ReserveString from the reply into the fields the properties expose.
 * Both methods log and swallow any exception.
 */
using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SSMessage
{
    /// <summary>
    /// Backtest status query: the request carries no field of its own; the reply (T04) gives the
    /// replay status ("00" not started, "01" replaying, "02" ended) and the replayed price time.
    /// </summary>
    public class T03 : SSBaseMessage
    {
        /// <summary>
        /// Each field starts empty, so a property read before GetMsg returns "".
        /// </summary>
        private string m_status = "";
        private string m_priceDateTime = "";
        private string m_reserveString = "";

        public string Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public string PriceDateTime
        {
            get { return m_priceDateTime; }
            set { m_priceDateTime = value; }
        }

        public string ReserveString
        {
            get { return m_reserveString; }
            set { m_reserveString = value; }
        }

        public override void SendMsg()
        {
            try
            {
                // When InitMsg_T returns false, nothing is sent and no error is raised.
                if (!InitMsg_T())
                {
                    return;
                }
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
                GetMsg_T();
                // If one read throws, fields read before it keep their new values and later ones
                // keep their old.
                m_status = GetCharField("Status");
                m_priceDateTime = GetCharField("PriceDateTime");
                m_reserveString = GetCharField("ReserveString");
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
