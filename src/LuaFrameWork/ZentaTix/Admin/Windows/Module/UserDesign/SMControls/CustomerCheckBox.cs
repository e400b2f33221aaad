/*
 * A CheckBox carrying one extra string, OnClickStr, that is stored and returned exactly as set.
 * Nothing in this class acts on it, and the designer container is disposed with the control.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    ///<summary>
    /// CustomerCheckBox
    ///</summary>
    public class CustomerCheckBox : CheckBox
    {
        private string onClickStr;
        private System.ComponentModel.IContainer components;

        public CustomerCheckBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public string OnClickStr
        {
            get { return onClickStr; }
            set { onClickStr = value; }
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
        }
    }
}
