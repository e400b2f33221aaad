/*
 * TCP client that connects to one endpoint, sends byte arrays synchronously and receives through
 * an asynchronous BeginReceive loop. Incoming chunks are appended to a MemoryStream held in a
 * StateObject. When the socket reports no more bytes waiting, the collected bytes go to the
 * listener's OnTcpReceive as one batch and the stream is rewound. A zero-byte receive ends the
 * loop and closes the socket. connect must run before sendMessage, because connect creates the
 * socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using log4net;

namespace Pridedor.Liger.Utils.Sock
{
    /// <summary>
    /// テレグラム受信バッファを持つTcpClientです。
    /// 
    /// </summary>
    public class TcpClient
    {
        #region クラス変数

        /// <summary>
        /// Log4net
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
		
        /// <summary>
        ///  バッファサイズ
        /// </summary>
        private const int BUFFER_SIZE = 262144; //1024 * 256

        /// <summary>
        /// StateObject
        /// </summary>
        protected StateObject state;
        #endregion

        #region プロパティ

        /// <summary>
        /// 接続後の情報を回答します
        /// </summary>
        public bool Connected
        {
            get
            {
                try
                {
                    // Before connect runs, state.socket is null; the resulting exception is
                    // caught, so Connected reports false.
                    return state.socket.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        #endregion
        /// <summary>
        /// デフォルトコンストラクタを使用しないでください
        /// </summary>
        [Obsolete("use TcpClient(ITcpClientListener listener,string ipAddress, int port, int bufferSize)", true)]
        public TcpClient()
        {
            throw new ArgumentException();
        }

        /// <summary>
        /// 指定したポートで受信する
        /// </summary>
        /// <param name="listener">リスナ</param>
        /// <param name="ipAddress">受付IPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="bufferSize">バッファサイズ</param>
        public TcpClient(ITcpClientListener listener, string ipAddress, int port, int bufferSize)
        {
            this.state = new StateObject();
            // This is the remote endpoint that connect dials. IPAddress.Parse throws
            // FormatException for text that is not an IP address, so construction fails.
            state.localEP = new IPEndPoint(IPAddress.Parse(ipAddress), port);
            state.port = port;
            // state.bufferSize sets both the size of the receive buffer and the initial capacity
            // of the stream in connect.
            state.bufferSize = BUFFER_SIZE;
            state.listener = listener;
            // The client passes itself back to the listener so the listener can tell which client
            // a batch came from.
            state.sender = this;
        }
        /// <summary>
        /// 受付を開始する
        /// </summary> 
        public void connect()
        {
            //初期化
            state.buffer = new byte[state.bufferSize];
            // The stream starts with this capacity and grows if a batch is larger.
            state.stream = new MemoryStream(state.bufferSize);
            state.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            state.streamsize = 0;
            // Connect blocks until the connection is made or throws. Receiving starts only after
            // it succeeds.
            state.socket.Connect(state.localEP);
            
            # region SocketBufferSize

            try
            {
                // A failure to enlarge the OS receive buffer is logged and ignored, so the
                // connection still works with the default buffer size.
                state.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, BUFFER_SIZE);
                log.DebugFormat("ReceiveBuffer set : {0}", state.socket.GetSocketOption(SocketOptionLevel.Socket,
                    SocketOptionName.ReceiveBuffer));
            }
            catch (Exception e)
            {
                log.Error("受付バッファサイズ設定エラー",e);
            }
            #endregion

            //受付開始
            state.socket.BeginReceive(state.buffer, 0, state.bufferSize, 0, new AsyncCallback(ReceiveCallback), state);
        }
        /// <summary>
        /// テレグラムの送信を行います。
        /// </summary>
        /// <param name="message">送信テレグラム</param>
        /// <returns>送信バイト数</returns>
        public int sendMessage(byte[] message)
        {
            int nSent = 0;

            
            try
            {
                // Send blocks and returns the number of bytes the socket accepted.
                nSent = state.socket.Send(message);
                if (log.IsDebugEnabled)
                {
                    try
                    {
                        log.DebugFormat("[送信正常終了]:[{0}:{1}]{2}", state.localEP.Address, state.localEP.Port, ConvertUtil.ByteArrayToString(message));
                    }
                    catch (ArgumentException)
                    {
                        // Reached when ByteArrayToString throws ArgumentException. The log then
                        // falls back to formatting the array object itself.
                        log.DebugFormat("[送信正常終了]:[{0}:{1}]{2}", state.localEP.Address, state.localEP.Port, message);
                    }
                }
            }
            catch (Exception e)
            {
                if (log.IsDebugEnabled)
                {
                    try
                    {
                        log.DebugFormat("[送信エラー]:[{0}:{1}]{2}", state.localEP.Address, state.localEP.Port, ConvertUtil.ByteArrayToString(message));
                    }
                    catch (ArgumentException)
                    {
                        log.DebugFormat("[送信エラー]:[{0}:{1}]{2}", state.localEP.Address, state.localEP.Port, message);
                    }
                }
                // After logging, the exception goes on to the caller, so a failed send is never
                // reported as a count of 0.
                throw e;
            }
            return nSent;
        }

        /// <summary>
        /// 切断する
        /// </summary>
        public void disconnect()
        {
            try
            {
                // Errors from shutting down or closing, for example on a socket that never
                // connected, are ignored.
                state.socket.Shutdown(SocketShutdown.Both);
                state.socket.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 受信コールバック
        /// </summary>
        /// <param name="ar"></param>
        protected static void ReceiveCallback(IAsyncResult ar)
	    {
         
            // The callback is static, so all of its state arrives through AsyncState.
            StateObject state = (StateObject)ar.AsyncState;
            try
            {	// EndReceiveメソッドの呼び出し
				// EndReceive throws once the socket has been closed, for example by disconnect.
				// The outer catch swallows that exception and no new receive is started, which
				// ends the loop.
				int count = state.socket.EndReceive(ar);
				// 接続先ソケットが書き込みを行った場合
				if(count > 0)
				{
					state.stream.Write(state.buffer, 0, count);
                    state.streamsize += count;
				}
                
                // Available == 0 marks the end of a batch: every byte that has arrived so far is
                // delivered together, whether it is several sends or part of one. For example,
                // 3000 bytes arriving as 1460 and then 1540, with nothing more waiting, are
                // delivered as one call with a size of 3000.
                if (state.socket.Available == 0 && state.streamsize > 0)
                {
                    try
                    {
                        // Exceptions thrown by the listener are swallowed so that one failing
                        // batch does not stop receiving.
                        state.listener.OnTcpReceive(state.sender, state.stream.ToArray(), state.streamsize);
                    }
                    catch (Exception)
                    {
                    } 
                    try
                    {
                        // Rewinding makes the next batch write from the start of the stream
                        // instead of after the previous one.
                        state.stream.Seek(0, SeekOrigin.Begin);
                        state.streamsize = 0;
                    }
                    catch (Exception)
                    {
                        //書いて理由が不明の例外だった場合は処理を中断
                        return;
                    }
                }
				if(count > 0)
				{
					// The next receive starts only after this batch has been handled, so callbacks
					// for one client never run at the same time.
					state.socket.BeginReceive(state.buffer,0,state.bufferSize,0, new AsyncCallback(ReceiveCallback), state);
				}
				else
				{
					try
					{
						// A count of 0 means the peer closed its side. The socket is shut down and
						// no further receive is posted.
						state.socket.Shutdown(SocketShutdown.Both);
						state.socket.Close();
                        log.ErrorFormat("Socketが切断されました{0}:{1}", state.localEP.Address, state.port);
					}
					catch{}
					return; // ストリームが終了した場合
				}
	    	}
            catch(Exception) {

            }
     	}
        #region ClassDecriptionSTATE
        /// <summary>
        /// TCP受信時の状態遷移を保持するクラスです
        /// </summary>
        protected class StateObject
        {
            /// <summary>
            /// One StateObject is shared by the client and its receive callbacks. The buffer is
            /// reused for every receive, and the stream collects bytes until they are handed to the
            /// listener.
            /// </summary>
            public Socket socket;
            public IPEndPoint localEP;
            public int port;
            public int bufferSize;
            public byte[] buffer;
            public MemoryStream stream;
            public int streamsize;
            public ITcpClientListener listener;
            public Object sender;
        };
        #endregion
    }
}
