using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace LuaFrameWork.IPOperate
{
    /// <summary>
    /// Addresses of this machine's network interfaces.
    /// </summary>
    public static class IPOperation
    {
        /// <summary>
        /// The MAC address (as AA-BB-CC-DD-EE-FF) of the interface that holds the IPv4 address; empty
        /// when no interface holds it.
        /// </summary>
        public static string GetMac(string ip)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ip, out address))
            {
                return string.Empty;
            }
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation unicast in nic.GetIPProperties().UnicastAddresses)
                {
                    if (unicast.Address.AddressFamily == AddressFamily.InterNetwork && unicast.Address.Equals(address))
                    {
                        byte[] mac = nic.GetPhysicalAddress().GetAddressBytes();
                        string[] parts = new string[mac.Length];
                        for (int i = 0; i < mac.Length; i++)
                        {
                            parts[i] = mac[i].ToString("X2");
                        }
                        return string.Join("-", parts);
                    }
                }
            }
            return string.Empty;
        }
    }
}
