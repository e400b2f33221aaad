/*
 * Writes issue-market tables into the DB cache folder and reads them back. The tests check row
 * contents, that a read replaces a table's rows, that markup characters survive, and that
 * GetDataTable keeps a last-timestamp mark. The config directory is static on CallBackClass, so
 * each test points it at a fresh temp folder and resets it afterwards, and the "DBDirectory"
 * collection keeps these tests from running alongside others in that collection.
 */
using System;
using System.Data;
using System.IO;
using DataAccess.Data;
using LuaFrameWork;
using Xunit;

namespace DataAccess.Tests
{
    /// <summary>The reference data kept in DB\*.xml under the environment's folder, and the
    /// timestamps its incremental sync starts from (DTSDynamicConfig.xml beside it).</summary>
    [Collection("DBDirectory")]
    public class LocalCacheTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DataAccessTests_" + Guid.NewGuid().ToString("N"));

        public LocalCacheTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "DB"));
            // CacheFile and the timestamp store resolve their paths from this static value, so it
            // must be set before any write.
            CallBackClass.VELRITORConfigDirectory = dir;
        }

        public void Dispose()
        {
            CallBackClass.VELRITORConfigDirectory = string.Empty;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Row values follow GetIssueMarketTable's column order: issue code, market code, market
        /// system code, EvenLot, then a timestamp string.
        /// </summary>
        private static DataTable IssueMarkets(params object[][] rows)
        {
            DataTable dt = GetDataTable.GetIssueMarketTable();
            foreach (object[] row in rows)
            {
                dt.Rows.Add(row);
            }
            return dt;
        }

        [Fact]
        public void LocalIssueMarketDataIsReadFromTheCacheAndItsNewestTimeStampKept()
        {
            // The rows cover three timestamps: a well-formed one, one with a colon before the
            // milliseconds, and one that is not a time.
            CommonData.SetDataToXml(IssueMarkets(
                new object[] { "600000", "SH", "1", 100, "2024-03-01 09:30:00.000" },
                new object[] { "000001", "SZ", "2", DBNull.Value, "2024-03-05 15:00:00:250" },
                new object[] { "510050", "SH", "1", 200, "not a time" }), BaseDataAccess.CacheFile("IssueMarketTable"));

            DataTable dt = new IssueMarketTableAccess().QueryTableSyncDBData(IntPtr.Zero, "", false);

            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("SZ", dt.Rows[1]["MarketCode"]);
            Assert.Equal(100, dt.Rows[0]["EvenLot"]);
            Assert.Equal(DBNull.Value, dt.Rows[1]["EvenLot"]);
            // The mark is the newest time, normalised to "yyyy-MM-dd HH:mm:ss.fff": "15:00:00:250"
            // becomes "15:00:00.250", and the unparseable row does not stop the scan.
            Assert.Equal("2024-03-05 15:00:00.250", GetDataTable.GetLastTimeStamp("IssueMarketTable"));
        }

        [Fact]
        public void ReadingTheCacheReplacesTheRowsATableHeld()
        {
            string file = BaseDataAccess.CacheFile("MarketCodeTable");
            CommonData.SetDataToXml(IssueMarkets(new object[] { "600000", "SH", "1", 100, "" }), file);
            // The table starts with two rows that are not in the file.
            DataTable dt = IssueMarkets(new object[] { "old", "XX", "9", 1, "" }, new object[] { "old2", "XX", "9", 1, "" });

            new IssueMarketTableAccess().GetDateTableData(ref dt, file);

            // Reading left one row, so the two old rows were replaced, not appended to.
            Assert.Single(dt.Rows);
            Assert.Equal("600000", dt.Rows[0]["IssueCode"]);
        }

        [Fact]
        public void ACachedValueWithMarkupCharactersIsReadBackAsWritten()
        {
            string file = BaseDataAccess.CacheFile("IssueMarketTable");
            // The characters < and & in a value are written and read back without change.
            CommonData.SetDataToXml(IssueMarkets(new object[] { "600000", "SH", "A<B&C", 100, "" }), file);
            DataTable dt = IssueMarkets();

            new IssueMarketTableAccess().GetDateTableData(ref dt, file);

            Assert.Single(dt.Rows);
            Assert.Equal("A<B&C", dt.Rows[0]["MarketSystemCode"]);
        }

        [Fact]
        public void AMarkIsOnlyKeptForARowWithATimeStampAndUnknownTablesStartEmpty()
        {
            // A table that has never been marked returns an empty string.
            Assert.Equal("", GetDataTable.GetLastTimeStamp("RightsChangeTableAll"));

            GetDataTable.SetLastTimeStamp(IssueMarkets(new object[] { "1", "SH", "1", 1, "2023-12-31 23:59:59" }), "RightsChangeTableAll");
            // An empty table does not clear the mark set by the call before it.
            GetDataTable.SetLastTimeStamp(IssueMarkets(), "RightsChangeTableAll");

            // A time without milliseconds is stored with ".000" added.
            Assert.Equal("2023-12-31 23:59:59.000", GetDataTable.GetLastTimeStamp("RightsChangeTableAll"));
        }
    }
}
