/*
 * Describes a polygon drawn with GDI+: its list of points, a fill flag and a brush, on top of what
 * DrawBase reads. The XML constructor feeds the same node and guid to the base and to this class.
 * It lets the base parse first, then parses the polygon-specific children, and the brush gets the
 * Position the base supplied. Children neither class claims are removed from the node, and with
 * BaseForm.OptimizeFlag set, empty ones are removed too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using System.ComponentModel;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    /// <summary>
    /// 多边形的类
    /// 派生于DrawBase
    /// </summary>
    [Serializable]
    public class DrawPolygon : DrawBase
    {
        #region 构造函数
        public DrawPolygon()
        {

        }

        public DrawPolygon(XmlNode node, string objectGuid)
        {
            // This class declares its own ObjectGuid and ObjectXmlNode that hide the base members,
            // so both sets are assigned to keep the two views of the same node and guid in step.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            // The base reads first; the GDIBRUSH case below copies Position, which the base
            // handles from the POSITION tag.
            base.ReadSubXmlNode();
            this.ReadSubXmlNode();
        }
        #endregion

        #region 属性
        private string objectGuid = string.Empty;
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }


        /// <summary>
        /// ReadSubXmlNode appends to this list without clearing it.
        /// </summary>
        private List<PointF> pointList = new List<PointF>();
        /// <summary>
        /// 多边形点列表
        /// </summary>
        [Browsable(false)]
        public List<PointF> PointList
        {
            get { return pointList; }
            set { pointList = value; }
        }

        /// <summary>
        /// Kept as the raw ISFILL string; it starts as "0".
        /// </summary>
        private string isFill = "0";
        /// <summary>
        /// 是否填充
        /// </summary>
        public string IsFill
        {
            get { return isFill; }
            set { isFill = value; }
        }


        private GDIBrush gDIBrush;
        /// <summary>
        /// 画刷颜色
        /// </summary>
        public GDIBrush GDIBrush
        {
            get { return gDIBrush; }
            set { gDIBrush = value; }
        }

        private XmlNode objectXmlNode;
        /// <summary>
        /// 对象xmlnode
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        #endregion

        #region Xml相关
        /// <summary>
        /// 读取子DrawPolygon配置信息
        /// </summary>
        public void ReadSubXmlNode()
        {
            // With no bound node the polygon keeps its current points, fill flag and brush.
            if (objectXmlNode == null)
            {
                return;
            }
            List<XmlNode> RemoveNodeList = new List<XmlNode>();
            // Runs before the loop so the children read below already reflect the style handler's
            // work for this guid.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            //初始化动态参数
            string nodeName = "";
            string nodeValue = "";
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                nodeName = node.Name.ToUpper();
                nodeValue = node.InnerText.Trim();
                switch (nodeName)
                {
                    case "POINTLIST":
                        // POINTLIST holds x,y pairs separated by semicolons. "10,20;5;3.5,abc"
                        // gives (10,20) and (3.5,0): "5" is skipped for not having two parts, and
                        // "abc" fails to parse and leaves 0. A trailing semicolon yields an empty
                        // piece that is skipped the same way.
                        string[] points = nodeValue.Split(';');
                        foreach (string point in points)
                        {
                            string[] xy = point.Split(',');
                            if (xy.Length == 2)
                            {
                                float pointX = 0;
                                // float.TryParse uses the current culture here, so the decimal
                                // separator depends on system settings; on failure the out value
                                // is 0.
                                float.TryParse(xy[0], out pointX);
                                float pointY = 0;
                                float.TryParse(xy[1], out pointY);
                                this.pointList.Add(new PointF(pointX, pointY));
                            }
                        }
                        break;
                    case "ISFILL":
                        this.IsFill = nodeValue;
                        break;
                    case "GDIBRUSH":
                        // The brush parses the GDIBRUSH child itself and then takes this shape's
                        // inherited Position.
                        this.gDIBrush = new GDIBrush(node, objectGuid);
                        this.gDIBrush.Position = this.Position;
                        break;
                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    default:
                        // Anything else that is not an XML comment, including text nodes, is
                        // removed from the node after the loop.
                        if (node.NodeType != XmlNodeType.Comment && !RemoveNodeList.Contains(node))
                        {
                            RemoveNodeList.Add(node);
                        }
                        break;
                }

                // 以下优化程序，删除没用的节点
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty)
                {
                    // Already-queued nodes are skipped so RemoveChild is called once per node.
                    if (!RemoveNodeList.Contains(node))
                    {
                        RemoveNodeList.Add(node);
                    }
                }
            }
            foreach (XmlNode node in RemoveNodeList)
            {
                // Removal happens after enumeration so the live ChildNodes list is not altered
                // while the loop walks it.
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultValue()
        {
        }

        /// <summary>
        /// 将属性写入XML
        /// </summary>        
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新xmlNode内容
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
