/*
 * A bare BaseParentForm with a 544 by 323 client area whose only behaviour is writing a log line
 * when it loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using log4net;

using LuaFrameWork;
namespace StrategyMonitor.SMGui.CustomerControls
{
    public class Test : BaseParentForm
    {
        private IContainer components;

        /// <summary>
        /// DeclaringType here resolves to Test, so the log4net entries are tagged with this class.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public Test()
        {
            InitializeComponent();
        }

        private void Test_Load(object sender, EventArgs e)
        {
            log.Info("form load");
        }

        private void btn_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The try block is empty; the finally still releases components and then always calls the
        /// base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {

            }
            finally
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Test
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 323);
            this.Name = "Test";
            this.Text = "Test";
            this.Load += new System.EventHandler(this.Test_Load);
            this.ResumeLayout(false);
        }
    }
}
