using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Utils;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>The live table's jobs: filter, export to CSV.</summary>
    public sealed partial class MonitorTests
    {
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
        public void TheLiveTableIsExportedToACsvFileInItsColumnOrder()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            string file = Path.Combine(Path.GetTempPath(), "quotes-" + Guid.NewGuid() + ".csv");
            try
            {
                Assert.True(DTSTools.ExportToCsv(QuoteTable(), file));
                Assert.Equal(new[] { "Code,Name,Price", "600000,PFYH,10.5", "600036,ZSYH,35.2" }, File.ReadAllLines(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
