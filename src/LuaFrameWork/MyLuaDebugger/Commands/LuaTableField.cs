/*
 * Holds one field of a Lua table as a name, an untyped value and a type string, through plain
 * get/set properties with no validation.
 */
using System;

namespace MyLuaDebugger.Commands
{
    public class LuaTableField
    {
        private string name;
        private object value;
        private string type;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
