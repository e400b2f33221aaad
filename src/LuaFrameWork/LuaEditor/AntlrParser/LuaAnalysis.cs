namespace LuaEditor.AntlrParser
{
    /// <summary>
    /// The Lua editor's own analyser, one per document window: the studio's LuaAnalysis under the
    /// name the editor looks for.
    /// </summary>
    public class LuaAnalysis : LuaMaker.LMDataObjects.LuaAnalysis
    {
    }
}
