/*
 * Describes one host object that refers to a searched-for function or event object: the host's
 * name and kind, with the kind also kept as its enum member name. LuaAnalysis.SubFindFuncRef fills
 * every field except Line, which keeps its default of 0 there.
 */
namespace LuaMaker.LMDataObjects
{
    public class FunctionReference
    {
        // 引用的目标名称
        private string m_HostObjectName;

        private string m_HostObjectTypeStr;
        private LuaAnalysis.TargetType m_HostObjectType;
        private int m_line;

        // 引用的目标名称
        public string HostObjectName
        {
            get { return m_HostObjectName; }
            set { m_HostObjectName = value; }
        }
        
        // 引用的目标类型字符串
        public string HostObjectTypeStr
        {
            get { return m_HostObjectTypeStr; }
            set { m_HostObjectTypeStr = value; }
        }

        // 引用的目标类型
        public LuaAnalysis.TargetType HostObjectType
        {
            get { return m_HostObjectType; }
            set { m_HostObjectType = value; }
        }

        // 行数
        public int Line
        {
            get { return m_line; }
            set { m_line = value; }
        }
    }
}
