namespace LuaMaker.AntlrParser
{
    /// <summary>
    /// 脚本中定义的全局数据：名称和初值
    /// </summary>
    public class GlobalDataDef
    {
        public string _globalDataID { get; set; }

        public string _globalDataValue { get; set; }
    }
}

namespace LuaMaker.AntlrParser.Struct
{
    /// <summary>
    /// 定时事件的定义
    /// </summary>
    public class OnEventTimerDef : LuaPrgObjectBase
    {
        public string TimerName { get; set; }
    }

    /// <summary>
    /// 成交事件的定义
    /// </summary>
    public class OnEventExecutionDef : LuaPrgObjectBase
    {
        public string ExecName { get; set; }
    }

    /// <summary>
    /// 价格事件的定义
    /// </summary>
    public class OnEventPriceDef : LuaPrgObjectBase
    {
        public string PriceName { get; set; }
    }
}
