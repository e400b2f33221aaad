/*
 * Routes incoming SS event messages to the stocks (layers) drawn on this chart, and stores values
 * that Lua scripts push back for display. A message either goes to a layer's Lua function, whose
 * results become new messages, or it is queued in ssMsgUnHandler. SetValueByKey splits pushed
 * values. Values under the primary key go straight into the chart through SetValue. Other values
 * wait in valueInfoList until SetValueByLuaLoop, running on a worker thread, finds their key equal
 * to primaryKey and posts them to the UI thread with BeginInvoke. SetValue writes into the base
 * chart and copies each value into the stock's MsgDic by time key. GetGraphData reads that back so
 * getFilterFlag can decide which right-click menu items to show.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DonetStock;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.Server;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using ScintillaNet;
using LuaFrameWork.SystemFile;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Threading;
using LuaFrameWork.Server;
using log4net;
using System.Reflection;
using LuaFrameWork.LocalLuaVM;
using LuaInterface;

namespace StockMonitor.Controls {
	public partial class ChartGraphObj : ChartGraph, IEventListener, IDisplayGUIData {
		private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private static object lockImport=new object();

		/// <summary>
		/// Static, so one lock serializes SetValue across every ChartGraphObj instance, not just
		/// this one.
		/// </summary>
		private static object setValueLock = new object();

		/// <summary>
		/// Static lock guarding valueInfoList; SetValueByKey and SetValueByLuaLoop both take it
		/// before touching the list.
		/// </summary>
		private static object valueListLock = new object();

		/// <summary>
		/// SetValueByLuaLoop keeps polling while this is true; clearing it ends the loop after the
		/// current 10 ms sleep.
		/// </summary>
		private bool m_Run4RefreshMsgLoop = true;

		#region 右击菜单
		private ContextMenuStrip cms = new ContextMenuStrip();
		/// <summary>
		/// Keyed by panel ID; ProcessDragCMSFilter indexes it directly by cpPrecinct.PanelID, so an
		/// entry must exist for that panel.
		/// </summary>
		private Dictionary<int, ContextMenuStrip> dragCMSs = new Dictionary<int, ContextMenuStrip>();
		#endregion
		private Dictionary<int, Rectangle> collapseDic = new Dictionary<int, Rectangle>();//存放分组框控件Rectangle区域
		public Dictionary<int, Stock> DicStock { get { return dicStock; } }
		/// <summary>
		/// Keyed by panel ID, as ProcessCMSFilter looks stocks up by the panel under the mouse.
		/// </summary>
		private Dictionary<int, Stock> dicStock = new Dictionary<int, Stock>();
		private Dictionary<int, string> pararmeter = new Dictionary<int, string>();
		private Form chartSeriesForm = new Form();
		private string guid = string.Empty;
		private bool useBeep = true;
		//滚动步数
		private int scrollLeftStep = 10;
		private int scrollRightStep = 10;
		/// <summary>
		/// When true, every message a stock accepts is also appended to its NewSS list, unless the
		/// stock has a SameStock.
		/// </summary>
		private bool useCache;
		private Dictionary<string, MenuCache> menuCacheDt = new
			Dictionary<string, MenuCache>();
		//导入导出
		private OpenFileDialog ofd = new OpenFileDialog();
		private Form changeIntervalForm = new Form();
		//id读文件获取line名字
		private object lockReadFile = new object();
		private string workSpaceID = string.Empty;
		private string dateIntervalType = string.Empty;
		//显示popUp时需要先下载虚拟图形数据
		private List<string> virtualList = new List<string>();
		//缓存中图形的源字段
		List<string> sourceFieldList = new List<string>();
		/// <summary>
		/// The key that SetValueByKey and SetValueByLuaLoop treat as ready to write into the chart;
		/// values under other keys stay queued.
		/// </summary>
		private string primaryKey = string.Empty;

		Dictionary<string, CacheInfo> cacheDataSource = new Dictionary<string, CacheInfo>();
		public string PrimaryKey {
			get { return primaryKey; }
			set { primaryKey = value; }
		}

		/// <summary>
		/// Holds messages no Lua function consumed and the messages built from Lua results; every
		/// access locks the queue itself.
		/// </summary>
		private Queue<SSMessageContainer> ssMsgUnHandler = new Queue<SSMessageContainer>();

		/// <summary>
		/// Set by SetIntervalType; -1 until a data type is known or when the native lookup fails.
		/// </summary>
		int currentDataType = -1;
		/// <summary>
		/// In DTSServerRunSS mode a RequestID of 0 takes the pure Lua path and any other ID the L2C
		/// path; every other run mode uses the pure Lua path. The whole dispatch runs under
		/// m_lock4DicStock.
		/// </summary>
		public void OnSSEventMessage(SSMessageContainer ssMsgContainer) {
			lock (m_lock4DicStock) {
				if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode ==
					StrategyRunMode.DTSServerRunSS) {
					if (ssMsgContainer.RequestID == 0) {
						OnSSEventMessage4PureLua(ssMsgContainer);
					} else {
						OnSSEventMessage4L2C(ssMsgContainer);
					}
				} else {
					OnSSEventMessage4PureLua(ssMsgContainer);
				}
			}
		}

		/// <summary>
		/// Walks the stocks in dictionary order without filtering by event. The first stock with
		/// CustomChips queues the unchanged message and ends the walk, and so does the first stock
		/// whose Lua function consumes it. If neither happens, the message is queued once.
		/// </summary>
		void OnSSEventMessage4L2C(SSMessageContainer ssMsgContainer) {
			foreach (Stock stock in dicStock.Values) {
				//画3k条线并且用c代码处理时，如果两边代码不一致，没有找到好的解决办法，故先这样，把c代码的东西扔到unhandle队列里到lua VM里处理
				if (stock.Lay.Graph.CustomChips != null) {
					lock (ssMsgUnHandler) {
						ssMsgUnHandler.Enqueue(ssMsgContainer);
					}
					return;
				}

				bool SSEventProcessedByLua = IsSSEventProcessByLuaVM(stock, ssMsgContainer);
				if (SSEventProcessedByLua) {
					return;
				}
			}
			lock (ssMsgUnHandler) {
				ssMsgUnHandler.Enqueue(ssMsgContainer);
			}
		}

		/// <summary>
		/// Only stocks whose CurEventID matches the message take part. Each gets a container
		/// holding just its layer's condition fields and its own latest request ID.
		/// </summary>
		void OnSSEventMessage4PureLua(SSMessageContainer ssMsgContainer) {
			int count = 0;
			// Keeps the incoming field dictionary, because the first matching stock replaces
			// FieldInfoDic on the incoming container.
			var allFields = ssMsgContainer.FieldInfoDic;
			// Captured before any filtering so later stocks can rebuild a container from it. For
			// example, with stocks A and B on the same event, A filters the incoming container in
			// place and B gets new SSMessageContainer(originalText), then filters that.
			string originalText = ssMsgContainer.ToString();
			foreach (Stock stock in dicStock.Values) {
				if (stock.CurEventID != ssMsgContainer.EventID) {
					continue;
				}
				// A CustomChips stock queues the original unfiltered message and stops the
				// dispatch for all remaining stocks.
				if (stock.Lay.Graph.CustomChips != null) {
					lock (ssMsgUnHandler) {
						ssMsgUnHandler.Enqueue(ssMsgContainer);
					}
					return;
				}
				// Keep only the fields named by the layer's conditions. This replaces the
				// dictionary on the container handed to this stock.
				var dicFieldNameSS = new Dictionary<string, SSMessageContainer.FieldInfo>();
				foreach (Condition cd in stock.Lay.Condition) {
					if (allFields.ContainsKey(cd.Name)) {
						dicFieldNameSS[cd.Name] = allFields[cd.Name];
					}
				}
				SSMessageContainer ssTemp = ssMsgContainer;
				if (count > 0) {
					ssTemp = new SSMessageContainer(originalText);
				}
				ssTemp.FieldInfoDic = dicFieldNameSS;
				count++;
				// The last request ID of the stock is used, so the RequestID.Contains check in
				// IsSSEventProcessByLuaVM passes. An empty RequestID list makes Count - 1 negative
				// and the indexer throws ArgumentOutOfRangeException.
				ssTemp.RequestID = stock.RequestID[stock.RequestID.Count - 1];

				bool SSEventProcessedByLua = IsSSEventProcessByLuaVM(stock, ssTemp);
				// Once one stock's Lua function consumes the message, later matching stocks never
				// see it.
				if (SSEventProcessedByLua) {
					return;
				}
				// Not consumed: this stock's filtered copy is queued and the loop moves on to the
				// next stock.
				lock (ssMsgUnHandler) {
					ssMsgUnHandler.Enqueue(ssTemp);
				}
			}
		}

		/// <summary>
		/// Returns true only when the stock owns the message's request ID and its layer names both
		/// a ServerField and an ExecuteLua function. Field values are passed to that function as
		/// strings. Each result that is a LuaTable or Dictionary&lt;string,string&gt; becomes a new
		/// message with the same request ID in ssMsgUnHandler. A result of any other type still
		/// queues a message with an empty field dictionary.
		/// </summary>
		bool IsSSEventProcessByLuaVM(Stock stock, SSMessageContainer ssMsgContainer) {
			if (stock.RequestID.Contains(ssMsgContainer.RequestID)) {
				if (true == useCache && stock.SameStock == null) {
					stock.NewSS.Add(ssMsgContainer);
				}
				if (stock.Lay.ServerField != null && stock.Lay.ServerField.Length > 0
					&& stock.Lay.ExecuteLua != null
					&& stock.Lay.ExecuteLua.Length > 0) {
					int requestId = ssMsgContainer.RequestID;
					var dic = new Dictionary<string, string>();
					foreach (SSMessageContainer.FieldInfo fi in ssMsgContainer.FieldInfoDic.Values) {
						dic[fi.FieldName] = fi.FieldValue.ToString();
					}
					{
						string functionName = stock.Lay.ExecuteLua;
						// With no LuaTools the message counts as handled and nothing is queued.
						if( BaseForm.GetDialogWorkSpace(guid).LuaTools == null ) return true;
						object[] rets = BaseForm.GetDialogWorkSpace(guid).LuaTools.ExecuteFunction(functionName, false, new object[] { dic });
						// Only the first return value is checked for null before all returned
						// values are iterated.
						if (rets != null && rets.Length > 0 && rets[0] != null) {
							foreach (var ret in rets) { 
							SSMessageContainer newSS = new SSMessageContainer();
							newSS.RequestID = requestId;
							newSS.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
							if (ret is LuaInterface.LuaTable) {
								LuaInterface.LuaTable executerRet = ret as LuaInterface.LuaTable;
								if (executerRet != null) {
									// The string loop variable casts each table key; a key that is
									// not a string throws InvalidCastException.
									foreach (string fieldName in executerRet.Keys) {
										SSMessageContainer.FieldInfo fieldInfo = new SSMessageContainer.FieldInfo();
										fieldInfo.FieldName = fieldName.ToString();
										fieldInfo.FieldValue = executerRet[fieldName].ToString();
										newSS.FieldInfoDic[fieldName.ToString()] = fieldInfo;
									}
								}
							} else if (ret is Dictionary<string, string>) {
								Dictionary<string, string> executerRet = ret as Dictionary<string, string>;
								if (executerRet != null) {
									newSS = new SSMessageContainer();
									newSS.RequestID = requestId;
									newSS.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
									foreach (string fieldName in executerRet.Keys) {
										SSMessageContainer.FieldInfo fieldInfo = new SSMessageContainer.FieldInfo();
										fieldInfo.FieldName = fieldName.ToString();
										fieldInfo.FieldValue = executerRet[fieldName].ToString();
										newSS.FieldInfoDic[fieldName.ToString()] = fieldInfo;
									}
								}
							}
							if (newSS != null) {
								lock (ssMsgUnHandler) {
									ssMsgUnHandler.Enqueue(newSS);
								}
							}
						}
						}
						// Reached whatever the Lua function returned, so a configured layer always
						// consumes the message.
						return true;
					}
				}
			}
		return false;
		}

		/// <summary>
		/// Rescales panel heights so their percentages sum to about 100. For example 30, 30, 60
		/// (sum 120) become 25, 25, 50. Rounding can miss 100: 1, 1, 1 become 33 each. With every
		/// percent at zero, 0/0 is NaN and Convert.ToInt32 throws OverflowException.
		/// </summary>
		public void ResetSizeSMGraph() {
			int sumVerticalPercent = 0;
			foreach (ChartPanel cp in dicChartPanel.Values) {
				sumVerticalPercent += cp.VerticalPercent;
			}
			foreach (ChartPanel cp in dicChartPanel.Values) {
				cp.VerticalPercent = Convert.ToInt32((double)cp.VerticalPercent / (double)sumVerticalPercent * 100);
			}
			this.ResetSize();
		}

		/// <summary>
		/// Picks the calendar label format for the stock's panel from its data type. If the stock's
		/// CurDataType is -1, the type is asked from the native library, and a failure there falls
		/// back to -1 and the default format.
		/// </summary>
		public void SetIntervalType(Stock stock) {
			Lay lay = stock.Lay;
			// An unknown panel leaves both the format and currentDataType unchanged.
			if (!this.dicChartPanel.ContainsKey(stock.PanelID)) {
				return;
			}
			ChartPanel cp = this.dicChartPanel[stock.PanelID];
			int curDataType = stock.CurDataType;
			if (curDataType == -1) {
				string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(lay.PortfolioID);
				string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(lay.StrategyID);
				string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(lay.VersionID);
				string eventID = stock.CurEventID;
				try {
					curDataType = MethodFormCppDll.getEventDataType(CallBackClass.ClientSession, strategyID, eventID, versionID);
				} catch {
					curDataType = -1;
				}
			}
			// Stored in one field for the whole chart, so the last stock configured decides its
			// value.
			currentDataType = curDataType;

			// 5 gives minutes, 3 and 4 give days, 2 gives months, 1 gives years, and anything else
			// gives full seconds.
			switch (currentDataType) {
				case 5:
				this.SetCalenderFormat(stock.PanelID, "yyyy-MM-dd HH:mm", 20);
				break;
				case 4:
				this.SetCalenderFormat(stock.PanelID, "yyyy-MM-dd", 20);
				break;
				case 3:
				this.SetCalenderFormat(stock.PanelID, "yyyy-MM-dd", 20);
				break;
				case 2:
				this.SetCalenderFormat(stock.PanelID, "yyyy-MM", 20);
				break;
				case 1:
				this.SetCalenderFormat(stock.PanelID, "yyyy", 20);
				break;
				default:
				this.SetCalenderFormat(stock.PanelID, "yyyy-MM-dd HH:mm:ss", 20);
				break;
			}
		}

		/// <summary>
		/// Climbs the parent chain to the nearest DTSTabPage, then selects each tab of its
		/// DTSTabControl whose Index equals the page's Index. Nothing happens if no ancestor is a
		/// tab page.
		/// </summary>
		public void SelectTabControl(Control subControl) {
			if (subControl.Parent != null) {
				StrategyMonitor.SMGui.CustomerControls.DTSTabPage tp = subControl.Parent as StrategyMonitor.SMGui.CustomerControls.DTSTabPage;
				if (tp != null) {
					int index = tp.Index;
					StrategyMonitor.SMGui.CustomerControls.DTSTabControl tc = tp.Parent as StrategyMonitor.SMGui.CustomerControls.DTSTabControl;
					foreach (StrategyMonitor.SMGui.CustomerControls.DTSTab tab in tc.Tabs) {
						if (tab.Index == index) {
							tab.SelectTab();
						}
					}
				} else {
					SelectTabControl(subControl.Parent);
				}
			}
		}

		//根据stock的key和id，value对图形操作
		public void SetValueByKey(int layId,string value, string key) {
			// Items are separated by ';' with empty items dropped; each item is expected to read
			// field#value#timekey.
			string[] values = value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string v in values) {
				// Primary-key values go to the chart at once. Others wait in valueInfoList, and
				// SetValueByLuaLoop only moves them after primaryKey changes to their key.
				if (key == primaryKey) {
					SetValue(layId,v);
				} else {
					lock (valueListLock) {
						ValueInfo valueInfo = new ValueInfo();
						valueInfo.LayID = layId;
						valueInfo.Value = v;
						valueInfo.Key = key;
						if (!valueInfoList.ContainsKey(valueInfo.LayID)) {
							valueInfoList[valueInfo.LayID] = new List<ValueInfo>();
						}
						valueInfoList[valueInfo.LayID].Add(valueInfo);
					}
				}
				// Every item with exactly three '#' parts is also stored in allDatas, whatever its
				// key; items with another part count are skipped here and by SetValue. For example
				// Close#12.5#t stores 12.5 for field Close at time key t.
				string[] item = v.Split(new string[] { "#" }, StringSplitOptions.None);
				if (item.Length == 3) {
					string field = item[0];
					string priceVolume = item[1];
					string sDate = item[2];
					this.SetData(layId, key, sDate, field, priceVolume);
				}
			}
		}
		//重点：解析释放string，得到DateTime和double，映射成类对象存储
		public void SetData(int layID,string key, string date, string name, string value) {
			// allDatas doubles as its own lock; the per-layer store is created on the first value
			// for that layer.
			lock (allDatas) {
				if (!this.allDatas.ContainsKey(layID)) {
					this.allDatas[layID] = new AllReceivedDataByLua();
					this.allDatas[layID].LayID = layID;
				}
				this.allDatas[layID].Set(key,date, name, value);
			}
		}

		/// <summary>
		/// Returns an empty string when nothing was stored for the layer.
		/// </summary>
		public string GetData(int layID,string key, string date, string name) {
			lock (allDatas) {
				if (this.allDatas.ContainsKey(layID)) {
					return this.allDatas[layID].Get(key, date, name);
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Turns a row position into a lookup key by converting that row's xScaleField value to a
		/// DateTime and then to an SM time key.
		/// </summary>
		public string GetData(int layID,string key, int pos, string name) {
			lock (allDatas) {
				// A position past the last row, or a layer with no stored data, yields an empty
				// string.
				if (pos <= base.DataSource.Rows.Count - 1 && this.allDatas.ContainsKey(layID)) {
					string sDate = GetSMTimeKeyByDate(CommonMethod.GetDateTimeByTimeKey(base.DataSource.Rows[pos][xScaleField].ToString()));
					return this.allDatas[layID].Get(key, sDate, name);
				} else {
					return string.Empty;
				}
			}
		}
		/// <summary>
		/// Every value received through SetValueByKey, per layer ID, with the key, date and field
		/// name stored alongside.
		/// </summary>
		private Dictionary<int, AllReceivedDataByLua> allDatas = new Dictionary<int, AllReceivedDataByLua>();

		/// <summary>
		/// Values per layer ID that arrived under a key other than primaryKey and are still waiting
		/// for SetValueByLuaLoop.
		/// </summary>
		private Dictionary<int, List<ValueInfo>> valueInfoList = new Dictionary<int, List<ValueInfo>>();

		/// <summary>
		/// For each stock on the layer this adds an affinate lay and builds a candle from the first
		/// shape with ShapeType 2. The shape's first four DrawPointIndex conditions give open,
		/// high, low and close. Field names carry a new GUID prefix, so each call creates separate
		/// series. It then fills every chart row from allDatas, using condition as the key.
		/// </summary>
		public void AddCandleByCache(int layID, string condition) {
			foreach (Stock stock in dicStock.Values) {
				if (stock.Lay.LayID == layID) {
					// Defaults to 0.01 and is replaced by the price tick of the text after the
					// first '#' in condition. For example abc#X looks up X; with no '#', IndexOf
					// gives -1 and the whole condition is used.
					double minMovement = 0.01;
					Dictionary<string, PriceTick> priceTick = new Dictionary<string, PriceTick>();
					// The null check is on the system data handler, while the ticks come from the
					// XML handler.
					if (BaseForm.GetSystemDataHandler(guid) != null) {
						priceTick = BaseForm.GetXmlHandler(guid).GetPriceTick();
						string type = condition.Substring(condition.IndexOf("#") + 1);
						if (priceTick.ContainsKey(type)) {
							minMovement = Convert.ToDouble(priceTick[type].Tick);
						}
					}
					int desID = this.AddAffinateLay(stock.Lay, stock.LayName);
					string candleName = CommonMethod.GetGuid();
					foreach (Shape shape in stock.Lay.Graph.Shape) {
						if (shape.
							ShapeType == 2) {
							string openField = candleName + "-" + GetConditionByIndex(shape.DrawPointIndex[0].Value
								, stock.Lay);
							string highField = candleName + "-" + GetConditionByIndex(shape.DrawPointIndex[1].Value
								, stock.Lay);
							string lowField = candleName + "-" + GetConditionByIndex(shape.DrawPointIndex[2].Value
								, stock.Lay);
							string closeField = candleName + "-" + GetConditionByIndex(shape.DrawPointIndex[3].Value
								, stock.Lay);
							this.AddCandle(candleName, openField, highField, lowField, closeField, desID, true);
							// Drawing colors for the candle get alpha 200: elements 1 and 2 for
							// the first two colors, element 0 for the last two.
							this.SetCandle(candleName, Color.FromArgb(200, shape.DrawShapeElement[1].LineColor),
								Color.FromArgb(200, shape.DrawShapeElement[2].LineColor),
								Color.FromArgb(200, shape.DrawShapeElement[0].LineColor),
								Color.FromArgb(200, shape.DrawShapeElement[0].LineColor),
								minMovement, 2, CandleType.CandleStick, true);
							this.SetCandleTitle(candleName, GetConditionDisplayNameByIndex(shape.DrawPointIndex[0].Value
								, stock.Lay),
							GetConditionDisplayNameByIndex(shape.DrawPointIndex[1].Value, stock.Lay),
							GetConditionDisplayNameByIndex(shape.DrawPointIndex[2].Value, stock.Lay),
							GetConditionDisplayNameByIndex(shape.DrawPointIndex[3].Value, stock.Lay),
							shape.DrawShapeElement[1].LineColor,
							shape.DrawShapeElement[2].LineColor,
							shape.DrawShapeElement[0].LineColor,
							shape.DrawShapeElement[0].LineColor, true);
							// With no rows this break leaves the shape loop, so no candle is
							// filled.
							if (this.DataSource.Rows.Count <= 0) {
								break;
							}
							lock (this.DataSource) {
								for (int i = 0; i < base.DataSource.Rows.Count; i++) {
									string oOpen = GetData(layID, condition, i, GetConditionByIndex(shape.DrawPointIndex[0].Value, stock.Lay));
									string oHigh = GetData(layID, condition, i, GetConditionByIndex(shape.DrawPointIndex[1].Value, stock.Lay));
									string oLow = GetData(layID, condition, i, GetConditionByIndex(shape.DrawPointIndex[2].Value, stock.Lay));
									string oClose = GetData(layID, condition, i, GetConditionByIndex(shape.DrawPointIndex[3].Value, stock.Lay));
									this.SetValue(openField, oOpen, i);
									this.SetValue(highField, oHigh, i);
									this.SetValue(lowField, oLow, i);
									this.SetValue(closeField, oClose, i);
								}
								// Leaves the shape loop after the first candle is filled, so at
								// most one candle per stock is built.
								break;
							}
						}
					}
					this.RefreshGraph();
				}
			}
		}

		/// <summary>
		/// Matches ValueDelegate, so SetValueByLuaLoop can post it through BeginInvoke; it then
		/// runs on the UI thread.
		/// </summary>
		public void SetValueByKey(object obj) {
			ValueInfo valueInfo = (ValueInfo)obj;
			this.SetValue(valueInfo.LayID, valueInfo.Value);
		}

		/// <summary>
		/// Blocks until m_Run4RefreshMsgLoop is false, so it must run on its own thread. Every 10
		/// ms, holding valueListLock, it posts entries whose key now equals primaryKey and removes
		/// them. BeginInvoke needs the control's handle to exist.
		/// </summary>
		public void SetValueByLuaLoop() {
			while (m_Run4RefreshMsgLoop) {
				lock (valueListLock) {
					if (valueInfoList.Count > 0) {
						foreach (int layID in valueInfoList.Keys) {
							List<ValueInfo> list = valueInfoList[layID];
							List<ValueInfo> infoList = new List<ValueInfo>();
							foreach (ValueInfo valueInfo in list) {
								if (valueInfo.Key == this.primaryKey) {
									this.BeginInvoke(new ValueDelegate(SetValueByKey), valueInfo);
									infoList.Add(valueInfo);
								}
							}
							// Removal happens after the scan because changing a List during its
							// foreach throws InvalidOperationException.
							foreach (ValueInfo valueInfo in infoList) {
								valueInfoList[layID].Remove(valueInfo);
							}
						}
					}
				}
				Thread.Sleep(10);
			}
		}

		private System.Drawing.SolidBrush m_redBrush = new System.Drawing.SolidBrush(Color.FromArgb(255, 0, 0));

		private StringFormat m_sf = new StringFormat();

		/// <summary>
		/// Held by OnSSEventMessage for the whole dispatch over dicStock.
		/// </summary>
		private object m_lock4DicStock = new object();
		private DateTime m_LastRefreshGraph = DateTime.MinValue;
		private string startDate = string.Empty;
		private string endDate = string.Empty;
		private DateTime virtualData = DateTime.Now;
		private Dictionary<int, List<ValueInfo>> valueInfoCacheList = new Dictionary<int, List<ValueInfo>>();

		/// <summary>
		/// Writes one field#value#timekey item into the base chart under column layID-field at that
		/// date. For example, layer 3 and Close#12.5#t write 12.5 to column 3-Close. The value is
		/// then copied into the MsgDic row for that time of each stock on the layer, so
		/// GetGraphData and menu filters can read it. Exceptions are logged, not thrown.
		/// </summary>
		public void SetValue(int layID,string value) {
			try {
				lock (setValueLock) {
					string[] item = value.Split(new string[] { "#" }, StringSplitOptions.None);
					if (item.Length == 3) {
						string field = layID + "-" + item[0];
						string priceVolume = item[1];
						DateTime date = CommonMethod.GetDateTimeByTimeKey(item[2]);
						base.SetValue(field, priceVolume, date);

						Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic = null;
						foreach (Stock stock in this.dicStock.Values) {
							// A stock's first MsgDic row acts as its field list; stocks whose
							// first row lacks this field are skipped.
							if (stock.MsgDic.Count == 0) continue;
							var kv = DTSTools.GetDicFirst(stock.MsgDic);
							if (kv.Value == null) continue;
							if (stock.Lay.LayID != layID) continue;
							if (kv.Value.ContainsKey(item[0]) == false) continue;
							string key = CommonMethod.GetTimeKey(date);
							stock.MsgDic.TryGetValue(key, out fieldInfoDic);
							if (fieldInfoDic == null) {

								fieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
								stock.MsgDic[CommonMethod.GetTimeKey(date)] = fieldInfoDic;
							}
							// The x-scale field is not stored as a FieldInfo, though the row for
							// its time is still created.
							if (item[0] != base.XScaleField) {
								SSMessageContainer.FieldInfo fieldInfo;
								fieldInfoDic.TryGetValue(item[0], out fieldInfo);
								if (fieldInfo == null) {
									fieldInfo = new SSMessageContainer.FieldInfo();
									fieldInfo.FieldName = item[0];
									fieldInfoDic[item[0]] = fieldInfo;
								}
								fieldInfo.FieldValue = priceVolume;
							}
						}

					}
					// Set even when the item had the wrong number of parts.
					refreshGraphFlag = true;
				}
			} catch (Exception ex) {
				SMExceptionLog.RecordExceptionLog(this.GetType().Name, "SetValue(int layID, string value)", ex);
			}
		}
		/// <summary>
		/// Runs the pure Lua path directly, without m_lock4DicStock and whatever the run mode.
		/// </summary>
		public void SendDataToDisplay(SSMessageContainer ssMsgContainer) {
			OnSSEventMessage4PureLua(ssMsgContainer);
		}

		/// <summary>
		/// Reads the point at the mouse-down index on the panel under the mouse. Each menu item
		/// tagged with a CommonAction is then shown or hidden: FilterType "1" uses the field
		/// filter, anything else the Lua filter. Without a stock on that panel, graphData stays
		/// null and every non-empty field filter hides its item.
		/// </summary>
		private void ProcessCMSFilter(MouseEventArgs e) {
			int panelID = base.GetPanelIDByPoint(new Point(e.X, e.Y));
			Dictionary<string, SSMessageContainer.FieldInfo> graphData = null;
			if (dicStock.ContainsKey(panelID)) {
				int layID = dicStock[panelID].Lay.LayID;
				int nowIndex = base.GetMouseDownIndex();
				if (nowIndex != -1) {
					graphData = this.GetGraphData(nowIndex, layID);
				}
			}
			if (cms != null && cms.Items != null && cms.Items.Count > 0) {
				foreach (ToolStripItem item in cms.Items) {
					if (item != null && item.Tag != null && item.Tag is StrategyMonitor.SMGui.Common.CommonAction) {
						StrategyMonitor.SMGui.Common.CommonAction tag =
 item.Tag as StrategyMonitor.SMGui.Common.CommonAction;
						bool display = true;
						if (tag.FilterType == "1") {
						display = this.getFilterFlag(tag.ActionFilter,graphData);
						} else {
							display = this.GetLuaFilterFlag(tag.LuaFilter);
						}
						item.Visible = display;
					}
				}
			}
		}

		/// <summary>
		/// Uses the earlier of the mouse-down and mouse-up indexes. dicStock and dragCMSs are
		/// indexed directly by cpPrecinct.PanelID, so a missing entry throws KeyNotFoundException.
		/// </summary>
		private void ProcessDragCMSFilter() {
			int layID = dicStock[cpPrecinct.PanelID].Lay.LayID;
			int endIndex = base.GetMouseUpIndex();
			int startIndex = base.GetMouseDownIndex();
			Dictionary<string, SSMessageContainer.FieldInfo> graphData = null;
			if (startIndex != -1 && endIndex != -1) {
				int nowIndex = startIndex;
				if (startIndex > endIndex) {
					nowIndex = endIndex;
				}
				graphData = this.GetGraphData(nowIndex, layID);
			}
			if (dragCMSs[cpPrecinct.PanelID] != null && dragCMSs[cpPrecinct.PanelID].Items != null && dragCMSs[cpPrecinct.PanelID].Items.Count > 0) {
				foreach (ToolStripItem item in dragCMSs[cpPrecinct.PanelID].Items) {
					if (item != null && item.Tag != null && item.Tag is StrategyMonitor.SMGui.Common.CustomRightMenuItem) {
						StrategyMonitor.SMGui.Common.CustomRightMenuItem tag =
			item.Tag as StrategyMonitor.SMGui.Common.CustomRightMenuItem;
						bool display = true;
						if (tag.FilterType == "1") {
						display = this.getFilterFlag(tag.Filter,graphData);
						} else {
							display = this.GetLuaFilterFlag(tag.LuaFilter);
						}
						item.Visible = display;
					}
				}
			}
		}

		/// <summary>
		/// An empty name shows the item. Otherwise the function is called with no arguments, and
		/// only a bool first result decides; any other result hides the item.
		/// </summary>
		bool GetLuaFilterFlag(string luaFunctionName) {
			bool rtn = true;
			if (luaFunctionName != null && luaFunctionName.Trim().Length > 0) {
				object[] rets = BaseForm.GetDialogWorkSpace(guid).LuaTools.ExecuteFunction(luaFunctionName, false, null);
				if (rets != null && rets.Length > 0 && rets[0] is bool) {
					rtn = bool.Parse(rets[0].ToString());
				} else {
					rtn = false;
				}
			}
			return rtn;
		}

		/// <summary>
		/// Evaluates a menu filter such as "Close>=Open&Vol>0" on a point's data, left to right
		/// over '&' and '|'. Each side of a condition is a field name or a number. An empty filter
		/// passes; with no data point under the mouse no condition holds.
		/// </summary>
		bool getFilterFlag(string filter, Dictionary<string, SSMessageContainer.FieldInfo> graphData) {
			if (filter == null || filter.Trim().Length == 0) {
				return true;
			}
			if (graphData == null) {
				return false;
			}
			bool result = true;
			char join = '&';
			int start = 0;
			// The loop runs one step past the end so the last condition is evaluated. There is no
			// precedence: A>1&B<2|C=3 gives ((A>1 && B<2) || C=3), and every condition is
			// evaluated.
			for (int i = 0; i <= filter.Length; i++) {
				if (i < filter.Length && filter[i] != '&' && filter[i] != '|') {
					continue;
				}
				bool one = GetConditionFlag(filter.Substring(start, i - start), graphData);
				result = join == '&' ? result && one : result || one;
				if (i < filter.Length) {
					join = filter[i];
				}
				start = i + 1;
			}
			return result;
		}

		bool GetConditionFlag(string condition, Dictionary<string, SSMessageContainer.FieldInfo> graphData) {
			// Two-character operators are tried before single ones, so Close>=Open splits at ">="
			// into Close and Open. An operator at position 0 is skipped, and text with no operator
			// is false.
			foreach (string op in new string[] { ">=", "<=", "!=", "==", ">", "<", "=" }) {
				int at = condition.IndexOf(op);
				if (at <= 0) {
					continue;
				}
				// A side that cannot be resolved keeps its value of 0.
				double left = 0, right = 0;
				GetFieldValue(condition.Substring(0, at).Trim(), ref left, graphData);
				GetFieldValue(condition.Substring(at + op.Length).Trim(), ref right, graphData);
				switch (op) {
					case ">=": return left >= right;
					case "<=": return left <= right;
					case "!=": return left != right;
					case ">": return left > right;
					case "<": return left < right;
					default: return left == right;
				}
			}
			return false;
		}

		/// <summary>
		/// Numeric text is parsed directly; otherwise the field is looked up. A missing field
		/// leaves fieldValue unchanged, and text that fails to parse sets it to 0, since TryParse
		/// writes 0 on failure.
		/// </summary>
		void GetFieldValue(string fieldName, ref double fieldValue, Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic) {
			if (!DTSTools.IsNumber(fieldName)) {
				if (fieldInfoDic.ContainsKey(fieldName) && fieldInfoDic[fieldName] != null && fieldInfoDic[fieldName].FieldValue != null) {
					double.TryParse(fieldInfoDic[fieldName].FieldValue.ToString(), out fieldValue);
				}
			} else {
				double.TryParse(fieldName, out fieldValue);
			}
		}

		/// <summary>
		/// Takes the row's value in the DataTable's first primary-key column, not the PrimaryKey
		/// property, and returns the MsgDic row under that value for the first stock on the layer.
		/// An index out of range gives null.
		/// </summary>
		Dictionary<string, SSMessageContainer.FieldInfo> GetGraphData(int index,int layID) {
			if (index < 0 || index >= this.DataSource.Rows.Count) {
				return null;
			}
			string primaryKey = this.DataSource.PrimaryKey[0].ColumnName;
			DataRow dr = this.DataSource.Rows[index];
			string primaryValue = dr[primaryKey].ToString(); 
			foreach (Stock stock in DicStock.Values) {
				if (stock.Lay.LayID == layID) {
					var graphData=	stock.MsgDic[primaryValue];
					return graphData;
				}

			}
			return null;
		}

		public partial class Stock {
			private string guid;
			private string portfolioID;
			private string strategyID;
			private string versionID;
			private string workSpaceID;
			private string subID;
			private string xScaleField;
			private Lay lay;
			private int curDataType;
			private bool collapse;
			private string issueCodeField;
			private string issueCode;
			private string cacheStartDate;
			private string cacheEndDate;
			private Stock sameStock;
		}
	}
}
