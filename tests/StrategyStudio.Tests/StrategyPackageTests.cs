/*
 * Round-trips a DataTable through DataExport.Instance.Write and DataImport.Instance.Read via a CSV
 * file in a new temp folder, checking that header names, a cell holding commas and quotes, an
 * empty cell and a leading-zero code come back unchanged.
 */
using System.Data;
using System.IO;
using StrategyStudio.Common;
using Xunit;

namespace StrategyStudio.Tests
{
    public class StrategyPackageTests
    {
        /// <summary>
        /// Makes a randomly named folder under the temp path; nothing here deletes it.
        /// </summary>
        private static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void ExportedTableReadsBackWithCommasQuotesAndEmptyCells()
        {
            DataTable table = new DataTable();
            table.Columns.Add("obj");
            table.Columns.Add("note");
            // A cell with a comma and embedded quotes must be quoted and escaped by the writer and
            // unescaped by the reader.
            table.Rows.Add("600000", "a,\"b\"");
            // Leading zeros and an empty cell on the second row.
            table.Rows.Add("000001", "");
            string file = Path.Combine(NewFolder(), "table.csv");

            DataExport.Instance.Write(table, file);
            DataTable read = DataImport.Instance.Read(file);

            Assert.Equal(new[] { "obj", "note" }, new[] { read.Columns[0].ColumnName, read.Columns[1].ColumnName });
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal("a,\"b\"", read.Rows[0]["note"]);
            // Compared as the string "000001", so the reader must keep the value as text rather
            // than a number.
            Assert.Equal("000001", read.Rows[1]["obj"]);
            Assert.Equal("", read.Rows[1]["note"]);
        }
    }
}
