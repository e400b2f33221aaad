/*
 * Holds the colors and gradient angle for a control's normal, mouse-over, pressed and disabled
 * looks, filled from the child elements of an XML node. The node-taking constructor stores the
 * node and its guid. ReadSubXmlNode then hands both to the style handler, reads each known element
 * by upper-cased name into its field, and prunes unknown elements from the node. Fields with no
 * matching element keep their defaults: Color.Empty for colors and 90 for the angle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
	[Serializable]
    public class GradientBrush : IXmlObject
    {
        public GradientBrush()
        {
        }
        /// <summary>
        /// The guid and the node must be stored before ReadSubXmlNode runs, since it reads both; a
        /// null node leaves every field at its default.
        /// </summary>
        public GradientBrush(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }
        /// <summary>
        /// Passed together with the node to the style handler during reading; hidden from the
        /// property grid.
        /// </summary>
        private string objectGuid = string.Empty;
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        private Color borderColor;
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }
        private Color backBeginColor;
        public Color BackBeginColor
        {
            get { return backBeginColor; }
            set { backBeginColor = value; }
        }
        private Color backEndColor;
        public Color BackEndColor
        {
            get { return backEndColor; }
            set { backEndColor = value; }
        }
        private Color foreColor;
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        /// <summary>
        /// Default used when there is no ANGLE element; an ANGLE element that fails to parse sets 0
        /// instead, as traced in ReadSubXmlNode.
        /// </summary>
        private float angle = 90;
        public float Angle
        {
            get { return angle; }
            set { angle = value; }
        }
        private Color mouseMoveBorderColor;
        public Color MouseMoveBorderColor
        {
            get { return mouseMoveBorderColor; }
            set { mouseMoveBorderColor = value; }
        }
        private Color mouseMoveBackBeginColor;
        public Color MouseMoveBackBeginColor
        {
            get { return mouseMoveBackBeginColor; }
            set { mouseMoveBackBeginColor = value; }
        }
        private Color mouseMoveBackEndColor;
        public Color MouseMoveBackEndColor
        {
            get { return mouseMoveBackEndColor; }
            set { mouseMoveBackEndColor = value; }
        }
        private Color mouseMoveForeColor;
        public Color MouseMoveForeColor
        {
            get { return mouseMoveForeColor; }
            set { mouseMoveForeColor = value; }
        }
        private Color mousePressBorderColor;
        public Color MousePressBorderColor
        {
            get { return mousePressBorderColor; }
            set { mousePressBorderColor = value; }
        }
        private Color mousePressBackBeginColor;
        public Color MousePressBackBeginColor
        {
            get { return mousePressBackBeginColor; }
            set { mousePressBackBeginColor = value; }
        }
        private Color mousePressBackEndColor;
        public Color MousePressBackEndColor
        {
            get { return mousePressBackEndColor; }
            set { mousePressBackEndColor = value; }
        }
        private Color mousePressForeColor;
        public Color MousePressForeColor
        {
            get { return mousePressForeColor; }
            set { mousePressForeColor = value; }
        }

        private Color disableBackColor;
        public Color DisableBackColor
        {
            get { return disableBackColor; }
            set { disableBackColor = value; }
        }
        private Color disableForeColor;
        public Color DisableForeColor
        {
            get { return disableForeColor; }
            set { disableForeColor = value; }
        }

        /// <summary>
        /// Scans only the direct children, once, so nested elements are not read; with no node it
        /// returns without changing anything.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
                return;
           // Removals are collected here and applied after the loop, so ChildNodes is not changed
           // while it is being enumerated.
           List<XmlNode> removeNodes = new List<XmlNode>();
            // Runs before the scan, so any child the style handler leaves in the node is read in
            // this same pass.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes element names match case-insensitively, so backBeginColor and
                // BACKBEGINCOLOR set the same field.
                string tmpName = node.Name.ToUpper();
                string tmpValue = node.InnerText.Trim();

                if (tmpValue.StartsWith("\n"))
                {
                    tmpValue = tmpValue.Substring(1);
                    node.InnerText = tmpValue;
                }

                switch (tmpName.ToUpper())
                {
                    case "BORDERCOLOR":
                        borderColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "BACKBEGINCOLOR":
                        backBeginColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "BACKENDCOLOR":
                        backEndColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "FORECOLOR":
                        foreColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "ANGLE":
                        float angle = 0;
                        // TryParse writes 0 on failure, so text such as abc sets the angle to 0
                        // while 45 sets 45; the current culture decides the decimal separator.
                        float.TryParse(tmpValue, out angle);
                        this.angle = angle;
                        break;
                    case "MOUSEMOVEBORDERCOLOR":
                        mouseMoveBorderColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "MOUSEMOVEBACKBEGINCOLOR":
                        mouseMoveBackBeginColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "MOUSEMOVEBACKENDCOLOR":
                        mouseMoveBackEndColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "MOUSEMOVEFORECOLOR":
                        mouseMoveForeColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "MOUSEPRESSBORDERCOLOR":
                        mousePressBorderColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "MOUSEPRESSBACKBEGINCOLOR":
                        mousePressBackBeginColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "MOUSEPRESSBACKENDCOLOR":
                        mousePressBackEndColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "MOUSEPRESSFORECOLOR":
                        mousePressForeColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "DISABLEBACKCOLOR":
                        disableBackColor = ColorHandler.GetColor(tmpValue);
                        break;
                    case "DISABLEFORECOLOR":
                        disableForeColor = ColorHandler.GetColor(tmpValue);
                        break;
                    default:
                        {
                            // Any unlisted element that is not a comment is queued for removal, so
                            // unknown tags are dropped from the node; the Contains check keeps a
                            // node from being queued twice.
                            if (node.NodeType != XmlNodeType.Comment && !removeNodes.Contains(node))
                            {
                                removeNodes.Add(node);
                            }
                        }
                        break;
                }
                // When the global optimize flag is set, elements whose text is empty or only
                // whitespace are removed too, including known ones whose value was already read
                // above.
                if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag)
                {
                    if (node.InnerText.Trim() == string.Empty && !removeNodes.Contains(node))
                    {
                        removeNodes.Add(node);
                    }
                }
            }
            // Applies the queued removals; every queued node is a direct child of objectXmlNode,
            // so RemoveChild finds it.
            foreach (XmlNode node in removeNodes)
            {
                objectXmlNode.RemoveChild(node);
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

        private XmlNode objectXmlNode;
        /// <summary>
        /// Setting the node does not re-read it; ReadSubXmlNode must be called afterwards to pick
        /// up its values.
        /// </summary>
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
