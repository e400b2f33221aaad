/*
 * A borderless, topmost password-entry dialog that hosts a virtualKeyBoardMain control. The caller
 * sets paratForm, and optionally KeyBoardMainFormHander, before showing it. On load it passes the
 * handle to the control and sizes itself to that control. It then places itself beside paratForm
 * at the pointer's height, and it closes when the control raises CloseMe.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using log4net;
using LuaFrameWork;
namespace StrategyMonitor.SMGui.CustomerControls
{
    public class VirtualKeyBoardDialog : BaseParentForm
    {
        private IContainer components;
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private virtualKeyBoardMain virtualKeyBoardMain1;
        private System.IntPtr m_KeyBoardMainFormHander = System.IntPtr.Zero;
        /// <summary>
        /// It must be set before Load runs, because Load reads its Location and Width with no null
        /// check.
        /// </summary>
        public System.Windows.Forms.Form paratForm;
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
            this.virtualKeyBoardMain1 = new StrategyMonitor.SMGui.CustomerControls.virtualKeyBoardMain();
            this.SuspendLayout();
            // 
            // virtualKeyBoardMain1
            // 
            this.virtualKeyBoardMain1.BackColor = System.Drawing.Color.SkyBlue;
            this.virtualKeyBoardMain1.Location = new System.Drawing.Point(1, 1);
            this.virtualKeyBoardMain1.Name = "virtualKeyBoardMain1";
            this.virtualKeyBoardMain1.Size = new System.Drawing.Size(325, 100);
            this.virtualKeyBoardMain1.TabIndex = 0;
            // 
            // VirtualKeyBoardDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 256);
            this.Controls.Add(this.virtualKeyBoardMain1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VirtualKeyBoardDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "输入密码";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.VirtualKeyBoardDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VirtualKeyBoardDialog_FormClosing);
            this.ResumeLayout(false);

        }

        public System.IntPtr KeyBoardMainFormHander
        {
            get { return m_KeyBoardMainFormHander; }
            set { m_KeyBoardMainFormHander = value; }
        }

        public VirtualKeyBoardDialog()
        {
            InitializeComponent();
        }
        private void VirtualKeyBoardDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // The handle is copied only at load time, so setting KeyBoardMainFormHander later does
            // not reach the control.
            virtualKeyBoardMain1.KeyBoardMainFormHander = m_KeyBoardMainFormHander;
            virtualKeyBoardMain1.CloseMe += new System.EventHandler(this.virtualKeyBoardMain1_CloseMe);
            this.Width = virtualKeyBoardMain1.Width;
            this.Height = virtualKeyBoardMain1.Height;
            int X = 0;
            // Goes right of paratForm unless that passes the primary working-area width, else
            // left. Example: X=800, width 400, dialog 325, area 1024: 1525>1024, so X=475.
            if (paratForm.Location.X + paratForm.Width + this.Width > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width)
            {
                X = paratForm.Location.X - this.Width;
            }
            else
            {
                X = paratForm.Location.X + paratForm.Width;
            }
            // StartPosition is Manual, so this Location is used as given; Y follows the mouse
            // pointer, not paratForm.
            Location = new Point(X, Cursor.Position.Y);
        }

        private void virtualKeyBoardMain1_CloseMe(object sender, EventArgs e)
        {
            this.Close();
        }

        private void VirtualKeyBoardDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }
    }
}
