/*
 * Copies a managed string into a null-terminated ANSI buffer on the unmanaged heap, which the
 * caller must free with Marshal.FreeHGlobal.
 */
using System.Runtime.InteropServices;
namespace LuaCLI
{
	internal class DataTypeConvertor
	{
		public unsafe static sbyte* GetConstStr(string @string)
		{
			sbyte* result;
			sbyte* ptr = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(@string);
			sbyte* value = ptr;
			result = value;
			return result;
		}
	}
}
