/*
 * Builds a shuffled on-screen keyboard as a user control and forwards each key press to another
 * window as a Windows message. On load, the control creates a 21-key number and punctuation block,
 * a 26-key letter block and three system keys (close, backspace and Shift) on a 25-pixel grid. The
 * number and letter arrays are shuffled in place first, so every load gives a new layout. Clicks
 * either toggle Shift on the key captions, raise CloseMe, or wrap the button's Tag in braces and
 * send it to the handle held in KeyBoardMainFormHander, which must be set before any key is
 * pressed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using LuaFrameWork.SystemFile;
using System.Reflection;
using System.Security.Cryptography;

namespace DebugMonitor.DMGui
{
    /// <summary>
    /// 虚拟键盘从页面
    /// </summary>
    public partial class virtualKeyBoardMain : UserControl
    {
        #region 成员

        /// <summary>
        /// Logger keyed to the declaring type; only used to record the load event.
        /// </summary>
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 虚拟键盘键值消息
        /// </summary>
        public const int KeyboardSendKey = 1047;

        /// <summary>
        /// 字母按键宽度
        /// </summary>
        private const int m_buttonWidth = 50;

        /// <summary>
        /// 字母按键高度
        /// </summary>
        private const int m_buttonHeight = 25;

        /// <summary>
        /// Shuffled in place by ArraryToRand on every load, so after the first load this field no
        /// longer holds alphabetical order.
        /// </summary>
        private string[] charKeys = new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z"};
        /// <summary>
        /// Exactly 21 entries, matching the fixed array size and loop bound in InitNumberKeys;
        /// GetNumberUpperByShift supplies each entry's shifted form.
        /// </summary>
        private string[] numberKeys = new string[] { "`", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "-", "=", "\\", "[", "]", ";", "'", ",", ".", "/" };
        /// <summary>
        /// Target window for SendMessage; stays IntPtr.Zero until the property is set.
        /// </summary>
        private IntPtr m_KeyBoardMainFormHander = IntPtr.Zero;
        #endregion

        #region 构造

        /// <summary>
        /// 虚拟键盘从界面
        /// </summary>
        public virtualKeyBoardMain()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// 关闭虚拟键盘消息
        /// </summary>
        public event EventHandler CloseMe;

        #region 方法

        private void virtualKeyBoardMain_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // Number keys fill grid rows 0 and 1, and letters fill rows 2 and 3. The system keys
            // are placed into the gaps left at the right of rows 0 and 1.
            InitNumberKeys();
            InitChartKeys();
            InitSystemKeys();

            // 13 columns × 25 px = 325 and 4 rows × 25 px = 100; this replaces the designer size
            // of 386×108.
            this.Width = 325;
            this.Height = 100;
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (((Button)sender).Tag.ToString() == "Shift")
            {
                RefreshShift();
                return;
            }
            // If nobody subscribes to CloseMe, a "关" press does not return here and is sent like
            // an ordinary key.
            if (((Button)sender).Tag.ToString() == "关" && CloseMe != null)
            {
                CloseMe(null, null);
                return;
            }
            string strSendValue = ((Button)sender).Tag.ToString();
            // A blank or whitespace-only Tag is sent as an empty payload, giving "{}".
            if (((Button)sender).Tag.ToString().Trim() == "")
            {
                strSendValue = "";
            }
            else
            if (((Button)sender).Tag.ToString() == "&&")
            {
                strSendValue = "&";
            }
            else
            {
                strSendValue = ((Button)sender).Tag.ToString();
            }


            //发送消息到hook引擎dll
            strSendValue = "{"+ strSendValue + "}";
            string incopydata = strSendValue;
            // The string is copied as UTF-16 with no terminator counted, so for "{a}" cbData is 3
            // × 2 = 6 bytes.
            IntPtr liptr = Marshal.StringToHGlobalUni(incopydata);
            MethodFormCppDll.COPYDATASTRUCT stringcopystruct = new MethodFormCppDll.COPYDATASTRUCT();
            stringcopystruct.dwData = (IntPtr)26;
            stringcopystruct.cbData = incopydata.Length * 2;
            stringcopystruct.lpData = liptr;
            MethodFormCppDll.SendMessage(m_KeyBoardMainFormHander, KeyboardSendKey, 0, ref stringcopystruct);

            // The unmanaged buffer is released only after SendMessage returns, so it stays valid
            // while the receiver reads it.
            Marshal.FreeHGlobal(liptr);
        }

        private void RefreshShift()
        {
            // Shift state lives in each button's caption: every key except Shift, "<-", blank keys
            // and "关" has ChangeTextByShift called on it, so a second Shift press is needed to
            // switch back.
            foreach (Control item in this.Controls)
            {
                if (item is virtualKeyBoardButton  
                    && ((virtualKeyBoardButton)item).button1.Text != "Shift" 
                    && ((virtualKeyBoardButton)item).button1.Text != "<-"
                    && ((virtualKeyBoardButton)item).button1.Text.Trim() != ""
                    && ((virtualKeyBoardButton)item).button1.Text.Trim() != "关")
                {
                    ((virtualKeyBoardButton)item).ChangeTextByShift();
                }
            }
        }

        private void InitNumberKeys()
        {

            ArraryToRand(numberKeys);
            // With j counting from 0, row 0 takes the first 12 keys (x = 0…275). When n reaches 12
            // on row 0, it resets and row 1 takes the remaining 9 keys at x = 0…200. After that,
            // the m == 0 test stops further wrapping.
            virtualKeyBoardButton[] buArray = new virtualKeyBoardButton[21];
            int n = 0;
            int m = 0;
            for (int j = 0; j < 21; j++)
            {
                virtualKeyBoardButton bu = new virtualKeyBoardButton();
                bu.BorderWidth = m_buttonHeight;
                bu.BorderHeight = m_buttonHeight;
                KeyData keyD = new KeyData(numberKeys[j], GetNumberUpperByShift(numberKeys[j]), numberKeys[j]);
                bu.KyeData = keyD;

                bu.button1.Text = bu.KyeData.LowerStr;
                bu.button1.Click += new System.EventHandler(this.button_Click);

                // BorderWidth is used for y as well; this works because both dimensions are 25
                // here.
                bu.Location = new Point(n * bu.BorderWidth, m * bu.BorderWidth);
                buArray[j] = bu;
                n++;
                if (m == 0 && (n % 12) == 0)
                {
                    n = 0;
                    m += 1;
                }
            }
            this.Controls.AddRange(buArray);
        }

        private void InitChartKeys()
        {
            ArraryToRand(charKeys);

            virtualKeyBoardButton[] buArray = new virtualKeyBoardButton[26];

            int n = 0;
            // Letters start on row 2, below the two number rows.
            int m = 2;
            for (int j = 0; j < charKeys.Length; j++)
            {
                virtualKeyBoardButton bu = new virtualKeyBoardButton();
                bu.BorderWidth = m_buttonHeight;
                bu.BorderHeight = m_buttonHeight;
                KeyData keyD = new KeyData(charKeys[j], charKeys[j].ToUpper(), charKeys[j]);
                bu.KyeData = keyD;
                bu.button1.Text = bu.KyeData.LowerStr;
                bu.button1.Click += new System.EventHandler(this.button_Click);

                bu.Location = new Point(n * bu.BorderWidth, m * bu.BorderWidth);
                buArray[j] = bu;
                Console.WriteLine("chart j = {0} k = {1} m = {2} chart = {3}", j, n, m, bu.button1.Text);
                n++;
                // Wraps every 13 letters, so the 26 letters fill rows 2 and 3 exactly (y = 50 and
                // y = 75).
                if ((n % 13) == 0)
                {
                    n = 0;
                    m += 1;
                }
            }
            this.Controls.AddRange(buArray);
        }

        private void InitSystemKeys()
        {
            virtualKeyBoardButton bu = new virtualKeyBoardButton();
            bu.BorderWidth = m_buttonHeight;
            bu.BorderHeight = m_buttonHeight;
            KeyData keyD = new KeyData("关", "关", "关");
            bu.KyeData = keyD;
            bu.button1.Text = bu.KyeData.LowerStr;
            bu.button1.Click += new System.EventHandler(this.button_Click);
            // Close key at x = 12 × 25 = 300 on row 0, the column after the 12 number keys.
            bu.Location = new Point(12*bu.BorderHeight , 0);
            this.Controls.Add(bu);

            virtualKeyBoardButton bu2 = new virtualKeyBoardButton();
            bu2.BorderWidth = m_buttonWidth;
            bu2.BorderHeight = m_buttonHeight;
            // The caption is "<-" and the third value is "BS".
            KeyData keyD2 = new KeyData("<-", "<-", "BS");
            bu2.KyeData = keyD2;
            bu2.button1.Text = bu2.KyeData.LowerStr;
            bu2.button1.Click += new System.EventHandler(this.button_Click);
            // Backspace is 50 px wide at x = 225 on row 1, right after the nine number keys that
            // occupy x = 0…200.
            bu2.Location = new Point(9 * bu2.BorderHeight, 1 * bu2.BorderHeight);
            this.Controls.Add(bu2);

            virtualKeyBoardButton bu3 = new virtualKeyBoardButton();
            bu3.BorderWidth = m_buttonWidth;
            bu3.BorderHeight = m_buttonHeight;
            KeyData keyD3 = new KeyData("Shift", "Shift", "Shift");
            bu3.KyeData = keyD3;
            bu3.button1.Text = bu3.KyeData.LowerStr;
            bu3.button1.Click += new System.EventHandler(this.button_Click);
            // Shift sits at x = 275 on row 1, so it ends at the 325-px control edge.
            bu3.Location = new Point(11 * bu3.BorderHeight, 1 * bu2.BorderHeight);
            this.Controls.Add(bu3);
        }

        /// <summary>
        /// 获取大写数字键
        /// </summary>
        /// <param name="lower">小写或普通数字</param>
        /// <returns></returns>
        private string GetNumberUpperByShift(string lower)
        {
            // Any input not listed in the switch is returned unchanged.
            string upper = lower;
            switch (lower)
            {
                case "`":upper = "~";break;
                case "1": upper = "!"; break;
                case "2": upper = "@"; break;
                case "3": upper = "#"; break;
                case "4": upper = "$"; break;
                case "5": upper = "%"; break;
                case "6": upper = "^"; break;
                // Doubled so the button caption shows a single ampersand; button_Click turns it
                // back into "&".
                case "7": upper = "&&"; break;
                case "8": upper = "*"; break;
                case "9": upper = "("; break;
                case "0": upper = ")"; break;
                case "-": upper = "_"; break;
                case "=": upper = "+"; break;
                case "\\": upper = "|"; break;
                case "[": upper = "{"; break;
                case "]": upper = "}"; break;
                case ";": upper = ":"; break;
                // The apostrophe maps to itself.
                case "'": upper = "'"; break;
                case ",": upper = "<"; break;
                case ".": upper = ">"; break;
                case "/": upper = "?"; break;
                default:
                    break;
            }
            return upper;
        }

        private void ArraryToRand(string[] arrary)
        {
            string tep = "";
            int n = 0;
            // This is the same array reference as the argument, so the caller's field is shuffled
            // in place.
            string[] tedArrary = arrary;
            using (RandomNumberGenerator r = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int j = 0; j < arrary.Length; j++)
                {
                    r.GetBytes(buffer);
                    // Four random bytes are read as a uint and reduced modulo the length; for 26
                    // letters, n falls in 0…25.
                    n = (int)(BitConverter.ToUInt32(buffer, 0) % (uint)arrary.Length);

                    // Each position j, from first to last, is swapped with the random position n;
                    // the entries stay the same and only their order changes.
                    tep = tedArrary[j];
                    tedArrary[j] = tedArrary[n];
                    tedArrary[n] = tep;
                }
            }
        }


        #endregion

        #region 属性

        /// <summary>
        /// 虚拟键盘主窗体句柄
        /// </summary>
        public IntPtr KeyBoardMainFormHander
        {
            // Must be assigned by the host before use; button_Click sends to whatever value is
            // stored here.
            get { return m_KeyBoardMainFormHander; }
            set { m_KeyBoardMainFormHander = value; }
        }

        #endregion
    }
}
