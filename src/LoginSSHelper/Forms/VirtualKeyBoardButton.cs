/*
 * A single-key control for an on-screen keyboard: one button filling the control, inset by a
 * 1-pixel padding so the control's Control-coloured background shows as a border. The key's data
 * supplies the button Tag and its lower and upper case strings, and ChangeTextByShift toggles
 * between them. Hovering turns the button Control-coloured and leaving restores white.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace LoginSSHelper.Forms
{
    public class virtualKeyBoardButton : UserControl
    {
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private IContainer components;
        public Button button1;

        public virtualKeyBoardButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only mirrors the last value set through ButtonText; ChangeTextByShift changes the button
        /// text without updating it.
        /// </summary>
        private String m_ButtonText = "a";

        public String ButtonText
        {
            get { return m_ButtonText; }
            set
            {
                m_ButtonText = value;
                button1.Text = value;
            }
        } 

        private KeyData m_KyeData;
        /// <summary>
        /// 按键实例
        /// </summary>
        internal KeyData KyeData
        {
            get { return m_KyeData; }
            set 
            {
                m_KyeData = value;
                // Copies the key's tag to the button only; the button text is left to ButtonText.
                button1.Tag = m_KyeData.Tag;
            }
        }

        /// <summary>
        /// Aliases of Width and Height.
        /// </summary>
        public int BorderWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        public int BorderHeight
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        /// <summary>
        /// Starts false, so the first ChangeTextByShift call shows UpperStr.
        /// </summary>
        private Boolean m_isUpper ;

        public void ChangeTextByShift()
        {
            if (m_isUpper)
            {
                button1.Text = m_KyeData.LowerStr;
                m_isUpper = false;
            }
            else
            {
                button1.Text = m_KyeData.UpperStr;
                m_isUpper = true;
            }
            // After a toggle the Tag holds the displayed string, replacing the KeyData Tag set
            // earlier.
            button1.Tag = button1.Text;
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            button1.BackColor = System.Drawing.Color.FromName("Control");
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            button1.BackColor = System.Drawing.Color.FromName("White");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Location = new System.Drawing.Point(1, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(97, 74);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            // 
            // virtualKeyBoardButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.button1);
            this.Name = "virtualKeyBoardButton";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(99, 76);
            this.ResumeLayout(false);
        }
    }
}
