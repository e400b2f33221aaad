/*
 * Value type carrying a strategy's identity, version, publish type and owner with its local and
 * import file paths; all fields start null.
 */
namespace LuaFrameWork.Messages
{
    public struct ImportStrategyInfo
    {
        public string StrategyID;

        public string StrategyName;

        public string VersionID;

        public string PublicType;

        public string UserID;

        public string LocalFilePath;

        public string ImportFilePath;
    }
}
