/*
 * Two event kinds: a request (0) and the reply to a request (1).
 */
namespace LuaFrameWork
{
	public enum EventEnum
	{
		RequestEvent = 0,
		RequestReplyEvent
	}
}
