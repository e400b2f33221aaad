/*
 * Drives the single LuaAnalysis instance over Lua source and checks what it reports: the function
 * and global definitions per file in StructSetDic, the top-level AST, and error details for a
 * missing keyword and for an unclosed string. Parse hooks ParseCompleted around one SubParseLua
 * call and returns the event arguments it captured.
 */
using System;
using LuaMaker.AntlrParser;
using LuaMaker.LMDataObjects;
using Xunit;

namespace LuaParser.Tests
{
    /// <summary>
    /// LuaAnalysis is one instance for the program, so its tests stay in this one class.
    /// </summary>
    public class LuaAnalysisTests
    {
        /// <summary>
        /// The script mixes a require, a global assignment, an _Int declaration, a local, a comment
        /// and two functions, one of them with a dotted name. Each kind of top-level statement and
        /// each recorded detail therefore appears.
        /// </summary>
        private const string Strategy =
            "require \"strategy_lib\"\n" +
            "limit = 10\n" +
            "_Int size = 5\n" +
            "local count = 0\n" +
            "-- counts the high prices\n" +
            "function OnPrice(price, qty)\n" +
            "  if price > limit then\n" +
            "    count = count + 1\n" +
            "    local evt = _CreateEventObject(\"OrderEvt\")\n" +
            "    Notify(evt, \"high\")\n" +
            "  end\n" +
            "end\n" +
            "function helper.run(a)\n" +
            "  return OnPrice(a, 1)\n" +
            "end\n";

        private static LuaAnalysis.LuaAnalysisEventArgs Parse(string code)
        {
            // result is read as soon as SubParseLua returns, so the event must be raised during
            // that call; otherwise Parse returns null. The handler is removed afterwards so later
            // parses don't write into this closure.
            LuaAnalysis.LuaAnalysisEventArgs result = null;
            EventHandler done = (s, e) => result = (LuaAnalysis.LuaAnalysisEventArgs)e;
            LuaAnalysis.GetInstance().ParseCompleted += done;
            LuaAnalysis.GetInstance().SubParseLua(new LuaFileAndCode { LuaShortFileName = "s.lua", LuaCode = code });
            LuaAnalysis.GetInstance().ParseCompleted -= done;
            return result;
        }

        [Fact]
        public void StrategyFileGivesItsStructureTree()
        {
            var result = Parse(Strategy);

            Assert.False(result.IsError, result.Errmsg);
            Assert.Equal("s.lua", result.ArgData);
            var set = LuaAnalysis.GetInstance().StructSetDic["s.lua"];
            // Functions keep source order, and the dotted name helper.run is kept whole. Called
            // names are listed in the order of the calls, and the string passed to
            // _CreateEventObject becomes an event object key.
            Assert.Equal(new[] { "OnPrice", "helper.run" }, set.Functions.ConvertAll(f => f._funName));
            FunctionDef onPrice = set.FunctionDefDic["OnPrice"];
            Assert.Equal(new[] { "price", "qty" }, onPrice._paramNames);
            Assert.Equal(new[] { "_CreateEventObject", "Notify" }, onPrice.CallFuncNames.Keys);
            Assert.Equal(new[] { "OrderEvt" }, onPrice.DefineEventObjectDic.Keys);
            Assert.Equal(new[] { "OnPrice" }, set.FunctionDefDic["helper.run"].CallFuncNames.Keys);
            // Only globals are listed, limit and size with their values; the local count is left
            // out.
            Assert.Equal(new[] { "limit=10", "size=5" }, set.DefineGlobalDatas.ConvertAll(g => g._globalDataID + "=" + g._globalDataValue));
        }

        [Fact]
        public void AstTreeHoldsEveryStatementInOrder()
        {
            Parse(Strategy);

            var names = new System.Collections.Generic.List<string>();
            // Walks the top-level siblings only. The comment produces no node, so six nodes
            // remain, and the require node's first child holds the module name with its quotes.
            for (var node = LuaAnalysis.GetInstance().AstTree.getFirstChild(); node != null; node = node.getNextSibling())
            {
                names.Add(node.ToString());
            }
            Assert.Equal(new[] { "require", "=", "api_declare", "local_var", "function", "function" }, names);
            Assert.Equal("\"strategy_lib\"", LuaAnalysis.GetInstance().AstTree.getFirstChild().getFirstChild().getText());
        }

        [Fact]
        public void SyntaxErrorReportsItsLine()
        {
            var result = Parse("function f()\n  if x then\n    y = 1\nend\n");

            Assert.True(result.IsError);
            Assert.Equal("Lua解析出错，缺少保留字", result.ErrSign);
            Assert.Equal("expecting \"end\", found ''", result.Errmsg);
            Assert.Equal("[\"\",line=5,col=1]", result.ErrLine);
        }

        [Fact]
        public void UnclosedStringReportsItsLine()
        {
            var result = Parse("x = 1\nlocal s = \"abc\nz = 2\n");

            Assert.True(result.IsError);
            Assert.Equal("Lua解析出错，缺少字符", result.ErrSign);
            Assert.Equal("2", result.ErrLine);
        }
    }
}
