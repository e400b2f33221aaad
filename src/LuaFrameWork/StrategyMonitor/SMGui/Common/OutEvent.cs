/*
 * Holds one signal output: the event's name, the event ID to call when a cross signal appears, and
 * the portfolio, strategy and version identifiers it belongs to. Every field starts as an empty
 * string, and the properties assign values without any checks.
 */
namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    ///  信号输出类
    /// </summary>
    public class OutEvent
    {
        //事件名
        private string name = string.Empty;

        //交叉信号出现时调用的函数ID
        private string eventID = string.Empty;

        //交易方案号
        private string portfolioID = string.Empty;
        //策略编号
        private string strategyID = string.Empty;
        //策略版本号
        private string versionID = string.Empty;

        public string Name
        {
            get { return name; }
            set { name = value; }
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

        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }
    }
}
