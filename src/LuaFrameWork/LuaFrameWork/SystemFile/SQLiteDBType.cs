namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// The client's two SQLite stores: Data\VELRITORHandleData.db (SSInfo) and Data\SMData.db
    /// (SMHandle: monitor handles, chart cache, data ranges).
    /// </summary>
    public enum SQLiteDBType
    {
        SSInfo,
        SMHandle
    }
}
