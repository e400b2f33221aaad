/*
 * Nested holder types for the chart control. Stock keeps one chart's identity and subscription
 * state, built from a Lay: condition indexes become field names, and the custom chip conditions
 * become the columns of a keyed DataTable. AllReceivedDataByLua stores values in a three-level
 * tree of key, date and field name. It creates missing levels on write and returns an empty string
 * for any missing level on read. MenuCache, ValueInfo and CacheInfo are plain containers, and the
 * three delegates give parameterless and single-object signatures. Stock's collections are exposed
 * by reference through read-write properties, so whoever reads them shares and mutates the same
 * instances.
 */
using System;
using System.Collections.Generic;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using System.Windows.Forms;
using StrategyMonitor.SMGui;
using System.Reflection;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using log4net;
using DonetStock;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui;

namespace StockMonitor.Controls
{
    public partial class ChartGraphObj : ChartGraph, IEventListener, IDisplayGUIData
    {
        public partial class Stock
        {
            /// <summary>
            /// Stays -1 until the constructor assigns the panel passed in.
            /// </summary>
            private int panelID = -1;
            /// <summary>
            /// 发送给服务器的信息
            /// key:绑定的panelid(画面标识，一个画面绑定多个图表)，一个Stock对象表示一个图表
            /// val:(key=粉嫩,val=[key=field,val=新的订阅信息])
            /// </summary>
            private Dictionary<string, Dictionary<string, SSMessageContainer.FieldInfo>> msgDic = new Dictionary<string, Dictionary<string, SSMessageContainer.FieldInfo>>();

            /// <summary>
            /// Has no columns until the constructor adds one per custom chip condition, keyed on
            /// the chip y field. When lay.Graph.CustomChips is null it stays without columns or
            /// primary key.
            /// </summary>
            private DataTable msgChipDt = new DataTable();

            /// <summary>
            /// Starts at -1 and changes only through the CurRequestID setter.
            /// </summary>
            private int curRequestID = -1;

            private List<string> shapeFields = new List<string>();

            /// <summary>
            /// Holds a key and its date as a pair, starting as an empty string and
            /// DateTime.MinValue, and updated only through their properties.
            /// </summary>
            private string lastTimeKey = string.Empty;
            private DateTime m_DateOfLastTimeKey = DateTime.MinValue;

            private string layName = string.Empty;

            /// <summary>
            /// Both start empty and are replaced or filled only through RequestID and
            /// ContrastRequestID, which hand out these same instances.
            /// </summary>
            private List<int> requestID = new List<int>();
            private Dictionary<int, string> contrastRequestID = new Dictionary<int, string>();

            private string curEventID = string.Empty;

            /// <summary>
            /// Each Stock gets these two values from CommonMethod.GetGuid when it is created. The
            /// setters can overwrite them later.
            /// </summary>
            private string klineSignal = DonetStock.CommonMethod.GetGuid();
            private string priceSignal = DonetStock.CommonMethod.GetGuid();

            private Dictionary<int, string> exchangeSignalDic = new Dictionary<int, string>();

            /// <summary>
            /// The three chip field names start empty, and nothing in this class sets them except
            /// their properties.
            /// </summary>
            private string leftXField_Chips = string.Empty;
            private string rightXField_Chips = string.Empty;
            private string yField_Chips = string.Empty;

            /// <summary>
            /// Starts as an empty list, so NewSS is never null unless a caller assigns null.
            /// </summary>
            private List<SSMessageContainer> newSS = new List<SSMessageContainer>();

            #region memhod
            /// <summary>
            /// Requires a non-null lay whose Graph.XFieldIndex parses as an integer once its
            /// semicolons are removed. A non-numeric string throws a FormatException, and an index
            /// past the end of lay.Condition fails at the indexer.
            /// </summary>
            public Stock(int panelID, string guid, string workSpaceID, string subID, string xScaleField, StrategyMonitor.SMGui.Common.Lay lay)
            {
                this.panelID = panelID;
                this.lay = lay;
                curDataType = lay.CurrentDataType;
                this.guid = guid;
                this.workSpaceID = workSpaceID;
                this.xScaleField = xScaleField;
                this.subID = subID;
                // The guid is stored first, then each of the three lookups fetches the handler for
                // that guid again. The lay's ids are translated into the values this chart keeps.
                this.portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(lay.PortfolioID);
                this.strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(lay.StrategyID);
                this.versionID=BaseForm.GetSystemDataHandler(guid).GetVersionID(lay.VersionID);

                // Replace removes every semicolon, not only a trailing one: "2;" gives index 2,
                // but "1;2" becomes "12" and reads condition 12.
                string xField = lay.Condition[Convert.ToInt32(lay.Graph.XFieldIndex.Replace(";", ""))].Name;

                // The issue code field is resolved only when an index string is present. Otherwise
                // issueCodeField is not assigned here.
                if (lay.Graph.IssueCodeFieldIndex != null && lay.Graph.IssueCodeFieldIndex.Length > 0)
                {
                    this.issueCodeField = lay.Condition[Convert.ToInt32(lay.Graph.IssueCodeFieldIndex.Replace(";", ""))].Name;
                }

                if (lay.Graph.CustomChips != null)
                {
                    // The y index is looked up in CustomChips.Condition, not in lay.Condition, so
                    // the two indexes count from different lists.
                    string yField = lay.Graph.CustomChips.Condition[Convert.ToInt32(lay.Graph.CustomChips.YFieldIndex.Replace(";", ""))].Name;

                    foreach (Condition cond in lay.Graph.CustomChips.Condition)
                    {
                        // A column built from a name alone has type string. Two conditions with
                        // the same name make Columns.Add throw a DuplicateNameException.
                        DataColumn col = new DataColumn(cond.Name);
                        this.msgChipDt.Columns.Add(col);
                        if (col.ColumnName == yField)
                        {
                            // The y column becomes the primary key, so each y value can hold only
                            // one row. If no condition name equals yField, the table gets no key.
                            this.msgChipDt.PrimaryKey = new DataColumn[] { col };
                        }
                    }
                }
            }

            /// <summary>
            /// Empties msgDic and the chip table, then disposes the table. MsgChipDt still returns
            /// that disposed table afterwards, and the other lists and dictionaries are left as
            /// they are.
            /// </summary>
            public void Dispose()
            {
                this.msgDic.Clear();
                this.msgChipDt.Clear();
                this.msgChipDt.Dispose();
            }

            #endregion

            /// <summary>
            /// 画面标识，一个画面绑定多个图表
            /// </summary>
            public string Guid
            {
                get { return guid; }
                set { guid = value; }
            }

            public string PortfolioID
            {
                get { return portfolioID; }
                set { portfolioID = value; }
            }

            public string StrategyID
            {
                get { return strategyID; }
                set { strategyID = value; }
            }

            public string VersionID
            {
                get { return versionID; }
                set { versionID = value; }
            }

            public string WorkSpaceID
            {
                get { return workSpaceID; }
                set { workSpaceID = value; }
            }

            public string SubID
            {
                get
                {
                    return this.subID;
                }
                set
                {
                    this.subID = value;
                }
            }

            public string XScaleField
            {
                get { return xScaleField; }
                set { xScaleField = value; }
            }

            /// <summary>
            /// 发送给服务器的信息
            /// key:绑定的panelid(画面标识，一个画面绑定多个图表)，一个Stock对象表示一个图表
            /// val:(key=粉嫩,val=[key=field,val=新的订阅信息])
            /// </summary>
            public Dictionary<string, Dictionary<string, SSMessageContainer.FieldInfo>> MsgDic
            {
                get { return msgDic; }
                set { msgDic = value; }
            }

            /// <summary>
            /// Assigning a new table replaces the columns and primary key the constructor built.
            /// The caller must supply an equivalent layout.
            /// </summary>
            public DataTable MsgChipDt
            {
                get { return msgChipDt; }
                set { msgChipDt = value; }
            }

            public int CurRequestID
            {
                get { return curRequestID; }
                set { curRequestID = value; }
            }

            public List<string> ShapeFields
            {
                get { return shapeFields; }
                set { shapeFields = value; }
            }

            public string LastTimeKey
            {
                get { return this.lastTimeKey; }
                set { this.lastTimeKey = value; }
            }

            public DateTime DateOfLastTimeKey
            {
                get { return m_DateOfLastTimeKey; }
                set { m_DateOfLastTimeKey = value; }
            }

            public string LayName
            {
                get { return layName; }
                set { layName = value; }
            }

            /// <summary>
            /// Exposes the list itself, so adding through the getter changes this Stock's state
            /// directly.
            /// </summary>
            public List<int> RequestID
            {
                get
                {
                    return requestID;
                }
                set
                {
                    requestID = value;
                }
            }

            public Dictionary<int, string> ContrastRequestID
            {
                get
                {
                    return contrastRequestID;
                }
                set
                {
                    contrastRequestID = value;
                }
            }

            public int PanelID
            {
                get
                {
                    return panelID;
                }
                set
                {
                    panelID = value;
                }
            }

            public StrategyMonitor.SMGui.Common.Lay Lay
            {
                get
                {
                    return lay;
                }
                set
                {
                    this.lay = value;
                }
            }

            /// <summary>
            /// 用于标记类似K线图这种需要新的数据要求的信号
            /// </summary>
            public string CurEventID
            {
                get { return curEventID; }
                set { curEventID = value; }
            }

            public int CurDataType
            {
                get { return curDataType; }
                set { curDataType = value; }
            }

            public bool Collapse
            {
                get { return collapse; }
                set { collapse = value; }
            }

            public string KlineSignal
            {
                get { return klineSignal; }
                set { klineSignal = value; }
            }

            public string PriceSignal
            {
                get { return priceSignal; }
                set { priceSignal = value; }
            }

            /// <summary>
            /// As with the other collection properties, the getter returns the live dictionary
            /// rather than a copy.
            /// </summary>
            public Dictionary<int, string> ExchangeSignalDic
            {
                get
                {
                    return exchangeSignalDic;
                }
                set
                {
                    exchangeSignalDic = value;
                }
            }
            //主力集中度用到的
            public string LeftXField_Chips
            {
                get
                {
                    return leftXField_Chips;
                }
                set
                {
                    leftXField_Chips = value;
                }
            }
            public string RightXField_Chips
            {
                get
                {
                    return rightXField_Chips;
                }
                set
                {
                    rightXField_Chips = value;
                }
            }
            public string YField_Chips
            {
                get
                {
                    return yField_Chips;
                }
                set
                {
                    yField_Chips = value;
                }
            }
            /// <summary>
            /// Callers append to the returned list in place. The setter swaps the whole list.
            /// </summary>
            public List<SSMessageContainer> NewSS
            {
                get
                {
                    return newSS;
                }
                set
                {
                    newSS = value;
                }
            }

            public string IssueCodeField
            {
                get
                {
                    return issueCodeField;
                }
                set
                {
                    issueCodeField = value;
                }
            }
            public string IssueCode
            {
                get
                {
                    return issueCode;
                }
                set
                {
                    issueCode = value;
                }
            }
            public string CacheStartDate
            {
                get
                {
                    return cacheStartDate;
                }
                set
                {
                    cacheStartDate = value;
                }
            }
            public string CacheEndDate
            {
                get
                {
                    return cacheEndDate;
                }
                set
                {
                    cacheEndDate = value;
                }
            }
            /// <summary>
            /// Holds a reference to another Stock instance. Nothing here checks that it differs
            /// from this one.
            /// </summary>
            public Stock SameStock
            {
                get
                {
                    return sameStock;
                }
                set
                {
                    sameStock = value;
                }
            }
        }

        /// <summary>
        /// Neither list has an initializer, so both properties return null until a caller assigns
        /// them.
        /// </summary>
        public class MenuCache
        {
            private List<ToolStripItem> m_RightMenuCache;

            private List<ToolStripItem> m_MenuBarCache;
            public List<ToolStripItem> RightMenuCache
            {
                get { return m_RightMenuCache; }
                set { m_RightMenuCache = value; }
            }

            public List<ToolStripItem> MenuBarCache
            {
                get { return m_MenuBarCache; }
                set { m_MenuBarCache = value; }
            }
        }

        /// <summary>
        /// Collects values in a tree keyed first by a key string, then by date, then by field name,
        /// together with the lay id it belongs to.
        /// </summary>
        public class AllReceivedDataByLua
        {
            /// <summary>
            /// Starts at -1 and changes only through LayID.
            /// </summary>
            private int layID = -1;
            public int LayID
            {
                get { return layID; }
                set { layID = value; }
            }
            /// <summary>
            /// 存签名的数据 
            /// Key=IssueCode;  value=这个code下每个时间的数据
            /// </summary>
            private Dictionary<string, KeyData> keyDatas = new Dictionary<string, KeyData>();
            public Dictionary<string, KeyData> KeyDatas
            {
                get { return keyDatas; }
                set { keyDatas = value; }
            }

            /// <summary>
            /// 存入数据，签名Key，时间Date，字段名Name.值Value
            /// </summary>
            /// <param name="key"></param>
            /// <param name="date"></param>
            /// <param name="name"></param>
            /// <param name="value"></param>
            public void Set(string key, string date, string name, string value)
            {
                // Builds each missing level in order: key, then date under that key, then field
                // under that date. Each new node also records its own key, date or name. For
                // example, Set("A","d1","close","10") on an empty store creates all three, and a
                // later Set("A","d1","close","11") reuses them.
                if (!this.keyDatas.ContainsKey(key))
                {
                    this.keyDatas[key] = new KeyData();
                    this.keyDatas[key].Key = key;
                }
                if (!this.keyDatas[key].EveryDatas.ContainsKey(date))
                {
                    this.keyDatas[key].EveryDatas[date] = new KeyData.EveryData();
                    this.keyDatas[key].EveryDatas[date].Date = date;
                }
                if (!this.keyDatas[key].EveryDatas[date].FieldInfos.ContainsKey(name))
                {
                    this.keyDatas[key].EveryDatas[date].FieldInfos[name] = new KeyData.EveryData.FieldInfo();
                    this.keyDatas[key].EveryDatas[date].FieldInfos[name].Name = name;
                }
                // The last write wins: the second call above leaves "11" as the value, and
                // Get("A","d1","close") returns it.
                this.keyDatas[key].EveryDatas[date].FieldInfos[name].Value = value;
            }

            /// <summary>
            /// Walks the same three levels without creating anything. Any missing level yields an
            /// empty string, which cannot be told apart from a stored empty value. A null key
            /// throws from ContainsKey.
            /// </summary>
            public string Get(string key, string date, string name)
            {
                if (this.keyDatas.ContainsKey(key))
                {
                    if (this.keyDatas[key].EveryDatas.ContainsKey(date))
                    {
                        if (this.keyDatas[key].EveryDatas[date].FieldInfos.ContainsKey(name))
                        {
                            return this.keyDatas[key].EveryDatas[date].FieldInfos[name].Value;
                        }
                    }
                }
                return string.Empty;
            }

            /// <summary>
            /// Key repeats the dictionary key under which Set stores this node. It is only kept in
            /// step when entries are created through Set.
            /// </summary>
            public class KeyData
            {
                private string key = string.Empty;

                public string Key
                {
                    get { return key; }
                    set { key = value; }
                }

                /// <summary>
                /// Dates are used exactly as passed, with no parsing, so two spellings of the same
                /// time become separate entries.
                /// </summary>
                private Dictionary<string, EveryData> everyDatas = new Dictionary<string, EveryData>();

                public Dictionary<string, EveryData> EveryDatas
                {
                    get { return everyDatas; }
                    set { everyDatas = value; }
                }

                /// <summary>
                /// Groups all field values received for one date under one key.
                /// </summary>
                public class EveryData
                {
                    private string date = string.Empty;

                    public string Date
                    {
                        get { return date; }
                        set { date = value; }
                    }

                    private Dictionary<string, FieldInfo> fieldInfos = new Dictionary<string, FieldInfo>();

                    public Dictionary<string, FieldInfo> FieldInfos
                    {
                        get { return fieldInfos; }
                        set { fieldInfos = value; }
                    }
                    /// <summary>
                    /// Leaf node pairing a field name with its latest string value.
                    /// </summary>
                    public class FieldInfo
                    {
                        private string name = string.Empty;

                        public string Name
                        {
                            get { return name; }
                            set { name = value; }
                        }
                        private string value = string.Empty;

                        public string Value
                        {
                            get { return value; }
                            set { this.value = value; }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// As a struct it is copied on assignment and when read from a list or dictionary. Setting
        /// a property on such a copy leaves the stored element unchanged. LayID defaults to 0 here,
        /// unlike the -1 default in AllReceivedDataByLua, and both strings default to null.
        /// </summary>
        public struct ValueInfo
        {
            private int layID;

            public int LayID
            {
                get { return layID; }
                set { layID = value; }
            }
            private string value;

            public string Value
            {
                get { return value; }
                set { this.value = value; }
            }
            private string key;

            public string Key
            {
                get { return key; }
                set { key = value; }
            }
        }

        /// <summary>
        /// Pairs a cache name with a graph table and crosshair field data. graphDt has no
        /// initializer and is null until assigned.
        /// </summary>
        public class CacheInfo
        {
            private string name = string.Empty;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            private DataTable graphDt;

            public DataTable GraphDt
            {
                get { return graphDt; }
                set { graphDt = value; }
            }

            /// <summary>
            /// Adds an integer outer key above the same two-level shape as Stock's msgDic: an inner
            /// string key, then field name to field info.
            /// </summary>
            private Dictionary<int, Dictionary<string, Dictionary<string, SSMessageContainer.FieldInfo>>> cacheCrosshairsDic = new Dictionary<int, Dictionary<string, Dictionary<string, SSMessageContainer.FieldInfo>>>();
            public Dictionary<int, Dictionary<string, Dictionary<string, SSMessageContainer.FieldInfo>>> CacheCrosshairsDic
            {
                get { return cacheCrosshairsDic; }
                set { cacheCrosshairsDic = value; }
            }
        }

        /// <summary>
        /// RefreshGraphDelegate and RefreshMsgDelegate take no arguments and return nothing.
        /// </summary>
        private delegate void RefreshGraphDelegate();

        private delegate void RefreshMsgDelegate();

        /// <summary>
        /// Takes a single object argument and returns nothing.
        /// </summary>
        private delegate void ValueDelegate(object obj);
    }
}
