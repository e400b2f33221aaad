namespace LuaMaker.AntlrParser.Struct
{
    /// <summary>A timer event handler, named by its timer.</summary>
    public class OnEventTimerDef : LuaPrgObjectBase
    {
        public string TimerName { get; set; }
    }

    /// <summary>An execution-report handler, named by its execution.</summary>
    public class OnEventExecutionDef : LuaPrgObjectBase
    {
        public string ExecName { get; set; }
    }

    /// <summary>A price handler, named by its price.</summary>
    public class OnEventPriceDef : LuaPrgObjectBase
    {
        public string PriceName { get; set; }
    }
}
