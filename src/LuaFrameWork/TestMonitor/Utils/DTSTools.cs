/*
 * Static helpers for the monitor UI: numeric checks and parsing, thousands-separator formatting,
 * colour inversion, buy/sell flag and price-type mapping, a UTF-16 to UTF-8 round trip, and a
 * character substitution keyed by KEY. The buy/sell helpers chain together:
 * GetReverseSidePriceTypeByBS flips the flag with GetReverseBS and then maps it with
 * GetSameSidePriceTypeByBS. EncryptPassward and DecryptPassword walk KEY by character position, so
 * a value decodes correctly only when its characters keep their positions.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace TestMonitor.Utils
{
    public class DTSTools
    {
        /// <summary>
       /// 监测输入是否是数字
       /// </summary>
       /// <param name="text"></param>
       /// <returns></returns>
        public static bool IsNumber(String text)
        {
            // Accepts an optional leading minus, at least one digit, then an optional dot and more
            // digits. For example, 12, -3.5 and 12. match, while .5, 1,000 and 1e3 do not. A null
            // text makes IsMatch throw.
            Regex regex = new Regex("^(\\-)?\\d+(\\.)?\\d*$");
            if (regex.IsMatch(text))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// 加密算法的密钥KEY
        /// </summary>
        public static char[] KEY = { 'K', 'E', 'Y', '_', 'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R' };

        /// <summary>
        /// 根据原始的颜色获取反色
        /// </summary>
        /// <param name="originalColor"></param>
        /// <returns></returns>
        public static Color GetReverseColor(Color originalColor)
        {
            // Each channel is mirrored within 0..255, so (255, 0, 100) gives (0, 255, 155). The
            // three-argument FromArgb returns an opaque colour, so the source alpha is dropped.
            int r = 255 - originalColor.R;
            int g = 255 - originalColor.G;
            int b = 255 - originalColor.B;
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// 根据原始的Unicode格式字符串转换成标准UTF8格式字符串
        /// 原因是C＃是根据系统字符集进行处理,如果当前的System.Text.Encoding.Default是UnicodeEncoding
        /// 而发送请求的Java端是UTF8就必须进行转换
        /// </summary>
        /// <param name="unicodeString"></param>
        /// <returns></returns>
        public static string ConvertToUTF8Str(string unicodeString)
        {
            Encoding defEncoding = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;

            // The UTF-16 bytes are converted to UTF-8 and decoded again, so a well-formed string
            // comes back with the same characters. Only unpaired surrogates change, to the
            // replacement character.
            byte[] unicodeBytes = unicode.GetBytes(unicodeString);
            byte[] utf8Bytes = Encoding.Convert(unicode, defEncoding, unicodeBytes);

            UTF8Encoding nUTF8Encoding = new UTF8Encoding();

            string returnString = nUTF8Encoding.GetString(utf8Bytes);
            return returnString;
        }

        /// <summary>
        /// 根据buysell标记获取翻转的buysell标记
        /// </summary>
        /// <param name="buySell"></param>
        /// <returns></returns>
        public static string GetReverseBS(string buySell)
        {
            string returnValue = string.Empty;
            if (buySell != null)
            {
                // Only 1 and 3 are recognised, and they swap with each other; null or any other
                // value gives an empty string.
                if (buySell == "1")
                {
                    returnValue = "3";
                }
                else if (buySell == "3")
                {
                    returnValue = "1";
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 根据buysell标记获取同向的PriceType
        /// </summary>
        /// <param name="buySell"></param>
        /// <returns></returns>
        public static string GetSameSidePriceTypeByBS(string buySell)
        {
            // Default for null or any unrecognised flag.
            string returnValue = "Last";
            if (buySell != null)
            {
                if (buySell == "1")
                {
                    returnValue = "Ask";
                }
                else if (buySell == "3")
                {
                    returnValue = "Bid";
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 根据buysell标记获取逆向的PriceType
        /// </summary>
        /// <param name="buySell"></param>
        /// <returns></returns>
        public static string GetReverseSidePriceTypeByBS(string buySell)
        {
            // For 1 the flip gives 3 and so Bid; for 3 it gives 1 and so Ask. Any other flag flips
            // to empty and ends as Last.
            string rBS = GetReverseBS(buySell);
            return GetSameSidePriceTypeByBS(rBS);
        }

        /// <summary>
        /// 将字符串转成int
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static int ConvertToInt(string str, int defaultValue)
        {
            int returnValue = defaultValue;
            // IsNumber screens out text the regex rejects, but decimals such as 3.5 still pass and
            // make ToInt32 throw, as do values beyond the int range; both cases return the
            // default.
            if (str != null && str.Length > 0 && IsNumber(str))
            {
                try
                {
                    returnValue = Convert.ToInt32(str);
                }
                catch
                {
                    returnValue = defaultValue;
                }
            }
            return returnValue;
        }

        public static string FormatNum(string theText)
        {
            // Commas are removed first so that already formatted input can be formatted again.
            theText = theText.Replace(",", "");
            string tslTag = "";
            int i = 0;
            bool isMin = false;
            if (theText.StartsWith("-"))
            {
                isMin = true;
                theText = theText.Substring(1);
            }
            string dianValue = string.Empty;
            bool isDian = false;
            if (theText.Contains("."))
            {
                isDian = true;
                dianValue = theText.Substring(theText.IndexOf(".") + 1);
                theText = theText.Remove(theText.IndexOf("."));
            }
            // i walks from the length down to 0, and intTag counts the digits to the right of i.
            // At each multiple of three, the three digits at i are prepended; at i = 0, the
            // remaining one or two leading digits are prepended. For 1234567, i = 4 gives 567, i =
            // 1 gives 234,567 and i = 0 gives 1,234,567. When the length is a multiple of three,
            // the first branch already takes the leading group at i = 0.
            i = theText.Length;
            for (; i >= 0; i--)
            {
                int intTag = theText.Length - i;
                if (intTag % 3 == 0 && intTag > 1)
                {
                    if (tslTag == "")
                    {
                        tslTag = theText.Substring(i, 3);
                    }
                    else
                    {
                        tslTag = theText.Substring(i, 3) + "," + tslTag;
                    }
                }
                else if (i == 0)
                {
                    if (tslTag == "")
                    {
                        tslTag = theText.Substring(i, intTag % 3);
                    }
                    else
                    {
                        tslTag = theText.Substring(i, intTag % 3) + "," + tslTag;
                    }
                }
            }
            if (isMin)
            {
                tslTag = "-" + tslTag;
            }
            if (isDian)
            {
                tslTag = tslTag + "." + dianValue;
            }
            // An empty integer part leaves the result starting with the dot, so .5 becomes 0.5
            // here and -.5 becomes -0.5 below.
            if (tslTag.StartsWith(".")) {
                tslTag = "0" + tslTag;
            }
            if (tslTag.StartsWith("-."))
            {
                tslTag = tslTag.Insert(1, "0");
            }
            return tslTag;
        }
        /// <summary>
        /// 密码解密
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string DecryptPassword(String password)
        {
            password = password.ToUpper();
            StringBuilder sb = new StringBuilder(password.Length);
            for (int i = 0; i < password.Length; i++) // 读取密码的每一位字符
            {
                int c = password[i];
                int j = KEY[i % KEY.Length]; // 依次读取KEY的每一位

                if (c > 0x61 && c < 0x7A) // 0x61表示小写字母a,0x7A表示小写字母z
                {
                    int result = 0x7A - c;
                    // In C#, % keeps the sign of the left operand, so a negative remainder is
                    // moved back into 0..25 before mapping.
                    result = ((result - j) % 0x00001A); // 0x00001A表示字母个数满26
                    if (result < 0)
                        result += 0x00001A; // 0x00001A表示的是26

                    c = 0x41 + result; // 0x41表示大写字母A
                }
                else
                    if (c >= 0x41 && c <= 0x5A) // 0x41表示大写字母A,0x5A表示大写字母Z
                    {
                        // This undoes the encryption: Z minus c recovers the shifted offset,
                        // subtracting the key character's code undoes the shift, and the offset is
                        // then counted from a.
                        int result = 0x5A - c;
                        result = ((result - j) % 0x00001A);
                        if (result < 0)
                            result += 0x00001A;

                        c = 0x61 + result; // 0x61表示小写字母a
                    }
                    else
                        if (c >= 0x30 && c <= 0x39) // 0x30表示阿拉伯数字0,0x39表示阿拉伯数字9
                        {
                            // Digits are undone the same way within 0..9; any other character is
                            // copied unchanged.
                            int result = 0x39 - c;
                            result = ((result - j) % 0x00000A);
                            if (result < 0)
                                result += 0x00000A;

                            c = 0x30 + result;
                        }
                sb.Append(System.Convert.ToChar(c)); // 把解密后的转换为字符
            }
            return sb.ToString();
        }

        /// <summary>
        /// 密码加密
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string EncryptPassward(String password)
        {
            StringBuilder sb = new StringBuilder(password.Length);
            for (int i = 0; i < password.Length; i++) // 读取密码的各个字符
            {
                int c = password[i];
                // j is the character code of the KEY entry at the same position, cycling back to
                // the start when the password is longer than KEY.
                int j = KEY[i % KEY.Length]; // 依次取KEY中的每一位

                // Letters of either case are offset from a or A, shifted by j modulo 26 and
                // written backwards from z. Digits are shifted modulo 10 and written backwards
                // from 9.
                if (c >= 0x61 && c <= 0x7A) // 0x61表示小写字母a,0x7A表示小写字母z
                {
                    int result = c - 0x61; // 0x61表示小写字母a
                            result = ((result + j) % 0x00001A); // 0x00001A表示字母个数满26

                    c = 0x7A - result; // 0x7A表示小写字母z
                }
                else
                        if (c >= 0x41 && c <= 0x5A) // 0x41表示大写字母A, 0x5A表示大写字母Z
                        {
                            int result = c - 0x41; // 0x41表示大写字母A
                            result = ((result + j) % 0x00001A);
                            
                            c = 0x7A - result; // 0x7A表示小写字母z
                        }
                        else
                            if (c >= 0x30 && c <= 0x39) // 0x30表示阿拉伯数字0,0x39表示阿拉伯数字9
                            {
                                int result = c - 0x30;
                                result = ((result + j) % 0x00000A); // 0x00000A表示阿拉伯数字个数满10

                                c = 0x39 - result; // 0x39表示阿拉伯数字9
                            }
                sb.Append(System.Convert.ToChar(c));
            }
            // The final upper-casing produces the form DecryptPassword expects, since it
            // upper-cases its input and reads letters only from the upper-case branch.
            return sb.ToString().ToUpper();
        }
    }
}
