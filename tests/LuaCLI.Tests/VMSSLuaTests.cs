/*
 * Plays the monitor side of a strategy run in a separate VMSSLua.exe process. The order of setup
 * matters. The test registers itself as the IPureCLILuaVM4SM implementation on an IPC server named
 * by a fresh GUID, and only then starts the process with that GUID. IVMLuaStarted connects the
 * client and signals, and only after that can the VM's remoting server be looked up to run the Lua
 * file and call functions. Callbacks from the VM append to a locked list, which the test polls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using LuaCLI;
using Pridedor.Liger.Remoting;
using Xunit;

namespace LuaCLI.Tests
{
    /// <summary>
    /// Plays the strategy monitor's side the way its PureCLILuaVM does: serves IPureCLILuaVM4SM on
    /// the SM IPC server, starts LuaJIT/VMSSLua.exe, waits for VMLuaStarted, then drives the VM.
    /// </summary>
    public class VMSSLuaTests : IPureCLILuaVM4SM
    {
        /// <summary>
        /// Written by IPC callbacks and read by the test thread. It is only touched under its own
        /// lock.
        /// </summary>
        private readonly List<string> calls = new List<string>();
        /// <summary>
        /// Set by IVMLuaStarted on success. The test waits up to 60 seconds for it.
        /// </summary>
        private readonly ManualResetEvent started = new ManualResetEvent(false);
        /// <summary>
        /// Used as the IPC name, the Lua file name and the -g argument, tying both sides together.
        /// </summary>
        private string guid = Guid.NewGuid().ToString("N");
        /// <summary>
        /// Handed back to the VM as VMLuaFileName in IGetStrategyInfo.
        /// </summary>
        private string luaFile;

        [Fact]
        public void AStrategyRunInVMSSLuaReachesTheMonitorOverIpc()
        {
            luaFile = Path.Combine(Path.GetTempPath(), guid + ".lua");
            File.WriteAllText(luaFile, @"
                local info = _GetStrategyInfo()
                _SendToUI('E1', {name = info.StrategyName, price = 10})
                _SendToUI('dealt', _DealInEvent('P', 'S', 'V', 'E2', {qty = 100}))
                _ControlSS('1', 'P', 'S', 'V')
                ticks = 0
                function OnTick()
                    ticks = ticks + 1
                    _SendToUI('tick', ticks)
                    if ticks == 2 then _StopTimerByName('t') end
                end
                _RegisterTimerByName('t', 100, 'OnTick;')
                function Add(a, b) return a + b end");
            // The server and interface must exist before the process starts, because the VM
            // reports its start through them.
            RMServer4SM.GetInstance().StartIpcSMServer(guid);
            RMServer4SM.GetInstance().SM_ServerDic[guid].AddInterface4SM(this);
            // Looks for LuaJIT/VMSSLua.exe in the parent of the test's base directory.
            string exe = Path.Combine(Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\')), "LuaJIT"), "VMSSLua.exe");
            Process vm = Process.Start(new ProcessStartInfo(exe, "-g " + guid + " -h 0 -n test -m 0") { UseShellExecute = false });
            try
            {
                Assert.True(started.WaitOne(60000), "VMSSLua.exe did not call VMLuaStarted");
                RemotingServer4VMLua server = RMClient4VMLua.GetInstance().VMLua_ServerDic[guid];
                // Runs the script. Its calls arrive through the interface methods below.
                server.DoLuaFile();
                // Polls up to 100 times at 100 ms each, about 10 seconds, for the second tick.
                for (int i = 0; i < 100 && !Recorded("tick 2"); i++)
                {
                    Thread.Sleep(100);
                }
                // Only the first six calls are compared, so any later entries are ignored.
                // GetRange throws if fewer than six arrived.
                Assert.Equal(new[] { "SendToUI E1 test 10", "DealInEvent PSVE2 100", "SendToUI dealt done", "ControlSS 1PSV",
                    "SendToUI tick 1", "SendToUI tick 2" }, Recorded().GetRange(0, 6));

                // Add is defined by the script. Its results come back as objects holding LuaValue.
                object[] sum = server.ExecuteFunction("Add", 2, 3);
                Assert.Equal(5, ((LuaValue)sum[0]).numValue);
                // Disposing the VM must end the process within 30 seconds.
                server.DisposeLuaVM(guid);
                Assert.True(vm.WaitForExit(30000), "VMSSLua.exe did not exit");
            }
            finally
            {
                // Kills the process when a failure left it running.
                if (!vm.HasExited)
                {
                    vm.Kill();
                }
                RMServer4SM.GetInstance().StopIpcSMServer(guid);
                File.Delete(luaFile);
            }
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can read it while callbacks keep adding.
        /// </summary>
        private List<string> Recorded()
        {
            lock (calls)
            {
                return new List<string>(calls);
            }
        }

        private bool Recorded(string call)
        {
            return Recorded().Contains(call);
        }

        private void Record(string call)
        {
            lock (calls)
            {
                calls.Add(call);
            }
        }

        public bool ISendToUI(string eventID, object obj)
        {
            // Tables are recorded as name and price. Other values use ToString, as for "dealt
            // done" and the tick counts.
            LuaValue value = (LuaValue)obj;
            Record("SendToUI " + eventID + " " + (value.ValueType == LuaValueType.TTABLE
                ? value.tableValue["name"].strValue + " " + value.tableValue["price"].numValue : value.ToString()));
            return true;
        }

        public string IDealInEvent(string portfolioID, string strategyID, string versionID, string eventID, object fields)
        {
            // The script's fields table arrives as a LuaTable.
            Record("DealInEvent " + portfolioID + strategyID + versionID + eventID + " " + ((LuaTable)fields)["qty"].numValue);
            return "done";
        }

        public void IControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            Record("ControlSS " + operationType + portfolioID + strategyID + versionID);
        }

        public StrategyInfo IGetStrategyInfo()
        {
            return new StrategyInfo { StrategyGUID = guid, StrategyName = "test", VMLuaFileName = luaFile };
        }

        public LuaTable IGetStrategyInfo4LuaTable()
        {
            // Feeds _GetStrategyInfo, which is why the first call records "SendToUI E1 test 10".
            LuaTable info = new LuaTable();
            info["StrategyName"] = new LuaValue("test");
            return info;
        }

        public void IVMLuaStarted(int errorCode)
        {
            // Only a zero code connects the client and signals. Otherwise the wait at 463 times
            // out.
            if (errorCode == 0)
            {
                RMClient4VMLua.GetInstance().ConnectIpcVMLuaServer(guid);
                started.Set();
            }
        }

        /// <summary>
        /// Calls the script does not make; they return fixed values.
        /// </summary>
        public bool ISendToUIWithCond(string eventID, string condition, object obj) { return false; }

        public void ISendToUIScript(string eventID, object obj) { }

        public int IRegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName) { return -1; }

        public string IQuerySMData(string tableName, string condition) { return string.Empty; }
    }
}
