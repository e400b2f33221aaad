namespace LuaMaker.LMDataObjects
{
    /// <summary>
    /// What a name in LuaAnalysis.FuncNameAsKeyDic is: the editor's library function keywords.
    /// </summary>
    public enum Glb_FSize_NameType : byte
    {
        FS_FUNC
    }
}
