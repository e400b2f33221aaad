/*
 * Wraps a native Lua state so that C# code can run script text or call global Lua functions,
 * converting values between the Lua stack and LuaValue/LuaTable objects. DoString and
 * ExecuteFunction record the stack top before running, then pop every new result through
 * lua_toLuaValue, which recurses into lua_toLuaTable for tables; lua_pushtable goes the other way
 * for arguments and handler results. The private int-returning methods have the shape of Lua C
 * functions: each checks the argument count on the stack, reads string or table arguments,
 * forwards them to a raise_ method, and reports how many values it pushed back. Those raise_
 * methods invoke delegates that host code attaches through the public events. FromLuaValue and
 * GetLuaValueFromScript convert between values and script text, and Close or Dispose closes the
 * native state and sets luaState to null.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections;
namespace LuaCLI
{
    /// <summary>
    ///  Lua交互脚本的类，其他语言使用此类可以与lua进行交互
    /// </summary>
    public unsafe partial class LuaVM : IDisposable
    {
        /// <summary>
        ///  Lua脚本执行错误时调用的委托
        /// </summary>
        public event ErrorCallBack OnError
        {
            // Each event forwards add and remove straight to a protected delegate field, so
            // handlers combine into one multicast delegate; for delegate types that return a
            // value, the raise_ method receives only the last handler's result.
            add { this.myErrorCallback += value; }
            remove { this.myErrorCallback -= value; }
        }
        /// <summary>
        ///  交换内存的委托
        /// </summary>
        public event LuaCSSwapMemoryCallBack OnSwapMemory
        {
            add { this.mySwapMemoryCallBack += value; }
            remove { this.mySwapMemoryCallBack -= value; }
        }
         /// <summary>
        ///  lua调用cs发送给UI的委托
        /// </summary>
        public event LuaCSSendToUICallBack OnLuaCallSendToUI
        {
            add { this.myLuaCSSendToUICallBack += value; }
            remove { this.myLuaCSSendToUICallBack -= value; }
        }
        /// <summary>
        ///  lua调用cs发送给UI的委托，使用脚本格式
        /// </summary>
        public event LuaCSSendToUIScriptCallBack OnSendToUIScript
        {
            add { this.mySendToUIScriptCallBack += value; }
            remove { this.mySendToUIScriptCallBack -= value; }
        }
        /// <summary>
        ///  得到策略配置文件的目录
        /// </summary>
        public event LuaCSGetStrategyConfigDataPathCallBack OnGetStrategyConfigDataPath
        {
            add { this.myGSCDPCB += value; }
            remove { this.myGSCDPCB -= value; }
        }
        /// <summary>
        ///  得到策略GUID委托
        /// </summary>
        public event LuaCSGetStrategyGUID OnGetStrategyGUID
        {
            add { this.myGetStrategyGUID += value; }
            remove { this.myGetStrategyGUID -= value; }
        }
        /// <summary>
        ///  定时调用的委托
        /// </summary>
        public event LuaCSRegisterTimerByNameCallBack OnRegisterTimerByName
        {
            add { this.myRegisterTimerByNameCallBack += value; }
            remove { this.myRegisterTimerByNameCallBack -= value; }
        }
        /// <summary>
        ///  写日志的委托
        /// </summary>
        public event LuaCSWriteAplLogCallBack OnWriteAplLog
        {
            add { this.myWriteAplLogCallBack += value; }
            remove { this.myWriteAplLogCallBack -= value; }
        }
        /// <summary>
        ///  关闭时钟
        /// </summary>
        public event LuaCSStopTimerByNameCallBack OnStopTimerByName
        {
            add { this.myStopTimerByNameCallBack += value; }
            remove { this.myStopTimerByNameCallBack -= value; }
        }
        /// <summary>
        ///  将消息发送到界面的回调函数
        /// </summary>
        public event LuaCSSendToUIWithCondCallBack OnSendToUIWithCond
        {
            add { this.mySendToUIWithCondCallBack += value; }
            remove { this.mySendToUIWithCondCallBack -= value; }
        }
        /// <summary>
        ///  处理到达系统的事件的回调
        /// </summary>
        public event LuaCSDealInEventCallBack OnDealInEvent
        {
            add { this.myDealInEventCallBack += value; }
            remove { this.myDealInEventCallBack -= value; }
        }
        /// <summary>
        ///  表示该策略要使用某一个事件，以及当事件发生的时候lua的回调函数
        /// </summary>
        public event LuaCSRegistOutEventCallBack OnRegistOutEvent
        {
            add { this.myRegistOutEventCallBack += value; }
            remove { this.myRegistOutEventCallBack -= value; }
        }
        /// <summary>
        ///  策略的状态控制
        /// </summary>
        public event LuaCSControlSSCallBack OnSControlSS
        {
            add { this.myControlSSCallBack += value; }
            remove { this.myControlSSCallBack -= value; }
        }
        /// <summary>
        ///  发布事件
        /// </summary>
        public event LuaCSPublishEventCallBack OnPublishEvent
        {
            add { this.myPublishEventCallBack += value; }
            remove { this.myPublishEventCallBack -= value; }
        }
        /// <summary>
        ///  设置事件回调
        /// </summary>
        public event LuaCSSetEventHandlerCallBack OnSetEventHandler
        {
            add { this.mySetEventHandlerCallBack += value; }
            remove { this.mySetEventHandlerCallBack -= value; }
        }
        /// <summary>
        ///  取策略信息
        /// </summary>
        public event LuaCSGetStrategyInfoCallBack OnGetStrategyInfo
        {
            add { this.myGetStrategyInfoCallBack += value; }
            remove { this.myGetStrategyInfoCallBack -= value; }
        }
        /// <summary>
        ///  查询共享内存的数据
        /// </summary>
        public event LuaCSQuerySMDataCallBack OnQuerySMData
        {
            add { this.myQuerySMDataCallBack += value; }
            remove { this.myQuerySMDataCallBack -= value; }
        }
        
        private string processID;
        /// <summary>
        /// Shared instance created on first use by FromLuaTableScriptWithVM and reused by every
        /// later call, so scripts run through that method share one Lua global environment.
        /// </summary>
        private static LuaVM m_luaVM;
        /// <summary>
        ///  内存中的一个lua状态
        /// </summary>
        private lua_State* luaState;

        /// <summary>
        /// Delegate fields behind the public events; each stays null until a handler is attached,
        /// and being protected a subclass can invoke or replace them directly.
        /// </summary>
        protected ErrorCallBack myErrorCallback;
        protected LuaCSSendToUICallBack myLuaCSSendToUICallBack;
        protected LuaCSSendToUIWithCondCallBack mySendToUIWithCondCallBack;
        protected LuaCSSendToUIScriptCallBack mySendToUIScriptCallBack;
        //得到策略的数据目录
        protected LuaCSGetStrategyConfigDataPathCallBack myGSCDPCB;
        //得到策略的GUID
        protected LuaCSGetStrategyGUID myGetStrategyGUID;
        //时钟回调
        protected LuaCSRegisterTimerByNameCallBack myRegisterTimerByNameCallBack;
        //策略的日志
        protected LuaCSWriteAplLogCallBack myWriteAplLogCallBack;
        //关闭时钟
        protected LuaCSStopTimerByNameCallBack myStopTimerByNameCallBack;
        //事件处理
        protected LuaCSDealInEventCallBack myDealInEventCallBack;
        //增加一个输出事件
        protected LuaCSRegistOutEventCallBack myRegistOutEventCallBack;
        //策略的控制
        protected LuaCSControlSSCallBack myControlSSCallBack;
        //交换内存
        protected LuaCSSwapMemoryCallBack mySwapMemoryCallBack;
        //发布事件
        protected LuaCSPublishEventCallBack myPublishEventCallBack;
        //设置事件回调
        protected LuaCSSetEventHandlerCallBack mySetEventHandlerCallBack;
        //取策略信息
        protected LuaCSGetStrategyInfoCallBack myGetStrategyInfoCallBack;
        //查询共享内存的数据
        protected LuaCSQuerySMDataCallBack myQuerySMDataCallBack;
        #region 终结器和释放函数

        /// <summary>
        ///  LuaVM对象销毁是调用的函数
        /// </summary>
        private void Destroy()
        {
            // Reached through Dispose(true), so disposing the object closes the native state.
            Close();
        }
        /// <summary>
        ///  关闭luaState，释放申请的内存空间
        /// </summary>
        public void Close()
        {
            // The null check lets Close be called more than once: after the first call the pointer
            // is null and later calls do nothing.
            if (this.luaState != null)
            {
                NativeLua.lua_close(this.luaState);
                // Clearing the pointer marks the state as closed so Close and Dispose cannot close
                // it twice.
                this.luaState = null;
            }
        }
        #endregion
        /// <summary>
        ///  执行一个lua字符串
        /// </summary>
        public LuaValue[] DoString(string script)
        {
            // Stays null when the script leaves no values, when loading or running fails, or when
            // a managed exception is caught below.
            LuaValue[] returnValues = null;
            int returnCode = 0;
            List<LuaValue> tempReturnValues = new List<LuaValue>();
            int beginNewCount = 0; //新加入的堆栈数
            int newIndex = 0;
            try
            {
                //取得之前的栈指针总数
                beginNewCount = NativeLua.lua_gettop(this.luaState);

                //生成C的字符串
                sbyte* cScript = DataTypeConvertor.GetConstStr(script);

                uint cScriptLength = NativeLua.strlen(cScript);

                //调用LUA函数
                // The status of the failing step is kept, so ThrowErrorMsg names the right kind of
                // error.
                returnCode = NativeLua.luaL_loadstring(this.luaState, cScript);
                // The chunk is run only if it compiled; LUA_MULTRET keeps every value of its
                // return statement on the stack.
                if (returnCode == 0)
                {
                    returnCode = NativeLua.lua_pcall(this.luaState, 0, LuaConst.LUA_MULTRET, 0);
                }

                // The unmanaged copy of the script is released only after both luaL_loadstring and
                // lua_pcall have returned.
                IntPtr cStringPtr = new IntPtr(cScript);
                Marshal.FreeHGlobal(cStringPtr);

                if (returnCode == 0)
                {
                    int CurrentIndex = NativeLua.lua_gettop(this.luaState);
                    // An unchanged top means the chunk returned nothing, for example a script of
                    // plain assignments; null is returned rather than an empty array.
                    if (CurrentIndex == beginNewCount)
                    {
                        return null;
                    }
                    
                    // Results are read from the top and inserted at the front, which restores call
                    // order. For "return 1, 'a'" the first pass reads 'a' into ['a'], pops it,
                    // then reads 1 into [1, 'a'].
                    for (newIndex = beginNewCount + 1; newIndex <= CurrentIndex; newIndex++)
                    {
                        tempReturnValues.Insert(0, this.lua_toLuaValue(this.luaState, -1));
                        // lua_settop with -2 pops exactly one slot, so each pass removes the value
                        // it just read.
                        NativeLua.lua_settop(this.luaState, -1 - 1);
                    }
                    // Puts the top back to the value recorded before the call, so the stack ends
                    // as it was found.
                    NativeLua.lua_settop(this.luaState, beginNewCount);
                    
                    returnValues = tempReturnValues.ToArray();
                    return returnValues;
                }
                // ThrowErrorMsg reads the error message lua left on top, passes it to OnError and
                // pops it; the caller gets null.
                if (returnCode != 0)
                {
                    ThrowErrorMsg(returnCode);
                    return returnValues;
                }

            }
            catch (Exception)
            {
            }
            // Any managed exception inside the try block is swallowed and ends here with
            // returnValues still null.
            return returnValues;
        }
        /// <summary>
        /// 执行一个lua函数，第一个参数是函数名
        /// </summary>
        public int ExecuteFunction(string LuaFunctionName, out LuaValue[] returnValues, params LuaValue[] paras)
        {
            // Returns lua_pcall's status: 0 with the results in returnValues (null if there were
            // none), or a Lua error code with a one-element returnValues holding the error value.
            // Unlike DoString it does not raise OnError.
            LuaValue tempLuavalue = null;
            List<LuaValue> reVal = null;
            List<LuaValue> retunValueList = null;
            LuaValue[] funcParas = null;
            int errCode;
            int paraIndex = 0;
            int newIndex = 0;
            funcParas = null;
            tempLuavalue = null;
            reVal = null;
            retunValueList = null;

            // The top is recorded before the function is pushed, so every slot above it after the
            // call is a result.
            int beginNewCount = NativeLua.lua_gettop(this.luaState);
            sbyte* c_LuaFuncName = DataTypeConvertor.GetConstStr(LuaFunctionName);
            // Pushes the global with this name; if it is not a function, lua_pcall returns a
            // runtime error code with a message instead of calling it.
            NativeLua.lua_getfield(this.luaState, LuaConst.LUA_GLOBALSINDEX, c_LuaFuncName);
            funcParas = paras;
            // paras must not be null, as its Length is read here and again as the argument count
            // for lua_pcall. Arguments are pushed in array order, so paras[0] becomes the Lua
            // function's first parameter.
            for (paraIndex = 0; paraIndex < funcParas.Length; paraIndex++)
            {
                tempLuavalue = funcParas[paraIndex];
                if (tempLuavalue.ValueType == LuaValueType.TNUMBER)
                {
                    NativeLua.lua_pushnumber(this.luaState, tempLuavalue.numValue);
                }
                else if (tempLuavalue.ValueType == LuaValueType.TSTRING)
                {
                    // lua_pushstring copies the bytes into a Lua string, so the unmanaged buffer
                    // can be freed right after the push.
                    sbyte* cParaValue = DataTypeConvertor.GetConstStr(tempLuavalue.strValue);
                    NativeLua.lua_pushstring(this.luaState, cParaValue);
                    IntPtr cStringPtr = new IntPtr(cParaValue);
                    Marshal.FreeHGlobal(cStringPtr);
                }
                else if (tempLuavalue.ValueType == LuaValueType.TNIL)
                {
                    NativeLua.lua_pushnil(this.luaState);
                }
                else if (tempLuavalue.ValueType == LuaValueType.TBOOLEAN)
                {
                    NativeLua.lua_pushboolean(this.luaState, tempLuavalue.boolValue ? 1 : 0);
                }
                else if (tempLuavalue.ValueType == LuaValueType.TTABLE)
                {
                    // A table argument is built as a new Lua table, recursively for nested tables.
                    this.lua_pushtable(this.luaState, tempLuavalue.tableValue);
                }
            }



            // lua_pcall pops the function and its arguments and leaves either all results or one
            // error value in their place.
            errCode = NativeLua.lua_pcall(this.luaState, funcParas.Length, LuaConst.LUA_MULTRET, 0);


            // The name buffer is released only after the global lookup and the call are done.
            IntPtr cStringPtr2 = new IntPtr(c_LuaFuncName);
            Marshal.FreeHGlobal(cStringPtr2);



            if (errCode == 0)
            {
                int CurrentIndex = NativeLua.lua_gettop(this.luaState);
                if (CurrentIndex == beginNewCount)
                {
                    returnValues = null;
                }
                else
                {
                    retunValueList = new List<LuaValue>();
                    // Same reverse-order collection as DoString: reading from the top and
                    // inserting at index 0 leaves the first result first.
                    for (newIndex = beginNewCount + 1; newIndex <= CurrentIndex; newIndex++)
                    {
                        retunValueList.Insert(0, this.lua_toLuaValue(this.luaState, -1));
                        NativeLua.lua_settop(this.luaState, -1 - 1);
                    }
                    NativeLua.lua_settop(this.luaState, beginNewCount);
                    returnValues = retunValueList.ToArray();
                }

            }
            else
            {
                // On failure lua_pcall leaves only the error value, normally a message string,
                // which is converted and popped so the stack returns to its recorded top.
                reVal = new List<LuaValue>();
                reVal.Add(this.lua_toLuaValue(this.luaState, -1));
                returnValues = reVal.ToArray();
                NativeLua.lua_settop(this.luaState, -1 - 1);
            }

            return errCode;
        }

        /// <summary>
        ///  将一个LUA脚本转换为LuaValue对象
        /// </summary>
        /// <param name="luaTableScript"></param>
        /// <returns></returns>
        public static LuaValue FromLuaTableScriptWithVM(string luaTableScript)
        {
            // The script must return the value itself, e.g. "return {x=1}" gives a TTABLE
            // LuaValue. Only the first returned value is kept; a script that returns nothing or
            // fails yields null.
            LuaValue retValue = null;

            // The shared VM is created lazily on the first call and then reused.
            if (m_luaVM == null)
            {
                m_luaVM = new LuaVM();
            }

            LuaValue[] lvs = m_luaVM.DoString(luaTableScript);
            if (lvs != null && lvs.Length > 0)
            {
                retValue = lvs[0];
            }
            return retValue;
        }
        /// <summary>
        ///  从一个LuaValue转称为Lua可以执行的脚本
        /// </summary>
        /// <param name="luaValue"></param>
        /// <returns></returns>
        public static string FromLuaValue(LuaValue luaValue)
        {
            // Produces text that DoString can run to rebuild the value, by putting "return " in
            // front of the text from GetLuaValueScript.
            string retValue = null;
            string retScript = null;

            retValue = "";
            // A null value and an empty generated script both give the same fixed text "return
            // {{}}".
            if (luaValue == null)
            {
                return "return {{}}";
            }

            retScript = GetLuaValueScript(luaValue);

            if (string.IsNullOrEmpty(retScript) == false)
            {
                retValue = "return " + retScript;
            }
            else
            {
                retValue = "return {{}}";
            }
            return retValue;
        }

        /// <summary>
        /// 将Lua表内的数据转换为LuaTable数据
        /// </summary>
        /// <param name="luaState"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private LuaTable lua_toLuaTable(lua_State* luaState, int index)
        {
            // Reads the table at index into a new LuaTable and leaves that table on top of the
            // stack; the caller is responsible for popping it.
            LuaTable retTable = null;
            LuaValue luaValue;
            LuaValue luaKey = null;
            luaValue = null;
            // For an index below -1 the slots above the table are discarded so it becomes the top:
            // for -3 the computed target is -3 and lua_settop pops two slots. Index -1 needs no
            // change, and positive indexes are not adjusted.
            if (index < -1)
            {
                NativeLua.lua_settop(luaState, -(-index - 1) - 1);
            }
            // The absolute index of the table stays valid while keys and values are pushed above
            // it during the walk.
            int tableIndex = NativeLua.lua_gettop(this.luaState);
            retTable = new LuaTable();
            // A nil key starts the lua_next traversal from the first entry.
            NativeLua.lua_pushnil(luaState);
            // Each lua_next call pops the previous key and pushes the next key and its value; at
            // the end it returns 0 and pushes nothing, so only the table remains.
            while (NativeLua.lua_next(luaState, tableIndex) != 0)
            {
                // Key is at -2 and value at -1. A nested table value is converted recursively, and
                // since that conversion leaves only the nested table on top, the layout here is
                // unchanged.
                luaKey = this.lua_toLuaValue(luaState, -2);
                luaValue = this.lua_toLuaValue(luaState, -1);
                retTable[luaKey] = luaValue;
                // Pops only the value, keeping the key on the stack because lua_next needs it to
                // find the following entry.
                NativeLua.lua_settop(this.luaState, -1 - 1);
            }
            return retTable;
        }
        /// <summary>
        /// 将Lua数据转换为LuaValue对象
        /// </summary>
        /// <param name="luaState"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private LuaValue lua_toLuaValue(lua_State* luaState, int index)
        {
            // Converts the slot at index into a new LuaValue without popping it. Strings, nil,
            // booleans, tables and numbers are mapped; any other Lua type leaves the LuaValue as
            // its constructor made it.
            LuaValue retValue = null;
            retValue = new LuaValue();
            switch (NativeLua.lua_type(luaState, index))
            {
                case LuaConst.LUA_TSTRING:
                    retValue.ValueType = LuaValueType.TSTRING;
                    // With a null length pointer lua_tolstring returns only the C string, so the
                    // text is read up to the first zero byte.
                    retValue.strValue = new string(NativeLua.lua_tolstring(luaState, index, 0));
                    break;
                case LuaConst.LUA_TNIL:
                    retValue.ValueType = LuaValueType.TNIL;
                    // Nil also gets the text "nil" in strValue, so code that reads only strValue
                    // still sees something.
                    retValue.strValue = "nil";
                    break;
                case LuaConst.LUA_TBOOLEAN:
                    retValue.ValueType = LuaValueType.TBOOLEAN;
                    // lua_toboolean returns 0 only for nil and false, so every other value maps to
                    // true.
                    byte boolTemp = NativeLua.lua_toboolean(luaState, index) == 0 ? (byte)0 : (byte)1;
                    retValue.boolValue = (boolTemp == 0 ? false : true);
                    break;
                case LuaConst.LUA_TTABLE:
                    retValue.ValueType = LuaValueType.TTABLE;
                    // For an index below -1 this conversion also discards the slots above the
                    // table, as lua_toLuaTable does.
                    retValue.tableValue = this.lua_toLuaTable(luaState, index);
                    break;
                case LuaConst.LUA_TNUMBER:
                    retValue.ValueType = LuaValueType.TNUMBER;
                    retValue.numValue = NativeLua.lua_tonumber(luaState, index);
                    break;
            }
            return retValue;
        }
        /// <summary>
        /// 通过指向的脚本生成一个LuaValue的值
        /// </summary>
        /// <param name="keyOrValueScript"></param>
        /// <returns></returns>
        private static LuaValue GetLuaValueFromScript(string keyOrValueScript)
        {
            // Classifies one key or value from table script text, testing in order: boolean,
            // unsigned decimal number, brace-delimited table, and otherwise string.
            LuaValue retValue = null;
            keyOrValueScript = keyOrValueScript.Trim();
            retValue = new LuaValue();
            LuaValue keyOrValue = null;

            // The comparison ignores case, so "TRUE" and "False" also become booleans.
            if (keyOrValueScript.ToLower() == "true" || keyOrValueScript.ToLower() == "false")
            {
                retValue.ValueType = LuaValueType.TBOOLEAN;
                retValue.boolValue = (keyOrValueScript.ToLower() == "true" ? true : false);
            }
            else if (Regex.IsMatch(keyOrValueScript, @"^\d+(\.\d+)?$"))
            {
                // Only digits with an optional fraction match, so "12.5" becomes 12.5 while "-3",
                // "1e5" and ".5" fall through to strings.
                retValue.ValueType = LuaValueType.TNUMBER;
                retValue.numValue = Double.Parse(keyOrValueScript);
            }
            else if (Regex.IsMatch(keyOrValueScript, @"^{[\s\S]*?}$"))
            {
                // Any text that starts with { and ends with } matches, because the anchored
                // pattern forces the lazy part to reach the last brace; the text is parsed by
                // FromLuaTableScript and only its tableValue is kept.
                retValue.ValueType = LuaValueType.TTABLE;
                keyOrValue = LuaVM.FromLuaTableScript(keyOrValueScript);
                retValue.tableValue = keyOrValue.tableValue;
            }
            else
            {
                retValue.ValueType = LuaValueType.TSTRING;
                // Quotes and spaces are stripped from both ends only, so "\"abc\"" becomes abc
                // while quotes inside the text remain.
                retValue.strValue = keyOrValueScript.Trim(new char[] { '\"', ' ' });
            }
            return retValue;
        }
        /// <summary>
        ///  抛出错误消息
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        private void ThrowErrorMsg(int errorCode)
        {
            // Throws nothing: it builds a prefixed message, passes it to raise_OnError and pops
            // the error value. The caller must make sure the error message is on top of the stack.
            string msg = null;

            // Status 0 means success, so nothing is reported and nothing is popped.
            if (errorCode == 0)
            {
                return;
            }
            // A code outside these cases leaves msg null; string concatenation treats null as
            // empty, so only Lua's own text is reported.
            switch (errorCode)
            {
                case LuaConst.LUA_YIELD:
                    msg = "线程被挂起错误 ：";
                    break;
                case LuaConst.LUA_ERRRUN:
                    msg = "运行时错误 ：";
                    break;
                case LuaConst.LUA_ERRSYNTAX:
                    msg = "语法错误：";
                    break;
                case LuaConst.LUA_ERRMEM:
                    msg = "内存错误：";
                    break;
                case LuaConst.LUA_ERRERR:
                    msg = "进行错误处理时发生错误 ：";
                    break;
            }
            //在索引为-1处保存的是返回的错误信息的栈中的索引位置
            sbyte* str = NativeLua.lua_tolstring(this.luaState, -1, 0);
            msg += new string(str);
            this.raise_OnError(errorCode, msg);
            // Pops the message, the only value a failed load or call leaves, so the stack returns
            // to where it was before.
            NativeLua.lua_settop(luaState, -1 - 1);

        }
        #region 提供lua的调用接口，可以修改为bool形式输出
        /// <summary>
        /// 发送事件到UI
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int SendToUI(lua_State* luaState)
        {
            string eventID = null;
            LuaValue luaValue = null;
            // Expects exactly two arguments, an event ID string and then any value; with another
            // count nothing is forwarded. Returns 0 because nothing is pushed back to Lua.
            int paracount = NativeLua.lua_gettop(this.luaState);
            if (paracount == 2)
            {
                eventID = new string(NativeLua.lua_tolstring(luaState, -2, 0));
                luaValue = this.lua_toLuaValue(luaState, -1);
                this.raise_OnLuaCallSendToUI(eventID, luaValue);
            }
            return 0;
        }
        /// <summary>
        /// 发送事件到UI(带条件)
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int SendToUIWithCond(lua_State* luaState)
        {
            LuaTable luaTable1;
            string luaValue;
            string condition = null;
            luaValue = null;
            luaTable1 = null;
            if (NativeLua.lua_gettop(this.luaState) == 3)
            {
                // Negative indexes count from the top, so -3 is the first of the three arguments.
                // They are forwarded in call order, the first Lua argument going to the handler's
                // first parameter.
                condition = new string(NativeLua.lua_tolstring(this.luaState, -3, 0));

                luaValue = new string(NativeLua.lua_tolstring(this.luaState, -2, 0));

                // The third argument is read as a table at -1 and stays on top during the
                // conversion.
                luaTable1 = this.lua_toLuaTable(luaState, -1);

                // raise_OnSendToUIWithCond calls its delegate without a null check, so a handler
                // must be attached before Lua calls this.
                bool result = this.raise_OnSendToUIWithCond(condition, luaValue, luaTable1);
                // The handler's bool is pushed as a Lua boolean, the single result this function
                // reports.
                NativeLua.lua_pushboolean(luaState, result ? 1 : 0);
            }
            return 1;
        }
        /// <summary>
        /// 发送事件到界面
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int SendToUIScript(lua_State* luaState)
        {
            string temp;
            LuaValue s;
            LuaTable luaTable1;
            string luaValue = null;
            luaTable1 = null;
            s = null;
            temp = null;
            // Expects a name string then a table; other counts do nothing.
            if (NativeLua.lua_gettop(this.luaState) == 2)
            {
                luaValue = new string(NativeLua.lua_tolstring(this.luaState, -2, 0));
                luaTable1 = this.lua_toLuaTable(luaState, -1);
                // The table is wrapped and serialized through FromLuaValue, so the handler
                // receives runnable "return ..." text instead of a LuaTable.
                s = new LuaValue(luaTable1);
                temp = LuaVM.FromLuaValue(s);
                this.raise_OnSendToUIScript(luaValue, temp);
            }
            return 0;
        }
        /// <summary>
        ///  取配置目录
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int GetStrategyConfigDataPath(lua_State* luaState)
        {
            sbyte* cRetMsg;
            string returnValue = null;
            // Only acts when called with no arguments; the handler's path, or null when no handler
            // is attached, is converted and pushed as the single result.
            if (NativeLua.lua_gettop(this.luaState) == 0)
            {
                returnValue = raise_OnGetStrategyConfigDataPath();
                cRetMsg = DataTypeConvertor.GetConstStr(returnValue);
                NativeLua.lua_pushstring(this.luaState, cRetMsg);

                // Freed right after the push, since Lua keeps its own copy of pushed strings.
                IntPtr cStringPtr = new IntPtr(cRetMsg);
                Marshal.FreeHGlobal(cStringPtr);
            }

            return 1;
        }
        /// <summary>
        ///  取GUID
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int GetStrategyGUID(lua_State* luaState)
        {
            sbyte* cRetMsg;
            string returnValue = null;
            // Same pattern as the configuration path: no arguments, and the handler's string is
            // pushed as the single result.
            if (NativeLua.lua_gettop(this.luaState) == 0)
            {
                returnValue = raise_OnGetStrategyGUID();
                cRetMsg = DataTypeConvertor.GetConstStr(returnValue);
                NativeLua.lua_pushstring(this.luaState, cRetMsg);

                IntPtr cStringPtr = new IntPtr(cRetMsg);
                Marshal.FreeHGlobal(cStringPtr);
            }

            return 1;
        }
        /// <summary>
        ///  关闭计时器
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int StopTimerByName(lua_State* luaState)
        {
            string name = null;
            // Expects one argument, the timer name; raise_OnStopTimerByName needs an attached
            // handler.
            if (NativeLua.lua_gettop(this.luaState) == 1)
            {
                name = new string(NativeLua.lua_tolstring(this.luaState, -1, 0));

                raise_OnStopTimerByName(name);
            }
            return 0;
        }
        /// <summary>
        ///  让CSharp注册lua里面的一个函数为定时调用函数
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int RegisterTimerByName(lua_State* luaState)
        {
            string name;
            string interval;
            string strFunctions = null;
            interval = null;
            name = null;
            // Expects name, interval and functions text. Reads go from the top down, -1 being the
            // third argument, but the values are forwarded in call order.
            if (NativeLua.lua_gettop(this.luaState) == 3)
            {
                strFunctions = new string(NativeLua.lua_tolstring(this.luaState, -1, 0));

                // The interval is taken as text: a numeric Lua argument is converted to its string
                // form by lua_tolstring, so 500 arrives as "500".
                interval = new string(NativeLua.lua_tolstring(this.luaState, -2, 0));

                name = new string(NativeLua.lua_tolstring(this.luaState, -3, 0));
                raise_OnRegisterTimerByName(name, interval, strFunctions);
            }

            return 0;
        }
        /// <summary>
        ///  输出到日志
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int WriteAplLog(lua_State* luaState)
        {
            string logString = null;
            // Expects one argument, the log text, forwarded to a handler that must be attached.
            if (NativeLua.lua_gettop(this.luaState) == 1)
            {
                logString = new string(NativeLua.lua_tolstring(this.luaState, -1, 0));

                raise_OnWriteAplLog(logString);
            }
            return 0;
        }
        /// <summary>
        ///  处理进入系统的事件，此时可以不启用策略，策略根据调用的存在情况进行启停
        ///  如果没有某需要的脚本就自动启动
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int DealInEvent(lua_State* luaState)
        {
            sbyte* cRetMsg;
            string portfolioID, strategyID, versionID, eventID;
            string portfolioIDTemp = null;
            eventID = null;
            versionID = null;
            strategyID = null;
            portfolioIDTemp = null;
            LuaTable fields = null;
            string returnValue = null;
            // Expects five arguments: four strings and then a table of fields. The handler's
            // string result is pushed back as the single result, and a handler must be attached.
            if (NativeLua.lua_gettop(this.luaState) == 5)
            {
                portfolioIDTemp = new string(NativeLua.lua_tolstring(luaState, -5, 0));
                strategyID = new string(NativeLua.lua_tolstring(luaState, -4, 0));
                versionID = new string(NativeLua.lua_tolstring(luaState, -3, 0));
                eventID = new string(NativeLua.lua_tolstring(luaState, -2, 0));
                fields = this.lua_toLuaTable(luaState, -1);
                returnValue = raise_OnDealInEvent(portfolioIDTemp, strategyID, versionID, eventID, fields);
                cRetMsg = DataTypeConvertor.GetConstStr(returnValue);
                NativeLua.lua_pushstring(luaState, cRetMsg);

                IntPtr cStringPtr = new IntPtr(cRetMsg);
                Marshal.FreeHGlobal(cStringPtr);
            }
            return 1;
        }
        /// <summary>
        ///  发布一个版本的控制，一般SendToUI情况下无需使用
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int RegistOutEvent(lua_State* luaState)
        {
            string portfolioID, strategyID, versionID, eventID, condition, eventCallback;
            portfolioID = null;
            eventCallback = null;
            condition = null;
            eventID = null;
            versionID = null;
            strategyID = null;
            // Expects six string arguments in the order shown; the handler's int result is pushed
            // to Lua as a number.
            if (NativeLua.lua_gettop(this.luaState) == 6)
            {
                portfolioID = new string(NativeLua.lua_tolstring(luaState, -6, 0));
                strategyID = new string(NativeLua.lua_tolstring(luaState, -5, 0));
                versionID = new string(NativeLua.lua_tolstring(luaState, -4, 0));
                eventID = new string(NativeLua.lua_tolstring(luaState, -3, 0));
                condition = new string(NativeLua.lua_tolstring(luaState, -2, 0));
                eventCallback = new string(NativeLua.lua_tolstring(luaState, -1, 0));
                int ret = raise_OnRegistOutEvent(portfolioID, strategyID, versionID, eventID, condition, eventCallback);
                NativeLua.lua_pushnumber(luaState, ret);
            }
            return 1;
        }
        /// <summary>
        ///  控制某个版本的启用与不启用
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int ControlSS(lua_State* luaState)
        {
            string portfolioID, strategyID, versionID, operationType;
            operationType = null;
            portfolioID = null;
            strategyID = null;
            versionID = null;
            // Expects four strings, read so that the first Lua argument is operationType and the
            // last is versionID; nothing is returned to Lua.
            if (NativeLua.lua_gettop(this.luaState) == 4)
            {
                operationType = new string(NativeLua.lua_tolstring(this.luaState, -4, 0));
                portfolioID = new string(NativeLua.lua_tolstring(this.luaState, -3, 0));
                strategyID = new string(NativeLua.lua_tolstring(this.luaState, -2, 0));
                versionID = new string(NativeLua.lua_tolstring(this.luaState, -1, 0));
                this.raise_OnSControlSS(operationType, portfolioID, strategyID, versionID);
            }
            return 0;
        }

        /// <summary>
        /// c#提供的一个给lua使用的方法
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int SwapMemory(lua_State* luaState)
        {
            // Reads no arguments; raise_OnSwapMemory does nothing when no handler is attached.
            this.raise_OnSwapMemory();
            return 0;
        }
        /// <summary>
        ///  取数据库的数据
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int QuerySMData(lua_State* luaState)
        {
            sbyte* cRetMsg;
            string returnValue, tableName, condition;
            tableName = null;
            condition = null;
            returnValue = null;
            // Expects a table name and a condition string; the handler's string result is pushed
            // as the single result.
            if (NativeLua.lua_gettop(this.luaState) == 2)
            {
                tableName = new string(NativeLua.lua_tolstring(this.luaState, -2, 0));
                condition = new string(NativeLua.lua_tolstring(this.luaState, -1, 0));
                returnValue = this.raise_OnQuerySMData(tableName, condition);
                cRetMsg = DataTypeConvertor.GetConstStr(returnValue);
                NativeLua.lua_pushstring(luaState, cRetMsg);

                IntPtr cStringPtr = new IntPtr(cRetMsg);
                Marshal.FreeHGlobal(cStringPtr);
            }
            return 1;
        }
        /// <summary>
        /// luaState不再使用，释放luaState的资源
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int DisposeLuaTable(lua_State* luaState)
        {
            int result = 0;
            return result;
        }
        /// <summary>
        ///  启动一个lua调试器
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int LuaDebugger(lua_State* luaState)
        {
            int result = 0;
            return result;

        }
        /// <summary>
        ///  调用一个vc提供的方法，在lua脚本中直接可以访问此方法
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int CallL2CCommand(lua_State* luaState)
        {
            int result = 0;
            return result;
        }
        /// <summary>
        ///  发布事件
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int PublishEvent(lua_State* luaState)
        {
            string eventName, luaValue;
            eventName = null;
            luaValue = null;
            // Expects two strings; the first Lua argument reaches the handler's first parameter
            // and the second its second.
            if (NativeLua.lua_gettop(this.luaState) == 2)
            {
                eventName = new string(NativeLua.lua_tolstring(this.luaState, -2, 0));
                luaValue = new string(NativeLua.lua_tolstring(this.luaState, -1, 0));
                raise_OnPublishEvent(eventName, luaValue);
            }
            return 0;
        }
        /// <summary>
        ///  设置事件回调
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int SetEventHandler(lua_State* luaState)
        {
            string eventName, luaValue;
            eventName = null;
            luaValue = null;
            // Same two-string shape as PublishEvent, forwarded in call order to a handler that
            // must be attached.
            if (NativeLua.lua_gettop(this.luaState) == 2)
            {
                eventName = new string(NativeLua.lua_tolstring(this.luaState, -2, 0));
                luaValue = new string(NativeLua.lua_tolstring(this.luaState, -1, 0));
                raise_OnSetEventHandler(eventName, luaValue);
            }
            return 0;
        }
        /// <summary>
        ///  取得策略信息
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private int GetStrategyInfo(lua_State* luaState)
        {
            LuaTable tempTable = null;
            // Only acts with no arguments. The handler must return a non-null table, because
            // lua_pushtable reads its Keys.
            if (NativeLua.lua_gettop(this.luaState) == 0)
            {
                tempTable = raise_OnGetStrategyInfo();
                this.lua_pushtable(luaState, tempTable);
            }
            return 1;
        }
        #endregion
        /// <summary>
        ///  把Lua表放入
        /// </summary>
        /// <param name="L"></param>
        /// <param name="luaTable"></param>
        private void lua_pushtable(lua_State* L, LuaTable luaTable)
        {
            // Builds a new Lua table from luaTable and leaves it on top of the stack, one slot
            // above where the stack started. Here value holds each key from the enumeration and
            // key holds the entry stored under it.
            LuaValue key;
            LuaValue value;
            IEnumerator<LuaValue> Keysenumer = null;
            value = null;
            key = null;
            // An empty table with no preallocated slots; entries are added one pair at a time
            // below.
            NativeLua.lua_createtable(L, 0, 0);
            Keysenumer = luaTable.Keys.GetEnumerator();
            // The using block disposes the key enumerator when the loop ends.
            using (Keysenumer)
            {
                while (Keysenumer.MoveNext())
                {
                    value = Keysenumer.Current;
                    // Key pushes cover numbers, strings and nested tables; a nested table is built
                    // fully before the entry is pushed above it.
                    switch (value.ValueType)
                    {
                        case LuaValueType.TNUMBER:
                            NativeLua.lua_pushnumber(L, value.numValue);
                            break;
                        case LuaValueType.TSTRING:
                            sbyte* cTableKey;
                            cTableKey = DataTypeConvertor.GetConstStr(value.strValue);
                            NativeLua.lua_pushstring(L, cTableKey);

                            IntPtr cStringPtr = new IntPtr(cTableKey);
                            Marshal.FreeHGlobal(cStringPtr);
                            break;
                        case LuaValueType.TTABLE:
                            this.lua_pushtable(L, value.tableValue);
                            break;
                    }
                    // Looks up the entry stored under the current key.
                    key = luaTable[value];

                    // Entry pushes cover nil, booleans, numbers, strings and nested tables.
                    switch (key.ValueType)
                    {
                        case LuaValueType.TNIL:
                            NativeLua.lua_pushnil(L);
                            break;
                        case LuaValueType.TBOOLEAN:
                            NativeLua.lua_pushboolean(L, key.boolValue ? 1 : 0);
                            break;
                        case LuaValueType.TNUMBER:
                            NativeLua.lua_pushnumber(L, key.numValue);
                            break;
                        case LuaValueType.TSTRING:
                            sbyte* cTableValue;
                            cTableValue = DataTypeConvertor.GetConstStr(key.strValue);
                            NativeLua.lua_pushstring(L, cTableValue);
                            Marshal.FreeHGlobal(new IntPtr(cTableValue));
                            break;
                        case LuaValueType.TTABLE:
                            this.lua_pushtable(this.luaState, key.tableValue);
                            break;
                    }
                    // The stack is now table, key, entry; rawset at -3 stores table[key] = entry
                    // without metamethods and pops both, leaving the table on top for the next
                    // pair. For {"a" = 1}: push "a", push 1, rawset leaves t.a = 1 with only t
                    // above the starting top.
                    NativeLua.lua_rawset(L, -3);
                }
            }
        }
        #region 事件触发
        /// <summary>
        ///  触发OnError事件
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorMsg"></param>
        public void raise_OnError(int errorCode, string errorMsg)
        {
            // With no handler attached the error is dropped silently.
            if (this.myErrorCallback != null)
            {
                this.myErrorCallback(errorCode, errorMsg);
            }
        }
        /// <summary>
        ///  触发OnSwapMemory事件
        /// </summary>
        public void raise_OnSwapMemory()
        {
            if (this.mySwapMemoryCallBack != null)
            {
                this.mySwapMemoryCallBack();
            }
        }
        /// <summary>
        ///  触发OnLuaCallSendToUI事件
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="data"></param>
        public void raise_OnLuaCallSendToUI(string eventID, LuaValue data)
        {
            if (this.myLuaCSSendToUICallBack != null)
            {
                this.myLuaCSSendToUICallBack(eventID, data);
            }
        }
        /// <summary>
        ///  触发OnSendToUIScript事件
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="obj"></param>
        public void raise_OnSendToUIScript(string eventID, object obj)
        {
            if (this.mySendToUIScriptCallBack != null)
            {
                this.mySendToUIScriptCallBack(eventID, obj);
            }
        }
        /// <summary>
        ///  触发raise_OnGetStrategyConfigDataPath事件
        /// </summary>
        /// <returns></returns>
        public string raise_OnGetStrategyConfigDataPath()
        {
            // Returns null when no handler is attached.
            if (this.myGSCDPCB != null)
            {
                return this.myGSCDPCB();
            }
            return null;
        }
        /// <summary>
        ///  触发raise_OnGetStrategyGUID事件
        /// </summary>
        /// <returns></returns>
        public string raise_OnGetStrategyGUID()
        {
            // Returns null when no handler is attached; with several handlers only the last one's
            // result is returned.
            if (this.myGetStrategyGUID != null)
            {
                return this.myGetStrategyGUID();
            }
            return null;
        }
        /// <summary>
        ///  触发OnRegisterTimerByName事件
        /// </summary>
        /// <param name="name"></param>
        /// <param name="interval"></param>
        /// <param name="functions"></param>
        public void raise_OnRegisterTimerByName(string name, string interval, string functions)
        {
            // From here on the raise_ methods invoke their delegate without a null check, so
            // calling one with no handler attached throws NullReferenceException.
            this.myRegisterTimerByNameCallBack(name, interval, functions);
        }
        /// <summary>
        ///  触发OnWriteAplLog事件
        /// </summary>
        /// <param name="logString"></param>
        public void raise_OnWriteAplLog(string logString)
        {
            this.myWriteAplLogCallBack(logString);
        }
        /// <summary>
        ///  触发OnStopTimerByName事件
        /// </summary>
        /// <param name="name"></param>
        public void raise_OnStopTimerByName(string name)
        {
            this.myStopTimerByNameCallBack(name);
        }
        /// <summary>
        ///  触发raise_OnSendToUIWithCond事件
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool raise_OnSendToUIWithCond(string eventID, string condition, LuaTable obj)
        {
            return this.mySendToUIWithCondCallBack(eventID, condition, obj);
        }
        /// <summary>
        ///  触发raise_OnDealInEvent事件
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public string raise_OnDealInEvent(string portfolioID, string strategyID, string versionID, string eventID, LuaTable fields)
        {
            return this.myDealInEventCallBack(portfolioID, strategyID, versionID, eventID, fields);
        }
        /// <summary>
        ///  触发raise_OnRegistOutEvent事件
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="cbFuncName"></param>
        /// <returns></returns>
        public int raise_OnRegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName)
        {
            return this.myRegistOutEventCallBack(portfolioID, strategyID, versionID, eventID, condition, cbFuncName);
        }
        /// <summary>
        ///  触发OnSControlSS事件
        /// </summary>
        /// <param name="operationType"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        public void raise_OnSControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            this.myControlSSCallBack(operationType, portfolioID, strategyID, versionID);
        }
        /// <summary>
        ///  触发OnPublishEvent
        /// </summary>
        /// <param name="subject"></param>
        /// <param name="eventName"></param>
        public void raise_OnPublishEvent(string subject, string eventName)
        {
            this.myPublishEventCallBack(subject, eventName);
        }
        /// <summary>
        ///  触发OnSetEventHandler事件
        /// </summary>
        /// <param name="subject"></param>
        /// <param name="handler"></param>
        public void raise_OnSetEventHandler(string subject, string handler)
        {
            this.mySetEventHandlerCallBack(subject, handler);
        }
        /// <summary>
        ///   触发OnGetStrategyInfo事件
        /// </summary>
        /// <returns></returns>
        public LuaTable raise_OnGetStrategyInfo()
        {
            return this.myGetStrategyInfoCallBack();
        }
        /// <summary>
        ///  触发OnQuerySMData事件
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public string raise_OnQuerySMData(string tableName, string condition)
        {
            return this.myQuerySMDataCallBack(tableName, condition);
        }
        #endregion

        #region IDisposable 成员

        #region 终结器和释放函数

        /// <summary>
        ///  使用标准的Dispose模式，以保证非托管额资源得到正确释放
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path closes the native state; Dispose(false) does nothing.
            if (disposing)
            {
                this.Destroy();
            }
        }
        /// <summary>
        ///  标准释放函数
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Tells the garbage collector not to run a finalizer for this object, since cleanup
            // has already been done.
            GC.SuppressFinalize(this);
        }

        #endregion

        #endregion
    }
}
