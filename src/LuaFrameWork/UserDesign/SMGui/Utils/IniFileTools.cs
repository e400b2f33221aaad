/*
 * Reads and writes strategy configuration values in SMConfig.ini in the startup folder, using the
 * Win32 private-profile functions. Every method uses a section named PortfolioID_StrategyID taken
 * from SystemConfig, so each portfolio and strategy pair has its own values; for example,
 * portfolio 7 with strategy 3 uses section [7_3]. Reads copy into a 256-character buffer, and
 * writes go straight to the file.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using UserDesign.SMGui.Common;

using SystemConfig = TestMonitor.Utils.SystemConfig;
namespace UserDesign.SMGui.Utils
{
    class IniFileTools
    {
    
        private const string SMCONFIG_FILE_NAME = "SMConfig.ini";

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(string lpApplicationName,   // 节点名称 
        string lpKeyName,  // 键名
        int nDefault,      // 缺省值
        string lpFileName  // 完整的INI 文件名 
        );

        /// <summary>
        /// The native function returns the number of characters copied, and the bool declaration
        /// turns any nonzero count into true. A value longer than the buffer is cut to the buffer
        /// size minus one, here 255 characters.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool GetPrivateProfileString(string lpApplicationName,  
                                                          string lpKeyName,  
                                                          string lpDefault, 
                                                          StringBuilder lpReturnedString,   
                                                          int nSize, 
                                                          string lpFileName);  
        //表示写某段的字符，如果没此段，则创建
        [DllImport("kernel32")]
        private static extern bool WritePrivateProfileString(string lpApplicationName,
        string lpKeyName,
        string lpString,
        string lpFileName);  

        //读取文件中的段, true success
        [DllImport("kernel32")]
        private static extern  bool GetPrivateProfileSection(string lpAppName, StringBuilder lpReturnedString, int nSize, string lpFileName);

        //在文件中写入一段,true success
        [DllImport("kernel32")]
        private static extern bool WritePrivateProfileSection(string lpAppName, string lpString, string lpFileName);
        


        /// <summary>
        /// 获取各项配置参数的value
        /// </summary>
        /// <param name="configItemsList">配置参数的value名称</param>
        public List<ConfigItemBean> getConfigItemsValues(List<ConfigItemBean> configItemsList)
        {
            // A null or empty list is returned unchanged.
            if (configItemsList == null || configItemsList.Count < 1)
                return configItemsList;
            string iniFileName = System.Windows.Forms.Application.StartupPath + "\\" + SMCONFIG_FILE_NAME;
            string iniContentKey = SystemConfig.GetInstance().PortfolioID + "_" + SystemConfig.GetInstance().StrategyID;
            // When the file is missing, every item keeps its current Value rather than getting its
            // DefaultValue.
            if (File.Exists(iniFileName))
            {
                foreach (ConfigItemBean item in configItemsList)
                {
                    if (item != null)
                    {
                        StringBuilder valueBuilder = new StringBuilder(256);
                        // A key missing from the section yields item.DefaultValue. The result is
                        // trimmed before it is stored.
                        GetPrivateProfileString(iniContentKey, item.ItemName, item.DefaultValue, valueBuilder, valueBuilder.Capacity, iniFileName);
                        item.Value = valueBuilder.ToString().Trim();
                    }
                }

            }
            return configItemsList;
        }

        /// <summary>
        /// Returns true only when the file exists and the stored value is non-empty. A missing key
        /// or an empty value both return false with an empty outputValue. The value is not trimmed
        /// here.
        /// </summary>
        public bool GetSingleValue(string key,out string outputValue)
        {
            outputValue = string.Empty;
            string iniFileName = System.Windows.Forms.Application.StartupPath + "\\" + SMCONFIG_FILE_NAME;
            string iniContentKey = SystemConfig.GetInstance().PortfolioID + "_" + SystemConfig.GetInstance().StrategyID;
            if (File.Exists(iniFileName))
            {
            
                    StringBuilder valueBuilder = new StringBuilder(256);
                    // Passing an empty default makes a missing key copy zero characters, which the
                    // bool return turns into false.
                    if (GetPrivateProfileString(iniContentKey, key, "", valueBuilder, valueBuilder.Capacity, iniFileName))
                    {
                        outputValue = valueBuilder.ToString();
                        return true;
                    }

             
            }
            return false;
        }
      

        /// <summary>
        /// Does not check that the file exists, and ignores the result of each write. An item whose
        /// Value is null is passed to the API as a null string, which deletes that key from the
        /// section.
        /// </summary>
        public void writeQuantityValues(List<ConfigItemBean> configItemsList)
        {
            if (configItemsList == null || configItemsList.Count < 1)
                return;
            string iniFileName = System.Windows.Forms.Application.StartupPath + "\\" + SMCONFIG_FILE_NAME;
            string iniContentKey = SystemConfig.GetInstance().PortfolioID + "_" + SystemConfig.GetInstance().StrategyID;
           
            foreach (ConfigItemBean item in configItemsList)
            {
                if (item != null)
                {
                    WritePrivateProfileString(iniContentKey, item.ItemName, item.Value, iniFileName);
                }
            }

        }
    }
}
