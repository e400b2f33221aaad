/*
 * Moves a DataTable to and from CSV text in the system default encoding: DataImport reads a file
 * picked in an open dialog, and DataExport writes one picked in a save dialog. Split and Quote
 * follow the same rule: a cell holding a comma or quote is wrapped in quotes and its quotes
 * doubled, so commas and quotes in cells survive a write followed by a read. Each class is reached
 * through its static Instance.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace StrategyStudio.Common
{
    /// <summary>
    /// Reads a table from a CSV file the user picks; the first line holds the column names.
    /// </summary>
    public class DataImport
    {
        public static readonly DataImport Instance = new DataImport();

        /// <summary>
        /// Null when the user cancels.
        /// </summary>
        public DataTable Import2DataTable()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "CSV文件(*.csv)|*.csv" })
            {
                return dialog.ShowDialog() == DialogResult.OK ? Read(dialog.FileName) : null;
            }
        }

        public DataTable Read(string path)
        {
            DataTable table = new DataTable();
            string[] lines = File.ReadAllLines(path, Encoding.Default);
            if (lines.Length == 0) return table;
            // The first line gives the column names; a repeated name makes Columns.Add throw
            // DuplicateNameException.
            foreach (string name in Split(lines[0])) table.Columns.Add(name);
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Length == 0) continue;
                List<string> cells = Split(lines[i]);
                DataRow row = table.NewRow();
                // Cells past the last column are dropped, and columns with no cell stay DBNull.
                for (int c = 0; c < table.Columns.Count && c < cells.Count; c++) row[c] = cells[c];
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Splits one line on commas outside quotes. Example: a,"b,""c""" gives a and b,"c": the
        /// quoted comma is kept, and a doubled quote inside quotes yields one quote.
        /// </summary>
        private static List<string> Split(string line)
        {
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (quoted && ch == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
                else if (ch == '"') quoted = !quoted;
                else if (ch == ',' && !quoted) { cells.Add(cell.ToString()); cell.Length = 0; }
                else cell.Append(ch);
            }
            // The last cell is added even when empty, so "a," gives two cells and an empty string
            // gives one.
            cells.Add(cell.ToString());
            return cells;
        }
    }

    /// <summary>
    /// Writes a table to a CSV file the user picks.
    /// </summary>
    public class DataExport
    {
        public static readonly DataExport Instance = new DataExport();

        public void Export2File(DataTable table)
        {
            if (table == null) return;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV文件(*.csv)|*.csv" })
            {
                if (dialog.ShowDialog() == DialogResult.OK) Write(table, dialog.FileName);
            }
        }

        public void Write(DataTable table, string path)
        {
            StringBuilder sb = new StringBuilder();
            List<string> cells = new List<string>();
            foreach (DataColumn column in table.Columns) cells.Add(Quote(column.ColumnName));
            sb.AppendLine(string.Join(",", cells));
            foreach (DataRow row in table.Rows)
            {
                cells.Clear();
                // DBNull values are written as empty text.
                foreach (object value in row.ItemArray) cells.Add(Quote(value.ToString()));
                sb.AppendLine(string.Join(",", cells));
            }
            File.WriteAllText(path, sb.ToString(), Encoding.Default);
        }

        private static string Quote(string text)
        {
            // Example: say "hi" becomes "say ""hi"""; text without a comma, quote or line break is
            // written as it is.
            return text.IndexOfAny(new char[] { ',', '"', '\n', '\r' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}
