/*
 * Describes a GUI element's name, colours, position, visibility, auto-sizing and font, and links
 * it to a parent and a list of children so elements form a tree. Built from an XmlNode, it hands
 * the node to BaseXmlData, which stores it and calls Read. The visible, autoSize and children
 * initializers run before that call, so an overriding Read already sees true, true and an empty
 * list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace ObdaNor.BRIVIFENGui.Data
{
    /// <summary>
    /// 基础数据类
    /// </summary>
    public abstract class BaseData : BaseXmlData
    {
        /// <summary>
        /// 标题名 - 用于Xml配置识别属性
        /// </summary>
        [Data(true)]
        private string name;
        /// <summary>
        /// 控件的前景色
        /// </summary>
        private Color foreColor;
        /// <summary>
        /// 控件的背景色
        /// </summary>
        private Color backColor;
        /// <summary>
        /// 控件的位置
        /// </summary>
        private Position position;
        /// <summary>
        /// 是否可见
        /// </summary>
        private bool visible = true;
        /// <summary>
        /// 设控件自动设置大小
        /// </summary>
        private bool autoSize = true;
        /// <summary>
        /// 父类
        /// </summary>
        private BaseData parent;
        /// <summary>
        /// 子类列表
        /// </summary>
        private List<BaseData> children = new List<BaseData>();
        /// <summary>
        /// 使用的字体
        /// </summary>
        private Font font;
        
        /// <summary>
        /// Leaves the node and Guid unset and never calls Read, so every property keeps its field
        /// default.
        /// </summary>
        public BaseData()
        {
        }

        public BaseData(XmlNode xmlNode)
            : base(xmlNode)
        {
        }
        #region 属性
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        public bool AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; }
        }

        /// <summary>
        /// Setting Parent does not add this element to the parent's Children, and adding to
        /// Children does not set Parent, so callers must keep both sides in step.
        /// </summary>
        public BaseData Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// The setter replaces the whole list, so a list reference taken earlier no longer reflects
        /// this element.
        /// </summary>
        public List<BaseData> Children
        {
            get { return children; }
            set { children = value; }
        }
        #endregion
    }
}
