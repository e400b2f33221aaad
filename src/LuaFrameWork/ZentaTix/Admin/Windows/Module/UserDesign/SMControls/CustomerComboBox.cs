/*
 * A ComboBox with no behaviour of its own: the constructor creates the designer container, and
 * Dispose releases it before disposing the base control when managed disposal is requested.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    ///<summary>
    /// CustomerComboBox
    ///</summary>
    public class CustomerComboBox : ComboBox
    {
        private System.ComponentModel.IContainer components;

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
        }

        public CustomerComboBox()
        {
            InitializeComponent();
        }

    }
} 
