/*
 * Runs a TCP listener on a background thread that accepts clients on every IPv4 interface at the
 * given port and keeps one ClientSession per remote endpoint string. The listener thread loops: it
 * posts BeginAccept and then blocks on allDone until AcceptCallback signals, so only one accept is
 * pending at a time. AcceptCallback creates or reuses a session under sessionLock and subscribes
 * to its ClientShutDown event, whose handler drops the session from the dictionary. ShutDown stops
 * the loop, closes the listener, shuts down each session from a snapshot and clears
 * MessageHandler's query-to-session map.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace SMTcpServer.Server
{
    public class AsynTcpServer
    {
        /// <summary>
        /// Logger named after the declaring type, so entries from this class share one log
        /// category.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod()
                                                    .DeclaringType);

        /// <summary>
        /// record IP port
        /// </summary>
        private int IPPort;

        /// <summary>
        /// receive timeout
        /// </summary>
        private TimeSpan timeout;

        /// <summary>
        /// Server start state.
        /// </summary>
        private ServerState serverState;
        /// <summary>
        /// Created inside StartListening on the listener thread, so it stays null until that thread
        /// runs; ShutDown checks for null before closing it.
        /// </summary>
        private Socket listener;

        /// <summary>
        /// if is running.
        /// </summary>
        private bool running;

        /// <summary>
        /// accept listener thread
        /// </summary>
        private Thread listenerThread;

        /// <summary>
        /// the max client connetion number
        /// </summary>
        private readonly int MaxConnectionNumber = 10;
        /// <summary>
        /// someone accpet sign.
        /// </summary>
        private ManualResetEvent allDone = new ManualResetEvent(false);
        /// <summary>
        /// Keyed by the remote endpoint text (address and port). Accept callbacks run on pool
        /// threads and shutdown events can arrive at any time, so the code here touches it only
        /// under sessionLock.
        /// </summary>
        private Dictionary<string, ClientSession> clientSessionDic;
        /// <summary>
        /// Guards clientSessionDic in AcceptCallback, clientSession_ClientShutDown and the snapshot
        /// taken in ShutDown.
        /// </summary>
        private readonly object sessionLock = new object();

        public ServerState ServerState
        {
            get
            {
                return this.serverState;
            }
            set
            {
                this.serverState = value;
            }
        }
        public Dictionary<string, ClientSession> ClientSessionDic
        {
            get { return this.clientSessionDic; }
            set { this.clientSessionDic = value; }
        }

        /// <summary>
        /// To construction asynchronuous tcp server.
        /// </summary>
        /// <param name="IPPort">IP port number for tcp peer listen.</param>
        /// <param name="timeout">the timeout of socket peer</param>
        public AsynTcpServer(int IPPort, TimeSpan timeout)
        {
            this.IPPort = IPPort;
            this.timeout = timeout;
            init();
        }
        /// <summary>
        /// init variables
        /// </summary>
        private void init()
        {
            this.clientSessionDic = new Dictionary<string, ClientSession>();
        }

        /// <summary>
        /// start sync server
        /// </summary>
        public void Start()
        {
            // Set before the thread starts so the while loop in StartListening is entered on its
            // first check.
            this.running = true;
            ThreadStart threadStart = new ThreadStart(StartListening);
            this.listenerThread = new Thread(threadStart);
            // As a background thread it does not keep the process alive once foreground threads
            // end.
            this.listenerThread.IsBackground = true;
            this.listenerThread.Start();
            this.serverState = ServerState.Running;
        }

        /// <summary>
        /// To initial a new socket listener
        /// </summary>
        private void StartListening()
        {
            // IPAddress.Any with AddressFamily.InterNetwork accepts connections on all local IPv4
            // addresses.
            IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, IPPort);
            listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                ProtocolType.Tcp);

            try
            {
                listener.Bind(endPoint);
                // The value 10 is passed as the backlog of pending connections queued by the
                // socket.
                listener.Listen(MaxConnectionNumber);

                while (running)
                {
                    // Reset comes before BeginAccept so the WaitOne below blocks until this
                    // accept's callback, or ShutDown, calls Set.
                    allDone.Reset();
                    listener.BeginAccept(new AsyncCallback(AcceptCallback),
                        listener);

                    // When woken, the loop checks running again; after ShutDown clears it, the
                    // thread ends.
                    allDone.WaitOne();
                }
            }
            catch (Exception e)
            {
                // A Bind, Listen or BeginAccept exception ends the loop and the thread; it is only
                // logged.
                log.Error(e.ToString());
            }
        }

        /// <summary>
        /// This function will be called after TCP connected between server and client side.
        /// </summary>
        /// <param name="ar"></param>
        public void AcceptCallback(IAsyncResult ar)
        {
            // After shutdown, the callback returns at once and creates no session.
            if (!running)
            {
                return;
            }

            // Get the socket that handles the client request.
            Socket listener = (Socket)ar.AsyncState;

            try
            {
                //create a new client
                Socket clientSocket = listener.EndAccept(ar);
                // Signalled right after EndAccept so the listener thread can post the next accept
                // while this session is still being set up.
                allDone.Set();
                bool isNew;
                ClientSession clientSession;
                lock (this.sessionLock)
                {
                    // A reconnect from the same address and port finds the existing session
                    // instead of adding a duplicate key.
                    isNew = !this.clientSessionDic.TryGetValue(clientSocket.RemoteEndPoint.ToString(), out clientSession);
                    if (isNew)
                    {
                        clientSession = new ClientSession(clientSocket, this.timeout);
                        // Lets the session remove its own entry when it shuts down.
                        clientSession.ClientShutDown += new EventHandler(clientSession_ClientShutDown);
                        this.clientSessionDic.Add(clientSocket.RemoteEndPoint.ToString(), clientSession);
                    }
                }
                // Init runs outside the lock, so other accepts and removals are not blocked while
                // it runs.
                if (isNew)
                {
                    clientSession.Init();
                }
                else
                {
                    // Reuse path: the old connection is shut down, the new socket is swapped in,
                    // and the same session object is initialised again.
                    clientSession.ShutDown();
                    clientSession.ClientSocket = clientSocket;
                    clientSession.Init();
                }
            }
            catch (Exception e)
            {
                // Also signalled on failure, so the listener thread is not left waiting forever
                // and can post a new accept.
                allDone.Set();

                #region write Exception to log file

                log.Error(e.ToString());

                #endregion
            }
        }

        /// <summary>
        /// Raised by a ClientSession as it shuts down; it removes that session under the lock and
        /// does nothing if the key is already gone.
        /// </summary>
        void clientSession_ClientShutDown(object sender, EventArgs e)
        {
            ClientSession clientSession = (ClientSession)sender;
            lock (this.sessionLock)
            {
                if (this.clientSessionDic.ContainsKey(clientSession.IpPortString))
                {
                    this.clientSessionDic.Remove(clientSession.IpPortString);
                }
            }
        }

        /// <summary>
        /// close listener
        /// </summary>
        public void ShutDown()
        {
            if (listenerThread != null
                && listenerThread.IsAlive)
            {
                running = false;

                //set the manaulResetEvent  set to let listner thread end.
                listenerThread.Join(100);
                // Wakes the listener thread from WaitOne so that it sees running as false and
                // exits.
                allDone.Set();
                // Cleared so that a second ShutDown call skips this block.
                listenerThread = null;
            }

            if (listener != null)
            {
                if (listener.Connected)
                {
                    listener.Shutdown(SocketShutdown.Both);
                }
                // Socket.Close(int) waits up to that many seconds for queued data to be sent
                // before closing.
                listener.Close(100);
            }

            // Sessions are shut down from an array copy taken under the lock, so removals by
            // clientSession_ClientShutDown during the loop do not disturb the enumeration.
            ClientSession[] clientSessions;
            lock (this.sessionLock)
            {
                clientSessions = new ClientSession[this.clientSessionDic.Count];
                this.clientSessionDic.Values.CopyTo(clientSessions, 0);
            }
            foreach (var clientSession in clientSessions)
            {
                clientSession.ShutDown();
            }
            // Only the singleton's queryID-to-session map is cleared; its registered listeners
            // remain.
            MessageHandler.GetInstance().Reset();
            this.serverState = ServerState.ShutDown;
        }      
    }
}
