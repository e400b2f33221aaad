/*
 * Turns newline-separated text into a DataTable with a single "Name" column, with one row for each
 * non-blank line.
 */
using System.Data;

namespace QuaveTro.Model
{
    /// <summary>
    /// 列表项
    /// </summary>
    public class Info
    {
        /// <summary>
        /// 名称，文件夹以 / 结尾
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 封装列表：每行一个名称
        /// </summary>
        public static DataTable Encapsulation(string list)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            // A null list gives an empty table. Each line is trimmed, which drops a trailing \r
            // and surrounding spaces, and blank lines are skipped. For example, "a/\r\n\r\nb"
            // gives the rows "a/" and "b".
            foreach (string line in (list ?? string.Empty).Split('\n'))
            {
                string name = line.Trim();
                if (name.Length > 0)
                {
                    DataRow dr = dt.NewRow();
                    dr["Name"] = name;
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
    }
}
