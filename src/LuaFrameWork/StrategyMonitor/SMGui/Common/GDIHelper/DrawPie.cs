/*
 * Reads one DRAWPIE node into a pie's angles, fill flag and brush, and prunes from the node the
 * elements it does not use. The constructor sets the guid and node both here and on DrawBase. It
 * runs the base read and then this class's read, so values the base takes from the node exist
 * before this read uses them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    /// <summary>
    /// A pie in the position's rectangle from StartAngle over SweepAngle degrees, filled with its
    /// brush when IsFill is "1", else outlined with the pen.
    /// </summary>
    [Serializable]
    public class DrawPie : DrawBase
    {
        private string objectGuid = string.Empty;
        private float startAngle;
        private float sweepAngle;
        private string isFill = "0";
        private GDIBrush gDIBrush;
        private XmlNode objectXmlNode;

        public DrawPie()
        {
        }

        public DrawPie(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            // The base read comes first because the GDIBRUSH case below copies this.Position,
            // which is only as current as the base read left it.
            base.ReadSubXmlNode();
            ReadSubXmlNode();
        }

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [Browsable(false)]
        public float StartAngle
        {
            get { return startAngle; }
            set { startAngle = value; }
        }

        [Browsable(false)]
        public float SweepAngle
        {
            get { return sweepAngle; }
            set { sweepAngle = value; }
        }

        [Browsable(false)]
        public string IsFill
        {
            get { return isFill; }
            set { isFill = value; }
        }

        [Browsable(false)]
        public GDIBrush GDIBrush
        {
            get { return gDIBrush; }
            set { gDIBrush = value; }
        }

        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;
            List<XmlNode> ls = new List<XmlNode>();
            // This runs before the loop, so whatever the style handler adds to the node is read
            // and pruned along with the node's own children.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            float f = 0;
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                string val = child.InnerText.Trim();
                switch (child.Name.ToUpper())
                {
                    case "STARTANGLE":
                        // TryParse sets f to 0 on failure, so angle text such as "abc" or "" gives
                        // 0 rather than an error; f is shared by both angles.
                        float.TryParse(val, out f);
                        startAngle = f;
                        break;
                    case "SWEEPANGLE":
                        float.TryParse(val, out f);
                        sweepAngle = f;
                        break;
                    case "ISFILL":
                        isFill = val;
                        break;
                    // A later GDIBRUSH element replaces the brush built from an earlier one.
                    case "GDIBRUSH":
                        gDIBrush = new GDIBrush(child, objectGuid);
                        gDIBrush.Position = this.Position;
                        break;
                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    default:
                        // Unrecognised elements are only collected here, because removing nodes
                        // from ChildNodes while the foreach walks it would disturb the walk; the
                        // loop after this one removes them.
                        if (child.NodeType != XmlNodeType.Comment && !ls.Contains(child))
                        {
                            ls.Add(child);
                        }
                        break;
                }
                // With OptimizeFlag on, any child whose text is blank is also removed, known ones
                // included; an empty ISFILL has already set isFill to "", which is not "1".
                if (BaseForm.OptimizeFlag && val == String.Empty && !ls.Contains(child))
                    ls.Add(child);
            }
            foreach (XmlNode node in ls)
            {
                objectXmlNode.RemoveChild(node);
            }
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
