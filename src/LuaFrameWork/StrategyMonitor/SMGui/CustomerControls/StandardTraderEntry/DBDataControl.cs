/*
 * Loads two lookup sets for the standard trader entry: the underlying issues, and the futures
 * under each underlying issue keyed by underlying issue code. A single shared instance is bound to
 * the guid of the first caller's menu. It registers itself as listener for the
 * UnderlyingIssueEvent and IssueMasterFutureEvent out events of that menu's xml part and asks for
 * a snapshot of each. It does this through OutEventDispatcher in the DTSServerRunSS run mode, or
 * through LuaDataDispatcher otherwise. Replies reach OnSSEventMessage or SendDataToDisplay and are
 * routed by request ID, or for pure Lua replies by event ID. A StandardTraderEntryControl turns
 * each reply into a record appended to one of the two collections. initDBData registers once,
 * until reset clears the flag and the data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using System.Collections;
using System.Threading;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.Server;
using static StrategyMonitor.Server.OutEventDispatcher;
using LuaFrameWork.SystemFile;

namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
	internal class DBDataControl : IEventListener, IDisplayGUIData
	{
		/// <summary>
		/// Set at the start of RegisterDBDatas, not when replies arrive, so a registration that
		/// sends nothing still counts as done until reset is called.
		/// </summary>
		private bool underlyingIssueFinished;
		private static object thisLock = new object();
		private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private static DBDataControl instance = null;
		/// <summary>
		/// Both IDs start at int.MinValue and are passed by ref to the dispatchers, which can
		/// assign them; UpdateDGV and SubUpdateDGV4PureLua match incoming request IDs against these
		/// values.
		/// </summary>
		private int entryUnderlyingIssueRequestID = int.MinValue;
		private int entryIssueMasterFutureRequestID = int.MinValue;
		private ArrayList underlyingIssues = new ArrayList();
		/// <summary>
		/// Maps an underlying issue code to the futures records received for it, in arrival order.
		/// </summary>
		private Dictionary<string, ArrayList> issueMasterFutures = new Dictionary<string, ArrayList>();
		private Dictionary<string, IOEvent> outEvents;
		private StandardTraderEntryControl steControl = new StandardTraderEntryControl();
		/// <summary>
		/// Guards initDBData only; the two collections are locked on themselves while they are
		/// filled.
		/// </summary>
		private object lockObj = new object();
		private string guid = string.Empty;

		//Construce
		/// <summary>
		/// 此处参数guid为要请求数据控件所在菜单guid
		/// </summary>
		/// <param name="guid"></param>
		private DBDataControl(string guid)
		{
			this.guid = guid;
			if (BaseForm.GetSingleXmlPart(guid) != null)
			{
				// outEvents stays null when no xml part exists for the guid, and the register
				// methods then send no request.
				outEvents = BaseForm.GetSingleXmlPart(guid).OutEventList;
			}
		}

		//get the instance
		public static DBDataControl GetInstance(string guid)
		{
			lock (thisLock)
			{
				// The guid is used only on the first call; later calls return the same instance
				// whatever guid they pass.
				if (instance == null)
				{
					instance = new DBDataControl(guid);
				}
				return instance;
			}
		}

		public Dictionary<string, ArrayList> IssueMasterFutures
		{
			get { return issueMasterFutures; }
			set { issueMasterFutures = value; }
		}

		public ArrayList UnderlyingIssues
		{
			get { return underlyingIssues; }
			set { underlyingIssues = value; }
		}

		/// <summary>
		/// initiate the data come from the database
		/// </summary>
		public void reset()
		{
			underlyingIssueFinished = false;
			underlyingIssues.Clear();
			issueMasterFutures.Clear();
		}

		/// <summary>
		/// initiate the data come from the database
		/// </summary>
		public void initDBData()
		{
			// The lock is held through the sleeps, so a second concurrent caller waits, then finds
			// the flag set and returns without registering again.
			lock (lockObj)
			{
				if (underlyingIssueFinished) //已经从数据库得到了底层合约, 不再重复处理
				{
					return;
				}

				RegisterDBDatas();
				Thread.Sleep(2000);
			}
		}

		private void RegisterDBDatas()
		{
			underlyingIssueFinished = true;
			// Each collection is cleared just before its own request goes out, so replies to that
			// request fill an empty collection.
			underlyingIssues.Clear();
			NewRegisterUnderlyingIssueEvent();

			Thread.Sleep(200);

			issueMasterFutures.Clear();
			NewRegisterIssueFutureEvent();
		}


		private void NewRegisterUnderlyingIssueEvent()
		{
			// Each guard returns without sending anything: when there is no data handler for the
			// guid, when its workspace has no window handle, or when the xml part has no
			// UnderlyingIssueEvent entry.
			if (BaseForm.GetSystemDataHandler(guid) != null)
			{
				if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
				{
					return;
				}
				if (outEvents == null || !outEvents.ContainsKey("UnderlyingIssueEvent"))
				{
					return;
				}

				IOEvent ioEvent = outEvents["UnderlyingIssueEvent"];
				// The event's portfolio, strategy and version IDs are resolved through the menu's
				// system data handler before registering.
				string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(ioEvent.PortfolioID);
				string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(ioEvent.StrategyID);
				string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(ioEvent.VersionID);
				string eventID = ioEvent.EventID;
				string msgGUID = "";
				List<String> fieldInfos = new List<String>();
				fieldInfos.Add("UnderlyingIssueCode");
				fieldInfos.Add("UnderlyingIssueName");
				fieldInfos.Add("MarketCode");
				if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
				{
					// In this mode the listener is registered together with the three field names
					// expected in replies, and QuerySS then asks for the snapshot of the same
					// event.
					BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, msgGUID, guid, ref entryUnderlyingIssueRequestID, fieldInfos, this, true);
					RegistSSInfo registSSInfo = new RegistSSInfo();
					registSSInfo.portfolioID = portfolioID;
					registSSInfo.strategyID = strategyID;
					registSSInfo.versionID = versionID;
					registSSInfo.eventID = eventID;
					//获得快照
					BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registSSInfo, guid);
				}
				else
				{
					//不再维护
					BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.UnRegister(eventID, entryUnderlyingIssueRequestID, (IEventListener)this);
					// Any earlier registration under the current request ID is dropped before
					// registering again; on the first call the ID is still int.MinValue.
					BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, msgGUID, guid, ref entryUnderlyingIssueRequestID, this);
					//获得快照
					BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RequestLuaData(eventID, entryUnderlyingIssueRequestID);
				}
			}
		}

		/// <summary>
		/// Same steps as NewRegisterUnderlyingIssueEvent, but for IssueMasterFutureEvent, with its
		/// own field list and request ID.
		/// </summary>
		private void NewRegisterIssueFutureEvent()
		{
			if (BaseForm.GetSystemDataHandler(guid) != null)
			{
				if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
				{
					return;
				}
				if (outEvents == null || !outEvents.ContainsKey("IssueMasterFutureEvent"))
				{
					return;
				}

				IOEvent ioEvent = outEvents["IssueMasterFutureEvent"];
				string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(ioEvent.PortfolioID);
				string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(ioEvent.StrategyID);
				string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(ioEvent.VersionID);
				string eventID = ioEvent.EventID;
				string msgGUID = "";
				List<String> fieldInfos = new List<String>();
				fieldInfos.Add("IssueCode");
				fieldInfos.Add("IssueShortName");
				fieldInfos.Add("UnderlyingIssueCode");
				if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
				{
					BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, msgGUID, guid, ref entryIssueMasterFutureRequestID, fieldInfos, this, true);
					RegistSSInfo registSSInfo = new RegistSSInfo();
					registSSInfo.portfolioID = portfolioID;
					registSSInfo.strategyID = strategyID;
					registSSInfo.versionID = versionID;
					registSSInfo.eventID = eventID;
					//获得快照
					BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registSSInfo, guid);
				}
				else
				{
					//不再维护
					BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.UnRegister(eventID, entryIssueMasterFutureRequestID, (IEventListener)this);
					BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, msgGUID, guid, ref entryIssueMasterFutureRequestID, this);
					//获得快照
					BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RequestLuaData(eventID, entryIssueMasterFutureRequestID);
				}
			}
		}

		/// <summary>
		/// Messages arriving here are ignored; only OnSSEventMessage and SendDataToDisplay fill the
		/// collections.
		/// </summary>
		public void OnEventMessage(IEventMessage msg)
		{
		}

		public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
		{
			try
			{
				// Exceptions are logged at Debug level and not passed back to the caller.
				UpdateDGV(ssMsgContainer);
			}
			catch (Exception ex)
			{
				log.Debug("DBDataControl OnSSEventMessage(SSMessageContainer ssMsgContainer). Error message: " + ex.Message.ToString());
			}
		}

		private void UpdateDGV(SSMessageContainer ssMsgContainer)
		{ 
			try
			{
				int reqestID = ssMsgContainer.RequestID;
				// Replies that DTSTools.CheckDataMatch accepts for this guid take the pure Lua
				// path, which does not need registered field info.
				if (DTSTools.CheckDataMatch(reqestID, guid)) //放到通用控件来处理，并抛出需要的
				{
					SubUpdateDGV4PureLua(ssMsgContainer);
					return;
				}

				// The field info check matters because the update methods index
				// CallBackClass.EventFieldInfoDic directly; a reply whose request ID matches
				// neither entry is ignored.
				if (reqestID == entryUnderlyingIssueRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(reqestID))
				{
					UpdateControlUnderlyingIssue(entryUnderlyingIssueRequestID, ssMsgContainer);
				}
				else if (reqestID == entryIssueMasterFutureRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(reqestID))
				{
					UpdateControlIssueMasterFuture(entryIssueMasterFutureRequestID, ssMsgContainer);
				}

			}
			catch (Exception ex)
			{
				log.Debug("StandardTraderEntryDialog method. Error message:" + ex.Message.ToString());
			}
		}

		/// <summary>
		/// 纯LUA脚本交互
		/// </summary>
		/// <param name="ssMsgContainer"></param>
		private void SubUpdateDGV4PureLua(SSMessageContainer ssMsgContainer)
		{
			int reqestID = ssMsgContainer.RequestID;
			// A pure-Lua message carries request ID 0, so the futures' is told from the underlying
			// issues' by its event ID; any other ID 0 goes to the underlying branch.
			if (reqestID == 0 && outEvents != null && outEvents.ContainsKey("IssueMasterFutureEvent") && outEvents["IssueMasterFutureEvent"].EventID == ssMsgContainer.EventID)
			{
				// Example: with entryUnderlyingIssueRequestID 7 and
				// entryIssueMasterFutureRequestID 8, a reply with ID 0 and the futures event ID
				// becomes 8 and goes to the futures branch. A reply with ID 7 goes to the
				// underlying branch, and any other ID is dropped.
				reqestID = entryIssueMasterFutureRequestID;
			}
			if (reqestID == 0 || reqestID == entryUnderlyingIssueRequestID)
			{
				UpdateControlUnderlyingIssue4PureLua(entryUnderlyingIssueRequestID, ssMsgContainer);
			}
			else if (reqestID == 0 || reqestID == entryIssueMasterFutureRequestID)
			{
				UpdateControlIssueMasterFuture4PureLua(entryIssueMasterFutureRequestID, ssMsgContainer);
			}
		}

		/// <summary>
		/// Builds the record from the field info stored for this request ID when the listener was
		/// registered.
		/// </summary>
		private void UpdateControlUnderlyingIssue(int requestID, SSMessageContainer ssMsgContainer)
		{
			SSEventFieldInfo ssEventFieldInfo = CallBackClass.EventFieldInfoDic[requestID];
			SubUpdateControlUnderlyingIssue(ssEventFieldInfo, ssMsgContainer);
		}

		//close => lock
		private void SubUpdateControlUnderlyingIssue(SSEventFieldInfo ssEventFieldInfo, SSMessageContainer ssMsgContainer)
		{
			// createUnderlyingIssue runs under the list's lock, and a record is kept only if its
			// UnderlyingIssueCode is non-empty.
			lock (underlyingIssues)
			{
				UnderlyingIssueInfo underlyingIssue = steControl.createUnderlyingIssue(ssEventFieldInfo, ssMsgContainer);
				if (underlyingIssue != null && underlyingIssue.UnderlyingIssueCode != null && underlyingIssue.UnderlyingIssueCode.Length > 0)
				{
					underlyingIssues.Add(underlyingIssue);
				}
			}
		}

		private SSEventFieldInfo GetSSEventFieldInfoBySSMsg(SSMessageContainer ssMsgContainer)
		{
			// Pure Lua replies carry no registered field info, so the field name list is rebuilt
			// from the reply's own keys, in the dictionary's enumeration order.
			SSEventFieldInfo ssEventFieldInfo = new SSEventFieldInfo();
			foreach (string keyStr in ssMsgContainer.FieldInfoDic.Keys)
			{
				ssEventFieldInfo.FieldNameList.Add(keyStr);
			}
			return ssEventFieldInfo;
		}

		private void UpdateControlUnderlyingIssue4PureLua(int requestID, SSMessageContainer ssMsgContainer)
		{
			SSEventFieldInfo ssEventFieldInfo = GetSSEventFieldInfoBySSMsg(ssMsgContainer);
			SubUpdateControlUnderlyingIssue(ssEventFieldInfo, ssMsgContainer);
		}

		private void UpdateControlIssueMasterFuture(int requestID, SSMessageContainer ssMsgContainer)
		{
			SSEventFieldInfo ssEventFieldInfo = CallBackClass.EventFieldInfoDic[requestID];
			SubUpdateControlIssueMasterFuture(ssEventFieldInfo, ssMsgContainer);
		}

		private void SubUpdateControlIssueMasterFuture(SSEventFieldInfo ssEventFieldInfo, SSMessageContainer ssMsgContainer)
		{
			lock (issueMasterFutures)
			{
				// Records without an IssueCode are dropped, and kept ones are grouped by
				// UnderlyingIssueCode. For example, futures A1 then A2 under A give
				// issueMasterFutures["A"] = [A1, A2].
				IssueMasterFutureInfo issueMasterFuture = steControl.createIssueMasterFuture(ssEventFieldInfo, ssMsgContainer);
				if (issueMasterFuture != null && issueMasterFuture.IssueCode != null && issueMasterFuture.IssueCode.Length > 0)
				{
					if (issueMasterFutures.ContainsKey(issueMasterFuture.UnderlyingIssueCode))
					{
						ArrayList futureArrayList = issueMasterFutures[issueMasterFuture.UnderlyingIssueCode];
						//fix ssMsg add more infomation problem
						if (futureArrayList == null)
						{
							futureArrayList = new ArrayList();
							issueMasterFutures.Add(issueMasterFuture.UnderlyingIssueCode, futureArrayList);
						}
						futureArrayList.Add(issueMasterFuture);
					}
					else
					{
						ArrayList futureArrayList = new ArrayList();
						futureArrayList.Add(issueMasterFuture);
						issueMasterFutures.Add(issueMasterFuture.UnderlyingIssueCode, futureArrayList);
					}
				}
			}
		}

		private void UpdateControlIssueMasterFuture4PureLua(int requestID, SSMessageContainer ssMsgContainer)
		{
			SSEventFieldInfo ssEventFieldInfo = GetSSEventFieldInfoBySSMsg(ssMsgContainer);
			SubUpdateControlIssueMasterFuture(ssEventFieldInfo, ssMsgContainer);
		}

		#region IDisplayGUIData 成员
		/// <summary>
		/// 提出纯LUA直接反馈
		/// </summary>
		/// <param name="ssMsgContainer"></param>
		public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
		{
			// Entry point for pure Lua data pushed straight to this object; it skips the request
			// ID checks of UpdateDGV and is not wrapped in a try block.
			SubUpdateDGV4PureLua(ssMsgContainer);
		}
		#endregion
	}
}
