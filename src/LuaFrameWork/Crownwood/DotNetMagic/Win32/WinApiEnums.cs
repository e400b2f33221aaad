/*
 * Win32 constant groups as typed enums so interop calls can pass them by name: system-parameter
 * update flags, system-menu commands, visual-style part and state numbers, mouse-tracking flags,
 * layered-window update flags and window Z-order placements.
 */
namespace Crownwood.DotNetMagic.Win32
{
	internal enum SPIWinINIFlags : int
	{
		SPIF_UPDATEINIFILE	 = 0x01,
		SPIF_SENDWININICHANGE= 0x02,
		/// <summary>
		/// Shares 0x02 with SPIF_SENDWININICHANGE, so turning 0x02 back into a name yields only one
		/// of the two.
		/// </summary>
		SPIF_SENDCHANGE		 = 0x02,
	}

	public enum SysCommand : int
	{
		SC_MINIMIZE = 0xF020,
		SC_MAXIMIZE = 0xF030,
        SC_CLOSE = 0xF060,
        SC_RESTORE = 0xF120,
	}

	internal enum ThemeButtonPart : int
	{
		PushButton			= 1,
		RadioButton			= 2,
		Checkbox			= 3,
		Groupbox			= 4,
		UserButton			= 5
			
	}

	internal enum ThemeTreeViewPart : int
	{
		TreeItem			= 1,
		Glyph				= 2,
		Branch				= 3
	}

	internal enum ThemeTreeViewGlyphState : int
	{
		Closed				= 1,
		Open				= 2
	}

	internal enum ThemeTreeViewItemState : int
	{
		Normal				= 1,
		Hot					= 2,
		Selected			= 3,
		Disabled			= 4,
		SelectedNotFocus	= 5
	}

	internal enum THEMESIZE : int
	{
		TS_MIN				= 0,
		TS_TRUE				= 1,
		TS_DRAW				= 2
	}

	/// <summary>
	/// Backed by uint because TME_CANCEL, 0x80000000, does not fit in a signed int.
	/// </summary>
	internal enum TrackerEventFlags : uint
	{
		TME_HOVER	  = 0x00000001,
		TME_LEAVE	  = 0x00000002,
		TME_NONCLIENT = 0x00000010,
		TME_QUERY	  = 0x40000000,
		TME_CANCEL	  = 0x80000000
	}
		
	internal enum UpdateLayeredWindowsFlags : int
	{
		ULW_COLORKEY		= 1,
		ULW_ALPHA			= 2,
		ULW_OPAQUE			= 4
	}
	
	internal enum SetWindowPosZ : int
	{
		HWND_TOP			= 0,
		HWND_BOTTOM			= 1,
		HWND_TOPMOST		= -1,
		HWND_NOTOPMOST		= -2
	}
}
