namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    using System;
    using System.Windows.Forms;

    public class CustomerColumn : DataGridViewColumn
    {
        /// <summary>Cells of this column are CustomerGlitterCell (the table cell that flashes on change).</summary>
        public CustomerColumn()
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
                // IsAssignableFrom is called on the value's type, so CustomerGlitterCell and its base
                // types pass, a subclass of CustomerGlitterCell throws, and null is accepted.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(CustomerGlitterCell)))
                {
                    throw new System.InvalidCastException("Must be a GlitterCell");
                }

                base.CellTemplate = value;
            }
        }

    }
}
