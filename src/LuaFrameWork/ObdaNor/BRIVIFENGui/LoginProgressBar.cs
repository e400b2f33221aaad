/*
 * A small fixed-size, always-on-top form that shows a progress picture and a status line. Other
 * threads update the line through SetProgressText, which re-posts itself to the form's thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObdaNor.Properties;
using LuaFrameWork;

namespace ObdaNor.BRIVIFENGui
{
    public class LoginProgressBar : LuaFrameWork.BaseParentForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.PictureBox pictureBox1;

        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        IntPtr m_WindowsMainHandle;

        public LoginProgressBar()
        {
            InitializeComponent();

            CommonClass.SetFormIcon(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, text and sizes come from the form's resources; only the image, border style,
        /// top-most flag and closing handler are set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginProgressBar));
            this.labelProgress = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelProgress
            // 
            this.labelProgress.AccessibleDescription = null;
            this.labelProgress.AccessibleName = null;
            resources.ApplyResources(this.labelProgress, "labelProgress");
            this.labelProgress.Font = null;
            this.labelProgress.Name = "labelProgress";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::ObdaNor.Properties.Resources.process;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // LoginProgressBar
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginProgressBar";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginProgressBar_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public IntPtr WindowsMainHandle
        {
            get { return m_WindowsMainHandle; }
            set { m_WindowsMainHandle = value; }
        }

        public void SetProgressText(string progressText)
        {
            try
            {
                // Set on the thread that runs this form (its own): the control bar's threads call it.
                if (this.InvokeRequired)
                {
                    // BeginInvoke posts the call and returns at once, so the caller does not wait
                    // for the label to change; the form's handle must already exist for this to
                    // work.
                    this.BeginInvoke(new Action<string>(SetProgressText), progressText);
                    return;
                }
                this.labelProgress.Text = progressText;
            }
            catch (Exception e)
            {
              
            }
          
        }

        public void SetText(string text)
        {
            try
            {
                // Unlike SetProgressText, this sets the caption on the calling thread with no
                // marshaling, and any exception is dropped.
                this.Text = text;
            }
            catch (Exception e)
            {

            }

        }

        #region [ Private Events ]
      
        #endregion
        private void LoginProgressBar_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
    }
}
