using System;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// One entry of a lay's INTERVAL_EVENT_MAP: the chart period (Interval) whose data comes with
    /// the out-event EventID, its date type and valid time.
    /// </summary>
    [Serializable]
    public class IntervalElement : IXmlObject
    {
        private string interval;
        private string eventID;
        private int dateType;
        private string validtime;

        public string Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        public int DateType
        {
            get { return dateType; }
            set { dateType = value; }
        }

        public string Validtime
        {
            get { return validtime; }
            set { validtime = value; }
        }
    }
}
