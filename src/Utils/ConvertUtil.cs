/*
 * Lenient string-to-number conversions that return a caller-chosen default instead of throwing,
 * plus byte/string conversions fixed to code page 932. Each numeric method trims the input and
 * returns the default when the result is empty. Otherwise it returns TryParse's value, or the
 * default when parsing fails.
 */
using System;
using System.Text;

namespace Pridedor.Liger.Utils
{
    public class ConvertUtil
    {
        /// <summary>
        /// 文字列を数値に変換する
        /// </summary>
        /// <param name="source">変換する文字列</param>
        /// <returns>数値が存在すればその値。存在しなければ非数値(Double.NaN)</returns>
        public static double ToDouble(string source)
        {
            // NaN as the default lets callers tell a failed parse apart from any real number by
            // testing with double.IsNaN.
            return ToDoubleDef(source, Double.NaN);
        }


        /// <summary>
        /// 文字列を数値に変換する
        /// </summary>
        /// <param name="source">変換する文字列</param>
        /// <param name="def">変換できない場合の返すデフォルト値</param>
        /// <returns>数値が存在すればその値。存在しなければdefで指定した値</returns>
        public static double ToDoubleDef(string source, double def)
        {
            // A null source throws NullReferenceException here, before the default can apply; only
            // empty or whitespace-only strings take the early default path.
            string temp = source.Trim();

            if (temp.Length == 0)
            {
                return def;
            }

            double value;
            // TryParse uses the current culture, so separators depend on the thread's culture; for
            // example, "1,234.5" gives 1234.5 under an English culture.
            if (double.TryParse(temp, out value))
            {
                return value;
            }
            return def;
        }


        /// <summary>
        /// 文字列を十進数値に変換する
        /// </summary>
        /// <param name="source">変換する文字列</param>
        /// <returns>数値が存在すればその値。存在しなければ0</returns>
        public static decimal ToDecimal(String source)
        {
            // The default of 0 means the string "0" and an unparseable string give the same
            // result.
            return ToDecimalDef(source, 0);
        }


        /// <summary>
        /// 文字列を十進数値に変換する
        /// </summary>
        /// <param name="source">変換する文字列</param>
        /// <param name="def">変換できない場合の返すデフォルト値</param>
        /// <returns>数値が存在すればその値。存在しなければdefで指定した値</returns>
        public static decimal ToDecimalDef(String source, Decimal def)
        {
            string temp = source.Trim();

            if (temp.Length == 0)
            {
                return def;
            }

            decimal value;
            if (Decimal.TryParse(temp, out value))
            {
                return value;
            }
            return def;
        }


        /// <summary>
        /// 文字列を値に変換する
        /// </summary>
        /// <param name="source">変換する文字列</param>
        /// <param name="def">変換できない場合の返すデフォルト値</param>
        /// <returns>数値が存在すればその値。存在しなければdefで指定した値</returns>
        public static int ToInt32Def(string source, Int32 def)
        {
            string temp = source.Trim();

            if (temp.Length == 0)
            {
                return def;
            }

            int value;
            // Fractional text such as "12.5" and values outside the Int32 range such as
            // "3000000000" both fail TryParse and return def.
            if (int.TryParse(temp, out value))
            {
                return value;
            }
            return def;
        }


        /// <summary>
        /// バイト配列を文字列に変換する
        /// </summary>
        /// <param name="data">変換するバイト配列</param>
        /// <returns>文字列</returns>
        public static string ByteArrayToString(byte[] data)
        {
            // Decoding uses code page 932, the same as StringToByteArray, so a string round-trips
            // through both as long as each of its characters exists in that code page.
            return Encoding.GetEncoding(932).GetString(data);
        }


        /// <summary>
        /// 文字列をバイト配列に変換する
        /// </summary>
        /// <param name="data">変換する文字列</param>
        /// <returns>バイト配列</returns>
        public static byte[] StringToByteArray(string data)
        {
            return System.Text.Encoding.GetEncoding(932).GetBytes(data);
        }
    }
}
