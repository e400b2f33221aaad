/*
 * Three OnSCSEventMessage overloads accept a parsed message, a strategy ID with XML text, or user,
 * strategy, version and content strings.
 */
using LuaFrameWork.SCSMessage;

namespace LuaFrameWork.Messages
{
    public interface ISCSEventListener
    {
        void OnSCSEventMessage(SCSBaseMessage scsBaseMsg);

        void OnSCSEventMessage(string strategyID, string xmlDoc);

        void OnSCSEventMessage(string userID, string strategyID, string version, string content);
    }
}
