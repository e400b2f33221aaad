/*
 * Holds one back-test's settings as string properties plus the event that drives the test. The
 * properties are plain get/set wrappers with no checks. Only ToString combines values, building an
 * event descriptor from EventType, EventTimeType, EventIDList and EventInsName. For type 1 and
 * type 2 events, that descriptor also includes the matching field list's own ToString.
 */
namespace LuaFrameWork.TMControl
{
    /// <summary>
    /// 存储测试参数 （回测）
    /// </summary>
    public class BTBean
    {
        /// <summary>
        /// 测试日历类型 US-U S 股指  HK-H 恒指 AH- A 	传入的字符串 “U","H","A" 有一点需要注意，只有H和A类型的股票可以走洗牌日期
        /// </summary>
        private string testDateType = "";
        /// <summary>
        /// 模拟类型 UL-U 限价模拟  BL-E 最优模拟(市价) HL-M 撮合
        /// </summary>
        private string executeSimType = "";
        /// <summary>
        /// K线类型  1M-k1mEvent  1D-k1dEvent 
        /// </summary>
        private string klineType = "";
        /// <summary>
        /// 开始日期
        /// </summary>
        private string startDate = "";
        /// <summary>
        /// 结束日期
        /// </summary>
        private string endDate = "";
        /// <summary>
        /// 数据分组间隔
        /// </summary>
        private string dataPbInterval = "";
        /// <summary>
        /// 是否制价  1 不制价 0 制价
        /// </summary>
        private string isMakePrice = "1";
        /// <summary>
        /// 制价列生成key
        /// </summary>
        private string priceKeyString = "";
        /// <summary>
        /// 作为是否执行交易密钥前64位
        /// </summary>
        private string eventPPId = "";
        /// <summary>
        /// 作为是否执行交易密钥后64位
        /// </summary>
        private string eventSSId = "";
        /// <summary>
        /// 作为是否执行交易密钥版本号
        /// </summary>
        private string eventVId = "";
        /// <summary>
        /// 函数ID
        /// </summary>
        private string eventID = "";

        /// <summary>
        /// 事件类型 0. 定时 1.tbt 2.kline
        /// </summary>
        private string eventType = "-1";
        /// <summary>
        /// 合约名称
        /// </summary>
        private string eventInsName = "";
        /// <summary>
        /// 事件类型
        /// </summary>
        private string eventTimeType = "-1";
        /// <summary>
        /// 事件数据版本[tbt为0 ，kline为 1或5或15或60或1400]
        /// </summary>
        private string eventDataVersion = "-1";
        /// <summary>
        /// 实际合约列表 如：IFZF1306,IFZF1304,IFZF1303
        /// </summary>
        private string eventIDList = string.Empty;

        /// <summary>
        /// 相应的Kline列表
        /// </summary>
        private KLineEventFieldList kLineEventFieldListBean = new KLineEventFieldList();
        /// <summary>
        /// 相应的TBT列表
        /// </summary>
        private TBTEventFieldList tbtEventFieldListBean = new TBTEventFieldList();
        /// <summary>
        /// 事件的信息
        /// </summary>
        private string eventInfoString = string.Empty;
        /// <summary>
        /// Stored as given; nothing here checks it against the codes listed in the field note.
        /// </summary>
        public string TestDateType
        {
            get
            {
                return testDateType;
            }
            set
            {
                testDateType = value;
            }
        }

        /// <summary>
        /// The simulation code is stored unchecked.
        /// </summary>
        public string ExecuteSimType
        {
            get
            {
                return executeSimType;
            }
            set
            {
                executeSimType = value;
            }
        }

        public string KlineType
        {
            get
            {
                return klineType;
            }
            set
            {
                klineType = value;
            }
        }

        /// <summary>
        /// Dates are kept as strings, with no format check and no check of their order against
        /// EndDate.
        /// </summary>
        public string StartDate
        {
            get
            {
                return startDate;
            }
            set
            {
                startDate = value;
            }
        }

        public string EndDate
        {
            get
            {
                return endDate;
            }
            set
            {
                endDate = value;
            }
        }

        public string DataPbInterval
        {
            get
            {
                return dataPbInterval;
            }
            set
            {
                dataPbInterval = value;
            }
        }

        /// <summary>
        /// Starts as "1"; per the field note, "1" means no price making.
        /// </summary>
        public string IsMakePrice
        {
            get
            {
                return isMakePrice;
            }
            set
            {
                isMakePrice = value;
            }
        }

        public string PriceKeyString
        {
            get
            {
                return priceKeyString;
            }
            set
            {
                priceKeyString = value;
            }
        }

        public string EventPPId
        {
            get
            {
                return eventPPId;
            }
            set
            {
                eventPPId = value;
            }
        }

        public string EventSSId
        {
            get
            {
                return eventSSId;
            }
            set
            {
                eventSSId = value;
            }
        }

        public string EventVId
        {
            get
            {
                return eventVId;
            }
            set
            {
                eventVId = value;
            }
        }

        public string EventID
        {
            get
            {
                return eventID;
            }
            set
            {
                eventID = value;
            }
        }

        /// <summary>
        /// Starts as "-1", which matches none of ToString's branches. ToString therefore returns ""
        /// until this is set to "0", "1" or "2".
        /// </summary>
        public string EventType
        {
            get
            {
                return eventType;
            }
            set
            {
                eventType = value;
            }
        }

        public string EventInsName
        {
            get
            {
                return eventInsName;
            }
            set
            {
                eventInsName = value;
            }
        }

        /// <summary>
        /// Starts as "-1" and is placed right after the event type in ToString's output.
        /// </summary>
        public string EventTimeType
        {
            get
            {
                return eventTimeType;
            }
            set
            {
                eventTimeType = value;
            }
        }

        /// <summary>
        /// Starts as "-1" and is not read by ToString.
        /// </summary>
        public string EventDataVersion
        {
            get
            {
                return eventDataVersion;
            }
            set
            {
                eventDataVersion = value;
            }
        }

        /// <summary>
        /// Placed verbatim after the time type in ToString's output.
        /// </summary>
        public string EventIDList
        {
            get
            {
                return eventIDList;
            }
            set
            {
                eventIDList = value;
            }
        }

        /// <summary>
        /// Starts as a new instance so ToString can call it. Assigning null makes ToString throw
        /// when EventType is "2".
        /// </summary>
        public KLineEventFieldList KLineEventFieldListBean
        {
            get
            {
                return kLineEventFieldListBean;
            }
            set
            {
                kLineEventFieldListBean = value;
            }
        }

        /// <summary>
        /// Starts as a new instance. Assigning null makes ToString throw when EventType is "1".
        /// </summary>
        public TBTEventFieldList TbtEventFieldListBean
        {
            get
            {
                return tbtEventFieldListBean;
            }
            set
            {
                tbtEventFieldListBean = value;
            }
        }

        public string EventInfoString
        {
            get
            {
                return eventInfoString;
            }
            set
            {
                eventInfoString = value;
            }
        }

        /// <summary>
        /// Example: EventType "2", EventTimeType "1", EventIDList "IFZF1306" and EventInsName "IF"
        /// give "2.1.IFZF1306.IF[...]", with the K-line list's text inside the brackets. Type "0"
        /// omits the brackets, and any other type gives "".
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            if (eventType == "0")
            {
                //定时事件
                str = string.Format("0.{0}.{1}.{2}", eventTimeType, eventIDList, eventInsName);

            }
            else if (eventType == "1")
            {
                //TBT事件
                str = string.Format("1.{0}.{1}.{2}[{3}]", eventTimeType, eventIDList, eventInsName, tbtEventFieldListBean.ToString());

            }
            else if (eventType == "2")
            {
                //KLine事件
                str = string.Format("2.{0}.{1}.{2}[{3}]", eventTimeType, eventIDList, eventInsName, kLineEventFieldListBean.ToString());

            }
            return str;
        }
    }
}
