/*
 * Routes each event raised through the _DStockChartXEvents interface to a matching .NET delegate.
 * Every event method reads its own public delegate field into a local. If that local is non-null,
 * the method invokes it with the arguments unchanged; otherwise it returns without doing anything.
 * The only state is the set of public fields, so there is no required call order: an event may
 * arrive before, after or without any handler being assigned. Only code in this assembly can
 * create an instance, because the constructor is internal. Any code holding an instance can assign
 * the fields.
 */
namespace STOCKCHARTXLib
{
	using System;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// Sink helper is a helper object that provides CLR compatible callback mechanism for COM events.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DStockChartXEvents_SinkHelper : _DStockChartXEvents
	{
		/// <summary>
		/// Each field below serves exactly one event method and holds the handler that method
		/// invokes; null means that event is dropped. Plain assignment to a public field replaces
		/// whatever was there. To keep existing handlers, combine with += or Delegate.Combine.
		/// </summary>
		public _DStockChartXEvents_TrendLinePenetrationEventHandler m_TrendLinePenetrationDelegate;
		public _DStockChartXEvents_MouseWheelEventHandler m_MouseWheelDelegate;
		public _DStockChartXEvents_SelectSeriesEventHandler m_SelectSeriesDelegate;
		public _DStockChartXEvents_DeleteSeriesEventHandler m_DeleteSeriesDelegate;
		public _DStockChartXEvents_MouseMoveEventHandler m_MouseMoveDelegate;
		public _DStockChartXEvents_PaintEventHandler m_PaintDelegate;
		public _DStockChartXEvents_ScrollEventHandler m_ScrollDelegate;
		public _DStockChartXEvents_ItemRightClickEventHandler m_ItemRightClickDelegate;
		public _DStockChartXEvents_ItemLeftClickEventHandler m_ItemLeftClickDelegate;
		public _DStockChartXEvents_ItemDoubleClickEventHandler m_ItemDoubleClickDelegate;
		public _DStockChartXEvents_ItemMouseMoveEventHandler m_ItemMouseMoveDelegate;
		public _DStockChartXEvents_OnErrorEventHandler m_OnErrorDelegate;
		public _DStockChartXEvents_MouseEnterEventHandler m_MouseEnterDelegate;
		public _DStockChartXEvents_MouseExitEventHandler m_MouseExitDelegate;
		public _DStockChartXEvents_ShowInfoPanelEventHandler m_ShowInfoPanelDelegate;
		public _DStockChartXEvents_ZoomEventHandler m_ZoomDelegate;
		public _DStockChartXEvents_OnLButtonDownEventHandler m_OnLButtonDownDelegate;
		public _DStockChartXEvents_OnLButtonUpEventHandler m_OnLButtonUpDelegate;
		public _DStockChartXEvents_ShowDialogEventHandler m_ShowDialogDelegate;
		public _DStockChartXEvents_HideDialogEventHandler m_HideDialogDelegate;
		public _DStockChartXEvents_EnumIndicatorEventHandler m_EnumIndicatorDelegate;
		public _DStockChartXEvents_EnumPriceStyleEventHandler m_EnumPriceStyleDelegate;
		public _DStockChartXEvents_ClickEventHandler m_ClickDelegate;
		public _DStockChartXEvents_OnRButtonDownEventHandler m_OnRButtonDownDelegate;
		public _DStockChartXEvents_OnRButtonUpEventHandler m_OnRButtonUpDelegate;
		public _DStockChartXEvents_OnCharEventHandler m_OnCharDelegate;
		public _DStockChartXEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;
		public _DStockChartXEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;
		public _DStockChartXEvents_EnumSeriesEventHandler m_EnumSeriesDelegate;
		public _DStockChartXEvents_DialogCancelEventHandler m_DialogCancelDelegate;
		public _DStockChartXEvents_SeriesMovedEventHandler m_SeriesMovedDelegate;
		public _DStockChartXEvents_DoubleClickEventHandler m_DoubleClickDelegate;
		public _DStockChartXEvents_UserDrawingCompleteEventHandler m_UserDrawingCompleteDelegate;
		public _DStockChartXEvents_CustomIndicatorNeedDataEventHandler m_CustomIndicatorNeedDataDelegate;
		
		// Cookie for event registration
		public int m_dwCookie;
		
		/// <summary>
		/// Every event method follows the same pattern: copy the field, test it for null, then
		/// invoke. Nothing is returned to the caller.
		/// </summary>
		public void TrendLinePenetration(string Form, string Chart, short Location)
		{
			// Reading the field once into a local means a concurrent assignment of null between
			// the check and the call cannot cause a NullReferenceException.
			_DStockChartXEvents_TrendLinePenetrationEventHandler handler = this.m_TrendLinePenetrationDelegate;
			if ((handler != null))
			{
				// If this is a multicast delegate, its targets run in order. An exception from one
				// stops the rest and propagates back to whoever raised the event.
				handler(Form, Chart, Location);
			}
		}
		
		/// <summary>
		/// Arguments keep their declared types with no conversion. For example, a zDelta of -3
		/// reaches the handler as -3, and nFlags stays unsigned.
		/// </summary>
		public void MouseWheel(uint nFlags, short zDelta, short x, short y)
		{
			_DStockChartXEvents_MouseWheelEventHandler handler = this.m_MouseWheelDelegate;
			if ((handler != null))
			{
				handler(nFlags, zDelta, x, y);
			}
		}
		
		public void SelectSeries(string nSeries)
		{
			_DStockChartXEvents_SelectSeriesEventHandler handler = this.m_SelectSeriesDelegate;
			if ((handler != null))
			{
				handler(nSeries);
			}
		}
		
		public void DeleteSeries(string nSeries)
		{
			_DStockChartXEvents_DeleteSeriesEventHandler handler = this.m_DeleteSeriesDelegate;
			if ((handler != null))
			{
				handler(nSeries);
			}
		}
		
		/// <summary>
		/// The three integers are forwarded in the same order they arrive. The handler must not
		/// assume a different coordinate order.
		/// </summary>
		public void MouseMove(int lCID, int xWindow, int yWindow)
		{
			_DStockChartXEvents_MouseMoveEventHandler handler = this.m_MouseMoveDelegate;
			if ((handler != null))
			{
				handler(lCID, xWindow, yWindow);
			}
		}
		
		/// <summary>
		/// The single integer is passed through as received. No validation or clamping happens
		/// here.
		/// </summary>
		public void Paint(int nLeft)
		{
			_DStockChartXEvents_PaintEventHandler handler = this.m_PaintDelegate;
			if ((handler != null))
			{
				handler(nLeft);
			}
		}
		
		/// <summary>
		/// Parameterless events only signal that something happened. The handler must query the
		/// chart itself for any details.
		/// </summary>
		public void Scroll()
		{
			_DStockChartXEvents_ScrollEventHandler handler = this.m_ScrollDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		/// <summary>
		/// The four item events share one signature but use separate fields. A handler set on the
		/// left-click field does not fire for a right click.
		/// </summary>
		public void ItemRightClick(ObjectType lType, string pName, int x, int y)
		{
			_DStockChartXEvents_ItemRightClickEventHandler handler = this.m_ItemRightClickDelegate;
			if ((handler != null))
			{
				handler(lType, pName, x, y);
			}
		}
		
		public void ItemLeftClick(ObjectType lType, string pName, int x, int y)
		{
			_DStockChartXEvents_ItemLeftClickEventHandler handler = this.m_ItemLeftClickDelegate;
			if ((handler != null))
			{
				handler(lType, pName, x, y);
			}
		}
		
		public void ItemDoubleClick(ObjectType lType, string pName, int x, int y)
		{
			_DStockChartXEvents_ItemDoubleClickEventHandler handler = this.m_ItemDoubleClickDelegate;
			if ((handler != null))
			{
				handler(lType, pName, x, y);
			}
		}
		
		public void ItemMouseMove(ObjectType lType, string pName, int x, int y)
		{
			_DStockChartXEvents_ItemMouseMoveEventHandler handler = this.m_ItemMouseMoveDelegate;
			if ((handler != null))
			{
				handler(lType, pName, x, y);
			}
		}
		
		/// <summary>
		/// When no handler is assigned, the error text is discarded and no other trace of it is
		/// kept.
		/// </summary>
		public void OnError(string sError)
		{
			_DStockChartXEvents_OnErrorEventHandler handler = this.m_OnErrorDelegate;
			if ((handler != null))
			{
				handler(sError);
			}
		}
		
		public void MouseEnter()
		{
			_DStockChartXEvents_MouseEnterEventHandler handler = this.m_MouseEnterDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		public void MouseExit()
		{
			_DStockChartXEvents_MouseExitEventHandler handler = this.m_MouseExitDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		public void ShowInfoPanel()
		{
			_DStockChartXEvents_ShowInfoPanelEventHandler handler = this.m_ShowInfoPanelDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		public void Zoom()
		{
			_DStockChartXEvents_ZoomEventHandler handler = this.m_ZoomDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		public void OnLButtonDown()
		{
			_DStockChartXEvents_OnLButtonDownEventHandler handler = this.m_OnLButtonDownDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		public void OnLButtonUp()
		{
			_DStockChartXEvents_OnLButtonUpEventHandler handler = this.m_OnLButtonUpDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		public void ShowDialog()
		{
			_DStockChartXEvents_ShowDialogEventHandler handler = this.m_ShowDialogDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		public void HideDialog()
		{
			_DStockChartXEvents_HideDialogEventHandler handler = this.m_HideDialogDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		/// <summary>
		/// Each call forwards one name and type pair. Nothing is collected here, so a handler that
		/// needs the full list must gather the pairs itself as calls arrive.
		/// </summary>
		public void EnumIndicator(string IndicatorName, int IndicatorType)
		{
			_DStockChartXEvents_EnumIndicatorEventHandler handler = this.m_EnumIndicatorDelegate;
			if ((handler != null))
			{
				handler(IndicatorName, IndicatorType);
			}
		}
		
		/// <summary>
		/// Works the same way as EnumIndicator but through its own field. Collecting one kind of
		/// pair does not collect the other.
		/// </summary>
		public void EnumPriceStyle(string PriceStyleName, int PriceStyleType)
		{
			_DStockChartXEvents_EnumPriceStyleEventHandler handler = this.m_EnumPriceStyleDelegate;
			if ((handler != null))
			{
				handler(PriceStyleName, PriceStyleType);
			}
		}
		
		public void Click()
		{
			_DStockChartXEvents_ClickEventHandler handler = this.m_ClickDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		public void OnRButtonDown()
		{
			_DStockChartXEvents_OnRButtonDownEventHandler handler = this.m_OnRButtonDownDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		public void OnRButtonUp()
		{
			_DStockChartXEvents_OnRButtonUpEventHandler handler = this.m_OnRButtonUpDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		/// <summary>
		/// All three parameters are short, and the same holds for OnKeyUp and OnKeyDown. Swapping
		/// their order in a handler would compile silently, so keep the value, repeat count,
		/// context order.
		/// </summary>
		public void OnChar(short lKeyValue, short lRepCnt, short lContext)
		{
			_DStockChartXEvents_OnCharEventHandler handler = this.m_OnCharDelegate;
			if ((handler != null))
			{
				handler(lKeyValue, lRepCnt, lContext);
			}
		}
		
		public void OnKeyUp(short lKeyValue, short lRepCnt, short lContext)
		{
			_DStockChartXEvents_OnKeyUpEventHandler handler = this.m_OnKeyUpDelegate;
			if ((handler != null))
			{
				handler(lKeyValue, lRepCnt, lContext);
			}
		}
		
		/// <summary>
		/// Key down, key up and char are separate fields. Handling one does not observe the others.
		/// </summary>
		public void OnKeyDown(short lKeyValue, short lRepCnt, short lContext)
		{
			_DStockChartXEvents_OnKeyDownEventHandler handler = this.m_OnKeyDownDelegate;
			if ((handler != null))
			{
				handler(lKeyValue, lRepCnt, lContext);
			}
		}
		
		/// <summary>
		/// The index and series type are forwarded alongside the name without any check that they
		/// correspond.
		/// </summary>
		public void EnumSeries(string SeriesName, int Index, SeriesType sType)
		{
			_DStockChartXEvents_EnumSeriesEventHandler handler = this.m_EnumSeriesDelegate;
			if ((handler != null))
			{
				handler(SeriesName, Index, sType);
			}
		}
		
		public void DialogCancel()
		{
			_DStockChartXEvents_DialogCancelEventHandler handler = this.m_DialogCancelDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		/// <summary>
		/// The deltas are passed as given. A zero delta on either axis still produces a call.
		/// </summary>
		public void SeriesMoved(string SeriesName, int xDelta, int yDelta)
		{
			_DStockChartXEvents_SeriesMovedEventHandler handler = this.m_SeriesMovedDelegate;
			if ((handler != null))
			{
				handler(SeriesName, xDelta, yDelta);
			}
		}
		
		public void DoubleClick()
		{
			_DStockChartXEvents_DoubleClickEventHandler handler = this.m_DoubleClickDelegate;
			if ((handler != null))
			{
				handler();
			}
		}
		
		/// <summary>
		/// The study identifier and series name are forwarded as a pair for the handler to
		/// interpret.
		/// </summary>
		public void UserDrawingComplete(StudyType StudyID, string SeriesName)
		{
			_DStockChartXEvents_UserDrawingCompleteEventHandler handler = this.m_UserDrawingCompleteDelegate;
			if ((handler != null))
			{
				handler(StudyID, SeriesName);
			}
		}
		
		/// <summary>
		/// The handler returns void, so no data flows back to the caller through this call.
		/// </summary>
		public void CustomIndicatorNeedData(string CustomIndicatorName)
		{
			_DStockChartXEvents_CustomIndicatorNeedDataEventHandler handler = this.m_CustomIndicatorNeedDataDelegate;
			if ((handler != null))
			{
				handler(CustomIndicatorName);
			}
		}
		
		/// <summary>
		/// Being internal, the constructor keeps instances from being created outside this
		/// assembly.
		/// </summary>
		internal _DStockChartXEvents_SinkHelper()
		{
			// The cookie starts at zero. Nothing in this class reads or changes it afterward.
			this.m_dwCookie = 0;
			// These explicit null assignments match the default field values, so every event is
			// ignored until a handler is assigned.
			this.m_TrendLinePenetrationDelegate = null;
			this.m_MouseWheelDelegate = null;
			this.m_SelectSeriesDelegate = null;
			this.m_DeleteSeriesDelegate = null;
			this.m_MouseMoveDelegate = null;
			this.m_PaintDelegate = null;
			this.m_ScrollDelegate = null;
			this.m_ItemRightClickDelegate = null;
			this.m_ItemLeftClickDelegate = null;
			this.m_ItemDoubleClickDelegate = null;
			this.m_ItemMouseMoveDelegate = null;
			this.m_OnErrorDelegate = null;
			this.m_MouseEnterDelegate = null;
			this.m_MouseExitDelegate = null;
			this.m_ShowInfoPanelDelegate = null;
			this.m_ZoomDelegate = null;
			this.m_OnLButtonDownDelegate = null;
			this.m_OnLButtonUpDelegate = null;
			this.m_ShowDialogDelegate = null;
			this.m_HideDialogDelegate = null;
			this.m_EnumIndicatorDelegate = null;
			this.m_EnumPriceStyleDelegate = null;
			this.m_ClickDelegate = null;
			this.m_OnRButtonDownDelegate = null;
			this.m_OnRButtonUpDelegate = null;
			this.m_OnCharDelegate = null;
			this.m_OnKeyUpDelegate = null;
			this.m_OnKeyDownDelegate = null;
			this.m_EnumSeriesDelegate = null;
			this.m_DialogCancelDelegate = null;
			this.m_SeriesMovedDelegate = null;
			this.m_DoubleClickDelegate = null;
			this.m_UserDrawingCompleteDelegate = null;
			this.m_CustomIndicatorNeedDataDelegate = null;
		}
	}
}
