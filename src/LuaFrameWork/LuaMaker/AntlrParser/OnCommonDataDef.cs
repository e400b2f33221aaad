/*
 * Plain data holders for parser output. OnCommonDataDef stores an identifier with a parameter type
 * and parameter ID, and orders itself by that identifier. EventFieldDef describes one event field
 * by name, numeric type code, size and two integer flags. Both expose their private fields through
 * underscore-prefixed properties that do no validation.
 */
using System;
using LuaMaker.AntlrParser.Struct;

namespace LuaMaker.AntlrParser
{
    public class OnCommonDataDef : LuaPrgObjectBase, IComparable
    {
        public string _onCommonDataID
        {
            get { return onCommonDataID; }
            set { onCommonDataID = value; }
        }
        public string _paramType
        {
            get { return paramType; }
            set { paramType = value; }
        }
        public string _paramID
        {
            get { return paramID; }
            set { paramID = value; }
        }

        private string onCommonDataID;
        private string paramType;
        private string paramID;

        /// <summary>
        /// Orders by identifier using string.CompareTo, which is culture-sensitive. Any argument
        /// that is not an OnCommonDataDef, null included, gets -1, so this instance sorts before
        /// it. _onCommonDataID must be non-null on this instance.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is OnCommonDataDef)
            {
                OnCommonDataDef ev = (OnCommonDataDef)obj;
                return _onCommonDataID.CompareTo(ev._onCommonDataID);
            }
            return -1;
        }
    }

    public class EventFieldDef
    {
        /// <summary>
        /// These are the type codes meant for _fieldType, but its setter accepts any int, not only
        /// these four values.
        /// </summary>
        public const int _Int = 0;
        public const int _Number = 1;
        public const int _String = 2;
        public const int _Meta = 3;
        
        public string _fieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
        public int _fieldType
        {
            get { return fieldType; }
            set { fieldType = value; }
        }
        public int _size
        {
            get { return size; }
            set { size = value; }
        }
        public int _nullAllowed
        {
            get { return nullAllowed; }
            set { nullAllowed = value; }
        }
        public int _isKey
        {
            get { return isKey; }
            set { isKey = value; }
        }

        private string fieldName;
        private int fieldType;
        private int size;
        private int nullAllowed;
        private int isKey;
    }
}
