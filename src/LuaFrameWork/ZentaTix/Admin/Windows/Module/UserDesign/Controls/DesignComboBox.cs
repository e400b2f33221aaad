/*
 * Represents a combo box on a form-design surface, backed by an EventCondition and its "Condition"
 * XML node. The constructor that takes an EventCondition copies that condition's values and
 * read-only flags into this control. The DisplayType setter calls SetAttributeProperty, which
 * shows only the property-grid entries that fit the chosen kind of list: 6, 11, 21 or 31, or 24.
 * WriteXmlNode serialises the control back into its node but leaves out any element that the
 * current style class already defines. Changing Class_class calls ChangeStyleClass, which unlocks
 * the fields the old style covered and then applies and locks the new style's values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;
using System.Xml.Serialization;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// 下拉框控件，对应Condition中的控件属性
    /// </summary>
    [Serializable]
    public class DesignComboBox : DesignControl
    {
        #region "成员变量"

        /// <summary>
        /// The condition this control was built from; it stays null when the parameterless
        /// constructor is used, and initComboBox reads every setting from it.
        /// </summary>
        private EventCondition eventCondition;

        /// <summary>
        /// 控件的值
        /// </summary>
        private string value;

        /// <summary>
        /// 下拉列表过滤配置
        /// </summary>
        private bool filtrate;

        /// <summary>
        /// 发送时,值是否允许为空
        /// </summary>
        private bool allowNull;

        /// <summary>
        /// 下拉列表选项配置
        /// </summary>
        string comboxChoice;

        /// <summary>
        /// 下拉列表选项颜色配置
        /// </summary>
        List<ComboxItemColor> comboxItemColorList = new List<ComboxItemColor>();

        /// <summary>
        /// Out事件的Field
        /// </summary>
        string outEventField;

        /// <summary>
        /// 样式名称
        /// </summary>
        protected string class_class = string.Empty;

        private SelectItemCollection m_Items = new SelectItemCollection();

        private string m_sMappingFields = string.Empty;

        /// <summary>
        /// 描述相关的inEvent事件信息
        /// </summary>
        private InEventInfo referenceInEvent=new InEventInfo();

        /// <summary>
        /// 描述相关的outEvent事件信息
        /// </summary>
        private ReferenceEvent referenceEvent=new ReferenceEvent();
        #endregion

        #region '构造函数'
        /// <summary>
        /// Sets design-time defaults: a localized caption and name, a 121 by 23 size, a shown
        /// relation label and DisplayType 6. The constructor that takes an EventCondition runs this
        /// first and then overwrites these values.
        /// </summary>
        public DesignComboBox()
        {
            //设置默认文字
            Text = StrategyStudio.UserDesign.Language.Strings.Commbox;
            Name = StrategyStudio.UserDesign.Language.Strings.Commbox;
            // Uses the Name just assigned, so the type name is the same localized string as the
            // default caption.
            base.ControlTypeName = this.Name;
            //设置默认尺寸大小
            Size = new Size(121, 23);
            //默认情况下显示关联控件
            base.hasRelationControl = true;
            this.BackColor = SystemColors.Window;

            // Goes through the overridden DisplayType setter, so SetAttributeProperty already runs
            // during construction and leaves only ComboxChoice browsable among the four
            // type-specific properties.
            this.DisplayType = 6;

        }

        /// <summary>
        /// Chains to the parameterless constructor so the defaults exist before the condition's
        /// values replace them.
        /// </summary>
        public DesignComboBox(EventCondition eventCondition) : this()
        {
            
            // The parent is set from the condition before the node references are stored and
            // before initComboBox reads any values.
            SetControlParent(eventCondition);
            //保存xml节点
            this.eventCondition = eventCondition;
            // Takes over the condition's existing XML node and tree node, so WriteXmlNode writes
            // into them instead of creating a new Condition element.
            an = eventCondition.ObjectXmlNode;
            objectTreeNode = eventCondition.ObjectTreeNode;
            //读取条件
            initComboBox();
        }
        #endregion

        #region '私有方法'

        /// <summary>
        /// 初始化一个下拉列表对象
        /// </summary>
        private void initComboBox()
        {
            #region 获取输入流
            //样式
            class_class = this.eventCondition.Class_class;
            //绑定类型
            this.DisplayType = this.eventCondition.DisplayType;

            // Base properties from the condition are loaded before the combo-specific ones that
            // follow.
            this.InitBaseProperty(this.eventCondition);
            //大小
            bool bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Position");
            // Size and Location share the condition's single "Position" read-only flag, so both
            // are locked or unlocked together.
            DTSTools.SetAttributeReadOnly(this, "Size", bReadyOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", bReadyOnly);
            //字体
            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Font");
            // Font and ForeColor both follow the condition's "Font" flag.
            DTSTools.SetAttributeReadOnly(this, "Font", bReadyOnly);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", bReadyOnly);
            //Visible
            this.Visible = eventCondition.Visible;
            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", bReadyOnly);
            //OutEventField
            this.outEventField = this.eventCondition.OutEventField;
            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "OutEventField");
            DTSTools.SetAttributeReadOnly(this, "OutEventField", bReadyOnly);
            //AllowNull
            this.allowNull = this.eventCondition.AllowNull;
            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "AllowNull");
            DTSTools.SetAttributeReadOnly(this, "AllowNull", bReadyOnly);
            //点击时处理
            this.executeLua = eventCondition.ExecuteLua;
            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", bReadyOnly);

            // This takes the condition's list reference itself. For DisplayType 11 the reference
            // is replaced further down by a new List that holds the same items, so adding or
            // removing items no longer affects the condition's list.
            comboxItemColorList = eventCondition.ComboxItemColorList;
            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ComboxItemColorList");
            DTSTools.SetAttributeReadOnly(this, "ComboxItemColorList", bReadyOnly);

            // Which option source is loaded depends on DisplayType. Per the DisplayType
            // description, 6 is a static list, 11 a special list, 21 and 31 get options from the
            // server (append or replace), and 24 sends an in event. Any other value leaves
            // comboxChoice null and both reference objects at their defaults.
            if (this.DisplayType == 6)
            {
                //当时静态下拉选框时赋值
                this.comboxChoice = this.eventCondition.ComboxChoice;
            }
            //特殊类型
            else if (this.DisplayType == 11)
            {
                //特殊的只读类型下拉框
                this.comboxChoice = this.eventCondition.ComboxChoice;
               
                if (eventCondition.ComboxItemColorList != null)
                {
                    this.comboxItemColorList = new List<ComboxItemColor>(eventCondition.ComboxItemColorList);
                }
            }
            //数据追加
            else if (this.DisplayType == 21 || this.DisplayType == 31)
            {
                // Copies Field, Name and Filter into this control's own ReferenceEvent instead of
                // sharing the condition's object.
                if (eventCondition.ReferenceEvent != null)
                {
                    this.referenceEvent.Field = this.eventCondition.ReferenceEvent.Field;
                    this.referenceEvent.Name = this.eventCondition.ReferenceEvent.Name;
                    this.referenceEvent.Filter = this.eventCondition.ReferenceEvent.Filter;
                }
            }
            //高级下拉，发in
            else if (this.DisplayType == 24)
            {
                if (eventCondition.ReferenceInEvent != null)
                {
                    // Builds a fresh InEventInfo. FieldMap is filled through AddRange of an array
                    // snapshot, so later adds or removes on either list do not affect the other.
                    this.referenceInEvent = new InEventInfo();
                    this.referenceInEvent.PortfolioID = eventCondition.ReferenceInEvent.PortfolioID;
                    this.referenceInEvent.StrategyID = eventCondition.ReferenceInEvent.StrategyID;
                    this.referenceInEvent.VersionID = eventCondition.ReferenceInEvent.VersionID;
                    this.referenceInEvent.EventID = eventCondition.ReferenceInEvent.EventID;
                    this.referenceInEvent.FieldMap.AddRange(eventCondition.ReferenceInEvent.FieldMap.ToArray());
                }
            }

            // These read-only flags are applied whatever the DisplayType is. Whether the
            // properties appear in the grid at all is decided separately by SetAttributeProperty.
            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ComboxChoice");
            DTSTools.SetAttributeReadOnly(this, "ComboxChoice", bReadyOnly);

            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ReferenceEvent");
            DTSTools.SetAttributeReadOnly(this, "ReferenceEvent", bReadyOnly);

            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ReferenceInEvent");
            DTSTools.SetAttributeReadOnly(this, "ReferenceInEvent", bReadyOnly);
            //默认值
            this.value = this.eventCondition.Value;
            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Value");
            DTSTools.SetAttributeReadOnly(this, "Value", bReadyOnly);
            // Value and CtrlEnable are loaded last, each followed by its own read-only flag from
            // the condition.
            this.CtrlEnable = this.eventCondition.CtrlEnable;
            bReadyOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", bReadyOnly);
            #endregion
        }
        #endregion

        #region '保护方法'
        /// <summary>
        /// First hides all four type-specific properties, then shows only those for the current
        /// DisplayType. For example, moving from 11 to 24 hides ComboxChoice and
        /// ComboxItemColorList and shows ReferenceInEvent, while an unknown value such as 0 leaves
        /// all four hidden.
        /// </summary>
        public override void SetAttributeProperty()
        {
            base.SetAttributeProperty();
            DTSTools.SetAttributeBrowsable(this, "ComboxChoice", false);
            DTSTools.SetAttributeBrowsable(this, "ComboxItemColorList", false); 
            DTSTools.SetAttributeBrowsable(this, "ReferenceInEvent", false);
            DTSTools.SetAttributeBrowsable(this, "ReferenceEvent", false);
            if (this.DisplayType == 6)
            {
                //设置属性值的限制
                DTSTools.SetAttributeBrowsable(this, "ComboxChoice", true);
            }
            else if (this.DisplayType == 11)
            {
                DTSTools.SetAttributeBrowsable(this, "ComboxChoice", true);
                DTSTools.SetAttributeBrowsable(this, "ComboxItemColorList", true); 
            }
            //数据追加
            else if (this.DisplayType == 21 || this.DisplayType == 31)
            {
                DTSTools.SetAttributeBrowsable(this, "ReferenceEvent", true);
            }
            //高级下拉，发in
            else if (this.DisplayType == 24)
            {
                DTSTools.SetAttributeBrowsable(this, "ReferenceInEvent", true);
            }
        }
        #endregion

        #region '公共属性'

        /// <summary>
        /// 控件的值
        /// </summary>
        [CategoryAttributes("Appearance")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("控件的值")]
        [DisplayNameArributes("Value")]
        public string Value
        {
            // WriteXmlNode saves this into the condition's Value element, unless the current style
            // class defines Value.
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// 描述相关的inEvent事件信息
        /// </summary>
        [Category("Appearance")]
        [ReadOnly(false)]
        [Description("描述相关的inEvent事件信息")]
        [Browsable(false)]
        [DisplayName("ReferenceInEvent")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public InEventInfo ReferenceInEvent
        {
            // Declared non-browsable; SetAttributeProperty makes it visible only when DisplayType
            // is 24, and WriteXmlNode saves it only for that type.
            get { return referenceInEvent; }
            set { referenceInEvent = value; }
        }

         /// <summary>
        /// 描述相关的outEvent事件信息
        /// </summary>
        [Category("Appearance")]
        [ReadOnly(false)]
        [Description("描述相关的outEvent事件信息")]
        [Browsable(false)]
        [DisplayName("ReferenceEvent")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ReferenceEvent ReferenceEvent
        {
            // Shown in the grid and written to XML only when DisplayType is 21 or 31.
            get { return referenceEvent; }
            set { referenceEvent = value; }
        }

        /// <summary>
        /// Hides the base property with an override so that each assignment also refreshes which
        /// type-specific properties the grid shows.
        /// </summary>
        [Description("6 下拉列表框,11 特殊的下拉框,21 从服务器获取选项的下拉列表框(数据追加),24 改变选项时发in事件的下拉列表框,31 从服务器获取选项的下拉列表框(数据替换)")]
        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayName("DisplayType")]
        [Category("Appearance")]
        public override int DisplayType
        {
            
            get
            {
                return base.DisplayType;
            }
            set
            {
                base.DisplayType = value;
                // Runs after the base value is stored, because SetAttributeProperty reads
                // DisplayType to pick the visible properties.
                this.SetAttributeProperty();
            }
        }

        /// <summary>
        /// 下拉列表过滤配置
        /// </summary>
        [DisplayName("Filtrate")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Description("下拉列表过滤配置")]
        [Browsable(false)]
        public bool Filtrate
        {
            // initComboBox does not load this, so it stays false unless set through this property;
            // WriteXmlNode stores it as "1" or "0".
            get { return filtrate; }
            set { filtrate = value; }
        }

        /// <summary>
        /// 发送时,值是否允许为空
        /// </summary>
        [Category("Appearance")]
        [ReadOnly(false)]
        [Description("发送时,值是否允许为空")]
        [Browsable(false)]
        [DisplayName("AllowNull")]
        public bool AllowNull
        {
            // Comes from the condition's AllowNull in initComboBox; WriteXmlNode stores it as "1"
            // or "0".
            get { return allowNull; }
            set { allowNull = value; }
        }

        /// <summary>
        /// 下拉列表选项配置
        /// </summary>
        [DisplayName("ComboxChoice")]
        [ReadOnly(false)]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("下拉列表选项配置")]
        public string ComboxChoice
        {
            get 
            {
                // Used only for DisplayType 6 and 11: loaded from the condition in initComboBox
                // and written to XML by WriteXmlNode for those types.
                return comboxChoice;
            }
            set
            {
                comboxChoice = value;
            }
        }


        /// <summary>
        /// Declared browsable, but SetAttributeProperty shows it only for DisplayType 11. The
        /// getter returns the stored list itself, so a caller who edits the result edits this
        /// control's list.
        /// </summary>
        [Category("Appearance")]
        [ReadOnly(false)]
        [DisplayName("ComboxItemColor")]
        [Browsable(true)]
        [Description("下拉列表选项颜色配置")]
        public List<ComboxItemColor> ComboxItemColorList
        {
            get { return comboxItemColorList; }
            set { comboxItemColorList = value; }
        }

        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            // The designer may change this control's width but keeps its height fixed.
            get { return SizeStyle.FixedHeight; }
        }   
        [ReadOnly(false)]
        public override Size PreferredSize
        {
            get
            {
                Size psize = base.PreferredSize;
                // Adds 8 pixels to the base preferred height; a base height of 15, for example,
                // gives 23, the default height set in the constructor.
                psize.Height += 8;
                return psize;
            }
        }

        /// <summary>
        /// 样式名称
        /// </summary>
        [ReadOnly(false)]
        [Description("样式名称")]
        [Browsable(true)]
        [DisplayName("Class")]
        [Category("Appearance")]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get
            {
                // Initialised to an empty string and taken from the condition's Class_class by
                // initComboBox.
                return class_class;
            }
            set
            {

                // Work is done only when the name really changes. Both style nodes are looked up
                // and ChangeStyleClass runs before the field is updated, so Class_class still
                // returns the old name while the styles are being swapped.
                if (class_class != value)
                {
                    XmlNode oldXmlNode = Tools.AppendStyleToXml(class_class);
                    XmlNode newXmlNode = Tools.AppendStyleToXml(value);
                    //改变Class属性，触发更改映射关系
                    ChangeStyleClass(oldXmlNode, newXmlNode);
                    class_class = value;
                }
            }
        }

        /// <summary>
        /// Out事件的Field
        /// </summary>
        [ReadOnly(false)]
        [CategoryAttributes("Appearance")]
        [Description("Out事件的Field")]
        [Browsable(true)]
        [DisplayName("OutEventField")]
        public string OutEventField
        {
            // WriteXmlNode writes this only when the element already exists or the value is not
            // empty.
            get { return outEventField; }
            set { outEventField = value; }
        }
        #endregion

        #region '公共方法'
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            //改为Vista效果与原来bs的效果一致

            //由于需要Delete操作,所以绘制边框

            if (VisualStyleRenderer.IsSupported)
            {
                // The disabled look follows CtrlEnable; with visual styles the control is drawn as
                // a text box with a drop-down button on top.
                ComboBoxRenderer.DrawTextBox(g, bounds, !CtrlEnable ? ComboBoxState.Disabled : ComboBoxState.Normal);

                Rectangle drawrect = bounds;

                //删除一个底部多了一个像素
                drawrect.X += drawrect.Width - 18;
                // The button strip is 17 pixels wide, starting 18 pixels before the right edge.
                // For bounds at X 0 with width 121 it covers X 103 to 119, leaving one pixel of
                // border on the right.
                drawrect.Width = 17;
                // Shrinks the button by one pixel at the top and one at the bottom, so it stays
                // inside the text box frame.
                drawrect.Inflate(0, -1);

                ComboBoxRenderer.DrawDropDownButton(g, drawrect, !CtrlEnable ? ComboBoxState.Disabled : ComboBoxState.Normal);
            }
            else
            {

                // Without visual styles the control gets an inset border, a white interior and a
                // classic combo button.
                ControlPaint.DrawBorder(g, bounds, Color.White, ButtonBorderStyle.Inset);
                int width = 18;
                int left = bounds.X + bounds.Width - width;

                // Rectangle is a value type, so this copy keeps the original bounds for the button
                // after bounds is shrunk below.
                Rectangle dir = bounds;

                bounds.Width = bounds.Width - 4;
                bounds.Height = bounds.Height - 4;
                bounds.X = bounds.X + 2;
                bounds.Y = bounds.Y + 2;
                // The white fill is inset 2 pixels on each side; bounds 0,0,121,23 become
                // 2,2,117,19. The fill covers the button area too, and the button is drawn over it
                // afterwards.
                g.FillRectangle(new SolidBrush(Color.White), bounds);

                dir.X = left;
                dir.Width = width;
                dir.Height = dir.Height - 2;
                dir.Y = dir.Y + 1;

                // The button sits in the rightmost 18 pixels, moved down one pixel and made 2
                // pixels shorter; bounds 0,0,121,23 give 103,1,18,21. It is always drawn in the
                // Normal state.
                ControlPaint.DrawComboButton(g, dir, System.Windows.Forms.ButtonState.Normal);
            }
        }

        /// <summary>
        /// 写XML节点到XML对象中
        /// </summary>
        public override void WriteXmlNode()
        {
            // A control created without a condition has no node yet. One is created here together
            // with a matching tree node, so later writes have a place to go.
            XmlHandler xmlHandle = XmlHandler.GetInstance4XML();
            if (an == null)
            {
                an = xmlHandle.XmlDoc.CreateElement("Condition");
                objectTreeNode = new CustomTreeNode("Condition");
                objectTreeNode.XmlNode = an;
            }

            //清空子节点
            objectTreeNode.Nodes.Clear();
            // Shared base properties are written first; the tree node's children were just
            // cleared, so the tree holds only what this write produces.
            base.WriteXmlNode();
            XmlNode newNode = null;
            // The class element is written when a class is set, or when the node already has one;
            // in the second case clearing the class blanks the element instead of leaving the old
            // name.
            if ((this.Class_class != null && this.Class_class != "") || xmlHandle.HasXmlNode(an, "class"))
            {
                newNode = xmlHandle.GetXmlNode(an, "class");
                newNode.InnerText = this.Class_class;
            }
            //获取当前ComboBox样式
            XmlNode currentStyleXmlNode = Tools.AppendStyleToXml(this.Class_class);

            // Only a label-type relation control that is not marked for deletion is written, and
            // it is nested inside this condition node.
            if (relationControl != null && relationControl is DesignLabelRelation && relationControl.ControlState != ControlStates.Delete)
            {
                // When the style class has a Label section, the label gets it as its style node
                // before it writes itself.
                if (currentStyleXmlNode != null && xmlHandle.HasXmlNode(currentStyleXmlNode, "Label"))
                {
                    XmlNode styleXmlNode = xmlHandle.GetXmlNode(currentStyleXmlNode, "Label");
                    relationControl.StyleObjectXmlNode = styleXmlNode;
                }

                relationControl.WriteXmlNode();
                //更改后，无法解析控件
                if (relationControl.ObjectXmlNode.ParentNode == null || !relationControl.ObjectXmlNode.ParentNode.Equals(this.an))
                {
                    // The label's node is appended only when it has no parent or a different one.
                    // AppendChild moves a node from its old parent, so repeated writes do not
                    // attach it twice.
                    an.AppendChild(relationControl.ObjectXmlNode);
                }
            }

            // Each element from here on is written to the condition only when there is no style
            // node or the style lacks that element. Values that the style class supplies therefore
            // stay out of the condition.
            if ((currentStyleXmlNode == null || !xmlHandle.HasXmlNode(currentStyleXmlNode, "Filtrate")))
            {
                newNode = xmlHandle.GetXmlNode(an, "Filtrate");
                newNode.InnerText = filtrate ? "1" : "0";
            }

            // Only the option source that matches the DisplayType is written; types other than 6,
            // 11, 21, 24 and 31 write none of the three.
            if (this.DisplayType == 6 || this.DisplayType == 11)
            {
                if (currentStyleXmlNode == null || !xmlHandle.HasXmlNode(currentStyleXmlNode, "ComboxChoice"))
                {
                    newNode = xmlHandle.GetXmlNode(an, "ComboxChoice");
                    newNode.InnerText = this.comboxChoice;
                    
                }
            }
            else if (this.DisplayType == 24)
            {
                if (currentStyleXmlNode == null || !xmlHandle.HasXmlNode(currentStyleXmlNode, "ReferenceInEvent"))
                {
                    newNode = xmlHandle.GetXmlNode(an, "ReferenceInEvent");
                    // The InEventInfo serialises itself into the element that GetXmlNode returns;
                    // the ReferenceEvent below works the same way for types 21 and 31.
                    this.referenceInEvent.SaveToXml(newNode);
                }

            }
            else if (this.DisplayType == 21 || this.DisplayType == 31)
            {
                if (currentStyleXmlNode == null || !xmlHandle.HasXmlNode(currentStyleXmlNode, "ReferenceEvent"))
                {
                    newNode = xmlHandle.GetXmlNode(an, "ReferenceEvent");
                    this.referenceEvent.SaveToXml(newNode);
                }
            }

            if (currentStyleXmlNode == null || !xmlHandle.HasXmlNode(currentStyleXmlNode, "Value"))
            {
                newNode = xmlHandle.GetXmlNode(an, "Value");
                newNode.InnerText = value;
            }

            if ((currentStyleXmlNode == null || !xmlHandle.HasXmlNode(currentStyleXmlNode, "OutEventField")))
            {
                // An empty field is not written when the element is missing, but an element that
                // already exists is overwritten even when the field is empty.
                if (xmlHandle.HasXmlNode(an, "OutEventField") || outEventField != "")
                {
                    newNode = xmlHandle.GetXmlNode(an, "OutEventField");
                    newNode.InnerText = outEventField;
                }
            }
            if ((currentStyleXmlNode == null || !xmlHandle.HasXmlNode(currentStyleXmlNode, "AllowNull")))
            {
                newNode = xmlHandle.GetXmlNode(an, "AllowNull");
                // Booleans are stored as "1" or "0", the same form that ChangeStyleClass parses
                // with ConvertToInt.
                newNode.InnerText = allowNull ? "1" : "0";

            }
        }

        /// <summary>
        /// 读取对应的控件节点(还没实现)
        /// </summary>
        public override void ReadSubXmlNode()
        {
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public override void SetDefaultValue(object objParam)
        {
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 更改控件中的属性
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Swaps style classes in two passes. For each element the old style defined, the value is
        /// read back from the condition's own element of that name and the property is unlocked.
        /// For each element the new style defines, the value is taken from the style's text and the
        /// property is made read-only. Element names are matched in upper case, both ONCLICK and
        /// EXECUTELUA feed ExecuteLua, and unknown names are ignored. A null node skips its pass.
        /// </summary>
        public void ChangeStyleClass(XmlNode oldXmlNode,XmlNode newXmlNode)
        {
            //改变为CustomNode类型
            XmlHandler xmlHandle = XmlHandler.GetInstance4XML();
            if (oldXmlNode != null)
            {
                if (an == null)
                {
                    // Creates the node the same way WriteXmlNode does, so the first pass has a
                    // condition node to read values from.
                    an = xmlHandle.XmlDoc.CreateElement("Condition");
                    objectTreeNode = new CustomTreeNode("Condition");
                    objectTreeNode.XmlNode = an;
                }
                // First pass: the style's children only name the fields to restore; their values
                // come from the condition node, not from the old style.
                foreach (XmlNode childXmlNode in oldXmlNode.ChildNodes)
                {
                    if (childXmlNode == null)
                    {
                        continue;
                    }
                    string nodeName = childXmlNode.Name.ToUpper();
                    string nodeValue = childXmlNode.InnerText.Trim();
                    if (nodeValue.StartsWith("\n"))
                    {
                        nodeValue = nodeValue.Substring(1);
                    }
                    switch (nodeName)
                    {
                        case "COMBOXCHOICE":
                            XmlNode comboxChoiceXmlNode = xmlHandle.GetXmlNode(an, "ComboxChoice");
                            ComboxChoice = comboxChoiceXmlNode.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "ComboxChoice", false);
                            break;                     
                        case "CTRLENABLE":
                            XmlNode ctrlEnableXmlNode = xmlHandle.GetXmlNode(an, "CtrlEnable");
                            // Only a value that parses as 1 enables the control; any other value,
                            // or text that does not parse, gives 0 and therefore false.
                            this.CtrlEnable = DTSTools.ConvertToInt(ctrlEnableXmlNode.InnerText, 0) == 1 ? true : false;
                            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
                            break;
                        case "DISPLAYTYPE":
                            //举例处理
                            XmlNode displayTypeXmlNode = xmlHandle.GetXmlNode(an, "DisplayType");
                            // If the text does not parse, the result is 0. That matches none of
                            // the type branches in SetAttributeProperty, so all four type-specific
                            // properties end up hidden.
                            DisplayType = DTSTools.ConvertToInt(displayTypeXmlNode.InnerText, 0);
                            DTSTools.SetAttributeReadOnly(this, "DisplayType", false);
                            break;
                        case "ONCLICK":
                        case "EXECUTELUA":
                            XmlNode onClickXmlNode = xmlHandle.GetXmlNode(an, "ExecuteLua");
                            executeLua = onClickXmlNode.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
                            break;
                        case "FONT":
                            CustomTreeNode fontLeaveCustomTreeNode = new CustomTreeNode("Font");
                            XmlNode fontXmlNode = xmlHandle.GetXmlNode(an, "Font");
                            CustomFont customFont = new CustomFont(fontXmlNode, fontLeaveCustomTreeNode);
                            if (customFont != null)
                            {
                                Font = StringHandler.ProcessCustomFont(customFont);
                                ForeColor = customFont.Color;
                            }
                            DTSTools.SetAttributeReadOnly(this, "Font", false);
                            DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
                            break;
                        case "GROUPBOXNAME":
                            XmlNode comboBoxNameXmlNode = xmlHandle.GetXmlNode(an, "GroupBoxName");
                            this.GroupBoxName = comboBoxNameXmlNode.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
                            break;
                        case "POSITION":
                            CustomTreeNode positionLeaveCustomTreeNode = new CustomTreeNode("Position");
                            XmlNode positionXmlNode = xmlHandle.GetXmlNode(an, "Position");
                            // Size and Location are applied only when the position contains them,
                            // but both are unlocked either way.
                            Position position = new Position(positionXmlNode, positionLeaveCustomTreeNode);
                            if (position != null)
                            {
                                if (position.Size != null)
                                {
                                    Size = new Size(position.Size.W, position.Size.H);
                                }
                                if (position.Upleft != null)
                                {
                                    Location = new Point(position.Upleft.X, position.Upleft.Y);
                                }
                            }
                            DTSTools.SetAttributeReadOnly(this, "Size", false);
                            DTSTools.SetAttributeReadOnly(this, "Location", false);
                            break;
                        case "NAME":
                            XmlNode nameXmlNode = xmlHandle.GetXmlNode(an, "Name");
                            Name = nameXmlNode.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "Name", false);
                            break;
                        case "OUTEVENTFIELD":
                            XmlNode outEventFieldXmlNode = xmlHandle.GetXmlNode(an, "OutEventField");
                            OutEventField = outEventFieldXmlNode.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "OutEventField", false);
                            break;
                        case "PANELNAME":
                            XmlNode pannelNameXmlNode = xmlHandle.GetXmlNode(an, "PanelName");
                            // The field is assigned directly rather than through a property.
                            this.panelName = pannelNameXmlNode.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "PanelName", false);
                            break;
                        case "TABPAGEINDEX":
                            XmlNode tabPageXmlNode = xmlHandle.GetXmlNode(an, "TabPageIndex");
                            TabPageIndex = tabPageXmlNode.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                            break;
                        case "Label":
                            XmlNode labelXmlNode = xmlHandle.GetXmlNode(an, "Label");
                            CustomTreeNode labelLeaveCustomTreeNode = new CustomTreeNode("Label");
                            CommonProperty labelProperty = new CommonProperty(labelXmlNode, labelLeaveCustomTreeNode);
                            if (labelProperty != null)
                            {
                                Text = labelProperty.DisplayName;
                            }
                            DTSTools.SetAttributeReadOnly(this, "Text", false);
                            break;
                        case "VALUE":
                            XmlNode valueXmlNode = xmlHandle.GetXmlNode(an, "Value");
                            Value = valueXmlNode.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "Value", false);
                            break;
                        case "VISIBLE":
                            XmlNode visibleXmlNode = xmlHandle.GetXmlNode(an, "Visible");
                            this.Visible = DTSTools.ConvertToInt(visibleXmlNode.InnerText, 0) == 1 ? true : false;
                            DTSTools.SetAttributeReadOnly(this, "Visible", false);
                            break;
                        default: break;
                    }
                }
            }

            if (newXmlNode != null)
            {
                // Second pass: values come from the new style's own child elements, after trimming
                // and removing a leading newline.
                foreach (XmlNode childXmlNode in newXmlNode.ChildNodes)
                {
                    if (childXmlNode == null)
                    {
                        continue;
                    }
                    string nodeName = childXmlNode.Name.ToUpper();
                    string nodeValue = childXmlNode.InnerText.Trim();
                    if (nodeValue.StartsWith("\n"))
                    {
                        nodeValue = nodeValue.Substring(1);
                    }
                    switch (nodeName)
                    {
                        case "COMBOXCHOICE":
                            ComboxChoice = nodeValue;
                            DTSTools.SetAttributeReadOnly(this, "ComboxChoice", true);
                            break;
                        case "CTRLENABLE":
                            this.CtrlEnable = DTSTools.ConvertToInt(nodeValue, 0) == 1 ? true : false;
                            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                            break;
                        case "DISPLAYTYPE":
                            //举例处理
                            DisplayType = DTSTools.ConvertToInt(nodeValue, 6);
                            DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
                            break;
                        case "ONCLICK":
                        case "EXECUTELUA":
                            executeLua = nodeValue;
                            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                            break;
                        case "FONT":
                            CustomTreeNode fontLeaveCustomTreeNode = new CustomTreeNode("Font");
                            // Unlike the first pass, the font is built from the style's child
                            // element rather than from the condition's Font element.
                            CustomFont customFont = new CustomFont(childXmlNode, fontLeaveCustomTreeNode);
                            if (customFont != null)
                            {
                                Font = StringHandler.ProcessCustomFont(customFont);
                                ForeColor = customFont.Color;
                            }
                            DTSTools.SetAttributeReadOnly(this, "Font", true);
                            DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                            break;
                        case "GROUPBOXNAME":
                            GroupBoxName = nodeValue;
                            DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                            break;
                        case "POSITION":
                            CustomTreeNode positionLeaveCustomTreeNode = new CustomTreeNode("Position");
                            Position position = new Position(childXmlNode, positionLeaveCustomTreeNode);
                            if (position != null)
                            {
                                if (position.Size != null)
                                {
                                    Size = new Size(position.Size.W, position.Size.H);
                                }
                                if (position.Upleft != null)
                                {
                                    Location = new Point(position.Upleft.X, position.Upleft.Y);
                                }
                            }
                            // Both properties are locked even when the style's position gives only
                            // a size or only a location.
                            DTSTools.SetAttributeReadOnly(this, "Size", true);
                            DTSTools.SetAttributeReadOnly(this, "Location", true);
                            break;
                        case "NAME":
                            Name = nodeValue;
                            DTSTools.SetAttributeReadOnly(this, "Name", true);
                            break;
                        case "OUTEVENTFIELD":
                            OutEventField = nodeValue;
                            DTSTools.SetAttributeReadOnly(this, "OutEventField", true);
                            break;
                        case "PANELNAME":
                            this.panelName = nodeValue;
                            DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                            break;
                        case "TABPAGEINDEX":
                            TabPageIndex = nodeValue;
                            DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                            break;
                        case "Label":
                            CustomTreeNode labelLeaveCustomTreeNode = new CustomTreeNode("Label");
                            CommonProperty labelProperty = new CommonProperty(childXmlNode, labelLeaveCustomTreeNode);
                            if (labelProperty != null)
                            {
                                Text = labelProperty.DisplayName;
                            }
                            DTSTools.SetAttributeReadOnly(this, "Text", true);
                            break;
                        case "VALUE":
                            Value = nodeValue;
                            DTSTools.SetAttributeReadOnly(this, "Value", true);
                            break;
                        case "VISIBLE":
                            // As in the first pass, only a value of 1 makes the control visible,
                            // and the property is then locked.
                            this.Visible = DTSTools.ConvertToInt(nodeValue, 0) == 1 ? true : false;
                            DTSTools.SetAttributeReadOnly(this, "Visible", true);
                            break;
                        default: break;
                    }
                }
            }
        }
        #endregion
    }
}
