/*
 * Requests records for a user over a start and end date, naming G48 as the response, and reads one
 * reply record into UserID, BAMapID, Date, Index, Count, Detail and ReserveString. Both methods
 * log and swallow exceptions. If a read fails partway, the properties assigned before the failure
 * hold new values and the later ones keep their previous values.
 */
using System;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    public class G47 : SCSBaseMessage
    {
        /// <summary>
        /// Index and Count are filled only from the reply's integer fields and are never sent.
        /// </summary>
        private int m_index;
        private int m_count;

        public string StartDate
        {
            get
            {
                return m_startDate;
            }
            set
            {
                m_startDate = value;
            }
        }
        // 末日期
        public string EndDate
        {
            get
            {
                return m_dndDate;
            }
            set
            {
                m_dndDate = value;
            }
        }

        // BA地图编号
        public string BAMapID
        {
            get
            {
                return m_bAMapID;
            }
            set
            {
                m_bAMapID = value;
            }
        }

        // 日期
        public string Date
        {
            get
            {
                return m_date;
            }
            set
            {
                m_date = value;
            }
        }

        // 序号
        public int Index
        {
            get
            {
                return m_index;
            }
            set
            {
                m_index = value;
            }
        }

        public int Count
        {
            get
            {
                return m_count;
            }
            set
            {
                m_count = value;
            }
        }

        public string Detail
        {
            get
            {
                return m_detail;
            }
            set
            {
                m_detail = value;
            }
        }



        public override void SendMsg()
        {
            try
            {
                // A false InitMsg ends the call before any field is written.
                if (!InitMsg())
                    return;

                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                // StartDate and EndDate default to empty and are then sent with length 0. A null
                // value throws on Length, the catch logs it, and nothing is sent.
                MethodFormCppDll.setCharField(ResultHandle, "StartDate", StartDate, StartDate.Length);// 起始日期
                MethodFormCppDll.setCharField(ResultHandle, "EndDate", EndDate, EndDate.Length);// 末日期
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, ReserveString.Length);// 保留字段

                ResponseMessgageID = "G48";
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
                // UserID is overwritten with the reply's value, so after receipt it no longer
                // holds the value that was sent.
                UserID = GetCharField("UserID");
                BAMapID = GetCharField("BAMapID");// BA地图编号
                Date = GetCharField("Date");// 日期
                // Index and Count use the integer reader; the remaining fields are read as
                // strings.
                Index = GetIntField("Index");// 序号
                Count = GetIntField("Count");

                Detail = GetCharField("Detail");

                ReserveString = GetCharField("ReserveString");// 保留字段
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #region SCS_C0048 策略条目浏览
        /// <summary>
        /// Backing fields start empty so that SendMsg can take Length of dates that were never set.
        /// </summary>
        private string m_startDate = string.Empty; // 起始日期
        private string m_dndDate = ""; // 末日期
        private string m_bAMapID = ""; // BA地图编号
        private string m_date = ""; // 日期
        private string m_detail = "";
        #endregion
    }
}
