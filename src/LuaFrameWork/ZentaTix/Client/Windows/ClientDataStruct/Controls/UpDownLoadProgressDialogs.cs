/*
 * A WinForms dialog that shows the progress of a file transfer: the file's name, its total size,
 * the bytes done so far and a progress bar whose Maximum is 10000. A caller supplies a file and a
 * chunk size in bytes, calls InitProgressBar to work out the bar's step, and calls
 * DisplayUploadForm or DisplayDownloadForm to fill the labels. It then calls ProgressBarShow,
 * calls ProgressBarPerformStep once per chunk, and finishes with ProgressBarPerformMax. The
 * methods share m_FileLength, m_ReadBytes, m_FullName and m_FinishedSize, so the file data must be
 * in place before those later calls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using LuaFrameWork;

namespace ZentaTix.Client.Windows.ClientDataStruct.Controls
{
    public class UpDownLoadProgressDialogs : LuaFrameWork.BaseParentForm
    {
        #region Private Field Member

        /// <summary>
        /// 读取文件字节个数
        /// </summary>
        private int m_ReadBytes;

        /// <summary>
        /// When set, InitProgressBar copies this file's full path and length into m_FullName and
        /// m_FileLength, replacing any values set through FullName or FileLength.
        /// </summary>
        private FileInfo m_FileInformation;

        /// <summary>
        /// 循环次数
        /// </summary>
        private int m_Times;

        /// <summary>
        /// Total size in bytes. It comes from FileInformation in InitProgressBar, or it is set
        /// directly through FileLength when there is no FileInfo.
        /// </summary>
        private long m_FileLength;
        /// <summary>
        /// 进度条运行次数
        /// </summary>
        private int m_Count;
        /// <summary>
        /// Bytes reported as done. The label never shows more than m_FileLength, even when this
        /// value runs past it.
        /// </summary>
        private int m_FinishedSize;
        private string m_FullName;
        /// <summary>
        /// 文件是否只循环一次
        /// </summary>
        private bool m_IsOnceFinish = true;

        #endregion

        #region Public Property Member

        /// <summary>
        /// InitProgressBar sets this to true when the file is smaller than one chunk and to false
        /// otherwise; it starts as true.
        /// </summary>
        public bool IsOnceFinish
        {
            get
            {
                return m_IsOnceFinish;
            }
            set
            {
                m_IsOnceFinish = value;
            }
        }

        public long FileLength
        {
            get
            {
                return m_FileLength;
            }
            set
            {
                m_FileLength = value;
            }
        }

        public string FullName
        {
            get
            {
                return m_FullName;
            }
            set
            {
                m_FullName = value;
            }
        }

        public int ReadBytes
        {
            get
            {
                return m_ReadBytes;
            }
            set
            {
                m_ReadBytes = value;
            }
        }

        public FileInfo FileInformation
        {
            get
            {
                return m_FileInformation;
            }
            set
            {
                m_FileInformation = value;
            }
        }
        #endregion

        #region Public Mehtod
        public UpDownLoadProgressDialogs()
        {
            InitializeComponent();
        }

        public UpDownLoadProgressDialogs(int readBytes)
        {
            InitializeComponent();
            m_ReadBytes = readBytes;
        }

        public UpDownLoadProgressDialogs(System.IO.FileInfo fileInfo, int readBytes)
        {
            InitializeComponent();
            m_ReadBytes = readBytes;
            FileInformation = fileInfo;
        }

        /// <summary>
        /// Splits the file into m_Times = FileLength / ReadBytes chunks by integer division and
        /// sets the bar's Step so that that many steps fill it. For example, 25000 bytes in chunks
        /// of 1000 gives 25 chunks and a Step of 10000/25 = 400.
        /// </summary>
        public void InitProgressBar()
        {
            if (m_FileInformation != null)
            {
                m_FullName = m_FileInformation.FullName;
                m_FileLength = m_FileInformation.Length;
                // A ReadBytes of zero skips the division, leaving Step and IsOnceFinish as they
                // were.
                if (m_ReadBytes != 0)
                {
                    m_Times = (int)(m_FileLength / m_ReadBytes);
                    // A file shorter than one chunk (say 500 bytes with chunks of 1000) gives 0,
                    // so a single step fills the whole bar.
                    if (m_Times == 0)
                    {
                        m_IsOnceFinish = true;
                        this.progressBarFileUpDownLoad.Step = this.progressBarFileUpDownLoad.Maximum;
                    }
                    else
                    {
                        m_IsOnceFinish = false;
                        // More chunks than bar units (say 50000 bytes in chunks of 4, giving
                        // 12500) means Step 1, and the bar reaches its maximum before the last
                        // chunk. ProgressBar.PerformStep stops at Maximum.
                        if (m_Times > this.progressBarFileUpDownLoad.Maximum)
                        {
                            this.progressBarFileUpDownLoad.Step = 1;
                        }
                        else
                        {
                            // Integer division can leave the bar short. With 3 chunks the Step is
                            // 3333, so three steps reach 9999, and ProgressBarPerformMax then
                            // fills the last unit.
                            this.progressBarFileUpDownLoad.Step = this.progressBarFileUpDownLoad.Maximum / m_Times;
                        }
                    }
                }
            }
            else
            {
                // Without a FileInfo this uses whatever FileLength was set. m_FullName is left as
                // it was, so FullName must be set for the display methods.
                if (m_ReadBytes != 0)
                {
                    m_Times = (int)(m_FileLength / m_ReadBytes);
                    if (m_Times == 0)
                    {
                        m_IsOnceFinish = true;
                        this.progressBarFileUpDownLoad.Step = this.progressBarFileUpDownLoad.Maximum;
                    }
                    else
                    {
                        m_IsOnceFinish = false;
                        if (m_Times > this.progressBarFileUpDownLoad.Maximum)
                        {
                            this.progressBarFileUpDownLoad.Step = 1;
                        }
                        else
                        {
                            this.progressBarFileUpDownLoad.Step = this.progressBarFileUpDownLoad.Maximum / m_Times;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 进度条显示
        /// </summary>
        public void ProgressBarShow()
        {
            base.Show();

            // Update repaints each child of panel1 at once, so the dialog is drawn straight after
            // Show rather than at the next paint message.
            foreach (Control con in panel1.Controls)
            {
                con.Update();

            }
        }

        /// <summary>
        /// 进度条瞬移至最大值
        /// </summary>
        public void ProgressBarPerformMax()
        {
            progressBarFileUpDownLoad.Value = progressBarFileUpDownLoad.Maximum;

            // The final size label is written only when a FileInfo was given.
            if (m_FileInformation != null)
            {
                labelFinishedSize.Text = m_FileLength.ToString() + " byte";
            }
        }

        /// <summary>
        /// 进度条累进
        /// </summary>
        public void ProgressBarPerformStep()
        {
            // Finished bytes are counted as calls times ReadBytes: with ReadBytes 1000, the third
            // call shows 3000. The last chunk can push this past the file length, which the label
            // caps.
            m_Count++;

            m_FinishedSize = m_Count * this.ReadBytes;
            progressBarFileUpDownLoad.PerformStep();
            if (m_FinishedSize > m_FileLength)
            {
                labelFinishedSize.Text = m_FileLength.ToString() + " byte";
            }
            else
            {
                labelFinishedSize.Text = m_FinishedSize.ToString() + " byte";
            }
            // Forces the new text to paint at once.
            labelFinishedSize.Update();
        }

        /// <summary>
        /// Adds the bytes actually read, so a short final chunk is counted exactly. It does not
        /// change m_Count, and a later call to the other overload overwrites m_FinishedSize from
        /// m_Count.
        /// </summary>
        public void ProgressBarPerformStep(int readBytes)
        {
            m_FinishedSize += readBytes;
            progressBarFileUpDownLoad.PerformStep();
            if (m_FinishedSize > m_FileLength)
            {
                labelFinishedSize.Text = m_FileLength.ToString() + " byte";
            }
            else
            {
                labelFinishedSize.Text = m_FinishedSize.ToString() + " byte";
            }
            labelFinishedSize.Update();

        }

        private void FileUploadProgressDialogs_Load(object sender, EventArgs e)
        {

        }

        public void DisplayUploadForm()
        {
            // Keeps the text after the last backslash, so "C:\\dir\\a.txt" becomes "a.txt". A path
            // with no backslash gives LastIndexOf -1, so Substring(0) keeps the whole string.
            // m_FullName must not be null here.
            string name = m_FullName.Substring(m_FullName.LastIndexOf("\\") + 1);
            labelFileName.Text = name;
            labelFileSize.Text = m_FileLength.ToString() + " byte";
            // new decimal(0).ToString() produces "0", so the label reads "0 byte".
            labelFinishedSize.Text = new decimal(0).ToString() + " byte";
        }

        public void DisplayDownloadForm()
        {
            string name = m_FullName.Substring(m_FullName.LastIndexOf("\\") + 1);
            labelFileName.Text = name;
            labelFileSize.Text = m_FileLength.ToString() + " byte";
            labelFinishedSize.Text = new decimal(0).ToString() + " byte";
        }

        private void UpDownLoadProgressDialogs_FormClosed(object sender, FormClosedEventArgs e)
        {
            base.Close();
        }

        #endregion

        #region VS_Generated

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelFinishedSize;
        private System.Windows.Forms.Label labelFileSize;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.Label labelsize;
        private System.Windows.Forms.Label labelfinished;
        private System.Windows.Forms.Label labelfile;
        private System.Windows.Forms.ProgressBar progressBarFileUpDownLoad;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed when called with disposing true; the base form
            // handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpDownLoadProgressDialogs));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelFinishedSize = new System.Windows.Forms.Label();
            this.labelFileSize = new System.Windows.Forms.Label();
            this.labelFileName = new System.Windows.Forms.Label();
            this.labelsize = new System.Windows.Forms.Label();
            this.labelfinished = new System.Windows.Forms.Label();
            this.labelfile = new System.Windows.Forms.Label();
            this.progressBarFileUpDownLoad = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.progressBarFileUpDownLoad);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelFinishedSize);
            this.groupBox1.Controls.Add(this.labelFileSize);
            this.groupBox1.Controls.Add(this.labelFileName);
            this.groupBox1.Controls.Add(this.labelsize);
            this.groupBox1.Controls.Add(this.labelfinished);
            this.groupBox1.Controls.Add(this.labelfile);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelFinishedSize
            // 
            resources.ApplyResources(this.labelFinishedSize, "labelFinishedSize");
            this.labelFinishedSize.Name = "labelFinishedSize";
            // 
            // labelFileSize
            // 
            resources.ApplyResources(this.labelFileSize, "labelFileSize");
            this.labelFileSize.Name = "labelFileSize";
            // 
            // labelFileName
            // 
            resources.ApplyResources(this.labelFileName, "labelFileName");
            this.labelFileName.Name = "labelFileName";
            // 
            // labelsize
            // 
            resources.ApplyResources(this.labelsize, "labelsize");
            this.labelsize.Name = "labelsize";
            // 
            // labelfinished
            // 
            resources.ApplyResources(this.labelfinished, "labelfinished");
            this.labelfinished.Name = "labelfinished";
            // 
            // labelfile
            // 
            resources.ApplyResources(this.labelfile, "labelfile");
            this.labelfile.Name = "labelfile";
            // 
            // progressBarFileUpDownLoad
            // 
            resources.ApplyResources(this.progressBarFileUpDownLoad, "progressBarFileUpDownLoad");
            this.progressBarFileUpDownLoad.Maximum = 10000;
            this.progressBarFileUpDownLoad.Name = "progressBarFileUpDownLoad";
            // 
            // UpDownLoadProgressDialogs
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpDownLoadProgressDialogs";
            this.Load += new System.EventHandler(this.FileUploadProgressDialogs_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
