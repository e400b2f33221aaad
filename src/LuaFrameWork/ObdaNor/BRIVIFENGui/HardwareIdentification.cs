using System.Net.NetworkInformation;

namespace ObdaNor.BRIVIFENGui
{
    /// <summary>
    /// 机器标识: the machine's ID sent with the log-in information, the address of its first
    /// network adapter that has one (empty when there is none).
    /// </summary>
    public static class HardwareIdentification
    {
        public static string GetHardwareId()
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                string address = adapter.GetPhysicalAddress().ToString();
                if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback && address.Trim('0').Length > 0)
                {
                    return address;
                }
            }
            return "";
        }
    }
}
