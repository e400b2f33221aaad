/*
 * Holds font settings (colour, family, size, bold, italic) and reads them from the child elements
 * of a style XML node. The XML constructor stores the GUID and node and then parses at once. When
 * BaseForm.OptimizeFlag is on, the parse also rewrites the node: unknown or blank children are
 * removed, and if no CLASS child exists, the font children are replaced by a CLASS child built
 * from the parsed values. Size holds a scaled drawing value, while RealSize keeps the XML number
 * that gets written back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class CustomFont : IXmlObject
    {

        #region private members
        private Color color = Color.Empty;
        /// <summary>
        /// The default family is created at construction; ReadSubXmlNode disposes it before
        /// replacing it when a TYPE child is read.
        /// </summary>
        private FontFamily type = new FontFamily("SimSun");
        /// <summary>
        /// 当前是否是class的形式
        /// </summary>
        public bool ClassFlag = false;
        private float size = 9f;
        /// <summary>
        /// RealSize keeps the unscaled XML number; Size holds the value scaled by 3/4.
        /// </summary>
        private float realSize = 9f;
        private bool bord = false;
        private bool italic = false;
        private string fontFamilyName = string.Empty;
        /// <summary>
        /// Set to true when the requested family could not be created and a fallback was used.
        /// </summary>
        private bool defaultSize = false;
        private XmlNode objectXmlNode;
        private string objectGuid = string.Empty;
        #endregion

        public CustomFont()
        { }

        public CustomFont(Color color, FontFamily type, float size, bool bord, bool italic, string fontFamilyName, bool defaultSize)
        {
            this.color = color;
            this.type = type;
            this.size = size;
            this.bord = bord;
            this.italic = italic;
            this.fontFamilyName = fontFamilyName;
            this.defaultSize = defaultSize;
        }

        /// <summary>
        /// 构造时给的是Service节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="objectGuid"></param>
        public CustomFont(XmlNode node,string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        [Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return objectGuid;
            }
            set
            {
                objectGuid = value;
            }
        }
       
        [Category("Appearance")]
        [DisplayName("颜色")]
        [Description("")]
        [Browsable(true)]
        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
            }
        }

        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("类型")]
        public FontFamily Type
        {
            get { return type; }
            set
            {
                type = value;
            }
        }

        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("字号")]
        public float Size
        {
            get { return size; }
            set
            {
                size = value;
            }
        }
        public float RealSize
        {
            get { return realSize; }
            set { realSize = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("")]
        [DisplayName("粗体")]
        public bool Bold
        {
            get { return bord; }
            set { bord = value; }
        }

        [Category("Appearance")]
        [DisplayName("斜体")]
        [Description("")]
        [Browsable(true)]
        public bool Italic
        {
            get { return italic; }
            set { italic = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("字体名称")]
        [Description("")]
        public string FontFamilyName
        {
            get { return fontFamilyName; }
            set { fontFamilyName = value; }
        }

        [Browsable(false)]
        public bool DefaultSize
        {
            get { return defaultSize; }
            set { defaultSize = value; }
        }
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
                return;

            // Children to remove are collected here and removed after the loop, because removing
            // them while iterating ChildNodes would disturb the enumeration.
            List<XmlNode> arrayService = new List<XmlNode>();

            StyleHandler styleHandler = StyleHandler.GetInstance();
            styleHandler.AppendStyleToXml(objectXmlNode, objectGuid);

            // Reset so that a fallback flag from an earlier parse does not carry over.
            defaultSize = false;
            string keyValue;
            string strValue;
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                keyValue = child.Name.ToUpper();
                strValue = child.InnerText.Trim();
                if (strValue.StartsWith("\n"))
                {
                    strValue = strValue.Substring(1);
                    child.InnerText = strValue;
                }
                switch (keyValue)
                {
                    case "COLOR":
                        Color = ColorHandler.GetColor(strValue);
                        break;
                    case "TYPE":
                        {
                            // The previous family is disposed before the new one is created, so
                            // that old instance must not be held elsewhere.
                            if (type != null)
                            {
                                type.Dispose();
                                type = null;
                            }
                            try
                            {
                                // FontFamily throws when the named family is not installed. The
                                // fallbacks try SimSun, then the first installed family, and mark
                                // DefaultSize.
                                Type = new FontFamily(strValue);
                            }
                            catch
                            {
                                try
                                {
                                    Type = new FontFamily("SimSun");
                                    
                                }
                                catch
                                {
                                    Type = FontFamily.Families[0];
                                }
                                DefaultSize = true;
                            }
                            // The XML text is kept as the name even when a fallback family is in
                            // use, so the requested name is what gets written back.
                            FontFamilyName = strValue;
                            break;
                        }
                    case "SIZE":
                        float sizeValue = 10.5f;
                        // float.TryParse sets sizeValue to 0 when parsing fails, overwriting the
                        // 10.5 initializer.
                        float.TryParse(strValue, out sizeValue);
                        realSize = sizeValue;
                        if (sizeValue == 0)
                        {
                            sizeValue = 10.5f;
                        }
                        else
                        {
                            // Non-zero sizes are scaled by 3/4: "12" gives Size 9 and RealSize 12,
                            // while "0" or unparsable text gives Size 10.5 and RealSize 0.
                            sizeValue = (sizeValue / 4) * 3;
                        }
                        Size = sizeValue;
                        break;
                    case "BORD":
                        // Only a value that converts to 0 leaves bold off; any other integer turns
                        // it on.
                        Bold = (DTSTools.ConvertToInt(strValue, 0) == 0) ? false : true;
                        break;
                    case "ITALIC":
                        Italic = (DTSTools.ConvertToInt(strValue, 0) == 0) ? false : true;
                        break;
                    case "CLASS":
                        // A CLASS child stops the optimise step below from generating one.
                        ClassFlag = true;
                        break;
                    default:
                        // Unknown element children are queued here, but they are removed only when
                        // OptimizeFlag is set.
                        if (child.NodeType != XmlNodeType.Comment && !arrayService.Contains(child))
                        {
                            arrayService.Add(child);
                        }
                        break;
                }
                if (BaseForm.OptimizeFlag)//优化文件
                {
                    // In optimise mode, any child with blank text is also queued, including
                    // recognised ones.
                    if (child.InnerText.Trim() == string.Empty && !arrayService.Contains(child))
                    {
                        arrayService.Add(child);
                    }
                }
            }

            if (BaseForm.OptimizeFlag)//如果是优化文件
            {
                //没有这个节点的话，那么就增加一个进去
                if (!ClassFlag)
                {
                    // The CLASS element comes from the handler's document for this GUID, which
                    // must be the document owning objectXmlNode for AppendChild to accept it. It
                    // is appended after the first loop, so it is not among the queued children.
                    XmlNode classNode = BaseForm.GetXmlHandler(objectGuid).xmlDoc.CreateNode(XmlNodeType.Element, "CLASS", "");
                    objectXmlNode.AppendChild(classNode);

                    //其中的子节点添加到数组里
                    foreach (XmlNode subChild in objectXmlNode.ChildNodes)
                    {
                        keyValue = subChild.Name.ToUpper();
                        if (keyValue == "COLOR" ||
                            keyValue == "TYPE" ||
                            keyValue == "SIZE" ||
                            keyValue == "BORD" ||
                            keyValue == "ITALIC")
                        {
                            if (!arrayService.Contains(subChild))
                            {
                                arrayService.Add(subChild);
                            }
                        }
                    }
                    StringBuilder sb = new StringBuilder();
                    // The replacement content is rebuilt from the parsed values. For example, Size
                    // 9 is written as <SIZE>12</SIZE> because RealSize is used, and bold and
                    // italic become 1 or 0.
                    sb.Append("<COLOR>" + ColorHandler.WriteColor(Color) + "</COLOR>\n");
                    sb.Append("<TYPE>" + fontFamilyName + "</TYPE>\n");
                    sb.Append("<SIZE>" + realSize + "</SIZE>\n");
                    string strBord = bord ? "1" : "0";
                    string strItalic = italic ? "1" : "0";
                    sb.Append("<BORD>" + strBord + "</BORD>\n");
                    sb.Append("<ITALIC>" + strItalic + "</ITALIC>\n");
                    BaseForm.GetXmlHandler(objectGuid).InsteadStyleNode(sb, objectGuid, classNode, "Font");
                }
                // Queued children are removed only now, after the CLASS node has been filled.
                foreach (XmlNode subChild in arrayService)
                {
                    objectXmlNode.RemoveChild(subChild);
                }
            }
        }
        public void SetDefaultValue()
        {
            // Defaults bypass the XML: size is set to 14 directly without the 3/4 scaling, and
            // RealSize is left unchanged.
            defaultSize = false;
            Color = Color.Black;
            try
            {
                Type = new FontFamily("SimSun");
                fontFamilyName = "宋体";
            }
            catch
            {
                Type = FontFamily.Families[0];
                fontFamilyName = FontFamily.Families[0].Name;
            }
            Bold = false;
            italic = false;
            size = 14;
        }
        public void WriteXmlNode()
        {
        }
        public void UpdateXmlNode()
        {
        }

        #region StrategyMonitor.SMGui.Common.IXmlObject 成员
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }
            set
            {
                objectXmlNode = value;
            }
        }
        #endregion
    }

}
