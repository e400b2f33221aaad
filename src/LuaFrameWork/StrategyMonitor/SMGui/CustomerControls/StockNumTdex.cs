/*
 * A WinForms text box for whole-number entry that shows digits grouped in threes with commas,
 * while Text returns them without commas. WndProc screens typed characters against
 * permitExpression and theMaxLength and turns '+' into three zeros through IsMagicChar. After each
 * edit, backspace or Delete, it regroups the contents with AdjustText and restores the caret.
 * Paste messages go to PastePermitedString. When disabled, the control paints the grouped text
 * itself on a silver background.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using log4net;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// 债券买入卖出数量输入控件(双向控制)
    /// </summary>
    public class StockNumTdex : LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox
    {
        private System.ComponentModel.IContainer components;
        private readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Matched against single characters in WndProc and against comma-free strings in
        /// PastePermitedString; the default admits only ASCII digits, and an empty pattern makes
        /// paste skip filtering.
        /// </summary>
        protected string permitExpression = "^[0-9]*$";
        // 设置输入的最大长度
        private int theMaxLength = 100;

        /// <summary>
        /// Constructor.
        /// </summary>
        public StockNumTdex()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public StockNumTdex(IContainer container)
            : base()
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.TextBox
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release
        /// only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                // Being in the finally block means base.Dispose always runs; the components
                // container is released only on explicit disposal.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary>
        /// 重写了获取textBox得text
        /// </summary>
        public override string Text
        {
            get
            {
                // Callers see the contents without separators: "1,234,567" on screen reads as
                // "1234567".
                return base.Text.Replace(",", "");
            }
            set
            {
                // Commas go before truncating, so the limit counts characters without separators.
                // permitExpression is not applied here, so non-digits set from code are kept and
                // grouped too.
                string sText = value.Replace(",", "");
                if (sText.Length > theMaxLength)
                {
                    sText = sText.Substring(0, theMaxLength);
                }
                base.Text = AdjustText(sText);
            }
        }

        /// <summary>
        /// 重写了最大长度
        /// </summary>
        public override int MaxLength
        {
            get
            {
                // The value is kept in theMaxLength and never passed to the base box; each length
                // check in this class reads it and counts characters without commas.
                return theMaxLength;
            }
            set
            {
                theMaxLength = value;
            }
        }

        /// <summary>
        /// 改写了WndProc函数,是一种对消息的过滤.
        /// </summary>
        /// <param name="m">收到的消息参数</param>
        /// <returns></returns>
        protected override void WndProc(ref Message m)
        {
            // For a character message, the caret index and whether it was at the end are captured
            // first, because regrouping below rewrites the whole text.
            if (m.Msg == 258)// 258为字符输入的消息
            {
                char cInput = (char)m.WParam.ToInt32();
                int nCurPos = this.SelectionStart;

                bool atEnd = false;
                if (nCurPos == base.Text.Length)
                    atEnd = true;

                //处理退格键
                if (cInput == 8)
                {
                    //退格键的处理keyCode=Keys.Back
                    base.WndProc(ref  m);
                    // The native backspace removes a character, then the comma-free text is
                    // regrouped and the caret is put back at its index from before the deletion.
                    string text = this.Text;
                    this.Text = "";
                    base.Text = AdjustText(text);
                    this.SelectionStart = nCurPos;
                    return;
                }

                string newText = "";
                // When IsMagicChar accepts the character, its result replaces the contents, the
                // caret moves to the end, and the native control never sees the key.
                bool bValue = IsMagicChar(cInput, ref newText);
                if (bValue)
                {
                    base.Text = AdjustText(newText);
                    this.SelectionStart = base.Text.Length;
                    return;
                }

                // Control characters skip both checks. A printable one is dropped if it fails the
                // pattern or would push the digit count past theMaxLength: with a limit of 6 and
                // "123,456" shown, 6 + 1 > 6, so typing 7 is ignored.
                if (!Char.IsControl(cInput))
                {
                    if (!Regex.IsMatch(cInput.ToString(), permitExpression))
                    {
                        return;
                    }
                    if ((this.GetTextLength() + 1) > this.theMaxLength)
                    {
                        return;
                    }
                }
                // The native box inserts the character, then the text is regrouped and the caret
                // is placed one past its old index, or past the end when typing at the end.
                base.WndProc(ref  m);
                base.Text = AdjustText(this.Text);
                if (atEnd)
                    this.SelectionStart = base.Text.Length + 1;
                else
                    this.SelectionStart = nCurPos + 1;
            }
            else if (m.Msg == 256 && (int)m.WParam == 46)//Delete键256
            {
                // Delete produces no character message, so it is caught on key-down; the native
                // delete runs first, then the text is regrouped and the caret index is kept.
                int nCurPos = this.SelectionStart;
                base.WndProc(ref  m);
                base.Text = AdjustText(this.Text);
                this.SelectionStart = nCurPos;
                return;

            }
            else if (m.Msg == 770)//粘贴
            {
                // The native paste is replaced entirely, so pasted text always goes through the
                // filter below.
                this.PastePermitedString();
                return;
            }
            else
            {
                base.WndProc(ref  m);
            }
        }

        private int GetTextLength()
        {
            string text = this.Text;
            text = text.Replace(",", "");
            return text.Length;
        }
        /// <summary>
        ///根据千分位原则输出字符串
        /// </summary>
        /// <param name="theText">被转换的文本</param>
        /// <returns>转换后得文本</returns>
        private string AdjustText(string theText)
        {
            //首先必须去掉原来的分隔符逗号
            theText = theText.Replace(",", "");
            // Builds the result from the right. Whenever three more characters lie right of i,
            // that block is prepended; at i == 0 the one or two leading leftovers are prepended.
            // For "1234567", "567" is taken at i=4, "234" at i=1 and "1" at i=0, giving
            // "1,234,567".
            string tempText = "";
            for (int i = theText.Length; i >= 0; i--)
            {
                int fromEnd = theText.Length - i;
                // Since fromEnd steps through multiples of 3, fromEnd > 1 excludes only 0.
                // "123456" ends in this branch at i=0, giving "123,456". Empty input reaches the i
                // == 0 branch and returns "", and one or two characters get no comma.
                if (fromEnd % 3 == 0 && fromEnd > 1)
                {
                    if (tempText == "")
                    {
                        tempText = theText.Substring(i, 3);
                    }
                    else
                    {
                        tempText = theText.Substring(i, 3) + "," + tempText;
                    }
                }
                else if (i == 0)
                {
                    if (tempText == "")
                    {
                        tempText = theText.Substring(i, fromEnd % 3);
                    }
                    else
                    {
                        tempText = theText.Substring(i, fromEnd % 3) + "," + tempText;
                    }
                }
            }
            return tempText;
        }

        /// <summary>
        /// 输出是否为数字
        /// </summary>
        /// <param name="charInput">输入测试字符</param>
        /// <returns>true表示输入正确</returns>
        private bool IsValidChar(char charInput)
        {
            if (charInput >= '0' && charInput <= '9')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断是是属于魔法键
        /// </summary>
        /// <param name="ch">测试字符</param>
        /// <param name="newText">更新后的字符串</param>
        /// <returns>新得字符串</returns>
        private bool IsMagicChar(char ch, ref string newText)
        {
            //处理千分位符号，去除千分位符号即可
            string text = Text.Replace(",", "");
            //鼠标当前位置
            int nCurCursor = this.SelectionStart;
            //光标是否在末尾
            bool bInsert = false;
            if (nCurCursor == AdjustText(Text).Length)
            {
                bInsert = true;
            }

            //处理+键
            if (ch == '+')
            {
                string sAdd = "000";
                // If three more digits would exceed theMaxLength, the text is left unchanged but
                // true is still returned, so the '+' is swallowed.
                if ((text.Length + sAdd.Length) > theMaxLength)
                {
                    newText = text;
                    return true;
                }
                if (bInsert)
                {
                    newText = text + sAdd;
                }
                else
                {
                    // Maps the on-screen caret to an index in the comma-free text. With "1,234"
                    // and the caret after "1,", the index is 1, giving "1000234", which is shown
                    // as "1,000,234".
                    int posCur = GetLogicCurPos();
                    newText = text.Substring(0, posCur) + sAdd + text.Substring(posCur, text.Length - posCur);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取逻辑上的光标的位置
        /// </summary>
        /// <returns>光标的位置</returns>
        private int GetLogicCurPos()
        {
            string str = AdjustText(Text);
            int pos = SelectionStart;
            int commaCount = 0;
            for (int i = 0; i < pos; i++)
            {
                if (str[i] == ',')
                {
                    commaCount++;
                }
            }

            // The commas counted are those before the caret in the grouped form, so on "12,345" a
            // caret at 4 maps to index 3.
            return pos - commaCount;
        }
        /// <summary>
        /// Verifies whether pasted string is valid and then paste it in the correct
        /// position in the textbox.
        /// </summary>
        protected void PastePermitedString()
        {
            // Only text-format clipboard data is used; with no data object or no text, the paste
            // does nothing.
            IDataObject dataObject = Clipboard.GetDataObject();
            object pastedData = dataObject == null ? null : dataObject.GetData(DataFormats.Text);
            string sPastedText = pastedData == null ? null : pastedData.ToString();

            // Validate paste text
            if (sPastedText == null)
            {
                return;
            }
            // With no pattern, the whole clipboard text goes through the Text setter, which strips
            // commas and truncates but does no filtering.
            if (String.IsNullOrEmpty(permitExpression) || permitExpression.Length == 0)
            {
                this.Text = AdjustText(sPastedText);
                return;
            }
            //处理千分位符号
            StringBuilder newText = new StringBuilder(64);
            // Each pasted character must match on its own. The text that would result (contents
            // before the selection, characters accepted so far, this character, contents after the
            // selection, commas removed) must match as a whole. Pasting "1,2a3" keeps "123".
            foreach (char c in sPastedText)
            {
                if (Regex.IsMatch(c.ToString(), permitExpression))
                {
                    StringBuilder x = new StringBuilder();
                    x.Append(base.Text.Substring(0, SelectionStart));
                    x.Append(newText);
                    x.Append(c);
                    x.Append(base.Text.Substring(SelectionStart + SelectionLength));
                    if (Regex.IsMatch(x.Replace(",", "").ToString(), permitExpression))
                        newText.Append(c);
                }
            }
            // outText holds only the accepted pasted characters; it is truncated to theMaxLength
            // and then, regrouped, becomes the whole contents.
            String outText = newText.ToString();
            if (outText.Length > theMaxLength)
            {
                outText = outText.Substring(0, theMaxLength);
            }

            base.Text = AdjustText(outText);
        }

        /// <summary>
        /// 处理了光标进入事件，光标进入后将光标移动到最前端
        /// </summary>
        protected override void OnGotFocus(System.EventArgs e)
        {
            if (this.Text == null || "".Equals(this.Text))
            {
                base.OnGotFocus(e);
                return;
            }
            // A non-empty box gets its caret moved to the start before the base focus handling
            // runs.
            this.SelectionStart = 0;
            base.OnGotFocus(e);
        }

        /// <summary>
        /// 启用或者禁用的时候产生该事件
        /// </summary>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            // 当该控件为禁用状态时,输入的数字带有千分分隔符
            if (!this.Enabled)
            {
                // UserPaint makes WinForms route drawing through OnPaint while the control is
                // disabled; re-enabling hands drawing back to the native control.
                this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            }
            else
            {
                this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, false);
            }
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// 有OnPaint事件里重新设置文本框显示文字
        /// </summary>
        /// <param name="pe">PaintEventArgs实例</param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // Only the disabled state is drawn here. The text is trimmed and grouped as the Text
            // setter does it, the clip area is filled silver, and the text is drawn in black at y
            // = 1.
            if (!this.Enabled)
            {
                // 当该控件为禁用状态时,输入的数字带有千分分隔符
                string disabledText = this.Text.Replace(",", "");
                if (disabledText.Length > theMaxLength)
                {
                    disabledText = disabledText.Substring(0, theMaxLength);
                }
                disabledText = AdjustText(disabledText);
                pe.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.Silver), pe.ClipRectangle);
                int x = 0;
                int y = 0;
                Size s = pe.Graphics.MeasureString(disabledText, this.Font).ToSize();
                if (this.TextAlign == System.Windows.Forms.HorizontalAlignment.Right)
                {
                    // Right alignment puts the measured text width against the right edge, less
                    // Margin.Right and 3 pixels. Centre alignment centres it within the width
                    // between the two margins.
                    x = this.Width - s.Width - this.Margin.Right - 3;
                    y = 1;
                }
                else if (this.TextAlign == System.Windows.Forms.HorizontalAlignment.Left)
                {
                    x = 0;
                    y = 1;
                }
                else if (this.TextAlign == System.Windows.Forms.HorizontalAlignment.Center)
                {
                    int halfWidth = (this.Width - this.Margin.Left - this.Margin.Right) / 2;
                    x = halfWidth - s.Width / 2;
                    y = 1;
                }
                pe.Graphics.DrawString(disabledText, this.Font, Brushes.Black, x, y);
            }

        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Logs the control name and the comma-free text at info level, then raises the event
            // to subscribers.
            log.InfoFormat("@@@ INPUT [{0}] : {1}", this.Name, this.Text);
            base.OnTextChanged(e);
        }
    }
}
