/*
 * Defines a family of objects that each inherit a string-keyed field dictionary from one base
 * class. The event and basket setters write into that dictionary, and callers read it back through
 * FieldList. The order, cancel and execution classes accept similar setter calls but store
 * nothing. Dynamic-data requests go to the DTSAPIStub given at construction, which is called by a
 * name built from the data name. The time and date objects read the clock once, when created, and
 * format it by turning percent tokens into .NET date format specifiers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LuaMaker.DTSAPIStub
{
    /// <summary>
    /// Base class for every class here; it owns the field dictionary that subclasses fill and
    /// callers read.
    /// </summary>
    public class DTSLuaBaseObject
    {
        /// <summary>
        /// Returns the same dictionary instance rather than a copy, so entries added through this
        /// property and entries added by subclass setters are seen by both.
        /// </summary>
        public Dictionary<string, object> FieldList { get { return m_fieldList; } }

        protected Dictionary<string, object> m_fieldList = new Dictionary<string, Object>();
    }
    // 回调事件类
    public class DTSEvent : DTSLuaBaseObject
    {
        // 设置值
        public void _SetFld(string fieldName, string value)
        {
            // Indexer assignment adds the key or overwrites an existing one, so setting a field
            // twice keeps only the last value; a null fieldName throws ArgumentNullException.
            m_fieldList[fieldName] = value;

        }

        // 设置事时时间键
        public void _SetTimeKey(string time)
        {
        }
    }

    public class DTSDynamicData : DTSLuaBaseObject
    {
        // 请求动态数据
        public void _GetDynamicData(string dataName, string condition)
        {
            object []arguments = new object[1];
            // The target name is the prefix joined to dataName, so a dataName of "Price" calls
            // "_OnDynamicDataPrice". The argument array holds one element, which is left null. If
            // a null stub was passed to the constructor, this line throws NullReferenceException.
            apiStub.Execute("_OnDynamicData" + dataName, arguments);
        }

        // 保存动态数据
        public void _SaveData(DTSEvent dataName, string eventObject)
        {
        }

        // 清除数据
        public void _Clear()
        {
        }

        /// <summary>
        /// The constructor is the only place the stub is set, so each request made by this object
        /// goes to the stub given here.
        /// </summary>
        public DTSDynamicData(DTSAPIStub stub)
        {
            apiStub = stub;
        }

        private DTSAPIStub apiStub = null;
    }

    // 订单篮类
    public class DTSBasket : DTSLuaBaseObject
    {
        // 设置经销商ID
        public void setDealerID(string dealerID)
        {
            // Each setter writes under a fixed key, so a repeated call replaces the earlier value
            // instead of adding another entry.
            m_fieldList["DealerID"] = dealerID;
        }

        // 设置模式ID
        public void setModelID(string modelID)
        {
            m_fieldList["ModelID"] = modelID;

        }

        // 设置波次ID
        public void setWaveID(string waveID)
        {
            m_fieldList["WaveID"] = waveID;

        }

        // 添加委托单
        public void appendOrder(LuaInterface.LuaTable order)
        {
        }
    }

    // 行情对象
    public class DTSPrice : DTSLuaBaseObject
    {
        // 获得序列号
        public int getSeqNo() { return 0; }

        // 获得注入时间
        public string getInjectedTime() { return "000000000"; }

        // 获得证券代码
        public string getIssueCode() { return ""; }

        // 获得证券简称
        public string getIssueShortName() { return ""; }

        // 获得证券本地简称
        public string getIssueShortLocalName() { return ""; }

        // 获得证券全称
        public string getIssueLongName() { return ""; }

        // 获得证券本地全称
        public string getIssueLongLocalName() { return ""; }
    }

    // 时间类
    public class DTSTime : DTSLuaBaseObject
    {
        // 把系统时间转换为自定义格式
        public string asString(string formattype)
        {
            // 替换格式符
            formattype = formattype.Replace("%H", "HH");
            formattype = formattype.Replace("%I", "hh");
            formattype = formattype.Replace("%M", "mm");
            formattype = formattype.Replace("%S", "ss");

            // Example: "%H:%M:%S" becomes "HH:mm:ss" and prints the stored instant's hours,
            // minutes and seconds. A null format throws at the first Replace.
            return dataTime.ToString(formattype);
        }

        /// <summary>
        /// Set once when the object is created, so every asString call on one instance formats the
        /// same instant.
        /// </summary>
        private DateTime dataTime = DateTime.Now;
    }

    // 日期类
    public class DTSDate : DTSLuaBaseObject
    {
        // 把系统日期转换为自定义格式
        public string asString(string formattype)
        {
            // 替换格式符
            formattype = formattype.Replace("%a", "ddd");
            // Replace is case-sensitive and ordinal, so %a and %A map independently. Day and month
            // names from ddd, dddd, MMM and MMMM follow the current culture.
            formattype = formattype.Replace("%A", "dddd");
            formattype = formattype.Replace("%b", "MMM");
            formattype = formattype.Replace("%B", "MMMM");
            formattype = formattype.Replace("%d", "dd");
            formattype = formattype.Replace("%m", "MM");
            // Example: "%Y-%m-%d" becomes "yyyy-MM-dd", which gives a four-digit year and a
            // two-digit month and day; "%y" gives a two-digit year.
            formattype = formattype.Replace("%Y", "yyyy");
            formattype = formattype.Replace("%y", "yy");
            return dataTime.ToString(formattype);
        }

        /// <summary>
        /// Captured at construction, as in DTSTime, so the date does not advance for an instance
        /// that lives a long time.
        /// </summary>
        private DateTime dataTime = DateTime.Now;
    }

    /// <summary>
    /// Every setter here has an empty body, so calls are accepted but nothing is written to
    /// FieldList.
    /// </summary>
    public class DTSNewOrderAccess : DTSLuaBaseObject
    {
        public void setOnlineOfflineType(string type)
        {

        }
        public void setDealerID(string dealerID)
        {
        }

        public void setOwnerID(string ownerID)
        {
        }

        public void setTradeCode(string tradeCode)
        {
        }

        public void setSummaryOrderID(string summaryOrderID)
        {
        }

        public void setDetailOrderID(string setailOrderID)
        {
        }

        public void setIssueCode(string issueCode)
        {
        }

        public void setBAMapID(string baMapID)
        {
        }

        public void setBuySell(string buysell)
        {
        }

        public void setCondition(string cond)
        {
        }

        public void setPrice(string price)
        {
        }

        public void setQuantity(int qty)
        {
        }

        public void setMarketCode(string marketCode)
        {
        }

        public void setMarginFlag(string marginFlag)
        {
        }

        public void setBASubID(string baSubID)
        {
        }

        public void setPositionCheckID(string pcid)
        {
        }

        public void setProductCode(string productCode)
        {
        }

        public void setSenderID(string senderID)
        {
        }

        public void setGeneralString1(string generalString1)
        {
        }

        public void setReserveInt1(int reserveInt1)
        {
        }

        public void setReserveString2(string reserveString2)
        {
        }

        public void setGeneralInt1(int generalInt1)
        {
        }
    }

    /// <summary>
    /// As with the new-order class, these setters write nothing to FieldList.
    /// </summary>
    public class DTSCancelOrderAccess : DTSLuaBaseObject
    {
        public void setCorpCode(string corpCode)
        {
        }

        public void setSummaryOrderID(string summaryOrderID)
        {
        }

        public void setIssueCode(string issueCode)
        {
        }

        public void setMarketCode(string marketCode)
        {
        }
    }

    /// <summary>
    /// Has the same setters as the new-order class plus execution price, quantity, type and time,
    /// all with empty bodies.
    /// </summary>
    public class DTSInternalExecution : DTSLuaBaseObject
    {
        public void setOnlineOfflineType(string type)
        {

        }
        public void setDealerID(string dealerID)
        {
        }

        public void setOwnerID(string ownerID)
        {
        }

        public void setTradeCode(string tradeCode)
        {
        }

        public void setSummaryOrderID(string summaryOrderID)
        {
        }

        public void setDetailOrderID(string setailOrderID)
        {
        }

        public void setIssueCode(string issueCode)
        {
        }

        public void setBAMapID(string baMapID)
        {
        }

        public void setBuySell(string buysell)
        {
        }

        public void setCondition(string cond)
        {
        }

        public void setPrice(string price)
        {
        }

        public void setQuantity(int qty)
        {
        }

        public void setMarketCode(string marketCode)
        {
        }

        public void setMarginFlag(string marginFlag)
        {
        }

        public void setBASubID(string baSubID)
        {
        }

        public void setPositionCheckID(string pcid)
        {
        }

        public void setProductCode(string productCode)
        {
        }

        public void setSenderID(string senderID)
        {
        }

        public void setGeneralString1(string generalString1)
        {
        }

        public void setReserveInt1(int reserveInt1)
        {
        }

        public void setReserveString2(string reserveString2)
        {
        }

        public void setGeneralInt1(int generalInt1)
        {
        }

        public void setExecutionPrice(string executionPrice)
        {
        }
        public void setExecutionQuantity(string executionQuantity)
        {
        }
        public void setExecutionType(string executionType)
        {
        }
        public void setExecutionTime(string executionTime)
        {
        }
    }

}
