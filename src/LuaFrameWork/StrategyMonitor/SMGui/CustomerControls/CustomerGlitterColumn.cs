/*
 * Defines a DataGridView column whose cell template is a CustomerGlitterCell and which carries a
 * ColumnSortOrder value that the column itself only stores.
 */
using System;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class CustomerGlitterColumn : DataGridViewColumn
    {

        /// <summary>
        /// 排序方式
        /// </summary>
        private SortOrder columnSortOrder;
        /// <summary>
        /// 排序方式
        /// </summary>
        public SortOrder ColumnSortOrder
        {
            get { return columnSortOrder; }
            set { columnSortOrder = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public CustomerGlitterColumn()
            : base(new CustomerGlitterCell())
        {

        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template is passed through to the base; a non-null one of a type this
                // check rejects throws InvalidCastException before the base template is replaced.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(CustomerGlitterCell))) {
                    throw new InvalidCastException("Must be a GlitterCell");
                }
                base.CellTemplate = value;
            }
        }

        
    }
}
