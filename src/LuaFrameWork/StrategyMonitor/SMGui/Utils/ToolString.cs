/*
 * Groups the dialog's display-type codes as integer constants under ToolString.DataType, so
 * callers compare against names instead of bare numbers.
 */
namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// Names of the in-event dialog's display types (EventCondition.DisplayType, as the event XML
    /// and the studio's designer number them).
    /// </summary>
    public class ToolString
    {
        /// <summary>
        /// Each member is a C# const, so its value is copied into calling code at compile time;
        /// changing a number here requires rebuilding those callers.
        /// </summary>
        public static class DataType
        {
            public const int INT_TYPE = 0;
            public const int DOUBLE_TYPE = 1;
            public const int LONG_TYPE = 2;
            public const int BOOLEAN_TYPE = 3;
            public const int INT2_TYPE = 4;
            public const int DATA_TYPE = 5;
            public const int LIST_TYPE = 6;
            public const int SPIN_TYPE = 7;
            public const int PICK_COLOR_TYPE = 8;
            public const int STRING_TYPE = 9;
            public const int STATIC_TEXT_TYPE = 10;
            public const int LIST2_TYPE = 11;
            public const int TAB_PAGE_TYPE = 12;
            /// <summary>
            /// The codes run 0 to 12 and then skip: 13, 14, 15 and 17 have no name here, so a code
            /// from event XML may match none of these constants.
            /// </summary>
            public const int GRID_TYPE = 16;
            public const int TAB_CTRL_TYPE = 18;
            public const int RICH_TEXT_BOX_TYPE = 19;
            public const int DATE_TIME_TYPE = 20;
            public const int LIST3_TYPE = 21;
            public const int WEB_TYPE = 22;
        }
    }
}
