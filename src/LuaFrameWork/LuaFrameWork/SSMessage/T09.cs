/*
 * Sends a message with four text request fields (BeginDate, EndDate, SycnOtherData, Direct) and
 * reads back three reply fields (Error, FailFileNameList, ReserveString). SendMsg first calls
 * InitMsg_T to get the session and an event named "T09". It writes the request fields into that
 * event by name and lets the base SendMsg send and delete it. GetMsg reads the common header
 * through GetMsg_T and then the three reply fields.
 */
using System;
using System.Xml.Serialization;
using LuaFrameWork.SystemFile;
using log4net;

namespace LuaFrameWork.SSMessage
{
    public class T09 : SSBaseMessage
    {
        private string m_beginDate = "";
        private string m_endDate = "";
        private string m_sycnOtherData = "";
        private string m_direct = "";
        private string m_error = "";
        private string m_failFileNameList = "";
        private string m_reserveString = "";

        public string BeginDate
        {
            get { return m_beginDate; }
            set { m_beginDate = value; }
        }
        public string EndDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }

        public string SycnOtherData
        {
            get { return m_sycnOtherData; }
            set { m_sycnOtherData = value; }
        }

        public string Direct
        {
            get { return m_direct; }
            set { m_direct = value; }
        }
        public string Error
        {
            get { return m_error; }
            set { m_error = value; }
        }

        public string FailFileNameList
        {
            get { return m_failFileNameList; }
            set { m_failFileNameList = value; }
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
                // When no session appears, nothing is written or sent. The only trace is
                // InitMsg_T's own log line.
                if (!InitMsg_T())
                {
                    return;
                }

                // The names must match the fields of the event that InitMsg_T subscribed to. Empty
                // strings are written as they are.
                MethodFormCppDll.setCharField(ResultHandle, "BeginDate", m_beginDate);
                MethodFormCppDll.setCharField(ResultHandle, "EndDate", m_endDate);
                MethodFormCppDll.setCharField(ResultHandle, "SycnOtherData", m_sycnOtherData);
                MethodFormCppDll.setCharField(ResultHandle, "Direct", m_direct);

                // Must come last, because it sends and then deletes ResultHandle.
                base.SendMsg();
            }
            catch (Exception ex)
            {
                // Errors are logged only, so the caller cannot tell that the send failed.
                log.Error(ex);
            }
        }

        public override void GetMsg()
        {
            try
            {
                GetMsg_T();

                // A failure here leaves any reply field not yet read with its earlier value.
                m_error = GetCharField("Error");
                m_failFileNameList = GetCharField("FailFileNameList");
                m_reserveString = GetCharField("ReserveString");
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
