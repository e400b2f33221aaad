using System;

namespace ZentaTix.Framework.Utility
{
	/// <summary>
	/// Event data of AdditionalFunctionEventHandler; no handler in these files reads a member.
	/// </summary>
	public class AdditionalFunctionEventArgs : EventArgs
	{
	}
}
