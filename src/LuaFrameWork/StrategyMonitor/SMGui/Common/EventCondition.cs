/*
 * Holds the settings of one form control as read from an XML element. The constructor that takes a
 * node stores that element and an owning GUID, then calls ReadSubXmlNode, which fills the fields
 * from the element's children. ReadSubXmlNode first finds the display type, then walks every child
 * again, turning known element names into field values or into child objects built from the same
 * node and GUID. When BaseForm.OptimizeFlag is set it also removes, in place, child elements that
 * are empty, hold a default value or don't apply to the current display type. For display types 21
 * and 31 it also registers the instance with the part found through the GUID, and the rest of the
 * members are property accessors, many tagged for a PropertyGrid.
 */
using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// Each instance is tied to one XML element and to the objectGuid it was created with, and that
    /// same GUID is handed to every child object it builds from a sub-element.
    /// </summary>
    [Serializable]
    public class EventCondition : IXmlObject
    {
        /// <summary>
        /// 事件ID
        /// </summary>
        private string objectGuid = string.Empty;

        /// <summary>
        /// 控件唯一表示
        /// </summary>
        private string controlName = string.Empty;

        /// <summary>
        /// 数据控件的数据源
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// 默认值
        /// </summary>
        private string value = string.Empty;

        /// <summary>
        /// 文本框是否可见
        /// </summary>
        private Boolean visible=true;

        /// <summary>
        /// 文本框是否可编辑
        /// </summary>
        private Boolean ctrlEnable=true;

        /// <summary>
        /// 响应对象
        /// </summary>
        private string applyObject = string.Empty;
            
        /// <summary>
        /// 设置的属性
        /// </summary>
        private string property = string.Empty;
        
        /// <summary>
        /// 选中的图像或表格
        /// </summary>
        private string applyObjectScope = string.Empty;

        /// <summary>
        /// 显示名称
        /// </summary>
        private string displayName = string.Empty;

        /// <summary>
        /// 对应的Tab索引
        /// </summary>
        private string tabPageIndex = string.Empty;

        /// <summary>
        /// 允许空值
        /// </summary>
        private Boolean allowNull = true;

        /// <summary>
        /// 格式化类型
        /// </summary>
        private string formatType = string.Empty;

        /// <summary>
        /// 正则表达式
        /// </summary>
        private string regularExpression = string.Empty;

        /// <summary>
        /// 错误信息
        /// </summary>
        private string errorMessage = string.Empty;

        /// <summary>
        /// 背景色
        /// </summary>
        private Color backColor = Color.Empty;

        /// <summary>
        /// 前景色
        /// </summary>
        private Color foreColor = Color.Empty;

        /// <summary>
        /// 最大长度
        /// </summary>
        private int maxLength = -1;

        /// <summary>
        /// 图片相对路径
        /// </summary>
        private string src = string.Empty;

        /// <summary>
        /// 图片尺寸模型
        /// </summary>
        private string sizeMode = string.Empty;

        /// <summary>
        /// 组框名称
        /// </summary>
        private string groupBoxName = string.Empty;

        /// <summary>
        /// 页大小
        /// </summary>
        private int pageSize = 1000;

        /// <summary>
        /// 是否自动大小
        /// </summary>
        private Boolean autoSize = true;

        /// <summary>
        /// 脚本字符串
        /// </summary>
        private string onClick = string.Empty; 

        /// <summary>
        /// 面板名称
        /// </summary>
        private string panelName = string.Empty;

        /// <summary>
        /// 边框类型
        /// </summary>
        private int borderStyle = -1;

        /// <summary>
        /// 买入价事件处理入口
        /// </summary>
        private string onPrice = string.Empty;

        /// <summary>
        /// 买入量事件处理入口
        /// </summary>
        private string onQuantity = string.Empty;

        /// <summary>
        /// 密码特征
        /// </summary>
        private string passwordChar = string.Empty;

        /// <summary>
        /// Label属性类
        /// </summary>
        [Browsable(false)]
        private CommonProperty label;
        /// <summary>
        /// 控件的类型，转换成整数值，对应tblDataControl表中的id
        /// </summary>
        private int displayType;

        /// <summary>
        /// 下拉菜单won选项列表
        /// </summary>
        private List<ComboxItemColor> comboxItemColorList;

        /// <summary>
        /// 位置
        /// </summary>
        private Position position;

        /// <summary>
        /// 设置Spin控件的属性
        /// </summary>
        private SpinProperty spinProperty;

        /// <summary>
        /// 设置CheckBox控件属性
        /// </summary>
        private CheckBoxProperty checkBoxProperty;

        /// <summary>
        /// 设置TabPage控件的属性
        /// </summary>
        private List<CustomTabPageInfo> tabPageInfo;

        /// <summary>
        /// 参考内事件
        /// </summary>
        private InEventInfo referenceInEvent;

        /// <summary>
        /// 参考事件
        /// </summary>
        private ReferenceEvent referenceEvent;

        /// <summary>
        /// 设置字体类
        /// </summary>
        private CustomFont font;

        /// <summary>
        /// 设置人民币大写提示框
        /// </summary>
        private Boolean showRMB;

        /// <summary>
        /// 文字排列方向
        /// </summary>
        private System.Windows.Forms.HorizontalAlignment textAlign;

        /// <summary>
        /// 下拉菜单数据过滤
        /// </summary>
        private Boolean filtrate;

        /// <summary>
        /// 是否支持下Bit
        /// </summary>
        private Boolean subBit;

        /// <summary>
        /// 根据值变颜色
        /// </summary>
        private Boolean modifyColorByZero;
        /// <summary>
        /// 提示ID
        /// </summary>
        private string tipID;

        #region 组件
        /// <summary>
        /// 切换组件
        /// </summary>
        private SMLibrary.SMGui.Common.RadioButtonProperty radionButtonProperty;
        #endregion

        #region JSDog
        /// <summary>
        /// Taken as trimmed text from OUTEVENTFIELD. No display-type rule applies to it, so under
        /// OptimizeFlag its element is removed only when empty.
        /// </summary>
        private string outEventField;

        /// <summary>
        /// Set from ALWAYSEQUALS and true only when the text converts to 1. Under OptimizeFlag the
        /// element is kept only when the display type is 30 and the value is true.
        /// </summary>
        private Boolean alwaysEquals;

        /// <summary>
        /// True only when DOCKSTYLEFILL converts to 1. It is read independently of dockStyleType,
        /// which comes from a separate DOCKSTYLE element.
        /// </summary>
        private Boolean dockStyleFill;

        /// <summary>
        /// Stays DockStyle.None, the enum's zero value, when no DOCKSTYLE element exists, and any
        /// unrecognised DOCKSTYLE text also maps to None.
        /// </summary>
        private DockStyle dockStyleType;

        /// <summary>
        /// 设置温度显示控件
        /// </summary>
        private LuaFrameWork.SMGui.Common.TemperatureProperty temperatureProperty;

        #endregion
        #region 下拉框筛选
        /// <summary>
        /// Set from BRINGTOFRONT and true only for text that converts to 1. No display-type rule
        /// prunes its element.
        /// </summary>
        private bool bringToFront;
        #endregion

        /// <summary>
        /// 控件 tab order 值
        /// </summary>
        private Int32 m_controlTabIndex;
        #region gradientColor
        /// <summary>
        /// Null until a GRADIENTCOLOR element is read, then built from that element and objectGuid.
        /// </summary>
        private GradientBrush gradientColor;
        #endregion
        #region 搜索
        /// <summary>
        /// Null unless a SEARCHTEXTBOX element exists. Its element is never pruned by a
        /// display-type rule.
        /// </summary>
        private ControlSearchTextBox searchTextBox;
        /// <summary>
        /// Set from ISKBSPIRIT by an exact string comparison with "1" after trimming, not through
        /// ConvertToInt, so any other text gives false.
        /// </summary>
        private bool m_IsEnableKeySpirit;
        #endregion

        /// <summary>
        /// 保存XmlNode的实例
        /// </summary>
        private XmlNode objectXmlNode;

        /// <summary>
        /// EventCondition类的构造函数
        /// </summary>
        public EventCondition()
        {
        }

        /// <summary>
        /// EventCondition类的构造函数
        /// </summary>
        public EventCondition(XmlNode node, string objectGuid)
        {
            // Both the GUID and the node must be stored before ReadSubXmlNode runs. It returns at
            // once when objectXmlNode is null, and it passes objectGuid to the style handler and
            // to every child object it creates.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Hidden from the PropertyGrid. Changing it after a read doesn't affect child objects
        /// already built with the old GUID, or an entry already placed in a part's
        /// ComboBoxCondition map.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return this.objectGuid;
            }
            set
            {
                this.objectGuid = value;
            }
        }

        /// <summary>
        /// Null until a LABEL element is read. As with every single-valued element, a later LABEL
        /// element replaces an earlier one.
        /// </summary>
        public CommonProperty Label
        {
            get
            {
                return this.label;
            }
            set
            {
                this.label = value;
            }
        }

        /// <summary>
        /// Read from CONTROLNAME as trimmed text. No display-type rule prunes it, so under
        /// OptimizeFlag its element goes only when empty.
        /// </summary>
        public string ControlName
        {
            get
            {
                return this.controlName;
            }
            set
            {
                this.controlName = value;
            }
        }

        /// <summary>
        /// 数据控件的数据源
        /// </summary>
        [DisplayName("数据控件的数据源")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public string Name
        {
            // Filled from the NAME element as trimmed text. The element is kept unless it is empty
            // while OptimizeFlag is set.
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// 控件的类型
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("控件的类型")]
        public int DisplayType
        {
            // Set only by the first loop of ReadSubXmlNode, from the first DISPLAYTYPE child,
            // through ConvertToInt with 0 as its second argument. Without such an element it keeps
            // its previous value, 0 on a fresh instance, and every pruning rule then tests against
            // that value.
            get
            {
                return this.displayType;
            }
            set
            {
                this.displayType = value;
            }
        }

        /// <summary>
        /// 首次加载时选择的数据
        /// </summary>
        [DisplayName("下拉控件选项")]
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        public string ComboxChoice
        {
            // Read from COMBOXCHOICE. Under OptimizeFlag the element is kept only for display
            // types 6, 11, 21, 24 and 31, the same set used for COMBOXITEMCOLOR and FILTRATE.
            get
            {
                return this.comboxChoice;
            }
            set
            {
                this.comboxChoice = value;
            }
        }
        /// <summary>
        /// Starts as an empty string, so a missing COMBOXCHOICE element leaves "" rather than null.
        /// </summary>
        private string comboxChoice = string.Empty;

        /// <summary>
        /// Read from VALUE as trimmed text. No display-type rule prunes its element.
        /// </summary>
        [Description("")]
        [DisplayName("下拉控件选项的值")]
        [Browsable(true)]
        [Category("Appearance")]
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Replaced by a new empty list at the start of every ReadSubXmlNode call that has a node,
        /// then filled with one ComboxItemColor per COMBOXITEMCOLOR child in document order. It
        /// stays null on an instance that was never read from a node.
        /// </summary>
        [Browsable(false)]
        public List<ComboxItemColor> ComboxItemColorList
        {
            get
            {
                return this.comboxItemColorList;
            }
            set
            {
                this.comboxItemColorList = value;
            }
        }

        /// <summary>
        /// Built from the POSITION element when present, otherwise null. No display-type rule
        /// prunes its element.
        /// </summary>
        [Browsable(false)]
        public Position Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        /// <summary>
        ///输入框是否可见
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("")]
        [DisplayName("输入框是否可见")]
        public Boolean Visible
        {
            // Empty VISIBLE text means true. Otherwise the value is true only when the text
            // converts to 1, so "0" gives false. Under OptimizeFlag the element is dropped when
            // the result is true, which matches the field's initial value.
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
            }
        }

        /// <summary>
        /// 输入框是否可编辑
        /// </summary>
        [DisplayName("是否可用")]
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        public Boolean CtrlEnable
        {
            // Unlike VISIBLE, an empty CTRLENABLE element sets this to false rather than to its
            // initial true. Non-empty text gives true only when it converts to 1.
            get
            {
                return this.ctrlEnable;
            }
            set
            {
                this.ctrlEnable = value;
            }
        }

        /// <summary>
        /// 响应对象
        /// </summary>
        [Description("")]
        [DisplayName("响应对象")]
        [Category("Appearance")]
        [Browsable(true)]
        public string ApplyObject
        {
            // Read from APPLYOBJECT as trimmed text. No display-type rule prunes its element.
            get
            {
                return this.applyObject;
            }
            set
            {
                this.applyObject = value;
            }
        }

        /// <summary>
        /// 设置的属性 Caption为所有图表主ctrl的Title
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("设置的属性")]
        public string Property
        {
            // Read from PROPERTY as trimmed text. No display-type rule prunes its element.
            get
            {
                return this.property;
            }
            set
            {
                this.property = value;
            }
        }

        /// <summary>
        /// 选中的图像或表格
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("选中的图像或表格")]
        public string ApplyObjectScope
        {
            // Read from APPLYOBJECTSCOPE as trimmed text. No display-type rule prunes its element.
            get
            {
                return this.applyObjectScope;
            }
            set
            {
                this.applyObjectScope = value;
            }
        }

        /// <summary>
        /// Built from SPINPROPERTY. Under OptimizeFlag its element is pruned unless the display
        /// type is 7 or 25, but the object is still kept here.
        /// </summary>
        [Browsable(false)]
        public SpinProperty SpinProperty
        {
            get
            {
                return this.spinProperty;
            }
            set
            {
                this.spinProperty = value;
            }
        }

        /// <summary>
        /// Built from CHECKBOXPROPERTY. Under OptimizeFlag its element is pruned unless the display
        /// type is 4, but the object is still kept here.
        /// </summary>
        [Browsable(false)]
        public CheckBoxProperty CheckBoxProperty
        {
            get
            {
                return this.checkBoxProperty;
            }
            set
            {
                this.checkBoxProperty = value;
            }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("显示名称")]
        public string DisplayName
        {
            // Set from DISPLAYNAME. This is separate from the Label object's own DisplayName,
            // which is the one ReadSubXmlNode tests when pruning LABEL.
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        /// <summary>
        /// 对应的 Tab 的索引
        /// </summary>
        [Description("")]
        [Browsable(true)]
        [DisplayName("对应的Tab索引")]
        [Category("Appearance")]
        public string TabPageIndex
        {
            get
            {
                // An empty value is reported as null, so a missing or blank TABPAGEINDEX reads
                // back as null even though the field starts as an empty string.
                return string.IsNullOrEmpty(this.tabPageIndex) ? null : this.tabPageIndex;
            }
            set
            {
                this.tabPageIndex = value;
            }
        }

        /// <summary>
        /// Replaced by a new list on each read and filled with one CustomTabPageInfo per TABPAGE
        /// child. Under OptimizeFlag those elements are pruned unless the display type is 18, yet
        /// their entries stay in this list.
        /// </summary>
        [Browsable(false)]
        public List<CustomTabPageInfo> TabPageInfo
        {
            get
            {
                return this.tabPageInfo;
            }
            set
            {
                this.tabPageInfo = value;
            }
        }

        /// <summary>
        /// Null unless a REFERENCEINEVENT element exists. No display-type rule prunes it.
        /// </summary>
        [Browsable(false)]
        public InEventInfo ReferenceInEvent
        {
            get
            {
                return this.referenceInEvent;
            }
            set
            {
                this.referenceInEvent = value;
            }
        }

        /// <summary>
        /// Built from REFERENCEEVENT. For display types 21 and 31, a non-empty Name on this object
        /// is the key under which ReadSubXmlNode registers the instance with its part.
        /// </summary>
        [Browsable(false)]
        public ReferenceEvent ReferenceEvent
        {
            get
            {
                return this.referenceEvent;
            }
            set
            {
                this.referenceEvent = value;
            }
        }

        /// <summary>
        /// 允许为空
        /// </summary>
        [Description("")]
        [Browsable(true)]
        [DisplayName("允许为空")]
        [Category("Appearance")]
        public Boolean AllowNull
        {
            // Only the exact text "0" gives false. Empty text, "false" or anything else gives
            // true.
            get
            {
                return this.allowNull;
            }
            set
            {
                this.allowNull = value;
            }
        }

        /// <summary>
        /// Built from FONT. Under OptimizeFlag the element survives only for display types 3, 5,
        /// 10, 19, 27, 29, 32, 34 and 35.
        /// </summary>
        [Browsable(false)]
        public CustomFont Font
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
            }
        }

        /// <summary>
        /// 格式化类型
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("格式化配置")]
        public string FormatType
        {
            // Read from FORMATTYPE. Under OptimizeFlag its element is kept only for display type
            // 20.
            get
            {
                return this.formatType;
            }
            set
            {
                this.formatType = value;
            }
        }

       

        /// <summary>
        /// 显示人民币大写提示框
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("显示人民币大写提示框")]
        public Boolean ShowRMB
        {
            // ReadSubXmlNode resets this to false before reading, so a missing SHOWRMB element
            // gives false even if an earlier read set it true. It is one of the three values reset
            // on each read.
            get
            {
                return this.showRMB;
            }
            set
            {
                this.showRMB = value;
            }
        }

        /// <summary>
        /// 设置正则表达式
        /// </summary>
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("正则表达式")]
        public String RegularExpression
        {
            // Read from REGULAREXPRESSION. Under OptimizeFlag the element is kept only for display
            // type 27, the same rule as ERRORMESSAGE.
            get
            {
                return this.regularExpression;
            }
            set
            {
                this.regularExpression = value;
            }
        }

        /// <summary>
        /// 设置错误提示内容
        /// </summary>
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("错误提示内容")]
        public string ErrorMessage
        {
            // Read from ERRORMESSAGE. It is pruned under the same type-27-only rule as the regular
            // expression.
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }

        /// <summary>
        /// 下拉菜单文字对齐方向
        /// </summary>
        [DisplayName("文字排列")]
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        public System.Windows.Forms.HorizontalAlignment TextAlign
        {
            // ReadSubXmlNode recognises left, center and right in any case, and other text leaves
            // the previous value, Left on a fresh instance. Under OptimizeFlag the element is
            // dropped whenever the result is Left: "Right" keeps it, while "middle" on a fresh
            // instance leaves Left and drops it.
            get
            {
                return this.textAlign;
            }
            set
            {
                this.textAlign = value;
            }
        }

        /// <summary>
        /// 下拉菜单数据过滤
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("下拉列表过滤配置")]
        public Boolean Filtrate
        {
            // True only when FILTRATE converts to 1. Under OptimizeFlag its element is pruned
            // unless the display type is 6, 11, 21, 24 or 31.
            get
            {
                return this.filtrate;
            }
            set
            {
                this.filtrate = value;
            }
        }

        /// <summary>
        /// 是否分Bit显示
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("是否支持千分位显示")]
        public Boolean SubBit
        {
            // True only when SUBBIT converts to 1. No display-type rule applies, so its element
            // stays unless it is empty while OptimizeFlag is set.
            get
            {
                return this.subBit;
            }
            set
            {
                this.subBit = value;
            }
        }

        /// <summary>
        /// BackColor
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("控件的背景色")]
        public Color BackColor
        {
            // The text "transparent" in any letter case gives Color.Transparent, and any other
            // text goes to ColorHandler.GetColor. Without a BACKCOLOR element the value stays
            // Color.Empty.
            get
            {
                return this.backColor;
            }
            set
            {
                this.backColor = value;
            }
        }

        /// <summary>
        /// ForeColor
        /// </summary>
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("控件的文字色")]
        public Color ForeColor
        {
            // Read from FORECOLOR by the same rule as BackColor, and stays Color.Empty without
            // that element.
            get
            {
                return this.foreColor;
            }
            set
            {
                this.foreColor = value;
            }
        }

        /// <summary>
        /// 根据值来改特定字字体的颜色
        /// </summary>
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("根据值来改变颜色")]
        public Boolean ModifyColorByZero
        {
            // Read like SHOWRMB: true only when the text converts to 1. Under OptimizeFlag the
            // element survives only when the value is true and the display type is one of 0, 1, 2,
            // 3, 5, 19, 27, 29 and 30.
            get
            {
                return modifyColorByZero;
            }
            set
            {
                modifyColorByZero = value;
            }
        }

        /// <summary>
        /// 长度
        /// </summary>
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("输入框的长度")]
        public int MaxLength
        {
            // Starts at -1, and MAXLENGTH is read with -1 as ConvertToInt's second argument. Under
            // OptimizeFlag its element is pruned for display types outside the same nine-value
            // list used for SHOWRMB.
            get
            {
                return this.maxLength;
            }
            set
            {
                this.maxLength = value;
            }
        }

        /// <summary>
        /// PictureBox图片客户端相对路径
        /// </summary>
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("图片相对路径")]
        public string Src
        {
            // Read from SRC as trimmed text. No display-type rule prunes its element.
            get
            {
                return this.src;
            }
            set
            {
                this.src = value;
            }
        }

        /// <summary>
        /// 图片尺寸模型
        /// </summary>
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("图片尺寸模型")]
        public string SizeMode
        {
            // Stored as the raw trimmed text of SIZEMODE and not converted to an enum here.
            get
            {
                return this.sizeMode;
            }
            set
            {
                this.sizeMode = value;
            }
        }
        
        /// <summary>
        /// 提示ID
        /// </summary>
        [Browsable(true)]
        public String TipID
        {
            // Unlike most string fields, tipID has no initializer, so it is null until a TIPID
            // element is read.
            get { return this.tipID; }
            set { this.tipID = value; }
        }
        
        /// <summary>
        /// Read from GROUPBOXNAME as trimmed text. No display-type rule prunes its element.
        /// </summary>
        public string GroupBoxName
        {
            get
            {
                return this.groupBoxName;
            }
            set
            {
                this.groupBoxName = value;
            }
        }


        /// <summary>
        /// 切换组件 属性
        /// </summary>
        public SMLibrary.SMGui.Common.RadioButtonProperty RadionButtonProperty
        {
            // Built from RADIOBUTTONPROPERTY. Under OptimizeFlag its element is pruned unless the
            // display type is 23.
            get
            {
                return this.radionButtonProperty;
            }
            set
            {
                this.radionButtonProperty = value;
            }
        }

        /// <summary>
        /// 哪个编辑框要得到的事件
        /// </summary>
        public string OutEventField
        {
            get
            {
                return this.outEventField;
            }
            set
            {
                this.outEventField = value;
            }
        }

        /// <summary>
        /// 事件值为空 不相等的情况下
        /// </summary>
        public Boolean AlwaysEquals
        {
            get
            {
                return this.alwaysEquals;
            }
            set
            {
                this.alwaysEquals = value;
            }
        }

        /// <summary>
        /// Starts at 1000, and PAGESIZE is read with 1000 as ConvertToInt's second argument. Under
        /// OptimizeFlag the element is removed for every display type except 32, though the parsed
        /// value is still stored.
        /// </summary>
        public int PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                pageSize = value;
            }
        }

        /// <summary>
        /// The field starts true, but a present AUTOSIZE element gives true only when its text
        /// converts to 1. An element holding "0" therefore turns it off.
        /// </summary>
        public bool AutoSize
        {
            get
            {
                return autoSize;
            }
            set
            {
                autoSize = value;
            }
        }

        /// <summary>
        /// Both ONCLICK and EXECUTELUA write this value, so when both appear the one later in
        /// document order wins.
        /// </summary>
        public string OnClick
        {
            get
            {
                return onClick;
            }
            set
            {
                onClick = value;
            }
        }

        /// <summary>
        /// Read from PANELNAME as trimmed text. No display-type rule prunes its element.
        /// </summary>
        public string PanelName
        {
            get
            {
                return panelName;
            }
            set
            {
                panelName = value;
            }
        }

        /// <summary>
        /// Starts at -1, and BORDERSTYLE is read with -1 as ConvertToInt's second argument. It is
        /// kept as a plain int and not mapped to an enum here.
        /// </summary>
        public int BorderStyle
        {
            get
            {
                return borderStyle;
            }
            set
            {
                borderStyle = value;
            }
        }

        public bool DockStyleFill
        {
            get
            {
                return this.dockStyleFill;
            }
            set
            {
                this.dockStyleFill = value;
            }
        }

        public System.Windows.Forms.DockStyle DockStyleType
        {
            get
            {
                return this.dockStyleType;
            }
            set
            {
                this.dockStyleType = value;
            }
        }

        /// <summary>
        /// Built from TEMPERATUREPROPERTY. Under OptimizeFlag its element is pruned unless the
        /// display type is 34.
        /// </summary>
        public LuaFrameWork.SMGui.Common.TemperatureProperty TemperatureProperty
        {
            get
            {
                return this.temperatureProperty;
            }
            set
            {
                this.temperatureProperty = value;
            }
        }

        /// <summary>
        /// Trimmed text of ONPRICE. No display-type rule prunes its element.
        /// </summary>
        public string OnPrice
        {
            get
            {
                return onPrice;
            }
            set
            {
                onPrice = value;
            }
        }

        /// <summary>
        /// Trimmed text of ONQUANTITY. No display-type rule prunes its element.
        /// </summary>
        public string OnQuantity
        {
            get
            {
                return onQuantity;
            }
            set
            {
                onQuantity = value;
            }
        }

        /// <summary>
        /// Only one-character PASSWORDCHAR text is stored. Longer or empty text leaves the previous
        /// value, which is empty on a fresh instance, and the value is kept as a string rather than
        /// a char.
        /// </summary>
        public string PasswordChar
        {
            get
            {
                return passwordChar;
            }
            set
            {
                passwordChar = value;
            }
        }

        public bool BringToFront
        {
            get
            {
                return bringToFront;
            }
            set
            {
                bringToFront = value;
            }
        }

        /// <summary>
        /// 控件 tab order 值
        /// </summary>
        public int ControlTabIndex
        {
            // No XML element maps to this in ReadSubXmlNode, so it stays 0 unless assigned from
            // outside.
            get { return m_controlTabIndex; }
            set { m_controlTabIndex = value; }
        }

      

        public GradientBrush GradientColor
        {
            get { return gradientColor; }
            set { gradientColor = value; }
        }

        public ControlSearchTextBox SearchTextBox
        {
            get { return searchTextBox; }
            set { searchTextBox = value; }
        }

        public bool IsEnableKeySpirit
        {
            get{return m_IsEnableKeySpirit;}
            set { m_IsEnableKeySpirit = value; }
        }

        /// <summary>
        /// Parses objectXmlNode into this instance in two passes: the first fixes the display type,
        /// and the second dispatches each child on its uppercased name. Under OptimizeFlag the same
        /// pass marks elements for removal, and those removals are applied to the live XML at the
        /// end. Calling it again rereads the current, possibly already pruned, element.
        /// </summary>
        public void ReadSubXmlNode()
        {
            // An instance created without a node returns here before the lists are created, so
            // they stay null.
            if (this.objectXmlNode == null)
            {
                return;
            }

            // Nodes are collected and removed only after the loop, because calling RemoveChild
            // inside the foreach would change the live ChildNodes list being enumerated. Every Add
            // is guarded by Contains, so no node is removed twice, which RemoveChild would reject
            // because the node is no longer a child.
            List<XmlNode> removeNodeList = new List<XmlNode>();

            // Runs before any child is read, so whatever the style handler adds to or changes in
            // the element is seen by both loops.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(this.objectXmlNode, this.objectGuid);

            // Only these two lists and ShowRMB are reset on each call. Every other field keeps its
            // earlier value when its element is absent, so rereading a node that lacks VISIBLE
            // won't restore the default.
            this.ComboxItemColorList = new List<ComboxItemColor>();
            this.TabPageInfo = new List<CustomTabPageInfo>();
            this.ShowRMB = false;

            string nodeName = string.Empty;
            string nodeInnerText = string.Empty;
            // The display type is found in a separate pass first because the pruning rules in the
            // second pass depend on it, and its element may come after the elements those rules
            // test.
            foreach (XmlNode node in this.objectXmlNode.ChildNodes)
            {
                nodeName = node.Name.ToUpper();
                nodeInnerText = node.InnerText.Trim();
                if (nodeInnerText.StartsWith("\n"))
                {
                    nodeInnerText = nodeInnerText.Substring(1);
                    node.InnerText = nodeInnerText;
                }

                // Names are compared in upper case, so DisplayType, DISPLAYTYPE and displaytype
                // all match.
                if (nodeName == ("DisplayType").ToUpper())
                {
                    this.DisplayType = StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerText, 0);
                    // Stops at the first DISPLAYTYPE element, so any later duplicate is ignored.
                    break;
                }
            }

            string nodeNameTemp = string.Empty;
            string nodeInnerTextTemp = string.Empty;
            foreach (XmlNode node in this.objectXmlNode.ChildNodes)
            {
                nodeNameTemp = node.Name.ToUpper();
                // Values are trimmed before use, so whitespace or line breaks around the text in
                // the XML never reach the fields.
                nodeInnerTextTemp = node.InnerText.Trim();
                if (nodeInnerTextTemp.StartsWith("\n"))
                {
                    nodeInnerTextTemp = nodeInnerTextTemp.Substring(1);
                    node.InnerText = nodeInnerTextTemp;
                }

                // Each case writes at most one field or appends one child object. The OptimizeFlag
                // tests inside a case decide only whether the XML element is kept, never the
                // parsed value, and for single-valued elements a later duplicate overwrites the
                // earlier one.
                switch (nodeNameTemp)
                {
                    case "PAGESIZE":
                        {
                            this.pageSize = StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 1000);
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && this.displayType != 32 && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "LABEL":
                        {
                            this.Label = new CommonProperty(node, this.objectGuid);
                            // The CommonProperty must be built first because its DisplayName is
                            // tested here. A blank label name prunes the element for every display
                            // type, as do display types 16, 18, 28, 33, 34, 35 and 36.
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && (this.Label.DisplayName.Trim() == string.Empty || this.displayType == 16 || this.displayType == 18 || this.displayType == 28 || this.displayType == 33 || this.displayType == 34 || this.displayType == 35 || this.displayType == 36) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "CONTROLNAME":
                        {
                            this.controlName = nodeInnerTextTemp;
                            break;
                        }
                    case "NAME":
                        {
                            this.Name = nodeInnerTextTemp;
                            break;
                        }
#region ShowRMB
                    case "SHOWRMB":
                        {
                            this.showRMB = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);

                            // Example with OptimizeFlag set: type 0 with text 1 keeps the element,
                            // type 0 with text 0 falls to the else branch and drops it, and type 4
                            // with text 1 is dropped by the first test.
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag)
                            {
                                if (!(this.displayType == 0 || this.displayType == 1 || this.displayType == 2 || this.displayType == 3 || this.displayType == 5 || this.displayType == 19 || this.displayType == 27 || this.displayType == 29 || this.displayType == 30)
                                    && !removeNodeList.Contains(node))
                                {
                                    removeNodeList.Add(node);
                                }
                                // Reached only with OptimizeFlag set. If the type test above
                                // queued the node it stays queued, and otherwise the node is
                                // queued here when the value is false.
                                if (this.showRMB || removeNodeList.Contains(node))
                                {
                                    break;
                                }
                                else
                                {
                                    removeNodeList.Add(node);
                                    break;
                                }
                            }
                            break;
                        }
#endregion
                    case "ERRORMESSAGE":
                        {
                            this.ErrorMessage = nodeInnerTextTemp;
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && (this.displayType != 27) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "REGULAREXPRESSION":
                        {
                            this.RegularExpression = nodeInnerTextTemp;
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && (this.displayType != 27) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "TEXTALIGN":
                        {
                            switch (nodeInnerTextTemp.ToLower())
                            {
                                case "left":
                                    this.TextAlign = HorizontalAlignment.Left;
                                    break;
                                case "center":
                                    this.TextAlign = HorizontalAlignment.Center;
                                    break;
                                case "right":
                                    this.TextAlign = HorizontalAlignment.Right;
                                    break;
                                default:
                                    break;
                            }
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && this.TextAlign == HorizontalAlignment.Left && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "SPINPROPERTY":
                        {
                            this.SpinProperty = new SpinProperty(node, this.objectGuid);
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && !(this.displayType == 7 || this.displayType == 25) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "CHECKBOXPROPERTY":
                        {
                            this.CheckBoxProperty = new CheckBoxProperty(node, this.objectGuid);
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && (this.displayType != 4) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "RADIOBUTTONPROPERTY":
                        {
                            this.radionButtonProperty = new SMLibrary.SMGui.Common.RadioButtonProperty(node, this.objectGuid);
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && (this.displayType != 23) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "COMBOXCHOICE":
                        {
                            this.ComboxChoice = nodeInnerTextTemp;
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && !(this.displayType == 6 || this.displayType == 11 || this.displayType == 21 || this.displayType == 24 || this.displayType == 31) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "COMBOXITEMCOLOR":
                        {
                            this.ComboxItemColorList.Add(new ComboxItemColor(node, this.objectGuid));
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && !(this.displayType == 6 || this.displayType == 11 || this.displayType == 21 || this.displayType == 24 || this.displayType == 31) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "VALUE":
                        {
                            this.Value = nodeInnerTextTemp;
                            break;
                        }
                    case "POSITION":
                        {
                            this.Position = new Position(node, this.objectGuid);
                            break;
                        }
                    case "VISIBLE":
                        {
                            if (nodeInnerTextTemp.Length > 0)
                            {
                                this.visible = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);
                            }
                            else
                            {
                                this.visible = true;
                            }

                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && this.visible && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "CTRLENABLE":
                        {
                            if (nodeInnerTextTemp.Length > 0)
                            {
                                this.ctrlEnable = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);
                            }
                            else
                            {
                                this.ctrlEnable = false;
                            }

                            // Under optimisation the CTRLENABLE node is dropped when the value is
                            // true, the field default. Only a disabled value keeps it.
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && this.ctrlEnable && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "APPLYOBJECT":
                        {
                            this.applyObject = nodeInnerTextTemp;
                            break;
                        }
                    case "PROPERTY":
                        {
                            this.Property = nodeInnerTextTemp;
                            break;
                        }
                    case "APPLYOBJECTSCOPE":
                        {
                            this.applyObjectScope = nodeInnerTextTemp;
                            break;
                        }
                    case "DISPLAYNAME":
                        {
                            this.displayName = nodeInnerTextTemp;
                            break;
                        }
                    case "TABPAGEINDEX":
                        {
                            this.TabPageIndex = nodeInnerTextTemp;
                            break;
                        }
                    case "TABPAGE":
                        {
                            this.TabPageInfo.Add(new CustomTabPageInfo(node, this.objectGuid));
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && (this.displayType != 18) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "REFERENCEINEVENT":
                        {
                            this.ReferenceInEvent = new InEventInfo(node, this.objectGuid);
                            break;
                        }
                    case "REFERENCEEVENT":
                        {
                            this.ReferenceEvent = new ReferenceEvent(node, this.objectGuid);
                            break;
                        }
                    case "ALLOWNULL":
                        {
                            this.allowNull = (nodeInnerTextTemp.Equals("0") ? false : true);

                            // Under optimisation the node is dropped when AllowNull is true, and
                            // kept when it is false.
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && this.AllowNull && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "FONT":
                        {
                            this.font = new CustomFont(node, this.objectGuid);
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && !(this.displayType == 3 || this.displayType == 5 || this.displayType == 10 || this.displayType == 19 || this.displayType == 27 || this.displayType == 29 || this.displayType == 32 || this.displayType == 34 || this.displayType == 35) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "FORMATTYPE":
                        {
                            this.FormatType = nodeInnerTextTemp;

                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && (this.displayType != 20) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
#region Filtrate
                    case "FILTRATE":
                        {
                            this.Filtrate = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);

                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && !(this.displayType == 6 || this.displayType == 11 || this.displayType == 21 || this.displayType == 24 || this.displayType == 31) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
#endregion
                    case "SUBBIT":
                        {
                            this.SubBit = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);
                            break;
                        }
                    case "BACKCOLOR":
                        {
                            if (nodeInnerTextTemp.ToUpper() == "TRANSPARENT")
                            {
                                this.backColor = Color.Transparent;
                            }
                            else
                            {
                                this.backColor = ColorHandler.GetColor(nodeInnerTextTemp);
                            }
                            break;
                        }
                    case "FORECOLOR":
                        {
                            if (nodeInnerTextTemp.ToUpper() == "TRANSPARENT")
                            {
                                this.foreColor = Color.Transparent;
                            }
                            else
                            {
                                this.foreColor = ColorHandler.GetColor(nodeInnerTextTemp);
                            }
                            break;
                        }
#region modifyColorByZero
                    case "MODIFYCOLORBYZERO":
                        {
                            this.modifyColorByZero = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);

                            // Same keep-only-when-true pattern as SHOWRMB, with the same nine
                            // display types.
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag)
                            {
                                if (!(this.displayType == 0 || this.displayType == 1 || this.displayType == 2 || this.displayType == 3 || this.displayType == 5 || this.displayType == 19 || this.displayType == 27 || this.displayType == 29 || this.displayType == 30)
                                    && !removeNodeList.Contains(node))
                                {
                                    removeNodeList.Add(node);
                                }
                                if (this.modifyColorByZero || removeNodeList.Contains(node))
                                {
                                    break;
                                }
                                else
                                {
                                    removeNodeList.Add(node);
                                    break;
                                }
                            }
                            
                            break;
                        }
#endregion
                    case "MAXLENGTH":
                        {
                            this.maxLength = StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, -1);

                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && !(this.displayType == 0 || this.displayType == 1 || this.displayType == 2 || this.displayType == 3 || this.displayType == 5 || this.displayType == 19 || this.displayType == 27 || this.displayType == 29 || this.displayType == 30) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "GROUPBOXNAME":
                        {
                            this.groupBoxName = nodeInnerTextTemp;
                            break;
                        }
                    case "OUTEVENTFIELD":
                        {
                            this.outEventField = nodeInnerTextTemp;
                            break;
                        }
#region always
                    case "ALWAYSEQUALS":
                        {
                            this.alwaysEquals = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);

                            // Example with OptimizeFlag set: type 30 with text 1 keeps the
                            // element, type 30 with text 0 drops it in the else branch, and any
                            // other type drops it at once.
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag)
                            {
                                if (!(this.displayType == 30) && !removeNodeList.Contains(node))
                                {
                                    removeNodeList.Add(node);
                                }
                                if (this.AlwaysEquals || removeNodeList.Contains(node))
                                {
                                    break;
                                }
                                else
                                {
                                    removeNodeList.Add(node);
                                    break;
                                }
                            }
                            break;
                        }
#endregion
                    case "AUTOSIZE":
                        {
                            this.autoSize = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);
                            break;
                        }
                    case "ONCLICK":
                    case "EXECUTELUA":
                        {
                            this.onClick = nodeInnerTextTemp;
                            break;
                        }
                    case "PANELNAME":
                        {
                            this.panelName = nodeInnerTextTemp;
                            break;
                        }
                    case "BORDERSTYLE":
                        {
                            this.borderStyle = StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, -1);
                            break;
                        }
                    case "DOCKSTYLEFILL":
                        {
                            this.dockStyleFill = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);
                            break;
                        }
                    case "DOCKSTYLE":
                        {
                            // Matching is case-insensitive, so "fill" gives Fill while "Centre" or
                            // empty text gives None. The first two branches write the field and
                            // the rest write the property, which stores the same field.
                            switch (nodeInnerTextTemp.ToUpper())
                            {
                                case "TOP":
                                    {
                                        this.dockStyleType = DockStyle.Top;
                                        break;
                                    }
                                case "BOTTOM":
                                    {
                                        this.dockStyleType = DockStyle.Bottom;
                                        break;
                                    }
                                case "LEFT":
                                    {
                                        this.DockStyleType = DockStyle.Left;
                                        break;
                                    }
                                case "RIGHT":
                                    {
                                        this.DockStyleType = DockStyle.Right;
                                        break;
                                    }
                                case "FILL":
                                    {
                                        this.DockStyleType = DockStyle.Fill;
                                        break;
                                    }
                                default:
                                    {
                                        this.DockStyleType = DockStyle.None;
                                        break;
                                    }
                            }
                            break;
                        }
                    case "TEMPERATUREPROPERTY":
                        {
                            this.temperatureProperty = new LuaFrameWork.SMGui.Common.TemperatureProperty(node, this.objectGuid);
                            if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && (this.displayType != 34) && !removeNodeList.Contains(node))
                            {
                                removeNodeList.Add(node);
                            }
                            break;
                        }
                    case "ONPRICE":
                        {
                            this.onPrice = nodeInnerTextTemp;
                            break;
                        }
                    case "ONQUANTITY":
                        {
                            this.onQuantity = nodeInnerTextTemp;
                            break;
                        }
#region PasswordChar
                    case "PASSWORDCHAR":
                        {
                            if (nodeInnerTextTemp.Length == 1)
                            {
                                this.passwordChar = nodeInnerTextTemp;
                            }

                            break;
                        }

#endregion
#region 下拉筛选框

                    case "BRINGTOFRONT":
                        {
                            this.bringToFront = (StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(nodeInnerTextTemp, 0) == 1 ? true : false);

                            break;
                        }
#endregion
                    case "SRC":
                        {
                            this.src = nodeInnerTextTemp;
                            break;
                        }
                    case "SIZEMODE":
                        {
                            this.sizeMode = nodeInnerTextTemp;
                            break;
                        }
                    case "TIPID":
                        {
                            this.tipID = nodeInnerTextTemp;
                            break;
                        }
                    case "GRADIENTCOLOR":
                        {
                            this.gradientColor = new GradientBrush(node, this.objectGuid);
                            break;
                        }
                    case "SEARCHTEXTBOX":
                        {
                            this.searchTextBox = new ControlSearchTextBox(node, this.objectGuid);
                            break;
                        }
                    case "ISKBSPIRIT":
                        {
                            m_IsEnableKeySpirit = (nodeInnerTextTemp == "1") ? true : false;
                            break;
                        }
                    // Listed only so the default branch leaves these elements alone. DISPLAYTYPE
                    // was already read in the first loop, and CLASS is not read here.
                    case "CLASS":
                    case "DISPLAYTYPE":
                        {
                            break;
                        }
                    default:
                        {
                            // Any child whose uppercased name matches no case is queued whether or
                            // not OptimizeFlag is set, unless it is a comment. Text or whitespace
                            // nodes, whose names start with '#', land here too.
                            if (node.NodeType != XmlNodeType.Comment)
                            {
                                if (!removeNodeList.Contains(node))
                                {
                                    removeNodeList.Add(node);
                                }
                            }
                            break;
                        }
                }

                // This check runs after every case, including cases with no type rule, so an empty
                // NAME or CONTROLNAME element is also queued. Comment nodes with blank text are
                // removed this way as well.
                if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag)
                {
                    if (node.InnerText.Trim() == string.Empty && !removeNodeList.Contains(node))
                    {
                        removeNodeList.Add(node);
                    }
                }
            }

            //下拉框只读状态            
            if (this.DisplayType == 21 || this.DisplayType == 31)
            {
                // ReferenceEvent is set only inside the loop, so this registration must come after
                // it. The map is indexed by the reference event's name, so a later condition with
                // the same name replaces an earlier one in that part.
                if (this.referenceEvent != null && this.ReferenceEvent.Name.Length > 0)
                {
                    // The part is looked up with this instance's objectGuid, the same GUID that
                    // was passed to the constructor.
                    var basePart = LuaFrameWork.SMGui.BaseForm.GetSingleXmlPart(this.objectGuid);
                    basePart.ComboBoxCondition[this.ReferenceEvent.Name] = this;
                } 
            }
                     
            // The removals change the element in place, so anyone holding objectXmlNode or its
            // document sees the pruned tree from this point on.
            foreach (XmlNode node in removeNodeList)
            {              
                this.objectXmlNode.RemoveChild(node);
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
        /// Assigning a node doesn't parse it. Call ReadSubXmlNode afterwards to fill the fields,
        /// and expect that call to prune the new node in place when OptimizeFlag is set.
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get
            {
                return this.objectXmlNode;
            }
            set
            {
                this.objectXmlNode = value;
            }
        }
    }
}
