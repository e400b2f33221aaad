/*
 * Reports whether a given Office application appears installed by looking for its name among the
 * subkeys of Software\Microsoft\Office under HKEY_LOCAL_MACHINE. Each public method passes one
 * fixed name to the private CheckHasInstalled, which does the registry lookup. Nothing is cached,
 * so every call reads the registry again.
 */
using Microsoft.Win32;

namespace ZentaTix.Windows.Framework.Utility
{
    public class Regedit
    {
        /// <summary>
        /// This path is relative to HKEY_LOCAL_MACHINE, and the application names are looked for as
        /// direct subkeys of this key.
        /// </summary>
        private static string OFFICE_PATH = @"Software\Microsoft\Office";

        /// <summary>
        /// 检查是否已安装制定名称的Office软件
        /// </summary>
        /// <param name="officeName">Excel Word Access Outlook PowerPoint MS Project Visio Publisher</param>
        /// <returns>已安装指定的Office软件返回true 没安装返回false</returns>
        private static bool CheckHasInstalled(string officeName)
        {
            // The key is opened read-only. If the Office key is missing, the method returns false.
            RegistryKey software = Registry.LocalMachine.OpenSubKey(OFFICE_PATH, false);
            if (software == null)
            {
                return false;
            }
            else
            {
                // The subkey names are read once and scanned in order, and the loop returns at the
                // first match.
                string[] names = software.GetSubKeyNames();

                foreach (string name in names)
                {
                    // This is an exact, case-sensitive match against immediate subkey names only;
                    // for example, a subkey named "excel" does not match "Excel".
                    if (name == officeName)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        #region 检查Excel是否已安装

        /// <summary>
        /// 检查Excel是否已安装
        /// </summary>
        /// <returns>是否已安装</returns>
        public static bool ExcelHasInstalled()
        {
            // Each wrapper returns the result of CheckHasInstalled for a single subkey name.
            return CheckHasInstalled("Excel");
        }

        #endregion

        #region 检查Word是否已安装

        /// <summary>
        /// 检查Word是否已安装
        /// </summary>
        /// <returns>是否已安装</returns>
        public static bool WordHasInstalled()
        {
            return CheckHasInstalled("Word");
        }

        #endregion

        #region 检查Access是否已安装

        /// <summary>
        /// 检查Access是否已安装
        /// </summary>
        /// <returns>是否已安装</returns>
        public static bool AccessHasInstalled()
        {
            return CheckHasInstalled("Access");
        }

        #endregion

        #region 检查Outlook是否已安装

        /// <summary>
        /// 检查Outlook是否已安装
        /// </summary>
        /// <returns>是否已安装</returns>
        public static bool OutlookHasInstalled()
        {
            return CheckHasInstalled("Outlook");
        }

        #endregion

        #region 检查PowerPoint是否已安装

        /// <summary>
        /// 检查PowerPoint是否已安装
        /// </summary>
        /// <returns>是否已安装</returns>
        public static bool PowerpointHasInstalled()
        {
            return CheckHasInstalled("PowerPoint");
        }

        #endregion

        #region 检查Visio是否已安装

        /// <summary>
        /// 检查Visio是否已安装
        /// </summary>
        /// <returns>是否已安装</returns>
        public static bool VisioHasInstalled()
        {
            return CheckHasInstalled("Visio");
        }

        #endregion

        #region 检查Project是否已安装

        /// <summary>
        /// 检查Project是否已安装
        /// </summary>
        /// <returns>是否已安装</returns>
        public static bool ProjectHasInstalled()
        {
            // Project is looked up under the subkey name "MS Project", not "Project".
            return CheckHasInstalled("MS Project");
        }

        #endregion

        #region 检查Publisher是否已安装

        /// <summary>
        /// 检查Publisher是否已安装
        /// </summary>
        /// <returns>是否已安装</returns>
        public static bool PublisherHasInstalled()
        {
            return CheckHasInstalled("Publisher");
        }

        #endregion

        #region 检查InfoPath是否已安装

        /// <summary>
        /// 检查InfoPath是否已安装
        /// </summary>
        /// <returns>是否已安装</returns>
        public static bool InfopathHasInstalled()
        {
            return CheckHasInstalled("InfoPath");
        }

        #endregion

    }
}
