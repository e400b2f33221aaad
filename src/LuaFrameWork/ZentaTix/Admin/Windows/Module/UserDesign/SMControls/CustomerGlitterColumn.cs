/*
 * Defines a DataGridView column whose cells are CustomerGlitterCell instances and which keeps a
 * SortOrder value of its own that callers can read and set.
 */
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class CustomerGlitterColumn : DataGridViewColumn                    //继承于DataGridViewColumn
    {
        private SortOrder columnSortOrder;                                   //包含DataGridView列的排序顺序

        public SortOrder ColumnSortOrder
        {
            get { return columnSortOrder; }
            set { columnSortOrder = value; }
        }
        public CustomerGlitterColumn() : base(new CustomerGlitterCell()) //重写构造方法
        {
        }
        public override DataGridViewCell CellTemplate
        {
            set
            {
                // A non-null template is accepted only if its type is CustomerGlitterCell or a
                // type that CustomerGlitterCell derives from; null passes the check.
                if ((value != null) && !value.GetType().IsAssignableFrom(typeof(CustomerGlitterCell)))
                    throw new System.InvalidCastException("Must be a GlitterCell");
                base.CellTemplate = value;
            }
            get
            {
                return base.CellTemplate;
            }
        }

    }                   

}
