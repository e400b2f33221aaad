/*
 * Declares a dispatch-only COM event interface as seen from .NET, together with one delegate type
 * per event. Each interface method carries a DispId, and an incoming IDispatch call is routed to
 * the member whose DispId matches, with its arguments converted to the declared managed types:
 * strings as BSTR, pixel coordinates as int, flags and key data as short or uint. Each delegate
 * repeats one interface method's parameter list type for type, so a handler of that delegate type
 * accepts exactly the arguments the interface method receives. The interface and the delegates
 * must therefore change together, since altering a DispId, a parameter type or a parameter's
 * position on one side desynchronises them.
 */
namespace STOCKCHARTXLib
{
#pragma warning disable 1591

    /// <summary>
    /// TypeLibType 4096 is the FDispatchable flag and InterfaceType 2 is InterfaceIsIDispatch, so
    /// this interface has no vtable layout of its own and is reached through IDispatch::Invoke
    /// keyed by DispId; the order of members below carries no meaning for dispatch. ComImport with
    /// the Guid marks it as an existing COM interface rather than one defined here, so the Guid
    /// must keep exactly the value the COM side uses for this interface, or a QueryInterface for it
    /// will not match.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType((short)4096)]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("6005828E-C667-45E2-B533-71090FEA9B7A")]
    [global::System.Runtime.InteropServices.InterfaceType((short)2)]
    public interface _DStockChartXEvents
    {
        /// <summary>
        /// DispId 1; the single string arrives as a BSTR converted to a managed string. PreserveSig
        /// with InternalCall and MethodCodeType.Runtime mark the body as supplied by the runtime
        /// rather than by managed code, and every member below carries the same MethodImpl
        /// attribute.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(1)]
        void SelectSeries([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name);

        /// <summary>
        /// DispId 2 has the same single-BSTR shape as DispId 1, so only the id tells the two apart;
        /// swapping their DispIds would deliver each notification to the other method without any
        /// error.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(2)]
        void DeleteSeries([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name);

        /// <summary>
        /// DispId 3 carries its coordinates as 32-bit ints. ComAliasName only records the stdole
        /// alias names as metadata and does not change how the values are marshaled; Record is a
        /// plain int with no alias.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(3)]
        void MouseMove([global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y, [global::System.Runtime.InteropServices.In] int Record);

        /// <summary>
        /// DispId 4 takes one int, Panel; the same int panel type reappears in EnumSeries and as
        /// FromPanel and ToPanel in SeriesMoved.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(4)]
        void Paint([global::System.Runtime.InteropServices.In] int Panel);

        /// <summary>
        /// DispId 5 takes no arguments, so an Invoke that supplies any does not match this
        /// signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(5)]
        void Scroll();

        /// <summary>
        /// DispIds 6 to 9 share one shape: an ObjectType enum value, a BSTR name and an int pixel
        /// pair. The In attribute marks each parameter as input only, so changes a handler makes to
        /// them are not copied back to the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(6)]
        void ItemRightClick([global::System.Runtime.InteropServices.In] ObjectType ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y);

        /// <summary>
        /// DispId 7, with the same four parameters in the same order as DispId 6; dispatch
        /// arguments are normally matched by position, so reordering X and Y here would swap the
        /// coordinates a handler sees.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(7)]
        void ItemLeftClick([global::System.Runtime.InteropServices.In] ObjectType ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y);

        /// <summary>
        /// DispId 8; distinct from the argument-free DoubleClick at DispId 29, which carries no
        /// object type, name or position.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(8)]
        void ItemDoubleClick([global::System.Runtime.InteropServices.In] ObjectType ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y);

        /// <summary>
        /// DispId 9; unlike MouseMove at DispId 3 it carries an object type and name instead of the
        /// int Record, while its coordinate pair has the same int type and pixel aliases.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(9)]
        void ItemMouseMove([global::System.Runtime.InteropServices.In] ObjectType ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y);

        /// <summary>
        /// DispId 10 passes its only argument as a BSTR and returns void, so a handler has no way
        /// to report a result back through this call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(10)]
        void OnError([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Description);

        /// <summary>
        /// DispIds 11 and 12 are an argument-free pair; nothing in their signatures identifies a
        /// position or an item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(11)]
        void MouseEnter();

        /// <summary>
        /// DispId 12; because dispatch goes by id, keeping it distinct from 11 is the only thing
        /// that separates this method from MouseEnter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(12)]
        void MouseExit();

        /// <summary>
        /// DispId 13 takes no arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(13)]
        void ShowInfoPanel();

        /// <summary>
        /// DispId 14 takes no arguments, so its signature reports no range or factor.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(14)]
        void Zoom();

        /// <summary>
        /// DispIds 15 and 16, and further down 21 and 22, are argument-free button notifications;
        /// no coordinates travel with them, unlike MouseMove and the Item members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(15)]
        void OnLButtonDown();

        /// <summary>
        /// DispId 16, paired with 15 by name only; nothing in the declaration ties the two together
        /// or fixes the order in which they arrive.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(16)]
        void OnLButtonUp();

        /// <summary>
        /// DispIds 17 and 18 take no arguments; DialogCancel at DispId 27 is a third argument-free
        /// member with a related name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(17)]
        void ShowDialog();

        /// <summary>
        /// DispId 18 takes no arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(18)]
        void HideDialog();

        /// <summary>
        /// DispId 19 pairs a BSTR name with an int identifier; EnumPriceStyle at DispId 20 has the
        /// same string-then-int shape, so the two are told apart only by id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(19)]
        void EnumIndicator([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string IndicatorName, [global::System.Runtime.InteropServices.In] int IndicatorID);

        /// <summary>
        /// DispId 20; the parameter names differ from DispId 19 but the types and their order are
        /// the same.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(20)]
        void EnumPriceStyle([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string PriceStyleName, [global::System.Runtime.InteropServices.In] int PriceStyleID);

        /// <summary>
        /// Click uses DispId -600, the standard DISPID_CLICK value reserved for stock click events,
        /// instead of the next number in the positive sequence. It sits between 20 and 21 in
        /// declaration order, which has no effect because dispatch goes by id rather than position.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(-600)]
        void Click();

        /// <summary>
        /// DispId 21 resumes the positive sequence after Click.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(21)]
        void OnRButtonDown();

        /// <summary>
        /// DispId 22 takes no arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(22)]
        void OnRButtonUp();

        /// <summary>
        /// DispIds 23 to 25 each take three 16-bit shorts in the order nChar, nRepCnt, nFlags.
        /// Because short is signed, a 16-bit pattern such as 0xFFFF reads as -1 here; casting to
        /// ushort recovers 65535.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(23)]
        void OnChar([global::System.Runtime.InteropServices.In] short nChar, [global::System.Runtime.InteropServices.In] short nRepCnt, [global::System.Runtime.InteropServices.In] short nFlags);

        /// <summary>
        /// DispId 24; the ids run OnChar 23, OnKeyUp 24, OnKeyDown 25, so the up notification has
        /// the lower number of the two key members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(24)]
        void OnKeyUp([global::System.Runtime.InteropServices.In] short nChar, [global::System.Runtime.InteropServices.In] short nRepCnt, [global::System.Runtime.InteropServices.In] short nFlags);

        /// <summary>
        /// DispId 25, with the same three shorts as 23 and 24; nFlags here is a short whereas
        /// MouseWheel's nFlags is a uint, so the two cannot share a handler type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(25)]
        void OnKeyDown([global::System.Runtime.InteropServices.In] short nChar, [global::System.Runtime.InteropServices.In] short nRepCnt, [global::System.Runtime.InteropServices.In] short nFlags);

        /// <summary>
        /// DispId 26 combines a BSTR name, an int panel and a SeriesType enum value; it is the only
        /// member that takes SeriesType.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(26)]
        void EnumSeries([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.In] int Panel, [global::System.Runtime.InteropServices.In] SeriesType TypeOfSeries);

        /// <summary>
        /// DispId 27 takes no arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(27)]
        void DialogCancel();

        /// <summary>
        /// DispId 28 gives a BSTR name and two int panels; since arguments bind by position,
        /// FromPanel must stay before ToPanel on both the interface and its delegate.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(28)]
        void SeriesMoved([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.In] int FromPanel, [global::System.Runtime.InteropServices.In] int ToPanel);

        /// <summary>
        /// DispId 29 uses an ordinary positive id, unlike Click, which uses the reserved -600.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(29)]
        void DoubleClick();

        /// <summary>
        /// DispId 30 is the only member taking a StudyType enum value, and it comes first, ahead of
        /// the BSTR name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(30)]
        void UserDrawingComplete([global::System.Runtime.InteropServices.In] StudyType StudyType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name);

        /// <summary>
        /// DispId 31 passes one BSTR and returns void, so nothing a handler computes flows back
        /// through this call's signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(31)]
        void CustomIndicatorNeedData([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string IndicatorName);

        /// <summary>
        /// DispId 32 takes two BSTR names and a short Direction; the declaration bounds Direction
        /// only by the signed 16-bit range, -32768 to 32767.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(32)]
        void TrendLinePenetration([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string TrendLineName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string SeriesName, [global::System.Runtime.InteropServices.In] short Direction);

        /// <summary>
        /// DispId 33 is the highest positive id and the only member with a uint parameter. Its X
        /// and Y are shorts rather than ints, so they cover only -32768 to 32767 and carry no
        /// stdole pixel alias; zDelta is also a signed short and can be negative.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(33)]
        void MouseWheel([global::System.Runtime.InteropServices.In] uint nFlags, [global::System.Runtime.InteropServices.In] short zDelta, [global::System.Runtime.InteropServices.In] short X, [global::System.Runtime.InteropServices.In] short Y);
    }

    /// <summary>
    /// The delegates from here to the end are listed alphabetically rather than by DispId, and each
    /// one matches one interface method's parameter list type for type. ComVisible(false) keeps
    /// them out of what this assembly exposes to COM.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_ClickEventHandler();
    /// <summary>
    /// Matches DispId 31: one BSTR-marshaled string marked as input only.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_CustomIndicatorNeedDataEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string IndicatorName);
    /// <summary>
    /// Matches DispId 2: one BSTR string marked as input.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_DeleteSeriesEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name);
    /// <summary>
    /// Parameterless, matching DispId 27. It has the same empty signature as several other
    /// delegates here but remains a distinct type, so an instance of one cannot be assigned to a
    /// variable of another.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_DialogCancelEventHandler();
    /// <summary>
    /// Parameterless, matching DispId 29, not the four-argument ItemDoubleClick.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_DoubleClickEventHandler();
    /// <summary>
    /// Matches DispId 19: a BSTR name followed by an int identifier.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_EnumIndicatorEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string IndicatorName, [global::System.Runtime.InteropServices.In] int IndicatorID);
    /// <summary>
    /// Matches DispId 20, with the same string-then-int shape as the EnumIndicator delegate.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_EnumPriceStyleEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string PriceStyleName, [global::System.Runtime.InteropServices.In] int PriceStyleID);
    /// <summary>
    /// Matches DispId 26, including the SeriesType enum as the third parameter.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_EnumSeriesEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.In] int Panel, [global::System.Runtime.InteropServices.In] SeriesType TypeOfSeries);
    /// <summary>
    /// Parameterless, matching DispId 18.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_HideDialogEventHandler();
    /// <summary>
    /// This delegate and the next three share the four-parameter shape of DispIds 6 to 9; each
    /// corresponds to the interface method with the same suffix.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_ItemDoubleClickEventHandler([global::System.Runtime.InteropServices.In] ObjectType ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y);
    /// <summary>
    /// Matches DispId 7; ComAliasName on X and Y is kept here as metadata only.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_ItemLeftClickEventHandler([global::System.Runtime.InteropServices.In] ObjectType ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y);
    /// <summary>
    /// Matches DispId 9.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_ItemMouseMoveEventHandler([global::System.Runtime.InteropServices.In] ObjectType ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y);
    /// <summary>
    /// Matches DispId 6.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_ItemRightClickEventHandler([global::System.Runtime.InteropServices.In] ObjectType ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y);
    /// <summary>
    /// Parameterless, matching DispId 11.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_MouseEnterEventHandler();
    /// <summary>
    /// Parameterless, matching DispId 12.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_MouseExitEventHandler();
    /// <summary>
    /// Matches DispId 3: int X and Y with pixel aliases, then the int Record.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_MouseMoveEventHandler([global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")][global::System.Runtime.InteropServices.In] int X, [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")][global::System.Runtime.InteropServices.In] int Y, [global::System.Runtime.InteropServices.In] int Record);
    /// <summary>
    /// Matches DispId 33, with the uint flags and three shorts in the same order.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_MouseWheelEventHandler([global::System.Runtime.InteropServices.In] uint nFlags, [global::System.Runtime.InteropServices.In] short zDelta, [global::System.Runtime.InteropServices.In] short X, [global::System.Runtime.InteropServices.In] short Y);
    /// <summary>
    /// Matches DispId 23; the three shorts keep the signed reading described on the interface
    /// method.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_OnCharEventHandler([global::System.Runtime.InteropServices.In] short nChar, [global::System.Runtime.InteropServices.In] short nRepCnt, [global::System.Runtime.InteropServices.In] short nFlags);
    /// <summary>
    /// Matches DispId 10: one BSTR description.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_OnErrorEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Description);
    /// <summary>
    /// Matches DispId 25.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_OnKeyDownEventHandler([global::System.Runtime.InteropServices.In] short nChar, [global::System.Runtime.InteropServices.In] short nRepCnt, [global::System.Runtime.InteropServices.In] short nFlags);
    /// <summary>
    /// Matches DispId 24.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_OnKeyUpEventHandler([global::System.Runtime.InteropServices.In] short nChar, [global::System.Runtime.InteropServices.In] short nRepCnt, [global::System.Runtime.InteropServices.In] short nFlags);
    /// <summary>
    /// Parameterless, matching DispId 15.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_OnLButtonDownEventHandler();
    /// <summary>
    /// Parameterless, matching DispId 16.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_OnLButtonUpEventHandler();
    /// <summary>
    /// Parameterless, matching DispId 21.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_OnRButtonDownEventHandler();
    /// <summary>
    /// Parameterless, matching DispId 22.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_OnRButtonUpEventHandler();
    /// <summary>
    /// Matches DispId 4: a single int panel.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_PaintEventHandler([global::System.Runtime.InteropServices.In] int Panel);
    /// <summary>
    /// Parameterless, matching DispId 5.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_ScrollEventHandler();
    /// <summary>
    /// Matches DispId 1: a single BSTR name.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_SelectSeriesEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name);
    /// <summary>
    /// Matches DispId 28, keeping FromPanel before ToPanel.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_SeriesMovedEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.In] int FromPanel, [global::System.Runtime.InteropServices.In] int ToPanel);
    /// <summary>
    /// Parameterless, matching DispId 17.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_ShowDialogEventHandler();
    /// <summary>
    /// Parameterless, matching DispId 13.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_ShowInfoPanelEventHandler();
    /// <summary>
    /// Matches DispId 32: two BSTR names, then the short Direction.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_TrendLinePenetrationEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string TrendLineName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string SeriesName, [global::System.Runtime.InteropServices.In] short Direction);
    /// <summary>
    /// Matches DispId 30: StudyType first, then the BSTR name.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_UserDrawingCompleteEventHandler([global::System.Runtime.InteropServices.In] StudyType StudyType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string Name);
    /// <summary>
    /// Parameterless, matching DispId 14; with it, every interface member, Click at -600 included,
    /// has exactly one delegate.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DStockChartXEvents_ZoomEventHandler();

#pragma warning restore 1591
}
