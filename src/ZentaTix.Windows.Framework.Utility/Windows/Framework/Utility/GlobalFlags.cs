/*
 * Keeps process-wide boolean switches in static fields. Each one is exposed through a static
 * property whose getter and setter only read and write that field. A value set anywhere is
 * therefore seen by every later reader in the process, and nothing resets it.
 */
namespace ZentaTix.Windows.Framework.Utility
{
    public class GlobalFlags
    {
        private static bool b_IsDataBindFinished = false;
        private static bool b_IsSaveed = false;
        private static bool b_IsRefresh = false;

        public static bool B_IsDataBindFinished
        {
            get { return GlobalFlags.b_IsDataBindFinished; }
            set { GlobalFlags.b_IsDataBindFinished = value; }
        }
        public static bool B_IsSaveed
        {
            get { return GlobalFlags.b_IsSaveed; }
            set { GlobalFlags.b_IsSaveed = value; }
        }

        public static bool B_IsRefresh
        {
            get { return GlobalFlags.b_IsRefresh; }
            set { GlobalFlags.b_IsRefresh = value; }
        }

        //用于数据绑定时，是否检查选择框(UI.CheckBox)被钩中的标识
        private static bool b_CancelCheck = true;
        //是否取消循环数据绑定的一个判断
        public static bool B_CancelCheck
        {
            get { return GlobalFlags.b_CancelCheck; }
            set { GlobalFlags.b_CancelCheck = value; }
        }

        /// <summary>
        /// Starts true, like b_CancelCheck. The other flags in this class start false.
        /// </summary>
        private static bool b_CheckedActionFlag = true;
        public static bool B_CheckedActionFlag
        {
            get { return GlobalFlags.b_CheckedActionFlag; }
            set { GlobalFlags.b_CheckedActionFlag = value; }
        }

        private static bool b_IsAllowRootNodeCheck = false;
        public static bool B_IsAllowRootNodeCheck
        {
            get { return GlobalFlags.b_IsAllowRootNodeCheck; }
            set { GlobalFlags.b_IsAllowRootNodeCheck = value; }
        }
    }
}
