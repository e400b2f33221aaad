/*
 * A TextBox that stores a decimal-places count for other code to read; the class itself neither
 * validates nor formats its text.
 */
using System.Windows.Forms;
using System.ComponentModel;
namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class CustomTextBox:TextBox
    {
        private int digitAfterDecimalPoint;

        private System.ComponentModel.IContainer components;
        public CustomTextBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Any int is accepted without range checks, and the value has no effect on input or
        /// display here.
        /// </summary>
        public int DigitAfterDecimalPoint
        {
            get
            {
                return digitAfterDecimalPoint;
            }
            set
            {
                digitAfterDecimalPoint = value;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Text = "CustomTextBox";
        }

    }
}
