using System;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
    // The trader-entry panels a lay of type 2 names (StandardTraderEntry, StandardTraderEntryBS,
    // WELROZOTraderEntry, CombinationTraderEntry). Each is the order entry of
    // ObviTiaTraderEntryPanel: the issue, price and quantity taken from the chosen row
    // (setDatasValue), the quotes and funds of the issue, and the "StandardTraderEntryOrderEntry"
    // in-event sent on buy or sell. The workspace keeps them apart by type (their dictionaries,
    // the tab's current panel, the pop-up size).

    public class StandardTraderEntryPanel : ObviTiaTraderEntryPanel
    {
        public StandardTraderEntryPanel(Lay layInfo, string guid)
            : base(layInfo, guid)
        {
        }

        /// <summary>Whether the panel can still take a row and be shown (it is not closed).</summary>
        public bool isCanShow()
        {
            return !IsDisposed;
        }
    }

    /// <summary>The standard entry with the buy/sell side chosen from the row.</summary>
    public class StandardTraderEntryPanelBS : StandardTraderEntryPanel
    {
        public StandardTraderEntryPanelBS(Lay layInfo, string guid)
            : base(layInfo, guid)
        {
        }
    }

    public class WELROZOTraderEntryPanel : StandardTraderEntryPanel
    {
        public WELROZOTraderEntryPanel(Lay layInfo, string guid)
            : base(layInfo, guid)
        {
        }
    }

    public class WELROZOTraderEntryPanel1 : WELROZOTraderEntryPanel
    {
        public WELROZOTraderEntryPanel1(Lay layInfo, string guid)
            : base(layInfo, guid)
        {
        }
    }

    public class CombinationTraderEntryPanel : StandardTraderEntryPanel
    {
        public CombinationTraderEntryPanel(Lay layInfo, string guid)
            : base(layInfo, guid)
        {
        }
    }
}
