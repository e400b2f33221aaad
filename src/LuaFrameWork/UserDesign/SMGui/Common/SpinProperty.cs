/*
 * Holds spin-button settings and loads them from the child elements of an: a type code, a step
 * Delta, a field it relies on, whether negatives are allowed, textual bounds and a style Class.
 * ReadSubXmlNode first makes all six value properties editable, then matches each child by
 * upper-cased name, stores its value and adds a same-named node under objectTreeNode. A CLASS
 * child, unless IsClassChange is set, resolves a style node with Tools.AppendStyleToXml and calls
 * ReadStyleXmlNode. That method overwrites matching values from the style, adds tree nodes only
 * when missing, and marks those properties read-only. SaveToXml writes the values back as text
 * under a given parent node.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 旋转按钮的设置
    /// </summary>
    [Serializable]
    public class SpinProperty : IXmlObject
    {
        //<Style Class="spin">
        //  <Type>0</Type>
        //  <Delta>0.01</Delta>	<!-- 步长 -->
        //  <RelyField>preClose</RelyField><!-- 依赖的field-->
        //  <AllowNegative>0</AllowNegative><!--是否支持负数-->
        //  <MaxValue>999</MaxValue> <!--最大值-->
        //  <MinValue>9</MinValue> <!--最小值-->
        //</Style>
        public SpinProperty()
        {
            IsClassChange = false;
        }

        public SpinProperty(XmlNode node, CustomTreeNode objectXmlNode)
        {
            IsClassChange = false;
            an = node;
            objectTreeNode = objectXmlNode;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Kept as the raw text of the Type element; no value check is made, so any string
        /// round-trips through SaveToXml.
        /// </summary>
        string type;


        [Description("0:价格(幅度根据relyField的字段从数据库中查得) 1：用户定义幅度")]
        [Browsable(true)]
        [DisplayName("Type")]
        [ReadOnly(false)]
        [Category("Appearance")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Zero until a parsable Delta element is read.
        /// </summary>
        double delta;
        [ReadOnly(false)]
        [Browsable(true)]
        [Description("spin幅度,暂时type 为0的时候无效")]
        [DisplayName("Delta")]
        [Category("Appearance")]
        public double Delta
        {
            get { return delta; }
            set { delta = value; }
        }
        string relyField;

        [Category("Appearance")]
        [Description("依赖的Field,暂时type为0的时候有效")]
        [DisplayName("RelyField")]
        [ReadOnly(false)]
        [Browsable(true)]
        public string RelyField
        {
            get { return relyField; }
            set { relyField = value; }
        }
        /// <summary>
        /// Held as a bool but stored in XML as "1" or "0".
        /// </summary>
        bool allowNegative;
        [ReadOnly(false)]
        [Description("允许复数,暂时type为0的时候有效")]
        [DisplayName("")]
        [Category("Appearance")]
        [Browsable(true)]
        public bool AllowNegative
        {
            get { return allowNegative; }
            set { allowNegative = value; }
        }

        /// <summary>
        /// Bounds stay text, empty by default, and are never parsed here, so "999" and "abc" are
        /// kept alike.
        /// </summary>
        string maxValue = string.Empty;
        [Description("可输入的最大值。")]
        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayName("MaxValue")]
        [Category("Appearance")]
        public string MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }
        string minValue = string.Empty;
        [Description("可输入的最小值。")]
        [DisplayName("MinValue")]
        [ReadOnly(false)]
        [Browsable(true)]
        [Category("Appearance")]
        public string MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }
        string class_class;

        [Category("Appearance")]
        [DisplayName("Class")]
        [Description("样式名称")]
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }

        public override void ReadSubXmlNode()
        {
            // Without a node nothing is read, and the read-only flags keep whatever state they
            // had.
            if (an == null)
            {
                return;
            }
            // Unlocks everything first, so only values supplied by a style read in this pass end
            // up locked again.
            SetPropertiesReadOnly(false);
            String subNodeName, subNodeText;
            foreach (XmlNode subNode in an.ChildNodes)
            {
                // Upper-casing makes the match case-insensitive, so <delta> and <Delta> both reach
                // the DELTA case; unknown names fall through the switch and are ignored.
                subNodeName = subNode.Name.ToUpper();
                subNodeText = subNode.InnerText.Trim();
                //清除刚刚从XML中读出来的数据首行的换行符
                if (subNodeText.StartsWith("\n"))
                {
                    subNodeText = subNodeText.Substring(1);

                }
                switch (subNodeName)
                {
                    case "TYPE":
                        this.Type = subNodeText;
                        // Tree nodes are added here without checking for existing ones, unlike
                        // ReadStyleXmlNode, which uses Find first.
                        objectTreeNode.Nodes.Add("Type");
                        break;
                    case "DELTA":
                        double delta = 0;
                        // A failed parse leaves delta at 0, so the text "abc" gives a Delta of 0
                        // rather than an error.
                        double.TryParse(subNodeText, out delta);
                        this.Delta = delta;
                        objectTreeNode.Nodes.Add("Delta");
                        break;
                    case "RELYFIELD":
                        this.RelyField = subNodeText;
                        objectTreeNode.Nodes.Add("RelyField");
                        break;
                    case "ALLOWNEGATIVE":
                        // Only the exact text "1" enables negatives; "true", "0" or empty all give
                        // false.
                        if (subNodeText == "1")
                        {
                            this.AllowNegative = true;
                        }
                        else
                            this.allowNegative = false;
                        objectTreeNode.Nodes.Add("AllowNegative");
                        break;
                    case "MAXVALUE":
                        this.MaxValue = subNodeText;
                        objectTreeNode.Nodes.Add("MaxValue");
                        break;
                    case "MINVALUE":
                        this.MinValue = subNodeText;
                        objectTreeNode.Nodes.Add("MinValue");
                        break;
                    case "CLASS":
                        // With IsClassChange set, the CLASS element is skipped entirely: no class
                        // value, no tree node and no style read.
                        if (!IsClassChange)
                        {
                            this.Class_class = subNodeText;

                            objectTreeNode.Nodes.Add("Class");
                            System.Xml.XmlNode styleOxmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(subNodeText);
                            // A null result means no style applies, so the instance values stay as
                            // read.
                            if (styleOxmlNode != null)
                            {
                                StyleObjectXmlNode = styleOxmlNode;
                                // Style values land at the moment CLASS is met, so elements later
                                // in the instance XML overwrite them while staying read-only. For
                                // example, Class followed by a Delta of 0.5, with a style Delta of
                                // 0.01, leaves Delta at 0.5 but locked.
                                ReadStyleXmlNode();
                            }
                        }
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Each target child is fetched with GetXmlNode by its property name and its text replaced,
        /// in the same order as the properties are declared.
        /// </summary>
        public void SaveToXml(System.Xml.XmlNode parentNode)
        {
            XmlHandler hander = XmlHandler.GetInstance4XML();
            System.Xml.XmlNode typeNode = hander.GetXmlNode(parentNode, "Type");
            typeNode.InnerText = this.type;

            typeNode = hander.GetXmlNode(parentNode, "Delta");
            typeNode.InnerText = this.delta.ToString();

            typeNode = hander.GetXmlNode(parentNode, "RelyField");
            typeNode.InnerText = this.relyField;

            typeNode = hander.GetXmlNode(parentNode, "AllowNegative");
            // Writes "1" or "0", the same form ReadSubXmlNode accepts, so AllowNegative survives a
            // save and reload.
            typeNode.InnerText = this.allowNegative?"1":"0";

            typeNode = hander.GetXmlNode(parentNode, "MaxValue");
            typeNode.InnerText = this.maxValue;


            typeNode = hander.GetXmlNode(parentNode, "MinValue");
            typeNode.InnerText = this.minValue;
        }

        /// <summary>
        /// Returns a fixed label whatever the settings hold.
        /// </summary>
        public override string ToString()
        {
            return "SpinProperty";
        }

        public override void ReadStyleXmlNode()
        {
            // Without a resolved style node, nothing is overwritten or locked.
            if (styleObjectXmlNode == null)
            {
                return;
            }

            String subNodeName, subNodeText;
            foreach (XmlNode subNode in styleObjectXmlNode.ChildNodes)
            {
                subNodeName = subNode.Name.ToUpper();
                subNodeText = subNode.InnerText.Trim();
                //清除刚刚从XML中读出来的数据首行的换行符
                if (subNodeText.StartsWith("\n"))
                {
                    subNodeText = subNodeText.Substring(1);
                }

                // There is no CLASS case, so a class named inside the style is ignored and no
                // further style is loaded.
                switch (subNodeName)
                {
                    case "TYPE":
                        this.Type = subNodeText;
                        // Find with false searches only direct children, so a node already added
                        // by ReadSubXmlNode is not added twice.
                        if (objectTreeNode.Nodes.Find("Type", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Type");
                        }
                        // Type is marked read-only after the style sets it;
                        // SetPropertiesReadOnly(false) at the start of the next ReadSubXmlNode
                        // clears the flag again.
                        Utils.DTSTools.SetAttributeReadOnly(this, "Type", true);
                        break;
                    case "DELTA":

                        double delta = 0;
                        double.TryParse(subNodeText, out delta);
                        this.Delta = delta;
                        if (objectTreeNode.Nodes.Find("Delta", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Delta");
                        }

                        Utils.DTSTools.SetAttributeReadOnly(this, "Delta", true);
                        break;
                    case "RELYFIELD":
                        this.RelyField = subNodeText;
                        if (objectTreeNode.Nodes.Find("RelyField", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("RelyField");
                        }
                        Utils.DTSTools.SetAttributeReadOnly(this, "RelyField", true);
                        break;
                    case "ALLOWNEGATIVE":
                        if (subNodeText == "1")
                        {
                            this.AllowNegative = true;
                        }
                        else
                            this.allowNegative = false;
                        if (objectTreeNode.Nodes.Find("AllowNegative", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("AllowNegative");
                        }
                        Utils.DTSTools.SetAttributeReadOnly(this, "AllowNegative", true);
                        break;


                    case "MAXVALUE":
                        this.MaxValue = subNodeText;
                        if (objectTreeNode.Nodes.Find("MaxValue", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("MaxValue");
                        }
                        Utils.DTSTools.SetAttributeReadOnly(this, "MaxValue", true);
                        break;
                    case "MINVALUE":
                        this.MinValue = subNodeText;
                        if (ObjectTreeNode.Nodes.Find("MinValue", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("MinValue");
                        }
                        Utils.DTSTools.SetAttributeReadOnly(this, "MinValue", true);
                        break;


                }
            }
        }


        /// <summary>
        /// Sets the same flag on the six value properties together; Class_class is not among them,
        /// so the class stays editable.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            Utils.DTSTools.SetAttributeReadOnly(this, "Type", isReadOnly);
            Utils.DTSTools.SetAttributeReadOnly(this, "Delta", isReadOnly);
            Utils.DTSTools.SetAttributeReadOnly(this, "RelyField", isReadOnly);
            Utils.DTSTools.SetAttributeReadOnly(this, "AllowNegative", isReadOnly);
            Utils.DTSTools.SetAttributeReadOnly(this, "MaxValue", isReadOnly);
            Utils.DTSTools.SetAttributeReadOnly(this, "MinValue", isReadOnly);
        }


    }
}
