/*
 * Carries one K-line bar's open, close, high and low prices, amount, volume, date and time, all
 * held as strings. Each property is a plain get/set over a field that starts as an empty string
 * rather than null. ToString joins all nine fields into a single comma-separated key:value line.
 */
namespace LuaFrameWork.TMControl
{
    /// <summary>
    /// 股票的K线信息
    /// </summary>
    public class KLineEventFieldList
    {
        /// <summary>
        /// Prices are stored as text and never parsed, so forms such as "12.50" and "12.5" are kept
        /// exactly as given.
        /// </summary>
        private string openPrice = "";
        /// <summary>
        /// 开盘价
        /// </summary>
        public string OpenPrice
        {
            get { return openPrice; }
            set { openPrice = value; }
        }
        private string closePrice = "";
        /// <summary>
        /// 收盘价
        /// </summary>
        public string ClosePrice
        {
            get { return closePrice; }
            set { closePrice = value; }
        }
        private string highPrice = "";
        /// <summary>
        /// 最高价
        /// </summary>
        public string HighPrice
        {
            get { return highPrice; }
            set { highPrice = value; }
        }
        private string lowPrice = "";
        /// <summary>
        /// 最低价
        /// </summary>
        public string LowPrice
        {
            get { return lowPrice; }
            set { lowPrice = value; }
        }
        private string amount = "";
        /// <summary>
        /// 成交额
        /// </summary>
        public string Amount
        {
            get { return amount; }
            set { amount = value; }
        }
        private string volume = "";
        /// <summary>
        /// 成交量
        /// </summary>
        public string Volume
        {
            get { return volume; }
            set { volume = value; }
        }
        /// <summary>
        /// KlDate, KlTime and KlDateTime are set separately, and nothing keeps KlDateTime equal to
        /// the date followed by the time.
        /// </summary>
        private string klDate = "";
        /// <summary>
        /// K线日，格式为20081210
        /// </summary>
        public string KlDate
        {
            get { return klDate; }
            set { klDate = value; }
        }
        private string klTime = "";
        /// <summary>
        /// K线时间，格式为101059
        /// </summary>
        public string KlTime
        {
            get { return klTime; }
            set { klTime = value; }
        }
        /// <summary>
        /// K线日，格式为20081210101059
        /// </summary>
        private string klDateTime = "";
        public string KlDateTime
        {
            get { return klDateTime; }
            set { klDateTime = value; }
        }

        /// <summary>
        /// The order is date, dateTime, time, the four prices, volume, then amount, with a trailing
        /// comma. A fresh instance yields
        /// "date:,dateTime:,time:,openPrice:,closePrice:,highPrice:,lowPrice:,volume:,amount:,".
        /// </summary>
        public override string ToString()
        {
            string info = "date:" + klDate + ",dateTime:" + klDateTime + ",time:" + klTime + ",openPrice:" + openPrice +
                ",closePrice:" + closePrice + ",highPrice:" + highPrice + ",lowPrice:" + lowPrice + ",volume:" +
                volume + ",amount:" + amount + ",";

            return info;
        }
    }
}
