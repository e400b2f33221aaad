/*
 * A thin WinForms splitter that behaves as a selectable item: clicking it sets Selected, and each
 * change of Selected raises OnSelected with null event args. It also stores a companion control
 * and an orientation value, which nothing in this class reads. Dispose releases the component
 * container and drops the companion-control reference.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class CustomSplitter : Splitter
    {

        private System.ComponentModel.IContainer components;

        private EventHandler selectedHandler;
        Control integrateControl;
        bool selected;
        Orientation orientation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The IsDisposed check keeps a second Dispose call from touching the field again.
            // Clearing the reference releases the companion control without disposing it.
            if (disposing && !IsDisposed && integrateControl != null)
            {
                integrateControl = null;
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Explicit accessors route subscriptions into the private delegate, which the Selected
        /// setter invokes directly.
        /// </summary>
        public event EventHandler OnSelected
        {
            add
            {
                this.selectedHandler += value;
            }
            remove
            {
                this.selectedHandler -= value;
            }
        }
        /// <summary>
        /// Only stored here; no code in this class reads it.
        /// </summary>
        public Control IntegrateControl
        {
            get
            {
                return integrateControl;
            }
            set
            {
                integrateControl = value;
            }
        }
        /// <summary>
        /// The handler runs only when the value actually changes, so setting the same value twice
        /// raises OnSelected once.
        /// </summary>
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                if (selected == value)
                    return;
                selected = value;

                if (selectedHandler != null)
                    //事件为空时设置selected比如第一个splitter被选中的话，会造成 selectedHandler == null selectedHandler( this ,null ) 抛出异常；
                    selectedHandler(this, null);
            }
        }
        /// <summary>
        /// A plain stored value, separate from the Dock-based layout of the base Splitter.
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return orientation;
                
            }
            set
            {
                orientation = value;
            }
        }
        /// <summary>
        /// Sets a light gray bar 3 pixels wide, so the splitter stays visible against the controls
        /// it separates.
        /// </summary>
        public CustomSplitter()
        {
            InitializeComponent();
            this.BackColor = Color.LightGray;
            this.Width = 3;
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Nothing in this class sets Selected back to false, so only the first click after a
        /// deselect raises OnSelected.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            this.Selected = true;
        }
    }
}
