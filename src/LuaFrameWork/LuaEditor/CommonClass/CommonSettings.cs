namespace LuaEditor.CommonClass
{
    using System.Collections.Generic;
    using LuaEditor.MDIForms;

    /// <summary>
    /// State the editor's windows share: the logged-in user and the open strategy windows.
    /// </summary>
    public class CommonSettings
    {
        private static List<StrategyForm> m_StrategyFormCollection = new List<StrategyForm>();
        private static string m_UserID = string.Empty;

        /// <summary>
        /// Every strategy window made by CreateStrategyForm; a window leaves it when it closes.
        /// </summary>
        public static List<StrategyForm> StrategyFormCollection
        {
            get { return m_StrategyFormCollection; }
        }

        /// <summary>
        /// The logged-in user, whose strategies and functions the dialogs list as "mine".
        /// </summary>
        public static string UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }
    }
}
