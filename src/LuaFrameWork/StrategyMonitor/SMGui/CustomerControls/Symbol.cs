/*
 * Keeps the chart state for one instrument: its identifiers, the condition fields sent from the
 * server, Lay objects by ID, series grouped by chart kind, per-panel properties, message
 * containers and a DataTable of latest values. Almost everything is a get/set property with no
 * checks, and setters replace whole collections rather than merging into them. InitialDataTable
 * builds the table from Fields with TimeKeyField as its key, so both must be set first;
 * EditDataRow then writes values into rows of that table. CanUseLua depends on mainLayID and
 * DicLay agreeing. The nested PanelProperty and SymbolSeries classes are data holders used inside
 * the collections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Data;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.Server;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class Symbol
    {

        public string IssueCode
        {
            get { return issueCode; }
            set { issueCode = value; }
        }

        /// <summary>
        /// 对应的请求ID
        /// </summary>
        public List<int> RequestID
        {
            get { return requestID; }
            set { requestID = value; }
        }

        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        public bool HasMsg
        {
            get { return hasMsg; }
            set { hasMsg = value; }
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

        public string Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        /// <summary>
        /// 代码图面板ID
        /// </summary>
        public int MainPanelID
        {
            get { return mainPanelID; }
            set { mainPanelID = value; }
        }

        /// <summary>
        /// 从Server端发过来的条件
        /// </summary>
        public List<Condition> Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        /// <summary>
        /// 该Symbol指标对应的Lay
        /// </summary>
        public Dictionary<int, Lay> DicLay
        {
            get { return dicLay; }
            set { dicLay = value; }
        }

        /// <summary>
        /// K线图类
        /// </summary>
        public List<SymbolSeries> KlineSeries
        {
            get { return klineSeries; }
            set { klineSeries = value; }
        }

        /// <summary>
        /// 柱状图
        /// </summary>
        public SymbolSeries HistogramSeries
        {
            get { return histogramSeries; }
            set { histogramSeries = value; }
        }

        /// <summary>
        /// 所有的类型
        /// </summary>
        public List<SymbolSeries> AllSymbolSeries
        {
            get { return allSymbolSeries; }
            set { allSymbolSeries = value; }
        }

        /// <summary>
        /// 标题String
        /// </summary>
        public string StrTitle
        {
            get { return strTitle; }
            set { strTitle = value; }
        }

        /// <summary>
        /// 颜色String
        /// </summary>
        public string StrColor
        {
            get { return strColor; }
            set { strColor = value; }
        }

        /// <summary>
        /// 折线图
        /// </summary>
        public List<SymbolSeries> LineSeries
        {
            get { return lineSeries; }
            set { lineSeries = value; }
        }

        /// <summary>
        /// 信号对象 绘图工具
        /// </summary>
        public List<SymbolSeries> SignalObject
        {
            get { return signalObject; }
            set { signalObject = value; }
        }

        /// <summary>
        /// 最后一根价格线所面板的最新值
        /// </summary>
        public SymbolSeries PriceObject
        {
            get { return priceObject; }
            set { priceObject = value; }
        }

        /// <summary>
        /// 数据消息容器
        /// </summary>
        public Dictionary<double, SSMessageContainer> DicMsgShow
        {
            get { return dicMsgShow; }
            set { dicMsgShow = value; }
        }

        /// <summary>
        /// 当前鼠标所在的时间点
        /// </summary>
        public double MouseOverDate
        {
            get { return mouseOverDate; }
            set { mouseOverDate = value; }
        }

        /// <summary>
        /// 应报价格跳动
        /// </summary>
        public double PriceTick
        {
            get { return priceTick; }
            set { priceTick = value; }
        }

        /// <summary>
        /// 存储ShowMSG值的DataTable
        /// </summary>
        public DataTable DtSymbol
        {
            get { return dtSymbol; }
            set { dtSymbol = value; }
        }

        /// <summary>
        /// 初始化DataTable
        /// </summary>
        public void InitialDataTable()
        {
            // Each call builds a new table and replaces DtSymbol, so rows taken from an earlier
            // table no longer belong to it; Fields must be non-null and TimeKeyField set before
            // the call, since the loop reads both.
            dtSymbol = new DataTable();
            foreach (Condition field in Fields)
            {
                // Columns get only a name, so they take the DataColumn default type of string; two
                // conditions with the same Name make Columns.Add throw a duplicate-name exception.
                DataColumn column = new DataColumn(field.Name);
                dtSymbol.Columns.Add(column);
                // 列名为TimeKeyField的为KEY
                if (field.Name == TimeKeyField)
                {
                    // The key is chosen only on an exact, case-sensitive match: Fields named
                    // "Time" and "Close" with TimeKeyField "Time" give two columns keyed on Time,
                    // while with no match the table has no primary key at all.
                    dtSymbol.PrimaryKey = new DataColumn[] { column };
                }
            }
        }

        /// <summary>
        /// 编辑DataRow数据
        /// </summary>
        public void EditDataRow(DataRow dr, string columnName, double value)
        {
            // A null row is skipped without error; a non-null row must come from a table that has
            // columnName, such as one built by InitialDataTable from Fields, or the indexer
            // throws.
            if (dr != null)
            {
                dr[columnName] = value;
            }
        }

        /// <summary>
        /// Panel信息
        /// </summary>
        private Dictionary<int, PanelProperty> dicAllSeries = new Dictionary<int, PanelProperty>();
        /// <summary>
        /// Keyed by an int and starting empty; assigning through the setter swaps the whole
        /// dictionary, so any PanelProperty entries held by other code stay in the old one.
        /// </summary>
        public Dictionary<int, PanelProperty> DicAllSeries
        {
            get { return dicAllSeries; }
            set { dicAllSeries = value; }
        }

        /// <summary>
        /// 时间KeyField
        /// </summary>
        public string TimeKeyField
        {
            get { return timeKeyField; }
            set { timeKeyField = value; }
        }

        /// <summary>
        /// 显示时间KeyField
        /// </summary>
        public string DisplayTimeKeyField
        {
            get { return displayTimeKeyField; }
            set { displayTimeKeyField = value; }
        }

        /// <summary>
        /// 当前周期是否变化
        /// </summary>
        public bool ChangeCycle
        {
            get { return changeCycle; }
            set { changeCycle = value; }
        }

        /// <summary>
        /// 用于判断是否有新的Tick数据到达
        /// </summary>
        public double LastValueDate
        {
            get { return lastValueDate; }
            set { lastValueDate = value; }
        }

        /// <summary>
        /// 随机产生的颜色. 给画了图形绘图工具对象上色. 
        /// </summary>
        public List<Color> ObjectColor
        {
            get { return objectColor; }
            set { objectColor = value; }
        }

        /// <summary>
        /// 最后一根K线的颜色,
        /// </summary>
        public Color PriceSignalColor
        {
            get { return priceSignalColor; }
            set { priceSignalColor = value; }
        }

        /// <summary>
        /// 定义的Server字段
        /// </summary>
        public List<string> ServerFieldList
        {
            get { return serverFieldList; }
            set { serverFieldList = value; }
        }

      

        /// <summary>
        /// 代码图Lay的ID
        /// </summary>
        public int MainLayID
        {
            get { return mainLayID; }
            set { mainLayID = value; }
        }

        /// <summary>
        /// 是否可以使用Lua
        /// </summary>
        public bool CanUseLua()
        {
            // mainLayID stays -1 until MainLayID is set, so a Symbol with no main Lay always
            // reports Lua as unusable.
            if (mainLayID != -1)
            {
                // The dictionary indexer throws KeyNotFoundException when mainLayID is set but
                // DicLay has no entry for it, so MainLayID must only name a key already present in
                // DicLay.
                Lay mainLay = dicLay[mainLayID];
                // Null and empty ExecuteLua both mean no Lua: with mainLayID 3 and
                // dicLay[3].ExecuteLua empty the result is false, and with any non-empty value it
                // is true.
                if (mainLay.ExecuteLua != null && mainLay.ExecuteLua.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        #region
        /// <summary>
        /// These collections start empty rather than null, so callers can add to them at once;
        /// histogramSeries, priceObject and objectColor are the exceptions and stay null until
        /// assigned.
        /// </summary>
        private List<int> requestID = new List<int>();
        private List<Condition> fields = new List<Condition>();
        private Dictionary<int, Lay> dicLay = new Dictionary<int, Lay>();

        private List<SymbolSeries> klineSeries = new List<SymbolSeries>();
        private SymbolSeries histogramSeries;
        private List<SymbolSeries> allSymbolSeries = new List<SymbolSeries>();

        private string strTitle = string.Empty;
        private string strColor = string.Empty;

        private List<SymbolSeries> lineSeries = new List<SymbolSeries>();
        private List<SymbolSeries> signalObject = new List<SymbolSeries>();
        private SymbolSeries priceObject;

        /// <summary>
        /// Keys are doubles, so a lookup only finds an entry when the key compares exactly equal to
        /// the one stored.
        /// </summary>
        private Dictionary<double, SSMessageContainer> dicMsgShow = new Dictionary<double, SSMessageContainer>();

        private double mouseOverDate;
        private double priceTick;


        //声明TimeKeyField与DisplayTimeKeyField Field
        private string timeKeyField;
        /// <summary>
        /// Both key-field names start null, so TimeKeyField has to be assigned before
        /// InitialDataTable can pick a primary key column.
        /// </summary>
        private string displayTimeKeyField;
        //当前周期是否有变化，有变化作图需要重新设置
        private bool changeCycle;

        //判断是否有新的Tick数据到达
        private double lastValueDate;


        //存储最后的值
        private DataTable dtSymbol;


        /// <summary>
        /// Starts null here, unlike the empty-string default for the issue code in IndicatorInfo.
        /// </summary>
        private string issueCode;

        private string eventID;

        private string portfolioID;

        private bool hasMsg;

        private string strategyID;

        private string versionID;

        private string condition;

        /// <summary>
        /// Defaults to 0, while mainLayID further down defaults to -1, the value CanUseLua treats
        /// as having no main Lay.
        /// </summary>
        private int mainPanelID;


        //随机产生的颜色. 给画了图形绘图工具对象上色. 
        private List<Color> objectColor;
        //给最后一根K线的颜色
        private Color priceSignalColor = Color.Orange;

        /// <summary>
        /// Starts empty; the ServerFieldList setter replaces it wholesale.
        /// </summary>
        private List<string> serverFieldList = new List<string>();

        #endregion

        //代码图Lay的ID
        private int mainLayID = -1;



        /// <summary>
        /// Panel属性
        /// </summary>
        public class PanelProperty
        {
            /// <summary>
            /// 面板内的最高值
            /// </summary>
            public double HighValue
            {
                get { return highValue; }
                set { highValue = value; }
            }

            /// <summary>
            /// 面板内的最低值
            /// </summary>
            public double LowValue
            {
                get { return lowValue; }
                set { lowValue = value; }
            }

            /// <summary>
            /// 面板属性
            /// </summary>
            public Lay PanelLay
            {
                get { return panelLay; }
                set { panelLay = value; }
            }

            /// <summary>
            /// 面板所对应的系列
            /// </summary>
            public List<SymbolSeries> SeriesList
            {
                get { return seriesList; }
                set { seriesList = value; }
            }

            /// <summary>
            /// 前缀
            /// </summary>
            public string Prefix
            {
                get { return prefix; }
                set { prefix = value; }
            }

            /// <summary>
            /// Title Index
            /// </summary>
            public Dictionary<int, string> TitleIndex
            {
                get { return titleIndex; }
                set { titleIndex = value; }
            }

            /// <summary>
            /// Both bounds default to 0 until set, so a panel that was never filled reports a range
            /// of 0 to 0.
            /// </summary>
            private double highValue;
            private double lowValue;
            private Lay panelLay;
            private List<SymbolSeries> seriesList = new List<SymbolSeries>();

            private string prefix;

            /// <summary>
            /// Stays null until TitleIndex is assigned, unlike SeriesList, which starts empty, so
            /// readers must check for null before indexing it.
            /// </summary>
            private Dictionary<int, string> titleIndex;
        }


        /// <summary>
        /// Symbol系列
        /// </summary>
        public class SymbolSeries
        {
            /// <summary>
            /// 所有的值是否都为null
            /// </summary>
            public bool AllValueIsNull
            {
                get { return allValueIsNull; }
                set { allValueIsNull = value; }
            }

            /// <summary>
            /// 系列名
            /// </summary>
            public string Series
            {
                get { return series; }
                set { series = value; }
            }

            public string Field
            {
                get { return field; }
                set { field = value; }
            }

            /// <summary>
            /// NullIndex
            /// </summary>
            public int NullIndex
            {
                get { return nullIndex; }
                set { nullIndex = value; }
            }

            /// <summary>
            /// Layout ID
            /// </summary>
            public int LayID
            {
                get { return layID; }
                set { layID = value; }
            }

            public double CurrentValue
            {
                get { return currentValue; }
                set { currentValue = value; }
            }

            /// <summary>
            /// Starts true, so a new series counts as having only null values until something sets
            /// AllValueIsNull to false.
            /// </summary>
            private bool allValueIsNull = true;
            private string series;
            private string field;
            private int nullIndex;
            /// <summary>
            /// layID defaults to 0, not the -1 used for mainLayID, so an unassigned series points
            /// at Lay ID 0; nullIndex also starts at 0.
            /// </summary>
            private int layID;

            /// <summary>
            /// 最后一根Item的值
            /// </summary>
            private double currentValue;
        }
    }
}
