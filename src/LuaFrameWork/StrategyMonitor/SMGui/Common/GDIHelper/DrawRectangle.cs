/*
 * A rectangle drawing class built on DrawBase. The XML constructor stores the node and GUID both
 * in its own fields and in the base, runs the base parser and then its own ReadSubXmlNode. That
 * parser reads ISFILL and GDIBRUSH and leaves PENCOLOR and POSITION in place for the base. It
 * removes every other non-comment child from the node, and, when BaseForm.OptimizeFlag is set, any
 * child whose text is blank as well.
 */
using System;
using System.Collections.Generic;
using StrategyMonitor.SMGui.Common.GDIHelper;
using System.Xml;
using System.ComponentModel;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using LuaFrameWork.SMGui;


namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    /// <summary>
    /// 矩形画笔类
    /// </summary>
    [Serializable()]
    public class DrawRectangle : DrawBase
    {
        /// <summary>
        /// GDI刷子
        /// </summary>
        GDIBrush gDIBrush;
        /// <summary>
        /// 各子节点的XML对象
        /// </summary>
        private System.Xml.XmlNode objectXmlNode;
        /// <summary>
        /// 每个对象的唯指定识别符
        /// </summary>
        private string objectGuid = string.Empty;

        /// <summary>
        /// 是否实心
        /// </summary>
        private string isFill = "0";


        /// <summary>
        /// 构造函数
        /// </summary>
        public DrawRectangle()
        {

        }

        /// <summary>
        /// 构造函数，创建指定对象
        /// </summary>
        /// <param name="node">矩形 xml对象</param>
        /// <param name="objectGuid">父窗体的唯一标识符</param>
        public DrawRectangle(XmlNode node, string objectGuid)
        {
            // This class declares its own ObjectGuid and node fields under the same names as the
            // base members, so both copies are assigned before either parser runs.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            // The base parser runs first, so Position is already set when GDIBRUSH copies it
            // below.
            base.ReadSubXmlNode();
            this.ReadSubXmlNode();
        }

        /// <summary>
        /// 每个对象的唯指定识别符 每个对象的唯指定识别符 
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return this.objectGuid;
            }
            set
            {
                this.objectGuid = value;
            }
        }

        /// <summary>
        /// 是否实心
        /// </summary>
        public string IsFill
        {
            get
            {
                return this.isFill;
            }
            set
            {
                this.isFill = value;
            }
        }
        /// <summary>
        /// GDI刷子
        /// </summary>
        public GDIBrush GDIBrush
        {
            get
            {
                return this.gDIBrush;
            }
            set
            {
                this.gDIBrush = value;
            }
        }

        /// <summary>
        /// 读各子节点中的xml节点
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (this.objectXmlNode == null)
                return;
            List<XmlNode> removeNodes = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(this.objectXmlNode, objectGuid);

            string xmlNodeName = "";
            string nodeText = "";

            foreach (XmlNode node in this.objectXmlNode.ChildNodes)
            {
                xmlNodeName = node.Name.ToUpper();
                nodeText = node.InnerText.Trim();
                switch (xmlNodeName)
                {
                    case "ISFILL":
                        // Stored as the raw string; if no ISFILL tag is present, the field keeps
                        // its initial value "0".
                        this.IsFill = nodeText;
                        break;
                    case "GDIBRUSH":
                        // The brush is built from its own child node and takes the rectangle's
                        // current Position, read earlier by the base.
                        this.gDIBrush = new GDIBrush(node, objectGuid);
                        this.gDIBrush.Position = this.Position;
                        break;
                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    default:
                        {
                            // Unlike DrawShapeElement, unknown children here are removed whether
                            // or not OptimizeFlag is set. Comment nodes are kept.
                            if (node.NodeType != XmlNodeType.Comment)
                            {
                                if (!removeNodes.Contains(node))
                                    removeNodes.Add(node);
                            }
                        }
                        break;
                }

                // In optimise mode any blank child is queued, including a recognised tag such as
                // an empty ISFILL.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    if (!removeNodes.Contains(node))
                        removeNodes.Add(node);
                }
            }

            // Removal waits until the loop has finished, because changing ChildNodes while
            // enumerating it would disturb the enumeration.
            foreach (XmlNode node in removeNodes)
            {
                this.objectXmlNode.RemoveChild(node);
            }
        }

        public void SetDefaultValue()
        {
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region IXmlObject 成员
        [Browsable(false)]
        public System.Xml.XmlNode ObjectXmlNode
        {
            get
            {
                return this.objectXmlNode;
            }
            set
            {
                this.objectXmlNode = value;
            }
        }

        #endregion
    }
}
