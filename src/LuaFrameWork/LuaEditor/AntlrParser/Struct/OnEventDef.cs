/*
 * Holds an event type string and an event ID string, each read and written through a plain get/set
 * property.
 */
namespace LuaEditor.AntlrParser.Struct
{
    public class OnEventDef
    {
        private string onEventType;
        private string onEventID;

        public string _onEventType
        {
            get { return onEventType; }
            set { onEventType = value; }
        }

        public string _onEventID
        {
            get { return onEventID; }
            set { onEventID = value; }
        }

    }
}
