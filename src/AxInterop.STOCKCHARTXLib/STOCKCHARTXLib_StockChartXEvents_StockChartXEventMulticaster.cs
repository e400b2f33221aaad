/*
 * Turns callbacks from the STOCKCHARTXLib chart control's _DStockChartXEvents interface into calls
 * on an AxStockChartX wrapper. When the control invokes one of the interface methods on
 * AxStockChartXEventMulticaster, the method packs its arguments into the matching argument class,
 * or into a plain EventArgs when there are no arguments. It then passes that object to one of the
 * parent's RaiseOn methods, with the parent as sender. The argument classes only hold public
 * fields that their constructors fill, and the delegates at the end pair an object sender with one
 * of those classes. The multicaster keeps no state besides the parent reference set when it is
 * built.
 */
namespace AxSTOCKCHARTXLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using STOCKCHARTXLib;
    
    
    /// <summary>
    /// Holds the three values of a TrendLinePenetration callback, copied in constructor order; the
    /// multicaster creates a new instance for each callback, so no two calls share one.
    /// </summary>
    public class _DStockChartXEvents_TrendLinePenetrationEvent {
        
        public string trendLineName;
        
        public string seriesName;
        
        /// <summary>
        /// The short is stored exactly as the control passed it; nothing here checks or limits its
        /// range.
        /// </summary>
        public short direction;
        
        public _DStockChartXEvents_TrendLinePenetrationEvent(string trendLineName, string seriesName, short direction) {
            this.trendLineName = trendLineName;
            this.seriesName = seriesName;
            this.direction = direction;
        }
    }

    /// <summary>
    /// x and y are short in this class, while the mouse-move and item classes carry int
    /// coordinates. A handler shared across these events must widen these values itself.
    /// </summary>
    public class _DStockChartXEvents_MouseWheelEvent {
        
        /// <summary>
        /// nFlags is uint here but short in the char and key classes, so fields with the same name
        /// have different widths from one class to the next.
        /// </summary>
        public uint nFlags;
        
        public short zDelta;
        
        public short x;
        
        public short y;
        
        public _DStockChartXEvents_MouseWheelEvent(uint nFlags, short zDelta, short x, short y) {
            this.nFlags = nFlags;
            this.zDelta = zDelta;
            this.x = x;
            this.y = y;
        }
    }

    public class _DStockChartXEvents_SelectSeriesEvent {
        
        public string name;
        
        public _DStockChartXEvents_SelectSeriesEvent(string name) {
            this.name = name;
        }
    }

    public class _DStockChartXEvents_DeleteSeriesEvent {
        
        public string name;
        
        public _DStockChartXEvents_DeleteSeriesEvent(string name) {
            this.name = name;
        }
    }

    /// <summary>
    /// The record value is stored as received, with no range check, so a handler must not assume it
    /// indexes valid data.
    /// </summary>
    public class _DStockChartXEvents_MouseMoveEvent {
        
        public int x;
        
        public int y;
        
        public int record;
        
        public _DStockChartXEvents_MouseMoveEvent(int x, int y, int record) {
            this.x = x;
            this.y = y;
            this.record = record;
        }
    }

    public class _DStockChartXEvents_PaintEvent {
        
        public int panel;
        
        public _DStockChartXEvents_PaintEvent(int panel) {
            this.panel = panel;
        }
    }

    /// <summary>
    /// The four item classes (right click, left click, double click, mouse move) have identical
    /// fields and constructors but are distinct types. A method written for one of their delegates
    /// cannot be attached to another's delegate without an adapter.
    /// </summary>
    public class _DStockChartXEvents_ItemRightClickEvent {
        
        public STOCKCHARTXLib.ObjectType objectType;

        public string name;
        
        public int x;
        
        public int y;
        
        public _DStockChartXEvents_ItemRightClickEvent(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            this.objectType = objectType;
            this.name = name;
            this.x = x;
            this.y = y;
        }
    }

    public class _DStockChartXEvents_ItemLeftClickEvent {
        
        public STOCKCHARTXLib.ObjectType objectType;
        
        public string name;
        
        public int x;
        
        public int y;
        
        public _DStockChartXEvents_ItemLeftClickEvent(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            this.objectType = objectType;
            this.name = name;
            this.x = x;
            this.y = y;
        }
    }

    public class _DStockChartXEvents_ItemDoubleClickEvent {
        
        public STOCKCHARTXLib.ObjectType objectType;
        
        public string name;
        
        public int x;
        
        public int y;
        
        public _DStockChartXEvents_ItemDoubleClickEvent(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            this.objectType = objectType;
            this.name = name;
            this.x = x;
            this.y = y;
        }
    }

    public class _DStockChartXEvents_ItemMouseMoveEvent {
        
        public STOCKCHARTXLib.ObjectType objectType;
        
        public string name;
        
        public int x;
        
        public int y;
        
        public _DStockChartXEvents_ItemMouseMoveEvent(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            this.objectType = objectType;
            this.name = name;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// An error from the control reaches the program as this callback, not as an exception; the
    /// description is forwarded without any check for null or empty text.
    /// </summary>
    public class _DStockChartXEvents_OnErrorEvent {
        
        public string description;
        
        public _DStockChartXEvents_OnErrorEvent(string description) {
            this.description = description;
        }
    }

    /// <summary>
    /// Pairs a name with an integer id exactly as passed; neither value is validated or looked up
    /// here.
    /// </summary>
    public class _DStockChartXEvents_EnumIndicatorEvent {
        
        public string indicatorName;
        
        public int indicatorID;
        
        public _DStockChartXEvents_EnumIndicatorEvent(string indicatorName, int indicatorID) {
            this.indicatorName = indicatorName;
            this.indicatorID = indicatorID;
        }
    }

    public class _DStockChartXEvents_EnumPriceStyleEvent {
        
        public string priceStyleName;
        
        public int priceStyleID;
        
        public _DStockChartXEvents_EnumPriceStyleEvent(string priceStyleName, int priceStyleID) {
            this.priceStyleName = priceStyleName;
            this.priceStyleID = priceStyleID;
        }
    }

    /// <summary>
    /// The char, key-up and key-down classes share three short fields assigned in the same order.
    /// Because all three fields have one type, swapping constructor arguments would compile and
    /// silently mix the values.
    /// </summary>
    public class _DStockChartXEvents_OnCharEvent {
        
        public short nChar;
        
        public short nRepCnt;
        
        public short nFlags;
        
        public _DStockChartXEvents_OnCharEvent(short nChar, short nRepCnt, short nFlags) {
            this.nChar = nChar;
            this.nRepCnt = nRepCnt;
            this.nFlags = nFlags;
        }
    }

    public class _DStockChartXEvents_OnKeyUpEvent {
        
        public short nChar;
        
        public short nRepCnt;
        
        public short nFlags;
        
        public _DStockChartXEvents_OnKeyUpEvent(short nChar, short nRepCnt, short nFlags) {
            this.nChar = nChar;
            this.nRepCnt = nRepCnt;
            this.nFlags = nFlags;
        }
    }

    public class _DStockChartXEvents_OnKeyDownEvent {
        
        public short nChar;
        
        public short nRepCnt;
        
        public short nFlags;
        
        public _DStockChartXEvents_OnKeyDownEvent(short nChar, short nRepCnt, short nFlags) {
            this.nChar = nChar;
            this.nRepCnt = nRepCnt;
            this.nFlags = nFlags;
        }
    }

    /// <summary>
    /// typeOfSeries keeps the library's SeriesType enum value unchanged, so handlers can compare it
    /// directly against that enum.
    /// </summary>
    public class _DStockChartXEvents_EnumSeriesEvent {
        
        public string name;
        
        public int panel;
        
        public STOCKCHARTXLib.SeriesType typeOfSeries;
        
        public _DStockChartXEvents_EnumSeriesEvent(string name, int panel, STOCKCHARTXLib.SeriesType typeOfSeries) {
            this.name = name;
            this.panel = panel;
            this.typeOfSeries = typeOfSeries;
        }
    }

    /// <summary>
    /// Both panel numbers are stored as received; nothing here requires them to differ or to be in
    /// range.
    /// </summary>
    public class _DStockChartXEvents_SeriesMovedEvent {
        
        public string name;
        
        public int fromPanel;
        
        public int toPanel;
        
        public _DStockChartXEvents_SeriesMovedEvent(string name, int fromPanel, int toPanel) {
            this.name = name;
            this.fromPanel = fromPanel;
            this.toPanel = toPanel;
        }
    }

    /// <summary>
    /// Pairs the library's StudyType value with a name, both copied unchanged from the callback.
    /// </summary>
    public class _DStockChartXEvents_UserDrawingCompleteEvent {
        
        public STOCKCHARTXLib.StudyType studyType;
        
        public string name;
        
        public _DStockChartXEvents_UserDrawingCompleteEvent(STOCKCHARTXLib.StudyType studyType, string name) {
            this.studyType = studyType;
            this.name = name;
        }
    }

    public class _DStockChartXEvents_CustomIndicatorNeedDataEvent {
        
        public string indicatorName;
        
        public _DStockChartXEvents_CustomIndicatorNeedDataEvent(string indicatorName) {
            this.indicatorName = indicatorName;
        }
    }

    /// <summary>
    /// With ClassInterfaceType.None, COM clients get no automatically generated class interface and
    /// see only the implemented _DStockChartXEvents interface, which is the surface the control's
    /// callbacks arrive through.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxStockChartXEventMulticaster : STOCKCHARTXLib._DStockChartXEvents
    {
    
        /// <summary>
        /// Target of every forwarded callback and the sender passed with it; it is set only in the
        /// constructor and never reassigned in this class.
        /// </summary>
        private AxStockChartX parent;
        
        /// <summary>
        /// No null check is made; if parent is null, the first callback throws
        /// NullReferenceException at its RaiseOn call.
        /// </summary>
        public AxStockChartXEventMulticaster(AxStockChartX parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Each callback method builds a new argument object and hands it to the parent. Since e is
        /// never read after the RaiseOn call returns, changes a handler makes to its fields do not
        /// flow back to the control.
        /// </summary>
        public virtual void TrendLinePenetration(string trendLineName, string seriesName, short direction) {
            _DStockChartXEvents_TrendLinePenetrationEvent e = new _DStockChartXEvents_TrendLinePenetrationEvent(trendLineName, seriesName, direction);
            parent.RaiseOnTrendLinePenetration(parent, e);
        }

        /// <summary>
        /// Values pass through unconverted; for example, zDelta of -120 with x=40 and y=15 arrive
        /// in the event object as those same short values.
        /// </summary>
        public virtual void MouseWheel(uint nFlags, short zDelta, short x, short y) {
            _DStockChartXEvents_MouseWheelEvent e = new _DStockChartXEvents_MouseWheelEvent(nFlags, zDelta, x, y);
            parent.RaiseOnMouseWheelEvent(parent, e);
        }

        public virtual void SelectSeries(string name) {
            _DStockChartXEvents_SelectSeriesEvent e = new _DStockChartXEvents_SelectSeriesEvent(name);
            parent.RaiseOnSelectSeries(parent, e);
        }

        public virtual void DeleteSeries(string name) {
            _DStockChartXEvents_DeleteSeriesEvent e = new _DStockChartXEvents_DeleteSeriesEvent(name);
            parent.RaiseOnDeleteSeries(parent, e);
        }

        /// <summary>
        /// Unlike MouseWheel, this callback's coordinates are int, and the record argument is
        /// forwarded in the same object.
        /// </summary>
        public virtual void MouseMove(int x, int y, int record) {
            _DStockChartXEvents_MouseMoveEvent e = new _DStockChartXEvents_MouseMoveEvent(x, y, record);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        public virtual void Paint(int panel) {
            _DStockChartXEvents_PaintEvent e = new _DStockChartXEvents_PaintEvent(panel);
            parent.RaiseOnPaintEvent(parent, e);
        }

        /// <summary>
        /// Callbacks without arguments create a new EventArgs each time rather than sharing one
        /// instance, then forward it the same way as the others.
        /// </summary>
        public virtual void Scroll() {
            EventArgs e = new EventArgs();
            parent.RaiseOnScroll(parent, e);
        }

        public virtual void ItemRightClick(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            _DStockChartXEvents_ItemRightClickEvent e = new _DStockChartXEvents_ItemRightClickEvent(objectType, name, x, y);
            parent.RaiseOnItemRightClick(parent, e);
        }

        public virtual void ItemLeftClick(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            _DStockChartXEvents_ItemLeftClickEvent e = new _DStockChartXEvents_ItemLeftClickEvent(objectType, name, x, y);
            parent.RaiseOnItemLeftClick(parent, e);
        }

        public virtual void ItemDoubleClick(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            _DStockChartXEvents_ItemDoubleClickEvent e = new _DStockChartXEvents_ItemDoubleClickEvent(objectType, name, x, y);
            parent.RaiseOnItemDoubleClick(parent, e);
        }

        public virtual void ItemMouseMove(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            _DStockChartXEvents_ItemMouseMoveEvent e = new _DStockChartXEvents_ItemMouseMoveEvent(objectType, name, x, y);
            parent.RaiseOnItemMouseMove(parent, e);
        }

        /// <summary>
        /// The target method is RaiseOnOnError, with On repeated, because the callback's own name
        /// already starts with On; the same pattern appears for the button, char and key callbacks.
        /// </summary>
        public virtual void OnError(string description) {
            _DStockChartXEvents_OnErrorEvent e = new _DStockChartXEvents_OnErrorEvent(description);
            parent.RaiseOnOnError(parent, e);
        }

        public virtual void MouseEnter() {
            EventArgs e = new EventArgs();
            parent.RaiseOnMouseEnterEvent(parent, e);
        }

        public virtual void MouseExit() {
            EventArgs e = new EventArgs();
            parent.RaiseOnMouseExit(parent, e);
        }

        public virtual void ShowInfoPanel() {
            EventArgs e = new EventArgs();
            parent.RaiseOnShowInfoPanel(parent, e);
        }

        public virtual void Zoom() {
            EventArgs e = new EventArgs();
            parent.RaiseOnZoom(parent, e);
        }

        /// <summary>
        /// Button callbacks carry no coordinates or flags; handlers receive only an empty EventArgs
        /// and the parent as sender.
        /// </summary>
        public virtual void OnLButtonDown() {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnLButtonDown(parent, e);
        }

        public virtual void OnLButtonUp() {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnLButtonUp(parent, e);
        }

        public virtual void ShowDialog() {
            EventArgs e = new EventArgs();
            parent.RaiseOnShowDialog(parent, e);
        }

        public virtual void HideDialog() {
            EventArgs e = new EventArgs();
            parent.RaiseOnHideDialog(parent, e);
        }

        /// <summary>
        /// Each call forwards a single name and id pair in its own object. The multicaster keeps
        /// nothing between calls, so gathering several entries is left to the handler.
        /// </summary>
        public virtual void EnumIndicator(string indicatorName, int indicatorID) {
            _DStockChartXEvents_EnumIndicatorEvent e = new _DStockChartXEvents_EnumIndicatorEvent(indicatorName, indicatorID);
            parent.RaiseOnEnumIndicator(parent, e);
        }

        public virtual void EnumPriceStyle(string priceStyleName, int priceStyleID) {
            _DStockChartXEvents_EnumPriceStyleEvent e = new _DStockChartXEvents_EnumPriceStyleEvent(priceStyleName, priceStyleID);
            parent.RaiseOnEnumPriceStyle(parent, e);
        }

        public virtual void Click() {
            EventArgs e = new EventArgs();
            parent.RaiseOnClickEvent(parent, e);
        }

        public virtual void OnRButtonDown() {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnRButtonDown(parent, e);
        }

        public virtual void OnRButtonUp() {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnRButtonUp(parent, e);
        }

        /// <summary>
        /// The three shorts are forwarded in the order received; the key-up and key-down methods
        /// below follow the same order into their own classes.
        /// </summary>
        public virtual void OnChar(short nChar, short nRepCnt, short nFlags) {
            _DStockChartXEvents_OnCharEvent e = new _DStockChartXEvents_OnCharEvent(nChar, nRepCnt, nFlags);
            parent.RaiseOnOnChar(parent, e);
        }

        public virtual void OnKeyUp(short nChar, short nRepCnt, short nFlags) {
            _DStockChartXEvents_OnKeyUpEvent e = new _DStockChartXEvents_OnKeyUpEvent(nChar, nRepCnt, nFlags);
            parent.RaiseOnOnKeyUp(parent, e);
        }

        public virtual void OnKeyDown(short nChar, short nRepCnt, short nFlags) {
            _DStockChartXEvents_OnKeyDownEvent e = new _DStockChartXEvents_OnKeyDownEvent(nChar, nRepCnt, nFlags);
            parent.RaiseOnOnKeyDown(parent, e);
        }

        /// <summary>
        /// Name, panel and SeriesType are copied into a new argument object, so a handler may keep
        /// that object after the call without later callbacks changing it.
        /// </summary>
        public virtual void EnumSeries(string name, int panel, STOCKCHARTXLib.SeriesType typeOfSeries) {
            _DStockChartXEvents_EnumSeriesEvent e = new _DStockChartXEvents_EnumSeriesEvent(name, panel, typeOfSeries);
            parent.RaiseOnEnumSeriesEvent(parent, e);
        }

        public virtual void DialogCancel() {
            EventArgs e = new EventArgs();
            parent.RaiseOnDialogCancel(parent, e);
        }

        /// <summary>
        /// Forwards the series name together with both panel numbers in a single object, so a
        /// handler sees the source and target panels together.
        /// </summary>
        public virtual void SeriesMoved(string name, int fromPanel, int toPanel) {
            _DStockChartXEvents_SeriesMovedEvent e = new _DStockChartXEvents_SeriesMovedEvent(name, fromPanel, toPanel);
            parent.RaiseOnSeriesMoved(parent, e);
        }

        public virtual void DoubleClick() {
            EventArgs e = new EventArgs();
            parent.RaiseOnDoubleClickEvent(parent, e);
        }

        /// <summary>
        /// The StudyType comes first in both the callback and the constructor, and the name second.
        /// </summary>
        public virtual void UserDrawingComplete(STOCKCHARTXLib.StudyType studyType, string name) {
            _DStockChartXEvents_UserDrawingCompleteEvent e = new _DStockChartXEvents_UserDrawingCompleteEvent(studyType, name);
            parent.RaiseOnUserDrawingComplete(parent, e);
        }

        /// <summary>
        /// The callback returns void, so nothing a handler produces reaches the control through
        /// this method; only the indicator name is passed on.
        /// </summary>
        public virtual void CustomIndicatorNeedData(string indicatorName) {
            _DStockChartXEvents_CustomIndicatorNeedDataEvent e = new _DStockChartXEvents_CustomIndicatorNeedDataEvent(indicatorName);
            parent.RaiseOnCustomIndicatorNeedData(parent, e);
        }
    }

    /// <summary>
    /// There is one delegate for each argument class above, twenty in all. Callbacks forwarded with
    /// a plain EventArgs have no delegate in this file. Each delegate takes an object sender, which
    /// the multicaster fills with its parent when calling the RaiseOn methods.
    /// </summary>
    public delegate void _DStockChartXEvents_OnErrorEventHandler(object sender, _DStockChartXEvents_OnErrorEvent e);

    public delegate void _DStockChartXEvents_EnumIndicatorEventHandler(object sender, _DStockChartXEvents_EnumIndicatorEvent e);

    public delegate void _DStockChartXEvents_EnumPriceStyleEventHandler(object sender, _DStockChartXEvents_EnumPriceStyleEvent e);

    public delegate void _DStockChartXEvents_OnCharEventHandler(object sender, _DStockChartXEvents_OnCharEvent e);

    public delegate void _DStockChartXEvents_OnKeyUpEventHandler(object sender, _DStockChartXEvents_OnKeyUpEvent e);

    public delegate void _DStockChartXEvents_OnKeyDownEventHandler(object sender, _DStockChartXEvents_OnKeyDownEvent e);

    public delegate void _DStockChartXEvents_EnumSeriesEventHandler(object sender, _DStockChartXEvents_EnumSeriesEvent e);

    public delegate void _DStockChartXEvents_TrendLinePenetrationEventHandler(object sender, _DStockChartXEvents_TrendLinePenetrationEvent e);

    public delegate void _DStockChartXEvents_MouseWheelEventHandler(object sender, _DStockChartXEvents_MouseWheelEvent e);

    public delegate void _DStockChartXEvents_SelectSeriesEventHandler(object sender, _DStockChartXEvents_SelectSeriesEvent e);

    public delegate void _DStockChartXEvents_DeleteSeriesEventHandler(object sender, _DStockChartXEvents_DeleteSeriesEvent e);

    public delegate void _DStockChartXEvents_MouseMoveEventHandler(object sender, _DStockChartXEvents_MouseMoveEvent e);

    public delegate void _DStockChartXEvents_PaintEventHandler(object sender, _DStockChartXEvents_PaintEvent e);

    public delegate void _DStockChartXEvents_ItemRightClickEventHandler(object sender, _DStockChartXEvents_ItemRightClickEvent e);

    public delegate void _DStockChartXEvents_ItemLeftClickEventHandler(object sender, _DStockChartXEvents_ItemLeftClickEvent e);

    public delegate void _DStockChartXEvents_ItemDoubleClickEventHandler(object sender, _DStockChartXEvents_ItemDoubleClickEvent e);

    public delegate void _DStockChartXEvents_ItemMouseMoveEventHandler(object sender, _DStockChartXEvents_ItemMouseMoveEvent e);

    public delegate void _DStockChartXEvents_SeriesMovedEventHandler(object sender, _DStockChartXEvents_SeriesMovedEvent e);

    public delegate void _DStockChartXEvents_UserDrawingCompleteEventHandler(object sender, _DStockChartXEvents_UserDrawingCompleteEvent e);

    public delegate void _DStockChartXEvents_CustomIndicatorNeedDataEventHandler(object sender, _DStockChartXEvents_CustomIndicatorNeedDataEvent e);
}
