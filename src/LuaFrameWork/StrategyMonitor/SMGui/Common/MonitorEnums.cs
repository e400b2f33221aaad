namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// What a table cell's tip shows: row and column, the value, the row, the column, the
    /// column's display name or its description (XML TIPTYPE, several joined by ';').
    /// </summary>
    public enum TipType
    {
        RC = 0x00,
        Value = 0x01,
        Row = 0x02,
        Column = 0x03,
        Display = 0x04,
        Description = 0x05
    }

    /// <summary>
    /// Which value of a group of rows a graph field takes.
    /// </summary>
    public enum GraphFieldType
    {
        First, Last, High, Low, Sum
    }

    /// <summary>
    /// Whether a CustomEvent was read from a control event or an in-event node.
    /// </summary>
    public enum CustomEventType
    {
        ControlEvent,
        InEvent
    }

    /// <summary>
    /// A chart's right-menu item: a separator, the enlarge and copy-data items, or one of the
    /// layout's own (XML TYPE, matched by name without regard to case).
    /// </summary>
    public enum CustomRightMenuItemType
    {
        Custom,
        Separator,
        Enlarge,
        CopyData
    }
}

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// Where a tab control shows its heads (XML TABHEADSTYLE).
    /// </summary>
    public enum HeadStyle
    {
        Top = 0x00,
        Bottom = 0x01,
        Left = 0x02,
        Right = 0x03
    }

    /// <summary>
    /// The indicators the K-line chart draws (IndicatorForm parses their names).
    /// </summary>
    public enum IndicatorType
    {
        MA,
        MACD,
        KDJ,
        BOLL,
        RSI,
        WR,
        ROC,
        CCI,
        ATR,
        DMI,
        TRIX,
        MI
    }
}

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// The display types (EventCondition.DisplayType) of the pop-up order ticket's fields, by the
    /// control each one gets. The numbers are those of the event XML and of ToolString.DataType.
    /// </summary>
    public enum FormControlType
    {
        IntTextBox = 0,
        FloatTextBox = 1,
        DoubleTextBox = 2,
        TextBox = 3,
        CheckBox = 4,
        MultiLineTextBox = 5,
        NomalComboBox = 6,
        UpAndDownControl = 7,
        AssetComboBox = 11
    }

    /// <summary>
    /// Where a spinner's value comes from; the numbers are the event library's field types
    /// (0 int, 1 double, 2 char, 3 varchar), all of which a spinner takes as a number.
    /// </summary>
    public class RuleTable
    {
        public enum ConstDataSource
        {
            Prop = 0,
            CONST = 1,
            EventID = 2,
            TRANSPARENT_VALUE_FIELD = 3
        }
    }
}

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// The event library's field types (getFieldAttr): numbers, and the char and varchar fields
    /// that carry dates and times as text.
    /// </summary>
    public static class SMFieldType
    {
        public const int INT = 0;
        public const int FLOAT = 1;
        public const int DATE = 2;
        public const int TIME = 3;
    }
}
