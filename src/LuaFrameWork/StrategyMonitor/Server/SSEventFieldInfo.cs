/*
 * Bundles, for one request, a request ID, a list of field names, two lists of IEventListener
 * objects, portfolio, strategy, version and event identifiers, an optional condition, a guid and a
 * ControlSSBean. It is plain settable state with no methods, so any link between its values has to
 * be kept by the code that fills it.
 */
using System;
using System.Collections.Generic;

namespace StrategyMonitor.Server
{
    public class SSEventFieldInfo
    {
        public int RequestID
        {
            get { return requestID; }
            set { requestID = value; }
        }

        public bool IsNeedContinue
        {
            get { return isNeedContinue; }
            set { isNeedContinue = value; }
        }

        public List<string> FieldNameList
        {
            get { return fieldNameList; }
            set { fieldNameList = value; }
        }

        public List<IEventListener> ReceiverFormList
        {
            get { return receiverFormList; }
            set { receiverFormList = value; }
        }

        public List<IEventListener> FormEventListenerList
        {
            get { return formEventListenerList; }
            set { formEventListenerList = value; }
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

        public string SvnVersion
        {
            get { return svnVersion; }
            set { svnVersion = value; }
        }

        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        /// <summary>
        /// HasCondtion and Condtion are set independently; nothing here ties the flag to whether
        /// the text is empty, so callers have to set both together.
        /// </summary>
        public bool HasCondtion
        {
            get { return hasCondtion; }
            set { hasCondtion = value; }
        }

        public string Condtion
        {
            get { return condtion; }
            set { condtion = value; }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }


        /// <summary>
        /// A public field rather than a property, with no initializer, so it is null until a caller
        /// assigns it.
        /// </summary>
        public LuaFrameWork.ControlSSInstance.ControlSSBean InEventControlSSBean;

        #region
        private int requestID;

        private bool isNeedContinue;

        /// <summary>
        /// The field-name and listener lists start empty rather than null, and each setter replaces
        /// the whole list instead of merging into it.
        /// </summary>
        private List<string> fieldNameList = new List<string>();

        private List<IEventListener> receiverFormList = new List<IEventListener>();

        private List<IEventListener> formEventListenerList = new List<IEventListener>();

        /// <summary>
        /// String identifiers default to empty rather than null, while requestID above defaults to
        /// 0.
        /// </summary>
        private string portfolioID = string.Empty;
        private string strategyID = string.Empty;
        private string svnVersion = string.Empty;
        private string eventID = string.Empty;
        private bool hasCondtion = false;
        private string condtion = string.Empty;

        private string guid = string.Empty;
        #endregion
    }
}
