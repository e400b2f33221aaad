namespace StrategyMonitor.Server
{
    /// <summary>
    /// Codes of the event channel's message bodies.
    /// </summary>
    public class MessageBodyDefine
    {
        /// <summary>
        /// A field's type as getFieldAttr reports it: 0 int, 1 double, 2 char, 3 varchar.
        /// </summary>
        public enum MESSGE_FIELD_TYPE
        {
            MESSAGE_INT = 0,
            MESSAGE_DOUBLE = 1,
            MESSAGE_CHAR = 2,
            MESSAGE_STRING = 3
        }
    }
}
