/*
 * Holds one right-click menu item definition read from an XML node: its name, value, Lua to run,
 * type and filter settings. The node constructor first applies the parameterless defaults, a
 * Custom type and empty strings, then overwrites them from the node's child elements.
 */
#region Using directives

using System;
using System.Xml;

#endregion

namespace StrategyMonitor.SMGui.Common
{
    public class CustomRightMenuItem:IXmlObject 
    {
        #region Constructors
        /// <summary>
        /// The node and GUID are stored before reading, because ReadSubXmlNode works from
        /// ObjectXmlNode.
        /// </summary>
        public CustomRightMenuItem(XmlNode node, string objectGuid):this()
        {
            this.ObjectXmlNode = node;
            this.ObjectGuid = objectGuid;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Strings start empty rather than null, so an item built without a node, or from a node
        /// lacking some elements, still exposes empty text.
        /// </summary>
        public CustomRightMenuItem()
        {
            this._type     = CustomRightMenuItemType.Custom;
            this._executeLua = string.Empty;
            this._name       = string.Empty;
            this._value      = string.Empty;
            this._filter     = string.Empty;
            this._filterType = string.Empty;
            this._luaFilter  = string.Empty;
        }
        #endregion

        #region Properties

        public CustomRightMenuItemType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string ExecuteLua
        {
            get { return _executeLua; }
            set { _executeLua = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        public string FilterType
        {
            get { return _filterType; }
            set { _filterType = value; }
        }
        public string LuaFilter
        {
            get { return _luaFilter; }
            set { _luaFilter = value; }
        }
        #endregion
 
        #region Interface IXmlObject 实现

        /// <summary>
        /// Child element names are trimmed and upper-cased, so matching ignores case. Unknown
        /// elements are skipped, and when the same field appears twice the later element wins. A
        /// null ObjectXmlNode leaves every value unchanged.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (this.ObjectXmlNode == null) return;

            foreach (XmlNode xnSub in this.ObjectXmlNode.ChildNodes)
            {
                string Name = xnSub.Name.ToUpper().Trim();
                string Value = xnSub.InnerText.Trim();
                switch (Name)
                {
                    case "NAME":
                        this._name = Value;
                        break;
                    case "VALUE":
                        this._value = Value;
                        break;
                    // ONCLICK and EXECUTELUA fill the same field, so whichever comes last in the
                    // node decides ExecuteLua.
                    case "ONCLICK":
                    case "EXECUTELUA":
                        this._executeLua = Value;
                        break;
                    case "TYPE":
                        // The type is parsed ignoring case. Text that is not a
                        // CustomRightMenuItemType member throws ArgumentException, and any later
                        // elements are left unapplied.
                        this._type= (CustomRightMenuItemType)Enum.Parse(typeof(CustomRightMenuItemType), Value, true);
                        break;
                    case "FILTER":
                        this._filter = Value;
                        break;
                    case "FILTERTYPE":
                        this._filterType = Value;
                        break;
                    case "LUAFILTER":
                        this._luaFilter= Value;
                        break;
                }
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string ObjectGuid
        {
            get;
            set;
        }

        public XmlNode ObjectXmlNode
        {
            get;
            set;
        }
        #endregion

        #region 私有变量
        private CustomRightMenuItemType _type;
        private string _executeLua;
        private string _name;
        private string _value;
        private string _filter;
        private string _filterType;
        private string _luaFilter;
        #endregion
    }
}
