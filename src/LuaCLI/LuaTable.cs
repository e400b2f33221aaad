/*
 * Stores Lua table entries in a dictionary keyed by LuaValue and offers three indexers: by string
 * name, by position and by key instance. LuaValue does not override equality, so the dictionary
 * matches keys by reference. For that reason the string indexer scans every key and compares the
 * text of string-typed keys. The int indexer walks keys in the dictionary's enumeration order,
 * which is not a Lua array index.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LuaCLI
{
    /// <summary>
    /// Lua table.
    /// </summary>
    [Serializable()]
    public class LuaTable
    {

        private Dictionary<LuaValue, LuaValue> data;
        /// <summary>
        /// Initializes a new instance of the <see cref="LuaCLI.LuaTable"/> class.
        /// </summary>
        public LuaTable()
        {
            data = new Dictionary<LuaValue, LuaValue>();
        }

        public IDictionaryEnumerator GetEnumerator()
        {
            return data.GetEnumerator();
        }

        public ICollection<LuaValue> Keys
        {
            get
            {
                return data.Keys;
            }
        }
        public ICollection<LuaValue> Values
        {
            get
            {
                return data.Values;
            }
        }

        /// <summary>
        /// Returns the value of the first TSTRING key whose text equals field exactly (ordinal,
        /// case-sensitive), or null when none matches, so a missing field and a stored null look
        /// alike.
        /// </summary>
        public LuaValue this[String field]
        {
            get
            {
                LuaValue key = null;
                foreach (LuaValue item in this.data.Keys)
                {
                    key = item;
                    if (key.ValueType == LuaValueType.TSTRING)
                    {
                        if (key.strValue.Equals(field))
                        {
                            return data[item];
                        }
                    }
                }

                return null;
            }
            set
            {
                LuaValue fieldValue = null;
                LuaValue tempValue = null;
                fieldValue = null;
                foreach (LuaValue item in data.Keys)
                {
                    tempValue = item;
                    if (tempValue.ValueType == LuaValueType.TSTRING)
                    {
                        if (tempValue.strValue.Equals(field))
                        {
                            data[tempValue] = value;
                            return;
                        }
                    }
                }

                // No string key matched, so a new key is built and tagged TSTRING directly rather
                // than through the string constructor; a field named "nil" therefore still becomes
                // a string key.
                fieldValue = new LuaValue();
                fieldValue.ValueType = LuaValueType.TSTRING;
                fieldValue.strValue = field;
                data[fieldValue] = value;
            }
        }

        /// <summary>
        /// Counts keys in enumeration order, so index 0 is the first key yielded; any index outside
        /// 0 to Count-1 makes get return null and set do nothing.
        /// </summary>
        public LuaValue this[int index]
        {
            get
            {
                LuaValue val;
                if (data.Keys.Count > 0 && index < data.Keys.Count && index > -1)
                {
                    int i = 0;
                    LuaValue item = null;
                    foreach (LuaValue key in data.Keys)
                    {
                        item = key;
                        if (i == index)
                        {
                            val = data[item];
                            return val;
                        }
                        i++;
                    }
                }
                return null;
            }
            set
            {
                if (data.Keys.Count > 0 && index < data.Keys.Count && index > -1)
                {
                    int i = 0;
                    LuaValue item = null;
                    foreach (var key in data.Keys)
                    {
                        item = key;
                        if (i == index)
                        {
                            // The loop ends right after the write because only the one position is
                            // targeted.
                            data[item] = value;
                            break;
                        }
                        i++;
                    }
                }
            }
        }

        public LuaValue this[LuaValue field]
        {
            get
            {
                // Because keys match by reference, only the stored key instance finds its entry.
                // Another LuaValue with equal contents throws KeyNotFoundException here.
                return data[field];
            }
            set
            {
                data[field] = value;
            }
        }

        public override string ToString()
        {
            return "LuaTable";
        }


    }
}
