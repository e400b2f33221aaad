/*
 * Turns the children of one DRAWGDI XML node into a list of shape objects, one for each recognised
 * DRAW* element, in XML order. The constructor stores the node and guid, then reads the node at
 * once. Each shape is built from its own child node and the same guid. GdiList returns the live
 * list, so callers see it refilled whenever ReadSubXmlNode runs again.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    /// <summary>
    /// A lay's DRAWGDI node: its shapes, in the order of the XML, which CustomerGDIPanel paints
    /// one over the other.
    /// </summary>
    [Serializable]
    public class DrawGDI : IXmlObject
    {
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode;
        private List<DrawBase> gdiList = new List<DrawBase>();

        public DrawGDI(XmlNode node, string objectGuid)
        {
            // The guid is passed unchanged to every shape built below, so it must be set before
            // ReadSubXmlNode runs.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        [Browsable(false)]
        public List<DrawBase> GdiList
        {
            get { return gdiList; }
        }

        public void ReadSubXmlNode()
        {
            // With no node there is nothing to read, and the existing list is left as it is.
            if (objectXmlNode == null) return;
            // The list is cleared first, so a repeated read rebuilds it instead of appending
            // duplicates of the same shapes.
            gdiList.Clear();
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                // Names are upper-cased, so drawLine and DRAWLINE both match; any other element,
                // including comments (#COMMENT), adds nothing.
                switch (child.Name.ToUpper())
                {
                    case "DRAWARC":
                        gdiList.Add(new DrawArc(child, objectGuid));
                        break;
                    case "DRAWELLIPSE":
                        gdiList.Add(new DrawEllipse(child, objectGuid));
                        break;
                    case "DRAWLINE":
                        gdiList.Add(new DrawLine(child, objectGuid));
                        break;
                    case "DRAWPIE":
                        gdiList.Add(new DrawPie(child, objectGuid));
                        break;
                    case "DRAWPOLYGON":
                        gdiList.Add(new DrawPolygon(child, objectGuid));
                        break;
                    case "DRAWRECTANGLE":
                        gdiList.Add(new DrawRectangle(child, objectGuid));
                        break;
                    case "DRAWSTRING":
                        gdiList.Add(new DrawString(child, objectGuid));
                        break;
                    case "DRAWPATH":
                        gdiList.Add(new DrawPath(child, objectGuid));
                        break;
                }
            }
        }

        public void SetDefaultValue()
        {
        }

        public void WriteXmlNode()
        {
        }

        public void UpdateXmlNode()
        {
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
