/*
 * Reads an arc shape's start and sweep angles from its XML element, on top of the pen colour and
 * position that DrawBase reads from the same element. The XML constructor fills both this class's
 * fields and the base's. It lets the base parse PENCOLOR and POSITION first, then runs this
 * class's own pass, which parses the two angles and strips every other non-comment child. When
 * BaseForm.OptimizeFlag is set, both passes also strip children whose text is blank, so the
 * element can shrink as it is read.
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
    /// 场景设计器中绘制弧形图形处理类，继承自DrawBase类
    ///</summary>
    [Serializable]
    public class DrawArc : DrawBase
    {
        /// <summary>
        /// 对应控件的唯一资源号
        /// </summary>
        private string objectGuid = string.Empty;


        /// <summary>
        /// 起始角度
        /// </summary>
        private float startAngle;

        /// <summary>
        /// 扫描角度
        /// </summary>
        private float sweepAngle;

        #region 构造函数

        /// <summary>
        /// 创建一个<see cref="DrawArc"/> 类的实例
        /// </summary>
        public DrawArc()
        {
        }
        /// <summary>
        /// 创建一个<see cref="DrawArc"/> 类的实例
        ///</summary>
        public DrawArc(XmlNode node, string objectGuid)
        {
            // This class declares its own objectGuid and objectXmlNode, which hide the base's, so
            // each copy is set here. The base pass needs base.ObjectXmlNode set, or it returns at
            // its null check.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            // The base pass reads PENCOLOR and POSITION into the inherited Pen and Position. The
            // unqualified ReadSubXmlNode call on the next line resolves to this class's version,
            // not the base's.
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
            // Setting this changes only the hiding copy; base.ObjectGuid keeps the value given to
            // the constructor.
            set { objectGuid = value; }
        }


        /// <summary>
        /// 起始角度
        /// </summary>
        [Browsable(false)]
        public float StartAngle
        {
            get { return startAngle; }
            set { startAngle = value; }
        }


        /// <summary>
        /// 扫描角度
        /// </summary>
        [Browsable(false)]
        public float SweepAngle
        {
            get { return sweepAngle; }
            set { sweepAngle = value; }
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
            // f is reused for both angles. float.TryParse sets it to 0 when the text does not
            // parse, so <StartAngle>abc</StartAngle> yields startAngle 0 while
            // <StartAngle>90</StartAngle> yields 90.
            float f = 0;
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes the match case-insensitive, so <SweepAngle> and <SWEEPANGLE>
                // both reach the same case.
                name = child.Name.ToUpper();
                val = child.InnerText.Trim();
                switch (name)
                {
                    case "STARTANGLE":
                        float.TryParse(val, out f);
                        startAngle = f;
                        break;
                    case "SWEEPANGLE":
                        float.TryParse(val, out f);
                        sweepAngle = f;
                        break;
                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    default:
                        // Children that neither this class nor the base lists are removed from
                        // the XML.
                        if (child.NodeType != XmlNodeType.Comment)
                        {
                            // The Contains check keeps a node from entering the list twice;
                            // RemoveChild on a node already removed would throw ArgumentException.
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
                // Removal waits for this second loop because taking children out during the
                // foreach above would change the ChildNodes list being walked.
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
