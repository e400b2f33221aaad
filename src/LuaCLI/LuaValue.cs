/*
 * Represents one Lua value as a tag in ValueType plus one public field per kind. Each constructor
 * sets the tag and only the matching field, leaving the others at their defaults. ToString chooses
 * which field to print from the tag.
 */
using System;

namespace LuaCLI
{
    /// <summary>
    /// LuaValue.
    /// </summary>
    [Serializable()]
    public class LuaValue
    {
        public LuaValueType ValueType;
        public double numValue;
        public bool boolValue;
        public string strValue;
        public LuaTable tableValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="LuaCLI.LuaValue"/> class.
        /// </summary>
        /// <param name="luaTable">Lua table.</param>
        public LuaValue(LuaTable luaTable)
        {
            this.ValueType = LuaValueType.TTABLE;
            this.tableValue = luaTable;
        }

        public LuaValue(bool boolValue)
        {
            this.ValueType = LuaValueType.TBOOLEAN;
            this.boolValue = boolValue;
        }

        public LuaValue(string strValue)
        {
            // A null string is stored as empty, so this constructor never leaves strValue null;
            // the exact text "nil" yields a TNIL value that still holds "nil" in strValue.
            if (strValue == null)
            {
                strValue = string.Empty;
            }
            if(strValue.Equals("nil")){
                this.ValueType = LuaValueType.TNIL;
            }else{
                this.ValueType = LuaValueType.TSTRING;
            }


            this.strValue = strValue;
        }

        public LuaValue(double numValue)
        {
            this.ValueType = LuaValueType.TNUMBER;
            this.numValue = numValue;
        }

        public LuaValue()
        {
            this.ValueType = LuaValueType.TNONE;
        }

        public override string ToString()
        {
            string str;
            switch (ValueType)
            {
                case LuaValueType.TNONE:
                    str = "Empty";
                    break;
                case LuaValueType.TNIL:
                // TNIL shares the string branch, so a nil built from "nil" prints as that text.
                case LuaValueType.TSTRING:
                    str = this.strValue;
                    break;
                case LuaValueType.TBOOLEAN:
                    str = string.Format("{0}", this.boolValue);
                    break;
                case LuaValueType.TNUMBER:
                    // string.Format uses the current culture, so 1.5 may print as "1,5".
                    str = string.Format("{0}", this.numValue);
                    break;
                // TTABLE and any other tag end up here.
                default:
                    str = "LuaTable";
                    break;
            }
            return str;
        }
    }
}
