/*
 * User control for one on-screen keyboard key, wrapping a single button docked to fill it.
 * ButtonText sets the shown text directly. KyeData supplies the key's Tag and its lower and upper
 * strings. ChangeTextByShift toggles the shown text between those two strings. Mouse handlers
 * change the button colour while the pointer is over it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace StrategyMonitor.SMGui.CustomerControls
{
	/// <summary> 
	/// 虚拟键盘上的按键类.
	/// </summary>
	public class virtualKeyBoardButton : System.Windows.Forms.UserControl
	{
        /// <summary> 按键上显示的文字</summary>
        private string m_ButtonText = "a";
        /// <summary> 组件设计器变量</summary>
        private System.ComponentModel.IContainer components;
        /// <summary> 按键对象 </summary>
        public System.Windows.Forms.Button button1;
        
        /// <summary>
        /// Source of the initial Tag and of the LowerStr/UpperStr pair used by ChangeTextByShift.
        /// </summary>
        private KeyData m_KyeData;
        /// <summary>
        /// Starts false, so the first ChangeTextByShift call switches the button to UpperStr.
        /// </summary>
        private bool m_isUpper = false;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {

            }
            finally
            {
                // Designer components are released only on an explicit Dispose, not from the
                // finalizer; base.Dispose runs in both cases.
                if( disposing )
                {
                    if( components != null )
                    {
                        components.Dispose();
                    }

                }
                base.Dispose( disposing );

            }
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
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
        #endregion

        /// <summary>
        /// 按键上显示的文字</summary>
        public string ButtonText
        {
            get { return m_ButtonText;  }
            set
            {
                m_ButtonText = value;
                // Written straight to the button so it shows at once; a later ChangeTextByShift
                // overwrites the button text but leaves m_ButtonText unchanged.
                button1.Text = value;
            }
        }

        /// <summary>
        /// 按键数据设置.
        /// </summary>
        internal KeyData KyeData
        {
            get { return m_KyeData;  }
            set 
            {
                m_KyeData = value;
                // The button's Tag takes the key data's Tag on assignment; ChangeTextByShift later
                // replaces it with the visible text.
                this.button1.Tag = m_KyeData.Tag;
            }
        }

        /// <summary>
        /// 控件宽度.
        /// </summary>
        public int BorderWidth
        {
            set { this.Width = value; }
            get { return this.Width;}
        }

        /// <summary>
        /// 控件高度.
        /// </summary>
        public int BorderHeight
        {
            set { this.Height = value; }
            get { return this.Height; }
        }

        /// <summary>
        /// Each call flips the case flag and shows the matching string from the key data. It then
        /// copies the shown text into the Tag, so the Tag follows the visible character.
        /// </summary>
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
            button1.Tag = button1.Text;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
		public virtualKeyBoardButton()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            // While the pointer moves over the button it takes the system Control colour;
            // MouseLeave restores white, the designer's starting colour.
            this.button1.BackColor = System.Drawing.Color.FromName("Control");
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            this.button1.BackColor = System.Drawing.Color.FromName("White");
        }
	}
}
