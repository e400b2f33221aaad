using System;
using System.Net;
using System.Net.Sockets;

namespace Pridedor.Liger.Utils.Sock
{
    /// <summary>
    /// Udpでの受信処理クラスです
    /// </summary>
    public class UdpClient
    {
        protected Socket socket = null;
        protected IPEndPoint localEP;
        protected IUdpClientListener listener;
        protected int bufferSize;
        protected byte[] buffer;

        /// <summary>
        /// デフォルトコンストラクタを使用しないでください
        /// </summary>
        [Obsolete]
        public UdpClient()
        {
            throw new ArgumentException();
        }

        /// <summary>
        /// 指定したポートでインスタンスを生成する
        /// </summary>
        /// <param name="listener">リスナ</param>
        /// <param name="ipAddress">受付IPアドレス</param>
        /// <param name="port">ポート番号</param>
        public UdpClient(IUdpClientListener listener, string ipAddress, int port)
            : this(listener, ipAddress, port, 12400)
        {
        }

        /// <summary>
        /// 指定したポートとバッファサイズでインスタンスを生成する
        /// </summary>
        /// <param name="listener">リスナ</param>
        /// <param name="ipAddress">受付IPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="bufferSize">バッファサイズ</param>
        public UdpClient(IUdpClientListener listener, string ipAddress, int port, int bufferSize)
        {
            this.listener = listener;
            this.bufferSize = bufferSize;
            this.localEP = new IPEndPoint(IPAddress.Any, port);
            this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            this.socket.Bind(localEP);
            // IGMPパケットを送信する
            this.socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(IPAddress.Parse(ipAddress), IPAddress.Any));
        }
        
        /// <summary>
        /// 受付を開始する
        /// </summary>
        public void connect(){
            buffer = new byte[bufferSize];
            socket.BeginReceive(buffer, 0, bufferSize, 0, new AsyncCallback(ReceiveCallback), socket);
        }
        
        /// <summary>
        /// 切断する
        /// </summary>
        public void disconnect(){
            // Linux (unlike Windows) refuses to shut down an unconnected datagram socket.
            try { socket.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
            socket.Close();
        }

        /// <summary>
        /// 受信コールバック
        /// </summary>
        /// <param name="ar"></param>
        private void ReceiveCallback(IAsyncResult ar)
        {
            Socket sock = (Socket)ar.AsyncState;
            try
            {
                int nBytes = sock.EndReceive(ar);
                if (nBytes > 0)
                {
                    this.listener.OnReceive(this.buffer, nBytes);
                }
            }
            catch (Exception) { }
            // A listener's throw or one failed receive does not end the loop; only disconnect, which
            // closes the socket so that this call throws, does.
            try
            {
                sock.BeginReceive(this.buffer, 0, this.bufferSize, 0, new AsyncCallback(ReceiveCallback), sock);
            }
            catch (Exception) { }
        }
    }
}
