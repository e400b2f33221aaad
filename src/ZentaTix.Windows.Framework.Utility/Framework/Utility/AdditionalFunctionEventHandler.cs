/*
 * Declares a delegate for handlers that take a sender and AdditionalFunctionEventArgs.
 */
namespace ZentaTix.Framework.Utility
{
	public delegate void AdditionalFunctionEventHandler (object sender, AdditionalFunctionEventArgs e);
}
