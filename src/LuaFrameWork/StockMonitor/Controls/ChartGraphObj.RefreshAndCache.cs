/*
 * Turns queued server messages into chart rows, marks and chips, and keeps a per-stock local
 * database cache of those messages. OnLocalSSEventMessage is where data comes in: it either queues
 * a message as it is or passes it through a Lua function and queues what comes back. RefreshMsg
 * later drains that shared queue under its lock, writes values into DataSource and redraws.
 * FixLoadLocalCache replays cached rows through OnLocalSSEventMessage, and FixSaveLocalCache
 * writes each stock's pending messages inside one transaction. RemoveAllChartPanel saves that
 * cache before it disposes the stocks, and SendVirtualMsg builds simulated messages from lines
 * that LoadSSMsgFromFile must first read into virtualList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DonetStock;
using log4net;
using LuaFrameWork;
using LuaFrameWork.SMGui.CustomerControls.NewGraph;
using LuaFrameWork.Server;
using LuaInterface;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using BaseForm = LuaFrameWork.SMGui.BaseForm;

namespace StockMonitor.Controls
{
	public partial class ChartGraphObj : ChartGraph, IEventListener, IDisplayGUIData
	{
		#region Properties

		/// <summary>
		/// Parses startDate and rounds it down to the start of its interval by zeroing the smaller
		/// parts. For example, 10:37:25 becomes 10:37:00 for Minute, 10:00:00 for Hour, midnight
		/// for Day, the first of the month for Month and the first of January for Year. Week is
		/// handled like Day, so no weekday is picked. Any other interval keeps the seconds, and
		/// milliseconds are always dropped because the result is rebuilt from whole fields.
		/// </summary>
		public DateTime GetStartDateTime()
		{
			DateTime dtStart = Convert.ToDateTime(this.startDate);
			int year = dtStart.Year;
			int month = dtStart.Month;
			int day = dtStart.Day;
			int hour = dtStart.Hour;
			int min = dtStart.Minute;
			int sec = dtStart.Second;

			if (this.dateIntervalType == "Minute")
			{
				sec = 0;
			}
			else if (this.dateIntervalType == "Hour")
			{
				sec = 0;
				min = 0;
			}
			else if (this.dateIntervalType == "Day" || this.dateIntervalType == "Week")
			{
				sec = 0;
				min = 0;
				hour = 0;
			}
			else if (this.dateIntervalType == "Month")
			{
				sec = 0;
				min = 0;
				hour = 0;
				day = 1;
			}
			else if (this.dateIntervalType == "Year")
			{
				sec = 0;
				min = 0;
				hour = 0;
				day = 1;
				month = 1;
			}

			DateTime dt = new DateTime(year, month, day, hour, min, sec);
			return dt;
		}
		/// <summary>
		/// Mirrors GetStartDateTime by pushing endDate up to the last second of its interval, so a
		/// bound compared with &lt; still takes in every record of that interval. For example,
		/// 10:37:25 becomes 10:37:59 for Minute and 10:59:59 for Hour, while Day and Week end at
		/// 23:59:59. Month takes its last day from DaysInMonth, which gives the 29th for February
		/// in a leap year.
		/// </summary>
		public DateTime GetEndDateTime()
		{
			DateTime dtEnd = Convert.ToDateTime(this.endDate);
			int year = dtEnd.Year;
			int month = dtEnd.Month;
			int day = dtEnd.Day;
			int hour = dtEnd.Hour;
			int min = dtEnd.Minute;
			int sec = dtEnd.Second;

			if (this.dateIntervalType == "Minute")
			{
				sec = 59;
			}
			else if (this.dateIntervalType == "Hour")
			{
				sec = 59;
				min = 59;
			}
			else if (this.dateIntervalType == "Day" || this.dateIntervalType == "Week")
			{
				sec = 59;
				min = 59;
				hour = 23;
			}
			else if (this.dateIntervalType == "Month")
			{
				sec = 59;
				min = 59;
				hour = 23;
				day = DateTime.DaysInMonth(year, month);
			}
			else if (this.dateIntervalType == "Year")
			{
				sec = 59;
				min = 59;
				hour = 23;
				// Month is forced to 12 before day is worked out, so the result is the last day
				// of December.
				month = 12;
				day = DateTime.DaysInMonth(year, month);
			}
			DateTime dt = new DateTime(year, month, day, hour, min, sec);
			return dt;
		}
		public string StartDate
		{
			set { this.startDate = value; }
			get { return this.startDate; }
		}
		public string EndDate
		{
			set { this.endDate = value; }
			get { return this.endDate; }
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Drains the shared ssMsgUnHandler queue while holding its lock, so producers in
		/// OnLocalSSEventMessage wait until the whole batch, redraw included, is done. Commands are
		/// applied at once. Each data message is matched against the stocks and written to at most
		/// one of them, because every branch that handles it ends with a break out of the stock
		/// loop. Any exception is logged and ends the batch, and the messages still queued wait for
		/// the next call.
		/// </summary>
		public void RefreshMsg()
		{
			try
			{
				int refreshSendGraphCount = 0;
				lock (this.ssMsgUnHandler)
				{
					while (this.ssMsgUnHandler.Count > 0)
					{
						// The counter only grows for data messages, so one call handles at most
						// 501 of them (counts 0 through 500 pass this check) plus any number of
						// commands. The rest stay queued for the next call.
						if (refreshSendGraphCount > 500)
						{
							break;
						}
						SSMessageContainer msg = this.ssMsgUnHandler.Dequeue();
						if (msg.EventMsgType == EEventMsgType.Command)
						{
							if (msg.EventCommandType == EEventCommandType.Clear)
							{
								this.ClearGraph();
							}
							else if (msg.EventCommandType == EEventCommandType.Refresh)
							{
								this.RefreshGraph();
							}
						}
						else
						{
							// Stocks are tried in dictionary order, and the first one that takes
							// the message ends the search.
							foreach (Stock stock in this.dicStock.Values)
							{
								// A nonzero request ID that this stock did not issue is either an
								// update for this stock's chips panel or belongs to another stock,
								// in which case the loop moves on. Request ID 0 skips this test
								// and is treated as the stock's own data.
								if (!stock.RequestID.Contains(msg.RequestID) && msg.RequestID != 0)
								{
									if (stock.Lay.Graph.CustomChips != null && stock.Lay.Graph.CustomChips.CurrentRequestID == msg.RequestID)
									{
										if (stock.Lay.Graph.CustomChips != null)
										{
											// Chips values are keyed by the Y field, and both X
											// sides go through Math.Abs, so an X of -35 is plotted
											// as 35.
											double yField = Convert.ToDouble(msg.FieldInfoDic[stock.YField_Chips].FieldValue);
											double leftX = Convert.ToDouble(msg.FieldInfoDic[stock.LeftXField_Chips].FieldValue);
											double rightX = Convert.ToDouble(msg.FieldInfoDic[stock.RightXField_Chips].FieldValue);
											this.SetChipsValue(stock.PanelID, stock.LeftXField_Chips, yField, Math.Abs(leftX));
											this.SetChipsValue(stock.PanelID, stock.RightXField_Chips, yField, Math.Abs(rightX));



											// Rows.Find searches MsgChipDt by its primary key, so
											// a repeated Y value overwrites the existing row with
											// every field of the message instead of adding a
											// second row.
											DataRow dr = stock.MsgChipDt.Rows.Find(yField);

											if (dr == null)
											{
												dr = stock.MsgChipDt.NewRow();
												foreach (SSMessageContainer.FieldInfo fi in msg.FieldInfoDic.Values)
												{
													dr[fi.FieldName] = fi.FieldValue;
												}
												stock.MsgChipDt.Rows.Add(dr);
											}
											else
											{
												foreach (SSMessageContainer.FieldInfo fi in msg.FieldInfoDic.Values)
												{
													dr[fi.FieldName] = fi.FieldValue;
												}
											}
											break;
										}

									}
									continue;
								}

								// The X-scale field holds the time. A value containing '-', '/' or
								// '.' is parsed as a formatted date, and anything else as a
								// compact time key. The result is turned back into a key with
								// GetTimeKey, so the same moment written either way maps to one
								// key.
								string keyTimeKey = msg.FieldInfoDic[this.XScaleField].FieldValue.ToString();
								DateTime timeDT = DateTime.MinValue;
								if (keyTimeKey.IndexOf('-') >= 0 || keyTimeKey.IndexOf('/') >= 0 || keyTimeKey.IndexOf('.') >= 0)
								{
									timeDT = Convert.ToDateTime(keyTimeKey);
								}
								else
								{
									timeDT = CommonMethod.GetDateTimeByTimeKey(keyTimeKey);
								}
								// A message outside the start or end bound is skipped for this
								// stock only, and the loop goes on to the next stock. An empty
								// bound means no limit on that side, and because the bounds come
								// from GetStartDateTime and GetEndDateTime they cover whole
								// intervals.
								if (StartDate != String.Empty && GetStartDateTime() > timeDT)
								{
									continue;
								}
								if (EndDate != String.Empty && GetEndDateTime() < timeDT)
								{
									continue;
								}

								string key = CommonMethod.GetTimeKey(timeDT);

								Dictionary<string, SSMessageContainer.FieldInfo> dicDrawMsg = null;
								if (stock.MsgDic.Count > 0)
								{
									DateTime dt = CommonMethod.GetDateTimeByTimeKey(DTSTools.GetDicLast(stock.MsgDic).Key);
									if (timeDT <= dt)
									{
										stock.MsgDic.TryGetValue(key, out dicDrawMsg);
									}
								}

								// A request ID that is not listed as a contrast series belongs to
								// this stock's main series. Its fields replace any earlier entry
								// for the same time key in MsgDic, and that same dictionary is
								// what the shape drawing below reads.
								if (!stock.ContrastRequestID.ContainsKey(msg.RequestID))
								{
									stock.MsgDic[key] = msg.FieldInfoDic;
									dicDrawMsg = msg.FieldInfoDic;

									int rowIndex = -1;
									bool shape = true;
									foreach (SSMessageContainer.FieldInfo fi in msg.FieldInfoDic.Values)
									{
										string strSetValue = fi.FieldValue == null ? "" : fi.FieldValue.ToString();
										// Only non-empty fields that have a DataSource column
										// named LayID-FieldName are plotted, and the X-scale field
										// never is. Text that fails to parse as a number is stored
										// as 0.
										if (!string.IsNullOrEmpty(strSetValue) && this.DataSource.Columns.Contains(stock.Lay.LayID + "-" + fi.FieldName)
										&& fi.FieldName != this.XScaleField
										&& strSetValue != string.Empty)
										{
											double value = 0;
											Double.TryParse(strSetValue, out value);
											// The first plotted field finds or creates the row for
											// timeDT, and the remaining fields reuse that row
											// index, so all values of one message land on the same
											// row.
											if (rowIndex == -1)
											{
												rowIndex = this.SetValue(stock.Lay.LayID + "-" + fi.FieldName, value, timeDT, true);
											}
											else
											{
												this.SetValue(stock.Lay.LayID + "-" + fi.FieldName, value, rowIndex, true);
											}
										}

										// shape becomes false as soon as any shape field of the
										// message carries a value other than empty or nil. Only
										// then is the stock's last time key updated, and here it
										// only ever moves to a newer time.
										if (stock.ShapeFields.Contains(stock.Lay.LayID + "-" + fi.FieldName))
										{
											if (strSetValue != "nil" && strSetValue != "")
											{
												shape = false;
											}
										}
									}
									if (!shape)
									{
										if (stock.LastTimeKey == String.Empty)
										{
											stock.LastTimeKey = key;
											stock.DateOfLastTimeKey = timeDT;
										}
										else
										{
											if (timeDT > stock.DateOfLastTimeKey)
											{
												stock.LastTimeKey = key;
												stock.DateOfLastTimeKey = timeDT;
											}
										}
									}

									//画图形
									foreach (StrategyMonitor.SMGui.Common.Shape shapeItem in stock.Lay.Graph.Shape)
									{
										switch (shapeItem.ShapeType)
										{
											// Shape type 3 reads three fields by point index: high
											// price, low price and a signal code. Codes 1 and 3
											// put an up mark at the low price, code 2 puts a down
											// mark at the high price and code 4 a down mark at the
											// low price, with labels only on 1 and 2. Any other
											// code draws nothing.
											case 3:
												{
													SSMessageContainer.FieldInfo fi4;
													SSMessageContainer.FieldInfo fi5;
													SSMessageContainer.FieldInfo fi6;
													if (dicDrawMsg.TryGetValue(this.GetConditionByIndex(shapeItem.DrawPointIndex[0].Value, stock.Lay), out fi4)
													&& dicDrawMsg.TryGetValue(this.GetConditionByIndex(shapeItem.DrawPointIndex[1].Value, stock.Lay), out fi5)
													&& dicDrawMsg.TryGetValue(this.GetConditionByIndex(shapeItem.DrawPointIndex[2].Value, stock.Lay), out fi6))
													{
														double highPriceValue = 0;
														double lowPriceValue = 0;
														int kSignalValue = 0;

														if (fi4.FieldValue != null && fi4.FieldValue.ToString() != ""
														&& Double.TryParse(fi4.FieldValue.ToString(), out highPriceValue)
														&& fi5.FieldValue != null && fi5.FieldValue.ToString() != ""
														&& Double.TryParse(fi5.FieldValue.ToString(), out lowPriceValue)
														&& fi6.FieldValue != null && fi6.FieldValue.ToString() != ""
														&& Int32.TryParse(fi6.FieldValue.ToString(), out kSignalValue))
														{
															switch (kSignalValue)
															{
																case 1:
																	this.SetMarkValue(stock.KlineSignal, lowPriceValue, MarkType.UplineArrowWithLabel, "", rowIndex);
																	break;
																case 2:
																	this.SetMarkValue(stock.KlineSignal, highPriceValue, MarkType.DownArrowWithLabel, "", rowIndex);
																	break;
																case 3:
																	this.SetMarkValue(stock.KlineSignal, lowPriceValue, MarkType.UpArrow, "", rowIndex);
																	break;
																case 4:
																	this.SetMarkValue(stock.KlineSignal, lowPriceValue, MarkType.DownArrow, "", rowIndex);
																	break;
																default:
																	break;
															}
															// The sound for a signal comes from the shape
															// element at index code minus one, so code 2 uses
															// the second element. It plays on a new background
															// thread, so the pauses inside Beep do not stall
															// this loop, which runs under the queue lock.
															if (kSignalValue != 0 && this.useBeep)
															{
																if (shapeItem.DrawShapeElement[kSignalValue - 1].Beep != null
																&& shapeItem.DrawShapeElement[kSignalValue - 1].Beep.Length > 0)
																{
																	ParameterizedThreadStart myThreadBeepDelegate = new ParameterizedThreadStart(this.Beep);
																	Thread myThreadBeep = new Thread(myThreadBeepDelegate);
																	myThreadBeep.IsBackground = true;
																	myThreadBeep.Start(shapeItem.DrawShapeElement[kSignalValue - 1].Beep);
																}
															}
														}
													}
												}
												break;
											// Shape type 4 puts a numeric text mark on the
											// price-signal series, using Text2 instead of Text
											// when ShapeStyle is 1. An empty or non-numeric value
											// draws nothing.
											case 4:
												{
													SSMessageContainer.FieldInfo fi;
													if (dicDrawMsg.TryGetValue(this.GetConditionByIndex(shapeItem.DrawPointIndex[0].Value, stock.Lay), out fi))
													{
														double value = 0;
														if (fi.FieldValue != null && fi.FieldValue.ToString() != ""
														&& Double.TryParse(fi.FieldValue.ToString(), out value))
														{
															MarkType mt = MarkType.Text;
															if (shapeItem.ShapeStyle == 1)
															{
																mt = MarkType.Text2;
															}
															this.SetMarkValue(stock.PriceSignal, value, mt, "", rowIndex);
															if (this.useBeep)
															{
																if (shapeItem.DrawShapeElement[0].Beep != null && shapeItem.DrawShapeElement[0].Beep.Length > 0)
																{
																	ParameterizedThreadStart myThreadBeepDelegate = new ParameterizedThreadStart(this.Beep);
																	Thread myThreadBeep = new Thread(myThreadBeepDelegate);
																	myThreadBeep.IsBackground = true;
																	myThreadBeep.Start(shapeItem.DrawShapeElement[0].Beep);
																}
															}
														}
													}
												}
												break;
											// Shape type 5 only draws when the stock has an
											// exchange-signal series for this shape ID. The
											// field's text is shown in a rectangle, or a rounded
											// one for style 1, and NaN is passed as the value.
											case 5:
												{
													if (stock.ExchangeSignalDic.ContainsKey(shapeItem.ShapeID))
													{
														SSMessageContainer.FieldInfo fi;
														if (dicDrawMsg.TryGetValue(this.GetConditionByIndex(shapeItem.DrawPointIndex[0].Value, stock.Lay), out fi)
														&& fi.FieldValue != null && fi.FieldValue.ToString() != "")
														{
															string text = fi.FieldValue.ToString();
															MarkType mt = MarkType.TextInRect;
															if (shapeItem.ShapeStyle == 1)
															{
																mt = MarkType.TextInRoundRect;
															}
															this.SetMarkValue(stock.ExchangeSignalDic[shapeItem.ShapeID], Double.NaN, mt, text, rowIndex);
															if (this.useBeep)
															{
																if (shapeItem.DrawShapeElement[0].Beep != null && shapeItem.DrawShapeElement[0].Beep.Length > 0)
																{
																	ParameterizedThreadStart myThreadBeepDelegate = new ParameterizedThreadStart(this.Beep);
																	Thread myThreadBeep = new Thread(myThreadBeepDelegate);
																	myThreadBeep.IsBackground = true;
																	myThreadBeep.Start(shapeItem.DrawShapeElement[0].Beep);
																}
															}
														}
													}
												}
												break;
											default:
												break;
										}
									}
									break;
								}

								// Otherwise the message belongs to a contrast series, whose
								// columns are prefixed with the ID mapped from the request ID
								// instead of the lay ID. Values of nil are skipped, and the raw
								// field values are passed on without parsing.
								int rowIndexOther = -1;
								foreach (SSMessageContainer.FieldInfo fi in msg.FieldInfoDic.Values)
								{
									if (fi.FieldValue.ToString() != "nil" && this.DataSource.Columns.Contains(stock.ContrastRequestID[msg.RequestID] + "-" + fi.FieldName)
									&& fi.FieldName != this.XScaleField)
									{
										if (rowIndexOther == -1)
										{
											// The first value locates the row by time with false
											// as the last argument, unlike the main series, and
											// later fields write to that same row.
											rowIndexOther = this.SetValue(stock.ContrastRequestID[msg.RequestID] + "-" + fi.FieldName, fi.FieldValue, timeDT, false);
										}
										else
										{
											this.SetValue(stock.ContrastRequestID[msg.RequestID] + "-" + fi.FieldName, fi.FieldValue, rowIndexOther, true);
										}
									}
								}
								break;
							}
							refreshSendGraphCount++;
						}
					}
					// The chart is redrawn once per batch, and only if at least one data message
					// was handled, so a batch made only of commands does not redraw here.
					if (refreshSendGraphCount > 0)
					{
						DealWithDrawTitle();
						this.RefreshGraph();
						this.DrawChartSeries();
					}
				}
			}
			catch (Exception ex)
			{
				LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "RefreshMsg", ex);
			}
		}

		/// <summary>
		/// Throttles redraws. It does nothing unless m_HasNewData is set and at least two seconds
		/// have passed since the last redraw: with the last redraw at 10:00:00, a call at
		/// 10:00:01.5 returns and one at 10:00:02 redraws. The flag is cleared and the time stored
		/// only after a redraw.
		/// </summary>
		private void RefreshGraphInterval()
		{
			if (m_HasNewData == false)
			{
				return;
			}

			DateTime newDateTime = DateTime.Now;
			if ((newDateTime - m_LastRefreshGraph).TotalSeconds < 2)
			{
				return;
			}
			DealWithDrawTitle();
			this.RefreshGraph();
			this.DrawChartSeries();
			m_LastRefreshGraph = newDateTime;
			m_HasNewData = false;
		}

		/// <summary>
		/// When UseCache is on, opens each stock's cache table, named from portfolio, strategy,
		/// version, event, issue code and data type. Its rows are replayed through
		/// OnLocalSSEventMessage under the stock's current request ID, so they take the same queue
		/// path as live data and are drawn by the next RefreshMsg. The whole loop holds the SQLite
		/// lock, and errors are logged, not rethrown.
		/// </summary>
		public void FixLoadLocalCache()
		{
			try
			{
				lock (SQLiteHandler.GetLock())
				{
					foreach (Stock stock in dicStock.Values)
					{
						if (UseCache)
						{
							string startDate = null;
							string endDate = null;
							// CacheEndDate is cleared first, so if loading fails it stays empty
							// instead of keeping the range from an earlier load.
							stock.CacheEndDate = "";
							string tableName = LocalDataHandler.GetLocalCacheTableName(stock.PortfolioID, stock.StrategyID, stock.VersionID, stock.CurEventID, stock.IssueCode, stock.CurDataType.ToString());
							LocalDataHandler.CreateLocalCacheTable(tableName);
							LocalDataHandler.LoadLocalCache(tableName, "", stock.CurRequestID, new OnSSEventMessageDelegate(this.OnLocalSSEventMessage));
							LocalDataHandler.CreateSMDataRangeTable();
							// The table's stored date range is read after its rows and becomes the
							// stock's cache start and end.
							LocalDataHandler.LoadSMDataRange(tableName, out startDate, out endDate);
							stock.CacheStartDate = startDate;
							stock.CacheEndDate = endDate;
						}
					}
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		/// <summary>
		/// Writes each stock's pending NewSS messages to its cache table inside one SQLite
		/// transaction, held under the SQLite lock. Stocks with SameStock set, or with nothing
		/// pending, are skipped. Any exception rolls back the writes of every stock in this call
		/// and is logged, not rethrown.
		/// </summary>
		public void FixSaveLocalCache()
		{
			lock (SQLiteHandler.GetLock())
			{
				SQLiteHandler.StartTrans();
				try
				{
					foreach (Stock stock in dicStock.Values)
					{
						if (UseCache)
						{
							if (stock.SameStock == null)
							{
								if (stock.NewSS != null && stock.NewSS.Count > 0)
								{
									string tableName = LocalDataHandler.GetLocalCacheTableName(stock.PortfolioID, stock.StrategyID, stock.VersionID, stock.CurEventID, stock.IssueCode, stock.CurDataType.ToString());
									LocalDataHandler.CreateLocalCacheTable(tableName);
									lock (stock.NewSS)
									{
										foreach (SSMessageContainer ss in stock.NewSS)
										{
											// Each row is keyed by the message's X-scale field
											// value, and the message's field dictionary is emptied
											// once it has been written.
											string timeKey = ss.FieldInfoDic[stock.XScaleField].FieldValue.ToString();
											LocalDataHandler.SaveLocalCache(tableName, timeKey, ss);
											ss.FieldInfoDic.Clear();
										}
									}
									// The pending list is emptied so the next save does not write
									// these messages again.
									stock.NewSS.Clear();
									LocalDataHandler.CreateSMDataRangeTable();
									LocalDataHandler.SaveSMDataRange(tableName);
								}
							}
						}
					}
					SQLiteHandler.CommitTrans();
				}
				catch (Exception ex)
				{
					LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog("LocalDataHandler", "FixSaveLocalCache", ex);
					SQLiteHandler.RollBackTrans();
				}
			}
		}

		/// <summary>
		/// Plays a semicolon-separated script of steps: 'Beep:f,d' calls Console.Beep with
		/// frequency f and a duration of d milliseconds, and 'Sleep:n' pauses for n milliseconds.
		/// For example, 'Beep:800,200;Sleep:100;Beep:800,200' gives two 200 ms tones 100 ms apart.
		/// Steps with any other prefix are ignored, and a null or empty argument does nothing.
		/// </summary>
		public void Beep(object obj)
		{
			string strBeepExpression = obj as string;
			if (strBeepExpression != null && strBeepExpression.Length > 0)
			{
				string[] strKinds = strBeepExpression.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string strKind in strKinds)
				{
					if (strKind.StartsWith("Beep:"))
					{
						string strInfo = strKind.Replace("Beep:", "");
						string[] strData = strInfo.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
						Console.Beep(Convert.ToInt32(strData[0]), Convert.ToInt32(strData[1]));
					}
					else if (strKind.StartsWith("Sleep:"))
					{
						Thread.Sleep(Convert.ToInt32(strKind.Replace("Sleep:", "")));
					}
				}
			}
		}

		/// <summary>
		/// Feeds simulated bars from virtualList into OnLocalSSEventMessage as if they came from
		/// the server. Stocks without a request ID get a new one first, so RefreshMsg can match the
		/// messages to them. Each line after the first becomes one bar dated a day after the
		/// previous one and is sent to every stock, with a 10 ms pause after each line. Exceptions
		/// are rethrown to the caller.
		/// </summary>
		public void SendVirtualMsg()
		{
			try
			{
				if (virtualList.Count == 0)
				{
					return;
				}

				foreach (Stock info in this.dicStock.Values)
				{
					if (info.RequestID.Count == 0)
					{
						info.CurRequestID = LuaFrameWork.CallBackClass.GetRequestID();
						info.RequestID.Add(info.CurRequestID);
					}
				}

				for (int tmc = 0; tmc < 1; tmc++)
				{
					for (int xc = 1; xc < virtualList.Count; xc++)
					{
						string v = virtualList[xc];
						Random random = new Random();
						virtualData = virtualData.AddDays(1);
						string Time = CommonMethod.GetTimeKey(virtualData);

						// A line needs at least nine comma-separated columns. Columns 3 to 8,
						// counting from 0, become values[0] to values[5], and values[0] to
						// values[4] are used below as open, high, low, close and volume.
						string[] vs = v.Split(new char[] { ',' });
						string[] values = new string[] { vs[3], vs[4], vs[5], vs[6], vs[7], vs[8] };

						foreach (Stock info in this.dicStock.Values)
						{
							StrategyMonitor.SMGui.Common.Lay Lay = info.Lay;

							SSMessageContainer ssmc = new SSMessageContainer();
							ssmc.RequestID = info.CurRequestID;
							ssmc.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
							// One field is filled per condition of the lay, chosen by name. Time
							// fields get the generated key and price fields get the line's values,
							// while names not listed get a random number from 0 to 9999.
							foreach (StrategyMonitor.SMGui.Common.Condition col in Lay.Condition)
							{
								SSMessageContainer.FieldInfo fi = new SSMessageContainer.FieldInfo();
								fi.FieldName = col.Name;
								ssmc.FieldInfoDic[col.Name] = fi;
								switch (col.Name)
								{
									case "Date":
										fi.FieldValue = Time;
										break;
									case "Time":
										fi.FieldValue = Time;
										break;
									case "DateTime":
										fi.FieldValue = Time;
										break;
									case "OpenPrice":
										fi.FieldValue = values[0];
										break;
									case "HighPrice":
										fi.FieldValue = values[1];
										break;
									case "LowPrice":
										fi.FieldValue = values[2];
										break;
									case "ClosePrice":
										fi.FieldValue = values[3];
										{
											// A close price also produces a separate chips message
											// with the chips request ID, random X values from 0 to
											// 99 and the close as Y. That message is sent before
											// the bar itself.
											if (Lay.Graph.CustomChips != null)
											{
												SSMessageContainer ssCampmc = new SSMessageContainer();
												ssCampmc.RequestID = Lay.Graph.CustomChips.CurrentRequestID;
												ssCampmc.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
												foreach (Condition co in Lay.Graph.CustomChips.Condition)
												{
													SSMessageContainer.FieldInfo fi2 = new SSMessageContainer.FieldInfo();
													fi2.FieldName = co.Name;
													ssCampmc.FieldInfoDic[co.Name] = fi2;
													switch (co.Name)
													{
														case "IssueCode":
															fi2.FieldValue = "IF1111";
															break;
														case "MarketCode":
															fi2.FieldValue = "3";
															break;
														case "PositiveX":
															fi2.FieldValue = random.Next(0, 100);
															break;
														case "NegativeX":
															fi2.FieldValue = random.Next(0, 100);
															break;
														case "YAxis":
															fi2.FieldValue = values[3];
															break;
														default:
															break;
													}
												}
												OnLocalSSEventMessage(ssCampmc);
											}
										}
										break;
									case "Volume":
										fi.FieldValue = values[4];
										break;
									case "OpenInterest":
										fi.FieldValue = 10000;
										break;
									case "ClearingPrice":
										fi.FieldValue = values[2];
										break;
									case "IssueCode":
										fi.FieldValue = random.Next(1, 100);
										break;
									case "MarketCode":
										fi.FieldValue = random.Next(0, 5);
										break;
									case "Amount":
										fi.FieldValue = 100;
										break;
									case "_KlineSignal":
										// Random.Next(0, 4) gives 0 to 3, so the signal code is 1
										// to 4, the range that shape type 3 draws.
										fi.FieldValue = random.Next(0, 4) + 1;
										break;
									case "_KlineSignalPrice":
										fi.FieldValue = values[1];
										break;
									case "_KlineSignalExplain":
										fi.FieldValue = "";
										break;
									case "Zero":
										fi.FieldValue = 0;
										break;
									case "Ind1":
										fi.FieldValue = values[1];
										break;
									case "Ind2":
										fi.FieldValue = values[2];
										break;
									case "Ind3":
										fi.FieldValue = values[3];
										break;
									case "_TimeKey":
										fi.FieldValue = Time;
										break;
									default:
										fi.FieldValue = random.Next(0, 10000);
										break;
								}
							}

							OnLocalSSEventMessage(ssmc);
						}

						Thread.Sleep(10);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Appends every line of a fixed CSV file in the application's start-up folder to
		/// virtualList. The list is not cleared first, so a second call adds the same lines again.
		/// If the file is missing, nothing changes.
		/// </summary>
		public void LoadSSMsgFromFile()
		{
			lock (lockReadFile)
			{
				string fileName = "a0909.csv";

				if (File.Exists(Application.StartupPath + "\\" + fileName))
				{
					FileStream fileStream = new FileStream(Application.StartupPath + "\\" + fileName, FileMode.Open, FileAccess.Read);
					StreamReader sr = new StreamReader(fileStream);
					sr.BaseStream.Seek(0, SeekOrigin.Begin);
					while (sr.Peek() > -1)
					{
						virtualList.Add(sr.ReadLine());
					}
					sr.Dispose();
					fileStream.Dispose();
				}

			}
		}

		public void OnEventMessage(IEventMessage msg)
		{
		}

		/// <summary>
		/// Moves the menu bar and context menu items into menuCacheDt under a key made of the lay
		/// IDs joined with ';', so lays A and B give the key 'A;B;'. It then closes or hides the
		/// dialogs and stores or clears the chart data before disposing the stocks.
		/// </summary>
		public void RemoveAllChartPanel()
		{
			string menuCacheKey = string.Empty;
			foreach (Stock stock in this.dicStock.Values)
			{
				menuCacheKey += stock.Lay.LayID + ";";
			}
			MenuCache mc = new MenuCache();
			if (this.menuBar != null)
			{
				mc.MenuBarCache = new List<ToolStripItem>();
				foreach (ToolStripItem tsi in this.menuBar.Items)
				{
					mc.MenuBarCache.Add(tsi);
				}
				this.menuBar.Items.Clear();
			}
			if (this.cms != null)
			{
				mc.RightMenuCache = new List<ToolStripItem>();
				foreach (ToolStripItem tsi in this.cms.Items)
				{
					mc.RightMenuCache.Add(tsi);
				}
				this.cms.Items.Clear();
			}
			this.menuCacheDt[menuCacheKey] = mc;

			if (this.indForm != null)
			{
				if (!this.indForm.IsDisposed)
				{
					this.indForm.Close();
				}
			}
			this.sourceFieldList.Clear();
			this.chartSeriesForm.Hide();
			this.changeIntervalForm.Hide();
			this.changeSizeForm.Hide();
			this.stvd.Hide();

			// With caching on, pending messages are saved to the database, and the chart table and
			// each lay's MsgDic are kept in cacheDataSource under primaryKey. This must happen
			// before the stocks are disposed below, because the save reads each stock's NewSS.
			if (this.useCache == true)
			{
				this.RemoveLeaveCache();
				this.FixSaveLocalCache();
				this.cacheDataSource[this.primaryKey] = new CacheInfo();
				this.cacheDataSource[this.primaryKey].GraphDt = this.DataSource;
				foreach (Stock stock in this.dicStock.Values)
				{
					this.cacheDataSource[this.primaryKey].CacheCrosshairsDic[stock.Lay.LayID] = stock.MsgDic;
				}

				//不设置为null，客户端后台线程访问ChartGraph控件出现空指针异常
				this.DataSource = new DataTable();
				this.ClearLeaveCache();
			}
			else
			{
				this.RemoveAll();
			}
			if (this.m_myBuffer != null)
			{
				this.m_myBuffer.Dispose();
				this.m_myBuffer = null;
			}
			this.isTestVersion = false;
			this.currentDataType = -1;
			// Stocks are disposed and removed under the dicStock lock as the very last step, after
			// everything above that still reads them.
			lock (this.dicStock)
			{
				foreach (Stock obj in this.dicStock.Values)
				{
					obj.Dispose();
				}
				this.dicStock.Clear();
			}
		}

		/// <summary>
		/// Takes in messages, including those sent here by the cache loader and the simulator.
		/// Stocks are checked in order, and once a stock with a chips panel is reached the message
		/// is queued unchanged. A stock that owns the request ID and has both ServerField and
		/// ExecuteLua set sends the fields, as strings, to that Lua function and queues its results
		/// instead of the original. A message that no stock claims is queued unchanged for
		/// RefreshMsg.
		/// </summary>
		public void OnLocalSSEventMessage(SSMessageContainer ssMsgContainer)
		{
			foreach (Stock stock in this.dicStock.Values) //查找原始的LuaTable
			{
				if (stock.Lay.Graph.CustomChips != null)
				{
					lock (this.ssMsgUnHandler)
					{
						this.ssMsgUnHandler.Enqueue(ssMsgContainer);
					}
					return;
				}
				if (stock.RequestID.Contains(ssMsgContainer.RequestID)
				&& (stock.Lay.ServerField != null && stock.Lay.ServerField.Length > 0
				&& stock.Lay.ExecuteLua != null && stock.Lay.ExecuteLua.Length > 0))
				{
					int requestID = ssMsgContainer.RequestID;
					Dictionary<string, string> dicServerMsg = new Dictionary<string, string>();


					foreach (SSMessageContainer.FieldInfo fi in ssMsgContainer.FieldInfoDic.Values)
					{
						dicServerMsg[fi.FieldName] = fi.FieldValue.ToString();
					}

					string execLua = stock.Lay.ExecuteLua;
					// Without Lua tools for this workspace the message is dropped, not queued.
					if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).LuaTools == null)
					{
						return;
					}
					object[] objs = LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).LuaTools.ExecuteFunction(execLua, false, new object[] { dicServerMsg });
					// Only the first result is tested for null. Each result that is a LuaTable or
					// a Dictionary<string, string> becomes a new message under the original
					// request ID, with every value turned into a string, and results of any other
					// type are dropped.
					if (objs != null && objs.Length > 0 && objs[0] != null)
					{
						foreach (object objResult in objs)
						{
							SSMessageContainer ssServerMsg = null;
							if (objResult is LuaTable)
							{
								// Each result is read on its own, so with several results each
								// one is queued once.
								LuaTable lt = objResult as LuaTable;
								if (lt != null)
								{
									ssServerMsg = new SSMessageContainer();
									ssServerMsg.RequestID = requestID;
									ssServerMsg.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
									foreach (string key in lt.Keys)
									{
										SSMessageContainer.FieldInfo fi = new SSMessageContainer.FieldInfo();
										fi.FieldName = key;
										fi.FieldValue = lt[key].ToString();
										ssServerMsg.FieldInfoDic[key] = fi;
									}
								}
							}
							else if (objResult is Dictionary<string, string>)
							{
								Dictionary<string, string> dicSerMsg = objResult as Dictionary<string, string>;
								if (dicSerMsg != null)
								{
									ssServerMsg = new SSMessageContainer();
									ssServerMsg.RequestID = requestID;
									ssServerMsg.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
									foreach (string key in dicSerMsg.Keys)
									{
										SSMessageContainer.FieldInfo fi = new SSMessageContainer.FieldInfo();
										fi.FieldName = key;
										fi.FieldValue = dicSerMsg[key].ToString();
										ssServerMsg.FieldInfoDic[key] = fi;
									}
								}
							}
							if (ssServerMsg != null)
							{
								lock (this.ssMsgUnHandler)
								{
									this.ssMsgUnHandler.Enqueue(ssServerMsg);
								}
							}
						}
					}
					return;
				}
			}
			lock (this.ssMsgUnHandler)
			{
				this.ssMsgUnHandler.Enqueue(ssMsgContainer);
			}
		}
		#endregion Methods

	}
}
