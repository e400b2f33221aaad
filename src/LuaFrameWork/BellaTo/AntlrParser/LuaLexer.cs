using System.IO;

namespace BellaTo.AntlrParser
{
    /// <summary>The Lua lexer for this parser's vocabulary (keywords, API names and operators of tokenNames_).</summary>
    public class LuaLexer : LuaMaker.AntlrParser.LuaLexer
    {
        public LuaLexer(TextReader input) : base(input, typeof(LuaParser))
        {
        }
    }
}
