/*
 * Fixed-width text record helpers that cut a string into fields of given widths, read one field by
 * index, and format a decimal string into fixed integer and fraction widths. GetSubString is the
 * shared step: it truncates text to a width and turns the exact text "NaN (非数値)" into blanks.
 */
using System;
using System.Text;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// 電文ユーティリティクラス
    /// </summary>
    public static class MessageTools
    {
        /// <summary>
        /// 電文配列に基づいて、文字列を分割する
        /// </summary>
        /// <param name="lens">分割配列</param>
        /// <param name="data">処理対象文字列</param>
        /// <returns>分割された文字列</returns>
        public static string[] GetDateBylens(int[] lens, string data)
        {
            // The total width is the sum of lens. The data is first cut to that length and must
            // then be at least that long; for example, lens {2,3} with "ABCDEFG" gives
            // {"AB","CDE"}, while "ABC" throws.
            int sum = 0;
            for (int i = 0; i < lens.Length; i++)
            {
                sum += lens[i];
            }
            if (data == null)
            {
                throw new System.NullReferenceException("Null Error");
            }
            // Because GetSubString is used, data equal to "NaN (非数値)" becomes sum spaces, so every
            // field comes out blank.
            data = GetSubString(data, sum);// 電文の長さが超える場合、切れちゃう
            if (data.Length < sum)
            {
                throw new Exception("電文の長さが短いです");
            }
            string[] result = new string[lens.Length];
            int start = 0;
            for (int i = 0; i < lens.Length; i++)
            {
                result[i] = data.Substring(start, lens[i]);
                start = start + lens[i];
            }
            return result;
        }


        /// <summary>
        /// 数値文字列を処理して、指定長の電文形式までの長さに編集する
        /// </summary>
        /// <param name="str">指定長さまでの編集を行う文字列 </param>
        /// <param name="integerLength">数値文字列の戦闘 </param>
        /// <param name="decimalLength">数値文字列の後ろ </param>
        public static string ConvertDecimalToString(string str, int integerLength, int decimalLength)
        {
            StringBuilder result = new StringBuilder();
            if (str.Equals("NaN (非数値)"))
            {
                // The NaN text yields a blank field exactly integerLength + decimalLength
                // characters wide.
                result.AppendFormat("{0," + (integerLength + decimalLength) + "}", "");
            }
            else
            {
                // Text without a dot gets the fraction "0"; text with more than one dot uses only
                // its first two parts.
                string[] sp = str.Split('.');
                string[] res = new string[2];
                if (sp.Length == 1)
                {
                    res[0] = sp[0];
                    res[1] = "0";
                }
                else
                {
                    res = sp;
                }
                // The integer part is cut to its first integerLength characters and right-aligned;
                // the fraction is cut and left-aligned; both are padded with spaces. With widths 4
                // and 2, "12.5" gives "  125 " and "7" gives "   70 ".
                result.AppendFormat("{0," + integerLength + "}", GetSubString(res[0].ToString(), integerLength));

                result.AppendFormat("{0,-" + decimalLength + "}", GetSubString(res[1].ToString(), decimalLength));
            }
            return result.ToString();
        }


        /// <summary>
        /// 文字列を編集する
        /// </summary>
        /// <param name="str">処理対象文字列</param>
        /// <param name="length">指定長さ</param>
        /// <returns>指定長さの文字列を返す</returns>
        public static string GetSubString(string str, int length)
        {
            if (str == null)
            {
                throw new System.NullReferenceException("Null Error");
            }
            if (str.Equals("NaN (非数値)"))
            {
                return new string(' ', length);
            }
            else if (str.Length <= length)
            {
                return str;
            }
            else
            {
                return str.Substring(0, length);
            }
        }


        /// <summary>
        /// Returns the field at index, trimmed, by skipping the widths of all earlier fields: sizes
        /// {2,3,4} with index 2 start at offset 5 and take 4 characters. An offset or width beyond
        /// the data makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetDataByIndex(int[] sizeList, int index, string data)
        {
            int cursor = 0;
            string result = "";
            for (int i = 0; i < index; i++)
            {
                cursor += sizeList[i];
            }
            result = data.Substring(cursor, sizeList[index]).Trim();
            return result;
        }
    }
}
