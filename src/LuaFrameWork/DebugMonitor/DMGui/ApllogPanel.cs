/*
 * Shows a text log inside a Scintilla editor and lets the user fetch a fresh log or export the
 * shown text. The host creates the control and then calls InitForm with a guid, which builds the
 * DMTools helper that both buttons rely on. setLog appends each received chunk of text and keeps
 * the caret at the end. Fetching clears the editor first and passes this control's window handle,
 * as a string, to the helper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LuaFrameWork;
namespace DebugMonitor.DMGui
{
    /// <summary>
    /// 输出面板
    /// </summary>
    public class ApllogPanel : UserControl
    {
        #region 成员
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private String guid = String.Empty;
        private DMTools tools;//导出文件使用
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel3;
        private Panel panel2;
        private Button outputBtn;
        private Button getLogBtn;
        internal ScintillaNet.Scintilla scintilla1;
        #endregion
        #region 构造函数
        public ApllogPanel()
            : base()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <param name="guid"></param>
        public void InitForm(String guid)
        {
            this.guid = guid;
            // Both button handlers use tools, so InitForm must run before either button is
            // clicked; until then the field is null.
            this.tools = new DMTools(guid);
            // Set to the system default encoding to match the byte count that setLog computes with
            // the same encoding.
            this.scintilla1.Encoding = System.Text.Encoding.Default;
        }

        #endregion

        #region 属性
        public String Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        #endregion

        #region 重写OnXXX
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
        #endregion

        #region 界面布局
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.scintilla1 = new ScintillaNet.Scintilla(this.GetType().Name + ".xml");
            this.panel2 = new Panel();
            this.outputBtn = new Button();
            this.getLogBtn = new Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)this.scintilla1).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(600, 400);
            this.panel1.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.scintilla1);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 43);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(600, 357);
            this.panel3.TabIndex = 7;
            // 
            // scintilla1
            // 
            this.scintilla1.BackColor = SystemColors.ControlText;
            this.scintilla1.CallTip.BackColor = SystemColors.ControlText;
            this.scintilla1.Dock = DockStyle.Fill;
            this.scintilla1.ForeColor = SystemColors.Window;
            this.scintilla1.LineWrap.Mode = ScintillaNet.WrapMode.Word;
            this.scintilla1.Location = new Point(0, 0);
            this.scintilla1.Margins.Margin1.Width = 0;
            this.scintilla1.Name = "scintilla1";
            this.scintilla1.Size = new Size(600, 357);
            this.scintilla1.Styles.CallTip.BackColor = SystemColors.ControlText;
            this.scintilla1.TabIndex = 1;
            this.scintilla1.UseBackColor = true;
            this.scintilla1.UseFont = true;
            this.scintilla1.UseForeColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.outputBtn);
            this.panel2.Controls.Add(this.getLogBtn);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(600, 43);
            this.panel2.TabIndex = 6;
            // 
            // outputBtn
            // 
            this.outputBtn.Location = new Point(380, 10);
            this.outputBtn.Name = "outputBtn";
            this.outputBtn.Size = new Size(75, 25);
            this.outputBtn.TabIndex = 1;
            this.outputBtn.Text = "导出";
            this.outputBtn.UseVisualStyleBackColor = true;
            this.outputBtn.Click += new EventHandler(this.outputBtn_Click);
            // 
            // getLogBtn
            // 
            this.getLogBtn.DialogResult = DialogResult.Cancel;
            this.getLogBtn.Location = new Point(480, 10);
            this.getLogBtn.Name = "getLogBtn";
            this.getLogBtn.Size = new Size(75, 25);
            this.getLogBtn.TabIndex = 2;
            this.getLogBtn.Text = "获取";
            this.getLogBtn.UseVisualStyleBackColor = true;
            this.getLogBtn.Click += new EventHandler(this.getLogBtn_Click);
            // 
            // ApllogPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ApllogPanel";
            this.Size = new Size(600, 400);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((ISupportInitialize)this.scintilla1).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region 获取Audit日志
        /// <summary>
        /// 显示内容
        /// </summary>
        /// <param name="logStr"></param>
        public void setLog(String logStr)
        {
            try
            {
                System.Text.Encoding encode = System.Text.Encoding.Default;
                // The native append takes a length in bytes, not characters, so the count comes
                // from the default encoding the editor was given in InitForm; for text with
                // multibyte characters the two lengths differ.
                scintilla1.NativeInterface.AppendText(encode.GetByteCount(logStr), logStr);
                scintilla1.Focus();
                // Collapsing the selection to the end places the caret after the newest text.
                scintilla1.Selection.Start = scintilla1.TextLength;
                scintilla1.Selection.End = scintilla1.TextLength;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// 导出文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outputBtn_Click(object sender, EventArgs e)
        {
            tools.saveToFile(this, scintilla1);
        }
        /// <summary>
        /// 获取最新日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getLogBtn_Click(object sender, EventArgs e)
        {
            // Clearing first means the fetched log replaces what was shown instead of being
            // appended to it by setLog.
            this.scintilla1.Text = "";
            tools.GetAplLog(this.Handle.ToString());
        }
        #endregion
    }
}
