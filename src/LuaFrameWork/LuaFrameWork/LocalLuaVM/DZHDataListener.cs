
/*
 * Listener contract for quote changes and errors tagged with a request sequence number, plus an
 * enum of three matching data kinds.
 */
namespace LuaFrameWork.LocalLuaVM
{
    public interface IDZHDataListener
    {
        void OnQuoteChanged(int ReqSeq, string changedObjs, string luaTableScript);

        void OnError(int ReqSeq, int errorCode, string errorMsg);

        int GetRequestID();
    }

    public enum DZHDataType
    {
        OnEventData,

        OnQuoteChanged,

        OnError
    }
}
