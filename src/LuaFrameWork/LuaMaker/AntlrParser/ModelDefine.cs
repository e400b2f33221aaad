/*
 * Two model records that keep an ID and settings behind plain get/set properties. Each implements
 * IComparable by comparing its ID string, so collections of them sort by ID. OnDynamicDataDef adds
 * a parameter type and a parameter ID on top of LuaPrgObjectBase. EventDef holds flags, intervals,
 * a time key, a description and a list of EventFieldDef entries.
 */
using System;

namespace LuaMaker.AntlrParser
{
    public class OnDynamicDataDef : LuaMaker.AntlrParser.Struct.LuaPrgObjectBase, IComparable
    {
        private string onDynamicDataID;
        private string paramType;
        private string paramID;

        public string _onDynamicDataID
        {
            get { return onDynamicDataID; }
            set { onDynamicDataID = value; }
        }
        public string _paramType
        {
            get { return paramType; }
            set { paramType = value; }
        }
        public string _paramID
        {
            get { return paramID; }
            set { paramID = value; }
        }

        /// <summary>
        /// An object that is not an OnDynamicDataDef compares as -1, ranking this instance first.
        /// Matching instances order by culture-aware comparison of their ID strings, e.g. "a1"
        /// before "b1".
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is OnDynamicDataDef))
                return -1;
            OnDynamicDataDef road = (OnDynamicDataDef)obj;
            return _onDynamicDataID.CompareTo(road._onDynamicDataID);
        }
    }

    public class EventDef : IComparable
    {
        public const int IN_OUT_INPUT  = 0;
        public const int IN_OUT_OUTPUT = 1;

        public const int _EventOtherType = 0;
        public const int _EventYearType = 1;
        public const int _EventMonthType = 2;
        public const int _EventWeekType = 3;
        public const int _EventDayType = 4;
        public const int _EventMinuteType = 5;

        private string eventID;
        /// <summary>
        /// Created with each instance, so a new EventDef starts with an empty field list rather
        /// than null.
        /// </summary>
        public  System.Collections.Generic.List<EventFieldDef> _fields = new System.Collections.Generic.List<EventFieldDef>();
        public string _eventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        private int bufferedflag;
        public int _bufferedflag
        {
            get { return bufferedflag; }
            set { bufferedflag = value; }
        }

        private int input_output;
        public int _input_output
        {
            get { return input_output; }
            set { input_output = value; }
        }

        private int dataType;
        public int _dataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        private int dataInterval;
        public int _dataInterval
        {
            get { return dataInterval; }
            set { dataInterval = value; }
        }

        private string timeKey;
        public string _timeKey
        {
            get { return timeKey; }
            set { timeKey = value; }
        }

        private string description;
        public string _description
        {
            get { return description; }
            set { description = value; }
        }

        private bool isTimeKeyDefined;
        public bool _isTimeKeyDefined
        {
            get { return isTimeKeyDefined; }
            set { isTimeKeyDefined = value; }
        }

        /// <summary>
        /// Same rule as OnDynamicDataDef: any non-EventDef object gives -1; otherwise the result is
        /// the comparison of the two _eventID strings.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is EventDef))
                return -1;
            EventDef event_def = (EventDef)obj;
            return _eventID.CompareTo(event_def._eventID);
        }
    }
}
