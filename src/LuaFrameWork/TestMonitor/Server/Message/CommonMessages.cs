/*
 * Builds message stamps from the local clock. GetClientMessage joins "GU", an eight-digit yyyyMMdd
 * date and a ten-digit HHmmssffff time into 20 characters. The other two methods return the date
 * part and the time part separately.
 */
using System;

namespace TestMonitor.Server.Message
{
    public class CommonMessages
    {
        /// <summary>
        /// 获得客户系统下的ClientMessage。ClientMessage为"GU",后跟原日期原时间的毫秒数的字符串
        /// </summary>
        /// <returns></returns>
        public static string GetClientMessage()
        {
            string clientMessageID = "GU";
            clientMessageID += DateTime.Today.ToString("yyyyMMdd");
            // The ffff format adds four digits of ten-thousandths of a second after hours, minutes
            // and seconds, giving ten digits in all.
            clientMessageID += DateTime.Now.ToString("HHmmssffff");
            return clientMessageID;
        }

        //获取当前日期
        public static string GetPublishDate()
        {
            return DateTime.Today.ToString("yyyyMMdd");
        }

        //获取当前时间
        public static string GetPublishTime()
        {
            return DateTime.Now.ToString("HHmmssffff");           
        }
    }
}
