/*
 * Grid column whose cells are open/close toggle cells, 22 pixels wide and resizable. A
 * CustomRedrawCell in its Tag supplies their styling.
 */
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary> 
    /// 开平列类 
    /// </summary> 
    public class DataGridViewOpenCloseStateColumn : DataGridViewColumn
    {
        /// <summary> 
        /// 开平列构造函数 
        /// </summary> 
        public DataGridViewOpenCloseStateColumn ()
        {
            CellTemplate = new DataGridViewOpenCloseStateCell();
            Width = 22; this.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        }
    }
}
