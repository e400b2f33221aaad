namespace LuaEditor.AntlrParser.Struct
{
    /// <summary>
    /// OnCommonData 数据结构定义
    /// </summary>
    public class OnCommonDataDef
    {
        /// <summary>
        /// 数据 ID
        /// </summary>
        private string onCommonDataID;

        /// <summary>
        /// 参数类型
        /// </summary>
        private string paramType;

        /// <summary>
        /// 参数ID
        /// </summary>
        private string paramID;

        /// <summary>
        /// 数据 ID
        /// </summary>
        public string _onCommonDataID
        {
            get { return onCommonDataID; }
            // Stored exactly as given with no check, so null, empty or duplicate IDs are accepted;
            // lookups by this ID must handle them.
            set { onCommonDataID = value; }
        }

        /// <summary>
        /// 参数类型
        /// </summary>
        public string _paramType
        {
            // Stays null until the parser assigns it, since the field has no initializer.
            get { return paramType; }
            set { paramType = value; }
        }

        /// <summary>
        /// 参数ID
        /// </summary>
        public string _paramID
        {
            // Holds the parameter's identifier independently of its type; either may be set
            // without the other.
            get { return paramID; }
            set { paramID = value; }
        }
    }
}
