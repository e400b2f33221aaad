/*
 * A numeric text box that shows its value with comma separators from DTSTools.FormatNum and
 * accepts only an optional leading minus, digits and one decimal point. The Text setter strips
 * commas, cuts to theMaxLength and reformats. WndProc intercepts paste, typed characters and the
 * Delete key: it lets the base control apply the edit, reformats, then moves the caret, because
 * reformatting adds or removes commas around it. RealNum reads the value back without commas, and
 * MaxLength lives only in this class's own field.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Text;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Utils;


namespace StrategyMonitor.SMGui.CustomerControls
{
   
    public class NumberTxtFld : BaseTextBox
    {
        private IContainer components;

        /// <summary>
        /// 构造函数
        /// </summary>
        public NumberTxtFld()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the control to the container ties its disposal to that container.
        /// </summary>
        public NumberTxtFld(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Example: "1,234." gives "1234"; only one trailing point is removed.
        /// </summary>
        public string RealNum
        {
            get
            {
                string s = Text.Replace(",", "");
                if (s.EndsWith("."))
                {
                    s = s.Remove(s.Length - 1);
                }
                return s;
            }
        }


        #region 公有变量
        /// <summary>
        /// 正则匹配表达式
        /// </summary>
        protected string permitExpression = "^-?[0-9]*\\.?[0-9]{0,100}$";
        #endregion
        #region 属性
        /// <summary>
        /// Null assignments are ignored and leave the old text; otherwise "12,345.6" becomes
        /// "12345.6", is cut to theMaxLength characters and is formatted again.
        /// </summary>
        public override string Text
        {
            set
            {

                if (value != null)
                {

                    var res = value.Replace(",", "");

                    // The limit counts characters without commas, so the displayed text can be
                    // longer than MaxLength.
                    if (res.Length > theMaxLength)
                    {
                        res = res.Substring(0, theMaxLength);
                    }
                    base.Text = DTSTools.FormatNum(res);
                }
            }
            get
            {
                return base.Text;
            }
        }

        /// <summary>
        /// 最大长度
        /// </summary>
        private int theMaxLength = 100;
        public override int MaxLength
        {
            set
            {
                theMaxLength = value;
            }
            get
            {
                return theMaxLength;
            }
        }
        #endregion

        #region 系统事件

        /// <summary>
        /// 系统消息处理
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //如果消息是复制
            if (m.Msg == SubBitTextBox.WM_PASTE)
            {
                // The base WndProc is not called, so the default paste never runs and only the
                // filtered text is inserted.
                PastePermitedString();
            }
            else if (m.Msg == SubBitTextBox.WM_CHAR)
            {
                Char chCharCode = (Char)m.WParam.ToInt32();
                int selectStart = SelectionStart;
                // Records whether the caret was at the end before the edit, because the caret is
                // placed differently afterwards.
                bool isBegin_End_flag = false;
                if (selectStart == Text.Length)
                {
                    isBegin_End_flag = true;
                }

                int count = 0;
                if (chCharCode == '\b')
                {
                    // With a selection, a comma just before it is pulled into the selection, and
                    // the caret is returned to the selection start after reformatting.
                    if (SelectionLength > 0) //有选中部分，这里是被选中之后的字符
                    {
                        if (this.SelectionStart > 0 && this.Text[this.SelectionStart - 1] == ',')
                        {
                            this.SelectionStart -= 1;
                            this.SelectionLength = this.SelectionLength + 1;
                            selectStart = SelectionStart;
                        }
                        base.WndProc(ref m);
                        base.Text = DTSTools.FormatNum(this.Text);
                        this.SelectionStart = selectStart;
                        return;
                    }
                    // Backspace right after a comma moves the caret left, so a digit is removed
                    // instead of only the comma, which reformatting would restore.
                    if (this.SelectionStart > 0 && this.Text[this.SelectionStart - 1] == ',')
                    {
                        this.SelectionStart -= 1;
                        selectStart = SelectionStart;
                    }
                    // Deleting the point turns fraction digits into integer digits that gain
                    // commas to the right of the caret. Example: "1.234567" with the caret after
                    // the point gives count 2 and length 6; the new text "1,234,567" has length 9,
                    // so the caret goes to 9-2-6=1.
                    if (this.SelectionStart > 0 && this.Text[this.SelectionStart - 1] == '.')
                    {
                        string s2 = this.Text.Substring(this.SelectionStart);
                        count = s2.Length / 3;
                    }
                    // The caret is later placed so this many characters stay to its right.
                    int length = this.Text.Length - selectStart;
                    base.WndProc(ref m);
                    string x = this.Text;
                    int n = 0;
                    // A leading comma left by the deletion disappears when formatted. Example:
                    // backspace after the "1" in "1,234" leaves ",234"; with n=1 the caret goes to
                    // 3+1-0-4=0.
                    if (x.StartsWith(","))
                    {
                        x = x.Substring(1);
                        n = 1;
                    }
                    base.Text = DTSTools.FormatNum(base.Text);
                    if ((base.Text.Length + n - count - length) > 0)
                    {
                        this.SelectionStart = base.Text.Length + n - count - length;
                    }
                    return;
                }
                // A second decimal point is swallowed.
                if (chCharCode == '.' && this.Text.Contains("."))
                {
                    return;
                }
                int lenth = base.Text.Length - selectStart;
                if (!Char.IsControl(chCharCode))
                {
                    //是否是受允许的字符
                    if (!Regex.IsMatch(chCharCode.ToString(), permitExpression))
                    {
                        // Single characters that fail the pattern, such as letters, are dropped.
                        return;
                    }
                    // Commas to the right of a new point vanish once those digits become a
                    // fraction. Example: "1,234,567" with the caret at 5 gives count 1 and lenth
                    // 4; the result "1,234.567" puts the caret at 9+1-4=6, right after the point.
                    if (chCharCode == '.')
                    {
                        string fotmatErrString1 = this.Text.Substring(this.SelectionStart);
                        count = fotmatErrString1.Length - fotmatErrString1.Replace(",", "").Length;
                    }

                    string substring = this.Text.Substring(0, this.SelectionStart);

                    var _substring = substring;
                    substring = substring.Replace(",", "");
                    //参与切割的字符串
                    int ch = _substring.Length - substring.Length;
                    StringBuilder sb = new StringBuilder();
                    sb.Append(base.Text.Substring(0, this.SelectionStart - ch));
                    sb.Append(chCharCode);
                    sb.Append(base.Text.Substring(this.SelectionStart - ch + this.SelectionLength));
                    //判断字符串是否是类型ok
                    if (!Regex.IsMatch(sb.Replace(",", "").ToString(), permitExpression))
                    {
                        return;
                    }
                    //判断字符串是否合法
                    if (this.GetTextLength() + 1 > theMaxLength)
                    {
                        return;
                    }
                }
                base.WndProc(ref m);
                base.Text = DTSTools.FormatNum(this.Text);

                if (isBegin_End_flag)
                {
                    SelectionStart = base.Text.Length + 1;
                }
                else
                {
                    // Keeps the same number of characters to the right of the caret, adjusted by
                    // count; a negative result leaves the caret where it is.
                    if ((base.Text.Length + count - lenth) >= 0)
                    {
                        this.SelectionStart = base.Text.Length + count - lenth;
                    }
                }
            }
            else if (m.Msg == SubBitTextBox.WM_KEYDOWN)
            {
                // After a forward delete the text is reformatted and the caret goes back to its
                // index before the key.
                if ((int)m.WParam == 46) //delete 键
                {
                    int startSelectionStart = this.SelectionStart;
                    base.WndProc(ref m);
                    base.Text = DTSTools.FormatNum(this.Text);
                    this.SelectionStart = startSelectionStart;
                    return;
                }

                base.WndProc(ref m);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// 获取真实Text
        /// </summary>
        /// <returns></returns>
        private int GetTextLength()
        {
            string txtLength = this.Text;
            txtLength = txtLength.Replace(",", "");
            return txtLength.Length;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Each permitted clipboard character is kept only if the whole text with it added still
        /// matches the pattern. The first character that breaks the match cancels the whole paste
        /// with nothing changed.
        /// </summary>
        protected void PastePermitedString()
        {
            string c = Clipboard.GetDataObject().GetData(DataFormats.Text) as string;
            if (c == null)
            {
                return;
            }
            // With no pattern, the clipboard text goes straight through the Text setter.
            if (this.permitExpression == null || this.permitExpression.Length == 0)
            {
                this.Text = DTSTools.FormatNum(c);
                return;
            }
            StringBuilder sb = new StringBuilder();
            string destinationText = string.Empty;
            int currentPosition = this.SelectionStart;
            foreach (char ch in c)
            {
                if (Regex.IsMatch(ch.ToString(), permitExpression))//如果是受允许的字符加入
                {
                    StringBuilder sb2 = new StringBuilder();
                    sb2.Append(this.Text.Substring(0, this.SelectionStart));
                    sb2.Append(sb);
                    sb2.Append(ch);
                    sb2.Append(this.Text.Substring(this.SelectionStart + this.SelectionLength));
                    if (Regex.IsMatch(sb2.Replace(",", "").ToString(), permitExpression))
                    {
                        sb.Append(ch);
                    }
                    else
                    {
                        return;
                    }
                    destinationText = sb2.ToString();
                }
            }
            // If no character was accepted, the text stays unchanged.
            if (sb.Length == 0)
            {
                return;
            }
            // Unlike the Text setter, this limit counts commas that are still in the current text.
            if (destinationText.Length > theMaxLength)
            {
                destinationText = destinationText.Substring(0, theMaxLength);
            }
            base.Text = DTSTools.FormatNum(destinationText);
            // The offset uses the full clipboard length, including characters that were skipped.
            this.SelectionStart = currentPosition + c.Length;//光标定位
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                if (disposing && (components != null)) components.Dispose();
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Numbers are right-aligned.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.TextAlign = HorizontalAlignment.Right;
            this.ResumeLayout(false);
        }
    }
}
