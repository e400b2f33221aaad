/*
 * Reads the base and arrow colours of an up/down button from one XML element, after StyleHandler
 * has merged style content into that element for the owning form's GUID. Only BASECOLOR and
 * ARROWCOLOR children, in any letter case, are used; other children are ignored and left in place.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class UpDownButtonColor : IXmlObject
    {
        #region 内部字段

        private XmlNode objectXmlNode;
        private string objectGuid = string.Empty;
        
        /// <summary>
        /// Color.Empty stays for either colour whose child element is absent.
        /// </summary>
        private Color baseColor = Color.Empty;
        private Color arrowColor = Color.Empty;
        #endregion

        public UpDownButtonColor()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="node">每一个具体对象的XmlNode</param>
        /// <param name="objectGuid">父级窗口的引用的Guid</param>
        public UpDownButtonColor(XmlNode node, string objectGuid)
        {
            // Stores the GUID and node first because ReadSubXmlNode needs both; the parameterless
            // constructor skips parsing and leaves both colours at Color.Empty.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        #region IXmlObject 成员


        /// <summary>
        /// Browsable(false) keeps the GUID out of a PropertyGrid.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        public Color BaseColor
        {
            get
            {
                return baseColor;
            }
            set
            {
                baseColor = value;
            }
        }

        public Color ArrowColor
        {
            get
            {
                return arrowColor;
            }
            set
            {
                arrowColor = value;
            }
        }
        
        /// <summary>
        /// 读取XmlNode中的颜色信息
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // Style content is merged before the loop, so children it supplies are read in this
            // same pass; a null node returns early above without touching the colours.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode subNode in objectXmlNode.ChildNodes)
            {
                string name = subNode.Name;
                string nodeText = subNode.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {
                    nodeText = nodeText.Substring(1);
                    subNode.InnerText = nodeText;
                }
                // Nothing is reset first, so a repeat call overwrites only the colours whose
                // element is present; if a name appears twice, the later element wins.
                switch (name.ToUpper())
                {
                    case "BASECOLOR":
                        baseColor = ColorHandler.GetColor(nodeText);
                        break;
                    case "ARROWCOLOR":
                        arrowColor = ColorHandler.GetColor(nodeText);
                        break;
                }
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 将属性写入XMLDOM
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新相关属性
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// 对应的XMLNode信息
        /// </summary>
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        #endregion

    }
}
