using System;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    public enum FieldSelectItemType
    {
        /// <summary>
        /// 定制
        /// </summary>
        Customize,
        /// <summary>
        /// 从表格行中选择
        /// </summary>
        FromTable
    }
}

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
     /// <summary>
    /// 控件现在状态
    /// </summary>
    public enum ControlState
    {
        /// <summary>
        /// 获得焦点
        /// </summary>
        Focused = 0x00,
        /// <summary>
        /// 选中
        /// </summary>
        Selected = 0x01,
        /// <summary>
        /// 正在移动
        /// </summary>
        Moving = 0x02,
        /// <summary>
        /// 普通
        /// </summary>
        Normal = 0x03
    }
}
namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// 控件状态标识
    /// </summary>
    public enum ControlStates
    {
        /// <summary>
        /// 新增
        /// </summary>
        New=0x00,
        Edit=0x01,
        Delete=0x02
    }

    /// <summary>
    /// 字段类型定义
    /// </summary>
    public enum FieldType
    {
        Text = 0x00,
        DateTime = 0x01,
        Integer = 0x02,
        Double = 0x03
    }

    //尺寸样式定义
    [Flags]
    public enum SizeStyle
    {
        /// <summary>
        /// Unlimited is zero, so HasFlag(SizeStyle.Unlimited) is true for every value; test for it
        /// with == instead.
        /// </summary>
        Unlimited = 0x00,
        FixedHeight = 0x01,
        FixedWidth = 0x02,
        /// <summary>
        /// AutoSize equals FixedHeight | FixedWidth (1 | 2 = 3), so setting both fixed bits yields
        /// AutoSize and the two cannot be told apart.
        /// </summary>
        AutoSize = 0x03
    }

    /// <summary>
    /// 程序语言类型
    /// </summary>
    public enum ProgramLanguage
    {
        /// <summary>
        /// Lua is zero, so an unset ProgramLanguage means Lua.
        /// </summary>
        Lua = 0x00,
        Js = 0x01
    }

    /// <summary>
    /// 页面类型
    /// </summary>
    public enum PageType
    {
        SystemPage = 0x00,
        NoSystemPage = 0x01
    }
}
namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// 设计控件类别
    /// </summary>
    /// 注意：直接在SMC文件中引用设计控件类型！！！
    public enum ControlType
    {
        /// <summary>
        /// 整数编辑框
        /// </summary>
        DesignTextBoxInt = 0x00,
        /// <summary>
        /// 浮点编辑框
        /// </summary>
        DesignTextBoxFloat = 0x01,
        /// <summary>
        /// 双精度编辑框
        /// </summary>
        DesignTextBoxDouble = 0x02,
        /// <summary>
        /// 普通編輯框
        /// </summary>
        DesignTextBoxNormal = 0x03,
        DesignCheckBox = 0x04,
        /// <summary>
        /// 多行編輯框
        /// </summary>
        DesignTextBoxMuilti = 0x05,
        /// <summary>
        /// 下拉菜單,选中项为文本
        /// </summary>
        DesignComboBoxNormal = 0x06,
        DesignNumericUpDown = 0x07,
        /// <summary>
        /// 顏色選擇按鈕
        /// </summary>
        DesignColorButton = 0x08,
        DesignFontControl = 0x09,
        /// <summary>
        /// Label
        /// </summary>
        DesignLabel = 0x0A,
        /// <summary>
        /// 特殊的下拉菜单
        /// </summary>
        DesignComboBoxSpec = 0x0B,
        DesignTabPage =  0x0C,
        /// <summary>
        /// Values 0x0D to 0x0F and 0x11 have no member, so a number read back and cast to
        /// ControlType may be undefined; check it with Enum.IsDefined.
        /// </summary>
        DesignGroupBox = 0x10,
        DesignTabControl = 0x12,
        DesignRichTextBox = 0x13,
        DesignDateTimePicker = 0x14,
        /// <summary>
        /// 字段选取控件，选中项为行键
        /// </summary>
        DesignComboBoxOut = 0x15,
        DesignWebBrowser = 0x16,
        DesignRadioButton = 0x17, 
        /// <summary>
        /// 选中项为集合
        /// </summary>
        DesignComboBoxin = 0x18,
        DesignNumericUpDownIn = 0x19,
        DesignTextBoxComma = 0x1A,
        DesignTextBoxRegularExpression = 0x1B,
        //下单控件选取行情数值
        DesignPopupOrderEntryMarket=0x1C,
        DesignTextBoxPercent=0x1D,
        /// <summary>
        /// 表格过滤
        /// </summary>
        DesignTextBoxFilterTable = 0x1E,
        /// <summary>
        /// 替代选取
        /// </summary>
        DesignComboBoxReplace = 0x1F,
        /// <summary>
        /// 分页编辑框
        /// </summary>
        DesignPagedTextBox = 0x20,
        //容器控件
        DesignPanel = 0x21,
        DesignTemperature = 0x22,
        /// <summary>
        /// HTMLEditor
        /// </summary>	
        DesignHTMLEditor = 0x23,
        /// <summary>
        /// 锁价提示控件
        /// </summary>	
        DesignMsgRemindWB = 0x24,
        /// <summary>
        /// 图像控件
        /// </summary>
        DesignImage = 0x25

    }

}

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// 鼠标当前的操作
    /// </summary>
    public enum MouseOperation
    {
        /// <summary>
        /// 不操作
        /// </summary>
        None, 
        /// <summary>
        /// 添加控件
        /// </summary>
        Add,
        /// <summary>
        /// 选中控件
        /// </summary>
        Select,
        /// <summary>
        /// 移动控件
        /// </summary>
        Move,
        /// <summary>
        /// 改变控件大小
        /// </summary>
        Resize
    }

    [Flags]
    public enum ClickPosition
    {
        /// <summary>
        /// Outer is -1 with all bits set, so every flag test succeeds on it; compare with == Outer
        /// before testing edges.
        /// </summary>
        Outer = -1,
        Inner = 0x00,
        Left = 0x01,//0001b,
        Right = 0x02,//0010b,
        Top = 0x04,//0100b
        Bottom = 0x08,//1000b
        /// <summary>
        /// Corners are unions of two edges: LTCorner = Left | Top = 1 | 4 = 5, RBCorner = Right |
        /// Bottom = 2 | 8 = 10.
        /// </summary>
        LTCorner = 0x05,//0101b
        RTCorner = 0x06,//110b 
        LBCorner = 0x09,//1001b 
        RBCorner = 0x0A //1010b
    }
}

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    public enum ItemStates
    {
        /// <summary>
        /// Null is the zero value, so an unset ItemStates reads as Null, whereas an unset
        /// ControlStates reads as New.
        /// </summary>
        Null,
        New,
        Edit,
        Delete
    }
}
