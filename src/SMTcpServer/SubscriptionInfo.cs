/*
 * Carries one parsed request from MessageHandler to ITcpMessageListener implementations: four
 * dot-separated identifiers, a local query ID, and either a field-name list or typed name-value
 * entries.
 */
using System.Collections.Generic;

namespace SMTcpServer.Server
{
    public class SubscriptionInfo
    {
        /// <summary>
        /// Taken from MessageHandler's counter, which starts at 1. It keys requestClientSessionDic,
        /// while the client itself refers to a request by its own query number.
        /// </summary>
        private int queryID;
        /// <summary>
        /// The identifier strings default to empty rather than null.
        /// </summary>
        private string portfolioID = string.Empty;
        private string strategyID = string.Empty;
        private string versionID = string.Empty;
        private string eventID = string.Empty;
        /// <summary>
        /// Set for OutEvent requests from the text after the first newline, split on '|' and
        /// trimmed; for example, "\na | b" gives ["a","b"]. If there is no newline, it holds one
        /// empty string.
        /// </summary>
        private string[] fields;

        /// <summary>
        /// Set only for InEvent requests, with one entry per "name|value|type" line. A type that
        /// does not parse becomes 0, and a repeated name rejects the whole request.
        /// </summary>
        private Dictionary<string, FieldInformation> fieldInformationDic;
        public int QueryID
        {
            get
            {
                return this.queryID;
            }
            set
            {
                this.queryID = value;
            }
        }
        public string PortfolioID
        {
            get
            {
                return portfolioID;
            }
            set
            {
                portfolioID = value;
            }
        }
        public string StrategyID
        {
            get
            {
                return strategyID;
            }
            set
            {
                strategyID = value;
            }
        }
        public string VersionID
        {
            get
            {
                return versionID;
            }
            set
            {
                versionID = value;
            }
        }
        /// <summary>
        /// getPSVE strips one trailing colon, so "P.S.V.E4:" yields "E4".
        /// </summary>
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
        /// OutEvent Event name:Field1|Field2|...
        /// </summary>
        public string[] Fields
        {
            get
            {
                return this.fields;
            }
            set
            {
                this.fields = value;
            }
        }

        /// <summary>
        /// InEvent event values event and its values are field-value pairs used as a data for the Event to compute.
        /// </summary>
        public Dictionary<string, FieldInformation> FieldInformationDic
        {
            get
            {
                return this.fieldInformationDic;
            }
            set
            {
                this.fieldInformationDic = value;
            }
        }
    }
}
