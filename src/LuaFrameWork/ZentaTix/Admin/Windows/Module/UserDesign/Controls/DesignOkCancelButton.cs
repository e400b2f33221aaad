/*
 * A designer surface control that stands in for either the OK button or the Cancel button of a
 * form, as chosen by okOrCancel. The CommonProperty constructor copies the source's text, name,
 * style class, position, visibility, Lua setting, and XML and tree nodes. It also mirrors the
 * source's read-only flags onto the matching designer properties. Paint draws a themed push button
 * when visual styles are available and a classic one otherwise. WriteXmlNode creates an OKButton
 * or CancelButton element on the first save, then writes class, DisplayName and Visible unless the
 * style supplies them. The read-side overrides throw.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Xml;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;

using StrategyStudio.UserDesign.Language;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable]
    public class DesignOkCancelButton : DesignControl
    {
        #region 属性
        [ReadOnly(true)]
        [Browsable(false)]
        public bool OkOrCancel
        {
            get
            {
                return okOrCancel;
            }
            set
            {
                okOrCancel = value;
            }
        }
        /// <summary>
        /// There is no setter, so the size style is fixed at Unlimited for every instance.
        /// </summary>
        [ReadOnly(true)]
        public override SizeStyle SizeStyle
        {
            get
            {
                return SizeStyle.Unlimited;
            }
        }
        /// <summary>
        /// This override and the next three pass straight through to the base. They only hide the
        /// property from the property grid and mark it read-only.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public override int DisplayType
        {
            get
            {
                return base.DisplayType;
            }

            set
            {
                base.DisplayType = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(true)]
        public override string GroupBoxName
        {
            get
            {
                return base.GroupBoxName;
            }
            set
            {
                base.GroupBoxName = value;
            }
        }
        [ReadOnly(true)]
        [Browsable(false)]
        public override string PanelName
        {
            get
            {
                return base.PanelName;
            }

            set
            {
                base.PanelName = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(true)]
        public override string TabPageIndex
        {
            get
            {
                return base.TabPageIndex;
            }
            set
            {
                base.TabPageIndex = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Class")]
        [Category("Appearance")]
        [Description("样式名称")]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return class_class;
            }
            set
            {
                // Both the old and the new style names go through Tools.AppendStyleToXml, and only
                // when the value really changes. Assigning the same name again does nothing.
                if (class_class != value)
                {
                    Tools.AppendStyleToXml(class_class);
                    Tools.AppendStyleToXml(value);
                    class_class = value;
                }
            }
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// The field starts empty, so WriteXmlNode writes no class node unless one already exists.
        /// </summary>
        protected string class_class = string.Empty; 
        /// <summary>
        /// OK 1 or Cancel 0
        /// </summary>
        private bool okOrCancel;
        /// <summary>
        /// This is the CommonProperty the button was built from; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        CommonProperty button;
        #endregion

        #region 构造函数
        public DesignOkCancelButton()
        {
            // These are placeholder defaults, which the CommonProperty constructor overwrites with
            // the source's values.
            this.Text = "按钮";
            this.Name = "名字";
            this.ControlTypeName = this.Name;
            Size = new System.Drawing.Size(75, 23);
            BackColor = SystemColors.Control;
        }
        /// <summary>
        /// The call chains to this() so the defaults, including the 75x23 size, apply first and are
        /// then overridden from the source.
        /// </summary>
        public DesignOkCancelButton(CommonProperty button, bool OKOrCancel)
            : this()
        {
            this.button = button;
            Class_class = button.Class_class;
            this.okOrCancel = OKOrCancel;
            ObjectXmlNode = button.ObjectXmlNode;
            ObjectTreeNode = button.ObjectTreeNode;
            if (OKOrCancel)
            {
                this.Text = button.DisplayName;
                this.Name = button.Name;
            }
            else
            {
                this.Text = button.DisplayName;
                this.Name = button.Name;
            }
            if (button.Position != null)
            {
                Location = new System.Drawing.Point(button.Position.Upleft.X, button.Position.Upleft.Y);
                // If either stored dimension is zero, Size keeps its default and the raw pair goes
                // into logicSize instead. For example, W = 0 and H = 30 leaves Size at 75x23 and
                // logicSize at [0, 30].
                if (button.Position.Size.W == 0 || button.Position.Size.H == 0)
                {
                    logicSize.Clear();
                    logicSize.Add(button.Position.Size.W);
                    logicSize.Add(button.Position.Size.H);
                }
                else
                {
                    Size = new System.Drawing.Size(button.Position.Size.W, button.Position.Size.H);
                }
            }

            // A single Position read-only flag locks both Size and Location, because Position
            // carries both values.
            bool ReadOnly = DTSTools.GetAttributeReadOnly(button, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", ReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", ReadOnly);

            this.Visible = button.Visible;
            ReadOnly = DTSTools.GetAttributeReadOnly(button, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", ReadOnly);
            executeLua = button.ExecuteLua;
            ReadOnly = DTSTools.GetAttributeReadOnly(button, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", ReadOnly);
        }
        #endregion

        #region 绘制
        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bounds"></param>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            if (VisualStyleRenderer.IsSupported)
            {
                PushButtonState buttonState = PushButtonState.Normal;
                // Only the Normal and Disabled states are drawn, driven by CtrlEnable. Focus is
                // always passed as false.
                if (!CtrlEnable) buttonState = PushButtonState.Disabled;
                ButtonRenderer.DrawButton(g, bounds, Text, Font, false, buttonState);
            }
            else
            {
                // The classic fallback always draws the Normal state, whatever CtrlEnable is, and
                // centres the text in ForeColor.
                ControlPaint.DrawButton(g, bounds, ButtonState.Normal);
                StringFormat format = new StringFormat();
                format.LineAlignment = format.Alignment = StringAlignment.Center;
                g.DrawString(Text, Font, new SolidBrush(ForeColor), bounds, format);
            }
        }
        #endregion

        #region Read and write xml
        /// <summary>
        /// 写xml
        /// </summary>
        public override void WriteXmlNode()
        {
            XmlHandler xml = XmlHandler.GetInstance4XML();
            // On the first save of a new button, the element and the tree node are named OKButton
            // or CancelButton by okOrCancel and then linked to each other.
            if (ObjectXmlNode == null)
            {
                if (this.okOrCancel)
                {
                    ObjectXmlNode = xml.XmlDoc.CreateElement("OKButton");
                    ObjectTreeNode = new CustomTreeNode("OKButton");
                }
                else
                {
                    ObjectXmlNode = xml.XmlDoc.CreateElement("CancelButton");
                    ObjectTreeNode = new CustomTreeNode("CancelButton");
                }
                this.ObjectTreeNode.XmlNode = this.ObjectXmlNode;
            }

            // Child tree nodes are cleared before the base write, so repeated saves start from an
            // empty child list.
            ObjectTreeNode.Nodes.Clear();
            base.WriteXmlNode();

            XmlNode child = null;

            // The class node is also written when it already exists, so clearing the class empties
            // the node instead of leaving the old name behind.
            if ((Class_class != null && Class_class != "") || xml.HasXmlNode(ObjectXmlNode, "class"))
            {
                child = xml.GetXmlNode(ObjectXmlNode, "class");
                child.InnerText = Class_class;
            }

            // A style that defines DisplayName or Visible takes precedence, so the button's own
            // value is written only when the style lacks it. When no style is found, both values
            // are written.
            XmlNode style = Tools.AppendStyleToXml(Class_class);

            if (!(style != null && xml.HasXmlNode(style, "DisplayName")))
            {
                child = xml.GetXmlNode(ObjectXmlNode, "DisplayName");
                child.InnerText = this.Text;
            }

            #region Other
            if (!(style != null && xml.HasXmlNode(style, "Visible")))
            {
                child = xml.GetXmlNode(ObjectXmlNode, "Visible");
                // Visibility is stored as "1" or "0".
                child.InnerText = this.Visible ? "1" : "0";
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Resets both Text and Name to the localized OK or Cancel string, according to okOrCancel.
        /// </summary>
        public void SetOKCancelText()
        {
            if (okOrCancel)
            {
                Text = Strings.OKButton;
                Name = Strings.OKButton;
            }
            else
            {
                Text = Strings.CancelButton;
                Name = Strings.CancelButton;
            }
        }



        #region 抽象方法
        /// <summary>
        /// Reading this control back from XML or applying defaults is not supported, and each of
        /// these three overrides throws when called.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
