/*
 * Shows an on-screen keyboard whose symbol and letter keys are shuffled into new positions each
 * time the control loads. A key click sends the clicked button's Tag, wrapped in braces, as a
 * COPYDATASTRUCT through SendMessage with message 0x417 to the window set in
 * KeyBoardMainFormHander. That handle must therefore be assigned before keys are pressed. Tags
 * "Shift" and "关" are handled locally: the first makes RefreshShift call ChangeTextByShift on the
 * character keys, the second raises CloseMe when a handler is attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using System.Runtime.InteropServices;
using LuaFrameWork.SystemFile;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class virtualKeyBoardMain:UserControl
    {
        #region 定义参数

        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ArraryToRand shuffles both arrays in place on every load, so their order carries over
        /// between loads.
        /// </summary>
        private string[] charKeys = { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
        private string[] numberKeys = { "`", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "-", "=", "\\", "[", "]", ";", "'", ",", ".", "/" };
        private IntPtr m_KeyBoardMainFormHander = IntPtr.Zero;
        /// <summary>
        /// Custom window message number used for every key sent to the target window.
        /// </summary>
        public const int KeyboardSendKey = 0x417;
        /// <summary>
        /// Only backspace and Shift are this wide; every other key is a 25 by 25 square, and
        /// positions are multiples of 25.
        /// </summary>
        private const int m_buttonWidth = 50;
        private const int m_buttonHeight = 25;
        private System.ComponentModel.IContainer components;
        #endregion 定义参数

        public virtualKeyBoardMain()
        {
            InitializeComponent();
        }

        public event EventHandler CloseMe;

        /// <summary>
        /// The fixed 325 by 100 size matches the layout: two symbol rows and two letter rows of 25
        /// pixels each, and a right edge at 275 + 50, where Shift ends.
        /// </summary>
        private void virtualKeyBoardMain_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            InitNumberKeys();
            InitChartKeys();
            InitSystemKeys();
            Width = 325;
            Height = 100;
        }

        

        #region 事件

        #region 按钮事件
        /// <summary>
        /// Without a CloseMe handler the "关" Tag falls through and is sent like an ordinary key.
        /// </summary>
        void button_Click(object sender, EventArgs e)
        {
            if (((Button)sender).Tag.ToString() == "Shift") 
            {
                RefreshShift();
                return;
            }
            if(((Button)sender).Tag.ToString()=="关" && CloseMe != null)
            {
                CloseMe(null, null);
                return;
            }

            string str = ((Button)sender).Tag.ToString();
            // A blank Tag is sent as "{}", and "&&" as a single "&"; the doubled form exists
            // because WinForms control text shows "&&" as one ampersand, while a single one marks
            // a mnemonic.
            if (((Button)sender).Tag.ToString().Trim() == "")
                str = "";
            else if(((Button)sender).Tag.ToString()=="&&")
                str = "&";
            else
                str = ((Button)sender).Tag.ToString();
            str = "{" + str + "}";
            string tempStr1 = str;
            // The string is copied to unmanaged memory as UTF-16, so cbData is two bytes per
            // character with no terminator counted; "{a}" gives 6.
            IntPtr intPtr = Marshal.StringToHGlobalUni(tempStr1);

            MethodFormCppDll.COPYDATASTRUCT cds = new MethodFormCppDll.COPYDATASTRUCT();
            cds.dwData = (IntPtr)6; // user defined
            cds.cbData = tempStr1.Length * 2;
            cds.lpData = intPtr;
            // SendMessage returns only after the target window has handled the message, so the
            // buffer can be freed straight afterwards.
            MethodFormCppDll.SendMessage(m_KeyBoardMainFormHander, KeyboardSendKey, 0, ref cds);
            //发送完成后要释放
            Marshal.FreeHGlobal((System.IntPtr)intPtr);



        }

        /// <summary>
        /// Calls ChangeTextByShift on every keyboard button except Shift, backspace, the close key
        /// and blank keys.
        /// </summary>
        private void RefreshShift() 
        {
            foreach (Control control in this.Controls)
            {
                if (control is virtualKeyBoardButton)
                {
                    if (((virtualKeyBoardButton)control).button1.Text == "Shift" || ((virtualKeyBoardButton)control).button1.Text == "<-" || ((virtualKeyBoardButton)control).button1.Text.Trim() == ""
                        || ((virtualKeyBoardButton)control).button1.Text.Trim() == "关")
                        continue;
                    ((virtualKeyBoardButton)control).ChangeTextByShift();
                }
            }
        }
        #endregion 按钮事件


        #endregion 事件
        #region 方法

        /// <summary>
        /// 初始化数字和符号快捷键
        /// </summary>
        private void InitNumberKeys()
        {
            // The 21 symbol keys fill row 0 with 12 keys (x 0 to 11), and the other 9 go on row 1
            // (x 0 to 8); the wrap only happens while y is 0, so row 1 is never split. The count
            // 21 matches numberKeys.
            ArraryToRand(numberKeys);
            virtualKeyBoardButton[] btns = new virtualKeyBoardButton[21];
            int x = 0;//x坐标
            int y = 0;//y坐标
            for (int i = 0; i < 21; i++)
            {
                virtualKeyBoardButton btn = new virtualKeyBoardButton();
                btn.BorderWidth = m_buttonHeight; //宽度
                btn.BorderHeight = m_buttonHeight;//高度
                // Each key gets its normal character, its Shift character from
                // GetNumberUpperByShift, and the normal character again.
                KeyData tmpKeysData = new KeyData(numberKeys[i], GetNumberUpperByShift(numberKeys[i]), numberKeys[i]);
                btn.KyeData = tmpKeysData;
                btn.button1.Text = btn.KyeData.LowerStr;
                btn.button1.Click += new EventHandler(button_Click);
                btn.Location = new Point(x * btn.BorderWidth, y * btn.BorderWidth);
                btns[i] = btn;
                x++;
                if (y == 0 && x % 12 == 0)
                {
                    x = 0;
                    y++;
                }
            }
            this.Controls.AddRange(btns);
        }

        /// <summary>
        /// 初始化字母快捷键
        /// </summary>
        private void InitChartKeys()
        {
            // Letters start at row 2 (pixel 50) and wrap every 13 keys, so the 26 letters fill
            // rows 2 and 3 exactly.
            ArraryToRand(charKeys); //数组打乱
            virtualKeyBoardButton[] btns = new virtualKeyBoardButton[26];
            int x = 0;//x坐标
            int y = 2;//y坐标
            for (int i = 0; i < charKeys.Length; i++)
            {
                virtualKeyBoardButton btn = new virtualKeyBoardButton();
                btn.BorderWidth = m_buttonHeight; //宽度
                btn.BorderHeight = m_buttonHeight;//高度
                KeyData tmpKeysData = new KeyData(charKeys[i], charKeys[i].ToUpper(), charKeys[i]);
                btn.KyeData = tmpKeysData;
                btn.button1.Text = btn.KyeData.LowerStr;
                btn.button1.Click += new EventHandler(button_Click);
                btn.Location = new Point(x * btn.BorderWidth, y * btn.BorderWidth);
                btns[i] = btn;
                x++;
                if (x % 13 == 0)
                {
                    x = 0;
                    y++;
                }
            }
            this.Controls.AddRange(btns);
        }

        /// <summary>
        /// 初始化系统按键
        /// </summary>
        private void InitSystemKeys()
        {
            // The fixed keys fill the gaps the shuffled rows leave: close at x 300 after row 0's
            // 12 keys, backspace (50 wide) at x 225 after row 1's 9 keys, and Shift (50 wide) at x
            // 275 beside it.
            virtualKeyBoardButton btn1 = new virtualKeyBoardButton();
            btn1.BorderWidth = m_buttonHeight; //宽度
            btn1.BorderHeight = m_buttonHeight;//高度
            KeyData tmpKeysData = new KeyData("关", "关", "关");
            btn1.KyeData = tmpKeysData;
            btn1.button1.Text = btn1.KyeData.LowerStr;
            btn1.button1.Click += new EventHandler(button_Click);
            btn1.Location = new Point(btn1.BorderHeight * 12, 0);
            this.Controls.Add(btn1);


            virtualKeyBoardButton btn2 = new virtualKeyBoardButton();
            btn2.BorderWidth = m_buttonWidth; //宽度
            btn2.BorderHeight = m_buttonHeight;//高度
            tmpKeysData = new KeyData("<-", "<-", "BS");
            btn2.KyeData = tmpKeysData;
            btn2.button1.Text = btn2.KyeData.LowerStr;
            btn2.button1.Click += new EventHandler(button_Click);
            btn2.Location = new Point(btn2.BorderHeight * 9, btn2.BorderHeight);
            this.Controls.Add(btn2);


            virtualKeyBoardButton btn3 = new virtualKeyBoardButton();
            btn3.BorderWidth = m_buttonWidth; //宽度
            btn3.BorderHeight = m_buttonHeight;//高度
            tmpKeysData = new KeyData("Shift", "Shift", "Shift");
            btn3.KyeData = tmpKeysData;
            btn3.button1.Text = btn3.KyeData.LowerStr;
            btn3.button1.Click += new EventHandler(button_Click);
            btn3.Location = new Point(btn3.BorderHeight * 11, btn2.BorderHeight);
            this.Controls.Add(btn3);
        }

        /// <summary>
        /// Gives each symbol key's Shift character; "7" maps to "&amp;&amp;" so one ampersand is
        /// displayed, "'" maps to itself, and any other input is returned unchanged.
        /// </summary>
        private string GetNumberUpperByShift(string lower)
        {
            string upper = lower;
            switch(lower)
            { 
                case "`":
                    upper = "~";
                    break;
                case "1":
                    upper = "!";
                    break;
                case "2":
                    upper = "@";
                    break;
                case "3":
                    upper = "#";
                    break;
                case "4":
                    upper = "$";
                    break;
                case "5":
                    upper = "%";
                    break;
                case "6":
                    upper = "^";
                    break;
                case "7":
                    upper = "&&";
                    break;
                case "8":
                    upper = "*";
                    break;
                case "9":
                    upper = "(";
                    break;
                case "0":
                    upper = ")";
                    break;
                case "-":
                    upper = "_";
                    break;
                case "=":
                    upper = "+";
                    break;
                case "\\":
                    upper = "|";
                    break;
                case "[":
                    upper = "{";
                    break;
                case "]":
                    upper = "}";
                    break;
                case ";":
                    upper = ":";
                    break;
                case "'":
                    upper = "'";
                    break;
                case ",":
                    upper = "<";
                    break;
                case ".":
                    upper = ">";
                    break;
                case "/":
                    upper = "?";
                    break;

            }
            return upper;
        }

        /// <summary>
        /// 数组打乱
        /// </summary>
        /// <param name="arrary"></param>
        private void ArraryToRand(string[] arrary)
        {
            // Swaps each position with a random index anywhere in the array; arrTemp is the same
            // array, so the caller's array is reordered in place.
            string tempValue = "";
            int randNum = 0;
            string[] arrTemp = arrary;
            Random rand = new Random();
            for (int i = 0; i < arrary.Length; i++)
            {
                randNum = rand.Next(0, arrary.Length);
                tempValue = arrTemp[i];
                arrTemp[i] = arrTemp[randNum];
                arrTemp[randNum] = tempValue;
            }
        }
        #endregion 方法
        #region 实现属性接口
        /// <summary>
        /// Target window for key messages; it stays IntPtr.Zero until assigned.
        /// </summary>
        public IntPtr KeyBoardMainFormHander
        {
            set { m_KeyBoardMainFormHander = value; }
            get { return m_KeyBoardMainFormHander; }
        }
        #endregion 实现属性接口

        /// <summary>
        /// Releases the designer container before base disposal, which the finally block runs
        /// regardless.
        /// </summary>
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

        /// <summary>
        /// The size set here is replaced by the one set in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SkyBlue;
            this.Name = "virtualKeyBoardMain";
            this.Size = new System.Drawing.Size(386, 108);
            this.Load += new System.EventHandler(this.virtualKeyBoardMain_Load);
            this.ResumeLayout(false);
        }
    }
}
