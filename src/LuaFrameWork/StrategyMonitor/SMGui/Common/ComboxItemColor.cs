/*
 * Holds an index plus font and back colours for one combo-box item, read from one XML element. The
 * XML constructor stores the element and its guid, then calls ReadSubXmlNode. That method passes
 * the element to StyleHandler.AppendStyleToXml, then maps each child by upper-cased name and
 * trimmed text onto a field. It always removes unknown non-comment children. When
 * BaseForm.OptimizeFlag is set, it also removes blank children and colour children that equal the
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.ComponentModel;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class ComboxItemColor
    {
        private string objectGuid;
        private int itemIndex;//索引
        /// <summary>
        /// Black and White here are the defaults that ReadSubXmlNode compares against when deciding
        /// whether to prune a colour child.
        /// </summary>
        private Color fontColor = Color.Black;//字体颜色
        private Color backColor = Color.White;//背影颜色
        private XmlNode objectXmlNode;//每个xml的节点

        public ComboxItemColor()
        {

        }

        /// <summary>
        /// Sets the guid before reading, since the style call uses it.
        /// </summary>
        public ComboxItemColor(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        #region 属性区
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("索引")]
        public int ItemIndex
        {
            get { return itemIndex; }
            set { itemIndex = value; }
        }
        [DisplayName("字体颜色")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("背景色")]
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        #endregion

        #region 成员方法区
        /// <summary>
        /// 读取xml对象的子节点
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) { return; }
            List<XmlNode> optimizeList = new List<XmlNode>();

            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler sh = LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance();
            sh.AppendStyleToXml(objectXmlNode, objectGuid);

            string name;
            string value;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                name = node.Name.ToUpper();
                // The text is trimmed before use, so " 5 " is handled as "5" and a whitespace-only
                // value becomes empty.
                value = node.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }
                switch (name)
                {
                    case "CLASS":
                        break;
                    case "ITEMINDEX":
                        // ConvertToInt is given 0 as its second argument, the same value itemIndex
                        // starts with.
                        ItemIndex = Utils.DTSTools.ConvertToInt(value,0);
                        break;
                    case "FONTCOLOR":
                        this.FontColor = ColorHandler.GetColor(value); ;
                        // Pruning tests the colour after conversion, so under OptimizeFlag any
                        // text that GetColor turns into Black is dropped from the XML, leaving the
                        // field default to supply it on the next read.
                        if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && this.fontColor == Color.Black)
                        {
                            if (!optimizeList.Contains(node))
                            {
                                optimizeList.Add(node);
                            }
                        }
                        break;
                    case "BACKCOLOR":
                        this.BackColor = ColorHandler.GetColor(value); ;
                        // Same rule for the back colour, tested against White.
                        if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && this.backColor == Color.White)
                        {
                            if (!optimizeList.Contains(node))
                            {
                                optimizeList.Add(node);
                            }
                        }
                        break;
                    default:
                        // Unrecognised elements are queued for removal regardless of OptimizeFlag;
                        // comments survive, and Contains prevents duplicates in the list.
                        if (node.NodeType != XmlNodeType.Comment && !optimizeList.Contains(node))
                            optimizeList.Add(node);
                        break;
                }
                // With OptimizeFlag set, any child with empty or whitespace-only text is queued as
                // well, even one that matched a case above.
                if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    if (!optimizeList.Contains(node))
                    {
                        optimizeList.Add(node);
                    }
                }
            }

            // Removal happens after the loop, because removing from ChildNodes during the foreach
            // would disturb the enumeration and skip nodes.
            foreach (XmlNode node in optimizeList)
            {
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// 设置xml子节点的默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 将属性对象写入xml节点树中
        /// </summary>
        public void ReWriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 将属性对象的性能更新到xml对象树中
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [Browsable(false)]
        public System.Xml.XmlNode ObjectXmlNode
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
