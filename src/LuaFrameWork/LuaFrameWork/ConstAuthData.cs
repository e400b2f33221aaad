/*
 * Defines two value-type holders: one pairs a type label with an arbitrary value, the other
 * carries a numeric result code, a message, a string payload and a string-to-string map. Both
 * expose plain get/set properties over private fields with no checks.
 */
using System.Collections.Generic;

namespace LuaFrameWork
{
    public struct AuthDataType
    {
        private string m_DateType;
        private object m_DataValue;

        public string DateType
        {
            get { return m_DateType; }
            set { m_DateType = value; }
        }

        public object DataValue
        {
            get { return m_DataValue; }
            set { m_DataValue = value; }
        }

        /// <summary>
        /// The implicit parameterless form leaves both fields null.
        /// </summary>
        public AuthDataType(string dateType,object dataValue)
        {
            this.m_DateType = dateType;
            this.m_DataValue = dataValue;
        }
    }

    public struct AuthResult
    {
        private long m_ResultCode;
        private string m_ResultMessage;
        private string m_Data;
        /// <summary>
        /// Stays null unless assigned, and copies of an AuthResult share this one dictionary
        /// instance.
        /// </summary>
        private Dictionary<string, string> m_DataList;

        public long ResultCode
        {
            get { return m_ResultCode; }
            set { m_ResultCode = value; }
        }

        public string ResultMessage
        {
            get { return m_ResultMessage; }
            set { m_ResultMessage = value; }
        }

        public string Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        public Dictionary<string, string> DataList
        {
            get {  return m_DataList; }
            set {  m_DataList = value; }
        }
    }
}
