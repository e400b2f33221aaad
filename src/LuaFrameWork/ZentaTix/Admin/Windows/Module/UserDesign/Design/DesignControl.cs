/*
 * Abstract base for controls placed on a design surface. Each control keeps its bounds relative to
 * a parent DesignControl and converts to absolute coordinates through Bounds. Sizes are normalised
 * by FormatSize from the subclass's SizeStyle and a measured text size. A control is loaded from
 * an EventCondition by InitBaseProperty and SetControlParent. It is drawn by Paint(Graphics),
 * which fills the background and then hands the absolute rectangle to the subclass. WriteXmlNode
 * writes the same properties back into the control's XML node.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    [Serializable]
    public abstract class DesignControl 
        : global::UserDesign.SMGui.Common.IXmlObject
	{

        #region 构造函数
        /// <summary>
        /// Smallest width and height, in pixels, that FormatSize allows.
        /// </summary>
        public const int MINIMUM = 12;

        protected bool m_isSelected;

        /// <summary>
        /// Child controls. The RelationControl setter adds to and removes from this list on the
        /// parent.
        /// </summary>
        private List<DesignControl> controls = new List<DesignControl>();

        protected int m_ControlID;

        protected bool m_IsVisible = true;        

        /// <summary>
        /// -1 means no display type, and WriteXmlNode then writes no DisplayType element. The
        /// values 5 and 19 switch off size normalisation in the Size setter.
        /// </summary>
        protected int m_DisplayType = -1;

        protected string executeLua = string.Empty;

        protected ControlStates m_ControlState = ControlStates.Edit;

        /// <summary>
        /// Holds the raw width and height, in that order, when a loaded position had a zero
        /// dimension. While it is non-empty, Paint draws nothing and WriteXmlNode writes these
        /// numbers instead of Size.
        /// </summary>
        protected List<int> logicSize = new List<int>();

        protected bool controlEnable = true;

        protected bool hasRelationControl = false;

        protected DesignControl relationControl;

        /// <summary>
        /// Grouping names loaded by SetControlParent. WriteXmlNode writes each one only when it is
        /// non-empty or its element already exists.
        /// </summary>
        protected string groupBoxName = string.Empty;
        protected string panelName = string.Empty;
        protected string tabPageIndex = string.Empty;

        /// <summary>
        /// When set and not in the Delete state, controlBounds is read as an offset from this
        /// parent's absolute location.
        /// </summary>
        private DesignControl parent = null;

        /// <summary>
        /// Not set by the constructor, so it keeps its default value until a subclass or caller
        /// assigns BackColor.
        /// </summary>
        protected Color controlBackColor;
        protected Color controlForeColor;
        protected Font controlFont;
        /// <summary>
        /// Location is relative to the parent; see Bounds for the absolute form.
        /// </summary>
        protected Rectangle controlBounds;
        protected string controlName;
        protected string controlText;
        protected int cutOrCopy;
        protected string controlTypeName;

        public DesignControl()
        {
            this.controlForeColor = SystemColors.ControlText;
            this.controlFont = SystemFonts.DialogFont;
            this.controlBounds = Rectangle.Empty;
            this.controlName = string.Empty;
            this.controlText = string.Empty;
            this.controlEnable = true;
        }
        #endregion

        #region properity

        [Browsable(false)]
        [ReadOnly(false)]
        public DesignControl Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }
        
        
        [Browsable(false)]
        [ReadOnly(false)]
        public List<DesignControl> Controls
        {
            get { return this.controls; }
            set { this.controls = value; }
        }         
        [Browsable(false)]
        [ReadOnly(true)]
        [CategoryAttributes("Appearance")]
        [DisplayNameArributes("DisplayType")]
        [DescriptionArributes("控件的类型")]
        public virtual int DisplayType
        {
            get { return this.m_DisplayType; }
            set { this.m_DisplayType = value; }
        }

        [Editor(typeof(Dialogs.LuaScriptUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Appearance")]
        [DisplayNameArributes("ExecuteLua")]
        [DescriptionArributes("执行Lua脚本的函数")]
        public virtual string ExecuteLua
        {
            get
            {
                return executeLua;
            }
            set
            {                
                executeLua = value;
            }
        }     


        [Browsable(false)]
        [ReadOnly(false)]
        public ControlStates ControlState
        {
            get
            {
                return this.m_ControlState;
            }
            set
            {
                this.m_ControlState = value;
            }
        }


        [Browsable(false)]
        [ReadOnly(false)]
        [CategoryAttributes("Appearance")]
        [DisplayNameArributes("BackColor")]
        [DescriptionArributes("控件的背景色")]
        public virtual Color BackColor
        {
            get { return this.controlBackColor; }
            set
            {
                if (this.controlBackColor != value)
                {
                    this.controlBackColor = value;
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Appearance")]
        [DisplayNameArributes("ForeColor")]
        [Description("字体颜色")]
        public virtual Color ForeColor
        {
            get { return this.controlForeColor; }
            set
            {
                if (this.controlForeColor != value)
                {
                    this.controlForeColor = value;
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Appearance")]
        [DisplayNameArributes("Font")]
        [Description("字体")]
        public virtual Font Font
        {
            get { return this.controlFont; }
            set
            {
                if (this.controlFont != value)
                {
                    this.controlFont = value;                       
                }
            }
        }

        /// <summary>
        /// Absolute rectangle on the design surface, worked out up the parent chain because each
        /// parent's Bounds adds its own parent's offset.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        public virtual Rectangle Bounds
        {
            get
            {
                // A parent marked Delete is ignored, so the stored rectangle is returned as if
                // absolute. Example: parent absolute at (100,50), stored location (10,20), result
                // (110,70).
                if (parent != null && parent.ControlState != ControlStates.Delete)
                {
                    Rectangle r = new Rectangle(controlBounds.Location, controlBounds.Size);
                    r.Offset(parent.Bounds.Location);
                    return r;
                }
                else
                    return this.controlBounds;
            }
            set
            {
                // Unlike the Size setter, this path always formats the size, whatever the
                // DisplayType is.
                value.Size = this.FormatSize(value.Size);
                if (parent != null && parent.ControlState != ControlStates.Delete)
                {
                    Point parentLocation = parent.Bounds.Location;
                    // Converts back to parent-relative: setting (110,70) under a parent at
                    // (100,50) stores (10,20).
                    value.Offset(-parentLocation.X, -parentLocation.Y);
                }
                // BoundsChanged fires only when the stored rectangle actually differs.
                if (this.controlBounds != value)
                {
                    this.controlBounds = value;
                    this.OnBoundsChanged(new EventArgs());
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Layout")]
        [DisplayNameArributes("Location")]
        [Description("位置属性")]
        public virtual Point Location
        {
            // Reads and writes the parent-relative position directly, with no parent offset,
            // unlike Bounds.
            get { return this.controlBounds.Location; }
            set
            {
                if (this.controlBounds.Location != value)
                {
                    controlBounds.Location = value;
                    this.OnBoundsChanged(new EventArgs());
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Layout")]
        [DisplayNameArributes("Size")]
        [Description("大小")]
        public virtual Size Size
        {
            get { return this.controlBounds.Size; }
            set
            {
                //设置宽度、高度、时间轴等不更改控件大小
                if(DisplayType!=5 && DisplayType!=19)
                    value = this.FormatSize(value);

                // For DisplayType 5 or 19 the value is stored as given, so it may be below
                // MINIMUM.
                if (this.controlBounds.Size != value)
                {
                    this.controlBounds.Size  = value;
                    this.OnBoundsChanged(new EventArgs());
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Default")]
        [DisplayNameArributes("Name")]
        [Description("名字")]
        public virtual string Name
        {
            get { return this.controlName; }
            set
            {
                if (this.controlName != value)
                {
                    this.controlName = value;
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Appearance")]
        [DisplayNameArributes("Text")]
        [Description("Control Text")]
        public virtual string Text
        {
            get { return this.controlText; }
            set
            {
                if (this.controlText != value)
                {
                    // Re-applying the current size lets FormatSize pick up the preferred size of
                    // the new text for fixed dimensions.
                    this.controlText = value;
                    this.ResetBounds();
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Action")]
        [DisplayNameArributes("CtrlEnable")]
        [Description("Control Enable")]
        public virtual bool CtrlEnable
        {
            get
            {
                return this.controlEnable;
            }
            set { this.controlEnable = value; }
        }        
        
        [Browsable(false)]
        [ReadOnly(false)]
        public virtual Size PreferredSize
        {
            // Measures the text in the control's font by asking a temporary WinForms Label for its
            // preferred size. A new Label is created on every read.
            get
            {
                Label label = new Label();
                label.Font = this.Font;
                label.Text = this.Text;
                return label.PreferredSize;
            }
        }
        
        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Action")]
        [DisplayNameArributes("Visible")]
        [Description("是否可见")]
        public bool Visible
        {
            get
            {
                return this.m_IsVisible;
            }
            set
            {
                this.m_IsVisible = value;
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public bool IsSelected
        {
            get
            {
                return this.m_isSelected;
            }
            set
            {
                this.m_isSelected = value;
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        public bool HasRelationControl
        {
            get
            {
                return hasRelationControl;
            }
            set
            {
                hasRelationControl = value;
            }
        }

        /// <summary>
        /// Returns HasRelationControl unless a subclass overrides it.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        public virtual bool IsShowRelationControl
        {
            get
            {
                return hasRelationControl;
            }
        }

        /// <summary>
        /// Assigning a relation control moves it beside this control. It is taken out of its old
        /// parent's children and placed under this control's parent. A control that was replaced
        /// earlier keeps its current parent.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        public DesignControl RelationControl
        {
            get
            {
                return relationControl;
            }
            set
            {
                if (relationControl != value)
                {
                    relationControl = value;

                    if (relationControl != null)
                    {
                        if (relationControl.Parent != null)
                        {
                            // Uses the private list directly, which is allowed because both
                            // objects are DesignControl instances.
                            if (relationControl.Parent.controls.Contains(relationControl))
                            {
                                relationControl.Parent.controls.Remove(relationControl);
                            }
                            relationControl.Parent = null;
                        }

                        // If this control has no parent, the relation control ends up with no
                        // parent and in no child list.
                        relationControl.Parent = this.parent;

                        // The Contains check keeps the relation control from being added twice.
                        if (this.parent != null && !parent.controls.Contains(relationControl))
                        {
                            parent.Controls.Add(relationControl);
                        }
                    }
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Group")]
        [DisplayNameArributes("GroupBoxName")]
        [Description("控件属于哪个groupBox,对应displayType为16的控件的value.")]
        public virtual string GroupBoxName
        {
            get { return groupBoxName; }
            set { groupBoxName = value; }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Group")]
        [DisplayNameArributes("PanelName")]
        [Description("PanelName,控件属于哪个Panel")]
        public virtual string PanelName
        {
            get { return panelName; }
            set { panelName = value; }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [CategoryAttributes("Group")]
        [DisplayNameArributes("TabPageIndex")]
        [Description("TabPageIndex,控件属于哪个TabControl")]
        public virtual string TabPageIndex
        {
            get { return tabPageIndex; }
            set { tabPageIndex = value; }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public int CutOrCopy
        {
            get { return this.cutOrCopy; }
            set { this.cutOrCopy = value; }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public string ControlTypeName
        {
            get { return controlTypeName; }
            set { controlTypeName = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Flags checked by FormatSize: FixedHeight and FixedWidth replace that dimension with the
        /// preferred text size.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        public abstract SizeStyle SizeStyle
        {
            get;
        }
        
        /// <summary>
        /// Receives the absolute Bounds after the base class has filled it with BackColor.
        /// </summary>
        protected abstract void Paint(Graphics g, Rectangle bounds); 
                    
        /// <summary>
        /// Copies only the three grouping names; name, position and font come from
        /// InitBaseProperty.
        /// </summary>
        public virtual void SetControlParent(global::UserDesign.SMGui.Common.EventCondition eventCondition)
        {
            this.groupBoxName = eventCondition.GroupBoxName;
            this.panelName = eventCondition.PanelName;
            this.tabPageIndex = eventCondition.TabPageIndex;
        }

        /// <summary>
        /// A hit test in absolute coordinates. A hit also marks the control selected, and a miss
        /// leaves IsSelected unchanged.
        /// </summary>
        public virtual bool Contains(Point pt)
        {
            if (this.Bounds.Contains(pt))
            {
                this.IsSelected = true;
                return true;
            }
            else
                return false;
        }
        
        public void Paint(Graphics g)
        {
            // A control loaded with a zero width or height is not drawn at all.
            if (logicSize.Count > 0)
                return;

            using (Brush brush = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(brush, this.Bounds);
            }
            this.Paint(g, this.Bounds);
        }

        public event EventHandler BoundsChanged;

        /// <summary>
        /// Raised by the Bounds, Location and Size setters after a change.
        /// </summary>
        protected virtual void OnBoundsChanged(EventArgs e)
        {
            if (BoundsChanged != null)
            {
                BoundsChanged(this, e);
            }
        }

        /// <summary>
        /// Fixed dimensions are replaced first, then each dimension is raised to at least MINIMUM.
        /// Example with FixedHeight, preferred size (40,15) and a request of (5,100): height
        /// becomes 15, width 5 rises to 12, giving (12,15).
        /// </summary>
        private Size FormatSize(Size size)
        {
            Size defSize = this.PreferredSize;

            if ((this.SizeStyle & SizeStyle.FixedHeight) == SizeStyle.FixedHeight)
            {
                size.Height = defSize.Height;
            }
            // The minimum is checked after the fixed height, so a preferred height below 12 still
            // ends up as 12.
            if (size.Height < MINIMUM)
            {
                size.Height = MINIMUM;
            }

            if ((this.SizeStyle & SizeStyle.FixedWidth) == SizeStyle.FixedWidth)
            {
                size.Width = this.PreferredSize.Width;
            }
            if (size.Width < MINIMUM)
            {
                size.Width = MINIMUM;
            }
            return size;
        }

        /// <summary>
        /// Assigning the current size to itself runs the Size setter again, so FormatSize
        /// re-evaluates it. BoundsChanged fires only if the result differs.
        /// </summary>
        private void ResetBounds()
        {
            Size s = this.Size;
            this.Size = s;    
        }

        /// <summary>
        /// Hook for subclasses; the base does nothing.
        /// </summary>
        public virtual void SetAttributeProperty() { }

        /// <summary>
        /// Loads name, position and font from an EventCondition. Each section is skipped when its
        /// part of the condition is null.
        /// </summary>
        public void InitBaseProperty(global::UserDesign.SMGui.Common.EventCondition eventCondition)
        {
            this.Name = eventCondition.Name;
            #region location and size
            if (eventCondition.Position != null)
            {
                if (eventCondition.Position.Size != null)
                {

                    // A zero width or height is kept as a logical size and Size is left untouched.
                    // Example: W=0, H=30 stores [0,30] and the control is neither resized nor
                    // painted.
                    if (eventCondition.Position.Size.W == 0 || eventCondition.Position.Size.H == 0)
                    {
                        logicSize.Clear();
                        logicSize.Add(eventCondition.Position.Size.W);
                        logicSize.Add(eventCondition.Position.Size.H);
                    }
                    else
                    {
                        // Goes through the Size setter, so the loaded size is normalised unless
                        // DisplayType is 5 or 19.
                        this.Size = new Size(eventCondition.Position.Size.W, eventCondition.Position.Size.H);
                    }
                }
                if (eventCondition.Position.Upleft != null)
                {
                    // Treated as parent-relative because Location does not apply the parent
                    // offset.
                    this.Location = new Point(eventCondition.Position.Upleft.X, eventCondition.Position.Upleft.Y);
                }
            }
            #endregion
            #region Font
            if (eventCondition.Font != null)
            {
                // Italic and bold are combined as flags; with neither set the font is regular.
                FontStyle fStyle = FontStyle.Regular;
                if (eventCondition.Font.Italic == true)
                    fStyle |= FontStyle.Italic;
                if (eventCondition.Font.Bold == true)
                    fStyle |= FontStyle.Bold;

                this.Font = new Font(eventCondition.Font.Type, (float)eventCondition.Font.Size, fStyle);
                Color _ForeColor = eventCondition.Font.Color;
                this.ForeColor = eventCondition.Font.Color;
            }
            #endregion
        }

        /// <summary>
        /// Looks at the parent's own Visible flag only; this control's flag is used only when it
        /// has no parent.
        /// </summary>
        public virtual bool ParentIsVisible()
        {
            if (parent == null)
            {
                return this.Visible;
            }
            else
            {
                return parent.Visible;
            }
        }        

        #endregion

        #region override IXmlObject

        /// <summary>
        /// Writes this control's properties into m_XmlNode through the shared XmlHandler. Optional
        /// text elements follow one pattern: they are written when they have a value or when the
        /// element already exists, so a cleared value overwrites stale text instead of leaving it
        /// behind.
        /// </summary>
        public override void WriteXmlNode()
        {
            global::UserDesign.SMGui.Common.XmlHandler xmlHandler = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML();
            XmlDocument xmlDoc = xmlHandler.XmlDoc;
            XmlNode newNode = null;
            if ((this.Name != null && Name != string.Empty) || xmlHandler.HasXmlNode(m_XmlNode, "Name"))
            {
                newNode = xmlHandler.GetXmlNode(this.m_XmlNode, "Name");
                newNode.InnerText = Name;
            }
            if (this.ExecuteLua != "" || xmlHandler.HasXmlNode(this.m_XmlNode, "ExecuteLua"))
            {
                newNode = xmlHandler.GetXmlNode(this.m_XmlNode, "ExecuteLua");
                newNode.InnerText = executeLua;
            }


            #region location and size
            // Fetches the current Position element so that it can be swapped for a freshly built
            // one below.
            newNode = xmlHandler.GetXmlNode(this.m_XmlNode, "Position");

            XmlNode newNode_Position = xmlDoc.CreateElement("Position");
            XmlNode newNode_Position_Upleft = xmlDoc.CreateElement("Upleft");
            XmlNode newNode_Position_Upleft_X = xmlDoc.CreateElement("X");
            XmlNode newNode_Position_Upleft_Y = xmlDoc.CreateElement("Y");
            XmlNode newNode_Position_Size = xmlDoc.CreateElement("Size");
            XmlNode newNode_Position_Size_H = xmlDoc.CreateElement("H");
            XmlNode newNode_Position_Size_W = xmlDoc.CreateElement("W");

            

            // The written position is the parent-relative Location, matching how InitBaseProperty
            // reads it back.
            newNode_Position_Upleft_X.InnerText = Location.X.ToString();
            newNode_Position_Upleft_Y.InnerText = Location.Y.ToString();
            // A control loaded with a zero dimension writes back its original logical numbers, not
            // the normalised Size.
            if (logicSize.Count > 0)
            {
                newNode_Position_Size_H.InnerText = logicSize[1].ToString();
                newNode_Position_Size_W.InnerText = logicSize[0].ToString();
            }
            else
            {
                newNode_Position_Size_H.InnerText = Size.Height.ToString();
                newNode_Position_Size_W.InnerText = Size.Width.ToString();
            }

            newNode_Position.AppendChild(newNode_Position_Upleft);
            newNode_Position.AppendChild(newNode_Position_Size);

            newNode_Position_Upleft.AppendChild(newNode_Position_Upleft_X);
            newNode_Position_Upleft.AppendChild(newNode_Position_Upleft_Y);

            newNode_Position_Size.AppendChild(newNode_Position_Size_H);
            newNode_Position_Size.AppendChild(newNode_Position_Size_W);

            // XmlNode.ReplaceChild requires the fetched Position node to be a child of m_XmlNode,
            // and it throws otherwise.
            this.m_XmlNode.ReplaceChild(newNode_Position, newNode);

            #endregion

            #region Visible

            // Visible is written as "1" or "0", and only when hidden or already present, so
            // visible controls get no element by default.
            if (!Visible  || xmlHandler.HasXmlNode(this.m_XmlNode, "Visible"))
            {
                newNode = xmlHandler.GetXmlNode(this.m_XmlNode, "Visible");
                newNode.InnerText = Visible ? "1" : "0";
            }           

            #endregion

            #region CtrlEnable

            // Written on every save, whatever its value.
            newNode = xmlHandler.GetXmlNode(this.m_XmlNode, "CtrlEnable");
            newNode.InnerText = this.CtrlEnable ? "1" : "0";

            #endregion

            #region DisplayType
            if (m_DisplayType > -1)
            {
                newNode = xmlHandler.GetXmlNode(this.m_XmlNode, "DisplayType");
                newNode.InnerText = this.m_DisplayType.ToString();
            }
            #endregion
            #region GroupName
            // The null check uses the field while the comparison uses the property; both read the
            // same value.
            if ((this.groupBoxName != null && this.GroupBoxName != string.Empty) || xmlHandler.HasXmlNode(this.m_XmlNode, "GroupBoxName"))
            {
                newNode = xmlHandler.GetXmlNode(this.m_XmlNode, "GroupBoxName");
                newNode.InnerText = GroupBoxName;
            }           
            #endregion

            #region PanelName
            if ((this.panelName != null && this.panelName != string.Empty) || xmlHandler.HasXmlNode(this.m_XmlNode, "PanelName"))
            {
                newNode = xmlHandler.GetXmlNode(this.m_XmlNode, "PanelName");
                newNode.InnerText = panelName;
            }
            #endregion
            #region TabPageIndex
            if ((this.tabPageIndex != null && this.tabPageIndex != string.Empty) || xmlHandler.HasXmlNode(this.m_XmlNode, "TabPageIndex"))
            {
                newNode = xmlHandler.GetXmlNode(this.m_XmlNode, "TabPageIndex");
                newNode.InnerText = this.TabPageIndex;
            }
            #endregion
        }

        #endregion

    }
}
