/*
 * Drives an authentication server through native EncapsulationDll calls over one shared TCP
 * connection. A single lazily created instance initializes the library, loads name/value settings
 * from the AUTHCONFIG_DH section of ClientConfig.xml, and takes the server host and port from its
 * IPPORT entry. Every request method first calls ConnectServer, then allocates a session, creates
 * a header with a function code, sets fields, runs the session and reads UI_FID_CODE, fetching
 * UI_FID_MESSAGE when that code is negative. The UI_FUNC_* methods take typed field values, which
 * SetParameters resolves by reflection, and return an AuthResult. AuthLogin stores the static main
 * token that ReConnect later sends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using System.Reflection;
using System.Xml;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Data;
using System.Windows.Forms;

namespace LuaFrameWork
{
    /// <summary>
    /// Settings and the server address live on the instance, but the connection handle and the
    /// tokens are static. Every instance therefore shares one connection and one set of tokens,
    /// while GetInstance hands out the one instance that it has initialized and configured.
    /// </summary>
    public class DingdianAuthHelper
    {
        /// <summary>
        /// Maps setting name to text and is filled by InitParameters from the child elements of the
        /// config section; when an element name repeats, the last text read wins. The public setter
        /// swaps the whole dictionary, which changes what GetParamterValueByName returns but not
        /// demoip or demoport, because those were copied once in GetInstance.
        /// </summary>
        private Dictionary<string, string> m_parameters = new Dictionary<string, string>();

        /// <summary>
        /// One logger for the type. Every native call's return value is written to it at Info
        /// level, so it is the main trace of what the server answered.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Assigned only in GetInstance, on its first call; it stays null until then.
        /// </summary>
        private static DingdianAuthHelper m_AuthHelper = null;
        /// <summary>
        /// Native connection handle shared by every instance and every request, where IntPtr.Zero
        /// means no connection yet. ConnectServer sets it, and once it is nonzero every later call
        /// reuses that handle without reconnecting.
        /// </summary>
        private static IntPtr m_Conn = IntPtr.Zero;

        /// <summary>
        /// 子令牌
        /// </summary>
        private static string m_sSubToken = "";

        /// <summary>
        /// 子令牌2
        /// </summary>
        private static string m_sSubToken2 = "";

        /// <summary>
        /// 主令牌
        /// </summary>
        private static string m_sMainToken = "";

        /// <summary>
        /// Default host, used until GetInstance finds a usable IPPORT setting; ConnectServer reads
        /// it each time it builds an address.
        /// </summary>
        public string demoip = "203.0.113.10";
        /// <summary>
        /// The port is kept as text because it is only formatted into the address string and never
        /// parsed.
        /// </summary>
        public string demoport = "9101";

        /// <summary>
        /// On the first call this creates the instance in a fixed order: native initialize, then
        /// config load, then address override. Later calls return the stored instance without
        /// rereading the config, so changes made to ClientConfig.xml after the first call are not
        /// picked up.
        /// </summary>
        public static DingdianAuthHelper GetInstance()
        {
            if (m_AuthHelper == null)
            {
                // The field is assigned before the configuration steps. That way the GetInstance
                // call below finds it non-null and returns this same object instead of starting a
                // second creation.
                m_AuthHelper = new DingdianAuthHelper();
                // The initialize result is only logged, and only after configuration; a failing
                // value does not stop the instance from being created.
                int ret = m_AuthHelper.Fix_Initialize();
                m_AuthHelper.InitParameters();
                // A missing IPPORT key yields the empty string, which splits into a single
                // element, so the defaults stay in place.
                string srvIPPort = DingdianAuthHelper.GetInstance().GetParamterValueByName("IPPORT");
                string[] srvParams = srvIPPort.Split(':');
                // Only an exact host:port pair is applied. For example, "authhost:9101" splits
                // into two parts and sets both fields, while a value with no colon, or with
                // several colons such as an IPv6 literal, gives one part or more than two and
                // leaves the defaults.
                if (srvParams.Length == 2)
                {
                    m_AuthHelper.demoip = srvParams[0];
                    m_AuthHelper.demoport = srvParams[1];
                }
                // This line is reached only if the config file loaded without throwing.
                log.InfoFormat("Fix_Initialize :{0}", ret);
            }

            return m_AuthHelper;
        }

        /// <summary>
        /// Exposes the live dictionary, not a copy, so callers that add or change entries affect
        /// later GetParamterValueByName lookups.
        /// </summary>
        public Dictionary<string, string> Parameters
        {
            get
            {
                return m_parameters;
            }
            set
            {
                m_parameters = value;
            }
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitParameters()
        {
            // XmlDocument.Load throws if the file is missing or not well-formed. Nothing here
            // catches that, so the exception propagates out of GetInstance.
            XmlDocument doc = new XmlDocument();
            // The path is built from the directory of the running executable, so the file must sit
            // beside the executable rather than in the current working directory.
            doc.Load(Application.StartupPath + "\\ClientConfig.xml");
            // The XPath is relative to the document, so it matches AUTHCONFIG_DH elements directly
            // under a root element named SOHS; if several match, only the first is read.
            XmlNodeList xNodeList = doc.SelectNodes("SOHS/AUTHCONFIG_DH");
            if (xNodeList.Count > 0)
            {
                // Every child node is taken, including comments, which are stored under the name
                // #comment. An element's InnerText also includes the text of any nested elements.
                foreach (XmlNode node in xNodeList[0].ChildNodes)
                {
                    m_parameters[node.Name] = node.InnerText;
                }
            }
        }

        /// <summary>
        /// 根据参数name获取参数value
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetParamterValueByName(string name)
        {
            // A missing name returns the empty string instead of throwing, so callers such as
            // GetInstance must treat that as not configured.
            if (m_parameters.ContainsKey(name))
            {
                return m_parameters[name];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Instance wrapper over the native library's one-time setup; only GetInstance calls it.
        /// </summary>
        private int Fix_Initialize()
        {
            return EncapsulationDll.Fix_Initialize();
        }

        /// <summary>
        /// Returns true when a handle already exists or a new connect succeeds, and false on a zero
        /// handle or any exception; every caller returns early on false before allocating a
        /// session. An existing nonzero handle is reported as connected without any check of the
        /// link.
        /// </summary>
        public bool ConnectServer()
        {
            try
            {
                // Fast path: any nonzero handle counts as connected, so only the first call, or a
                // call after failed connects, goes to the network.
                if (m_Conn!= IntPtr.Zero)
                {
                    return true;
                }

                int iRet = 0;

                if (m_Conn!=IntPtr.Zero)
                {
                    iRet = EncapsulationDll.Fix_Close(m_Conn);
                    log.InfoFormat("EncapsulationDll.Fix_Close :{0}", iRet);
                    m_Conn = IntPtr.Zero;
                }

                // Builds the address as host@port/tcp; for example, demoip "authhost" and demoport
                // "9101" give "authhost@9101/tcp".
                string sAddr = string.Format("{0}@{1}/tcp", demoip, demoport);
                log.InfoFormat("sAddr :{0}", sAddr);
                // The result goes straight into the shared field, so a failed attempt leaves it
                // zero and the next request tries again.
                m_Conn = EncapsulationDll.Fix_Connect(sAddr, "", "", 60);
                log.InfoFormat("EncapsulationDll.Fix_Connect :{0}", m_Conn);
                // A zero handle is the only failure signal checked here; it is logged together
                // with the address and reported as false.
                if (m_Conn == IntPtr.Zero)
                {
                    log.InfoFormat("连接服务器{0}失败!", sAddr);
                    return false;
                }
                return true;
            }
            catch(Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据字段名获取字段值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private int GetFieldValueByFieldName(string fieldName)
        {
            // Looks up a public field of EncapsulationDll by its exact name and returns its value
            // as an int, which is how SetParameters turns a dictionary key into a field id. An
            // unknown name gives a null FieldInfo, so the GetValue call below throws
            // NullReferenceException; SetParameters logs and rethrows it.
            FieldInfo fieldInfo = typeof(EncapsulationDll).GetField(fieldName);
            // For a static field the target argument is ignored, so passing the Type object works;
            // the boxed value is then turned into text.
            object obj = fieldInfo.GetValue(typeof(EncapsulationDll));
            int fieldValue = 0;
            // The value goes through its text form. A field holding 1234 becomes "1234" and parses
            // to 1234, while text that is not a whole number within int range leaves 0 with no
            // error.
            int.TryParse(obj.ToString(), out fieldValue);
            return fieldValue;
        }

        /// <summary>
        /// Writes each entry into the session and then runs it, so callers must call Fix_CreateHead
        /// first and read result fields only after this returns. Keys must be EncapsulationDll
        /// field names, DateType picks the native overload, and DataValue is converted through
        /// ToString.
        /// </summary>
        private IntPtr SetParameters(IntPtr sess, Dictionary<string, AuthDataType> parameters)
        {
            try
            {
                int iRet = 0;

                foreach (KeyValuePair<string, AuthDataType> kv in parameters)
                {
                    // N8 values are parsed as int and N9 values as long and then passed as double.
                    // Any other type code, including null, is sent as a string.
                    switch (kv.Value.DateType)
                    {
                        case "N8":
                            // int.Parse throws on text such as "", "12.5" or a value beyond int
                            // range. The exception reaches the catch below and ends the loop, so
                            // later fields are not set and Fix_Run is not called.
                            iRet = EncapsulationDll.Fix_SetItem(sess, GetFieldValueByFieldName(kv.Key), int.Parse(kv.Value.DataValue.ToString()));
                            break;
                        case "N9":
                            // Parsed as long and then widened to double. For example,
                            // "9007199254740993" parses, but as a double it becomes
                            // 9007199254740992, because a double holds only 53 bits of integer
                            // precision.
                            iRet = EncapsulationDll.Fix_SetItem(sess, GetFieldValueByFieldName(kv.Key), (double)long.Parse(kv.Value.DataValue.ToString()));
                            break;
                        default:
                            // Everything else is sent as text, including numbers whose type code
                            // is neither N8 nor N9.
                            iRet = EncapsulationDll.Fix_SetString(sess, GetFieldValueByFieldName(kv.Key), kv.Value.DataValue.ToString());
                            break;
                    }

                    // Logs each field name, type code, value and native return code; the return
                    // code is only logged and never stops the loop.
                    log.InfoFormat("Fix_SetItem,parameterName:{0};DataType:{1};DataValue:{2};Result:{3}", kv.Key, kv.Value.DateType, kv.Value.DataValue, iRet);
                }

                // Runs the request once, after all fields are set. Its return code is only logged;
                // callers judge success by reading UI_FID_CODE from the session.
                iRet = EncapsulationDll.Fix_Run(sess);
                log.InfoFormat("Fix_Run,Result:{0}", iRet);

                // Returns the same handle it was given, so callers that ignore the return value
                // lose nothing.
                return sess;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // None of the callers check the return value, so the exception goes on to the
                // caller's catch instead of leaving it to read UI_FID_CODE from an unrun session.
                throw;
            }
        }

        /// <summary>
        /// 获取APPID=1令牌
        /// </summary>
        public void AuthLogin()
        {
            // Logs in for APPID 1 with fixed field values and, when the server's code is not
            // negative, copies the main and sub tokens into the static fields. Nothing is
            // returned, so callers learn the outcome only from the log or from whether the token
            // fields changed.
            if (!ConnectServer())
            {
                return;
            }
            int iRet = 0;
            string outStr = "";
            string sTmp = "";
            // Starts at zero so the finally block has a defined value to release even when
            // allocation throws.
            IntPtr sess = IntPtr.Zero;
            try
            {
                // Each request gets its own session on the shared connection; only the session,
                // never the connection, is released at the end.
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                // The header must be created before any field is set, and its function code
                // selects which request the session carries.
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_AUTH);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                // APPID is sent as text here, while Connect sends it as a number.
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_APPID, "1");
                log.InfoFormat("EncapsulationDll.Fix_SetItem :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_UIDTYPE, 4);
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_UIDTYPE, (long)EncapsulationDll.UI_DICT_UIDTYPE_ZHH) :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_ZHH, "10000001");
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_ZHH, '10000001') :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_ZHLX, 1);
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_ZHLX, 1) :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_MMLX, 2);
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_MMLX, 2) :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_INPUTTYPE, "Z");
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_INPUTTYPE, 'Z') :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_CUSTORGID, "2300");
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_CUSTORGID, '2300') :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_NETADDR, "10.1.0.253");
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_NETADDR, '10.1.0.253') :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_ORGID, "2300");
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_ORGID, '2300') :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_OPERWAY, "1");
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_KD_OPERWAY, '1') :{0}", iRet);
                iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_MM, "<password>");
                log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_MM, '<password>') :{0}", iRet);
                // The request runs once, after all fields are set. Its return value is only
                // logged, and success is judged from UI_FID_CODE below.
                iRet = EncapsulationDll.Fix_Run(sess);
                log.InfoFormat("EncapsulationDll.Fix_Run(sess) :{0}", iRet);
                // Negative codes mean failure throughout this method; zero and positive codes take
                // the success path.
                long code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0) :{0}", code);
                if (code < 0)
                {
                    // On failure the server message is read with a capacity of 256 and logged. The
                    // early return still runs the finally block, so the session is released and
                    // the token fields keep their old values.
                    sTmp = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 256, 0);
                    log.InfoFormat("EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, outStr, 256, 0) :{0}", sTmp);
                    log.InfoFormat("验证错误，错误码: {0} 错误消息: {1}", code, outStr);
                    return;
                }
                // The native call writes straight into the static fields through ref, with 16
                // passed as the capacity for each token; ReConnect later sends m_sMainToken.
                sTmp = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_TOKEN, ref m_sMainToken, 16, 0);
                log.InfoFormat("EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_TOKEN, m_sMainToken, 16, 0) :{0}", sTmp);
                sTmp = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_SUB_TOKEN, ref m_sSubToken, 16, 0);
                log.InfoFormat("EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_SUB_TOKEN, m_sSubToken, 16, 0) :{0}", sTmp);
                // Reached only when the code was not negative and both token reads returned
                // without throwing.
                log.Info("验证APPID=1通过，已获取子令牌和主令牌");
            }
            catch (Exception ex)
            {
                // Any exception is only logged, which leaves the tokens as they were before the
                // call.
                log.Error(ex);
            }
            finally
            {
                // Release runs on every path out of the try, including the failure return and
                // exceptions.
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("EncapsulationDll.Fix_ReleaseSession(sess) :{0}", iRet);
            }
        }

        /// <summary>
        /// 通过令牌连接
        /// </summary>
        public void Connect()
        {
            // Sends a token-authentication request for APPID 1 on a new session and logs whether
            // the server accepted it. Only APPID is set, and the stored token fields are neither
            // sent nor changed here. The outcome goes only to the log; callers get no return
            // value.
            if (!ConnectServer())
            {
                return;
            }
            int iRet = 0;
            string outStr = "";
            string sTmp = "";
            IntPtr sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
            log.InfoFormat("EncapsulationDll.Fix_AllocateSession(m_Conn) :{0}", sess);
            iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_AUTH_BY_TOKEN);
            log.InfoFormat("EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_AUTH_BY_TOKEN) :{0}", iRet);
            // APPID goes in as the number 1 here, while AuthLogin sends it as text.
            iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_APPID, 1);
            log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_APPID, (long)1) :{0}", iRet);
          
            // Runs the request once; the result is judged from UI_FID_CODE, not from this return
            // value.
            iRet = EncapsulationDll.Fix_Run(sess);
            log.InfoFormat("EncapsulationDll.Fix_Run(sess) :{0}", iRet);
            long code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
            log.InfoFormat("EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0) :{0}", code);
            // A negative code means the server refused. The message is read with a capacity of 256
            // and logged, and the method returns.
            if (code < 0)
            {
                sTmp = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 256, 0);
                log.InfoFormat("EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, outStr, 256, 0) :{0}", sTmp);
                log.InfoFormat("APPID=1令牌认证失败: 错误码: {0} 错误信息: {1}", code, outStr);
                return;
            }
            log.Info("APPID=1令牌认证通过");
        }

        /// <summary>
        /// 重新获取Token
        /// </summary>
        public void ReConnect()
        {
            // Asks the server for an APPID 2 sub-token using the main token that AuthLogin stored.
            // On success it builds a URL with that sub-token as the ticket and starts notepad.exe
            // with it; otherwise it logs the server message. If AuthLogin has not succeeded,
            // m_sMainToken still holds its initial value, and that value is what gets sent.
            if (!ConnectServer())
            {
                return;
            }
            int iRet = 0;
            string outStr = "";
            string sTmp = "";
            IntPtr sess = IntPtr.Zero;
            sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
            log.InfoFormat("EncapsulationDll.Fix_AllocateSession(m_Conn) :{0}", sess);
            iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FID_TOKEN);
            log.InfoFormat("EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_GET_TOKEN) :{0}", iRet);
            iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_APPID, 2);
            log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_APPID, (long)2) :{0}", iRet);
            // Sends the main token stored by AuthLogin.
            iRet = EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_TOKEN, m_sMainToken);
            log.InfoFormat("EncapsulationDll.Fix_SetItem(sess, EncapsulationDll.UI_FID_TOKENN, m_sMainToken) :{0}", iRet);
            iRet = EncapsulationDll.Fix_Run(sess);
            log.InfoFormat("EncapsulationDll.Fix_Run(sess) :{0}", iRet);
            long code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
            log.InfoFormat("EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0) :{0}", code);
            // Unlike the other methods, only a code above zero counts as success here, so a code
            // of 0 takes the failure branch and logs the message.
            if (code > 0)
            {
                // The sub-token is read into its own static field, m_sSubToken2, which leaves the
                // APPID 1 sub-token untouched.
                sTmp = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_SUB_TOKEN, ref m_sSubToken2, 16, 0);
                log.InfoFormat("EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_SUB_TOKEN, m_sSubToken2, 16, 0) :{0}", iRet);
                // The token is percent-escaped for the query string; for example, "a+b/c" becomes
                // "a%2Bb%2Fc". A null token becomes an empty ticket.
                string service = string.Format("http://acas.example:8081/ACASLogin?service=2&zhlx=1&ticket={0}", Uri.EscapeDataString(m_sSubToken2 ?? ""));
                // Starts notepad.exe with the URL as its command-line argument.
                Process notepad = new Process();
                notepad.StartInfo.FileName = "notepad.exe ";
                notepad.StartInfo.Arguments = service;
                notepad.Start();
            }
            else
            {
                sTmp = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 256, 0);
                log.InfoFormat("EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, outStr, 256, 0) :{0}", sTmp);
                log.InfoFormat("获取APPID=2令牌认证失败: 错误码: {0} 错误信息: {1}", code, outStr);
            }
            // Release runs after either branch.
            iRet = EncapsulationDll.Fix_ReleaseSession(sess);
            log.InfoFormat("EncapsulationDll.Fix_ReleaseSession(sess) :{0}", iRet);


        }


        /// <summary>
        /// 通用身份认证
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_AUTH(Dictionary<string, AuthDataType> parameters)
        {
            // General authentication: sets the caller's fields under the UI_FUNC_AUTH header, then
            // returns the server code. ResultMessage carries the server message on failure or the
            // user id on success.
            log.Info("UI_FUNC_AUTH begin");
            AuthResult result = new AuthResult();
            // A connect failure is reported as code -1 with a fixed message, and no session is
            // allocated.
            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            // Stays zero until allocation succeeds, so the finally block always has a value to
            // pass to release.
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            try
            {
                // Allocates a new session on the shared connection for this one request.
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                int iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_AUTH);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                // The request runs inside SetParameters, so result fields can be read right after
                // it.
                SetParameters(sess, parameters);
                long code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_AUTH UI_FID_CODE:{0}", code);
                // The raw server code is copied before branching, so callers can apply their own
                // test.
                result.ResultCode = code;
                if (code < 0)
                {
                    // The message is read with a capacity of 255, while AuthLogin uses 256.
                    EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_AUTH UI_FID_MESSAGE:{0}", outStr);
                    result.ResultMessage = outStr;
                }
                else
                {
                    // On success the user id is read with a capacity of 12 and returned in
                    // ResultMessage, the same field that carries error text on failure, so callers
                    // must check ResultCode to tell the two apart.
                    EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_USERID, ref outStr, 12, 0);
                    log.InfoFormat("UI_FUNC_AUTH UI_FID_USERID:{0}", outStr);
                    result.ResultMessage = outStr;
                }
                return result;
            }
            catch (Exception ex)
            {
                // ResultMessage becomes "-1", while ResultCode keeps whatever it held when the
                // exception was thrown; that is the server code if the exception came after the
                // code was read.
                log.Error(ex);
                result.ResultMessage = "-1";
                return result;
            }
            finally
            {                
                // Runs on every path after ConnectServer succeeded, including the catch, and
                // releases whatever handle sess holds at that point.
                int iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_AUTH Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 动态口令查询
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_QUERY_DYNAMICCODE(Dictionary<string, AuthDataType> parameters)
        {
            // Queries a user's dynamic token. On success it builds both readable multi-line text
            // in Data and a dictionary of raw values in DataList, keyed by the field constant
            // names.
            log.Info("UI_FUNC_QUERY_DYNAMICCODE begin");
            AuthResult result = new AuthResult();

            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            string sResult = "";
            int iRet = 0;
            try
            {
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                // The function code here selects the query request; the steps up to the code check
                // mirror UI_FUNC_AUTH.
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_QUERY_DYNAMICCODE);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);
                StringBuilder sb = new StringBuilder();
                // The keys added below are all distinct, so Dictionary.Add cannot throw on a
                // repeated key.
                var data = new Dictionary<string, string>();
                long code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE UI_FID_CODE:{0}", code);
                result.ResultCode = code;
                // On failure only ResultMessage is filled: Data still receives the empty text from
                // sb, and DataList is left unset.
                if (code < 0)
                {
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE UI_FID_MESSAGE:{0} RESULT:{1}", outStr, sResult);
                    result.ResultMessage = outStr;
                }
                else
                {
                    // outStr is reused for every read, so each value must be copied into sb and
                    // data before the next call overwrites it. The capacity argument differs from
                    // field to field.
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_DYNAMIC_CODE_SN, ref outStr, 20, 0);
                    log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE UI_FID_DYNAMIC_CODE_SN:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("动态令牌序列号:{0}", outStr));
                    data.Add("UI_FID_DYNAMIC_CODE_SN", outStr);
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_DYNAMIC_CODE_PDATA, ref outStr, 20, 0);
                    // The seed data is masked in the log but still goes into Data and DataList in
                    // full, so whatever shows or stores the result sees it.
                    log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE UI_FID_DYNAMIC_CODE_PDATA:{0}", "******");
                    sb.AppendLine(string.Format("动态令牌种子数据:{0}", outStr));
                    data.Add("UI_FID_DYNAMIC_CODE_PDATA", outStr);
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_USERID, ref outStr, 12, 0);
                    log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE UI_FID_USERID:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("用户号:{0}", outStr));
                    data.Add("UI_FID_USERID", outStr);
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_ZT, ref outStr, 8, 0);
                    log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE UI_FID_ZT:{0} RESULT:{1}", outStr, sResult);
                    string type = "未知";
                    // Maps the status text to a label: "1" enabled, "2" reported lost, "4"
                    // scrapped and "5" disabled. Anything else, such as "3" or an empty read,
                    // shows as unknown, and DataList keeps the raw text.
                    switch (outStr)
                    {
                        case "1":
                            type = "启用";
                            break;
                        case "2":
                            type = "挂失";
                            break;
                        case "4":
                            type = "报废";
                            break;
                        case "5":
                            type = "停用";
                            break;
                        default:
                            type = "未知";
                            break;
                    }
                    sb.AppendLine(string.Format("状态:{0}", type));
                    data.Add("UI_FID_ZT", outStr);
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_DYNAMIC_CODE, ref outStr, 8, 0);
                    // Like the seed, the code value is masked only in this log line.
                    log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE UI_FID_DYNAMIC_CODE:{0} RESULT:{1}", "******", sResult);
                    sb.AppendLine(string.Format("临时动态口令值:{0}", outStr));
                    data.Add("UI_FID_DYNAMIC_CODE", outStr);
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_DYNAMIC_CODE_EXPIRY, ref outStr, 14, 0);
                    log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE UI_FID_DYNAMIC_CODE_EXPIRY:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("临时动态口令值过期时间:{0}", outStr));
                    data.Add("UI_FID_DYNAMIC_CODE_EXPIRY", outStr);
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_DYNAMIC_CODE_PERIOD, ref outStr, 14, 0);
                    log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE UI_FID_DYNAMIC_CODE_PERIOD:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("动态令牌有效期:{0}", outStr));
                    data.Add("UI_FID_DYNAMIC_CODE_PERIOD", outStr);
                    // DataList is set only on this success path.
                    result.DataList = data;
                }
                // Data holds one line per field, each ended by AppendLine's newline.
                result.Data = sb.ToString();
                return result;
            }
            catch (Exception ex)
            {
                // On an exception Data is reset to the empty string; ResultCode keeps whatever was
                // set before the exception, and DataList stays unset because it is assigned only
                // at the end.
                log.Error(ex);
                result.Data = "";
                return result;
            }
            finally
            {
                // Release runs after the return value is fixed, on success, failure and exception
                // paths alike.
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_QUERY_DYNAMICCODE Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 动态口令修改
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_MODIFY_DYNAMICCODE(Dictionary<string, AuthDataType> parameters)
        {
            // Changes a user's dynamic token. Only the server code, plus its message when
            // negative, comes back; no data fields are read on success.
            log.Info("UI_FUNC_MODIFY_DYNAMICCODE begin");
            AuthResult result = new AuthResult();
            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            string sResult = "";
            int iRet = 0;
            try
            {
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_MODIFY_DYNAMICCODE);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);
                long code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_MODIFY_DYNAMICCODE Fix_GetLong:{0}", code);
                result.ResultCode = code;
                if (code < 0)
                {
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_MODIFY_DYNAMICCODE UI_FID_MESSAGE:{0}  RESULT:{1}", outStr, sResult);
                    result.ResultMessage = outStr;
                }
                return result;
            }
            catch (Exception ex)
            {
                // The exception is only logged; the result keeps whatever ResultCode was set
                // before it, and this method sets no message.
                log.Error(ex);
                return result;
            }
            finally
            {                
                // Releases the session on every path after the connect check.
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_MODIFY_DYNAMICCODE Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 动态口令重新同步
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_SYNC_DYNAMICCODE(Dictionary<string, AuthDataType> parameters)
        {
            // Resynchronizes a dynamic token, using the same request steps and result fields as
            // the modify method.
            log.Info("UI_FUNC_SYNC_DYNAMICCODE begin");
            AuthResult result = new AuthResult();

            // The connect-failure path in this method sets ResultCode to -1, like the other
            // methods.
            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            string sResult = "";
            int iRet = 0;
            try
            {
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_SYNC_DYNAMICCODE);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);
                long code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_SYNC_DYNAMICCODE Fix_GetLong:{0}", code);
                result.ResultCode = code;
                if (code < 0)
                {
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_SYNC_DYNAMICCODE UI_FID_MESSAGE:{0}  RESULT:{1}", outStr, sResult);
                    result.ResultMessage = outStr;
                }
                return result;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Unlike the modify method, an exception here also sets ResultMessage to "-1".
                result.ResultMessage = "-1";
                return result;
            }
            finally
            {
                
                // Releases the session on every path after the connect check.
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_SYNC_DYNAMICCODE Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 动态口令绑定
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_BIND_DYNAMICCODE(Dictionary<string, AuthDataType> parameters)
        {
            // Binds a dynamic token to a user and returns the server code, plus its message when
            // the code is negative.
            log.Info("UI_FUNC_BIND_DYNAMICCODE begin");
            AuthResult result = new AuthResult();

            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            string sResult = "";
            int iRet = 0;

            try
            {
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_BIND_DYNAMICCODE);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);
                long code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_BIND_DYNAMICCODE Fix_GetLong:{0}", code);
                result.ResultCode = code;
                if (code < 0)
                {
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_BIND_DYNAMICCODE UI_FID_MESSAGE:{0}  RESULT:{1}", outStr, sResult);
                    result.ResultMessage = outStr;
                }
                return result;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Exceptions are only logged, and the result is returned as far as it was filled.
                return result;
            }
            finally
            {
                
                // Releases the session on every path after the connect check.
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_BIND_DYNAMICCODE Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 用户查询
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_USER_QUERY(Dictionary<string, AuthDataType> parameters)
        {
            // Queries a user's details. The server code goes into ResultCode; on success readable
            // lines go into Data, while only the name and status values go into DataList.
            log.Info("UI_FUNC_USER_QUERY begin");
            AuthResult result = new AuthResult();
            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            string sResult = "";
            // Holds the server result first and is then reused for the numeric fields read on
            // success. ResultCode is copied before that reuse, so it keeps the server result.
            long code = 0;
            int iRet = 0;
            try
            {
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_USER_QUERY);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);
                code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_CODE:{0}", code);
                result.ResultCode = code;
                StringBuilder sb = new StringBuilder();
                var data = new Dictionary<string, string>();
                if (code < 0)
                {
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_MESSAGE:{0}", outStr);
                    result.ResultMessage = outStr;
                }
                else
                {
                    // The name field is read here with a capacity of 12 and stored under the key
                    // UI_FID_USERID, then read again below with a capacity of 80 under
                    // UI_FID_NAME, so both keys hold name text.
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_NAME, ref outStr, 12, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_NAME:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("姓名:{0}", outStr));
                    data.Add("UI_FID_USERID", outStr);

                    // The KHRQ value is read into code and only logged; it appears in neither Data
                    // nor DataList.
                    code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_KHRQ, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_KHRQ:{0}", code);
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_NAME, ref outStr, 80, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_NAME:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("用户名:{0}", outStr));
                    data.Add("UI_FID_NAME", outStr);
                    // Status is read as a number here, while the dynamic-code query reads it as
                    // text and maps it to a label. DataList gets its decimal text; for example, 1
                    // becomes "1".
                    code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_ZT, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_ZT:{0}", code);
                    sb.AppendLine(string.Format("用户状态:{0}", code));
                    data.Add("UI_FID_ZT", code.ToString());
                    // Email, mobile, nickname, id type, id number, user type and APPID, from here
                    // on, go only into the Data text and not into DataList.
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_EMAIL, ref outStr, 50, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_EMAIL:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("电子邮件:{0}", outStr));
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MOBILE, ref outStr, 20, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_MOBILE:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("移动电话:{0}", outStr));
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_NICKNAME, ref outStr, 20, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_NICKNAME:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("用户昵称:{0}", outStr));
                    code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_ZJLX, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_ZJLX:{0}", code);
                    sb.AppendLine(string.Format("证件类型:{0}", code));
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_ZJH, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_ZJH:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("证件号:{0}", outStr));
                    code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_USERTYPE, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_USERTYPE:{0}", code);
                    sb.AppendLine(string.Format("用户类型:{0}", code));
                    // APPID is read back as text with a capacity of 255.
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_APPID, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_USER_QUERY UI_FID_APPID:{0} RESULT:{1}", outStr, sResult);
                    sb.AppendLine(string.Format("应用系统ID:{0}", outStr));
                    result.DataList = data;

                }
                // On failure Data is the empty text and DataList stays unset.
                result.Data = sb.ToString();
                return result;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Data is cleared on an exception, while ResultCode keeps the server code if it
                // was already read.
                result.Data = "";
                return result;
            }
            finally
            {
                
                // Releases the session on every path after the connect check.
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_USER_QUERY Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 用户添加
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_USER_ADD(Dictionary<string, AuthDataType> parameters)
        { 
            // Adds a user from the given fields; success returns only the server code.
            log.Info("UI_FUNC_USER_ADD begin");
            AuthResult result = new AuthResult();
            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            long code = 0;
            int iRet = 0;
            try
            {
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_USER_ADD);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);                
                code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_USER_ADD UI_FID_CODE:{0}", code);
                result.ResultCode = code;
                if (code < 0)
                {
                    EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_USER_ADD UI_FID_MESSAGE:{0}", outStr);
                    result.ResultMessage = outStr;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the result is returned as far as it was filled.
                log.Error(ex);
                return result;
            }
            finally
            {
                
                // Releases the session on every path after the connect check.
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_USER_ADD Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 用户删除
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_USER_DEL(Dictionary<string, AuthDataType> parameters)
        {
            // Deletes a user, following the same steps and result fields as the add method.
            log.Info("UI_FUNC_USER_DEL begin");
            AuthResult result = new AuthResult();
            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            long code = 0;
            int iRet = 0;
            try
            {
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_USER_DEL);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);
                code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                // The log lines in this method carry the UI_FUNC_USER_ADD label, so searching the
                // log for the delete label finds only the begin entry.
                log.InfoFormat("UI_FUNC_USER_ADD UI_FID_CODE:{0}", code);
                result.ResultCode = code;
                if (code < 0)
                {
                    EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_USER_ADD UI_FID_MESSAGE:{0}", outStr);
                    result.ResultMessage = outStr;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the result is returned as far as it was filled.
                log.Error(ex);
                return result;
            }
            finally
            {
                
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_USER_ADD Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 动态口令解除绑定
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_UNBIND_DYNAMICCODE(Dictionary<string, AuthDataType> parameters)
        {
            // Unbinds a dynamic token from a user and returns the server code, plus its message
            // when the code is negative.
            log.Info("UI_FUNC_UNBIND_DYNAMICCODE begin");

            AuthResult result = new AuthResult();

            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            string sResult = "";
            int iRet = 0;         

            try
            {
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_UNBIND_DYNAMICCODE);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);
                long code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_UNBIND_DYNAMICCODE Fix_GetLong:{0}", code);
                result.ResultCode = code;
                if (code < 0)
                {
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_UNBIND_DYNAMICCODE UI_FID_MESSAGE:{0}  RESULT:{1}", outStr, sResult);
                    result.ResultMessage = outStr;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the result is returned as far as it was filled.
                log.Error(ex);
                return result;
            }
            finally
            {
                
                // Releases the session on every path after the connect check.
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_UNBIND_DYNAMICCODE Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 设置手机临时动态口令   
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_SET_DYNAMICTEMPCODE(Dictionary<string, AuthDataType> parameters)
        {
            // Sets a temporary dynamic code for a mobile phone from the given fields; only the
            // server code and any failure message come back.
            log.Info("UI_FUNC_SET_DYNAMICTEMPCODE begin");
            AuthResult result = new AuthResult();

            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            long code = 0;
            int iRet = 0;
            try
            {
                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_SET_DYNAMICTEMPCODE);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);                
                code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_SET_DYNAMICTEMPCODE UI_FID_CODE:{0}", code);
                result.ResultCode = code;
                if (code < 0)
                {
                    EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_SET_DYNAMICTEMPCODE UI_FID_MESSAGE:{0}", outStr);
                    result.ResultMessage = outStr;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the result is returned as far as it was filled.
                log.Error(ex);
                return result;
            }
            finally
            {
                
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_SET_DYNAMICTEMPCODE Fix_ReleaseSession :{0}", iRet);
            }
        }

        /// <summary>
        /// 从RA服务器获取临时动态口令
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public AuthResult UI_FUNC_GET_DYNAMICTEMPCODE(Dictionary<string, AuthDataType> parameters)
        {
            // Fetches a temporary dynamic code from the server. On success it returns the code
            // both in Data, as one line, and in DataList under UI_FID_DYNAMIC_CODE.
            log.Info("UI_FUNC_GET_DYNAMICTEMPCODE begin");
            AuthResult result = new AuthResult();
            if (!ConnectServer())
            {
                result.ResultCode = -1;
                result.ResultMessage = "连接服务器失败!";
                return result;
            }
            IntPtr sess = IntPtr.Zero;
            string outStr = "";
            long code = 0;
            string sResult = "";
            int iRet = 0;
            try
            {

                sess = EncapsulationDll.Fix_AllocateSession(m_Conn);
                log.InfoFormat("EncapsulationDll.Fix_AllocateSession :{0}", sess);
                iRet = EncapsulationDll.Fix_CreateHead(sess, EncapsulationDll.UI_FUNC_GET_DYNAMICTEMPCODE);
                log.InfoFormat("EncapsulationDll.Fix_CreateHead :{0}", iRet);
                SetParameters(sess, parameters);
                StringBuilder sb = new StringBuilder();
                var data = new Dictionary<string, string>();
                code = EncapsulationDll.Fix_GetLong(sess, EncapsulationDll.UI_FID_CODE, 0);
                log.InfoFormat("UI_FUNC_GET_DYNAMICTEMPCODE UI_FID_CODE:{0}", code);
                result.ResultCode = code;
                if (code < 0)
                {
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_MESSAGE, ref outStr, 255, 0);
                    log.InfoFormat("UI_FUNC_GET_DYNAMICTEMPCODE UI_FID_MESSAGE:{0}", outStr);
                    result.ResultMessage = outStr;
                }
                else
                {
                    // Read with a capacity of 6 and masked only in the log; the value itself is
                    // returned in full.
                    sResult = EncapsulationDll.Fix_GetItem(sess, EncapsulationDll.UI_FID_DYNAMIC_CODE, ref outStr, 6, 0);
                    log.InfoFormat("UI_FUNC_GET_DYNAMICTEMPCODE UI_FID_DYNAMIC_CODE:{0} RESULT:{1}", "******", sResult);
                    sb.AppendLine(string.Format("临时动态口令值:{0}", outStr));
                    data.Add("UI_FID_DYNAMIC_CODE", outStr);
                    result.DataList = data;
                }

                // On failure Data is the empty text from the unused builder.
                result.Data = sb.ToString();
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and Data and DataList stay unset unless they were
                // already assigned.
                log.Error(ex);
                return result;
            }
            finally
            {
                
                // Releases the session on every path after the connect check.
                iRet = EncapsulationDll.Fix_ReleaseSession(sess);
                log.InfoFormat("UI_FUNC_GET_DYNAMICTEMPCODE Fix_ReleaseSession :{0}", iRet);
            }
        }
    }
}
