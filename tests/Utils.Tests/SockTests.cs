/*
 * Tests the library's TCP and multicast UDP clients over real loopback sockets. One Listener class
 * implements both callback interfaces. It records the last payload as ASCII and sets an event,
 * which the test waits on for up to five seconds. The TCP test pairs the client with a framework
 * TcpListener, and the UDP tests send to a multicast group through the loopback interface. The
 * last test uses a listener that always throws, to show that datagrams keep being delivered
 * afterwards.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Pridedor.Liger.Utils.Sock;
using TcpClient = Pridedor.Liger.Utils.Sock.TcpClient;
using Xunit;

namespace Utils.Tests
{
    public class SockTests
    {
        private class Listener : ITcpClientListener, IUdpClientListener
        {
            /// <summary>
            /// Written in the callback and read by the test only after Got has been set.
            /// </summary>
            public string Received;
            public readonly ManualResetEvent Got = new ManualResetEvent(false);

            public void OnTcpReceive(object sender, byte[] data, int size)
            {
                Received = Encoding.ASCII.GetString(data, 0, size);
                Got.Set();
            }

            public void OnReceive(byte[] buffer, int size)
            {
                Received = Encoding.ASCII.GetString(buffer, 0, size);
                Got.Set();
            }
        }

        [Fact]
        public void TcpClientSendsAndReceivesTelegrams()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            var listener = new Listener();
            // Built with the listener, host, port and 1024 before connect is called; the server
            // accepts only afterwards.
            var client = new TcpClient(listener, "127.0.0.1", port, 1024);

            client.connect();
            // AcceptSocket blocks until the client's connection from the line above is taken off
            // the listener.
            using (Socket peer = server.AcceptSocket())
            {
                Assert.True(client.Connected);
                // sendMessage returns the number of bytes sent: 4 for PING.
                Assert.Equal(4, client.sendMessage(Encoding.ASCII.GetBytes("PING")));
                var buffer = new byte[4];
                // A single Receive into the 4-byte buffer is relied on to return all four bytes.
                peer.Receive(buffer);
                Assert.Equal("PING", Encoding.ASCII.GetString(buffer));

                peer.Send(Encoding.ASCII.GetBytes("PONG"));
                // The reply reaches the test only through OnTcpReceive setting Got, so the test
                // waits up to 5000 ms for it.
                Assert.True(listener.Got.WaitOne(5000));
                Assert.Equal("PONG", listener.Received);
            }
            client.disconnect();
            server.Stop();
            // Connected reads false once disconnect has run.
            Assert.False(client.Connected);
        }

        [Fact]
        public void UdpClientReceivesItsMulticastGroup()
        {
            IPAddress group = IPAddress.Parse("239.255.42.42");
            int port;
            // A throwaway socket bound to port 0 finds a currently free port. It is disposed
            // before the library client binds that port.
            using (var probe = new System.Net.Sockets.UdpClient(0))
            {
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
            var listener = new Listener();
            var client = new Pridedor.Liger.Utils.Sock.UdpClient(listener, group.ToString(), port);
            client.connect();

            // The sender joins the group on the loopback interface and sends there, so the
            // datagram goes over 127.0.0.1 only.
            using (var sender = new System.Net.Sockets.UdpClient())
            {
                sender.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(group, IPAddress.Loopback));
                sender.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
                // Sends the five ASCII bytes of QUOTE to the group address on the probed port.
                sender.Send(Encoding.ASCII.GetBytes("QUOTE"), 5, new IPEndPoint(group, port));
                Assert.True(listener.Got.WaitOne(5000));
            }
            Assert.Equal("QUOTE", listener.Received);
            client.disconnect();
        }

        private class ThrowingListener : IUdpClientListener
        {
            /// <summary>
            /// Interlocked keeps the count exact while the test thread reads it.
            /// </summary>
            public int Calls;
            public readonly ManualResetEvent Second = new ManualResetEvent(false);

            public void OnReceive(byte[] buffer, int size)
            {
                // Second is set on exactly the second call. Later calls only raise the count.
                if (Interlocked.Increment(ref Calls) == 2)
                {
                    Second.Set();
                }
                // Every call throws, including the one that sets Second.
                throw new System.InvalidOperationException("listener fails");
            }
        }

        [Fact]
        public void UdpClientKeepsReceivingAfterItsListenerThrows()
        {
            IPAddress group = IPAddress.Parse("239.255.42.43");
            int port;
            using (var probe = new System.Net.Sockets.UdpClient(0))
            {
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
            var listener = new ThrowingListener();
            var client = new Pridedor.Liger.Utils.Sock.UdpClient(listener, group.ToString(), port);
            client.connect();
            using (var sender = new System.Net.Sockets.UdpClient())
            {
                sender.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(group, IPAddress.Loopback));
                sender.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
                // Each datagram is sent again until the listener has been called twice: the first call throws.
                for (int i = 0; i < 20 && !listener.Second.WaitOne(0); i++)
                {
                    sender.Send(Encoding.ASCII.GetBytes("QUOTE"), 5, new IPEndPoint(group, port));
                    // At most 20 sends, each followed by a wait of up to 250 ms, so the loop ends
                    // after about five seconds or as soon as Second is set.
                    listener.Second.WaitOne(250);
                }
            }
            client.disconnect();
            // At least two calls proves that a datagram was delivered after the first exception.
            // The repeated sends may produce more.
            Assert.True(listener.Calls >= 2);
        }
    }
}
