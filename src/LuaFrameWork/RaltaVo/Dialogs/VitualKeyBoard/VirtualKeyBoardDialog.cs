/*
 * Hosts a virtualKeyBoardMain control in a borderless, topmost window placed just right of a
 * caller-supplied form. The caller must set paratForm, and KeyBoardMainFormHander if needed,
 * before showing it, because Load passes the handle to the control and subscribes to
 * paratForm.Move. Load sizes the window to the control and positions it. Each move of paratForm
 * repositions it, and the control's CloseMe event detaches that handler and closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using LuaFrameWork;

namespace RaltaVo.Dialogs.VitualKeyBoard
{
    public class VirtualKeyBoardDialog : BaseParentForm
    {
        private System.ComponentModel.IContainer components;
        private virtualKeyBoardMain virtualKeyBoardMain1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.virtualKeyBoardMain1 = new RaltaVo.Dialogs.VitualKeyBoard.virtualKeyBoardMain();
            this.SuspendLayout();
            this.virtualKeyBoardMain1.BackColor = System.Drawing.Color.SkyBlue;
            this.virtualKeyBoardMain1.Location = new System.Drawing.Point(1, 1);
            this.virtualKeyBoardMain1.Name = "virtualKeyBoardMain1";
            this.virtualKeyBoardMain1.Size = new System.Drawing.Size(325, 92);
            this.virtualKeyBoardMain1.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 236);
            this.Controls.Add(this.virtualKeyBoardMain1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VirtualKeyBoardDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "输入密码";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VirtualKeyBoardDialog_FormClosing);
            this.Load += new System.EventHandler(this.VirtualKeyBoardDialog_Load);
            this.ResumeLayout(false);
        }

        #endregion
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Handle passed to the keyboard control at load. It stays IntPtr.Zero unless the caller
        /// sets KeyBoardMainFormHander first.
        /// </summary>
        private IntPtr m_KeyBoardMainFormHander = IntPtr.Zero;

        public VirtualKeyBoardDialog()
        {
            this.InitializeComponent();
        }

        private void VirtualKeyBoardDialog_Load(object sender, EventArgs e)
        {
            this.log.Info("form load");
            this.virtualKeyBoardMain1.KeyBoardMainFormHander = this.m_KeyBoardMainFormHander;
            this.virtualKeyBoardMain1.CloseMe += new EventHandler(virtualKeyBoardMain1_CloseMe);
            this.Width = this.virtualKeyBoardMain1.Width;
            this.Height = this.virtualKeyBoardMain1.Height;
            this.SetLocation();
            // This handler keeps the keyboard attached to the parent; it is detached again in
            // virtualKeyBoardMain1_CloseMe.
            this.paratForm.Move += new EventHandler(paratForm_Move);
        }

        void paratForm_Move(object sender, EventArgs e)
        {
            this.SetLocation();
        }

        private void SetLocation()
        {
            int x, y;
            Point p = this.paratForm.Location;
            // The left edge equals the parent's right edge: a parent at X 100 with width 400 puts
            // the keyboard at X 500.
            x = p.X + this.paratForm.Width;
            // The top follows the mouse pointer's current screen Y, not the parent, so every
            // parent move also re-reads the pointer.
            y = Cursor.Position.Y ;


            this.Location = new Point(x, y);
        }

        void virtualKeyBoardMain1_CloseMe(object sender, EventArgs e)
        {
            // Detaching first stops the parent's Move events from repositioning a closed window.
            this.paratForm.Move -= new EventHandler(paratForm_Move);
            this.Close();
        }

        public System.Windows.Forms.Form paratForm;

        public IntPtr KeyBoardMainFormHander
        {
            get { return this.m_KeyBoardMainFormHander; }
            set { this.m_KeyBoardMainFormHander = value; }
        }

        private void VirtualKeyBoardDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.log.Info("form close");
        }



    }
}
