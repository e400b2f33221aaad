/*
 * Sends a backtest data file request and reads its reply through SSBaseMessage. SendMsg writes
 * DataType onto ResultHandle once InitMsg_T succeeds, then sends. GetMsg calls GetMsg_T and copies
 * DataType, Data and ReserveString back into the fields. Exceptions in either method are logged
 * and swallowed.
 */
using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SSMessage
{
    /// <summary>
    /// Backtest data file request: DataType "0" orders, "1" executions, "2" positions; the reply
    /// (T06) carries the file's text in Data and its 17-character time span in ReserveString.
    /// </summary>
    public class T05 : SSBaseMessage
    {
        /// <summary>
        /// Holds the value set before sending until GetMsg replaces it with the reply's.
        /// </summary>
        private string m_dataType = "";
        private string m_data = "";
        private string m_reserveString = "";

        public string DataType
        {
            get { return m_dataType; }
            set { m_dataType = value; }
        }

        public string Data
        {
            get { return m_data; }
            set { m_data = value; }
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
                if (!InitMsg_T())
                {
                    return;
                }
                // This must come after InitMsg_T and before base.SendMsg, as it is the only field
                // this request sets; an empty value is sent as it is.
                MethodFormCppDll.setCharField(ResultHandle, "DataType", m_dataType);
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
                // The reads run in this order, so if one throws, the fields after it keep their
                // previous values.
                m_dataType = GetCharField("DataType");
                m_data = GetCharField("Data");
                m_reserveString = GetCharField("ReserveString");
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
