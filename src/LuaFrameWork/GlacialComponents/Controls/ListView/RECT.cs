using System.Runtime.InteropServices;
using System.Drawing;

namespace GlacialComponents.Controls.ListView
{
	//+---------------------
	//
	//	Structure:	RECT
	//
	//  Synopsis:	describes a rectangle
	//
	//----------------------
	[StructLayout(LayoutKind.Explicit)]
	internal struct RECT
	{
		/// <summary>
		/// Four 32-bit ints at offsets 0, 4, 8 and 12 give a 16-byte layout matching the Win32 RECT
		/// used in interop.
		/// </summary>
		[FieldOffset(0)]
		//! Left position of the rect
		public int Left;
		[FieldOffset(4)]
		//! Top position of the rect
		public int Top;
		[FieldOffset(8)]
		//! Right position of the rect
		public int Right;
		[FieldOffset(12)]
		//! Bottom position of the rect
		public int Bottom;

		//+-------------------------------------------------------------------------
		//
		//  Method:     RECT
		//
		//  Synopsis:   Construct a RECT.
		//
		//--------------------------------------------------------------------------
		public RECT(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		/// <summary>
		/// Right and Bottom are edges, not sizes. A Rectangle at (10, 20) sized 30 by 40 gives
		/// Right 40 and Bottom 60.
		/// </summary>
		public RECT(Rectangle rect) 
		{
			Left = rect.Left;
			Top = rect.Top;
			Right = rect.Right;
			Bottom = rect.Bottom;

		}

		public Rectangle ToRectangle() 
		{
			return new Rectangle(Left, Top, Right - Left, Bottom - Top);
		}

	}

}
