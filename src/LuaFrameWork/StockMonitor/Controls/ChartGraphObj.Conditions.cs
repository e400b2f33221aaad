using System.Collections.Generic;
using System.Drawing;
using DonetStock;
using LuaFrameWork.Server;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;

namespace StockMonitor.Controls
{
    /// <summary>
    /// The layout's field indexes ("2", or "2;" as the layout writes them) turned into the
    /// fields they name, and the layout's fonts into screen fonts.
    /// </summary>
    public partial class ChartGraphObj : ChartGraph, IEventListener, IDisplayGUIData
    {
        /// <summary>
        /// The name of the lay's field at this index; empty when there is none.
        /// </summary>
        public string GetConditionByIndex(string index, Lay lay)
        {
            Condition condition = ConditionAt(index, lay == null ? null : lay.Condition);
            return condition == null ? string.Empty : condition.Name;
        }

        /// <summary>
        /// The name the lay's field at this index is shown under (its own name without one).
        /// </summary>
        public string GetConditionDisplayNameByIndex(string index, Lay lay)
        {
            Condition condition = ConditionAt(index, lay == null ? null : lay.Condition);
            if (condition == null)
            {
                return string.Empty;
            }
            return string.IsNullOrEmpty(condition.ShowName) ? condition.Name : condition.ShowName;
        }

        /// <summary>
        /// The name of the chip distribution's field at this index.
        /// </summary>
        public string GetChipsConditionByIndex(string index, CustomChips chips)
        {
            Condition condition = ConditionAt(index, chips == null ? null : chips.Condition);
            return condition == null ? string.Empty : condition.Name;
        }

        private static Condition ConditionAt(string index, List<Condition> conditions)
        {
            if (conditions == null || index == null)
            {
                return null;
            }
            int i = DTSTools.ConvertToInt(index.Replace(";", "").Trim(), -1);
            return i >= 0 && i < conditions.Count ? conditions[i] : null;
        }

        public Font ProcessCustomFont(CustomFont customFont)
        {
            return StringHandler.ProcessCustomFont(customFont);
        }
    }
}
