/*
 * Keeps a numeric text box grouped with thousands commas while the user types, pastes, deletes or
 * steps the value. Every change goes through FormatNum, which strips commas, regroups the integer
 * digits in threes and reattaches the sign and decimal part. Afterwards the caret is put back the
 * same distance from the end of the text. Input is filtered by permitExpression, both per
 * character and for the whole comma-free result. ParentContainer supplies the Valid flag, bounds,
 * step and decimal places; with Valid set, setRegion clamps the value and Backspace is rerouted
 * through ProcessDialogKey into the Delete branch of WndProc.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class SubBitTextBox : BaseTextBox
    {
        internal const int WM_PASTE = 0x0302;
        internal const int WM_CHAR = 258;
        internal const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Virtual-key code of Delete, also posted by ProcessDialogKey to turn Backspace into
        /// Delete when ParentContainer.Valid is set.
        /// </summary>
        private const int VK_DELETE = 46;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Optional leading minus, any integer digits, at most one dot and up to 100 fractional
        /// digits; it is tested against single characters and against whole comma-free texts, and
        /// it also matches the empty string.
        /// </summary>
        public string permitExpression = "^-?[0-9]*\\.?[0-9]{0,100}$";
        /// <summary>
        /// Must be assigned before key input reaches the box, because the handlers below read it
        /// directly.
        /// </summary>
        public CustomerNumericUpDown ParentContainer;
        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        public SubBitTextBox()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Comma-free text with one trailing dot removed, for parsing; "1,234." gives "1234".
        /// </summary>
        public string RealNum
        {
            get
            {
                string _str = base.Text.Replace(",", "");
                if (_str.EndsWith("."))
                {
                    _str = _str.Remove(_str.Length - 1);
                }
                return _str;
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                string _str = value.Replace(",", "");
                base.Text = FormatNum(_str);
            }
        }

        /// <summary>
        /// Example: "-1234567.89" loses its sign and splits into "1234567" and "89"; the integer
        /// part is grouped as "1,234,567", giving "-1,234,567.89". ".5" becomes "0.5" and "-.5"
        /// becomes "-0.5". Only a leading minus counts as the sign.
        /// </summary>
        public static string FormatNum(string theText)
        {
            theText = theText.Replace(",", "");
            string theFormattedText = "";

            int i = 0;

            bool isNegativeNum = false;
            if (theText.StartsWith("-"))
            {
                isNegativeNum = true;
                theText = theText.Substring(1);
            }

            string tempString = string.Empty;
            bool hasDot = false;
            if (theText.Contains("."))
            {
                hasDot = true;
                tempString = theText.Substring(theText.IndexOf(".") + 1);
                theText = theText.Remove(theText.IndexOf("."));
            }

            // Walks from the end of the integer digits toward the start, with step counting the
            // digits passed; each multiple of three prepends a three-digit group, and at i == 0
            // the remaining step % 3 digits form the first group. For "1234567", "567" and "234"
            // are taken at i = 4 and i = 1, then "1" at i = 0.
            for (i = theText.Length; i >= 0; --i)
            {
                int step = theText.Length - i;
                // step > 1 skips step 0, so for "123" the whole group is taken here at i = 0, and
                // an empty string yields an empty result.
                if (step % 3 == 0 && step > 1)
                {
                    if (theFormattedText == "")
                        theFormattedText = theText.Substring(i, 3);
                    else
                        theFormattedText = theText.Substring(i, 3) + "," + theFormattedText;
                }
                else if (i == 0)
                {
                    if (theFormattedText == "")
                        theFormattedText = theText.Substring(i, step % 3);
                    else
                        theFormattedText = theText.Substring(i, step % 3) + "," + theFormattedText;
                }
                else
                    continue;
            }
            if (isNegativeNum)
                theFormattedText = "-" + theFormattedText;

            if (hasDot)
                theFormattedText = theFormattedText + "." + tempString;
            if (theFormattedText.StartsWith("."))
                theFormattedText = "0" + theFormattedText;
            if (theFormattedText.StartsWith("-."))
                theFormattedText = theFormattedText.Insert(1, "0");
            return theFormattedText;
        }

        
        /// <summary>
        /// Each handled case either calls base.WndProc itself at a chosen moment or swallows the
        /// message; anything else reaches the default handler at the end.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            
            // Not passed on, so the default paste never runs and only filtered text is inserted.
            if (m.Msg == WM_PASTE)
            {
               
                PastePermitedString();
                return;
            }
            //捕捉输入字符
            else if (m.Msg == WM_CHAR)
            {
                bool hasSelect = false;
                if (this.SelectionLength > 0)
                    hasSelect = true;
                char _char = (char)m.WParam.ToInt32();
                int _startPosition = this.SelectionStart;
                bool isEnd = false;
                if (_startPosition == base.Text.Length)
                    isEnd = true;
                int commaCount = 0;
                if (_char == 8)
                {
                    // With Valid set the Backspace character is dropped; the deletion happens in
                    // the Delete branch, reached through the message posted by ProcessDialogKey.
                    if (ParentContainer.Valid)
                        return;
                    if (this.SelectionLength > 0)
                    {
                        // A comma just before the selection is added to it, so the separator goes
                        // with the selected digits.
                        if (this.SelectionStart > 0 && (Text[this.SelectionStart - 1] == ','))
                        {
                            this.SelectionStart -= 1;
                            this.SelectionLength += 1;
                            _startPosition = this.SelectionStart;
                        }
                        base.WndProc(ref m);
                        base.Text = FormatNum(Text);
                        this.SelectionStart = _startPosition;
                        return;
                    }
                    // Without a selection, stepping over a comma makes Backspace delete the digit
                    // before it instead of the separator, which FormatNum would restore.
                    if (this.SelectionStart > 0 && (Text[this.SelectionStart - 1] == ','))
                    {
                        this.SelectionStart -= 1;
                        _startPosition = this.SelectionStart;
                    }
                    if (this.SelectionStart > 0 && (this.Text[this.SelectionStart - 1] == '.'))
                    {
                        string _tempStr = Text.Substring(this.SelectionStart);
                        commaCount = _tempStr.Length / 3;
                    }
                    // Characters after the caret; keeping the caret this far from the end keeps it
                    // beside the same digits after regrouping changes the comma count.
                    int backCount = Text.Length - _startPosition;
                    base.WndProc(ref m);
                    string text = Text;
                    int removeLeftStr = 0;
                    // Deleting the first digit of "1,234" leaves ",234"; reformatting drops that
                    // comma, so removeLeftStr adds one back into the caret position.
                    if (text.StartsWith(","))
                    {
                        text = text.Substring(1);
                        removeLeftStr = 1;
                    }
                    base.Text = FormatNum(base.Text);
                    if (base.Text.Length + removeLeftStr - commaCount - backCount > 0)
                        this.SelectionStart = base.Text.Length + removeLeftStr - commaCount - backCount;

                }
                else if (_char == '.' && Text.Contains("."))
                {

                    // A second dot is never inserted; typing one only moves the caret just past
                    // the existing dot, unless that dot is last.
                    if (Text.IndexOf(".") != Text.Length - 1)
                        this.SelectionStart = Text.IndexOf(".") + 1;
                    return;
                }
                else
                {
                    int backCount = base.Text.Length - _startPosition;
                    if (!char.IsControl(_char))
                    {
                        if (!Regex.IsMatch(_char.ToString(), permitExpression))
                            return;
                        // A typed dot turns everything after the caret into decimals, so the
                        // commas there, counted here, vanish and are subtracted from the caret
                        // position.
                        if (_char == '.')
                        {
                            string _tempStr = Text.Substring(SelectionStart);
                            commaCount = _tempStr.Length - _tempStr.Replace(",", "").Length;
                        }
                        // tempStr1Add counts commas before the caret; the candidate spliced with
                        // that offset must still match the whole pattern once commas are removed,
                        // so a second minus is refused.
                        string tempStr1 = base.Text.Substring(0, this.SelectionStart);
                        string tempStr2 = tempStr1;
                        tempStr1 = tempStr1.Replace(",", "");
                        int tempStr1Add = tempStr2.Length - tempStr1.Length;
                        StringBuilder sb = new StringBuilder();
                        sb.Append(base.Text.Substring(0, this.SelectionStart - tempStr1Add));
                        sb.Append(_char);
                        sb.Append(base.Text.Substring(this.SelectionStart - tempStr1Add + this.SelectionLength));
                        if (!Regex.IsMatch(sb.Replace(",", "").ToString(), permitExpression))
                            return;
                    }
                    bool _flag = false;
                    // With "0.xx" and the caret at the start, the zero is removed first so typing
                    // 5 gives "5.xx", not "50.xx"; the caret is moved one further afterwards.
                    if (Text.StartsWith("0.") && this.SelectionStart == 0)
                    {
                        _flag = true;
                        base.Text = Text.Substring(1);
                    }
                    base.WndProc(ref m);
                    int _poistion = this.SelectionStart;
                    setRegion();
                    // Typing in the decimal part or over a selection keeps the caret where the
                    // base handler put it; typing at the end moves it to the end; otherwise it
                    // stays backCount from the end, adjusted by commaCount.
                    if ((Text.IndexOf(".") != -1 && Text.IndexOf(".") < _poistion) || hasSelect)
                        this.SelectionStart = _poistion;
                    else if (isEnd)
                        this.SelectionStart = base.Text.Length + 1;
                    else if (base.Text.Length + commaCount - backCount >= 0)
                        this.SelectionStart = base.Text.Length + commaCount - backCount;
                    if (_flag)
                        this.SelectionStart += 1;
                }
                return;
            }
            else if (m.Msg == WM_KEYDOWN)
            {
                // 38 and 40 are the Up and Down virtual-key codes. After the Up branch the message
                // also reaches the default handler at the end.
                if ((int)m.WParam ==38)
                {
                    // A step below one unit of the last decimal place is left to the default
                    // handler: with DecimalPlaces 2 the unit is 0.01, so a step of 0.005 is not
                    // applied here.
                    if (ParentContainer.DecimalPlaces > 0)
                    {
                        double _min = 1.0 / Math.Pow(10, ParentContainer.DecimalPlaces);
                        if (ParentContainer.UpDownStep < new Decimal(_min))
                        {
                            base.WndProc(ref m);
                            return;
                        }
                    }
                    decimal _num = new Decimal(0);
                    decimal.TryParse(RealNum, out _num);
                    _num += Convert.ToDecimal(ParentContainer.UpDownStep);
                    // A step past MaxValue is ignored, not clamped; Down does the same with
                    // MinValue. An unparsable RealNum counts as zero.
                    if (_num <= ParentContainer.MaxValue)
                        base.Text = FormatNum(ParentContainer.GetValue(_num));
                }
                if ((int)m.WParam == 40)
                {
                    if (ParentContainer.DecimalPlaces > 0)
                    {
                        double _min = 1.0 / Math.Pow(10, ParentContainer.DecimalPlaces);
                        if (ParentContainer.UpDownStep < new Decimal(_min))
                        {
                            base.WndProc(ref m);
                            return;
                        }
                    }
                    decimal _num = new Decimal(0);
                    decimal.TryParse(RealNum, out _num);
                    _num = _num - Convert.ToDecimal(ParentContainer.UpDownStep);
                    if (_num >= ParentContainer.MinValue)
                        base.Text = FormatNum(ParentContainer.GetValue(_num));
                }
                if ((int)m.WParam == VK_DELETE)
                {
                    int startChar = this.SelectionStart;
                    // With Valid set, Delete acts as Backspace: the caret first moves one left so
                    // the preceding character is removed. If that character is the dot, the caret
                    // just moves over it.
                    if (ParentContainer.Valid)
                    {
                        if (Text.IndexOf(".") != -1 && (Text.IndexOf(".") == startChar - 1) && this.SelectionLength <= 1)
                        {
                            this.SelectionStart = startChar - 1;
                            return;
                        }
                        else if (startChar > 0)
                            this.SelectionStart = startChar - 1;
                        else
                            this.SelectionStart = startChar;
                    }
                    // Afterwards a Valid value is clamped and regrouped and the caret goes one
                    // before its old position, or to 0; otherwise it returns to its old position.
                    base.WndProc(ref m);
                    if (ParentContainer.Valid)
                    {
                        setRegion();
                        if (startChar > 0)
                            this.SelectionStart = startChar - 1;
                        else
                            this.SelectionStart = startChar;
                    }
                    else
                        this.SelectionStart = startChar;
                    try
                    {
                        if (startChar == 0 && Text.StartsWith("0."))
                            this.SelectionStart = Text.Length;
                    }
                    catch { }
                    
                    return;
                }
            }
            base.WndProc(ref m);
            
            
        }

        /// <summary>
        /// The posted Delete is processed later through WndProc, where the Backspace character
        /// itself is swallowed.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Back && ParentContainer.Valid)
                PostMessage(this.Handle,WM_KEYDOWN, VK_DELETE, 0);
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// With Valid set, empty counts as 0 and a bare leading dot gets a 0; the text is parsed
        /// (unparsable gives 0), clamped into MinValue..MaxValue and formatted from GetValue.
        /// Without Valid it is only regrouped.
        /// </summary>
        private void setRegion()
        {
            if (ParentContainer.Valid)
            {
                string _str = Text.Replace(",", "");
                if (_str == null || _str =="")
                    _str = "0";
                if (_str.IndexOf(".") != -1 && _str.IndexOf(".") == 0)
                    _str = "0" + _str;
                decimal _num = new Decimal(0);
                decimal.TryParse(_str,out _num);
                if (_num > ParentContainer.MaxValue)
                    _num = ParentContainer.MaxValue;
                if (_num < ParentContainer.MinValue)
                    _num = ParentContainer.MinValue;
                base.Text = FormatNum(ParentContainer.GetValue(_num));
            }
            else
            {
                base.Text = FormatNum(Text);
            }
        }

        /// <summary>
        /// Length without commas: "1,234.5" gives 6.
        /// </summary>
        private int GetTextLength()
        {
            string _str = this.Text;
      
            _str = _str.Replace(",", "");
            return _str.Length;
        }

        /// <summary>
        /// A clipboard character is kept if it matches the pattern alone and the text, with all
        /// kept characters plus it in place of the selection, still matches without commas. Other
        /// characters, such as commas or letters, are skipped. The first permitted character that
        /// breaks the pattern ends the paste with nothing inserted.
        /// </summary>
        protected void PastePermitedString()
        {
            string s = (string)Clipboard.GetDataObject().GetData(DataFormats.Text);
            if (s == null)
                return;

            if (this.permitExpression == null || this.permitExpression.Length == 0)
            {
                Text = FormatNum(s);
                return;
            }
            StringBuilder permittedString = new StringBuilder();
            int currentStart = this.SelectionStart;
            foreach (char c in s)
            {
                if (Regex.IsMatch(c.ToString(), this.permitExpression))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(this.Text.Substring(0, this.SelectionStart));
                    sb.Append(permittedString);
                    sb.Append(c);
                    sb.Append(this.Text.Substring(this.SelectionStart + this.SelectionLength));

                    if (Regex.IsMatch(sb.Replace(",","").ToString(), this.permitExpression))
                        permittedString.Append(c);
                    else
                        return;
                }
            }
            this.SelectedText = permittedString.ToString();
            setRegion();
            // Advances by the raw clipboard length, skipped characters included: pasting "1,234"
            // inserts "1234" and moves the caret five places from the selection start.
            SelectionStart = currentStart + s.Length;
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
