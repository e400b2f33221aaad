using System.ComponentModel;
using System.Drawing;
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

        private Color arrowColor = Color.Empty;
        private Color borderColor = Color.Empty;

        /// <summary>The colour of the up and down arrows; Color.Empty keeps the system's.</summary>
        public Color ArrowColor
        {
            get { return arrowColor; }
            set
            {
                arrowColor = value;
                if (Controls.Count > 0 && value != Color.Empty)
                {
                    Controls[0].ForeColor = value;
                }
            }
        }

        /// <summary>The back colour of the box and its arrows; Color.Empty keeps the system's.</summary>
        public Color BaseColor
        {
            get { return BackColor; }
            set
            {
                if (value != Color.Empty)
                {
                    BackColor = value;
                    if (Controls.Count > 0)
                    {
                        Controls[0].BackColor = value;
                    }
                }
            }
        }

        /// <summary>A one-pixel frame in this colour; Color.Empty draws none.</summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderColor != Color.Empty)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColor, ButtonBorderStyle.Solid);
            }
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
