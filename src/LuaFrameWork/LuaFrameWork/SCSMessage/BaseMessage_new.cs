/*
 * Wraps a native message handle held in ResultHandle and reads typed fields from it through
 * MethodFormCppDll, with the string readers asking for the field length first and passing it to
 * the read. Static helpers hand out request and message IDs from three counters that share one
 * lock, stamp the publish date and time, map a G request code to its reply code, and build a
 * message object from its type code. GetString cuts a string to a byte budget, counting characters
 * above 255 as two bytes. SendMsg and GetMsg are empty virtual hooks for derived message types to
 * fill.
 */
using System;
using System.Text;
using System.Reflection;
using log4net;
using LuaFrameWork.SystemFile;
using StrategyMonitor.Server;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// 实时消息类，模仿DTSServer进行重构.
    /// </summary>
    [Serializable]
    public class BaseMessage_new : IEventMessage
    {
        /// <summary>
        /// Logger named after this declaring type; SCSBaseMessage declares its own field with the
        /// same name, so its methods log under SCSBaseMessage instead.
        /// </summary>
        protected static readonly ILog log
        = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 自定义的派生类
        /// <summary>
        /// Three-character type code; SendMsg writes it with width 3, and GetMsg replaces it with
        /// the MessageType field read back from the reply.
        /// </summary>
        private String m_messageType = string.Empty;    //消息类型，T、G、D、R、U等类型

        /// <summary>
        /// Guarded by lock4RequestID in GetSCSRequestID.
        /// </summary>
        private static int m_scsRequestID = 0;
        /// <summary>
        /// One lock object serialises all three counters, so a caller taking an SCS ID also waits
        /// on callers taking SS or client message IDs.
        /// </summary>
        private static Object lock4RequestID = new Object();

        /// <summary>
        /// Like the SCS counter, this one is incremented under lock4RequestID, so concurrent
        /// callers get distinct IDs.
        /// </summary>
        private static int m_ssRequestID = 1000000;          //SS请求ID

        /// <summary>
        /// Incremented under lock4RequestID in GetClientMessage. It starts at 0, so the first ID handed
        /// out is "0".
        /// </summary>
        private static int messageID;
        #endregion

        #region NPOISegmentStruct
        /// <summary>
        /// Native message handle. SCSBaseMessage.InitMsg sets it to -1 when subscribing fails.
        /// </summary>
        private int m_ResultHandle = 0;     //取到的处理句柄
        /// <summary>
        /// SendMsg resets this to false when filing the message in CallBackClass.SCSMsgList, and
        /// GetResponse polls it until it turns true or the timeout passes.
        /// </summary>
        private bool m_isCallBacked = false;     //SCS返回标示
        /// <summary>
        /// Set by SendMsg from GetSCSRequestID; it is the key of this message in
        /// CallBackClass.SCSMsgList and is sent along with the event.
        /// </summary>
        private int m_requestNO = 0;
        private String m_clientRequestID = string.Empty;
        #endregion

        public BaseMessage_new()
        {
        }
        #region 属性

        /// <summary>
        /// 消息类型，T、G、D、R、U等类型
        /// </summary>
        public string MessageType
        {
            get { return m_messageType; }
            set { m_messageType = value; }
        }

        /// <summary>
        /// All instance field reads here and the field writes in SCSBaseMessage.SendMsg target this
        /// handle; InitMsg fills it by subscribing.
        /// </summary>
        public int ResultHandle
        {
            get { return m_ResultHandle; }
            set { m_ResultHandle = value; }
        }

        public bool IsCallBacked
        {
            get { return m_isCallBacked; }
            set { m_isCallBacked = value; }
        }
        public int RequestNO
        {
            get { return m_requestNO; }
            set { m_requestNO = value; }
        }
        public String ClientRequestID
        {
            get { return m_clientRequestID; }
            set { m_clientRequestID = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// Used by SCSBaseMessage.GetMsg for every header field, and for Details outside the
        /// default-encoder case.
        /// </summary>
        public string GetCharField(String fieldName)
        {
            int bufLen = 0;
            int fieldLen = 0;
            // The length is queried first and passed by ref to the read. Trailing NULs from the
            // fixed-width buffer are stripped.
            MethodFormCppDll.getFieldAttr(m_ResultHandle, fieldName, ref bufLen, ref fieldLen);
            return MethodFormCppDll.getCharField(m_ResultHandle, fieldName, ref fieldLen).Replace("\0", String.Empty);
        }

        /// <summary>
        /// Runs the same length query as the string readers before reading the integer into result,
        /// which stays 0 if the library does not write it.
        /// </summary>
        public int GetIntField(String fieldName)
        {
            int bufLen = 0;
            int fieldLen = 0;
            int result = 0;
            MethodFormCppDll.getFieldAttr(m_ResultHandle, fieldName, ref bufLen, ref fieldLen);
            MethodFormCppDll.getIntField(m_ResultHandle, fieldName, ref result);
            return result;
        }

        //根据整个消息判定是哪条消息
        public static String GetMessageType(int handle)
        {
            // Static and taking a raw handle, so a message's type code can be read before any
            // message object exists for it; the other field readers need an instance.
            int bufLen = 0;
            int fieldLen = 0;
            MethodFormCppDll.getFieldAttr(handle, "MessageType", ref bufLen, ref fieldLen);
            // Unlike GetCharField, embedded NULs are not stripped here.
            return(MethodFormCppDll.getCharField(handle, "MessageType", ref fieldLen));
        }

        //根据整个消息取得EventID
        public static String GetEventID(int handle)
        {
            // Passes the handle straight to the native library; no length query or NUL stripping
            // is done.
            return MethodFormCppDll.GetEventID(handle);
        }

        //定制的截取的方法，这个方法的算法用来截取GBK的一段中文
        public static String GetString(String str, int len)
        {
            // Cuts str to at most len bytes without splitting a two-byte character. Example with
            // str "ab中文" and len 3: 'a' gives 1, 'b' gives 2, '中' gives 4, which exceeds 3, so pos
            // is 2 and the result is "ab"; with len 4, '中' reaches exactly 4, so pos is 3 and the
            // result is "ab中".
            string result = string.Empty;
            // The short-string test uses the system default encoding, while the loop below counts
            // bytes by character code instead.
            int byteLen = System.Text.Encoding.Default.GetByteCount(str);
            int charLen = str.Length;

            int byteCount = 0, pos = 0;
            // Strings whose default-encoding byte count is within len are returned unchanged.
            if (byteLen > len)
            {
                for (int i = 0; i < charLen; i++)
                {
                    // Any character with a code above 255 is counted as two bytes, and every other
                    // character as one.
                    if (Convert.ToInt32(str.ToCharArray()[i]) > 255)
                        byteCount += 2;
                    else
                        byteCount += 1;

                    // A double-byte char that would cross the limit is left out whole rather than
                    // split.
                    if (byteCount > len)
                    {
                        pos = i;
                        break;
                    }
                    else if (byteCount == len)
                    {
                        // An exact fit keeps character i, so the cut lands just after it.
                        pos = i + 1;
                        break;
                    }
                }

                // pos is never negative, so this always holds. If the loop runs out without
                // reaching len, pos stays 0 and the result is empty.
                if (pos >= 0)
                    result = str.Substring(0, pos);
            }
            else
                result = str;
            return result;
        }

        /// <summary>
        /// 取得以默认编码进行编码的字段
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string GetCharFieldByDefaultEncoder(String fieldName)
        {
            int bufLen = 0;
            int fieldLen = 0;
            // Same length query as GetCharField; SCSBaseMessage.GetMsg picks this reader for
            // Details of G51, G53 and G55 replies whose pending request's ReserveString starts
            // with "3".
            MethodFormCppDll.getFieldAttr(m_ResultHandle, fieldName, ref bufLen, ref fieldLen);
            String temp = "";
            
            // A decoding failure is logged and gives an empty string, rather than throwing to the
            // caller.
            try
            {
                temp = MethodFormCppDll.getCharFieldByDefaultEncoder(ResultHandle, fieldName, ref fieldLen).Replace("\0", string.Empty);
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            
            return temp;
        }

        public double GetDoubleField(String fieldName)
        {
            // No getFieldAttr call precedes this read, unlike the int and string readers; result
            // stays 0.0 if the library leaves it unwritten.
            double result = 0.0;
            MethodFormCppDll.getDoubleField(m_ResultHandle, fieldName, ref result);
            return result;
        }   

        /// <summary>
        /// 获得自增的ClientMessage编号
        /// </summary>
        /// <returns></returns>
        public static string GetClientMessage()
        {
            int intClientMessageID;
            lock (lock4RequestID)
            {
                // Post-increment inside the lock hands each caller a distinct value; SendMsg
                // writes the string into the 20-character ClientMessageID field.
                intClientMessageID = messageID++;
            }
            return intClientMessageID.ToString();
        }

        //获取当前日期
        public static string GetPublishDate()
        {
            // Eight digits, matching the width SendMsg passes for PublishDate.
            return DateTime.Today.ToString("yyyyMMdd");
        }

        //获取当前时间
        public static string GetPublishTime()
        {
            // Ten digits, down to ten-thousandths of a second, e.g. 09:30:05.1234 gives
            // "0930051234".
            return DateTime.Now.ToString("HHmmssffff");
        }
        
        /// <summary>
        /// Empty hooks; SCSBaseMessage overrides both, one to build and send a request and the
        /// other to read a reply from ResultHandle.
        /// </summary>
        public virtual void SendMsg() { }
        public virtual void GetMsg() { }
        #endregion

        #region 静态方法

        public static int GetSCSRequestID()
        {
            lock (lock4RequestID)
            {
                // Incremented before returning, so the first ID handed out is 1; each value
                // becomes a RequestNO key in CallBackClass.SCSMsgList.
                m_scsRequestID++;
                return m_scsRequestID;
            }
        }
        public static int GetSSRequestID()
        {
            lock (lock4RequestID)
            {
                // Same pre-increment as the SCS counter, so the first SS ID is 1000001.
                m_ssRequestID++;
                return m_ssRequestID;
            }
        }

        //得到得回复消息
        public static string GetReponseMsg(string requestMsgType)
        {
            string s_ResponseType = "";
            // Each listed request code maps to the next even code, e.g. "G17" gives "G18"; any
            // other input, including T codes and null, falls to default and returns an empty
            // string.
            switch (requestMsgType)
            {
                case "G03":
                    s_ResponseType = "G04";
                    break;
                case "G05":
                    s_ResponseType = "G06";
                    break;
                case "G11":
                    s_ResponseType = "G12";
                    break;
                case "G13":
                    s_ResponseType = "G14";
                    break;
                case "G17":
                    s_ResponseType = "G18";
                    break;
                case "G19":
                    s_ResponseType = "G20";
                    break;
                case "G21":
                    s_ResponseType = "G22";
                    break;
                case "G23":
                    s_ResponseType = "G24";
                    break;
                case "G25":
                    s_ResponseType = "G26";
                    break;
                case "G29":
                    s_ResponseType = "G30";
                    break;
                case "G31":
                    s_ResponseType = "G32";
                    break;
                case "G35":
                    s_ResponseType = "G36";
                    break;
                case "G37":
                    s_ResponseType = "G38";
                    break;
                case "G41":
                    s_ResponseType = "G42";
                    break;
                case "G43":
                    s_ResponseType = "G44";
                    break;
                default:
                    break;
            }
            return s_ResponseType;
        }

        /// <summary>
        /// Creates the message object for a type name. Any name not listed gives null.
        /// </summary>
        public static BaseMessage_new GetMsgByName(String messageName)
        {
            BaseMessage_new message = null;
            // The fifteen G codes here are exactly the request codes GetReponseMsg maps to
            // replies; T codes come from the SSMessage namespace and have no reply mapping there.
            switch (messageName)
            {
                case "T01":
                    message = new SSMessage.T01();
                    break;
                case "T03":
                    message = new SSMessage.T03();
                    break;
                case "T05":
                    message = new SSMessage.T05();
                    break;
                case "T09":
                    message = new SSMessage.T09();
                    break;
                case "G03":
                    message = new G03();
                    break;
                case "G05":
                    message = new G05();
                    break;
                case "G11":
                    message = new G11();
                    break;
                case "G13":
                    message = new G13();
                    break;
                case "G17":
                    message = new G17();
                    break;
                case "G19":
                    message = new G19();
                    break;
                case "G21":
                    message = new G21();
                    break;
                case "G23":
                    message = new G23();
                    break;
                case "G25":
                    message = new G25();
                    break;
                case "G29":
                    message = new G29();
                    break;
                case "G31":
                    message = new G31();
                    break;
                case "G35":
                    message = new G35();
                    break;
                case "G37":
                    message = new G37();
                    break;
                case "G41":
                    message = new G41();
                    break;
                case "G43":
                    message = new G43();
                    break;
            }
            return message;
        }
        #endregion
    }
}
