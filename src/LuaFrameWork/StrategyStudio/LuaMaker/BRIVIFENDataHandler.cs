/*
 * Forwards quote-data events into a Lua debugging VM as calls to named Lua functions. Quote
 * changes go to the callback name given at construction, and errors go to "_OnError". Both build a
 * Data4LuaVMCallBack and pass it through ExecuteLuaVMCallBack. The request ID is assigned from
 * outside through the property; CancelRequest and the finalizer release it.
 */
namespace StrategyStudio.LuaMaker
{
    using log4net;
    using LuaInterface;
    using MyLuaDebugger;
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using LuaFrameWork.LocalLuaVM;

    public class BRIVIFENDataHandler : IDZHDataListener
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private LuaDebugApp m_LuaVM;
        private string m_CallBackFunction;
        /// <summary>
        /// Zero or less means no active request; CancelRequest cancels only positive IDs and then
        /// resets this to 0, so a repeated call does nothing.
        /// </summary>
        private int m_RequestID;

        public int RequestID
        {
            get { return m_RequestID; }
            set { m_RequestID = value; }
        }

        public BRIVIFENDataHandler(LuaDebugApp luaVM, string callBackFunction)
        {
            this.m_LuaVM = luaVM;
            this.m_CallBackFunction = callBackFunction;
        }

        public void CancelRequest()
        {
            if (this.m_RequestID > 0)
            {
                DZHDataManager.GetInstance().DataProxyInstance.CancelReq(this.m_RequestID);
                this.m_RequestID = 0;
            }
        }

        /// <summary>
        /// Runs on the finalizer thread; an exception escaping a finalizer would end the process,
        /// so it is logged instead.
        /// </summary>
        ~BRIVIFENDataHandler()
        {
            try
            {
                this.CancelRequest();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void ExecuteLuaVMCallBack(Data4LuaVMCallBack data4LuaVMCallBack)
        {
            // Events can still arrive after the Lua state is disposed; returning here drops them
            // rather than calling into a disposed VM.
            if (this.m_LuaVM.LuaVM.IsDisposed)
            {
                return;
            }
            this.m_LuaVM.Execute(data4LuaVMCallBack.FuncName, data4LuaVMCallBack.ParamData);

        }

        #region IDZHDataListener Members

        public void OnQuoteChanged(int ReqSeq, string changedObjs, string luaScript)
        {
            // An empty name is replaced by "_OnPrice" and stored for later events; a null name
            // does not match string.Empty and is left unchanged.
            if (m_CallBackFunction == string.Empty)
            {
                m_CallBackFunction = "_OnPrice";
            }

            Data4LuaVMCallBack data = new Data4LuaVMCallBack();
            data.FuncName = m_CallBackFunction;
            // The Lua function receives the request sequence, the changed objects and the script
            // text, in that order.
            data.ParamData = new object[] { ReqSeq, changedObjs, luaScript };

            this.ExecuteLuaVMCallBack(data);

        }

        public int GetRequestID()
        {
            return this.m_RequestID;
        }

        public void OnError(int ReqSeq, int errorCode, string errorMsg)
        {
            string funcName = "_OnError";

            Data4LuaVMCallBack data = new Data4LuaVMCallBack();
            data.FuncName = funcName;
            data.ParamData = new object[] { ReqSeq, errorCode, errorMsg };

            this.ExecuteLuaVMCallBack(data);

        }

        #endregion

        private delegate void RefreshUIByLuaCallBackDelegate(string callBackFunction, LuaTable luaTable);
    }

    /// <summary>
    /// Pairs a Lua function name with the positional arguments passed to LuaDebugApp.Execute.
    /// </summary>
    public class Data4LuaVMCallBack
    {
        public string FuncName;
        public object[] ParamData;
    }
    public class BRIVIFENDataCallBack
    {
        public int requestID;
        public object ParamData;
        public object ParamData2;
        public IDZHDataListener BRIVIFENListener;
        public BRIVIFENDataType EnumBRIVIFENDataType;
    }

    /// <summary>
    /// 行情数据请求的类型
    /// </summary>
    public enum BRIVIFENDataType
    {
    }
}
