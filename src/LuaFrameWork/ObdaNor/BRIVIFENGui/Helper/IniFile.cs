/*
 * Reads and writes key values in an INI file through the Windows profile-string functions, using
 * the path given at construction for every call.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ObdaNor.BRIVIFENGui.Helper
{
    /// <summary>
    /// 读写INI文件类
    /// </summary>
    public class IniFile
    { 
        public string path; 
   
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath); 
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath); 
   
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="INIPath">文件路径</param>
        public IniFile(string INIPath) 
        {
            path = INIPath; 
        } 

        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="Section">项目名称(如 [TypeName] )</param>
        /// <param name="Key">键</param>
        /// <param name="Value">值</param>
        public void IniWriteValue(string Section, string Key, string Value) 
        {
            // The path is passed as given, and the Windows function looks for a bare file name in
            // the Windows directory rather than the current one.
            WritePrivateProfileString(Section, Key, Value, this.path); 
        }
   
        /// <summary>
        /// 读出INI文件
        /// </summary>
        /// <param name="Section">项目名称(如 [TypeName] )</param>
        /// <param name="Key">键</param>
        public string IniReadValue(string Section, string Key) 
        {
            // The buffer holds 255 characters, so longer values come back truncated. A missing
            // section or key yields an empty string through the empty default.
            StringBuilder temp = new StringBuilder(255); 
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);

            return temp.ToString();
        }
    }
}
