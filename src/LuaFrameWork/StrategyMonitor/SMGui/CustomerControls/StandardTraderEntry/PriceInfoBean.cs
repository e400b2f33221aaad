/*
 * Holds one quote snapshot as plain strings: issue code and name, five ask levels and five bid
 * levels as price and quantity pairs, last price, volume, total ask and bid quantities,
 * AdjustedLNC, and upper and lower limit prices. Every field starts as an empty string and is
 * stored exactly as set, so values arrive and leave as text and must be parsed before any
 * arithmetic. The class has no logic or ordering rules; callers fill it through the setters and
 * read it back.
 */
namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
    /// <summary>
    /// 五档买入卖出行情信息Bean
    /// </summary>
    class PriceInfoBean
    {
        /// <summary>
        /// The empty-string initializers let an unfilled bean be read without null checks. The
        /// setters store whatever they are given, so assigning null does leave null behind.
        /// </summary>
        private string issueCode = "";

        public string IssueCode
        {
            get { return issueCode; }
            set { issueCode = value; }
        }

        private string issueName = "";

        public string IssueName
        {
            get { return issueName; }
            set { issueName = value; }
        }

        /// <summary>
        /// Ask level n is AskPrice_n together with AskQty_n, for n from 1 to 5. The two are
        /// separate fields and nothing keeps them consistent, so a caller updating a level should
        /// set both.
        /// </summary>
        private string askPrice_1 = "";

        public string AskPrice_1
        {
            get { return askPrice_1; }
            set { askPrice_1 = value; }
        }

        private string askQty_1 = "";

        public string AskQty_1
        {
            get { return askQty_1; }
            set { askQty_1 = value; }
        }

        private string askPrice_2 = "";

        public string AskPrice_2
        {
            get { return askPrice_2; }
            set { askPrice_2 = value; }
        }

        private string askQty_2 = "";

        public string AskQty_2
        {
            get { return askQty_2; }
            set { askQty_2 = value; }
        }

        private string askPrice_3 = "";

        public string AskPrice_3
        {
            get { return askPrice_3; }
            set { askPrice_3 = value; }
        }

        private string askQty_3 = "";

        public string AskQty_3
        {
            get { return askQty_3; }
            set { askQty_3 = value; }
        }

        private string askPrice_4 = "";

        public string AskPrice_4
        {
            get { return askPrice_4; }
            set { askPrice_4 = value; }
        }

        private string askQty_4 = "";

        public string AskQty_4
        {
            get { return askQty_4; }
            set { askQty_4 = value; }
        }

        private string askPrice_5 = "";

        public string AskPrice_5
        {
            get { return askPrice_5; }
            set { askPrice_5 = value; }
        }

        private string askQty_5 = "";

        public string AskQty_5
        {
            get { return askQty_5; }
            set { askQty_5 = value; }
        }

        /// <summary>
        /// The bid side mirrors the ask side: BidPrice_n pairs with BidQty_n for levels 1 to 5,
        /// each pair stored independently.
        /// </summary>
        private string bidPrice_1 = "";

        public string BidPrice_1
        {
            get { return bidPrice_1; }
            set { bidPrice_1 = value; }
        }
        private string bidQty_1 = "";

        public string BidQty_1
        {
            get { return bidQty_1; }
            set { bidQty_1 = value; }
        }

        private string bidPrice_2 = "";

        public string BidPrice_2
        {
            get { return bidPrice_2; }
            set { bidPrice_2 = value; }
        }

        private string bidQty_2 = "";

        public string BidQty_2
        {
            get { return bidQty_2; }
            set { bidQty_2 = value; }
        }

        private string bidPrice_3 = "";

        public string BidPrice_3
        {
            get { return bidPrice_3; }
            set { bidPrice_3 = value; }
        }

        private string bidQty_3 = "";

        public string BidQty_3
        {
            get { return bidQty_3; }
            set { bidQty_3 = value; }
        }

        private string bidPrice_4 = "";

        public string BidPrice_4
        {
            get { return bidPrice_4; }
            set { bidPrice_4 = value; }
        }

        private string bidQty_4 = "";

        public string BidQty_4
        {
            get { return bidQty_4; }
            set { bidQty_4 = value; }
        }

        private string bidPrice_5 = "";

        public string BidPrice_5
        {
            get { return bidPrice_5; }
            set { bidPrice_5 = value; }
        }

        private string bidQty_5 = "";

        public string BidQty_5
        {
            get { return bidQty_5; }
            set { bidQty_5 = value; }
        }

        private string lastPrice = "";

        public string LastPrice
        {
            get { return lastPrice; }
            set { lastPrice = value; }
        }

        private string volume = "";
        public string Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        /// <summary>
        /// Totals are stored as given and are not computed from the five levels, so they need not
        /// equal the sum of AskQty_1..5 or BidQty_1..5.
        /// </summary>
        private string totalAskQty = "";

        public string TotalAskQty
        {
            get { return totalAskQty; }
            set { totalAskQty = value; }
        }

        private string totalBidQty = "";

        public string TotalBidQty
        {
            get { return totalBidQty; }
            set { totalBidQty = value; }
        }

        private string adjustedLNC = "";

        public string AdjustedLNC
        {
            get { return adjustedLNC; }
            set { adjustedLNC = value; }
        }

        /// <summary>
        /// The limit prices are only carried here; the bean does not check any price against them.
        /// </summary>
        private string upperLimitPrice = "";

        public string UpperLimitPrice
        {
            get { return upperLimitPrice; }
            set { upperLimitPrice = value; }
        }

        private string lowerLimitPrice = "";

        public string LowerLimitPrice
        {
            get { return lowerLimitPrice; }
            set { lowerLimitPrice = value; }
        }
        /// <summary>
        /// Leaves every field at its empty-string initializer.
        /// </summary>
        public PriceInfoBean()
        {

        }
    }
}
