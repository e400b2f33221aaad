/*
 * Hosts a borderless, topmost virtual keyboard control in a dialog that sits beside a parent form
 * and follows it when it moves. On load, the dialog hands its stored window handle to the keyboard
 * control, sizes itself to the control, positions itself and subscribes to the parent's Move
 * event. When the control raises CloseMe, the dialog unsubscribes and closes. paratForm must be
 * set before the dialog loads, because loading and positioning both read it.
 */
namespace DebugMonitor.DMGui
{
    using LuaFrameWork;
    using log4net;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class VirtualKeyBoardDialog : BaseParentForm
    {
        private IContainer components;
        /// <summary>
        /// Copied into the keyboard control only during Load, so the property must be set before
        /// showing; later changes do not reach the control.
        /// </summary>
        private IntPtr m_KeyBoardMainFormHander;
        protected readonly ILog log;
        private virtualKeyBoardMain virtualKeyBoardMain1;
        public Form paratForm;

        public VirtualKeyBoardDialog()
        {
            this.log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            this.m_KeyBoardMainFormHander = IntPtr.Zero;
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.virtualKeyBoardMain1 = new virtualKeyBoardMain();
            base.SuspendLayout();
            this.virtualKeyBoardMain1.BackColor = Color.SkyBlue;
            this.virtualKeyBoardMain1.Location = new Point(1, 1);
            this.virtualKeyBoardMain1.Name = "virtualKeyBoardMain1";
            this.virtualKeyBoardMain1.Size = new Size(0x145, 100);
            this.virtualKeyBoardMain1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(560, 0x100);
            base.Controls.Add(this.virtualKeyBoardMain1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "VirtualKeyBoardDialog";
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "输入密码";
            base.TopMost = true;
            base.Load += new EventHandler(this.VirtualKeyBoardDialog_Load);
            base.FormClosing += new FormClosingEventHandler(this.VirtualKeyBoardDialog_FormClosing);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Puts the dialog 6 pixels right of the parent's right edge with its top at the parent's
        /// vertical middle; a parent at (100,50) sized 400x300 gives (506,200).
        /// </summary>
        private void SetLocation()
        {
            Point location = new Point();
            location = this.paratForm.Location;
            int x = ((location.X + this.paratForm.Width) + 6);
            int y = this.paratForm.Location.Y + (this.paratForm.Height / 2);
            base.Location = new Point(x, y);
        }

        private void VirtualKeyBoardDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.log.Info("form close");
        }

        private void VirtualKeyBoardDialog_Load(object sender, EventArgs e)
        {
            this.log.Info("form load");
            this.virtualKeyBoardMain1.KeyBoardMainFormHander = this.m_KeyBoardMainFormHander;
            this.virtualKeyBoardMain1.CloseMe += new EventHandler(this.virtualKeyBoardMain1_CloseMe);
            // Replaces the ClientSize set in InitializeComponent; with no border, outer and client
            // size match.
            this.Width = this.virtualKeyBoardMain1.Width;
            this.Height = this.virtualKeyBoardMain1.Height;
            this.SetLocation();
            this.paratForm.Move += new EventHandler(this.paratForm_Move);
        }

        private void virtualKeyBoardMain1_CloseMe(object sender, EventArgs e)
        {
            // Detaching first keeps the parent from holding and repositioning the closed dialog.
            this.paratForm.Move -= new EventHandler(this.paratForm_Move);
            base.Close();
        }

        private void paratForm_Move(object sender, EventArgs e)
        {
            this.SetLocation();
        }

        public IntPtr KeyBoardMainFormHander
        {
            set
            {
                this.m_KeyBoardMainFormHander = value;
            }
            get
            {
                return this.m_KeyBoardMainFormHander;
            }
        }
    }
}
