namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    using System;
    using System.Windows.Forms;

    public class CustomerColumn : DataGridViewColumn
    {
        public CustomerColumn()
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
                // IsAssignableFrom is called on the value's type, so CustomerCell and its base
                // types pass, a subclass of CustomerCell throws, and null is accepted.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(CustomerCell)))
                {
                    throw new System.InvalidCastException("Must be a GlitterCell");
                }

                base.CellTemplate = value;
            }
        }

    }
}
