/*
 * Base for designer shapes built from an XML element: it holds a pen, a position and the element
 * itself, and reads the pen colour and position from the element's children. Its own pass leaves
 * unrecognised children in place and removes only children with blank text when
 * BaseForm.OptimizeFlag is set. The derived shapes in this document call it before their own pass
 * and do the stricter pruning themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    /// <summary>
    /// 场景设计器中的GDI的基类
    /// </summary>
    [Serializable]
    public class DrawBase : IXmlObject
    {
        /// <summary>
        /// 对应控件的唯一资源号
        /// </summary>
        private string objectGuid = string.Empty;

        /// <summary>
        /// 初始化绘图块
        /// </summary>
        private Position position;

        /// <summary>
        /// 对应的Xml节点
        /// </summary>
        private XmlNode objectXmlNode;

        /// <summary>
        /// 画笔
        /// </summary>
        private Pen pen = new Pen(Color.Black);


        #region 构造函数

        /// <summary>
        /// 创建一个<see cref="DrawBase"/> 类的实例
        /// </summary>
        public DrawBase()
        {
        }

        /// <summary>
        /// 创建一个<see cref="DrawBase"/> 类的实例
        ///</summary>
        public DrawBase(XmlNode node, string objectGuid)
        {
            // Unlike the derived classes, this constructor reads straight away; the default
            // constructor reads nothing and keeps the black pen.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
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
        /// 画笔
        /// </summary>
        [Browsable(false)]
        public Pen Pen
        {
            get { return pen; }
            set { pen = value; }
        }

        /// <summary>
        /// 初始化绘图块
        /// </summary>
        [Browsable(false)]
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }



        #region IXmlObject 成员

        /// <summary>
        ///  读取Xml节点的子节属性
        /// </summary>
        public void ReadSubXmlNode()
        {
            // With no node attached the pass does nothing, so Pen stays black and Position stays
            // unset. Derived constructors set ObjectXmlNode before calling this.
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
                // There is no default branch here, so children this pass does not know are kept
                // for derived passes to handle.
                switch (name)
                {
                    // Each PENCOLOR child replaces pen with a new Pen of the colour
                    // ColorHandler.GetColor returns for the trimmed text; with several such
                    // children the last one wins.
                    case "PENCOLOR":
                        Color pcolor = ColorHandler.GetColor(val);
                        pen = new Pen(pcolor);
                        break;
                    case "POSITION":
                        // Position is built from the whole child element, not its text, and
                        // receives the same objectGuid. Derived classes such as DrawPath read this
                        // property afterwards.
                        this.Position = new Position(child, objectGuid);
                        break;
                }
                //用于去除冗余的节点
                if (BaseForm.OptimizeFlag && child.InnerText.Trim() == String.Empty && !ls.Contains(child))
                    ls.Add(child);
            }
            //循环移除冗余的节点
            foreach (XmlNode node in ls)
            {
                // Only blank-text children collected under OptimizeFlag are removed, and only
                // after the loop, so the ChildNodes walk is not disturbed.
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
