/*
 * A numeric spin box that keeps a text box's contents to a signed or unsigned decimal with limited
 * integer and fraction digits, and steps the value from two buttons, the arrow keys or the mouse
 * wheel. Each keystroke is screened by building the text the box would hold after the key and
 * matching it against a pattern made from the digit limits; rejected keys are marked handled.
 * Stepping goes through Check, which fits a double into the digit limits, and ZeroControl, which
 * pads or cuts fraction digits; Validating clamps to Maximum and Minimum when focus leaves. All
 * paths read the same settings fields, and setting Maximum rewrites the integer-digit limit, so
 * whichever of Maximum or MaxLength is set last wins.
 */
namespace StrategyMonitor.SMGui.CustomerControls {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using log4net;

    /// <summary>
    /// A Maximum or Minimum of zero counts as no bound in Validating, and maxLength counts only
    /// digits before the decimal point, not the sign or the fraction.
    /// </summary>
    public class J1BaseStockNumUpdown : UserControl {
        #region 成员变量

        /// <summary>
        /// 日志对象
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 整数部分长度
        /// </summary>
        private int maxLength;

        /// <summary>
        /// 小数部分长度
        /// </summary>
        private int decimalLength;

        /// <summary>
        /// 负符号
        /// </summary>
        private bool hasMinus;

        /// <summary>
        /// 最大值
        /// </summary>
        private double maximum;

        /// <summary>
        /// 最小值
        /// </summary>
        private double minimum;

        /// <summary>
        /// 上下增量
        /// </summary>
        private double increment = 1;

        /// <summary>
        /// 0以下可输入的标志位
        /// </summary>
        private bool zeroFlg = true;

        /// <summary>
        /// Up，Down键是否被按下
        /// </summary>
        private bool upOrDown = false;

        /// <summary>
        /// 字体
        /// </summary>
        private Font textFont = new Font("MS UI Gothic", 9, FontStyle.Regular, GraphicsUnit.Point, 128);

        /// <summary>
        /// 其他事件响应
        /// </summary>
        public delegate void UpButtonEvent(object sender);

        /// <summary>
        /// Every event starts with an empty handler, so the control can raise it without checking
        /// for subscribers.
        /// </summary>
        public event UpButtonEvent NumericUpButton = sender => { };

        /// <summary>
        /// Raised after each downward step, whether or not the text changed.
        /// </summary>
        public delegate void DownButtonEvent(object sender);

        public event DownButtonEvent NumericDownButton = sender => { };

        /// <summary>
        /// Raised from KeyDown for letter keys and F1 to F12, which the control does not handle
        /// itself.
        /// </summary>
        public delegate void SelfKeyDownEvent(object sender, KeyEventArgs e);

        public event SelfKeyDownEvent SelfKeyDown = (sender, e) => { };

        /// <summary>
        /// Raised on every TextChanged of the inner box, including changes the control makes
        /// itself.
        /// </summary>
        public delegate void ValueChangeEvent(object sender, EventArgs e);

        public event ValueChangeEvent ValueChange = (sender, e) => { };

        /// <summary>
        /// Raised when Enter is typed in the box; the Enter character itself is then suppressed.
        /// </summary>
        public delegate void PressEnterKeyEvent();

        ///<summary>
        ///文本框回车键响应
        ///</summary>
        public event PressEnterKeyEvent PressEnterKey = () => { };

        /// <summary>
        /// Forwards the inner box's MouseDown, with the inner box as sender.
        /// </summary>
        public delegate void TextBoxMouseDownEvent(object sender, MouseEventArgs e);

        /// <summary>
        ///文本框鼠标按下响应
        /// </summary>
        public event TextBoxMouseDownEvent TextBoxMouseDown = (sender, e) => { };

        #endregion

        #region 构造函数、析构函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public J1BaseStockNumUpdown() {
            // Must run first, because the lines below read textBox1 and the buttons, which it
            // creates.
            InitializeComponent();

            // The integer-digit limit starts at the box's character limit, which the designer sets
            // to 13.
            maxLength = textBox1.MaxLength;

            // The wheel steps the value whether the pointer is over the box or over either button.
            textBox1.MouseWheel += textBox1_MouseWheel;
            button1.MouseWheel += textBox1_MouseWheel;
            button2.MouseWheel += textBox1_MouseWheel;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 最大文字长度（整数部分）
        /// </summary>
        public int MaxLength {
            get {
                return maxLength;
            }
            set {
                // Changes only the digit limit used by InputCheck and Check; the box's own
                // character limit stays as it is.
                maxLength = value;
            }
        }

        /// <summary>
        /// 可输入小数的最大长度
        /// </summary>
        public int DecimalLength {
            get {
                return decimalLength;
            }
            set {
                decimalLength = value;
                // Re-pads the current text at once, so with 2 decimals a box showing "5" becomes
                // "5.00".
                textBox1.Text = ZeroControl(textBox1.Text);
            }
        }

        /// <summary>
        /// 允许输入负数
        /// </summary>
        public bool HasMinus {
            get {
                return hasMinus;
            }
            set {
                hasMinus = value;
            }
        }

        /// <summary>
        /// 当前值
        /// </summary>
        public double Value {
            get {
                // An empty box reads as NaN, so callers can tell a blank box from zero.
                if (textBox1.Text.Equals("")) {
                    return double.NaN;
                }
                return Convert.ToDouble(textBox1.Text);
            }
            set {
                // Check fits the number into the digit limits; for NaN it returns "", because
                // double.Equals counts NaN as equal to itself, so assigning NaN clears the box,
                // while a null result leaves the text unchanged.
                string target = Check(value);
                if (target != null) {
                    textBox1.Text = target;
                }
            }
        }

        /// <summary>
        /// 加减的增量（默认值：1）
        /// </summary>
        public double Increment {
            get {
                return increment;
            }
            set {
                increment = value;
            }
        }

        /// <summary>
        /// 加减的增量
        /// </summary>
        public int IncrementInt {
            set {
                // Write-only; the int is widened to the same double used by Increment.
                increment = value;
            }
        }

        /// <summary>
        /// 选中指定位置上的文字
        /// </summary>
        public int SelectPos {
            set {
                // Puts the caret at the given index with nothing selected.
                textBox1.Select(value, 0);
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public double Maximum {
            get {
                return maximum;
            }
            set {
                // Setting Maximum also sets the integer-digit limit to the digit count of its
                // whole part, sign dropped: -1234.5 becomes "1234.5", then "1234", so maxLength is
                // 4.
                maximum = value;
                string target = value.ToString();
                if (value < 0) {
                    target = (value * (-1)).ToString();
                }
                if (target.IndexOf(".") >= 0) {
                    target = target.Substring(0, target.IndexOf("."));
                }
                maxLength = target.Length;
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public double Minimum {
            get {
                return minimum;
            }
            set {
                minimum = value;
            }
        }

        /// <summary>
        /// 0以下可输入的标志位
        /// </summary>
        public bool ZeroFlg {
            get {
                return zeroFlg;
            }
            set {
                // When false, Validating neither clamps nor fills an empty box, and ZeroControl
                // keeps an empty box empty.
                zeroFlg = value;
            }
        }

        /// <summary>
        /// 文本框字体
        /// </summary>
        public Font TextFont {
            get {
                return textFont;
            }
            set {
                // A null font is ignored and the layout is left as it is.
                if (value != null) {
                    textFont = value;
                    textBox1.Font = value;
                    // The control is resized around the new box height, and each button gets half
                    // of it plus 2. For a box 21 pixels high: Height 26, buttonHeight 13, both
                    // buttons 15 high, and the down button's top at 15.
                    Height = textBox1.Height + 5;
                    int buttonHeight = Convert.ToInt32(Height / 2);
                    button1.Height = buttonHeight + 2;
                    button2.Height = buttonHeight + 2;
                    button2.Top = buttonHeight + 2;
                    // The box takes the full width minus one button, and both buttons move to its
                    // right edge.
                    textBox1.Size = new Size(Size.Width - button1.Size.Width, Size.Height);
                    button1.Location = new Point(textBox1.Size.Width, button1.Location.Y);
                    button2.Location = new Point(textBox1.Size.Width, button2.Location.Y);
                }
            }
        }

        #endregion

        #region 事件
        /// <summary>
        /// Also wired to the control's own KeyPress. Only digits, backspace, '.' and '-' can reach
        /// the box; every other key ends with Handled set, so '\r' and '+' act here but are never
        /// typed.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e) {
            try {
                if (e.KeyChar == '\r') {
                    PressEnterKey();
                }
                if (e.KeyChar == '+') {
                    // '+' clears the box when all of it is selected; otherwise it deletes the
                    // selection and selects what remains.
                    if (textBox1.SelectionLength == textBox1.Text.Length) {
                        textBox1.Clear();
                    } else {
                        textBox1.Text = textBox1.Text.Remove(textBox1.SelectionStart, textBox1.SelectionLength);
                        SelectAll();
                    }
                }
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || e.KeyChar == '.' || e.KeyChar == '-') {
                    string target = textBox1.Text;
                    int curPos;
                    // With a selection, the typed character replaces it at SelectionStart, and
                    // backspace just removes it.
                    if (textBox1.SelectionLength > 0)  // 文本框有选中的值
                    {
                        // 删除选中的值
                        target = target.Remove(textBox1.SelectionStart, textBox1.SelectionLength);

                        // 如果不是删除动作，就添加一个键入的值
                        if (e.KeyChar != 8) {
                            target = target.Insert(textBox1.SelectionStart, e.KeyChar.ToString());
                        }

                    } else {
                        // 得到逻辑光标位置（去除“，”）
                        curPos = GetLogicCurPos();

                        // 删除
                        if (e.KeyChar == 8) {
                            // Backspace at the very start leaves the text as it is.
                            if (textBox1.SelectionStart > 0) {
                                target = target.Remove(curPos - 1, 1);
                            }
                        } else {
                            // 插入值
                            target = target.Insert(curPos, e.KeyChar.ToString());
                        }
                    }

                    // 输入限制
                    if (InputCheck(target, e.KeyChar.ToString())) {
                        e.Handled = true;
                    }
                } else {
                    e.Handled = true;
                }
            } catch (Exception exc) {
                log.Error("textBox1_KeyPress", exc);
                // After a failure while screening a key, the box is reset to "0".
                textBox1.Text = "0";
            }
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e) {
            try {
                // Up and Down step the value just as the buttons do.
                if (Convert.ToInt32(Keys.Up) == e.KeyValue) {
                    // 向上按钮事件
                    ButtonAction(true);
                } else if (Convert.ToInt32(Keys.Down) == e.KeyValue) {
                    // 向下按钮事件
                    ButtonAction(false);
                } else if ((Convert.ToInt32(Keys.A) <= e.KeyValue && e.KeyValue <= Convert.ToInt32(Keys.Z)) || (Convert.ToInt32(Keys.F1) <= e.KeyValue && e.KeyValue <= Convert.ToInt32(Keys.F12))) {
                    SelfKeyDown(sender, e);
                } else if (Convert.ToInt32(Keys.Delete) == e.KeyValue) {
                    // Delete is checked the same way, against the text as it would be after
                    // removing the selection or the character right of the caret.
                    string target = textBox1.Text;
                    if (textBox1.SelectionLength > 0) {
                        target = target.Remove(textBox1.SelectionStart, textBox1.SelectionLength);
                    } else {
                        if (textBox1.SelectionStart != textBox1.Text.Length) {
                            target = target.Remove(textBox1.SelectionStart, 1);
                        }
                    }
                    // 输入限制
                    if (InputCheck(target, "")) {
                        e.Handled = true;
                    }
                }
            } catch (Exception exc) {
                log.Error("textBox1_KeyDown", exc);
            }
        }

        /// <summary>
        /// DELTA：当按编号的方向滚动鼠标滚轮时有符号的数量。
        /// 当滚轮滚动时，它的值是 WHEEL_DELTA 的倍数，该值为 120。
        /// 然而，请注意 DELTA 为正，则滚轮已经向前推动了；为负，则滚轮被向后推动了。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_MouseWheel(object sender, MouseEventArgs e) {
            try {
                // Any positive delta steps up once, and zero or negative steps down once, however
                // far the wheel turned.
                if (e.Delta > 0) {
                    ButtonAction(true);
                } else {
                    ButtonAction(false);
                }
            } catch (Exception exc) {
                log.Error("textBox1_MouseWheel", exc);
            }
        }

        private void button1_Click(object sender, EventArgs e) {
            doUpAction();
            // The buttons never take focus by tabbing, so focus goes back to the box to keep
            // typing and validation working there.
            textBox1.Focus();
        }

        private void button2_Click(object sender, EventArgs e) {
            doDownAction();
            textBox1.Focus();
        }

        private void textBox1_Enter(object sender, EventArgs e) {
            // On entry the caret goes to the start of the box.
            textBox1.SelectionStart = 0;
        }

        private void textBox1_MouseDown(object sender, MouseEventArgs e) {
            TextBoxMouseDown(sender, e);
        }

        /// <summary>
        /// 验证文本框中最后输入的字符串是否合格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_Validating(object sender, CancelEventArgs e) {
            // Runs when focus leaves. It repairs a dangling decimal point, clamps to the bounds
            // and pads the fraction.
            string target = textBox1.Text;


            if (textBox1.Text.StartsWith(".") || textBox1.Text.StartsWith("-.")) {
                // A leading point gets a zero: ".5" becomes "0.5" and "-.5" becomes "-0.5".
                target = textBox1.Text.Replace(".", "0.");
            }

            if (textBox1.Text.EndsWith(".")) {
                // A trailing point is dropped by removing every '.' from the original text, which
                // replaces the result of the step above: "12." becomes "12".
                target = textBox1.Text.Replace(".", "");
            }

            // Clamping tests the text as typed, not the repaired target, and only when zeroFlg is
            // set and the value is non-zero. With Maximum 100 and 2 decimals, "250" becomes "100",
            // then "100.00".
            if (zeroFlg && !textBox1.Text.Equals("") && !target.Equals("-") && Convert.ToDouble(textBox1.Text) != 0)  // 是否允许０以下的值
            {
                if (maximum != 0 && Convert.ToDouble(textBox1.Text) > maximum) {
                    target = maximum.ToString();
                } else if (minimum != 0 && Convert.ToDouble(textBox1.Text) < minimum) {
                    target = minimum.ToString();
                }
            } else if (zeroFlg && textBox1.Text.Equals("")) {
                // An empty box becomes "0", which ZeroControl then pads.
                target = "0";
            }

            textBox1.Text = ZeroControl(target);
        }

        #endregion

        #region 成员方法

        /// <summary>
        /// 精度控制
        /// </summary>
        /// <param name="value">输入文本</param>
        /// <param name="insertV">插入的字符</param>
        /// <returns></returns>
        private bool InputCheck(string value, string insertV) {
            // 返回处理
            if (value.Equals("0") || value.Equals("")) {
                // An empty box or a single "0" is always accepted.
                return false;
            }

            // 删除
            if (insertV == "\b") {
                // Backspace is always accepted, so digits can be removed even from text that no
                // longer fits the pattern.
                return false;
            }

            if (decimalLength > 0) {
                // Text that both starts and ends with '.', such as a lone point, is written back
                // as "0." with the caret after the point. It returns true because the text is
                // already set.
                if (value.StartsWith(".") && value.EndsWith(".")) {
                    textBox1.Text = "0" + value;
                    textBox1.SelectionStart = textBox1.Text.IndexOf('.') + 1;
                    return true;
                }

                // With maxLength 4, "[1-9]?\d{0,3}" allows four digits only when the first is
                // non-zero: "1234" passes, "0123" and "12345" fail. The fraction allows up to
                // decimalLength digits, so with 2 decimals "1.23" passes and "1.234" fails.
                Regex regex;
                // 有负数
                if (hasMinus) {
                    // -123.000  -123.000 -000123 -0.001 -.001 
                    regex = new Regex(@"(^-$)|(^-?[1-9]?\d{0," + (maxLength - 1) + @"}\.\d{0," + decimalLength + @"}$)|(^-?[1-9]?\d{0," + (maxLength - 1) + @"}$)|(^-?0\.$)|(^-?0?\.\d{0," + DecimalLength + @"}$)");
                } else {
                    // 123.000  123.000 000123 0.001 .001 
                    regex = new Regex(@"(^[1-9]?\d{0," + (maxLength - 1) + @"}\.\d{0," + decimalLength + @"}$)|(^[1-9]?\d{0," + (maxLength - 1) + @"}$)|(^0\.$)|(^0?\.\d{0," + DecimalLength + @"}$)");
                }


                if (regex.IsMatch(value)) {
                } else {
                    return true;
                }
            } else {
                // With no decimals only whole numbers pass, so '.' is always rejected here; "-"
                // alone passes only in the decimal pattern above.
                Regex regex;
                if (hasMinus) {
                    regex = new Regex(@"(^-?[1-9]?\d{0," + (maxLength - 1) + @"}$)");
                } else {
                    regex = new Regex(@"^[1-9]?\d{0," + (maxLength - 1) + @"}$");
                }

                if (regex.IsMatch(value)) {
                } else {
                    return true;
                }
            }
            // Reaching here means the pattern matched, and the text is accepted.
            return false;
        }

        /// <summary>
        /// 是否符合长度限制
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private string Check(double target) {
            // NaN maps to "", which clears the box.
            if (target.Equals(double.NaN)) {
                return "";
            }
            string num = target.ToString();

            Regex regex = new Regex(@"(^-?[1-9]?\d*\.\d*$) || (^-?[1-9]?\d*$)");
            if (!regex.IsMatch(num)) {
                // A null result tells callers to leave the text as it is.
                return null;
            } else {
                string mNum = "";
                // The sign is taken off and added back at the end, so the length checks count only
                // digits.
                if (num.StartsWith("-")) {
                    mNum = "-";
                    num = num.Substring(1);
                }

                if (decimalLength > 0) {
                    string intpart = "";
                    string decimalPart = "";

                    // 切割整数部，小数部
                    if (num.IndexOf('.') >= 0) {
                        string[] split = num.Split('.');

                        intpart = split[0];
                        decimalPart = split[1];
                    } else {
                        intpart = num;
                        double value = Math.Pow(10, decimalLength);
                        // With no fraction, the zeros come from 10^decimalLength with the leading
                        // "1" removed: 2 decimals gives "100", so "00".
                        decimalPart = value.ToString().Substring(1);
                    }

                    // 调整整数部
                    if (intpart.Length > maxLength) {
                        // A whole part that is too long is capped to all nines in both parts:
                        // maxLength 3 with 2 decimals gives "999.99".
                        double value = Math.Pow(10, maxLength) - 1;
                        intpart = value.ToString();

                        double decimalValue = Math.Pow(10, decimalLength) - 1;
                        decimalPart = decimalValue.ToString();
                    }

                    // 调整小数部
                    if (decimalPart.Length > decimalLength) {
                        // Extra fraction digits are cut off, not rounded: 1.2345 with 2 decimals
                        // becomes "1.23".
                        decimalPart = decimalPart.Substring(0, decimalLength);
                    }
                    num = mNum + intpart + "." + decimalPart;
                    // Pads a short fraction, so 12.5 with 2 decimals comes out as "12.50".
                    num = ZeroControl(num);
                } else {

                    // 调整整数部
                    if (num.Length > maxLength) {
                        // Without decimals the length test counts the whole unsigned string, which
                        // is capped to maxLength nines: -12345 with maxLength 3 becomes "-999".
                        double value = Math.Pow(10, maxLength) - 1;
                        num = value.ToString();
                    }
                    num = mNum + num;
                }
                return num;
            }
        }

        /// <summary>
        /// 原字符的小数点后面加“0”
        /// </summary>
        /// <param name="target">原字符</param>
        /// <returns>小数点后面加“0”后的字符</returns>
        private string ZeroControl(string target) {
            // When zeroFlg is false, an empty box stays empty instead of being padded.
            if (!zeroFlg && target.Equals("")) {
                return target;
            }
            if (target.Equals("-")) {
                // A lone minus sign is cleared.
                return "";
            }
            int pos = target.IndexOf(".");

            // 将数字位数调整到指定长度
            if (decimalLength > 0) {
                string fillZero = "";
                int padZeroLen = 0;
                if (pos >= 0) {
                    int currLen = target.Substring(pos + 1).Length;
                    if (currLen < decimalLength) {
                        // Pads only. "5.1" with 3 decimals becomes "5.100", and a longer fraction
                        // is left unchanged.
                        padZeroLen = decimalLength - currLen;
                    }
                } else {
                    fillZero = ".";
                    // With no point, the point and all zeros are added: "5" becomes "5.00" for 2
                    // decimals.
                    padZeroLen = decimalLength;
                }
                for (int i = 0; i < padZeroLen; i++) {
                    fillZero = fillZero + "0";
                }
                target = target + fillZero;
            } else {
                if (pos >= 0) {
                    // With no decimals, everything from the point on is dropped: "5.7" becomes
                    // "5".
                    target = target.Remove(pos);
                }
            }
            return target;
        }

        /// <summary>
        /// Up,Down按钮执行的动作
        /// </summary>
        /// <param name="sel">true:UP、false:Down</param>
        private void ButtonAction(bool sel) {
            // On an empty box either direction writes the increment itself, without passing it
            // through Check; a zero increment leaves the box empty.
            if (textBox1.Text.Equals("")) {
                if (!increment.Equals(0)) {
                    textBox1.Text = increment.ToString();
                }
            } else {
                double value = Convert.ToDouble(textBox1.Text);
                if (sel) {
                    // The up step is capped only by Check's digit limits, not by Maximum.
                    string target = Check(value + increment);
                    if (target != null) {
                        textBox1.Text = target;
                    }
                } else {
                    string target = Check(value - increment);
                    if (target != null) {
                        // A down step is held to Minimum only when its result is negative. It then
                        // becomes a padded zero: with Minimum 0, "0.50" minus 1 is "-0.50", which
                        // becomes "0.00".
                        if (target.IndexOf("-") >= 0 && Convert.ToDouble(target) < minimum) {
                            textBox1.Text = ZeroControl("0");
                        } else {
                            textBox1.Text = target;
                        }
                    }
                }
            }

            // 调用上、下键事件
            if (sel) {
                // The event is raised even when the text did not change.
                NumericUpButton(this);
            } else {
                NumericDownButton(this);
            }
        }

        /// <summary>
        /// 数值变更事件触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_TextChanged(object sender, EventArgs e) {
            ValueChange(sender, e);
        }

        /// <summary>
        /// 选中文本框中的全部文字
        /// </summary>
        public void SelectAll() {
            textBox1.SelectAll();
        }

        #endregion
        /// <summary>
        /// 得到逻辑光标位置（去除“，”）
        /// </summary>
        /// <returns></returns>
        private int GetLogicCurPos() {
            // The comma count comes from the text regrouped by AdjustText, not from the box text
            // itself: for "1234567" with the caret at 5, the regrouped "1,234,567" has one comma
            // before index 5, so it returns 4.
            string adjustStr = AdjustText(textBox1.Text);
            int start = textBox1.SelectionStart;

            int logic = 0;
            for (int i = 0; i < start; i++) {
                if (adjustStr[i] == ',') {
                    logic++;
                }
            }
            return start - logic;
        }

        /// <summary>
        /// Removes existing commas, then inserts one every three characters counting from the
        /// right.
        /// </summary>
        private string AdjustText(string theText) {
            theText = theText.Replace(",", "");
            string newText = "";
            int i;
            for (i = theText.Length; i >= 0; i--) {
                // index is how many characters are taken from the right end. Each multiple of 3
                // above 1 takes the three characters at i, and at i == 0 the remaining index % 3
                // characters are added in front. For "1234567": "567", then "234,567", then
                // "1,234,567".
                int index = theText.Length - i;
                if (index % 3 == 0 && index > 1) {
                    if (newText == "") {
                        newText = theText.Substring(i, 3);
                    } else {
                        newText = theText.Substring(i, 3) + "," + newText;
                    }
                } else if (i == 0) {
                    if (newText == "") {
                        newText = theText.Substring(i, index % 3);
                    } else {
                        newText = theText.Substring(i, index % 3) + "," + newText;
                    }
                }
            }

            return newText;
        }

        private void textBox1_EnabledChanged(object sender, EventArgs e) {
            if (textBox1.Enabled) {
                // The background shows the enabled state: white when enabled, silver when
                // disabled.
                textBox1.BackColor = Color.White;
            } else {
                textBox1.BackColor = Color.Silver;
            }
        }

        #region 按钮加载执行事件
        private void doDownAction() {
            try {
                // Errors from a down step are logged and swallowed, so a click cannot throw past
                // the control.
                ButtonAction(false);
            } catch (Exception exc) {
                log.Error("button1_Click", exc);
            }
        }

        private void doUpAction() {
            try {
                // Errors from an up step are logged and swallowed in the same way.
                ButtonAction(true);
            } catch (Exception exc) {
                log.Error("button1_Click", exc);
            }
        }
        #endregion

        #region 写控件代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            try {
            }
            finally {
                // The finally block runs the release even if the try block throws.
                if (disposing && (components != null)) {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new StockNumTdex(this.components);
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.AutoSize = true;
            this.button2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.button2.BackgroundImage = global::LuaFrameWork.Properties.Resources.numericDown;
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button2.Location = new System.Drawing.Point(95, 11);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(15, 9);
            this.button2.TabIndex = 2;
            this.button2.TabStop = false;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.button1.BackgroundImage = global::LuaFrameWork.Properties.Resources.numericUp;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button1.Location = new System.Drawing.Point(95, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(15, 9);
            this.button1.TabIndex = 1;
            this.button1.TabStop = false;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Margin = new System.Windows.Forms.Padding(0);
            this.textBox1.MaxLength = 13;
            this.textBox1.Name = "textBox1";
            this.textBox1.ShortcutsEnabled = false;
            this.textBox1.Size = new System.Drawing.Size(94, 21);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.EnabledChanged += new System.EventHandler(this.textBox1_EnabledChanged);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // J1BaseStockNumUpdown
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Name = "J1BaseStockNumUpdown";
            this.Size = new System.Drawing.Size(110, 21);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Button button1;
        private Button button2;
        private StockNumTdex textBox1;
        /// <summary>
        /// The setter replaces only the field that this class's methods use. The designer wiring,
        /// the wheel handlers and the Controls collection keep the original box.
        /// </summary>
        public StockNumTdex TextBox1 {
            get {
                return textBox1;
            }
            set {
                textBox1 = value;
            }
        }

        /// <summary>
        /// As with TextBox1, assigning only swaps the field; the click handler and layout stay with
        /// the original button.
        /// </summary>
        public Button Button1 {
            get {
                return button1;
            }
            set {
                button1 = value;
            }
        }

        public Button Button2 {
            get {
                return button2;
            }
            set {
                button2 = value;
            }
        }
        #endregion
    }
}
