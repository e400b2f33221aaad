/*
 * Describes a composite GDI+ shape read from XML. Arcs, ellipses, lines, pies, polygons and
 * rectangles are parsed into one list per kind, along with a fill flag and an optional brush. The
 * XML constructor gives the node and GUID to the DrawBase base, runs the base reader first and
 * then this class's reader. That reader handles the shape children and prunes unknown or blank
 * children from the live node. The GraphicsPath property turns the lists into a single
 * System.Drawing path the first time it is read and caches the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Security;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    [Serializable]
    public class GDIGraphicsPath : DrawBase
    {
        #region 属性
        /// <summary>
        /// This caches the result of the GraphicsPath getter, and null means the path has not been
        /// built yet. Because the field is public, code can assign a path to it directly without
        /// using the lists.
        /// </summary>
        public GraphicsPath graphicsPath = null;
        /// <summary>
        /// Each list is filled in document order by ReadSubXmlNode and is only read when the path
        /// is built.
        /// </summary>
        private List<DrawArc> arcList = new List<DrawArc>();
        private List<DrawEllipse> ellipesList = new List<DrawEllipse>();
        private List<DrawLine> lineList = new List<DrawLine>();
        private List<DrawPie> pieList = new List<DrawPie>();
        private List<DrawPolygon> polygonList = new List<DrawPolygon>();
        private List<DrawRectangle> rectangleList = new List<DrawRectangle>();
        /// <summary>
        /// The flag is kept as the raw XML text. The default "0" remains when no ISFILL child
        /// exists.
        /// </summary>
        private string isFill = "0";
        private GDIBrush gDIBrush = null;
        private string objectGuid = String.Empty;
        XmlNode objectXmlNode = null;
        #endregion

        #region Default构造函数
        public GDIGraphicsPath()
        {

        }
        #endregion

        #region XmlNode有参构造函数
        /// <summary>
        /// The base reader runs before this class's reader so that the inherited Position is
        /// already filled when a GDIBRUSH child copies it to the brush.
        /// </summary>
        public GDIGraphicsPath(XmlNode node, string objectGuid)
        {
            // This class keeps its own GUID and node fields alongside the base's, so both pairs
            // are assigned here.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            base.ReadSubXmlNode();
            ReadSubXmlNode();
        }
        #endregion
        /// <summary>
        /// ObjectGuid属性
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            // Reads and writes only this class's field. The base's copy, assigned in the
            // constructor, is not changed.
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        public GraphicsPath GraphicsPath
        {
            get
            {
                // The path is built once, on first access. Figures are added grouped by kind (all
                // arcs, then ellipses, lines, pies, polygons and rectangles) regardless of their
                // order in the XML. Shapes read after the build are not added to the cached path.
                if (graphicsPath == null)
                {
                    graphicsPath = new GraphicsPath();
                    if (arcList.Count > 0)
                    {
                        foreach (DrawArc arc in arcList)
                        {
                            graphicsPath.AddArc(arc.Position.Upleft.X, arc.Position.Upleft.Y, arc.Position.Size.W, arc.Position.Size.H, arc.StartAngle, arc.SweepAngle);
                        }
                    }
                    if (ellipesList.Count > 0)
                    {
                        foreach (DrawEllipse ellipse in ellipesList)
                        {
                            graphicsPath.AddEllipse(ellipse.Position.Upleft.X, ellipse.Position.Upleft.Y, ellipse.Position.Size.W, ellipse.Position.Size.H);
                        }
                    }
                    if (lineList.Count > 0)
                    {
                        foreach (DrawLine line in lineList)
                        {
                            // Each line runs from its Position corner to (X2, Y2). For example,
                            // Upleft (10, 20) with X2 = 50 and Y2 = 20 adds a horizontal segment
                            // 40 units long.
                            graphicsPath.AddLine(line.Position.Upleft.X, line.Position.Upleft.Y, line.X2, line.Y2);
                        }
                    }
                    if (pieList.Count > 0)
                    {
                        foreach (DrawPie pie in pieList)
                        {
                            graphicsPath.AddPie(pie.Position.Upleft.X, pie.Position.Upleft.Y, pie.Position.Size.W, pie.Position.Size.H, pie.StartAngle, pie.SweepAngle);
                        }
                    }
                    if (polygonList.Count > 0)
                    {
                        foreach (DrawPolygon polygon in polygonList)
                        {
                            // Each polygon's point list is copied to an array, keeping the list
                            // order.
                            graphicsPath.AddPolygon(polygon.PointList.ToArray());
                        }
                    }
                    if (rectangleList.Count > 0)
                    {
                        foreach (DrawRectangle rectangle in rectangleList)
                        {
                            // Rectangles are passed through the integer Rectangle struct, built
                            // from the corner and size.
                            graphicsPath.AddRectangle(new Rectangle(rectangle.Position.Upleft.X, rectangle.Position.Upleft.Y, rectangle.Position.Size.W, rectangle.Position.Size.H));
                        }
                    }
                }
                return graphicsPath;
            }
            // Assigning null makes the next get rebuild the path from the current lists.
            set { graphicsPath = value; }
        }

        public string IsFill
        {
            get { return isFill; }
            set { isFill = value; }
        }

        public GDIBrush GDIBrush
        {
            get { return gDIBrush; }
            set { gDIBrush = value; }
        }

        /// <summary>
        /// 读取XML节
        /// </summary>
        public void ReadSubXmlNode()
        {
            // With no node nothing is parsed or pruned, and the lists stay empty.
            if (objectXmlNode == null)
            {
                return;
            }
            List<XmlNode> removeNodeList = new List<XmlNode>();
            // This runs before the walk so that whatever it adds to the node is seen by the loop.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            string nodeName = "";
            string nodeText = "";
            foreach (System.Xml.XmlNode node in objectXmlNode.ChildNodes)
            {
                nodeName = node.Name.ToUpper();
                nodeText = node.InnerText.Trim();
                switch (nodeName)
                {
                    case "ISFILL":
                        IsFill = nodeText;
                        break;
                    case "GDIBRUSH":
                        gDIBrush = new GDIBrush(node, objectGuid);
                        // The brush is given this object's Position, which the base reader has
                        // already set.
                        gDIBrush.Position = this.Position;
                        break;
                    case "DRAWARC":
                        // Each call appends to the lists, so reading the same node twice lists
                        // every shape twice.
                        arcList.Add(new DrawArc(node, objectGuid));
                        break;
                    case "DRAWELLIPSE":
                        ellipesList.Add(new DrawEllipse(node, objectGuid));
                        break;
                    case "DRAWLINE":
                        lineList.Add(new DrawLine(node, objectGuid));
                        break;
                    case "DRAWPIE":
                        pieList.Add(new DrawPie(node, objectGuid));
                        break;
                    case "DRAWPOLYGON":
                        polygonList.Add(new DrawPolygon(node, objectGuid));
                        break;
                    case "DRAWRECTANGLE":
                        rectangleList.Add(new DrawRectangle(node, objectGuid));
                        break;
                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    // Non-comment children that match no case are queued for deletion from the
                    // XML.
                    default:
                        if (node.NodeType != XmlNodeType.Comment && !removeNodeList.Contains(node))
                        {
                            removeNodeList.Add(node);
                        }
                        break;
                }
                // Under OptimizeFlag, blank children are also queued, even the shape and brush
                // elements parsed above. The Contains checks prevent double entries.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !removeNodeList.Contains(node))
                {
                    removeNodeList.Add(node);
                }
            }
            // Deletion happens after the loop because ChildNodes is a live list, and here it does
            // not depend on OptimizeFlag.
            foreach (XmlNode node in removeNodeList)
            {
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
        /// 插入XML节点到指定结构体中
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 更新XML节点到指定结构体中
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// XmlNode
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
