/*
 * Holds one field's name, value and value source as three public strings.
 */
using System.Windows.Forms;
using LuaInterface;

namespace LuaMaker.DTSAPIStub
{
    // 域定义
    public class FieldInfo
    {
        public string FieldName;
        public string FieldValue;
        public string ValueSource;
    }
}
