/*
 * Process-wide single instance holding one setting, whether a duplicate SM may be opened; it
 * starts false and is changed through the property.
 */
namespace LuaFrameWork.LocalLuaVM
{
    public class SMConfig
    {
        private static SMConfig m_Instance = new SMConfig();
        private bool m_CanOpenDuplicateSM = false;

        public bool CanOpenDuplicateSM
        {
            get { return m_CanOpenDuplicateSM; }
            set { m_CanOpenDuplicateSM = value; }
        }
        public static SMConfig GetInstance()
        {
            return m_Instance;
        }

        private SMConfig()
        {
        }
    }
}
