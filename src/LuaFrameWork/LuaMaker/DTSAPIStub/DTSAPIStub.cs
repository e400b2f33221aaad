using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LuaInterface;

namespace LuaMaker.DTSAPIStub
{
    /// <summary>
    /// Local stand-in of the DTS platform for a script under test: requests are answered by
    /// calling the script's own callback functions in its Lua state.
    /// </summary>
    public class DTSAPIStub
    {
        private readonly Lua lua;

        public DTSAPIStub(Lua lua)
        {
            this.lua = lua;
        }

        /// <summary>
        /// The field dictionary (Lib\FieldDictonary.xml): each element under the root is a field,
        /// its text the test value.
        /// </summary>
        public static readonly Dictionary<string, FieldInfo> FieldDictonary = new Dictionary<string, FieldInfo>();

        /// <summary>
        /// A stub that only (re)loads the field dictionary.
        /// </summary>
        public DTSAPIStub()
        {
        }

        public void loadFieldDictonary()
        {
            string file = Application.StartupPath + "\\Lib\\FieldDictonary.xml";
            lock (FieldDictonary)
            {
                FieldDictonary.Clear();
                if (!File.Exists(file)) return;
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.NodeType != XmlNodeType.Element) continue;
                    FieldDictonary[node.Name] = new FieldInfo { FieldName = node.Name, FieldValue = node.InnerText, ValueSource = file };
                }
            }
        }

        /// <summary>
        /// Calls the script function of that name; a function the script does not define is
        /// skipped and gives null.
        /// </summary>
        public object[] Execute(string functionName, params object[] arguments)
        {
            LuaFunction function = lua.GetFunction(functionName);
            return function == null ? null : function.Call(arguments);
        }
    }
}
