/*
 * Gathers what was parsed from one Lua file into typed lists: global data, events, event handlers,
 * functions, common and dynamic data handlers, and timer, execution and price handlers. Most lists
 * are readonly and have only a getter, so callers fill them in place. The global-data copy, the
 * timer, execution and price lists, and both dictionaries can also be replaced whole through
 * setters. Both dictionaries are keyed by a string name, one mapping to a byte and one to a
 * FunctionDef, and this class does not synchronise them with Functions.
 */
using System.Collections.Generic;
using LuaMaker.AntlrParser.Struct;
using LuaMaker.AntlrParser;

namespace StrategyStudio.LuaMaker.LMDataObjects
{
    public class StructSet
    {
        public string LuaShortFileName { get; set; }

        private readonly List<GlobalDataDef> _defineGlobalDatas = new List<GlobalDataDef>();
        /// <summary>
        /// Unlike the readonly list above, this one can be replaced through its setter, so a
        /// reference taken earlier may no longer be the list held here.
        /// </summary>
        private List<GlobalDataDef> _copyDefineGlobalDatas = new List<GlobalDataDef>();
        private readonly List<EventDef> _defineEvts = new List<EventDef>();
        private readonly List<OnEventDef> _defineOnEvts = new List<OnEventDef>();
        private readonly List<FunctionDef> _functions = new List<FunctionDef>();
        private readonly List<OnCommonDataDef> _defineOnCommonDatas = new List<OnCommonDataDef>();
        private readonly List<OnDynamicDataDef> _defineOnDynamicDatas = new List<OnDynamicDataDef>();

        private Dictionary<string, byte> m_funcNameAsKeyDic = new Dictionary<string, byte>();
        private Dictionary<string, FunctionDef> m_functionDefDic = new Dictionary<string, FunctionDef>();

        public List<GlobalDataDef> DefineGlobalDatas
        {
            get { return _defineGlobalDatas; }
        }

        public List<GlobalDataDef> CopyDefineGlobalDatas
        {
            get { return _copyDefineGlobalDatas; }
            set { _copyDefineGlobalDatas = value; }
        }

        public List<EventDef> DefineEvts
        {
            get { return _defineEvts; }
        }

        public List<OnEventDef> DefineOnEvts
        {
            get { return _defineOnEvts; }
        }

        public List<FunctionDef> Functions
        {
            get { return _functions; }
        }

        public List<OnCommonDataDef> DefineOnCommonDatas
        {
            get { return _defineOnCommonDatas; }
        }

        public List<OnDynamicDataDef> DefineOnDynamicDatas
        {
            get { return _defineOnDynamicDatas; }
        }

        public List<OnEventTimerDef> DefineOnEventTimers
        {
            get { return _defineOnEventTimers; }
            set { _defineOnEventTimers = value; }
        }

        public List<OnEventExecutionDef> DefineOnEventExecutions
        {
            get { return _defineOnEventExecutions; }
            set { _defineOnEventExecutions = value; }
        }

        public List<OnEventPriceDef> DefineOnEventPrices
        {
            get { return _defineOnEventPrices; }
            set { _defineOnEventPrices = value; }
        }
        
        
        /// <summary>
        /// These are declared after their properties but still initialised with each instance, so
        /// the getters return null only if a setter was given null.
        /// </summary>
        private List<OnEventTimerDef> _defineOnEventTimers = new List<OnEventTimerDef>();
        private List<OnEventExecutionDef> _defineOnEventExecutions = new List<OnEventExecutionDef>();
        private List<OnEventPriceDef> _defineOnEventPrices = new List<OnEventPriceDef>();

        public Dictionary<string, byte> FuncNameAsKeyDic { get => m_funcNameAsKeyDic; set => m_funcNameAsKeyDic = value; }
        public Dictionary<string, FunctionDef> FunctionDefDic { get => m_functionDefDic; set => m_functionDefDic = value; }
    }
}
