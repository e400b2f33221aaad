/*
 * Holds one registration entry: the listeners that share a condition string under one request ID,
 * and whether its initial data request is still pending.
 */
namespace LuaFrameWork
{
    using StrategyMonitor.Server;
    using System.Collections.Generic;
    public class LuaListenerData
    {
        public List<IEventListener> ListenerList;

        public string ConditionString;

        public bool IsNeedSendRequest = true;

        /// <summary>
        /// Copies the condition and the flag, and appends the other entry's listeners into this
        /// entry's own list, so later changes to the source list do not reach the copy.
        /// </summary>
        public void Copy(LuaListenerData other)
        {
            ConditionString = other.ConditionString;
            IsNeedSendRequest = other.IsNeedSendRequest;
            if (ListenerList == null)
            {
                ListenerList = new List<IEventListener>();
            }
            ListenerList.AddRange(other.ListenerList);
        }
    }
}
