/*
 * Stateless static helpers for the monitor UI and its orders: numeric string checks and
 * conversion, thousands-separator formatting, colour inversion, a UTF-16 to UTF-8 round trip,
 * buy/sell code mapping, and a reversible per-character password cipher. ConvertToInt relies on
 * IsNumber, and GetReverseSidePriceTypeByBS chains GetReverseBS into GetSameSidePriceTypeByBS. The
 * only shared data is the KEY array, which EncryptPassward and DecryptPassword both index by
 * character position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;

namespace TestMonitor.Utils
{
    public class DTSTools
    {
        #region 数据类型处理方法。
        /// <summary>
        /// Accepts an optional leading minus, at least one digit, then an optional dot and more
        /// digits: "12", "-3.5" and "7." match, while ".5", "+1" and "" do not.
        /// </summary>
        public static bool IsNumber(string text)
        {
            Regex reg1 = new Regex("^(\\-)?\\d+(\\.)?\\d*$");
            if (reg1.IsMatch(text))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Each channel is subtracted from 255, e.g. (10, 200, 255) becomes (245, 55, 0). FromArgb
        /// with three arguments makes the result fully opaque whatever the original alpha was.
        /// </summary>
        public static Color GetReverseColor(Color originalColor)
        {
            int newR = 255 - originalColor.R;
            int newG = 255 - originalColor.G;
            int newB = 255 - originalColor.B;
            return Color.FromArgb(newR, newG, newB);
        }

        /// <summary>
        /// Encodes the text as UTF-16 bytes, converts those bytes to UTF-8, then decodes them as
        /// UTF-8. For well-formed text the result holds the same characters as the input.
        /// </summary>
        public static String ConvertToUTF8Str(String unicodeString)
        {
            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;
            byte[] unicodeBytes = unicode.GetBytes(unicodeString);
            byte[] utf8Bytes = Encoding.Convert(unicode, utf8, unicodeBytes);
            UTF8Encoding utf8String = new UTF8Encoding();
            return utf8String.GetString(utf8Bytes);
        }

        /// <summary>
        /// Swaps code "1" and code "3". Any other code, including null, yields an empty string.
        /// </summary>
        public static String GetReverseBS(String buySell)
        {
            String ret = String.Empty;
            if (buySell != null)
            {
                if (buySell == "1")
                {
                    ret = "3";
                }
                else if (buySell == "3")
                {
                    ret = "1";
                }
            }
            return ret;
        }


        /// <summary>
        /// Code "1" maps to "Ask" and "3" to "Bid"; null or any other code falls back to "Last".
        /// </summary>
        public static String GetSameSidePriceTypeByBS(String buySell)
        {
            String ret = "Last";
            if (buySell != null)
            {
                if (buySell == "1")
                {
                    ret = "Ask";
                }
                else if (buySell == "3")
                {
                    ret = "Bid";
                }
            }
            return ret;
        }

        /// <summary>
        /// Example: "1" reverses to "3", which yields "Bid". An unknown code reverses to "", which
        /// yields "Last".
        /// </summary>
        public static String GetReverseSidePriceTypeByBS(String buySell)
        {
            String reverseBS = GetReverseBS(buySell);
            return GetSameSidePriceTypeByBS(reverseBS);
        }

        /// <summary>
        /// The default comes back for null, empty or non-numeric text. IsNumber also lets decimals
        /// through, so "3.5" reaches Convert.ToInt32, throws a FormatException and falls back to
        /// the default; "99999999999" overflows and falls back the same way.
        /// </summary>
        public static int ConvertToInt(string str, int defaultValue)
        {
            int ret = defaultValue;
            if (str != null && (str.Length > 0) && IsNumber(str))
            {
                try
                {
                    ret = Convert.ToInt32(str);
                }
                catch
                {
                    ret = defaultValue;
                }
            }
            return ret;
        }

        /// <summary>
        /// Strips existing commas, sets aside the sign and the fraction, groups the integer digits
        /// in threes, then reattaches both. Trace for "1234567.89": the integer part is "1234567"
        /// and the fraction is "89". The loop picks "567", then "234", then the leftover "1",
        /// giving "1,234,567.89". The fraction is never grouped.
        /// </summary>
        public static String FormatNum(string theText)
        {
            theText = theText.Replace(",", "");
            string strReturn = "";
            int i;
            bool bool_minus = false;
            if (theText.StartsWith("-"))
            {
                bool_minus = true;
                theText = theText.Substring(1);
            }

            string theFraction = string.Empty;
            bool hasFractionPart = false;
            if (theText.Contains("."))
            {
                hasFractionPart = true;
                theFraction = theText.Substring(theText.IndexOf(".") + 1);
                theText = theText.Remove(theText.IndexOf("."));
            }

            i = theText.Length;
            // now_index counts the digits from position i to the end. Each time it reaches a
            // multiple of 3 above zero, the three digits at i are prepended. When i reaches 0 with
            // a remainder, the remaining one or two leading digits are prepended. For "123456"
            // this gives "456" and then "123", so "123,456".
            while (i >= 0)
            {
                int now_index = theText.Length - i;
                if (now_index % 3 == 0 && now_index > 1)
                {
                    if (strReturn == "")
                    {
                        strReturn = theText.Substring(i, 3);
                    }
                    else
                    {
                        strReturn = theText.Substring(i, 3) + "," + strReturn;
                    }
                }
                else
                {
                    if (i == 0)
                    {
                        if (strReturn == "")
                        {
                            strReturn = theText.Substring(i, now_index % 3);
                        }
                        else
                        {
                            strReturn = theText.Substring(i, now_index % 3) + "," + strReturn;
                        }
                    }
                }
                i = i - 1;
            }
            if (bool_minus)
            {
                strReturn = "-" + strReturn;
            }
            if (hasFractionPart)
            {
                strReturn = strReturn + "." + theFraction;
            }

            // An empty integer part, as in ".5" or "-.5", leaves the grouped text empty; inserting
            // "0" turns these into "0.5" and "-0.5".
            if (strReturn.StartsWith("."))
            {
                strReturn = "0" + strReturn;
            }
            if (strReturn.StartsWith("-."))
            {
                strReturn = strReturn.Insert(1, "0");
            }
            return strReturn;
        }
        #endregion
        #region Decrypt password.
        /**
	     * DecryptPassword.
	     * 用于解析用户登录的密码。
	     * @param password 加密后的字符串。
	     * @return 解密后的字符串。
	     */
        public static String DecryptPassword(String password)
        {
            // EncryptPassward maps upper and lower case to the same output, so decoding through
            // the uppercase branch always returns letters in lower case.
            password = password.ToUpper();
            StringBuilder decyptPass = new StringBuilder(password.Length);
            for (int i = 0; i < password.Length; i++)
            {

                int ch = (int)password[i];
                // The key character at position i modulo KEY.Length acts as an integer shift,
                // matching the shift EncryptPassward used at the same position.
                int key = KEY[i % KEY.Length];
                int index;
                if (ch > 97 && ch < 122)
                {
                    index = 122 - ch;
                    index = (index - key) % 26;
                    if (index < 0) index += 26;
                    ch = 65 + index;
                }
                else if (ch >= 65 && ch <= 90)
                {
                    // Distance from 'Z' recovers the encrypted index. Subtracting the key and
                    // wrapping into 0..25 restores the letter's offset from 'a'; C#'s % can give a
                    // negative result, so for example -5 is corrected to 21.
                    index = 90 - ch;
                    index = (index - key) % 26;
                    if (index < 0) index += 26;
                    ch = 97 + index;
                }
                else if (ch >= 48 && ch <= 57)
                {
                    // Digits mirror the letter case with modulus 10: the distance from '9', minus
                    // the key and wrapped into 0..9, restores the original digit.
                    index = 57 - ch;
                    index = (index - key) % 10;
                    if (index < 0) index += 10;
                    ch = 48 + index;
                }
                decyptPass.Append(Convert.ToChar(ch));
            }
            return decyptPass.ToString();
        }
        #endregion
        #region Encrypt Password.
        /// <summary>
        /// Letters of either case are shifted forward by the key modulo 26 and written as a
        /// distance back from 'z'. Digits are shifted modulo 10 and written back from '9'. Every
        /// other character is copied unchanged.
        /// </summary>
        public static String EncryptPassward(String password)
        {

            StringBuilder encyptPass = new StringBuilder(password.Length);
            for (int i = 0; i < password.Length; i++)
            {
                int ch = (int)password[i];
                int key = KEY[i % KEY.Length];
                int index;
                if (ch >= 97 && ch <= 122)
                {
                    index = ch - 97;
                    index = (index + key) % 26;
                    ch = 122 - index;
                }
                else if (ch >= 65 && ch <= 90)
                {
                    index = ch - 65;
                    index = (index + key) % 26;
                    ch = 122 - index;
                }
                else if (ch >= 48 && ch <= 57)
                {
                    index = ch - 48;
                    index = (index + key) % 10;
                    ch = 57 - index;
                }
                encyptPass.Append(Convert.ToChar(ch));
            }
            // Upper-casing the output keeps it within the range DecryptPassword's uppercase branch
            // decodes.
            return encyptPass.ToString().ToUpper();
        }
        #endregion

        /// <summary>
        /// Both cipher methods read these characters as integer shifts by position, so changing
        /// their content or order makes previously encrypted values decrypt differently.
        /// </summary>
        public static char[] KEY = {'P', 'L', 'A', 'C', 'E', 'H', 'O',
                                    'L', 'D', 'E', 'R'
                                    };
    }
}
