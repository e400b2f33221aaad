/*
 * Exercises LuaVM in-process. The tests run chunks with DoString, call globals with
 * ExecuteFunction, convert LuaValue and LuaTable to and from Lua source, record the host events
 * that script built-ins raise, and check how errors are reported. Each test owns its VM in a using
 * block, and handlers are attached before the script that triggers them runs.
 */
using System.Collections.Generic;
using LuaCLI;
using Xunit;

namespace LuaCLI.Tests
{
    public class LuaVMTests
    {
        [Fact]
        public void RunsAChunkAndCallsAGlobalFunctionWithArguments()
        {
            using (LuaVM vm = new LuaVM())
            {
                // The chunk defines add and returns two values. DoString returns the chunk's
                // return values in order.
                LuaValue[] chunk = vm.DoString("function add(a, b, t) return a + b, t.name .. '!', b > 1 end return 'loaded', 7");
                Assert.Equal("loaded", chunk[0].strValue);
                Assert.Equal(7, chunk[1].numValue);

                LuaTable t = new LuaTable();
                t["name"] = new LuaValue("abc");
                LuaValue[] results;
                // The table is passed by wrapping it in a LuaValue. Status 0 means success, and
                // results holds all three return values.
                int status = vm.ExecuteFunction("add", out results, new LuaValue(2), new LuaValue(3), new LuaValue(t));
                Assert.Equal(0, status);
                Assert.Equal(3, results.Length);
                Assert.Equal(5, results[0].numValue);
                Assert.Equal("abc!", results[1].strValue);
                // b > 1 with b = 3 comes back as a Lua boolean.
                Assert.True(results[2].boolValue);
            }
        }

        [Fact]
        public void ConvertsValuesAndTablesToAndFromLuaSource()
        {
            LuaTable inner = new LuaTable();
            // A numeric Lua key, read back below through the integer indexer.
            inner[new LuaValue(1)] = new LuaValue(true);
            LuaTable table = new LuaTable();
            // The quote and the newline must be escaped in the generated source for the round trip
            // to return the same text.
            table["name"] = new LuaValue("say \"hi\"\n");
            table["price"] = new LuaValue(10.5);
            table["inner"] = new LuaValue(inner);

            // Serializes the table as a "return { … }" chunk.
            string script = LuaVM.FromLuaValue(new LuaValue(table));
            Assert.StartsWith("return {", script);

            LuaValue back = LuaVM.FromLuaTableScriptWithVM(script);
            Assert.Equal(LuaValueType.TTABLE, back.ValueType);
            Assert.Equal("say \"hi\"\n", back.tableValue["name"].strValue);
            Assert.Equal(10.5, back.tableValue["price"].numValue);
            // The entry stored under Lua key 1 is read with index 0.
            Assert.True(back.tableValue["inner"].tableValue[0].boolValue);

            // A bare table constructor with no return. It mixes a name key, a bracketed string
            // key, a nested array and one positional entry.
            LuaValue parsed = LuaVM.FromLuaTableScript("{ code = \"600000\", [\"qty\"] = 200, flags = { true, false }, 'x' }");
            Assert.Equal("600000", parsed.tableValue["code"].strValue);
            Assert.Equal(200, parsed.tableValue["qty"].numValue);
            // Index 1 is the second element of { true, false }.
            Assert.False(parsed.tableValue["flags"].tableValue[1].boolValue);
            // Four keys: code, qty, flags and the positional 'x'.
            Assert.Equal(4, parsed.tableValue.Keys.Count);
        }

        [Fact]
        public void ScriptCallsRaiseTheHostEvents()
        {
            List<string> calls = new List<string>();
            using (LuaVM vm = new LuaVM())
            {
                // Each handler records its name and arguments so the order of calls can be
                // compared. Handlers that return a value feed it back to the script.
                vm.OnLuaCallSendToUI += (id, data) => calls.Add("SendToUI " + id + " " + data.tableValue["p"].numValue);
                vm.OnSendToUIWithCond += (id, cond, t) => { calls.Add("WithCond " + id + " " + cond + " " + t["a"].strValue); return true; };
                vm.OnSendToUIScript += (id, obj) => calls.Add("Script " + id + " " + obj);
                vm.OnDealInEvent += (p, s, v, e, f) => { calls.Add("DealInEvent " + p + s + v + e + " " + f["qty"].numValue); return "ok"; };
                vm.OnRegistOutEvent += (p, s, v, e, cond, cb) => { calls.Add("RegistOutEvent " + e + " " + cb); return 42; };
                vm.OnSControlSS += (op, p, s, v) => calls.Add("ControlSS " + op + p + s + v);
                vm.OnRegisterTimerByName += (name, interval, functions) => calls.Add("Timer " + name + " " + interval + " " + functions);
                vm.OnStopTimerByName += name => calls.Add("StopTimer " + name);
                vm.OnPublishEvent += (subject, body) => calls.Add("Publish " + subject + " " + body);
                vm.OnSetEventHandler += (subject, handler) => calls.Add("Handler " + subject + " " + handler);
                vm.OnWriteAplLog += log => calls.Add("Log " + log);
                vm.OnGetStrategyGUID += () => "G-1";
                vm.OnQuerySMData += (table, cond) => table + "?" + cond;
                // Fields of the returned LuaTable are readable from Lua with dot access, as the
                // script's last expression shows.
                vm.OnGetStrategyInfo += () => { LuaTable t = new LuaTable(); t["StrategyName"] = new LuaValue("s1"); return t; };

                LuaValue[] r = vm.DoString(@"
                    _SendToUI('E1', {p = 3})
                    local shown = _SendToUIWithCond('E2', 'c', {a = 'x'})
                    _SendToUIScript('E3', {n = 1})
                    local dealt = _DealInEvent('P', 'S', 'V', 'E4', {qty = 100})
                    local request = _RegistOutEvent('P', 'S', 'V', 'E5', '', 'OnOut')
                    _ControlSS('1', 'P', 'S', 'V')
                    _RegisterTimerByName('t1', 500, 'OnTimer;')
                    _StopTimerByName('t1')
                    _PublishEvent('subj', 'body')
                    _SetPublishEventHandler('subj', 'OnSubj')
                    _WriteAplLog('hello')
                    return shown, dealt, request, _GetStrategyGUID(), _QuerySMData('T', 'k=1'), _GetStrategyInfo().StrategyName");

                // The expected order is the script's call order. _SendToUIScript delivers its
                // table already serialized as Lua source.
                Assert.Equal(new[] { "SendToUI E1 3", "WithCond E2 c x", "Script E3 return {[\"n\"]=1,}",
                    "DealInEvent PSVE4 100", "RegistOutEvent E5 OnOut", "ControlSS 1PSV", "Timer t1 500 OnTimer;",
                    "StopTimer t1", "Publish subj body", "Handler subj OnSubj", "Log hello" }, calls);
                // The results come from the WithCond handler's true, the DealInEvent handler's
                // "ok" and the RegistOutEvent handler's 42.
                Assert.True(r[0].boolValue);
                Assert.Equal("ok", r[1].strValue);
                Assert.Equal(42, r[2].numValue);
                Assert.Equal("G-1", r[3].strValue);
                Assert.Equal("T?k=1", r[4].strValue);
                Assert.Equal("s1", r[5].strValue);
            }
        }

        [Fact]
        public void ErrorsReachOnErrorOrTheCallersResults()
        {
            using (LuaVM vm = new LuaVM())
            {
                List<string> errors = new List<string>();
                vm.OnError += (code, msg) => errors.Add(code + ":" + msg);

                // Both a compile failure and a runtime error make DoString return null and report
                // through OnError.
                Assert.Null(vm.DoString("x = = 1"));
                Assert.Null(vm.DoString("error('boom')"));
                Assert.Equal(2, errors.Count);
                // The syntax error is reported with the LUA_ERRSYNTAX code prefixed to its
                // message.
                Assert.StartsWith(LuaConst.LUA_ERRSYNTAX + ":语法错误", errors[0]);
                Assert.Contains("boom", errors[1]);

                LuaValue[] results;
                // Calling an undefined global returns LUA_ERRRUN and puts the Lua error message in
                // results[0].
                Assert.Equal(LuaConst.LUA_ERRRUN, vm.ExecuteFunction("missing", out results));
                Assert.Contains("attempt to call a nil value", results[0].strValue);
                // The VM still runs chunks after both kinds of failure.
                Assert.Equal(0, vm.DoString("return 1")[0].numValue - 1);
            }
        }
    }
}
