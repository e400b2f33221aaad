/*
 * Holds the code, name and market code of an underlying security as plain get/set properties, with
 * no validation.
 */
namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
    /// <summary>
    /// 标的证券信息
    /// 二级市场价格保护变量存储
    /// </summary>
    class UnderlyingIssueInfo
    {
        /// <summary>
        /// 标的证券代码
        /// </summary>
        public string UnderlyingIssueCode
        {
            get { return underlyingIssueCode; }
            set { underlyingIssueCode = value; }
        }
        /// <summary>
        /// 标的证券名称
        /// </summary>
        public string UnderlyingIssueName
        {
            get { return underlyingIssueName; }
            set { underlyingIssueName = value; }
        }
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MarketCode
        {
            get { return marketCode; }
            set { marketCode = value; }
        }

        /// <summary>
        /// The fields start as empty strings, so the getters return "" rather than null unless a
        /// caller assigns null.
        /// </summary>
        private string underlyingIssueCode = "";
        private string underlyingIssueName = "";
        private string marketCode = "";

    }
}
