/*
 * Turns a text log into a DataTable with one row per entry. Entries are delimited by lines of
 * dashes. For each entry, it reads a pipe-separated header line for the revision and the date, and
 * takes the first message line.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace QuaveTro.Model
{
    /// <summary>
    /// 日志
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Revision
        /// </summary>
        public int Revision { get; set; }

        /// <summary>
        /// 提交日期
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 封装日志
        /// </summary>
        public static DataTable Encapsulation(string log)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Revision");
            dt.Columns.Add("Date");
            dt.Columns.Add("Message");

            string separation = "------------------------------------------------------------------------";
            string[] log_array = Regex.Split(log, separation);
            // Segments before the first separator and after the last are skipped, so a log shaped
            // "---A---B---" yields rows for A and B only.
            for (int i = 1; i < log_array.Length - 1; i++)
            {
                // The segment begins right after the separator, so nv[1] is the header line, nv[2]
                // is a blank line, and nv[3] is only the first line of the message.
                string[] nv = Regex.Split(log_array[i], "\n");
                string[] ntd = nv[1].Split('|');
                DataRow dr = dt.NewRow();
                // The first character is dropped, so a header field of "r42 " is stored as "42".
                dr["Revision"] = ntd[0].Trim().Substring(1);
                // This takes the 19 characters after the field's leading space, the width of a
                // yyyy-MM-dd HH:mm:ss timestamp.
                dr["Date"] = ntd[2].Substring(1, 19);
                dr["Message"] = nv[3].Trim();
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
