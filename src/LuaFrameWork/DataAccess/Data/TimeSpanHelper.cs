/*
 * Appends one line per call to a fixed text file, giving a method name and the time between two
 * DateTime values in whole milliseconds.
 */
using System;
using System.IO;

namespace DataAccess.Data
{
    /// <summary>
    /// 该类用于服务器在执行特定方法的时候计时，
    /// 写log文件显示该方法的执行时间
    /// </summary>
    public class TimeSpanHelper
    {
        /// <summary>
        /// 用于方法执行时记日志
        /// </summary>
        /// <param name="methodName">方法名称</param>
        /// <param name="dtBegin">开始时间</param>
        /// <param name="dtEnd">结束时间</param>
        public static void writeLog(string methodName,DateTime dtBegin,DateTime dtEnd)
        {
            TimeSpan ts = dtEnd-dtBegin;

            using (StreamWriter w = new StreamWriter("D:\\timespane.txt", true))
            {
                // The cast truncates, so 12.9 ms is written as 12; an end before the begin gives a
                // negative count.
                w.WriteLine(string.Format("在方法{0} 中耗时{1} 毫秒",methodName,(long)ts.TotalMilliseconds));
            }
        }
    }
}
