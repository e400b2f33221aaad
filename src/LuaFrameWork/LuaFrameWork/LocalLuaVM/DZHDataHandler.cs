/*
 * Holds per-strategy settings and records, and routes data pushed by the data proxy to its
 * consumers. DZHDataHandler is the listener: its constructor fixes the target, which is a pure Lua
 * VM, a LuaTools VM, or a delegate. OnQuoteChanged and OnError pack the request ID and payload
 * into a Data4LuaVMCallBack. ExecuteLuaVMCallBack then dispatches it by handler type. The request
 * ID it holds is cancelled through the data proxy singleton, either explicitly or when the handler
 * is finalized.
 */
using System;
using System.Collections.Generic;
using LuaFrameWork.SMGui;
using LuaInterface;   

namespace LuaFrameWork.LocalLuaVM
{
    /// <summary>
    /// Plain settings bag with no validation; until set, a strategy sends to DZH, uses client mode
    /// "11" and visibility "0".
    /// </summary>
    public class SendOrderStrategy
    {

        /// <summary>
        /// 策略名称
        /// </summary>
        public string StrategyName
        {
            get
            {
                return m_strategyName;
            }
            set { m_strategyName = value; }
        }

        /// <summary>
        /// 策略类型
        /// </summary>
        public string StrategyType
        {
            get
            {
                return m_strategyType;
            }
            set { m_strategyType = value; }
        }

        /// <summary>
        /// 策略是否下单至掘金
        /// </summary>
        public bool IsSend2DZH
        {
            get
            {
                return m_isSend2DZH;
            }
            set { m_isSend2DZH = value; }
        }

        /// <summary>
        /// 客户端模式
        /// </summary>
        public string ClientMode
        {
            get
            {
                return m_ClientMode;
            }
            set { m_ClientMode = value; }
        }

        /// <summary>
        /// 策略中投控掘金terminal是否可显示标志
        /// </summary>
        public string StrategyVisible
        {
            get
            {
                return m_StrategyVisible;
            }
            set { m_StrategyVisible = value; }
        }

        private string m_strategyName = "";
        private string m_strategyType = "";
        private bool m_isSend2DZH = true;
        private string m_ClientMode = "11";
        private string m_StrategyVisible = "0";
    }
    #region 本地实时二进制数据库中每条数据
    /// <summary>
    /// 本地实时二进制数据库中每条数据
    /// </summary>
    public class KVDataInfo
    {
        /// <summary>
        /// Record with public fields only and no logic, so every field keeps its initializer or
        /// default until a caller assigns it.
        /// </summary>
        public KVDataInfo()
        {
        }

        public string portfolioID;
        public string portfolioCode;
        public string strategyID;
        public string strategyName;
        public string versionID;
        public string strategyGUID;
        public string strategyVersion;
        public string strategyType;
        public bool isSend2DZH=true;
        public string guid;
        public string luaCallBackFunction;
        public int status = 0; //0 == stop; 1 == started
        public SMLibrary.SMGui.Utils.LuaTools luaTools;
        public bool isInitialed = false;
        public string dzhRunVELRITOR;
        /// <summary>
        /// 原始策略路径
        /// </summary>
        public string luafilePath;
        /// <summary>
        /// 作业配置文件路径
        /// </summary>
        public string xmlfilePath;
        /// <summary>
        /// 原始策略是否加密
        /// </summary>
        public int luaFileIsEncrypted = 0;
        /// <summary>
        /// 客户端模式
        /// </summary>
        public ClientMode clientMode;
        /// <summary>
        /// 策略是否可以在掘金中显示
        /// </summary>
        public string strategyVisible;

        public string isEncode;
    }
    #endregion

    /// <summary>
    /// Carries one message for a strategy, either as a dictionary or as a string; every field
    /// starts null, so readers must check which one was filled.
    /// </summary>
    public class CachedDZHMsgProcedBy
    {
        public  Dictionary<string, string> dzhdata=null;
        public  string strdzhdata = null;
        public string StrategyName=null;
    }
    /// <summary>
    /// Each instance serves one data request, and the constructor used decides where pushed data
    /// goes in ExecuteLuaVMCallBack.
    /// </summary>
    public class DZHDataHandler : IDZHDataListener
    {
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private string m_guid = "";
        private PureLuaVM m_LuaVM = null;
        /// <summary>
        /// 使用ICSHARPCODE.SharpLua AST解析器创建的脚本虚拟机实例
        /// </summary>
        private  SMLibrary.SMGui.Utils.LuaTools m_XMLLuaVM=null;

        private string m_CallBackFunction;

        /// <summary>
        /// Volatile because the finalizer thread reads and clears it as well as ordinary callers;
        /// zero or below means no request is outstanding.
        /// </summary>
        private volatile int m_RequestID;

        private LuaVMType m_LuaVMType;

        private DZHDataHandlerType m_HandlerType;


        private DZHKBSpiritDelegate m_DZHKBSpiritEvent;

        /// <summary>
        /// 方便回传参数时，进行序列化处理
        /// </summary>
        Data4LuaVMCallBack data4LuaVMCallBack = null;

        delegate void RefreshUIByLuaCallBackDelegate(string callBackFunction, LuaTable luaTable);

        /// <summary>
        /// Its signature matches LuaTools.ExecuteFunction, so that method can be handed to
        /// BeginInvoke as a delegate.
        /// </summary>
        delegate object[] OnPriceDelegate(string FuncName, params object[] objs);

        /// <summary>
        /// Built once on the first LuaTools callback and reused afterwards.
        /// </summary>
        private OnPriceDelegate m_OnPriceDelegate = null;
        /// <summary>
        /// LuaVM回调函数
        /// </summary>
        public string LuaCallBackFunction
        {
            get { return m_CallBackFunction;}
        }

        /// <summary>
        /// 根据策略脚本文件名称，生成Guid
        /// </summary>
        public string Guid { get { return m_guid; } }

        /// <summary>
        /// 数据请求ID
        /// </summary>
        public int RequestID
        {
            get { return m_RequestID; }
            set { m_RequestID = value; }
        }

        /// <summary>
        /// 使用Pure Lua虚拟机创建的数据处理实例
        /// </summary>
        /// <param name="luaVM"></param>
        /// <param name="callBackFunction"></param>
        public DZHDataHandler(PureLuaVM luaVM, string callBackFunction)
        {
            // m_HandlerType is not assigned here, so it keeps the enum's default value, and
            // ExecuteLuaVMCallBack branches on that.
            m_LuaVM = luaVM;
            m_CallBackFunction = callBackFunction;
            m_LuaVMType = LuaVMType.PureSSLuaVM;
            m_guid = m_LuaVM.Guid;
        }

        /// <summary>
        /// 使用ICSHARPCODE.SharpLua AST解析器创建的脚本虚拟机实例数据处理实例
        /// </summary>
        /// <param name="luaVM"></param>
        /// <param name="callBackFunction"></param>
        public DZHDataHandler(SMLibrary.SMGui.Utils.LuaTools luaVM, string callBackFunction)
        {
            m_XMLLuaVM = luaVM;
            m_CallBackFunction = callBackFunction;
            m_LuaVMType = LuaVMType.XMLLuaVM;
            m_guid = m_XMLLuaVM.Guid;
        }

        /// <summary>
        /// 直接从掘金4.0指定文件夹下加载LuaVM.使用XMLLuaVM
        /// </summary>
        /// <param name="luaVM">脚本虚拟机实例</param>
        /// <param name="callBackFunction">回调函数</param>
        /// <param name="handlerType">数据处理类型</param>
        public DZHDataHandler(SMLibrary.SMGui.Utils.LuaTools luaVM, string callBackFunction, DZHDataHandlerType handlerType)
        {
            m_XMLLuaVM = luaVM;
            m_CallBackFunction = callBackFunction;
            m_LuaVMType = LuaVMType.XMLLuaVM;
            // With a null VM the Guid stays "", and any later UI lookup by Guid uses that empty
            // key.
            if (m_XMLLuaVM != null)
            {
                m_guid = m_XMLLuaVM.Guid;
            }
            m_HandlerType = handlerType;
        }

        /// <summary>
        /// 投控Clientkb_Spirit 数据订阅方法
        /// </summary>
        /// <param name="KBSpiritEvent"></param>
        /// <param name="handlerType"></param>
        public DZHDataHandler(DZHKBSpiritDelegate KBSpiritEvent, DZHDataHandlerType handlerType)
        {
            // No VM and no Guid are set, so this handler can only deliver through the delegate
            // branch.
            m_XMLLuaVM = null;
            m_DZHKBSpiritEvent = KBSpiritEvent;
            m_HandlerType = handlerType;
        }

        /// <summary>
        /// 获取相应的Lua虚拟机实例
        /// </summary>
        /// <param name="m_LuaVMType"></param>
        /// <param name="pureLuaVM"></param>
        /// <param name="xmlLuaVM"></param>
        public void GetLuaVMInfo(ref LuaVMType m_LuaVMType, ref PureLuaVM pureLuaVM, ref SMLibrary.SMGui.Utils.LuaTools xmlLuaVM)
        {
            // Only one of the two ref VM arguments is written, chosen by the VM type; the other
            // keeps whatever the caller passed in.
            m_LuaVMType = this.m_LuaVMType;
            if (this.m_LuaVMType == LuaVMType.PureSSLuaVM)
            {
                pureLuaVM = m_LuaVM;
            }
            else
            {
                xmlLuaVM = m_XMLLuaVM;
            }
        }

        /// <summary>
        /// 取消数据请求
        /// </summary>
        public void CancelRequest()
        {
            // Resetting to 0 after cancelling means a later call, for example from the finalizer
            // after an explicit cancel, does not cancel the same ID twice.
            if (m_RequestID > 0)
            {
                DZHDataManager.GetInstance().DataProxyInstance.CancelReq(m_RequestID);
                m_RequestID = 0;
            }
        }

        /// <summary>
        /// 释放数据
        /// </summary>
        ~ DZHDataHandler()
        {
            // An exception escaping a finalizer would end the process, so failures from the proxy
            // are only logged.
            try
            {
                CancelRequest();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        /// <summary>
        /// 实时数据推送回调方法
        /// </summary>
        /// <param name="ReqSeq">数据请求ID</param>
        /// <param name="changedObjs">变化的行情数据对象</param>
        /// <param name="luaTableScript">数据描述脚本(Lua Table)</param>
        public void OnQuoteChanged(int ReqSeq,string changedObjs,string luaTableScript)
        {
            // Only an empty string falls back to "_OnPrice"; a null callback name stays null.
            if (m_CallBackFunction == string.Empty)
            {
                m_CallBackFunction = "_OnPrice";
            }

            if (data4LuaVMCallBack == null)
            {
                data4LuaVMCallBack = new Data4LuaVMCallBack();
            }

            data4LuaVMCallBack.FuncName = m_CallBackFunction;
            // These three values become the Lua function's arguments in this order: request ID,
            // changed objects, table script.
            data4LuaVMCallBack.ParamData = new object[] { ReqSeq, changedObjs, luaTableScript };
            ExecuteLuaVMCallBack(data4LuaVMCallBack);
        }

        private void ExecuteLuaVMCallBack(Data4LuaVMCallBack data4LuaVMCallBack)
        {

            // The pure VM runs the function synchronously on the calling thread. The LuaTools VM
            // is queued onto the main form's UI thread through BeginInvoke, so the push returns
            // before the script runs.
            if (m_HandlerType == DZHDataHandlerType.DZHData)//正常掘金策略中使用
            {
                if (m_LuaVMType == LuaVMType.PureSSLuaVM)
                {
                    m_LuaVM.ExecuteFunction(data4LuaVMCallBack.FuncName, data4LuaVMCallBack.ParamData);
                }
                else
                {
                    if (m_OnPriceDelegate == null)
                    {
                        m_OnPriceDelegate = new OnPriceDelegate(m_XMLLuaVM.ExecuteFunction);
                    }
                    // If the form is missing, has no window handle yet, or is disposed, the push
                    // is dropped silently rather than queued.
                    if (BaseForm.GetSystemDataHandler(Guid) != null && BaseForm.GetSystemDataHandler(Guid).MainFormInstance != null && BaseForm.GetSystemDataHandler(Guid).MainFormInstance.IsHandleCreated && BaseForm.GetSystemDataHandler(Guid).MainFormInstance.IsDisposed != true)
                    {
                        BaseForm.GetSystemDataHandler(Guid).MainFormInstance.BeginInvoke(m_OnPriceDelegate, new object[] { data4LuaVMCallBack.FuncName, data4LuaVMCallBack.ParamData });
                    }
                }
            }
            else//掘金Client_KB策略中使用
            {
                // Handler types other than these three cause nothing to happen.
                if (m_HandlerType == DZHDataHandlerType.DZHClientKVDB)
                {
                    // Passes the handler itself so the receiver can reach its Guid and request ID
                    // along with the raw payload.
                    LinkDTS2DZH.GetInstance().ProcessDZHData(this.Guid, this, data4LuaVMCallBack.ParamData);
                }
                else if (m_HandlerType == DZHDataHandlerType.DZHKBSpirit)
                {
                    if (m_DZHKBSpiritEvent != null)
                    {
                        // The delegate gets the whole parameter array; with no delegate set, the
                        // data is discarded.
                        m_DZHKBSpiritEvent.Invoke(data4LuaVMCallBack.ParamData);
                    }
                }
            }
        }

        /// <summary>
        /// Same value as the RequestID property getter.
        /// </summary>
        public int GetRequestID()
        {
            return m_RequestID;
        }

        /// <summary>
        /// 收到DZHData 发来的请求错误信息
        /// </summary>
        /// <param name="ReqSeq"></param>
        /// <param name="errorCode"></param>
        /// <param name="errorMsg"></param>
        public void OnError(int ReqSeq, int errorCode, string errorMsg)
        {
            // Always calls "_OnError", whatever callback name was configured. It uses a fresh
            // local object, so the instance reused by OnQuoteChanged is left untouched.
            string funcname = "_OnError";
            Data4LuaVMCallBack data4LuaVMCallBack = new Data4LuaVMCallBack();
            data4LuaVMCallBack.FuncName = funcname;
            data4LuaVMCallBack.ParamData = new object[] { ReqSeq, errorCode, errorMsg };
            ExecuteLuaVMCallBack(data4LuaVMCallBack);
        }
    }

    /// <summary>
    /// Function name plus positional arguments. ExecuteLuaVMCallBack passes ParamData to the VM or
    /// delegate as it is.
    /// </summary>
    public class Data4LuaVMCallBack
    {
        public string FuncName;
        public object[] ParamData;
    }

    /// <summary>
    /// Carries one unit of data back to a listener with its request ID and data type; the two
    /// payload slots are untyped, so readers must know what each data type stores.
    /// </summary>
    public class DZHDataCallBack
    {
        public int requestID;
        public object ParamData;
        public object ParamData2;
        public IDZHDataListener DZHListener;
        public DZHDataType EnumDZHDataType;
    }
}
