/*
 * Static helpers that hand out client-side identifiers and format the local date and time as digit
 * strings. Two independent static counters back the identifiers.
 */
using System;

namespace LuaEditor.Messages
{
    public class CommonMessages
    {
        private static int m_clientRequestID = 0;

        private static int messageID;
        /// <summary>
        /// 取client 端唯一ID
        /// </summary>
        public static string GetClientMessage()
        {
            // Post-increment, so the first call returns "0", then "1", and so on.
            int tmp = messageID++;
            return tmp.ToString();
        }

        /// <summary>
        /// 取当前客户端日期
        /// </summary>
        public static string GetPublishDate()
        {
            // Eight digits: four-digit year, month, day.
            return DateTime.Today.ToString("yyyyMMdd");
        }

        /// <summary>
        /// 取当前客户端时间
        /// </summary>
        public static string GetPublishTime()
        {
            return DateTime.Now.ToString("HHmmssffff");
        }

        /// <summary>
        /// 客户端请求编号
        /// </summary>
        public static int GetClientRequestID()
        {
            // Pre-increment, so the first call returns 1 rather than 0.
            return ++m_clientRequestID;
        }

    }
}
