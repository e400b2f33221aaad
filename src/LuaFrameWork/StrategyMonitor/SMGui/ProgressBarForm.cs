/*
 * Fixed-border, top-most dialog without a taskbar entry that shows a progress image and can close
 * itself. The caller sets Prompt for the title and Timeout before showing it. On Load, a positive
 * Timeout starts a one-shot timer whose callback closes the form.
 */
using System;
using System.Windows.Forms;
using LuaFrameWork;

namespace StrategyMonitor.SMGui
{
    public class ProgressBarForm : BaseParentForm
    {
        private System.ComponentModel.IContainer components;

        private string m_prompt = string.Empty;

        public ProgressBarForm()
        {
            InitializeComponent();
            LuaFrameWork.CommonClass.SetFormIcon(this);
        }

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


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressBarForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::LuaFrameWork.Properties.Resources.process;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ProgressBar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressBarForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ProgressBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region 属性
        private PictureBox pictureBox1;

        /// <summary>
        /// Milliseconds before the form closes. It is read only in Load, so later changes do
        /// nothing, and zero or less disables the auto-close.
        /// </summary>
        private int m_Timeout;

        public int Timeout
        {
            get { return m_Timeout; }
            set { m_Timeout = value; }
        }

        private System.Threading.Timer m_timer;

        public string Prompt
        {
            get
            {
                return m_prompt;
            }
            set
            {
                m_prompt = value;
                Text = m_prompt;
            }
        }

        #endregion

        private void ProgressBar_Load(object sender, EventArgs e)
        {
            if (m_Timeout > 0)
            {
                // A period of 0 makes the timer fire once. For example, Timeout = 3000 closes the
                // form about three seconds after it loads.
                m_timer = new System.Threading.Timer(new System.Threading.TimerCallback(this.timeCount),
                                      this, m_Timeout, 0);
            }
            if (Prompt != null && Prompt != string.Empty)
            {
                Text = Prompt;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so Close is queued to the UI thread with BeginInvoke. The
        /// IsHandleCreated check avoids BeginInvoke failing when no window handle exists.
        /// </summary>
        void timeCount(object objValue)
        {
            m_timer.Dispose();
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(Close));
            }
        }
    }
}
