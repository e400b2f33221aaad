using System;
using System.Windows.Forms;

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// A table column whose cells are edited with a spin box (the layout's spin columns): its range,
    /// step, decimal places and thousands separator go to each of its cells.
    /// </summary>
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell())
        {
        }

        private DataGridViewNumericUpDownCell Template
        {
            get { return (DataGridViewNumericUpDownCell)CellTemplate; }
        }

        public int DecimalPlaces
        {
            get { return Template.DecimalPlaces; }
            set { Template.DecimalPlaces = value; }
        }

        public decimal Increment
        {
            get { return Template.Increment; }
            set { Template.Increment = value; }
        }

        public decimal Minimum
        {
            get { return Template.Minimum; }
            set { Template.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return Template.Maximum; }
            set { Template.Maximum = value; }
        }

        public bool ThousandsSeparator
        {
            get { return Template.ThousandsSeparator; }
            set { Template.ThousandsSeparator = value; }
        }
    }

    /// <summary>
    /// A spin-box cell; RelyField keeps the value of the field its step depends on (a security's
    /// price tick), so the step is set again only when that value changes.
    /// </summary>
    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        public int DecimalPlaces;
        public decimal Increment = 1;
        public decimal Minimum;
        public decimal Maximum = 100;
        public bool ThousandsSeparator;
        public string RelyField = string.Empty;

        public override Type EditType
        {
            get { return typeof(NumericUpDownEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(decimal); }
        }

        public override object DefaultNewRowValue
        {
            get { return Minimum; }
        }

        public override object Clone()
        {
            DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
            cell.DecimalPlaces = DecimalPlaces;
            cell.Increment = Increment;
            cell.Minimum = Minimum;
            cell.Maximum = Maximum;
            cell.ThousandsSeparator = ThousandsSeparator;
            cell.RelyField = RelyField;
            return cell;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            NumericUpDownEditingControl control = (NumericUpDownEditingControl)DataGridView.EditingControl;
            control.DecimalPlaces = DecimalPlaces;
            control.Increment = Increment;
            control.Minimum = Minimum;
            control.Maximum = Maximum;
            control.ThousandsSeparator = ThousandsSeparator;
            decimal value;
            control.Value = decimal.TryParse(Convert.ToString(Value), out value) ? Math.Min(Maximum, Math.Max(Minimum, value)) : Minimum;
        }
    }

    /// <summary>
    /// The spin box a DataGridViewNumericUpDownCell is edited with.
    /// </summary>
    public class NumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Value.ToString(); }
            set
            {
                decimal number;
                if (decimal.TryParse(Convert.ToString(value), out number))
                {
                    Value = Math.Min(Maximum, Math.Max(Minimum, number));
                }
            }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                Select(0, Text.Length);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null)
            {
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
