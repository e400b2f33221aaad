/*
 * A Splitter that keeps putting a split cursor on itself while the pointer is over it. Entering
 * starts a timer and leaving stops it. Each tick, and each hover, keeps HSplit if it is already
 * set and otherwise switches the cursor to VSplit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public class SMSplitter : Splitter
    {
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns timer1, so disposing it also stops and releases the timer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.ResumeLayout(false);

        }
        #endregion
        public SMSplitter()
            : base()
        {
            InitializeComponent();
        }
        public SMSplitter(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            timer1.Start();
            base.OnMouseEnter(e);

        }
        protected override void OnMouseLeave(EventArgs e)
        {
            timer1.Stop();
            base.OnMouseLeave(e);
        }
        protected override void OnMouseHover(EventArgs e)
        {
            // Applies the cursor once right away; the handler ignores its arguments, so null is
            // passed.
            timer1_Tick(this, null);
            base.OnMouseHover(e);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Any cursor other than HSplit, including the default arrow, becomes VSplit; HSplit is
            // only reassigned unchanged.
            if (this.Cursor == Cursors.HSplit)
            {
                this.Cursor = Cursors.HSplit;
            }
            else
            {
                this.Cursor = Cursors.VSplit;
            }
        }
    }
}
