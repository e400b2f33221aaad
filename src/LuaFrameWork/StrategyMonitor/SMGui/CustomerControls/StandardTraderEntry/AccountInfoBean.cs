/*
 * Holds four account quantities and a fund value as plain strings, each read or replaced only
 * through its matching property. Nothing here parses, validates or converts them.
 */
using System.Windows.Forms;

using System.Xml.XPath;

namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry 
{
    class AccountInfoBean
    {
        /// <summary>
        /// All four values start as empty strings rather than null, so a reader gets "" until the
        /// setter runs.
        /// </summary>
        private string avlibBuyCloseQty = "";
        private string avlibSellCloseQty = "";
        private string avlibOpenatQty = "";
        private string avlibFund = "";

        public AccountInfoBean()
        {
        }
        public string AvlibBuyCloseQty
        {
            get { return avlibBuyCloseQty; }
            set { avlibBuyCloseQty = value; }
        }

        public string AvlibSellCloseQty
        {
            get { return avlibSellCloseQty; }
            set { avlibSellCloseQty = value; }
        }

        public string AvlibOpenatQty
        {
            get { return avlibOpenatQty; }
            set { avlibOpenatQty = value; }
        }

        public string AvlibFund
        {
            get { return avlibFund; }
            set { avlibFund = value; }
        }
    }
    
}
