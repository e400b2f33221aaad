/*
 * Adds table-filter tests to MonitorTests, sharing its monitor; filtered rows stay in the grid
 * with Visible off, so only visible rows' codes are compared.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LuaFrameWork.SMGui;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>The live table's jobs: filter.</summary>
    public sealed partial class MonitorTests
    {
        /// <summary>
        /// Codes of visible rows in grid order; Convert.ToString turns an empty cell into "".
        /// </summary>
        private string[] VisibleCodes()
        {
            return QuoteTable().Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => Convert.ToString(r.Cells["Code"].Value)).ToArray();
        }

        [Fact]
        public void TheLayoutScriptFiltersTheLiveTableAndDropsTheFilterAgain()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            LuaInterface.Lua lua = BaseForm.GetDialogWorkSpace(monitor.Guid).LuaTools.GetLuaVM();

            lua.DoString("AddTableFilter('Main.Quotes.QuoteTable', \"Name = 'ZSYH'\")");
            WaitFor(() => VisibleCodes().Length == 1);
            Assert.Equal(new[] { "600036" }, VisibleCodes());

            lua.DoString("DeleteTableFilter('Main.Quotes.QuoteTable', \"Name = 'ZSYH'\")");
            WaitFor(() => VisibleCodes().Length == 2);
            Assert.Equal(new[] { "600000", "600036" }, VisibleCodes());
        }

        [Fact]
        public void TheTablesRowFilterKeepsTheTermsJoinedByAndBeforeAnOr()
        {
            // Per the expected rows, & binds tighter than |: Price 5 stays hidden, 150 passes the
            // Or, and 15 passes both And terms.
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            ((LuaFrameWork.SMGui.CustomerControls.BaseDGV)QuoteTable()).TableInformation.RowFilter = "Price>10&Price<20|Price>100";
            LuaInterface.Lua lua = BaseForm.GetDialogWorkSpace(monitor.Guid).LuaTools.GetLuaVM();

            lua.DoString("InsertRowToTable('Main.Quotes.QuoteTable', {Code = '600004', Name = 'BYJC', Price = 5})");
            lua.DoString("InsertRowToTable('Main.Quotes.QuoteTable', {Code = '600009', Name = 'SHJC', Price = 150})");
            lua.DoString("InsertRowToTable('Main.Quotes.QuoteTable', {Code = '600010', Name = 'BTGF', Price = 15})");
            WaitFor(() => VisibleCodes().Contains("600010"));
            // Sorted because where the inserted rows land isn't checked.
            Assert.Equal(new[] { "600000", "600009", "600010", "600036" }, VisibleCodes().OrderBy(c => c).ToArray());
        }
    }
}
