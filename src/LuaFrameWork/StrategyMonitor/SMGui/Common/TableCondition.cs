/*
 * TableCondition holds one coloring rule for a table, built from an XML element: the field to
 * recolor, a boolean expression, text colors for the true and false results, a cell back color for
 * true, a Lua callback name and a list of fields. The XML constructor stores the node and table
 * GUID, then calls ReadSubXmlNode. That method first lets StyleHandler add style data for the
 * GUID, then maps child elements by name onto the properties. Last, it deletes unknown children,
 * and blank ones when optimization is on, from the shared node itself. The attributes place the
 * editable values under Appearance in a property grid.
 */
#region using

using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using LuaFrameWork.SMGui.CustomerControls.Styles;

#endregion

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class TableCondition : IXmlObject
    {
        /// <summary>
        /// One logger per declaring type; here it only records errors raised while splitting the
        /// FIELDS4CHANGE text.
        /// </summary>
        readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// <prarm>
        /// TableGUID
        /// </prarm>
        /// </summary>
        string objectGuid = string.Empty;

        /// <summary>
        /// Leaves the node null, so a later ReadSubXmlNode returns at once and every property keeps
        /// its default: empty strings, null arrays and default(Color).
        /// </summary>
        public TableCondition()
        { }

        /// <summary>
        /// The GUID and node must be set before parsing, because ReadSubXmlNode passes the GUID to
        /// StyleHandler and walks this node.
        /// </summary>
        public TableCondition(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Hidden from the property grid, like ObjectXmlNode, since it identifies the owning table
        /// rather than describing the rule.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        string field = string.Empty;
        [CategoryAttribute("Appearance"), Description(""),
        BrowsableAttribute(true),
        DisplayName("改变颜色的字段")]
        public string Field
        {
            get { return field; }
            set { field = value; }
        }

        string boolExpression = string.Empty;
        [BrowsableAttribute(true), CategoryAttribute("Appearance"),
        DisplayName("逻辑表达式"),
        Description("目前只支持最简单的 field1 (>：&gt;)，(<：&lt;) field2，field1和field2都必须是表格中存在的字段")]
        public string BoolExpression
        {
            get { return boolExpression; }
            set { boolExpression = value; }
        }

        /// <summary>
        /// Stays default(Color) unless a COLORFORTRUE element is read, and the same holds for the
        /// other two colors.
        /// </summary>
        Color colorForTrue;
        [CategoryAttribute("Appearance"), Description(""),
        BrowsableAttribute(true),
        DisplayName("如果逻辑表达式为真时的字段颜色")]
        public Color ColorForTrue
        {
            get { return colorForTrue; }
            set { colorForTrue = value; }
        }

        Color colorForFalse;
        [CategoryAttribute("Appearance"),
        Description(""), BrowsableAttribute(true),
        DisplayName("如果逻辑表达式为假时的字段颜色")]
        public Color ColorForFalse
        {
            get { return colorForFalse; }
            set { colorForFalse = value; }
        }


        Color backColorForTrue;
        [BrowsableAttribute(true)]
        [DescriptionAttribute("")]
        [DisplayName("如果逻辑表达式为真时的单元格颜色")]
        [CategoryAttribute("Appearance")]
        public Color BackColorForTrue
        {
            get { return backColorForTrue; }
            set { backColorForTrue = value; }
        }



        /// <summary>
        /// Filled from an EXECUTELUA element. It has no Browsable attribute, so the grid's default
        /// visibility applies.
        /// </summary>
        string m_luaFunction;

        /// <summary>
        /// lua回调事件
        /// </summary>
        public string LuaFunction
        {
            get { return m_luaFunction; }
            set { m_luaFunction = value; }
        }


        /// <summary>
        /// Null until a FIELDS4CHANGE element is read, so callers must handle null.
        /// </summary>
        string[] m_Fields4Change;
        /// <summary>
        /// 改变时执行lua
        /// </summary>
        public string[] Fields4Change
        {
            get { return m_Fields4Change; }
            set { m_Fields4Change = value; }
        }




        #region XmlObject Impletement

        /// <summary>
        /// Shared with callers through ObjectXmlNode. ReadSubXmlNode edits this node in place.
        /// </summary>
        XmlNode objectXmlNode;

        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            List<XmlNode> noUseXmlNodeList = new List<XmlNode>();
            // Runs before the loop, so children added here are walked and filtered like the
            // others.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode childNode in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes tag matching case-insensitive: both <Field> and <FIELD> set
                // Field.
                string childNodeName = childNode.Name.ToUpper();
                string childNodeContext = childNode.InnerText.Trim();
                if (childNodeContext.StartsWith("\n"))//处理最外层节点缩进
                {
                    childNodeContext = childNodeContext.Substring(1);
                    childNode.InnerText = childNodeContext;
                }
                // A repeated element overwrites the earlier value, so the last one wins.
                switch (childNodeName)
                {
                    case "FIELD":
                        {
                            this.Field = childNodeContext;
                        }
                        break;
                    case "BOOLEXPRESSION":
                        {
                            this.BoolExpression = childNodeContext;
                        }
                        break;
                    case "COLORFORTRUE":
                        {
                            this.ColorForTrue = ColorHandler.GetColor(childNodeContext);
                        }
                        break;
                    case "COLORFORFALSE":
                        {
                            this.ColorForFalse = ColorHandler.GetColor(childNodeContext);
                        }
                        break;
                    case "BACKCOLORFORTRUE":
                        {
                            this.BackColorForTrue = ColorHandler.GetColor(childNodeContext);
                        }
                        break;
                    case "EXECUTELUA":
                        {
                            this.LuaFunction = childNodeContext;
                        }
                        break;
                    case "FIELDS4CHANGE":
                        {
                            try
                            {
                                // Empty parts are kept, so "a;;b" gives three entries, one of them
                                // empty.
                                this.m_Fields4Change = childNodeContext.Split(';');
                            }
                            catch (Exception err)
                            {
                                log.Error(err);

                            }
                        }
                        break;
                    // CLASS is recognized so it is not queued for removal as unknown, but nothing
                    // is stored from it.
                    case "CLASS":
                        break;

                    // Unknown elements are queued for removal. XML comments are kept in the node.
                    default:
                        //保证不添加重复节点 和 注释
                        if (childNode.NodeType != XmlNodeType.Comment
                            && !noUseXmlNodeList.Contains(childNode))
                        {
                            noUseXmlNodeList.Add(childNode);
                        }
                        break;
                }
                // When BaseForm.OptimizeFlag is set, any child with blank text is also queued,
                // known tags included. The Contains check stops a second entry for a child the
                // default branch already added.
                if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag
                        && childNode.InnerText.Trim() == string.Empty
                        && !noUseXmlNodeList.Contains(childNode))
                {
                    noUseXmlNodeList.Add(childNode);
                }
            }
            //清除干扰节点
            foreach (XmlNode xn in noUseXmlNodeList)
            {
                // Removal waits until the loop ends, since changing ChildNodes during the foreach
                // would break the enumeration. Each queued node appears once, so RemoveChild never
                // gets a node that was already taken out.
                objectXmlNode.RemoveChild(xn);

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

        /// <summary>
        /// Setting this does not re-read the properties. Call ReadSubXmlNode afterward to load the
        /// new node.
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
