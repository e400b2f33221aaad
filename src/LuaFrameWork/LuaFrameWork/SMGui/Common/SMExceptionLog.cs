/*
 * Formats class, method and exception details into one semicolon-separated line and writes it at
 * Debug level through one static logger, so nothing appears when the configured level is above
 * Debug. For class A, method B and text C, the string overload writes
 * "[StrategyMonitor]ClassName:A;MethodName:B;Message:C;".
 */
using System;
using System.Reflection;
using System.Text;
using log4net;

namespace LuaFrameWork.SMGui.Common
{
    public class SMExceptionLog
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void RecordExceptionLog(string className, string methodName, string ex)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[StrategyMonitor]");
            builder.Append("ClassName:" + className + ";");
            builder.Append("MethodName:" + methodName + ";");
            builder.Append("Message:" + ex + ";");
            log.Debug(builder.ToString());
        }

        /// <summary>
        /// Adds the stack trace and source after the message; a null ex throws
        /// NullReferenceException.
        /// </summary>
        public static void RecordExceptionLog(string className, string methodName, Exception ex)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[StrategyMonitor]");
            builder.Append("ClassName:" + className + ";");
            builder.Append("MethodName:" + methodName + ";");
            builder.Append("Message:" + ex.Message + ";");
            builder.Append("StackTrace:" + ex.StackTrace + ";");
            builder.Append("Source:" + ex.Source);
            log.Debug(builder.ToString());
        }

        /// <summary>
        /// Tagged [DTSClient], this variant leaves out the method name. It adds the
        /// InnerException's message and stack trace when one is present, one level deep.
        /// </summary>
        public static void RecordDTSClientExceptionLog(string className, Exception ex)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[DTSClient]");
            builder.Append("ClassName:" + className + ";");
            builder.Append("Message:" + ex.Message + ";");
            builder.Append("StackTrace:" + ex.StackTrace + ";");
            if (ex.InnerException != null)
            {
                builder.Append("InnerException.Message:" + ex.InnerException.Message + ";");
                builder.Append("InnerException.StackTrace:" + ex.InnerException.StackTrace + ";");
            }
            builder.Append("Source:" + ex.Source);
            log.Debug(builder.ToString());
        }

        /// <summary>
        /// Writes only while CallBackClass.IsNeedLogs is true.
        /// </summary>
        public static void LogAccordingByConfig(string message)
        {
            if (CallBackClass.IsNeedLogs)
            {
                log.Debug(message);
            }
        }
    }
}
