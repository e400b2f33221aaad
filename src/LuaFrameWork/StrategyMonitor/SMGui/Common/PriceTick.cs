/*
 * Plain data record for one issue's minimum price step on an exchange, with its product, market
 * and underlying asset codes; the strings start empty and Tick starts at 0.
 */
using System;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 真实交易中交易所确定的最小变化价位
    /// </summary>
    [Serializable]
    public class PriceTick
    {
        private string issueCode = string.Empty;
        /// <summary>
        /// Decimal holds steps such as 0.01 exactly, so prices built from whole multiples of the
        /// tick pick up no binary rounding.
        /// </summary>
        private decimal tick;
        private string productCode = string.Empty;
        private string marketCode = string.Empty;
        private string underlyingAssetCode = string.Empty;

        public string IssueCode
        {
            get { return issueCode; }
            set { issueCode = value; }
        }

        public decimal Tick
        {
            get { return tick; }
            set { tick = value; }
        }

        public string ProductCode
        {
            get { return productCode; }
            set { productCode = value; }
        }
        public string MarketCode
        {
            get { return marketCode; }
            set { marketCode = value; }
        }

        public string UnderlyingAssetCode
        {
            get { return underlyingAssetCode; }
            set { underlyingAssetCode = value; }
        }
    }
}
