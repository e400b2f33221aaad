/*
 * Holds descriptive text for an issue, including its own code and its underlying issue's code, as
 * string properties that store and return values with no checks or side effects.
 */
namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
    internal class IssueMasterFutureInfo
    {
        /// <summary>
        /// Every backing field starts as an empty string, so a new instance returns "" rather than
        /// null until a caller assigns null.
        /// </summary>
        private string issueCode = "";

        public string IssueCode
        {
            get { return issueCode; }
            set { issueCode = value; }
        }

        private string issueShortName = "";

        public string IssueShortName
        {
            get { return issueShortName; }
            set { issueShortName = value; }
        }

        private string issueShortLocalName = "";

        public string IssueShortLocalName
        {
            get { return issueShortLocalName; }
            set { issueShortLocalName = value; }
        }

        private string underlyingIssueCode = "";

        public string UnderlyingIssueCode
        {
            get { return underlyingIssueCode; }
            set { underlyingIssueCode = value; }
        }

        private string showName = "";

        public string ShowName
        {
            get { return showName; }
            set { showName = value; }
        }
    }
}
