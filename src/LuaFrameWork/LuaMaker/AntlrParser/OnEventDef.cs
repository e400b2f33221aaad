/*
 * Holds the event type and event ID of one parsed Lua event handler. It inherits the sets of
 * called functions and created event objects from its base, and instances sort by event ID.
 */
using System;

namespace LuaMaker.AntlrParser
{
    public class OnEventDef : LuaMaker.AntlrParser.Struct.LuaPrgObjectBase,IComparable
    {
        private String onEventType;
        private String onEventID;

        public String _onEventType
        {
            get { return onEventType; }
            set { onEventType = value; }
        }

        public String _onEventID
        {
            get { return onEventID; }
            set { onEventID = value; }
        }
        
        /// <summary>
        /// Returns -1 for any object that is not an OnEventDef. Otherwise it returns the
        /// culture-sensitive string comparison of the two event IDs, so this instance's ID must be
        /// non-null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is OnEventDef))
                return -1;
            OnEventDef oed = (OnEventDef)obj;
            return _onEventID.CompareTo(oed._onEventID);
        }
    }
}
