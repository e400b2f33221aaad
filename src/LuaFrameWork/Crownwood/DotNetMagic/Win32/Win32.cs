/*
 * Groups Win32 constant values into enums for window z-order, system commands, visual-style theme
 * parts and states, mouse tracking and layered windows. They hold no logic, and the flag sets such
 * as TrackerEventFlags and UpdateLayeredWindowsFlags combine with bitwise OR.
 */
namespace Crownwood.DotNetMagic.Win32
{
  internal enum SPIWinINIFlags
  {
    SPIF_UPDATEINIFILE = 1,
    SPIF_SENDWININICHANGE = 2,
    /// <summary>
    /// Alias of SPIF_SENDWININICHANGE: both names hold 2, so they compare equal and are
    /// interchangeable.
    /// </summary>
    SPIF_SENDCHANGE = SPIF_SENDWININICHANGE, // 0x00000002
  }

  internal enum SetWindowPosZ
  {
    HWND_TOP = 0,
    HWND_BOTTOM = 1,
    HWND_TOPMOST = -1, // 0xFFFFFFFF
    HWND_NOTOPMOST = -2, // 0xFFFFFFFE
  }

  public enum SysCommand
  {
    SC_MINIMIZE = 0xF020, // 0x0000F020
    SC_MAXIMIZE = 0xF030, // 0x0000F030
    SC_CLOSE = 0xF060, // 0x0000F060
    SC_RESTORE = 0xF120, // 0x0000F120
  }

  internal enum THEMESIZE
  {
    TS_MIN = 0,
    TS_TRUE = 1,
    TS_DRAW = 2,
  }

  internal enum ThemeButtonPart
  {
    PushButton = 1,
    RadioButton = 2,
    Checkbox = 3,
    Groupbox = 4,
    UserButton = 5,
  }

  internal enum ThemeTreeViewGlyphState
  {
    Closed = 1,
    Open = 2,
  }

  internal enum ThemeTreeViewItemState
  {
    Normal = 1,
    Hot = 2,
    Selected = 3,
    Disabled = 4,
    SelectedNotFocus = 5,
  }

  internal enum ThemeTreeViewPart
  {
    TreeItem = 1,
    Glyph = 2,
    Branch = 3,
  }

  internal enum TrackerEventFlags : uint
  {
    TME_HOVER = 1,
    TME_NONCLIENT = 16, // 0x00000010
    TME_LEAVE = 2,
    TME_QUERY = 1073741824, // 0x40000000
    /// <summary>
    /// 2147483648 does not fit in int, which is why this enum is backed by uint.
    /// </summary>
    TME_CANCEL = 2147483648, // 0x80000000
  }

  internal enum UpdateLayeredWindowsFlags
  {
    ULW_COLORKEY = 1,
    ULW_ALPHA = 2,
    ULW_OPAQUE = 4,
  }
}
