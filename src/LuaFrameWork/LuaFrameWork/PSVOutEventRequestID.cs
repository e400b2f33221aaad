/*
 * Value type pairing portfolio and strategy identifiers and a version with an integer request ID,
 * which is 0 when unset.
 */
namespace LuaFrameWork
{
    public struct PSVOutEventRequestID
    {
        public string portfolioID;

        public string portfolioCode;

        public string strategyID;

        public string strategyName;

        public string versionID;

        public int requestID;
    }
}
