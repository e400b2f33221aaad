/*
 * Enumerates member roles by ownership, where zero means Unassigned.
 */
namespace ZentaTix.Windows.Framework.Utility
{
	public enum EnumMemberType
	{
		Unassigned = 0,
		PreviousOwner = 1,
		CurrentOwner = 2,
		Submitter = 3,				

	}
}
