/*
 * Grid column whose cells are buy/sell toggle cells, starting 22 pixels wide and user-resizable.
 * Its Tag must hold a CustomRedrawCell before the cells can paint.
 */
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary> 
    /// 买卖列类 
    /// </summary> 
    public class DataGridViewBuySellStateColumn : DataGridViewColumn
    {
        /// <summary> 
        /// 买卖列构造函数 
        /// </summary> 
        public DataGridViewBuySellStateColumn()
        {
            CellTemplate = new DataGridViewBuySellStateCell(); Width =22; this.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        }
    }
}
