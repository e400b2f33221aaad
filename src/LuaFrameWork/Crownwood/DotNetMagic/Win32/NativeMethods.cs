/*
 * Groups Win32 constants as typed enums for native interop: system cursor IDs for LoadCursor,
 * alpha blend settings, CombineRgn modes, WM_MOUSEACTIVATE results, PeekMessage options, GetDCEx
 * flags and RedrawWindow flags. The two [Flags] enums may be OR-ed together, while the rest hold
 * single choices.
 */
using System;
using System.Windows.Forms;


namespace Crownwood.DotNetMagic.Win32
{
    /// <summary>
    /// Backed by uint to match the native resource ID values, which begin at 32512 for the arrow.
    /// </summary>
    internal enum Cursors : uint
    {
        IDC_ARROW = 32512,
        IDC_IBEAM = 32513,
        IDC_WAIT = 32514,
        IDC_CROSS = 32515,
        IDC_UPARROW = 32516,
        IDC_SIZE = 32640,
        IDC_ICON = 32641,
        IDC_SIZENWSE = 32642,
        IDC_SIZENESW = 32643,
        IDC_SIZEWE = 32644,
        IDC_SIZENS = 32645,
        IDC_SIZEALL = 32646,
        IDC_NO = 32648,
        IDC_HAND = 32649,
        IDC_APPSTARTING = 32650,
        IDC_HELP = 32651
    }
    internal enum AlphaFlags : byte
    {
        AC_SRC_OVER = 0x00,
        AC_SRC_ALPHA = 0x01
    }
    internal enum CombineFlags
    {
        RGN_AND = 1,
        RGN_OR = 2,
        RGN_XOR = 3,
        RGN_DIFF = 4,
        RGN_COPY = 5
    }
    internal enum MouseActivateFlags
    {
        MA_ACTIVATE = 1,
        MA_ACTIVATEANDEAT = 2,
        MA_NOACTIVATE = 3,
        MA_NOACTIVATEANDEAT = 4
    }
    internal enum PeekMessageFlags
    {
        PM_NOREMOVE = 0,
        PM_REMOVE = 1,
        PM_NOYIELD = 2
    }

    /// <summary>
    /// Bit values, so a combination such as DCX_WINDOW | DCX_CACHE gives 0x3.
    /// </summary>
    [Flags]
    internal enum DCX
    {
        DCX_WINDOW = 0x00000001,
        DCX_CACHE = 0x00000002,
        DCX_CLIPSIBLINGS = 0x00000010,
        DCX_INTERSECTRGN = 0x00000080
    }

    [Flags]
    internal enum RedrawWindow
    {
        RDW_INVALIDATE = 0x00000001,
        RDW_UPDATENOW = 0x00000100,
        RDW_FRAME = 0x00000400
    }

}
