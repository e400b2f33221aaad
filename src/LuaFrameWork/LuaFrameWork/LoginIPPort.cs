/*
 * Host address with a plain port and an SSL port; unset fields default to null and 0.
 */
namespace LuaFrameWork
{
    public struct LoginIPPort
    {
        public string HostIp;

        public int HostPort;

        public int SSLPort;
    }
}
