/*
 * Checks the Lua-to-JavaScript conversion end to end on one function that uses each construct the
 * tree walker rewrites. The expected output shows the mapping: local becomes var, and and not
 * become && and !, .. becomes +, ~= and nil become != and null, a numeric for becomes a counting
 * for with <=, a pairs loop becomes for-in with a var for the value, and a table constructor gets
 * index keys for its positional items.
 */
using System.IO;
using System.Text;
using BellaTo.AntlrParser;
using Xunit;

namespace LuaParser.Tests
{
    public class LuaToJavaScriptTests
    {
        /// <summary>Lexer, filter, parser and tree walker joined as LuaMainForm's Lua-to-JS command joins them.</summary>
        private static string Convert(string lua)
        {
            // The source goes in as UTF-8 bytes. gstart parses the whole chunk, getAST hands its
            // tree to the walker, and export writes the JavaScript into builder.
            var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(lua)));
            var parser = new BellaTo.AntlrParser.LuaParser(new antlr.TokenStreamBasicFilter(new LuaLexer(reader)));
            parser.gstart();
            var walker = new LuaTreeParser();
            walker.export(parser.getAST());
            return walker.builder.ToString();
        }

        [Fact]
        public void LuaFunctionBecomesJavaScript()
        {
            string js = Convert(
                "local total = 0\n" +
                "function add(a, b)\n" +
                "  if a > b and not done then\n" +
                "    total = total + a .. \"x\"\n" +
                "  elseif a ~= nil then\n" +
                "    print(t[1].y)\n" +
                "  else\n" +
                "    return\n" +
                "  end\n" +
                "  for i = 1, 3 do total = total - i end\n" +
                "  for k, v in pairs(t) do print(k, v) end\n" +
                "  return {1, x = 2}\n" +
                "end\n");

            // Every output line ends in \r\n, and no line is indented.
            Assert.Equal(
                "var total = 0;\r\n" +
                "function add(a, b) {\r\n" +
                "if (a > b && !done) {\r\n" +
                "total = total + a + \"x\";\r\n" +
                "} else if (a != null) {\r\n" +
                "print(t[1].y);\r\n" +
                "} else {\r\n" +
                "return;\r\n" +
                "}\r\n" +
                "for (var i = 1; i <= 3; i += 1) {\r\n" +
                "total = total - i;\r\n" +
                "}\r\n" +
                "for (var k in t) {\r\n" +
                "var v = t[k];\r\n" +
                "print(k, v);\r\n" +
                "}\r\n" +
                "return {1: 1, x: 2};\r\n" +
                "}\r\n", js);
        }
    }
}
