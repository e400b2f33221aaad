/*
 * Traces the route from this machine to an IPv4 address with Windows ICMP echo requests of rising
 * TTL, to decide whether client and server sit on one private network. Ping returns an ArrayList
 * of hop addresses separated by "," entries, starting with the local address. The trace stops at
 * the destination, at the first public hop, after ten seconds, or after TTL 254. IsLocalNetAddr
 * sorts each address into private or public, and leaving the private range clears the shared
 * ClientAndServerIsInOneNet flag.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Collections;

namespace LuaFrameWork.IPOperate
{
    public class ICMPPing
    {
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        [StructLayout(LayoutKind.Sequential)]
        private struct ICMP_OPTIONS
        {
            public byte Ttl;//生存时间 
            public byte Tos;//服务类型 
            public byte Flags;//IP头部标志 
            public byte OptionsSize;//IP任选项数据大小 
            public IntPtr OptionsData;//任选项数据缓冲区指针 
        }

        /// <summary>
        /// Receives one echo reply. Ping reads only Status and Address, and passes Marshal.SizeOf
        /// of this struct as the reply buffer size, so the 250-character inline Data field counts
        /// toward that size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct ICMP_ECHO_REPLY
        {
            public uint Address;
            public uint Status;
            public uint RoundTripTime;
            public ushort DataSize;
            public ushort Reserved;
            public IntPtr DataPtr;
            public ICMP_OPTIONS Options;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 250)]
            public string Data;
        }

        // Functions 
        [DllImport("icmp.dll", SetLastError = true)]
        private static extern IntPtr IcmpCreateFile();

        [DllImport("icmp.dll", SetLastError = true)]
        private static extern bool IcmpCloseHandle(IntPtr handle);

        [DllImport("icmp.dll", SetLastError = true)]
        private static extern int IcmpSendEcho(
            IntPtr icmpHandle,            // handle to Ip file
            int destinationAddress,       // IpAnyAddress in NWNL
            String requestData,            // buffer to send 
            int requestSize,              // length of data buffer to send 
            ref ICMP_OPTIONS requestOptions,     // IpOptionInformation
            ref ICMP_ECHO_REPLY replyBuffer,
            int replySize,                // length of reply buffer 
            int timeout                   // time to wait for reply 
            );

        /// <summary>
        /// Starts true, and Ping only ever writes false, so the flag stays false until the setter
        /// resets it. Volatile lets other threads see the latest value.
        /// </summary>
        private volatile bool m_ClientAndServerIsInOneNet = true;

        public bool ClientAndServerIsInOneNet
        {
            get { return m_ClientAndServerIsInOneNet; }
            set { m_ClientAndServerIsInOneNet = value; }
        }

        // Public method 
        public ArrayList Ping(IPAddress IP, String localIP)
        {

            IntPtr invalidHandleValue = IntPtr.Zero;
            // open an ICMP handle 
            IntPtr hIcmp = invalidHandleValue;


            int address;
            string sendData;
            // The list starts as the local address plus a separator, and each private hop appends
            // its address and another ",". RemoveLastComma trims a trailing separator on most
            // exits.
            ArrayList al = new ArrayList();
            al.Add(localIP);
            al.Add(",");
            // A public local address means no trace is sent and the result is just [localIP]. This
            // check runs before the try block, so its exceptions reach the caller.
            if (!IsLocalNetAddr(localIP))
            {
                log.Info("this computer is already in internet.");
                m_ClientAndServerIsInOneNet = false;
                RemoveLastComma(al);
                return al;
            }
            ICMP_OPTIONS options = new ICMP_OPTIONS();
            ICMP_ECHO_REPLY reply = new ICMP_ECHO_REPLY();
            DateTime beginT = DateTime.Now;
            TimeSpan ts = new TimeSpan();

            try
            {
                hIcmp = IcmpCreateFile();
                address = BitConverter.ToInt32(IP.GetAddressBytes(), 0);
                sendData = "x";
                for (Byte ttl = 1; ttl < 255; ttl++)
                {
                    ts = DateTime.Now - beginT;
                    // Ten-second budget for the whole trace, measured from before the handle was
                    // opened. When it runs out, the endpoints count as not on one network.
                    if (ts.TotalSeconds >= 10)
                    {
                        m_ClientAndServerIsInOneNet = false;
                        RemoveLastComma(al);
                        return al;
                    }
                    options.Ttl = ttl;
                    bool isok = false;
                    int nloop;
                    // Up to three attempts per hop, each waiting 300 ms. If no attempt returns
                    // status 0 or 11013, nothing is added and the next TTL is tried.
                    for (nloop = 0; nloop < 3; nloop++)
                    {
                        IcmpSendEcho(hIcmp, address, sendData, sendData.Length, ref options, ref reply, Marshal.SizeOf(reply), 300);
                        // Status 0 means the destination itself answered, so the trace ends after
                        // the trailing separator is trimmed.
                        if (reply.Status == 0)
                        {
                            isok = true;
                            break;
                        }
                        else if (reply.Status == 11013)
                        {
                            // On status 11013 the code takes reply.Address as the hop that
                            // answered and turns it back into dotted form.
                            IPAddress srcIP = new IPAddress(reply.Address);
                            string IPString = srcIP.ToString();
                            al.Add(IPString);
                            // The first public hop ends the trace with the flag cleared, and the
                            // list then ends with that address and no separator.
                            if (!IsLocalNetAddr(IPString))//判断是否为外网IP
                            {
                                m_ClientAndServerIsInOneNet = false;
                                log.InfoFormat("找到外网地址:{0}", IPString);
                                return al;
                            }
                            //find local net ip,add comma and go on
                            al.Add(",");
                            break;
                        }
                    }
                    if (isok)
                    {
                        RemoveLastComma(al);
                        log.InfoFormat("finished at {0}", ttl);
                        break;
                    }
                }
                return al;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Any exception, for example a null IP, yields an empty list rather than a partial
                // trace, and the finally block still closes the handle.
                return new ArrayList();
            }
            finally
            {
                // Close Echo Handle 
                if (hIcmp != invalidHandleValue)
                    IcmpCloseHandle(hIcmp);
            }
        }
        /// <summary>
        /// Removes the last element only when it is the "," separator. A list ending in an address,
        /// or an empty list, is left as is.
        /// </summary>
        private void RemoveLastComma(ArrayList ar)
        {
            if (ar.Count > 0 && ar[ar.Count - 1].ToString() == ",")
            {
                ar.RemoveAt(ar.Count - 1);
            }
        }
        ///   <summary>      
        ///   判断是否局域网地址   
        ///   </summary>      
        ///   <param   name="net_node_ip">网络节点IP地址字符串</param>      
        ///   <returns>true=局域网;false=互联网</returns>   
        ///      
        internal bool IsLocalNetAddr(string net_node_ip)
        {
            // Expects a dotted IPv4 string. The "10." test short-circuits, but any other input
            // shorter than seven characters throws from Substring.
            if ((net_node_ip.Substring(0, 3) == "10.") || (net_node_ip.Substring(0, 7) == "192.168"))
            {
                return true;
            }
            else if (net_node_ip.Substring(0, 4) == "172.")
            {
                string strr4 = net_node_ip.Substring(4).Split('.')[0];
                int ip4;
                if (Int32.TryParse(strr4, out ip4) && (ip4 >= 16) && (ip4 <= 31))
                {
                    return true;
                }
            }
            return false;
        }
    }

    class TestApp
    {
        public static void Main1(String[] args)
        {
            ICMPPing ping = new ICMPPing();
            IPAddress ip = IPAddress.Parse("203.0.113.137");
        }
    }
}
