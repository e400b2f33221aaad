/*
 * Holds ellipse drawing settings, a fill flag and an optional brush, on top of what DrawBase reads
 * from the same XML node. The XML constructor points both this class's fields and the base's
 * properties at the node and GUID, then runs the base parse before its own. Its own parse keeps
 * ISFILL, GDIBRUSH, PENCOLOR and POSITION children and removes other non-comment children from the
 * node, plus blank ones in optimise mode.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    [Serializable]
    public class DrawEllipse : DrawBase
    {
        //是否填充
        //1: 填充
        //0: 不填充
        private string isFill = "0";
        /// <summary>
        /// Null until a GDIBRUSH child is read.
        /// </summary>
        private GDIBrush gDIBrush;
        private System.Xml.XmlNode objectXmlNode;
        private string objectGuid = string.Empty;

        public DrawEllipse()
        {
        }

        public DrawEllipse(XmlNode node,string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            // This class declares its own ObjectGuid and ObjectXmlNode, so the base copies must be
            // set separately for the base parse to see them.
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            // The base parse runs first so that the inherited Position is available when it is
            // copied into the brush.
            base.ReadSubXmlNode();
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

        public string IsFill
        {
            get { return isFill; }
            // Stored as the trimmed XML text, with no check that it is "0" or "1".
            set { isFill = value; }
        }

        public GDIBrush GDIBrush
        {
            get { return gDIBrush; }
            set { gDIBrush = value; }
        }

        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
                return;

            List<XmlNode> arrayService = new List<XmlNode>();

            StyleHandler styleHandler = StyleHandler.GetInstance();
            styleHandler.AppendStyleToXml(objectXmlNode, objectGuid);

            string keyValue = "";
            string strValue = "";

            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                keyValue = child.Name.ToUpper();
                strValue = child.InnerText.Trim();
                switch (keyValue)
                {
                    case "ISFILL":
                        IsFill = strValue;
                        break;

                    case "GDIBRUSH":
                        // A later GDIBRUSH child replaces an earlier brush.
                        gDIBrush = new GDIBrush(child, objectGuid);
                        gDIBrush.Position = this.Position;
                        break;

                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    default:
                        if (child.NodeType != XmlNodeType.Comment && !arrayService.Contains(child))
                        {
                            arrayService.Add(child);
                        }
                        break;
                }
                // Blank children, even ISFILL or GDIBRUSH, are queued only in optimise mode.
                if (BaseForm.OptimizeFlag)//优化文件
                {
                    if (child.InnerText.Trim() == string.Empty && !arrayService.Contains(child))
                    {
                        arrayService.Add(child);
                    }
                }
            }

            // Unlike CustomFont, removal here does not depend on OptimizeFlag, so unrecognised
            // element children are stripped on every parse.
            foreach (XmlNode subChild in arrayService)
            {
                objectXmlNode.RemoveChild(subChild);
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
    }//
}
