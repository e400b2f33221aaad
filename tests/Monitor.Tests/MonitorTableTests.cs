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
    }
}
