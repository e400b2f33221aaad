/*
 * Enumerates two icon sizes as unsigned values: Large is zero and Small is one.
 */
namespace ZentaTix.Windows.Framework.Utility
{
	public enum IconSize : uint
	{
		Large = 0x0,
		Small = 0x1
	}
}
