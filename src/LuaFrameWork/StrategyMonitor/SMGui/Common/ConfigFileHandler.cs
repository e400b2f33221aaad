/*
 * Reads application settings from two INI files beside the executable through the Win32
 * GetPrivateProfileString call. SMConfig.ini holds mode flags and sound defaults, and
 * SMConfigDD.ini holds per-table and per-form layout strings. Each getter rebuilds the path, reads
 * one key into a fixed-size buffer with an empty default, and converts the text, so a missing file
 * or key falls back to that getter's default. The layout getters build their key from the client
 * mode and from the portfolio, strategy or strategy GUID of the system data handler found for the
 * given guid. The getters keep no state between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    //	IN  section            配置文件中的一个小节名
	//	IN	key                该小节中的一个关键词
	//	IN	retVal             要读出的数据
	//	IN	S                  要读出数据的大小
	//	IN  filePath          配置文件的路径
    public class ConfigFileHandler
    {
        /// <summary>
        /// Copies the value of key in section into retVal, at most size characters including the
        /// terminator, and returns the number of characters copied. When the key is absent, it
        /// copies def instead.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
                                                        string key, string def, StringBuilder retVal,
                                                        int size, string filePath);
        private static ConfigFileHandler instance;
        private static object thisLock = new Object();


        /// <summary>
        /// Each call creates and returns a new instance under the lock. Since the getters use no
        /// instance fields, any instance behaves the same.
        /// </summary>
        public static ConfigFileHandler GetInstance()
        {
            lock (thisLock)
            {
                instance = new ConfigFileHandler();
            }
            return instance;
        }

        public int GetRunMode()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "RUN_MODE", "", temp, 255, iniFile);

            int mode = 0;
            // TryParse leaves mode at 0 when the text is empty or not an integer, so "2" gives 2
            // while an absent key or "abc" gives 0.
            int.TryParse(temp.ToString(), out mode);
            return mode;
        }
        public int GetLuaMode()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "LUA_MODE", "", temp, 255, iniFile);

            int mode = 0;
            int.TryParse(temp.ToString(), out mode);
            return mode;
        }

        public bool NeedLoginBeforeResume()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "LOGIN_BEFORE_RESUME", "", temp, 255, iniFile);
            bool mode = false;
            // Only a value converting to 1 yields true; "0" and "2" both yield false.
            mode = DTSTools.ConvertToInt(temp.ToString(), 0) == 1 ? true : false;

            return mode;
        }

        public bool isEncrypt()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "ENCRYPT_MODE", "", temp, 255, iniFile);
            bool mode = false;
            mode = DTSTools.ConvertToInt(temp.ToString(), 0) == 1 ? true : false;

            return mode;
        }
        public bool isLoginSS()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "LOGIN_SS", "", temp, 255, iniFile);
            bool mode = true;
            // Passes 1 rather than 0 as ConvertToInt's fallback, unlike the other flags, so its
            // fallback maps to true.
            mode = DTSTools.ConvertToInt(temp.ToString(), 1) == 1 ? true : false;

            return mode;
        }

        public bool isOldEventLib()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "OLD_EVENT_LIB", "", temp, 255, iniFile);
            bool mode = false;
            mode = DTSTools.ConvertToInt(temp.ToString(), 0) == 1 ? true : false;
            return mode;
        }


        public bool getSaveLayout()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";

            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "SAVE_LAYOUT", "", temp, 255, iniFile);

            bool mode = false;
            mode = DTSTools.ConvertToInt(temp.ToString(), 0) == 1 ? true : false;
            return mode;
        }

        public string GetTableShowHideConfig(string tableID, string guid)
        {
            string iniFile = Application.StartupPath + "\\SMConfigDD.ini";
            // Values longer than 2047 characters are cut off by this buffer size.
            StringBuilder temp = new StringBuilder(2048);
            string key = string.Empty;
            // BackgroundRunL2C keys combine the mode's enum number, PortfolioID, StrategyID and
            // tableID, e.g. "<mode>_P1_S1_T1". The four local modes combine the mode number,
            // StrategyGUID and tableID. Any other mode leaves the key empty. Because the mode
            // number is part of the key, an entry stored under one mode is not found under
            // another.
            if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunL2C)
            { 
                key = ((int)BaseForm.GetSystemDataHandler(guid).ClientMode) + "_"+BaseForm.GetSystemDataHandler(guid).PortfolioID +"_" +BaseForm.GetSystemDataHandler(guid).StrategyID+ "_" + tableID;
            }
            else if(BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalHostSMNotConnectServer || BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalHostSM
                    || BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalStrategyStudio || BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunVM)
            {
                key = ((int)BaseForm.GetSystemDataHandler(guid).ClientMode) + "_" + BaseForm.GetSystemDataHandler(guid).StrategyGUID + "_" + tableID;
            }

            // Returns whatever was copied, so a missing entry yields an empty string.
            GetPrivateProfileString("TABLE_SHOWHIDE", key, "", temp, 2048, iniFile);
            string strconfig = temp.ToString();
            return strconfig;

        }
        public string getTableSortConfig(string tableID, string guid)
        {
            string iniFile = Application.StartupPath + "\\SMConfigDD.ini";
            StringBuilder temp = new StringBuilder(2048);
            string key = string.Empty;
            // Builds keys the same way as GetTableShowHideConfig, but reads from the TABLE_SORT
            // section.
            if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunL2C)
            {
                key = ((int)BaseForm.GetSystemDataHandler(guid).ClientMode) + "_" + BaseForm.GetSystemDataHandler(guid).PortfolioID + "_" + BaseForm.GetSystemDataHandler(guid).StrategyID + "_" + tableID;
            }
            else if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalHostSMNotConnectServer || BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalHostSM
                    || BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalStrategyStudio || BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunVM)
            {
                key = ((int)BaseForm.GetSystemDataHandler(guid).ClientMode) + "_" + BaseForm.GetSystemDataHandler(guid).StrategyGUID + "_" + tableID;
            }

            GetPrivateProfileString("TABLE_SORT", key, "", temp, 2048, iniFile);
            string strconfig = temp.ToString();
            return strconfig;

        }
        public string getFormSizeConfig(string formID, string guid)
        {
            string iniFile = Application.StartupPath + "\\SMConfigDD.ini";
            StringBuilder temp = new StringBuilder(255);
            // Unlike the table keys, this key has no client-mode prefix and always uses
            // PortfolioID and StrategyID, e.g. "P1_S1_MainForm".
            string key = BaseForm.GetSystemDataHandler(guid).PortfolioID + "_" + BaseForm.GetSystemDataHandler(guid).StrategyID + "_" + formID;

            // A return of 0 means nothing was copied, so an absent or empty value gives "".
            if (0 < GetPrivateProfileString("FORM_SIZE", key, "", temp, 255, iniFile))
            {
                return temp.ToString();
            }
            else
            {
                return "";
            }
        }

        public bool isTcpServer()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "TCPSERVER", "", temp, 255, iniFile);
            // Only a value converting to 1 turns the flag on; any other or missing value returns
            // false. ISUNREQUEST, NEED_G59 and NEED_INVESTOR_FORM below follow the same rule.
            if (DTSTools.ConvertToInt(temp.ToString(), 0) != 1)
            {
                return false;
            }
            return true;
        }

        public bool isUnrequest()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "ISUNREQUEST", "", temp, 255, iniFile);
            if (DTSTools.ConvertToInt(temp.ToString(), 0) != 1)
            {
                return false;
            }
            return true;
        }


        public bool isNeedG59()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "NEED_G59", "", temp, 255, iniFile);
            if (DTSTools.ConvertToInt(temp.ToString(), 0) != 1)
            {
                return false;
            }
            return true;
        }

        public bool isNeedInvestorForm()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SM_CONFIG", "NEED_INVESTOR_FORM", "", temp, 255, iniFile);

            if (DTSTools.ConvertToInt(temp.ToString(), 0) != 1)
            {
                return false;
            }
            return true;
        }

        public string GetDefaultAudioFile()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SOUND_PROPERTY", "AUDIOFILE", "", temp, 255, iniFile);
            // "DEEP" is returned when AUDIOFILE is missing or empty; otherwise the configured text
            // is returned unchanged, up to 254 characters.
            string audioFile = "DEEP";
            if (temp != null && temp.Length > 0)
            {
                audioFile = temp.ToString();
            }
            return audioFile;
        }


        public int GetDefaultSoundCount()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SOUND_PROPERTY", "SOUNDCOUNT", "", temp, 255, iniFile);
            // Passes 1 as the fallback for SOUNDCOUNT, while SOUNDINTERVAL below passes 0.
            int soundcount = DTSTools.ConvertToInt(temp.ToString(), 1);
            
            return soundcount;
        }

        public int GetDefaultSoundInterval()
        {
            string iniFile = Application.StartupPath + "\\SMConfig.ini";
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("SOUND_PROPERTY", "SOUNDINTERVAL", "", temp, 255, iniFile);
            int soundinterval = DTSTools.ConvertToInt(temp.ToString(), 0);
            return soundinterval;
        }
    }
}
