/*
 * Pairs an editor control with an optional button and a value kept for that button. IsInputNumber
 * is a keystroke filter for numeric text boxes.
 */
using System;
using System.Windows.Forms;

namespace StrategyStudio.LuaMaker.EditorControls.Internal
{
    public sealed class ValueControl
    {
        public readonly Control Value;
        public readonly Button Button;
        public object ButtonValue;

        public ValueControl(Control value, Button button)
        {
            this.Value = value;
            this.Button = button;
        }

        /// <summary>
        /// Only the whole current text is checked, not the caret position. Char 8 is backspace and
        /// is always allowed. "0" or "-0" accept only '.' or backspace. '-' is allowed only into
        /// empty text. '.' needs a digit before it and no earlier '.', so "-" followed by '.' is
        /// refused, while "12" followed by '.' is accepted.
        /// </summary>
        public static bool IsInputNumber(string previousText, char currentChar)
        {
            if (previousText == null)
            {
                previousText = string.Empty;
            }
            if (!char.IsDigit(currentChar) && currentChar != 8 && currentChar != '.' && currentChar != '-')
            {
                return false;
            }
            if (previousText == "0" || previousText == "-0")
            {
                if (currentChar != '.' && currentChar != 8)
                {
                    return false;
                }
            }
            if (currentChar == '-' && previousText.Length > 0)
            {
                return false;
            }
            if (currentChar == '.')
            {
                if (previousText.IndexOf('.') >= 0 || previousText.Length == 0 || previousText == "-")
                {
                    return false;
                }
            }
            return true;
        }
    }
}
