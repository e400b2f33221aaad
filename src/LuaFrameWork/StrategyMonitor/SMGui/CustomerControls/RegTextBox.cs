/*
 * A text box that checks its text against a settable regular expression and shows ErrorMessage in
 * a tooltip to its right when the text fails. The check runs when focus leaves and whenever
 * ValidInput is read, and regaining focus hides the message. Both paths share one ToolTip
 * instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

namespace StrategyMonitor.SMGui.CustomerControls
{
    [ToolboxItem(true)]
    public class RegTextBox : BaseTextBox
    {
        private IContainer components;

        public RegTextBox()
        {
            InitializeComponent();
            this.LostFocus += new EventHandler(RegTextBox_LostFocus);
            this.GotFocus += new EventHandler(RegTextBox_GotFocus);
        }

        ToolTip tt = new ToolTip();

        /// <summary>
        /// An empty pattern matches any text, so every input counts as valid until a pattern is
        /// set.
        /// </summary>
        string regularExpression = String.Empty;
        [Browsable(true)]
        [Category("Data")]
        public string RegularExpression
        {
            get
            {
                return regularExpression;
            }
            set
            {
                regularExpression = value;
            }
        }


        string errorMessage = String.Empty;
        [Category("Data")]
        [Browsable(true)]
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }

        void RegTextBox_GotFocus(object sender, EventArgs e)
        {
            tt.Hide(this);
        }

        void RegTextBox_LostFocus(object sender, EventArgs e)
        {
            // IsMatch succeeds if the pattern matches anywhere in the text unless it is anchored
            // with ^ and $; for example, the pattern \d accepts "a1b".
            if (!Regex.IsMatch(this.Text, regularExpression))
            {
                // The tooltip's offset is relative to this control, so Width + 2 places it just
                // past the right edge.
                tt.Show(errorMessage, this, this.Width + 2, 1);
            }
            else
            {
                tt.Hide(this);
            }
        }

        /// <summary>
        /// Reading this property also shows or hides the tooltip, so a caller validating before
        /// submitting also shows the user the message.
        /// </summary>
        public bool ValidInput
        {
            get
            {
                if (!Regex.IsMatch(this.Text, regularExpression))
                {
                    tt.Show(errorMessage, this, this.Width + 2, 1);
                    return false;
                }
                else
                {
                    tt.Hide(this);
                    return true;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// The container is released only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
