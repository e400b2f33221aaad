/*
 * Static helpers for the design controls; they share no state beyond the logger and KEY. The
 * property-grid helpers look up a property through TypeDescriptor and flip the private flag inside
 * its ReadOnly or Browsable attribute by reflection. The text helpers validate and convert
 * numbers, with IsNumber as the common gate, group digits, spell amounts in Chinese capitals, and
 * substitute $PortfolioID, $StrategyID and $VersionID from SystemConfig. Other helpers map
 * buy/sell codes to price types, export a DataGridView as comma-separated text, shift password
 * characters by KEY, and turn a CustomFont into raw LOGFONT bytes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Runtime.InteropServices;
using log4net;
using System.Reflection;
using UserDesign.SMGui.Common;

using SystemConfig = TestMonitor.Utils.SystemConfig;
namespace UserDesign.SMGui.Utils
{
    public class DTSTools
    {
        /// <summary>
        /// Win32 call that writes a key and value into a section of an INI file; it returns false
        /// when the write fails.
        /// </summary>
        [DllImport("kernel32")]
        public static extern bool WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

        private static readonly ILog log =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 根据核算指标属性的名称设置属性是否可用，只读
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <param name="readOnly"></param>
        public static void SetAttributeReadOnly(object obj, String propertyName, bool readOnly)
        {
            try
            {
                Type descriptor = typeof(ReadOnlyAttribute);

                // Find is called with ignoreCase true, so "caption" also matches a property
                // declared as Caption. An unknown name returns quietly with nothing changed.
                PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(obj);
                PropertyDescriptor pdChArea = pdc.Find(propertyName, true);
                if (pdChArea == null)
                {
                    return;
                }
                AttributeCollection attrs = pdChArea.Attributes;

                // ReadOnlyAttribute exposes no setter, so the private flag is located by name:
                // first as isReadOnly, then as the auto-property backing field.
                FieldInfo field = descriptor.GetField("isReadOnly",
                                     BindingFlags.NonPublic |
                                     BindingFlags.Instance |
                                     BindingFlags.CreateInstance)
                                     ?? descriptor.GetField("<IsReadOnly>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance); // Mono's name
                // AttributeCollection returns the shared ReadOnlyAttribute.Default when a property
                // declares no [ReadOnly]. Writing into that instance would change the flag for
                // every such property, so the property must carry its own attribute for this
                // method to have any effect.
                if (ReferenceEquals(attrs[descriptor], ReadOnlyAttribute.Default))
                {
                    log.Warn("Property " + propertyName + " has no ReadOnlyAttribute of its own");
                    return;
                }
                // The attribute object is changed in place, so later reads of this descriptor's
                // attributes, such as a PropertyGrid refresh, see the new flag.
                field.SetValue(attrs[descriptor], readOnly);
            }
            catch (Exception e)
            {
                // Failures, for example when no matching field is found, are logged and then
                // passed on to the caller.
                log.Error(e);
                throw e;
            }
        }

        public static bool GetAttributeReadOnly(object obj, String propertyName)
        {
            try
            {
                Type descriptor = typeof(ReadOnlyAttribute);

                PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(obj);
                PropertyDescriptor pdChArea = pdc.Find(propertyName, true);
                if (pdChArea == null)
                {
                    return false;
                }
                AttributeCollection attrs = pdChArea.Attributes;

                FieldInfo field = descriptor.GetField("isReadOnly",
                                     BindingFlags.NonPublic |
                                     BindingFlags.Instance |
                                     BindingFlags.CreateInstance)
                                     ?? descriptor.GetField("<IsReadOnly>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance); // Mono's name
                // For a property without its own [ReadOnly], this reads the shared Default, whose
                // flag is false. The boxed bool prints as True or False, and bool.Parse turns that
                // back into the value.
                return bool.Parse(field.GetValue(attrs[descriptor]).ToString());
            }
            catch (Exception e)
            {
                log.Error(e);
                throw;
            }
        }

        /// <summary>
        /// 根据核算指标属性名称设置属性是否可见
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <param name="browsable"></param>
        public static void SetAttributeBrowsable(object obj, String propertyName, bool browsable)
        {
            Type descriptor = typeof(BrowsableAttribute);

            // The string indexer matches case-sensitively and its result is used directly, so
            // propertyName must exist on obj with exact casing.
            AttributeCollection attrs = System.ComponentModel.TypeDescriptor.GetProperties(obj)[propertyName].Attributes;

            FieldInfo field = descriptor.GetField("browsable",
                                 BindingFlags.NonPublic |
                                 BindingFlags.Instance |
                                 BindingFlags.CreateInstance)
                                 ?? descriptor.GetField("<Browsable>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance); // Mono's name
            // Applies the same guard as SetAttributeReadOnly against the shared
            // BrowsableAttribute.Default. Here a missing field or an undeclared attribute is
            // skipped silently instead of logged.
            if (field != null && !ReferenceEquals(attrs[descriptor], BrowsableAttribute.Default))
                field.SetValue(attrs[descriptor], browsable);
        }

        /// <summary>
        /// 验证字符串格式是否是数值
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsNumber(string text)
        {
            // Accepts an optional leading minus, at least one digit, then an optional dot and more
            // digits. "-12.5" and "12." pass, while ".5", "+3", "1e5", "1,000" and anything with
            // spaces fail; a null text throws from IsMatch.
            Regex reg1 = new Regex(@"^(\-)?\d+(\.)?\d*$");

            if (reg1.IsMatch(text))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static System.Drawing.Color GetReverseColor(System.Drawing.Color originalColor)
        {
            // Each channel is mirrored around 255, so (10, 200, 255) becomes (245, 55, 0). Alpha
            // is not carried over, so the result is always opaque.
            int rReverse = 255 - originalColor.R;
            int gReverse = 255 - originalColor.G;
            int bReverse = 255 - originalColor.B;
            return Color.FromArgb(rReverse, gReverse, bReverse);
        }

        /// <summary>
        /// unicode转换成utf-8
        /// </summary>
        /// <param name="unicodeString"></param>
        /// <returns></returns>
        public static string ConvertToUTF8Str(string unicodeString)
        {
            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;

            byte[] unicodeBytes = unicode.GetBytes(unicodeString);

            // The UTF-16 bytes are re-encoded as UTF-8 and decoded straight back, so the returned
            // string holds the same characters as the input. Only an unpaired surrogate, which
            // cannot be encoded, comes back as U+FFFD.
            byte[] utf8Bytes = Encoding.Convert(unicode, utf8, unicodeBytes);

            UTF8Encoding UTF8Encoder = new UTF8Encoding();

            return UTF8Encoder.GetString(utf8Bytes);
        }

        /// <summary>
        /// 导出DataGridView数据到csv格式
        /// </summary>
        /// <param name="exportDataGridView">待导出数据的DataGridView</param>
        /// <param name="exportFileName">导出的文件名</param>
        /// <returns></returns>
        public static bool ExportToCsv(DataGridView exportDataGridView, string exportFileName)
        {
            StringBuilder currLineStr = new StringBuilder();

            // A null or empty name returns false before the disk is touched.
            if (null == exportFileName || exportFileName.Length == 0)
                return false;
            // Any existing file is removed first because the stream below opens with
            // FileMode.CreateNew, which throws if the file is present. A locked or protected file
            // ends the export here with a warning box and false.
            if (System.IO.File.Exists(exportFileName))
            {
                try
                {
                    System.IO.File.Delete(exportFileName);
                }
                catch (Exception err)
                {
                    log.Error(err);
                    MessageBox.Show(err.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            try
            {
                // Encoding.Default is the machine's ANSI code page on .NET Framework, so Chinese
                // header text is written in that code page rather than UTF-8.
                using (System.IO.StreamWriter thisStreamWriter =
                    new System.IO.StreamWriter(new System.IO.FileStream(exportFileName, System.IO.FileMode.CreateNew), Encoding.Default))
                {
                    currLineStr.Remove(0, currLineStr.Length);

                    // A grid with no columns returns false, but by then the file has already been
                    // created and remains empty.
                    if (null != exportDataGridView.Columns && exportDataGridView.Columns.Count > 0)
                    {
                        // create header
                        foreach (DataGridViewColumn column in exportDataGridView.Columns)
                        {
                            // Columns are written in collection order, not the on-screen
                            // DisplayIndex order. Hidden columns are left out of the header and
                            // every row.
                            if (column.Visible)
                            {
                                // Text is written as-is with no quoting, so a comma or line break
                                // inside a header or cell value adds extra fields to that line.
                                currLineStr.Append(column.HeaderText);
                                currLineStr.Append(",");
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }

                    // Drops the trailing comma. If every column is hidden the builder is empty,
                    // Remove(-1, 1) throws, and the catch below reports it in a message box.
                    currLineStr.Remove(currLineStr.Length - 1, 1);
                    thisStreamWriter.WriteLine(currLineStr);

                    // Now write all the rows.
                    if (null != exportDataGridView.Rows && exportDataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow dr in exportDataGridView.Rows)
                        {
                            if (dr.Visible)
                            {
                                currLineStr.Remove(0, currLineStr.Length);
                                foreach (DataGridViewColumn column in exportDataGridView.Columns)
                                {
                                    if (column.Visible)
                                    {
                                        // Cells are addressed by column.Name. A null Value becomes
                                        // an empty field, and other values use ToString in the
                                        // current culture, so decimals and dates follow that
                                        // culture's separators.
                                        currLineStr.Append((null != dr.Cells[column.Name].Value ? dr.Cells[column.Name].Value.ToString() : ""));
                                        currLineStr.Append(",");
                                    }
                                }
                                currLineStr.Remove(currLineStr.Length - 1, 1);
                                thisStreamWriter.WriteLine(currLineStr);
                            }
                        }
                    }

                    thisStreamWriter.Flush();
                    thisStreamWriter.Close();
                }
            }
            catch (Exception err)
            {
                // A failure while writing is logged and shown, and whatever was written so far
                // stays on disk.
                log.Error(err);
                MessageBox.Show(err.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return true;
        }

        /// <summary>
        /// 得到可能包含绑定对象的portfolioID的实际值
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <returns></returns>
        public static string GetPortfolioID(String portfolioID)
        {
            // Null gives an empty string. Otherwise every case-sensitive occurrence of
            // $PortfolioID is replaced by the configured value, so "$PortfolioID_A" with P01
            // configured becomes "P01_A"; text without the token passes through unchanged.
            if (portfolioID == null)
                return string.Empty;

            portfolioID = portfolioID.Replace("$PortfolioID", SystemConfig.GetInstance().PortfolioID);
            return portfolioID;
        }

        /// <summary>
        /// 得到可能包含绑定对象的strategyID的实际值
        /// </summary>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public static string GetStrategyID(String strategyID)
        {
            // Performs the same substitution as GetPortfolioID, for the $StrategyID token.
            if (strategyID == null)
                return string.Empty;

            strategyID = strategyID.Replace("$StrategyID", SystemConfig.GetInstance().StrategyID);
            return strategyID;
        }

        public static string GetVersionID(String versionID)
        {
            if (versionID == null || versionID == string.Empty)
                return string.Empty;

            versionID = versionID.Replace("$VersionID", SystemConfig.GetInstance().VersionID);

            // When the result has no underscore, the configured VersionID's suffix from its first
            // underscore onward is appended: with V2_A configured, "V3" becomes "V3_A". In that
            // case the configured value must contain an underscore, or Substring(-1) throws.
            if (versionID.IndexOf("_") == -1)
            {
                int index = SystemConfig.GetInstance().VersionID.IndexOf("_");
                versionID = versionID + SystemConfig.GetInstance().VersionID.Substring(index);
            }
            return versionID;
        }

        /// <summary>
        /// 得到买卖方向的相反方向，
        /// 如果输入为买，则返回为卖
        /// 如果输入为卖，则返回为买
        /// 如果输入为其他，返回空
        /// </summary>
        /// <param name="buySell"></param>
        /// <returns></returns>
        public static string GetReverseBS(string buySell)
        {
            // Only the codes "1" and "3" swap with each other. Null or any other code, including
            // one with surrounding spaces, yields an empty string.
            string reverseBuySell = string.Empty;
            if (buySell != null)
            {
                if (buySell == "1")
                {
                    reverseBuySell = "3";
                }
                else if (buySell == "3")
                {
                    reverseBuySell = "1";
                }
            }
            return reverseBuySell;
        }

        /// <summary>
        /// 得到相同买卖方向的报价类型
        /// </summary>
        /// <param name="buySell"></param>
        /// <returns></returns>
        public static string GetSameSidePriceTypeByBS(string buySell)
        {
            // Any code other than "1" or "3", including the empty string from GetReverseBS, falls
            // back to Last.
            string priceType = "Last";

            if (buySell != null)
            {
                if (buySell == "1")//Buy
                {
                    priceType = "Ask";
                }
                else if (buySell == "3")//Sell
                {
                    priceType = "Bid";
                }
            }
            return priceType;
        }

        /// <summary>
        /// 得到相反买卖方向的报价类型
        /// </summary>
        /// <param name="buySell"></param>
        /// <returns></returns>
        public static string GetReverseSidePriceTypeByBS(string buySell)
        {
            // Chains the two lookups: "1" becomes "3" and then Bid, "3" becomes Ask, and anything
            // else passes through an empty code to Last.
            string rbs = GetReverseBS(buySell);
            return GetSameSidePriceTypeByBS(rbs);
        }

        /// <summary>
        /// 转换字符串到整型
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static int ConvertToInt(string str, int defaultValue)
        {
            int returnValue = defaultValue;
            // IsNumber screens out plain text, but some strings it accepts still fail
            // Convert.ToInt32. "12.5" has a decimal point and "99999999999" overflows, so both are
            // logged and return defaultValue rather than a truncated or clipped number.
            if (str != null &&
                str.Length > 0 &&
                IsNumber(str))
            {
                try
                {
                    returnValue = Convert.ToInt32(str);
                }
                catch (Exception err)
                {
                    log.Error(err);
                    returnValue = defaultValue;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 转换字符串到浮点数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static decimal ConvertToDecimal(string str, decimal defaultValue)
        {
            decimal returnValue = defaultValue;
            // Uses the same screening as ConvertToInt. A fraction such as "12.5" parses here,
            // while a value beyond decimal's range, about 7.9e28, is logged and gives
            // defaultValue.
            if (str != null &&
                str.Length > 0 &&
                IsNumber(str))
            {
                try
                {
                    returnValue = decimal.Parse(str);
                }
                catch (Exception err)
                {
                    log.Error(err);
                    returnValue = defaultValue;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Mirrors the Win32 LOGFONT layout: five ints, eight bytes, then the face name inline as
        /// 32 characters. With the default ANSI marshalling that is 20 + 8 + 32 = 60 bytes, and
        /// names of 32 characters or more are cut to leave room for the terminating null.
        /// </summary>
        public struct LOGFONT
        {
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }

        /// <summary>
        /// 将数值型转化为用3位数分割的字符串
        /// </summary>
        /// <param name="theText"></param>
        /// <returns></returns>
        public static string FormatNum(string theText)
        {
            // Existing commas are removed so an already formatted value can be regrouped; a null
            // text throws here.
            theText = theText.Replace(",", "");

            string tmp = "";
            int i = 0;
            bool negative = false;

            //判断是否是负数
            if (theText.StartsWith("-"))
            {
                negative = true;
                theText = theText.Substring(1);
            }
            //判断是否小数
            string deciaml = string.Empty;
            bool isDecimal = false;
            // Only the integer part is grouped. Everything after the first dot is kept verbatim
            // and re-attached at the end.
            if (theText.Contains("."))
            {
                isDecimal = true;
                deciaml = theText.Substring(theText.IndexOf(".") + 1);
                theText = theText.Remove(theText.IndexOf("."));
            }

            // i walks from the end of the integer part down to 0, and j counts the digits to its
            // right. Each time j reaches 3, 6 and so on, the three digits at i are prefixed; at i
            // = 0 the leftover j % 3 leading digits are added. For "1234567": i = 4 gives 567, i =
            // 1 gives 234,567, and i = 0 with j = 7 gives 1,234,567.
            i = theText.Length;
            while (i >= 0)
            {
                int j = theText.Length - i;

                // j > 1 keeps the starting j == 0 from taking a group. When the length is a
                // multiple of 3, the last group is taken here at i = 0, so the else branch never
                // adds an empty group.
                if (j % 3 == 0 && j > 1)
                {
                    if (tmp == "")
                    {
                        tmp = theText.Substring(i, 3);
                    }
                    else
                    {
                        tmp = theText.Substring(i, 3) + "," + tmp;
                    }
                }
                else
                {
                    if (i == 0)
                    {
                        if (tmp == "")
                        {
                            tmp = theText.Substring(i, j % 3);
                        }
                        else
                        {
                            tmp = theText.Substring(i, j % 3) + "," + tmp;
                        }
                    }
                }
                i--;
            }
            if (negative)
            {
                tmp = "-" + tmp;
            }
            if (isDecimal)
            {
                tmp += "." + deciaml;
            }
            // An input like ".5" leaves an empty integer part, so a leading 0 is supplied: ".5"
            // becomes "0.5" and "-.5" becomes "-0.5".
            if (tmp.StartsWith("."))
            {
                tmp = "0" + tmp;
            }
            if (tmp.StartsWith("-."))
            {
                tmp = tmp.Insert(1, "0");
            }

            return tmp;
        }

        /// <summary>
        /// 定义加解密KEY
        /// </summary>
        public static char[] KEY = { 'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R', '_', 'K', 'E', 'Y' };

        /// <summary>
        /// 密码解密算法
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string DecryptPassword(string password)
        {
            //转换成大写
            password = password.ToUpper();
            //原始的ASC紊乱
            StringBuilder strBuilder = new StringBuilder(password.Length);
            // Undoes EncryptPassward position by position. Character i uses KEY[i % KEY.Length] as
            // its shift, so decoding must start from the first character and use the same KEY.
            // Characters other than letters and digits pass through unchanged, and a null password
            // throws.
            for (int i = 0; i < password.Length; i++)
            {
                //声明两个整数，计算ASC码的偏移位
                int tmpSrc = (int)password[i];
                //计算key偏移
                int tmpkey = KEY[i % KEY.Length];
                //1、解密小写密码
                //2、解密大写密码
                //3、解密数字密码
                //4、其他字符
                if (tmpSrc > (int)'a' && tmpSrc < (int)'z')
                {
                    int tmpz = (int)'z' - tmpSrc;
                    tmpz = (tmpz - tmpkey) % 26;
                    if (tmpz < 0)
                    {
                        tmpz += 26;
                    }
                    tmpSrc = (int)'A' + tmpz;
                }
                //密码都设为大写加小写字母，所以
                //此处的大写字母不需要知道
                else if (tmpSrc >= (int)'A' && tmpSrc <= (int)'Z')
                {
                    // Inverts the encryption step. 'Z' minus the letter gives the shifted offset,
                    // subtracting the key code mod 26 recovers the original offset, and the letter
                    // is rebuilt in lowercase. With a key code of 70, 'F' gives 20 and (20 - 70) %
                    // 26 = -24, which is corrected to 2, giving 'c'. Decrypted letters always come
                    // out lowercase.
                    int tmpz = (int)'Z' - tmpSrc;
                    tmpz = (tmpz - tmpkey) % 26;
                    // C#'s % keeps the sign of the dividend, so a negative remainder is brought
                    // back into 0..25 here.
                    if (tmpz < 0)
                    {
                        tmpz += 26;
                    }
                    tmpSrc = (int)'a' + tmpz;
                }
                else if (tmpSrc >= (int)'0' && tmpSrc <= (int)'9')
                {
                    // Digits follow the same scheme mod 10. With a key code of 70, '6' gives 3 and
                    // (3 - 70) % 10 = -7, which is corrected to 3, giving '3'.
                    int tmpz = (int)'9' - tmpSrc;
                    tmpz = (tmpz - tmpkey) % 10;
                    if (tmpz < 0)
                    {
                        tmpz += 10;
                    }
                    tmpSrc = (int)'0' + tmpz;
                }
                //保存解密后的字符
                strBuilder.Append((char)tmpSrc);
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// 密码加密函数
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string EncryptPassward(string password)
        {

            //原始的ASC紊乱
            StringBuilder strBuilder = new StringBuilder(password.Length);
            // Position i is shifted by the character code of KEY[i % KEY.Length], and the result
            // is counted back from the end of its range. Letters stay letters and digits stay
            // digits, so the output has the input's length.
            for (int i = 0; i < password.Length; i++)
            {
                //声明两个整数，计算ASC码的偏移位
                int tmpSrc = (int)password[i];
                //计算key偏移
                int tmpkey = KEY[i % KEY.Length];
                //1、加密小写密码
                //2、加密大写密码
                //3、加密数字密码
                //4、其他字符
                if (tmpSrc >= 97 && tmpSrc <= 122)
                {
                    // Upper and lower case share one mapping onto 'z' minus the offset. With a key
                    // code of 70, 'c' or 'C' gives (2 + 70) % 26 = 20, which is 'f'; digits work
                    // the same way mod 10, so '3' gives 3, which is '6'.
                    int tmpz = tmpSrc - (int)'a';
                    tmpz = (tmpz + tmpkey) % 26;
                    tmpSrc = (int)'z' - tmpz;
                }
                else if (tmpSrc >= (int)'A' && tmpSrc <= (int)'Z')
                {
                    int tmpz = tmpSrc - (int)'A';
                    tmpz = (tmpz + tmpkey) % 26;
                    tmpSrc = (int)'z' - tmpz;
                }
                else if (tmpSrc >= (int)'0' && tmpSrc <= (int)'9')
                {
                    int tmpz = tmpSrc - (int)'0';
                    tmpz = (tmpz + tmpkey) % 10;
                    tmpSrc = (int)'9' - tmpz;
                }
                //保存加密后的字符
                strBuilder.Append((char)tmpSrc);
            }
            // The output is uppercased, which is why DecryptPassword handles letters in its A–Z
            // branch.
            return strBuilder.ToString().ToUpper();
        }

        // 转换成LogFont格式  
        public static byte[] LogfontToByteArray(LOGFONT logFont)
        {
            // Marshals the struct into unmanaged memory in its native layout (60 bytes for
            // LOGFONT) and copies those bytes into a managed array, then releases the unmanaged
            // buffer.
            int size = Marshal.SizeOf(logFont);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(logFont, buffer, true);

            byte[] bytelogFont = new byte[size];
            Marshal.Copy(buffer, bytelogFont, 0, size);
            Marshal.FreeHGlobal(buffer);

            return bytelogFont;
        }

        /// <summary>
        /// .Net中的字体格式转换成LOGFONT格式
        /// </summary>
        /// <param name="customFont"></param>
        /// <returns></returns>
        public static LOGFONT CSharpFontToLogFont(CustomFont customFont)
        {
            LOGFONT logFont = new LOGFONT();
            // Default-size fonts are scaled to 95 percent before conversion, so 20 becomes 19.
            if (customFont.DefaultSize)
            {
                customFont.Size = customFont.Size * 95 / 100;
            }
            Font netFont = StringHandler.ProcessCustomFont(customFont);

            // Font.Height is the line spacing in pixels. It is scaled by 100/60 with integer
            // division, so 18 gives 1800 / 60 = 30.
            logFont.lfHeight = (netFont.Height * 100) / 60;
            // The face name comes straight from customFont. Underline, strike-out and character
            // set stay 0; the weights 700 and 400 below are the Win32 bold and normal values.
            logFont.lfFaceName = customFont.FontFamilyName;
            logFont.lfItalic = netFont.Italic ? (byte)1 : (byte)0;
            logFont.lfWeight = netFont.Bold ? 700 : 400;

            return logFont;
        }

        /// <summary>
        /// 将小写金额转换为大写金额，转换方法如果字符串为空或长度为0，则返回Money；如果字符串为“0”或“”，则返回零圆整；如果是整圆数字，如12.000，则转换成拾贰圆整；如果是正常的3位小数的数字，则转换成拾贰圆整伍角伍分；如果不是数字，则直接返回Money。如果是负数，则转换成负几圆整等
        /// </summary>
        /// <param name="LowerMoney"></param>
        /// <returns></returns>
        public static string MoneyToChinese(string LowerMoney)
        {
            // Input must pass IsNumber, so strings with spaces, commas or a plus sign come back
            // unchanged. A null value throws from IsNumber before the try.
            if (!IsNumber(LowerMoney))
                return LowerMoney;

            // The untouched input is kept for the catch, which returns it whenever conversion
            // fails.
            string Money = LowerMoney;
            try
            {
                string functionReturnValue = null;
                bool Signflag = false;
                // The minus sign is removed here and restored as 负 at the end, so "-12" gives
                // 负壹拾贰圆整.
                if (LowerMoney.Trim().Substring(0, 1) == "-")
                {
                    // 处理负数符号"-"

                    LowerMoney = LowerMoney.Trim().Remove(0, 1);
                    // 去掉"-"符号
                    Signflag = true;
                }


                string strLower = null;
                string strUpart = null;
                string strUpper = null;
                int iTemp = 0;


                // 保留三位小数，并四舍五入，同时去掉符号。-1234.5555145 -> 1234.556
                if (LowerMoney.IndexOf(".") > 0)
                {
                    // Math.Round on decimal rounds half to even, so 1.2345 becomes 1.234 while
                    // 1.2355 becomes 1.236. Round never adds digits, so shorter results are padded
                    // below to exactly three decimals: 12.5 becomes 12.500 and "12." becomes
                    // 12.000.
                    LowerMoney = Math.Round(decimal.Parse(LowerMoney), 3).ToString();

                    if (LowerMoney.IndexOf(".") == -1)
                    {
                        // 1234 -> 1234.000
                        LowerMoney = LowerMoney + ".000";
                    }

                    if (LowerMoney.IndexOf(".") == LowerMoney.Length - 2)
                    {
                        // 1234.2 -> 1234.200
                        LowerMoney = LowerMoney + "00";
                    }

                    if (LowerMoney.IndexOf(".") == LowerMoney.Length - 3)
                    {
                        // 1234.23 -> 1234.230
                        LowerMoney = LowerMoney + "0";
                    }
                }
                else
                {
                    LowerMoney = LowerMoney + ".000";
                }

                strLower = LowerMoney;

                // iTemp counts characters from the right, starting at 1. Positions 1–3 are 厘, 分
                // and 角, position 4 is the dot written as 圆, position 5 is the units digit, and
                // positions 6–13 carry 拾 through 亿. Each digit is written with its unit and
                // prepended, so 1234 first becomes 壹仟贰佰叁拾肆圆零角零分零厘.
                iTemp = 1;
                strUpper = "";

                while (iTemp <= strLower.Length)
                {
                    switch (strLower.Substring(strLower.Length - iTemp, 1))
                    {
                        case ".":
                            strUpart = "圆";
                            break;
                        case "0":
                            strUpart = "零";
                            break;
                        case "1":
                            strUpart = "壹";
                            break;
                        case "2":
                            strUpart = "贰";
                            break;
                        case "3":
                            strUpart = "叁";
                            break;
                        case "4":
                            strUpart = "肆";
                            break;
                        case "5":
                            strUpart = "伍";
                            break;
                        case "6":
                            strUpart = "陆";
                            break;
                        case "7":
                            strUpart = "柒";
                            break;
                        case "8":
                            strUpart = "捌";
                            break;
                        case "9":
                            strUpart = "玖";
                            break;
                    }


                    switch (iTemp)
                    {
                        case 1:
                            strUpart = strUpart + "厘";
                            break;
                        case 2:
                            strUpart = strUpart + "分";
                            break;
                        case 3:
                            strUpart = strUpart + "角";
                            break;
                        case 4:
                            strUpart = strUpart + "";
                            break;
                        case 5:
                            strUpart = strUpart + "";
                            break;
                        case 6:
                            strUpart = strUpart + "拾";
                            break;
                        case 7:
                            strUpart = strUpart + "佰";
                            break;
                        case 8:
                            strUpart = strUpart + "仟";
                            break;
                        case 9:
                            strUpart = strUpart + "万";
                            break;
                        case 10:
                            strUpart = strUpart + "拾";
                            break;
                        case 11:
                            strUpart = strUpart + "佰";
                            break;
                        case 12:
                            strUpart = strUpart + "仟";
                            break;
                        case 13:
                            strUpart = strUpart + "亿";
                            break;
                    }

                    // Beyond position 13 the unit cycle repeats every 8 places: 14 拾, 15 佰, 16 仟,
                    // 17 万, and so on up to 21 亿.
                    if (iTemp > 6 && (iTemp - 6) % 8 == 0)
                        strUpart = strUpart + "拾";
                    if (iTemp > 7 && (iTemp - 7) % 8 == 0)
                        strUpart = strUpart + "佰";
                    if (iTemp > 8 && (iTemp - 8) % 8 == 0)
                        strUpart = strUpart + "仟";
                    if (iTemp > 9 && (iTemp - 9) % 8 == 0)
                        strUpart = strUpart + "万";
                    if (iTemp > 10 && (iTemp - 10) % 8 == 0)
                        strUpart = strUpart + "拾";
                    if (iTemp > 11 && (iTemp - 11) % 8 == 0)
                        strUpart = strUpart + "佰";
                    if (iTemp > 12 && (iTemp - 12) % 8 == 0)
                        strUpart = strUpart + "仟";
                    if (iTemp > 13 && (iTemp - 13) % 8 == 0)
                        strUpart = strUpart + "亿";


                    strUpper = strUpart + strUpper;
                    iTemp = iTemp + 1;
                }

                // Zeros are collapsed next. A zero never keeps a 拾, 佰 or 仟 unit, runs of 零 shrink
                // to one, and an all-zero fraction becomes 整, so 1234 ends as 壹仟贰佰叁拾肆圆整.
                strUpper = strUpper.Replace("零拾", "零");
                strUpper = strUpper.Replace("零佰", "零");
                strUpper = strUpper.Replace("零仟", "零");
                strUpper = strUpper.Replace("零零零", "零");
                strUpper = strUpper.Replace("零零", "零");
                strUpper = strUpper.Replace("零角零分零厘", "整");
                strUpper = strUpper.Replace("零厘", "零");
                strUpper = strUpper.Replace("零分", "零");
                strUpper = strUpper.Replace("零角", "零");

                // Zeros around the 亿, 万 and 圆 markers are then dropped, longest patterns first.
                // For example, 1000000 reaches this point as 壹佰零万零圆整 and leaves as 壹佰万圆整.
                strUpper = strUpper.Replace("零亿零万零圆", "亿圆");
                strUpper = strUpper.Replace("亿零万零圆", "亿圆");
                strUpper = strUpper.Replace("零亿零万", "亿");
                strUpper = strUpper.Replace("零万零圆", "万圆");
                strUpper = strUpper.Replace("零亿", "亿");
                strUpper = strUpper.Replace("零万", "万");
                strUpper = strUpper.Replace("零圆", "圆");
                strUpper = strUpper.Replace("零零", "零");


                // 对壹圆以下的金额的处理
                string strTmp = null;
                strTmp = strUpper;

                // Trailing 零 left over from zero fractional digits are cut, so 12.5 arrives as
                // 壹拾贰圆伍角零 and ends as 壹拾贰圆伍角.
                for (iTemp = strUpper.Length - 1; iTemp >= 0; iTemp += -1)
                {
                    string strChar = strUpper.Substring(iTemp, 1);
                    if (!strChar.Equals("零"))
                    {
                        break;
                    }

                    strTmp = strTmp.Substring(0, strTmp.Length - 1);
                }

                strUpper = strTmp;

                // For amounts under one, the text can start with leftover units. Each check strips
                // one leading marker, in this order, so 0.05 turns 圆零伍分 into 伍分.
                if (strUpper.Substring(0, 1) == "圆")
                {
                    strUpper = strUpper.Substring(1, strUpper.Length - 1);
                }
                if (strUpper.Substring(0, 1) == "零")
                {
                    strUpper = strUpper.Substring(1, strUpper.Length - 1);
                }
                if (strUpper.Substring(0, 1) == "角")
                {
                    strUpper = strUpper.Substring(1, strUpper.Length - 1);
                }
                if (strUpper.Substring(0, 1) == "分")
                {
                    strUpper = strUpper.Substring(1, strUpper.Length - 1);
                }
                if (strUpper.Substring(0, 1) == "厘")
                {
                    strUpper = strUpper.Substring(1, strUpper.Length - 1);
                }
                // A zero amount has collapsed to 整 by this point and is spelled out in full as
                // 零圆整.
                if (strUpper.Substring(0, 1) == "整")
                {
                    strUpper = "零圆整";
                }

                functionReturnValue = strUpper;


                if (Signflag == true)
                {
                    //转换为负数金额
                    return "负" + functionReturnValue;
                }
                else
                {
                    return functionReturnValue;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                // Any failure, such as a value too large for decimal, is logged, and the original
                // text is returned with its sign.
                return Money;
            }
        }
    }
}
