/*
 * Pairs a Lua file's short name with its source text; SubParseLua takes it as its argument and
 * keys that file's results by the name.
 */
namespace LuaMaker.LMDataObjects
{
    public class LuaFileAndCode
    {
        private string m_LuaShortFileName;

        public string LuaShortFileName
        {
            get { return m_LuaShortFileName; }
            set { m_LuaShortFileName = value; }
        }

        private string m_LuaCode;

        public string LuaCode
        {
            get { return m_LuaCode; }
            set { m_LuaCode = value; }
        }
    }
}
