using System.ComponentModel;
using System.Windows.Forms;

namespace LuaFrameWork.SMGui.CustomerControls.BaseControl
{
    /// <summary>
    /// The base of the monitor's text inputs (NumberTxtFld, StockNumTdex, SubBitTextBox, ...).
    /// </summary>
    public class BaseTextBox : TextBox
    {
        public BaseTextBox()
        {
        }

        public BaseTextBox(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Called by an order entry when Enter is pressed in the box, before focus moves on as
        /// with Tab; a box that acts on Enter overrides it.
        /// </summary>
        public virtual void EnterKeyEvent()
        {
        }
    }

    /// <summary>
    /// The base of the monitor's drop-down lists (CustomerComboBox, the trader panels' lists).
    /// </summary>
    public class BaseComboBox : ComboBox
    {
        public BaseComboBox()
        {
        }

        public BaseComboBox(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>
    /// The trader panels' quantity and price spinner.
    /// </summary>
    public class BaseSpin : NewNumericUpDown
    {
        public BaseSpin()
        {
        }

        public BaseSpin(IContainer container)
        {
            container.Add(this);
        }
    }
}

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// The base of the monitor's numeric spinners (CustomerSpin, BaseSpin).
    /// </summary>
    public class NewNumericUpDown : NumericUpDown
    {
    }
}
