/*
 * Routes strategy event subscriptions and the messages that answer them. Callers register interest
 * per portfolio/strategy/version/event with RegistEventListener, which records SSEventFieldInfo
 * entries carrying request IDs, conditions and listener lists in requestEventInfoDic. QuerySS,
 * RegistAllSSListener and OnSSStatusCallBack then turn those entries into requests: unknown
 * strategies first get a placeholder SSInfo and a Query, and once a session handle is known,
 * RequestSSEvent registers field info in CallBackClass, maps each request ID to its listeners and
 * sends each request ID once per session. Incoming messages pass through a queue to
 * OnSSEventMessage_Proc, which delivers by request ID or broadcasts by event ID. State is shared
 * with CallBackClass.SsStatusDic and EventFieldInfoDic, each guarded by locking the dictionary
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Pridedor.Liger.Utils.Queue;

using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.Server;
using LuaFrameWork.SystemFile;
using log4net;
using System.Reflection;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.Server
{
	/// <summary>
	/// 事件消息派发器。
	/// </summary>
	public class OutEventDispatcher : IEventListener, ISSStatusListener, IDisplayGUIData
	{
		/// <summary>
		/// Key of requestEventInfoDic. As a struct of four strings it uses field-by-field value
		/// equality, so a freshly built key with the same IDs finds an existing entry.
		/// </summary>
		public struct RegistSSInfo
		{
			public string portfolioID;
			public string strategyID;
			public string versionID;
			public string eventID;
		}

		/// <summary>
		/// Decouples delivery from the caller of OnSSEventMessage; each queued container is handed
		/// to OnSSEventMessage_Proc, which the constructor wires in.
		/// </summary>
		private ThreadQueue<SSMessageContainer> m_MsgQueue;		//消息队列
		/// <summary>
		/// Decides whether AutoRegistL2CSysOutputEvent subscribes to _LuaOutputEvent (Lua source)
		/// or _LuaOutputEventScript (any other source).
		/// </summary>
		private EOutEventSource m_OutEventSource;				//Out Event消息事件源类型

        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Request ID to listeners, filled by RequestSSEvent from FormEventListenerList and read by
		/// OnSSEventMessage_Proc for targeted delivery; always accessed under lock(listenerDic).
		/// </summary>
		private Dictionary<int, List<IEventListener>> listenerDic = new Dictionary<int, List<IEventListener>>();	//监听器
		/// <summary>
		/// Per PSV plus event, one SSEventFieldInfo per distinct request: at most one unconditioned
		/// entry is reused, and conditioned ones may be added alongside it.
		/// </summary>
		private Dictionary<RegistSSInfo,List<SSEventFieldInfo>> requestEventInfoDic = new Dictionary<RegistSSInfo,List<SSEventFieldInfo>>();

		private static ReaderWriterLock readerWriterLock = new ReaderWriterLock();

		/// <summary>
		/// The lock statements lock whatever dictionary this field holds at that moment, so
		/// replacing it via the setter changes the lock object too.
		/// </summary>
		public Dictionary<RegistSSInfo,List<SSEventFieldInfo>> RequestEventInfoDic
		{
			get{return requestEventInfoDic;}
			set{requestEventInfoDic = value;}
		}



		/// <summary>
		/// Identifies this dispatcher's own system data handler and workspace, which can differ
		/// from the per-subscription guid stored in each SSEventFieldInfo.
		/// </summary>
		string m_guidObj = string.Empty; 
		/// <summary>
		/// 获取或设置当前对象的guid。
		/// </summary>
		public string GuidObj { get { return m_guidObj; } set { m_guidObj = value; } }

		public OutEventDispatcher()
		{
			m_MsgQueue = new ThreadQueue<SSMessageContainer>(OnSSEventMessage_Proc);
		}

		/// <summary>
		/// 注册所有策略事件监听器。
		/// </summary>
		public void RegistAllSSListener()
		{
			// Held for the whole loop because QuerySS reads requestEventInfoDic while the keys are
			// being enumerated.
			lock(requestEventInfoDic)
			{
				if(requestEventInfoDic != null && requestEventInfoDic.Count > 0)
				{
					foreach(RegistSSInfo psv in requestEventInfoDic.Keys)
					{
						// Every key is queried with this dispatcher's own guid, whatever guid the
						// subscription was registered with.
						QuerySS(psv, m_guidObj);
					}
				}
			}
		}

		/// <summary>
		/// 查询PSV所指定的策略中的某一事件。
		/// </summary>
		/// <param name="registSSInfo">拟登记的PSV及其事件</param>
		/// <param name="guid"></param>
		public void QuerySS(RegistSSInfo registSSInfo, string guid)
		{
			string portfolioID = registSSInfo.portfolioID;
			string strategyID = registSSInfo.strategyID;
			string versionID = registSSInfo.versionID;
			string eventID = registSSInfo.eventID;
			// Unregistered keys and empty entry lists send nothing.
			if(requestEventInfoDic.ContainsKey(registSSInfo))
			{
				List<SSEventFieldInfo> ssEventFieldInfoList = requestEventInfoDic[registSSInfo];
				if(ssEventFieldInfoList == null || ssEventFieldInfoList.Count == 0)
				{
					return;
				}

				// The loop runs once per field info, yet RequestSSEvent itself handles every entry
				// of the key; repeated calls are harmless because it skips request IDs already
				// marked as sent.
				foreach(SSEventFieldInfo ssEventFieldInfo in ssEventFieldInfoList)
				{
					int requestID = ssEventFieldInfo.RequestID;
					List<IEventListener>  listenerList = ssEventFieldInfo.FormEventListenerList;
					CallBackClass.PSV psv = new CallBackClass.PSV();
					psv.portfolioID = portfolioID;
					psv.strategyID = strategyID;
					psv.versionID = versionID;

					IntPtr ssClient = IntPtr.Zero;
					lock(CallBackClass.SsStatusDic)
					{
						// First sight of this strategy: a placeholder SSInfo is stored before the
						// Query goes out, so a second field info in this loop finds it and does
						// not send a second Query. The events are requested later from
						// OnSSStatusCallBack once a session handle arrives.
						if(!CallBackClass.SsStatusDic.ContainsKey(psv))
						{
							StrategyMonitor.SMGui.SSInfo ssInfo = new StrategyMonitor.SMGui.SSInfo();
							CallBackClass.SsStatusDic[psv] = ssInfo;
							CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, guid);
						}
						else
						{
							StrategyMonitor.SMGui.SSInfo ssInfo = CallBackClass.SsStatusDic[psv];
							ssClient = ssInfo.SsSession;
							// A known strategy whose stored session is still IntPtr.Zero gets no
							// request here; it waits for the status callback.
							if(ssClient != IntPtr.Zero)
							{
								RequestSSEvent(portfolioID, strategyID, versionID, eventID, ssClient);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 查询PSV所指定的策略中的某一事件。
		/// </summary>
		/// <param name="registSSInfo">拟登记的PSV及其事件</param>
		/// <param name="guid"></param>
		/// <param name="controlSSBean"></param>
		public void QuerySSWithInEvent(RegistSSInfo registSSInfo, string guid, LuaFrameWork.ControlSSInstance.ControlSSBean controlSSBean)
		{
			string portfolioID = registSSInfo.portfolioID;
			string strategyID = registSSInfo.strategyID;
			string versionID = registSSInfo.versionID;
			string eventID = registSSInfo.eventID;
			if(requestEventInfoDic.ContainsKey(registSSInfo))
			{
				List<SSEventFieldInfo> ssEventFieldInfoList = requestEventInfoDic[registSSInfo];
				if(ssEventFieldInfoList == null || ssEventFieldInfoList.Count == 0)
				{
					return;
				}

				foreach(SSEventFieldInfo ssEventFieldInfo in ssEventFieldInfoList)
				{
					int requestID = ssEventFieldInfo.RequestID;
					List<IEventListener>  listenerList = ssEventFieldInfo.FormEventListenerList;
					CallBackClass.PSV psv = new CallBackClass.PSV();
					psv.portfolioID = portfolioID;
					psv.strategyID = strategyID;
					psv.versionID = versionID;

					IntPtr ssClient = IntPtr.Zero;
					lock(CallBackClass.SsStatusDic)
					{
						if(!CallBackClass.SsStatusDic.ContainsKey(psv))
						{
							StrategyMonitor.SMGui.SSInfo ssInfo = new StrategyMonitor.SMGui.SSInfo();
							CallBackClass.SsStatusDic[psv] = ssInfo;
							CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, guid);
						}
						else
						{
							StrategyMonitor.SMGui.SSInfo ssInfo = CallBackClass.SsStatusDic[psv];
							ssClient = ssInfo.SsSession;
							if(ssClient != IntPtr.Zero)
							{
								RequestSSEvent(portfolioID, strategyID, versionID, eventID, ssClient);
							}
						}
					}
				}
			}
		}

		//事件消息进入队列
		public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
		{
			// Only enqueues; listeners are called from OnSSEventMessage_Proc.
			m_MsgQueue.Enqueue(ssMsgContainer);
		}

		//事件消息队列处理函数
		private void OnSSEventMessage_Proc(SSMessageContainer ssMsgContainer)
		{			
			try
			{
				// The listener list is copied under the lock and walked outside it, so a
				// concurrent RemoveListener cannot change the list during delivery.
				IEventListener[] listenerArray = null;
				lock(listenerDic)
				{
					if(listenerDic.ContainsKey(ssMsgContainer.RequestID))
					{
						listenerArray = new IEventListener[listenerDic[ssMsgContainer.RequestID].Count];
						listenerDic[ssMsgContainer.RequestID].CopyTo(listenerArray);
					}
				}
				// A positive request ID targets the listeners mapped to it; zero or negative IDs
				// are broadcast to everyone subscribed to the message's EventID.
				if(ssMsgContainer.RequestID > 0)
				{
					if(listenerArray != null && listenerArray.Length > 0)
					{
						foreach(IEventListener listener in listenerArray)
						{
							// Skips null entries and WinForms controls already disposed, which
							// stay in the list until removed.
							if(listener == null || ((listener is System.Windows.Forms.Control) && (listener as System.Windows.Forms.Control).IsDisposed))
							{
								continue;
							}
							listener.OnSSEventMessage(ssMsgContainer);
						}
					}
				}
				else
				{
					// A listener subscribed under several PSVs for the same event receives the
					// broadcast once; the dictionary only marks which listeners have already been
					// taken.
					Dictionary<IEventListener, int> mapDic = new Dictionary<IEventListener, int>();
					// Listeners are collected under lock(requestEventInfoDic) and called only
					// after it is released, so a listener may register or clear subscriptions
					// without blocking on this lock.
					List<IEventListener> broadcastList = new List<IEventListener>();
					lock(requestEventInfoDic)
					{
						foreach(RegistSSInfo pvInfo in requestEventInfoDic.Keys)
						{
							if(pvInfo.eventID == ssMsgContainer.EventID)
							{
								List<SSEventFieldInfo> SsEventFieldInfoList = requestEventInfoDic[pvInfo];
								foreach(SSEventFieldInfo SsEventFieldInfo in SsEventFieldInfoList)
								{
									List<IEventListener> listenerList = SsEventFieldInfo.FormEventListenerList;
									foreach(IEventListener listener in listenerList)
									{
										if(!mapDic.ContainsKey(listener))
										{
											broadcastList.Add(listener);
											mapDic[listener] = 1;
										}
									}
								}
							}
						}
					}
					foreach(IEventListener listener in broadcastList)
					{
						listener.OnSSEventMessage(ssMsgContainer);
					}
				}
			}
			catch(Exception ex)
			{
				// An exception from any listener ends delivery of this message to the rest of the
				// list; it is only logged, so the queue keeps running.
				log.Error(ex);
			}
		}

		//本类实现IEventListener接口方法,不作任何处理
		public void OnEventMessage(IEventMessage msg)
		{
		}

		/// <summary>
		/// 请求某一条策略事件。
		/// </summary>
		private void RequestSSEvent(string portfolioID, string strategyID, string versionID, string eventID, IntPtr client)
		{
			RegistSSInfo portfolioInfo = new RegistSSInfo();
			portfolioInfo.portfolioID = portfolioID;
			portfolioInfo.strategyID = strategyID;
			portfolioInfo.versionID = versionID;
			portfolioInfo.eventID = eventID;
			List<SSEventFieldInfo> ssEventFieldInfoList = requestEventInfoDic[portfolioInfo];
			foreach(SSEventFieldInfo ssEventFieldInfo in ssEventFieldInfoList)
			{
				int requestID = ssEventFieldInfo.RequestID;
				CallBackClass.PSV psv = new CallBackClass.PSV();
				psv.portfolioID = portfolioID;
				psv.strategyID = strategyID;
				psv.versionID = versionID;
				string guid = ssEventFieldInfo.Guid;
				lock(CallBackClass.EventFieldInfoDic)
				{
					// Each request ID is added to CallBackClass only once, with this dispatcher as
					// its receiver; later calls for the same ID leave the stored copy unchanged.
					if(!CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
					{
						SSEventFieldInfo info = new SSEventFieldInfo();
						info.PortfolioID = ssEventFieldInfo.PortfolioID;
						info.Guid = guid;
						info.EventID = ssEventFieldInfo.EventID;
						info.SvnVersion = ssEventFieldInfo.SvnVersion;
						info.RequestID = ssEventFieldInfo.RequestID;
						info.StrategyID = ssEventFieldInfo.StrategyID;
						info.ReceiverFormList.Add(this);
						info.FieldNameList = ssEventFieldInfo.FieldNameList;
						if(CallBackClass.IsNeedLogs)
						{
							log.InfoFormat("Add SSEventFieldInfo into CallBackClass,eventID:{0},PortfolioID:{1},requestID:{2},guid:{3}",eventID,info.PortfolioID,info.RequestID,info.Guid);
						}
						CallBackClass.AddEventFieldInfo(requestID, info);
					}
				}
				lock(listenerDic)
				{
					// Overwritten on every call, so the listeners for a request ID follow the
					// current field info.
					listenerDic[requestID] = ssEventFieldInfo.FormEventListenerList;
				}

                // In background-run mode, for a non-output event of this dispatcher's own
                // strategy, return leaves RequestSSEvent altogether, so any remaining field infos
                // for the key are skipped too.
                if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunVM)
                {
                    if (eventID != "_LuaOutputEvent" && eventID != "_LuaOutputEventScript")
                    {
                        // 纯lua策略后台运行，且自身订阅事件即发出的lua策略主动调用manager.RequestPortfolio的事件（非_LuaOutputEvent），此情形下不需要再发一次请求，因为运行期内已发
                        log.InfoFormat("event S:{0}, strategy S:{1}", strategyID, BaseForm.GetSystemDataHandler(GuidObj).StrategyID);
                        if (strategyID == BaseForm.GetSystemDataHandler(GuidObj).StrategyID)
                        {
                            //不需要再发一次请求，因为运行期内已发
                            return;
                        }
                    }
                }
	
				// A missing condition is sent as an empty string.
				string conditionStr = ssEventFieldInfo.Condtion != null ? ssEventFieldInfo.Condtion : string.Empty;
				lock(CallBackClass.SsStatusDic)
				{
					// With no SSInfo recorded for the PSV, nothing is sent and nothing is
					// recorded.
					if(CallBackClass.SsStatusDic.ContainsKey(psv))
					{
						StrategyMonitor.SMGui.SSInfo ssInfo = CallBackClass.SsStatusDic[psv];
						bool isHaveRequeted = false;
						//判断请求来的对象是否相同，如果相同表示请求已经发出，如果不相同则继续发送请求
						if(ssInfo.RequestEventInfoList != null && ssInfo.RequestEventInfoList.Count > 0)
						{
							foreach(StrategyMonitor.SMGui.SSInfo.RequestEventInfo requestEventInfo in ssInfo.RequestEventInfoList)
							{
								// A known request ID is resent only while IsSendRequest is false,
								// which OnSSStatusCallBack sets on registration and
								// SubRegistEventListener sets on a condition change; the same
								// request ID is reused.
								if(requestEventInfo.RequestID == requestID)
								{
									isHaveRequeted = true;
									if(!requestEventInfo.IsSendRequest)
									{
										LuaFrameWork.ControlSSInstance.GetInstance().SendSynRequestMethod(eventID, strategyID, versionID, conditionStr, client, requestEventInfo.RequestID , ssEventFieldInfo.InEventControlSSBean);
										log.Debug("2 outEventDispatcher requestID:"+requestID+" eventID:"+eventID+" ssSession: "+client +" guid:"+guid);
										requestEventInfo.IsSendRequest = true;
										// This thread already holds this lock, and Monitor locks
										// are re-entrant, so this does not block.
										lock(CallBackClass.SsStatusDic)
										{
											if(!BaseForm.GetSystemDataHandler(m_guidObj).AllPsvList.Contains(psv))
											{
												BaseForm.GetSystemDataHandler(m_guidObj).AllPsvList.Add(psv);
											}
										}
									}
								}
							}
						}
						// A request ID never sent for this PSV: send it, then record it as sent so
						// later calls skip it.
						if(!isHaveRequeted)
						{
							LuaFrameWork.ControlSSInstance.GetInstance().SendSynRequestMethod(eventID, strategyID, versionID, conditionStr, client, requestID, ssEventFieldInfo.InEventControlSSBean);
							log.Debug("1 outEventDispatcher requestID:"+requestID+" eventID:"+eventID+" ssSession: "+client +" guid:"+guid);
							StrategyMonitor.SMGui.SSInfo.RequestEventInfo requestEventInfo = new StrategyMonitor.SMGui.SSInfo.RequestEventInfo();
							requestEventInfo.EventID = eventID;
							requestEventInfo.Condition = conditionStr;
							requestEventInfo.RequestID = requestID;
							requestEventInfo.IsSendRequest = true;
							ssInfo.RequestEventInfoList.Add(requestEventInfo);
							if(BaseForm.GetSystemDataHandler(guid)!=null)
							{
							  // SsRequestIdDic is used as a set of request IDs per PSV, each ID
							  // mapped to itself.
							  if(BaseForm.GetSystemDataHandler(guid).SsRequestIdDic.ContainsKey(psv))
							  {
								  Dictionary<int,int> dic = BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv];
								  dic[requestID] = requestID;
							  }
							  else
							  {
								  Dictionary<int,int> dic = new Dictionary<int, int>();
								  dic[requestID] = requestID;
								  BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv] = dic;
							  }
							}

							lock(CallBackClass.SsStatusDic)
							{
								if(!BaseForm.GetSystemDataHandler(m_guidObj).AllPsvList.Contains(psv))
								{
									BaseForm.GetSystemDataHandler(m_guidObj).AllPsvList.Add(psv);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds and sends an input event through the native API: locate the target session,
		/// create an event handle on CallBackClass.ClientSession, fill char, int and double fields
		/// from the bean's dictionaries, send, then delete the handle. The handle is deleted only
		/// after sendEvent.
		/// </summary>
		private void DealInEvent(LuaFrameWork.ControlSSInstance.ControlSSBean controlSSBean)
		{
			string portfolioID = controlSSBean.InEventPortfolioID;
			string strategyID = controlSSBean.InEventStrategyID;
			string versionID = controlSSBean.InEventVersionID;
			string eventID = controlSSBean.InEventEventID;
			IntPtr client =MethodFormCppDll.findSSClient(portfolioID, strategyID, versionID);
			int eventHandle = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, strategyID, eventID, versionID);
			foreach(KeyValuePair<string, string> kv in controlSSBean.InEventCharDic)
			{
				int sType = 0;
				int vType = 0;
				MethodFormCppDll.getFieldAttr(eventHandle, kv.Key, ref sType, ref vType);
				MethodFormCppDll.setCharField(eventHandle,kv.Key,kv.Value);
			}

			foreach(KeyValuePair<string, int> kv in controlSSBean.InEventIntDic)
			{
				int sType = 0;
				int vType = 0;
				MethodFormCppDll.getFieldAttr(eventHandle, kv.Key, ref sType, ref vType);
				MethodFormCppDll.setIntField(eventHandle,kv.Key,kv.Value);
			}

			foreach(KeyValuePair<string, double> kv in controlSSBean.InEventDoubleDic)
			{
				int sType = 0;
				int vType = 0;
				MethodFormCppDll.getFieldAttr(eventHandle, kv.Key, ref sType, ref vType);
				MethodFormCppDll.setDoubleField(eventHandle,kv.Key,kv.Value);
			}

			MethodFormCppDll.sendEvent(eventHandle, client);
			MethodFormCppDll.deleteEvent(eventHandle);
			log.Debug("DealInEvent inEvent: eventID: "+eventID+" ssession: "+client);
		}

		/// <summary>
		/// A Registered status clears IsSendRequest on every recorded request of the PSV so the
		/// next RequestSSEvent sends them again; the indexer requires the PSV to be in SsStatusDic.
		/// Any other status treats client as the live session and requests every subscribed event
		/// of that PSV.
		/// </summary>
		public void OnSSStatusCallBack(string portfolioID, string strategyID, string versionID, int status, IntPtr client)
		{
			if(status == (int)EPortfolioStatus.PortfolioStatus_Registered)
			{
				log.InfoFormat("p:{0},s:{1},v:{2},status:{3},client:{4}",portfolioID,strategyID,versionID,status,client);
				lock(CallBackClass.SsStatusDic)
				{
					CallBackClass.PSV psv = new CallBackClass.PSV();
					psv.portfolioID = portfolioID;
					psv.strategyID = strategyID;
					psv.versionID = versionID;
					StrategyMonitor.SMGui.SSInfo ssInfo = CallBackClass.SsStatusDic[psv];
					if(ssInfo.RequestEventInfoList != null && ssInfo.RequestEventInfoList.Count > 0)
					{
						foreach(StrategyMonitor.SMGui.SSInfo.RequestEventInfo requestEventInfo in ssInfo.RequestEventInfoList)
						{
							requestEventInfo.IsSendRequest = false;
						}
					}
				}
			}
			else
			{
				lock(requestEventInfoDic)
				{
					if(requestEventInfoDic != null && requestEventInfoDic.Count > 0)
					{
						// RequestSSEvent only reads requestEventInfoDic, so enumerating its keys
						// here stays valid.
						foreach(RegistSSInfo portfolioInfo in requestEventInfoDic.Keys)
						{
							if(portfolioInfo.portfolioID == portfolioID &&
							   portfolioInfo.strategyID == strategyID &&
							   portfolioInfo.versionID == versionID)
							{
								RequestSSEvent(portfolioID, strategyID, versionID, portfolioInfo.eventID, client);
							}
						}
					}
				}

				// Only for this dispatcher's own strategy: while IsRestartIndex is above 1 the
				// main workspace's Lua OnSSReStarted runs and the counter drops by one, e.g. 3
				// runs it and leaves 2, 2 runs it and leaves 1, and 1 stops further calls.
				if(BaseForm.GetSystemDataHandler(m_guidObj) != null)
				{
					SystemDataHanlder systemDataHandler = BaseForm.GetSystemDataHandler(m_guidObj);
					if(systemDataHandler.PortfolioID == portfolioID && systemDataHandler.StrategyID == strategyID && systemDataHandler.VersionID == versionID)
					{
						StrategyMonitor.SMGui.SSInfo ssInfo = null;
						lock(CallBackClass.SsStatusDic)
						{
							CallBackClass.PSV psv = new CallBackClass.PSV();
							psv.portfolioID = portfolioID;
							psv.strategyID = strategyID;
							psv.versionID = versionID;
							ssInfo = CallBackClass.SsStatusDic[psv];
						}
						if(ssInfo != null && ssInfo.IsRestartIndex > 1)
						{
							if(BaseForm.GetDialogWorkSpace(m_guidObj) != null)
							{
								DialogWorkSpace dialogWorkspace = BaseForm.GetDialogWorkSpace(m_guidObj);
								if(systemDataHandler.MainWorkSpaceID == dialogWorkspace.WorkSpaceID)
								{
									if(dialogWorkspace.LuaTools != null && !dialogWorkspace.LuaTools.IsDisposed)
									{
										dialogWorkspace.LuaTools.ExecuteFunction("OnSSReStarted",false,null);
										ssInfo.IsRestartIndex -= 1;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 设置主框架Out Event消息类型。
		/// </summary>
		public void SetOutEventSource(EOutEventSource OutEventSource)
		{
			m_OutEventSource = OutEventSource;
		}

		/// <summary>
		/// 订阅事件监听器。
		/// </summary>
		/// <param name="portfolioID">PortfolioID</param>
		/// <param name="eventID">监听的EventID</param>
		/// <param name="listener">监听器</param>
		public void RegistEventListener(
			string portfolioID, 
			string strategyID, 
			string versionID, 
			string eventID, 
			string condition, 
			string guid, 
			ref int requestID, 
			List<string> fieldNameList, 
			IEventListener listener, 
			bool isRequestAgain,
			LuaFrameWork.ControlSSInstance.ControlSSBean inEventBean = null)
		{
			// Only records the subscription; nothing is sent until QuerySS, RegistAllSSListener or
			// a status callback runs. If the workspace is missing or has no window handle, it
			// returns without touching requestID.
			lock(requestEventInfoDic)
			{
				if( BaseForm.GetDialogWorkSpace(guid) == null)
				{return;}

				if( BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
				{return;}

                // In background-run mode the output event is subscribed first, before the
                // requested one, except when the request is itself for _LuaOutputEventScript.
                if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunVM)
                {
                    if (eventID != "_LuaOutputEventScript")
                    {
                        log.InfoFormat("纯lua策略后台运行，自动订阅 _LuaOutputEvent", new object[0]);
                        AutoRegistL2CSysOutputEvent(portfolioID, strategyID, versionID, guid, isRequestAgain, inEventBean);
                    }
                }

				SubRegistEventListener(portfolioID, strategyID, versionID, eventID, condition, guid, ref requestID, fieldNameList, listener, isRequestAgain, inEventBean);
			}
		}

		/// <summary>
		/// Must be called under lock(requestEventInfoDic). requestID is an in/out value: for
		/// conditioned requests the caller's previous ID selects the entry to update, and on return
		/// it holds the ID to use, whether new or reused.
		/// </summary>
		private void SubRegistEventListener(
			string portfolioID, 
			string strategyID, 
			string versionID, 
			string eventID, 
			string condition, 
			string guid, 
			ref int requestID, 
			List<string> fieldNameList, 
			IEventListener listener, 
			bool isRequestAgain,
			LuaFrameWork.ControlSSInstance.ControlSSBean inEventBean)
		{
			RegistSSInfo portfolioInfo = new RegistSSInfo();
			portfolioInfo.portfolioID = portfolioID;
			portfolioInfo.strategyID = strategyID;
			portfolioInfo.versionID = versionID;
			portfolioInfo.eventID = eventID;
			// New key: one entry with a fresh request ID.
			if(!requestEventInfoDic.ContainsKey(portfolioInfo))
			{
				List<SSEventFieldInfo> ssEventFieldInfoList = new List<SSEventFieldInfo>();
				SSEventFieldInfo  ssEventFieldInfo = constructSSEventFieldInfo(condition, eventID, versionID, strategyID, guid, ref requestID, fieldNameList, listener, inEventBean, portfolioID);
	
				ssEventFieldInfoList.Add(ssEventFieldInfo);
				
				requestEventInfoDic[portfolioInfo] = ssEventFieldInfoList;
			}
			else
			{
				List<SSEventFieldInfo> ssEventFieldInfoList = requestEventInfoDic[portfolioInfo];
				if( condition == null || condition == string.Empty ) //外部请求条件为空
				{
					bool isHaveOne = false;
					foreach(SSEventFieldInfo ssEventFieldInfo in ssEventFieldInfoList)
					{
						if(!ssEventFieldInfo.HasCondtion)
						{
							isHaveOne = true;
							// isRequestAgain replaces the key's whole list with a single new entry
							// under a fresh ID that inherits the old entry's listeners, so other
							// entries for the key, conditioned ones included, are dropped. The
							// loop keeps walking the old list, which is not modified.
							if(isRequestAgain)
							{
								List<SSEventFieldInfo> tempList = new List<SSEventFieldInfo>();
								SSEventFieldInfo  tmpFieldInfo = constructSSEventFieldInfo(condition, eventID, versionID, strategyID, guid, ref requestID, fieldNameList, listener, inEventBean, portfolioID);
								foreach(IEventListener ssListner in ssEventFieldInfo.FormEventListenerList)
								{
									if(!tmpFieldInfo.FormEventListenerList.Contains(ssListner))
									{
										tmpFieldInfo.FormEventListenerList.Add(ssListner);
									}
								}
								tempList.Add(tmpFieldInfo);
	
								requestEventInfoDic[portfolioInfo] = tempList;
							}
							else
							{
								// Without a request again, the caller shares the existing
								// unconditioned request's ID and listener list.
								requestID = ssEventFieldInfo.RequestID;
	
								if(!ssEventFieldInfo.FormEventListenerList.Contains(listener))
								{
									ssEventFieldInfo.FormEventListenerList.Add(listener);
								}
							}
						}
					}
					if(!isHaveOne)
					{
						SSEventFieldInfo  ssEventFieldInfo = constructSSEventFieldInfo(condition, eventID, versionID, strategyID, guid, ref requestID, fieldNameList, listener, inEventBean, portfolioID);
						ssEventFieldInfoList.Add(ssEventFieldInfo);
					}
				}
				else //外部请求条件不为空
				{
					bool isHaveTheSameCondition = false;
					foreach(SSEventFieldInfo ssEventFieldInfo in ssEventFieldInfoList)
					{
						// Example: a request first registered with condition "a" got ID 7; calling
						// again with ID 7 and condition "b" finds the record for 7 with a
						// non-empty condition, stores "b" on the entry and clears IsSendRequest,
						// so the next RequestSSEvent resends under ID 7. The PSV must already be
						// in SsStatusDic for a matching ID.
						if(ssEventFieldInfo.RequestID == requestID)
						{
							//查看同一个请求类型是否条件相同
							lock(CallBackClass.SsStatusDic)
							{
								CallBackClass.PSV psv = new CallBackClass.PSV();
								psv.portfolioID = portfolioID;
								psv.strategyID = strategyID;
								psv.versionID = versionID;
								StrategyMonitor.SMGui.SSInfo ssInfo = CallBackClass.SsStatusDic[psv];
								if(ssInfo.RequestEventInfoList != null && ssInfo.RequestEventInfoList.Count > 0)
								{
									foreach(StrategyMonitor.SMGui.SSInfo.RequestEventInfo requestEventInfo in ssInfo.RequestEventInfoList)
									{
										if(requestEventInfo.RequestID == requestID)
										{
											if(requestEventInfo.Condition != null && requestEventInfo.Condition.Length>0)
											{
												isHaveTheSameCondition = true;
												requestEventInfo.IsSendRequest = false;
												ssEventFieldInfo.Condtion = condition;
												ssEventFieldInfo.InEventControlSSBean = inEventBean;
												ssEventFieldInfo.HasCondtion = true;
											}
										}
									}
								}
							}
						}
					}
					// No matching conditioned request, for example when requestID was 0: the
					// listener leaves the old ID's list and gets a new entry with a fresh ID.
					if(!isHaveTheSameCondition)
					{
						lock(listenerDic)
						{
							if(listenerDic != null && listenerDic.ContainsKey(requestID))
							{
								List<IEventListener> list = listenerDic[requestID];
								if(list.Contains(listener))
								{
									list.Remove(listener);
								}
							}
						}
						SSEventFieldInfo  ssEventFieldInfo = constructSSEventFieldInfo(condition, eventID, versionID, strategyID, guid, ref requestID, fieldNameList, listener, inEventBean, portfolioID);
						ssEventFieldInfoList.Add(ssEventFieldInfo);
					}
				}
			}
		}

        /// <summary>
        /// 订阅_LuaOutputEvent事件
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="guid"></param>
        /// <param name="isRequestAgain"></param>
        /// <param name="inEventBean"></param>
        public void AutoRegistL2CSysOutputEvent(
            string portfolioID,
            string strategyID,
            string versionID,
            string guid,
            bool isRequestAgain,
            LuaFrameWork.ControlSSInstance.ControlSSBean inEventBean = null
            )
        {
            // The requestID produced here stays local; the subscription uses fixed fields EventID
            // and Data, no condition, and the main form as listener, so repeated calls reuse the
            // existing unconditioned entry unless isRequestAgain is set.
            string eventID = string.Empty;
            int requestID = 0;
            List<string> fieldNameList = new List<string>();
            string condition = string.Empty;

            if (m_OutEventSource == EOutEventSource.OEventSrc_Lua)
                eventID = "_LuaOutputEvent";
            else//script
                eventID = "_LuaOutputEventScript";

            fieldNameList.Add("EventID");
            fieldNameList.Add("Data");
            IEventListener listener = BaseForm.GetSystemDataHandler(guid).MainFormInstance;

            SubRegistEventListener(
                portfolioID,
                strategyID,
                versionID,
                eventID,
                condition,
                guid,
                ref requestID,
                fieldNameList,
                listener,
                isRequestAgain,
                inEventBean
                );
        }

        /// <summary>
        /// 组装eventInfo对象
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="eventID"></param>
        /// <param name="versionID"></param>
        /// <param name="strategyID"></param>
        /// <param name="guid"></param>
        /// <param name="requestID"></param>
        /// <param name="fieldNameList"></param>
        /// <param name="listener"></param>
        /// <param name="inEventBean"></param>
        /// <param name="portfolioID"></param>
        /// <returns></returns>
		private SSEventFieldInfo constructSSEventFieldInfo(string condition, string eventID, string versionID, string strategyID, string guid, ref int requestID, List<string> fieldNameList, IEventListener listener, LuaFrameWork.ControlSSInstance.ControlSSBean inEventBean, string portfolioID)
		{
			// Each call draws a fresh ID from CallBackClass.GetRequestID and writes it back
			// through the ref parameter. The first ID for a handler is kept while FirstRequestID
			// still holds the int.MinValue sentinel.
			SSEventFieldInfo ssEventFieldInfo = new SSEventFieldInfo();

			ssEventFieldInfo.EventID = eventID;
			ssEventFieldInfo.SvnVersion = versionID;
			requestID = CallBackClass.GetRequestID();
			if(BaseForm.GetSystemDataHandler(guid).FirstRequestID == int.MinValue)
		    {
			  BaseForm.GetSystemDataHandler(guid).FirstRequestID = requestID;
		    }
			ssEventFieldInfo.RequestID = requestID;
			ssEventFieldInfo.PortfolioID = portfolioID;
			ssEventFieldInfo.StrategyID = strategyID;
			ssEventFieldInfo.Guid = guid;
			ssEventFieldInfo.FormEventListenerList.Add(listener);
			if(condition == null || condition == string.Empty)
			{
				ssEventFieldInfo.HasCondtion = false;
			}
			else
			{
				ssEventFieldInfo.HasCondtion = true;
				ssEventFieldInfo.Condtion = condition;
			}

			ssEventFieldInfo.FieldNameList = fieldNameList;

			ssEventFieldInfo.InEventControlSSBean = inEventBean;
			if(CallBackClass.IsNeedLogs)
			{
				log.InfoFormat("ssEventFieldInfo's RequestID:{0},PortfolioID:{1},StrategyID:{2},Guid:{3},EventID:{4}",ssEventFieldInfo.RequestID,ssEventFieldInfo.PortfolioID,ssEventFieldInfo.StrategyID,ssEventFieldInfo.Guid,ssEventFieldInfo.EventID);
			}

			return  ssEventFieldInfo;
		}

        /// <summary>
        /// 清理函数
        /// </summary>
		public void ClearOutEventDispatcher()
		{
			// Only this dispatcher's two maps are emptied; entries already added to CallBackClass
			// dictionaries and SSInfo request records stay.
			lock(requestEventInfoDic)
			{
				listenerDic.Clear();
				RequestEventInfoDic.Clear();
			}
		}

		/// <summary>
		/// Nothing happens for an unknown request ID or an absent listener; List.Remove drops only
		/// the first occurrence.
		/// </summary>
		public void RemoveListener(int requestID, IEventListener listener)
		{
			lock(listenerDic)
			{
				if(listenerDic != null && listenerDic.ContainsKey(requestID))
				{
					List<IEventListener> list = listenerDic[requestID];
					if(list.Contains(listener))
					{
						list.Remove(listener);
					}
				}
			}
		}

		/// <summary>
		/// Display data takes the same queued path as strategy event messages.
		/// </summary>
		public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
		{
			OnSSEventMessage(ssMsgContainer);
		}
	}
}
