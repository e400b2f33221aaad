/*
 * Hosts a WinForms Label inside a ToolStrip as a tip whose size follows its text, bounded between
 * 100×25 and 300×100 pixels, with 5 pixels of padding.
 */
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class TipLabel : ToolStripControlHost
    {
        public TipLabel()
            : base(new Label())
        {
            this.InitializeComponent();
            TipTextBox.Size = new System.Drawing.Size(100, 25);
            TipTextBox.Padding = new Padding(5);
            TipTextBox.AutoSize = true;
            TipTextBox.MinimumSize = new System.Drawing.Size(100, 25);
            TipTextBox.MaximumSize = new System.Drawing.Size(300, 100);
        }

        /// <summary>
        /// The cast holds because the constructor hands a new Label to the base as the hosted
        /// control.
        /// </summary>
        public Label TipTextBox
        {
            get { return Control as Label; }
        }

        private System.ComponentModel.IContainer components;

        #region 组件设计器生成的代码

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then calls the base in every
        /// case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

        #endregion
    }
}
