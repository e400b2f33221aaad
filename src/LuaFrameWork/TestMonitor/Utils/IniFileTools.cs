/*
 * Reads and writes string values in INI files through the Win32 private-profile functions. Both
 * public methods look for the file first in the application's startup folder and then at the name
 * as given. When neither exists, a read returns the caller's default and a write does nothing.
 * Only the string read and write imports are called here.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace TestMonitor.Utils
{
    class IniFileTools
    {
        //声明API函数
        #region DLLImport
        // 读取Int值
        [ DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(string lpApplicationName, string lpKeyName, int  nDefault, string   lpFileName);
        // 读取值为String
        [ DllImport("kernel32")]
        private static extern bool GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault,
            StringBuilder lpReturnedString, int nSize, string lpFileName);
        // 写值为String
        [ DllImport("kernel32")]
        private static extern bool WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string
            lpFileName);
        // 读取小节
        [ DllImport("kernel32")]
        private static extern bool GetPrivateProfileSection
            (string lpAppName,StringBuilder lpReturnedString,int nSize,string lpFileName);
        // 写入小节
        [ DllImport("kernel32")]
        private static extern bool WritePrivateProfileSection
            (string lpAppName,string lpString,string lpFileName);
        #endregion 

        /// <summary>
        /// 从属性文件中取出指定字符串的值
        /// </summary>
        /// <param name="fileName">属性文件名</param>
        /// <param name="section">指定字符串</param>
        /// <param name="itemName">属性项的名称</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>取出的值</returns>
        public static string getStrValue(string fileName,string section,string itemName,string  defaultValue)
        {
            // A null or empty name returns the default without touching the disk.
            if (fileName == null || fileName.Length < 1) return defaultValue;
            string tFile = fileName;
            //置当前目录为应用程式的起始目录
            tFile = Path.Combine( System.Windows.Forms.Application.StartupPath, fileName);
            // If the name is already absolute, Path.Combine returns it unchanged, so both checks
            // test the same file.
            if ( !File.Exists(tFile) )
                tFile = fileName;

            if (!File.Exists(tFile)) return defaultValue;
            //Read
            StringBuilder tmp = new StringBuilder(256);
            // The buffer holds 256 characters, so a longer value comes back cut short. A missing
            // section or key yields the supplied default.
            GetPrivateProfileString(section,itemName,defaultValue,tmp, tmp.Capacity, tFile);
            // Surrounding spaces are trimmed from both stored values and the returned default.
            return tmp.ToString().Trim() ;
        }

        /// <summary>
        /// 向属性文件中写入字符串值
        /// </summary>
        /// <param name="fileName">属性文件名</param>
        /// <param name="section">指定字符串</param>
        /// <param name="itemName">属性名称</param>
        /// <param name="value">属性值</param>
        public static void writeStrValue(string fileName,string section,string itemName,string value)
        {
            if (fileName == null || fileName.Length < 1) return ;
            string tFile = fileName;
            //置当前目录为应用程式的起始目录
            tFile = Path.Combine( System.Windows.Forms.Application.StartupPath, fileName);
            if ( !File.Exists(tFile) )
                tFile = fileName;

            // Because a missing file returns early, values are only ever written into an INI file
            // that already exists.
            if (!File.Exists(tFile)) return ;
            //Write
            WritePrivateProfileString(section,itemName,value,tFile);
        }
    }
}
