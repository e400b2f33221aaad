/*
 * Reads a path shape from its XML element: whether it is filled, the brush used to fill it and the
 * path geometry, on top of the pen and position DrawBase reads. The XML constructor stores the
 * node and guid in both this class's fields and the base's. It runs the base pass first and then
 * this class's pass, which builds the brush and path objects from their child elements and removes
 * unrecognised non-comment children. With BaseForm.OptimizeFlag set, both passes also drop
 * children whose text is blank.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    /// <summary>
    /// 场景设计器中绘制路径图形处理类，继承自DrawBase类
    ///</summary>
    [Serializable]
    public class DrawPath : DrawBase
    {
        /// <summary>
        /// 对应控件的唯一资源号
        /// </summary>
        private string objectGuid = string.Empty;


        /// <summary>
        /// 是否填充图形
        /// </summary>
        private string isFill = "0";

        /// <summary>
        /// 填充图形的GDI对象
        /// </summary>
        private GDIBrush gDIBrush;

        /// <summary>
        /// 绘制路径
        /// </summary>
        private GDIGraphicsPath graphicsPath;
        #region 构造函数
        /// <summary>
        /// 创建一个<see cref="DrawPath"/> 类的实例
        /// </summary>
        public DrawPath()
        {
        }
        /// <summary>
        /// 创建一个<see cref="DrawPath"/> 类的实例
        ///</summary>
        public DrawPath(XmlNode node, string objectGuid)
        {
            // These fields hide the base's, so both sets must be assigned; base.ReadSubXmlNode
            // sees only base.ObjectXmlNode.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            // This must come before the derived pass. The GDIBRUSH handling copies this.Position,
            // which is filled only once the base pass has read POSITION.
            base.ReadSubXmlNode();
            ReadSubXmlNode();
        }
        #endregion



        /// <summary>
        /// 对应控件的唯一资源号
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        /// <summary>
        /// 是否填充图形
        /// </summary>
        public string IsFill
        {
            // Holds the trimmed text of ISFILL as given, with no check; when that element is
            // absent it stays "0".
            get { return isFill; }
            set { isFill = value; }
        }
        /// <summary>
        /// 填充图形的GDI对象
        /// </summary>
        public GDIBrush GDIBrush
        {
            get { return gDIBrush; }
            set { gDIBrush = value; }
        }
        /// <summary>
        /// 绘制路径
        /// </summary>
        public GDIGraphicsPath GraphicsPath
        {
            get { return graphicsPath; }
            set { graphicsPath = value; }
        }


        #region IXmlObject 成员
        /// <summary>
        /// 对应的Xml节点
        /// </summary>
        private XmlNode objectXmlNode;
        /// <summary>
        ///  读取Xml节点的子节属性
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;
            List<XmlNode> ls = new List<XmlNode>();
            //添加窗体布局样式
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            string name = "";
            string val = "";
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                name = child.Name.ToUpper();
                val = child.InnerText.Trim();
                switch (name)
                {
                    case "ISFILL":
                        // Any text is accepted; an empty <IsFill/> sets it to "" rather than
                        // leaving "0".
                        IsFill = val;
                        break;
                    case "GDIBRUSH":
                        // The brush is built from the whole child and then given the Position the
                        // base pass read. If the element has no POSITION child, the brush gets
                        // whatever Position held before, which is unset on a fresh object.
                        gDIBrush = new GDIBrush(child, objectGuid);
                        gDIBrush.Position = this.Position;
                        break;
                    case "GRAPHICSPATH":
                        // The path is built from the child element itself; a second GRAPHICSPATH
                        // child replaces the first.
                        graphicsPath = new GDIGraphicsPath(child, objectGuid);
                        break;
                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    default:
                        // Any other non-comment child it does not recognise is removed from the
                        // XML.
                        if (child.NodeType != XmlNodeType.Comment)
                        {
                            if (!ls.Contains(child))
                            {
                                ls.Add(child);
                            }
                        }
                        break;
                }
                //用于去除冗余的节点
                if (BaseForm.OptimizeFlag && child.InnerText.Trim() == String.Empty && !ls.Contains(child))
                    ls.Add(child);
            }
            //循环移除冗余的节点
            foreach (XmlNode node in ls)
            {
                // Removal waits until after the loop so the ChildNodes walk is not disturbed. The
                // Contains checks above keep any node from being removed twice, which would throw.
                objectXmlNode.RemoveChild(node);
            }

        }

        /// <summary>
        /// 设置XML节点的默认值
        /// </summary>
        public void SetDefaultValue()
        {
        }

        /// <summary>
        /// 写入XML节点属性
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新XML节点属性
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// 对应的Xml节点
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        #endregion
    }
}
