using System;
using System.Runtime.InteropServices;

namespace StrategyStudio.Common
{
	//c# version of structure for constants used with the WM_COPYDATA windows message
	// used in SendMessage operations
	[StructLayout(LayoutKind.Sequential)]
	public struct COPYDATASTRUCT
	{
		public IntPtr dwData;
		public int cbData;
		public IntPtr lpData;
	}

	/// <summary>
	/// Without StructLayout it still marshals sequentially, the C# default for structs, matching
	/// COPYDATASTRUCT.
	/// </summary>
	public struct COPYDATASTRUCT2
	{
		public IntPtr dwData;
		public int cbData;
		public IntPtr lpData;
	}

    public enum ChangeWindowMessageFilterFlags : uint
    {
        Add = 1,
        Remove = 2,
    }
}
