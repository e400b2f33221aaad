/*
 * Serves one connected TCP client on two background threads. The receive thread chains async reads
 * to collect a 60-byte header and then ContentLength body bytes, wraps them in a MessageInfo, and
 * passes it to MessageHandler and PacketArrival before it reads the next message. Replies build
 * their header in the shared tempMessageHead, split bodies larger than MaxContentLength into
 * numbered chunks, and queue header-plus-body arrays under sendLock. The send thread drains that
 * queue one BeginSend at a time. A timer, reset by received headers, sends and heartbeats, calls
 * ShutDown after a full idle timeout. Init must run before any reply or heartbeat, since it
 * creates the objects they use.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using SMTcpServer.Server.Events;
using log4net;
using System.Reflection;
using SMTcpServer.Properties;
using System.Collections;

namespace SMTcpServer.Server
{
    public class ClientSession
    {
        /// <summary>
        /// 报文头长度
        /// </summary>
        private const int MessageHeadLength = 60;
        /// <summary>
        /// 消息发送锁
        /// </summary>
        private object sendLock = new object();

        /// <summary>
        /// logHelper
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(
          MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Remote endpoint text, taken from the socket in the constructor.
        /// </summary>
        private string ipPortString;
        /// <summary>
        /// Used by both threads and closed by ShutDown; the loops check Connected before each
        /// receive or send.
        /// </summary>
        private Socket clientSocket;
        /// <summary>
        /// 发送消息队列
        /// </summary>
        private Queue<byte[]> sendQueue = new Queue<byte[]>();
        /// <summary>
        /// The send loop fills this from sendQueue under sendLock and then empties it outside the
        /// lock, so queueing a reply never waits for a network send; apart from ShutDown clearing
        /// it, only the send loop touches it.
        /// </summary>
        private Queue<byte[]> sendQueueTemp = new Queue<byte[]>();

        /// <summary>
        /// 订阅信息字典
        /// </summary>
        private Dictionary<ulong, MessageInfo> messageInfoDic = new Dictionary<ulong, MessageInfo>();
        /// <summary>
        /// 订阅请求ID对应的请求信息
        /// </summary>
        private Dictionary<int, MessageInfo> queryInfoDic = new Dictionary<int, MessageInfo>();
        /// <summary>
        /// 临时订阅信息字典
        /// </summary>
        private Dictionary<uint, MessageInfo> tempMessageDic = new Dictionary<uint, MessageInfo>();

        /// <summary>
        /// Runs StartReceiving; ShutDown waits up to 100 ms for it and then sets the field to null.
        /// </summary>
        private Thread receiveMsgThread;
        /// <summary>
        /// Runs StartSending; ShutDown waits up to 100 ms for it and then sets the field to null.
        /// </summary>
        private Thread sendMsgThread;

        /// <summary>
        /// SendCallback sets this on success and on failure; StartSending resets it before each
        /// BeginSend and waits on it, so at most one send is outstanding.
        /// </summary>
        private ManualResetEvent sendDone =
            new ManualResetEvent(false);

        /// <summary>
        /// Idle limit, used as both the timer's due time and its period, and restored on every
        /// reset.
        /// </summary>
        private TimeSpan timeout;
        private TimeSpan duetime;
        /// <summary>
        /// Created in Init; its callback runs on a thread-pool thread and calls ShutDown.
        /// </summary>
        private Timer heartbeatTimer;

        //数据处理线程的运行标志
        private bool running;

        #region 变量化new对象

        /// <summary>
        /// 拼接字符串使用
        /// </summary>
        private StringBuilder stringBuilder = new StringBuilder();
        /// <summary>
        /// Holds the header bytes of the last send, a new array from Tools.MessageHeadToBytes.
        /// </summary>
        private byte[] tempMsgHeadBytes = new byte[MessageHeadLength];
        /// <summary>
        /// 临时报文头
        /// </summary>
        private MessageHead tempMessageHead;
        /// <summary>
        /// 接收数据使用的StateObject
        /// </summary>
        private StateObject receiveState;
        /// <summary>
        /// Full-size chunk buffer for sendMsg, made on first use with MaxContentLength bytes; it
        /// can be reused because sendSubMessage copies each chunk into a new array before queueing
        /// it.
        /// </summary>
        private byte[] tempMsgMaxBodyBytes;
        #endregion

        #region 客户端关闭事件

        /// <summary>
        /// Raised for each complete message after MessageHandler.ResolveMessage has seen it, on the
        /// receive callback's thread.
        /// </summary>
        public event MessageArrivedEventHandler PacketArrival;
        /// <summary>
        /// Raised when a packet is queued, with the exact header-plus-body bytes, before the send
        /// thread has sent them.
        /// </summary>
        public event SendMessageEventHandler SendMessage;

        /// <summary>
        /// Raised by the first ShutDown call only, before the threads are stopped and the socket is
        /// closed.
        /// </summary>
        public event EventHandler ClientShutDown;

        #endregion

        #region 属性

        public Socket ClientSocket
        {
            get { return clientSocket; }
            set { clientSocket = value; }
        }

        public string IpPortString
        {
            get { return ipPortString; }
            set { ipPortString = value; }
        }


        /// <summary>
        /// Maps a request ID to its original request; replyOutEvent and SendErrorMessage look
        /// requests up here, and ShutDown cancels a subscription for each key before clearing it.
        /// </summary>
        public Dictionary<int, MessageInfo> QueryInfoDic
        {
            get { return queryInfoDic; }
            set { queryInfoDic = value; }
        }
        public Dictionary<ulong, MessageInfo> MessageInfoDic
        {
            get { return messageInfoDic; }
            set { messageInfoDic = value; }
        }


        public Dictionary<uint, MessageInfo> TempMessageDic
        {
            get { return tempMessageDic; }
            set { tempMessageDic = value; }
        }

        #endregion

        /// <summary>
        /// Only stores the socket and the idle limit and reads the remote endpoint text; no thread
        /// or timer starts until Init.
        /// </summary>
        public ClientSession(Socket clientSocket, TimeSpan timeout)
        {
            this.clientSocket = clientSocket;
            ipPortString = clientSocket.RemoteEndPoint.ToString();
            this.timeout = timeout;
        }

        /// <summary>
        /// 初始化数据处理线程
        /// </summary>
        public void Init()
        {
            // Both loops run while this is true; ShutDown clears it under sendLock.
            running = true;

            //连接、发送、接收成功状态
            ManualResetEvent connectDone = new ManualResetEvent(false);
            ManualResetEvent sendDone = new ManualResetEvent(false);
            ManualResetEvent receiveDone = new ManualResetEvent(false);

            // One header object reused for every reply and error header this session sends.
            tempMessageHead = new MessageHead();
            // One receive state reused for every message; its counters and header are reset
            // between messages.
            receiveState = new StateObject();
            receiveState.connectDone = connectDone;
            receiveState.sendDone = sendDone;
            receiveState.receiveDone = receiveDone;
            receiveState.workSocket = clientSocket;

            // The timer first fires after one timeout and then every timeout; any receive, send or
            // heartbeat resets it, so it only fires after a full idle period. It is made
            // before the threads start, because their first receive already resets it.
            heartbeatTimer = new Timer(new TimerCallback(heartbeatTimerCallback), null, timeout, timeout);

            // Background threads do not keep the process alive on their own.
            receiveMsgThread = new Thread(StartReceiving);
            receiveMsgThread.IsBackground = true;
            receiveMsgThread.Start();

            sendMsgThread = new Thread(StartSending);
            sendMsgThread.IsBackground = true;
            sendMsgThread.Start();
        }

        /// <summary>
        /// Reached only after a full timeout with no reset; ShutDown's guard makes any later call
        /// return at once.
        /// </summary>
        private void heartbeatTimerCallback(object obj)
        {
            ShutDown();
        }

        /// <summary>
        /// 处理心跳请求
        /// </summary>
        /// <param name="msgInfo"></param>
        public void DealHeartBeat(MessageInfo msgInfo)
        {
            // Restarts the idle period before queueing the reply, which echoes the heartbeat's
            // query number with command 401.
            heartbeatTimer.Change(timeout, timeout);
            replyHeartbeat(msgInfo);
        }

        #region 接收报文

        /// <summary>
        /// 接收报文
        /// </summary>
        private void StartReceiving()
        {
            // Each pass starts one message read and blocks on receiveDone until the callbacks have
            // finished a header and body or hit an error, so callbacks for two messages never
            // overlap.
            while (running)
            {
                // While the socket is missing or disconnected, the loop polls every 50 ms until
                // running turns false.
                if (clientSocket != null && clientSocket.Connected)
                {
                    // Reset first so that a Set left over from the previous message cannot release
                    // WaitOne early; receivedBufferSize then counts header bytes from zero.
                    receiveState.receiveDone.Reset();
                    receiveState.receivedBufferSize = 0;
                    try
                    {
                        // Asks for a whole header, but a TCP read may return fewer bytes;
                        // ReceiveHeadCallback keeps reading until 60 have arrived.
                        clientSocket.BeginReceive(receiveState.tempheadBuffer, 0, MessageHeadLength,
                                                  SocketFlags.None, ReceiveHeadCallback,
                                                  receiveState);
                    }
                    catch (Exception ex)
                    {
                        log.Error("ClientSession.StartReceiving", ex);
                        ShutDown();
                    }
                    // Released by a callback or by ShutDown.
                    receiveState.receiveDone.WaitOne();
                }
                else
                {
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Each read lands at offset 0 of tempheadBuffer and is copied into headBuffer at the
        /// running total minus the bytes just read. E.g. reads of 40 and then 20 bytes copy to
        /// offsets 0 and 40. At 60 bytes the header is parsed and the body read begins, or a
        /// body-less message is dispatched here.
        /// </summary>
        private void ReceiveHeadCallback(IAsyncResult ar)
        {
            StateObject receiveStateObject = (StateObject)ar.AsyncState;
            try
            {
                Socket tempSocket = receiveStateObject.workSocket;
                // Returns without setting receiveDone, so StartReceiving stays blocked until
                // ShutDown sets it.
                if (!tempSocket.Connected)
                {
                    return;
                }
                SocketError socketError;
                // This overload reports socket errors in socketError rather than throwing; on an
                // error the state is flagged and the loop is released to start a fresh header
                // read.
                int bytesRead = tempSocket.EndReceive(ar, out socketError);
                if (socketError != SocketError.Success)
                {
                    receiveStateObject.hasError = true;
                    receiveStateObject.receiveDone.Set();
                    return;
                }
                if (bytesRead > 0)
                {
                    // Header bytes restart the idle period; body reads do not.
                    heartbeatTimer.Change(timeout, timeout);
                    receiveStateObject.receivedBufferSize += bytesRead;
                    if (receiveStateObject.receivedBufferSize < MessageHeadLength)
                    {
                        Array.Copy(receiveStateObject.tempheadBuffer, 0, receiveStateObject.headBuffer,
                                    receiveStateObject.receivedBufferSize - bytesRead, bytesRead);
                        tempSocket.BeginReceive(receiveStateObject.tempheadBuffer, 0,
                                                MessageHeadLength - receiveStateObject.receivedBufferSize,
                                                SocketFlags.None, ReceiveHeadCallback,
                                                receiveStateObject);
                    }
                    else
                    {
                        Array.Copy(receiveStateObject.tempheadBuffer, 0, receiveStateObject.headBuffer,
                                receiveStateObject.receivedBufferSize - bytesRead, bytesRead);

                        // GetMessageHead returns null unless headBuffer's length is exactly 60,
                        // and a null here throws on the next access, which the catch turns into a
                        // shutdown.
                        MessageHead messageHead = Tools.GetMessageHead(receiveStateObject.headBuffer);
                        // From here on, receivedBufferSize counts body bytes.
                        receiveStateObject.receivedBufferSize = 0;
                        receiveStateObject.messageHead = messageHead;
                        // Bodies above MaxContentLength (10000 bytes) end the session, which caps
                        // the body buffers allocated below.
                        if (messageHead.ContentLength > DataTCPUtil.MaxContentLength)
                        {
                            log.Error("ClientSession.ReceiveHeadCallback: ContentLength " + messageHead.ContentLength
                                      + " exceeds " + DataTCPUtil.MaxContentLength);
                            receiveStateObject.receiveDone.Set();
                            ShutDown();
                            return;
                        }
                        if (messageHead.ContentLength > 0)
                        {
                            // Body buffers persist between messages and grow only for a longer
                            // body. E.g. after a 500-byte body, a 300-byte body reuses them and
                            // only its first 300 bytes are decoded.
                            if (receiveStateObject.bodyBuffer == null || messageHead.ContentLength > receiveStateObject.bodyBuffer.Length)
                            {
                                receiveStateObject.bodyBuffer = new byte[messageHead.ContentLength];
                                receiveStateObject.tempBodyBuffer = new byte[messageHead.ContentLength];
                            }
                            tempSocket.BeginReceive(receiveStateObject.tempBodyBuffer, 0,
                                                        (int)messageHead.ContentLength,
                                                        SocketFlags.None,
                                                        ReceiveBodyCallback, receiveStateObject);
                        }
                        else
                        {
                            // A body-less message is dispatched with an empty string, and
                            // receiveDone is set at once so the next header read starts.
                            receiveStateObject.bodyBufferSize = 0;
                            receiveStateObject.messageHead = null;
                            receiveStateObject.receivedBufferSize = 0;
                            OnPacketArrival(messageHead, string.Empty);
                            receiveStateObject.receiveDone.Set();
                        }
                    }
                }
                else
                {
                    // Zero bytes from EndReceive means the peer closed the connection.
                    ShutDown();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                log.Error("ClientSession.ReceiveHeadCallback", ex);
                receiveStateObject.receiveDone.Set();
                ShutDown();
            }
        }


        /// <summary>
        /// Reads the body the same way the header is read: each chunk goes to offset 0 of
        /// tempBodyBuffer and is copied into bodyBuffer at its running offset until ContentLength
        /// bytes are in. E.g. a 10000-byte body read as 6000 and then 4000 bytes lands at offsets 0
        /// and 6000.
        /// </summary>
        private void ReceiveBodyCallback(IAsyncResult ar)
        {
            StateObject receiveStateObject = (StateObject)ar.AsyncState;
            try
            {
                Socket tempSocket = receiveStateObject.workSocket;
                SocketError socketError;
                int bytesRead = tempSocket.EndReceive(ar, out socketError);
                if (socketError != SocketError.Success)
                {
                    receiveStateObject.hasError = true;
                    receiveStateObject.receiveDone.Set();
                    return;
                }
                if (bytesRead > 0)
                {
                    receiveStateObject.receivedBufferSize += bytesRead;
                    if (receiveStateObject.receivedBufferSize < receiveStateObject.messageHead.ContentLength)
                    {
                        Array.Copy(receiveStateObject.tempBodyBuffer, 0,
                            receiveStateObject.bodyBuffer, receiveStateObject.receivedBufferSize - bytesRead, bytesRead);
                        tempSocket.BeginReceive(receiveStateObject.tempBodyBuffer, 0,
                                                (int)receiveStateObject.messageHead.ContentLength -
                                                receiveStateObject.receivedBufferSize, SocketFlags.None,
                                                ReceiveBodyCallback, receiveStateObject);
                    }
                    else
                    {
                        Array.Copy(receiveStateObject.tempBodyBuffer, 0,
                            receiveStateObject.bodyBuffer, receiveStateObject.receivedBufferSize - bytesRead, bytesRead);
                        // The body is decoded with Tools.ReceiveEncoding, initially ASCII, and
                        // dispatched before receiveDone is set, so the next message is read only
                        // after the handlers return.
                        OnPacketArrival(receiveStateObject.messageHead,
                            Tools.ReceiveEncoding.GetString(receiveStateObject.bodyBuffer, 0, receiveStateObject.receivedBufferSize));
                        receiveStateObject.bodyBufferSize = 0;
                        receiveStateObject.receivedBufferSize = 0;
                        receiveStateObject.messageHead = null;
                        receiveStateObject.receiveDone.Set();
                    }
                }
                else
                {
                    // Zero bytes in the middle of a body also means the peer closed.
                    ShutDown();
                }
            }
            catch (Exception ex)
            {
                log.Error("ClientSession.ReceiveHeadCallback", ex);
                receiveStateObject.receiveDone.Set();
                ShutDown();
            }
        }

        #endregion

        /// <summary>
        /// Wraps the header and body in a new MessageInfo; MessageHandler handles it first and
        /// PacketArrival subscribers second, both on the calling thread.
        /// </summary>
        private void OnPacketArrival(MessageHead messageHead, String messageBody)
        {
            MessageInfo tempMessageInfo = new MessageInfo();
            tempMessageInfo.MessageHead = messageHead;
            tempMessageInfo.MessageBody = messageBody;
            //交由消息处理器处理消息
            MessageHandler.GetInstance().ResolveMessage(this, tempMessageInfo);

            if (PacketArrival != null)
            {
                PacketArrival(this, new MessageArrivedEventArgs(tempMessageInfo));
            }
        }

        #region 发送报文

        /// <summary>
        /// 发送报文
        /// </summary>
        private void StartSending()
        {
            // Each pass moves every queued packet into sendQueueTemp under sendLock, then sends
            // them in order outside the lock, waiting for each BeginSend to complete; with nothing
            // queued it sleeps 50 ms.
            while (running)
            {
                byte[] msgBytes;
                lock (sendLock)
                {
                    while (sendQueue.Count > 0)
                    {
                        sendQueueTemp.Enqueue(sendQueue.Dequeue());
                    }
                }
                if (sendQueueTemp.Count > 0)
                {
                    while (sendQueueTemp.Count > 0)
                    {
                        try
                        {
                            if (clientSocket != null && clientSocket.Connected)
                            {
                                // Each send restarts the idle period.
                                heartbeatTimer.Change(timeout, timeout);
                                msgBytes = sendQueueTemp.Dequeue();
                                // Reset before BeginSend so that WaitOne waits for this send's
                                // callback.
                                sendDone.Reset();
                                clientSocket.BeginSend(msgBytes, 0, msgBytes.Length, SocketFlags.None, SendCallback, clientSocket);
                                sendDone.WaitOne();
                            }
                            else
                            {
                                // A lost socket shuts the session down.
                                ShutDown();
                            }
                        }
                        catch (Exception ex)
                        {
                            ShutDown();
                            log.Error("AsynTcpServer.StartSending:", ex);
                        }
                    }

                }
                else
                {
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Called when the send completes; sendDone is set on success and on failure so the send
        /// loop is released either way, and a failed EndSend shuts the session down.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket handler = (Socket)ar.AsyncState;
                handler.EndSend(ar);
                sendDone.Set();
            }
            catch (Exception ex)
            {
                sendDone.Set();
                ShutDown();
                log.Error(ex.ToString());
                Console.WriteLine(ex.ToString());
            }
        }

        #endregion

        #region 回复报文

        /// <summary>
        /// 回复报文
        /// </summary>
        /// <param name="queryID"></param>
        /// <param name="fieldInfoDic"></param>
        public void replyOutEvent(int queryID, Dictionary<string, FieldInformation> fieldInfoDic)
        {
            // queryID must be in queryInfoDic or the indexer throws KeyNotFoundException;
            // SendErrorMessage checks for the key first instead.
            MessageHead messageHead = getReplyMessageHead(this.queryInfoDic[queryID].MessageHead);
            //报文体
            stringBuilder.Length = 0;
            //订阅的表名
            stringBuilder.Append(this.queryInfoDic[queryID].MessageBody.Substring(0, this.queryInfoDic[queryID].MessageBody.IndexOf("\n")));
            stringBuilder.Append("\n");

            // The body is the request body's text up to its first newline, which must exist or
            // Substring throws, followed by one name|value|type line per field, with the trailing
            // newline removed afterwards. E.g. request body "T1\nx" with field A=5 of type 3 gives
            // "T1\nA|5|3"; with no fields it gives "T1".
            foreach (FieldInformation fieldInfo in fieldInfoDic.Values)
            {
                stringBuilder.Append(fieldInfo.FieldName);
                stringBuilder.Append("|");
                stringBuilder.Append(fieldInfo.FieldValue);
                stringBuilder.Append("|");
                stringBuilder.Append(fieldInfo.FieldType);
                stringBuilder.Append("\n");
            }
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            //发送报文
            sendMsg(messageHead, stringBuilder.ToString());
        }

        /// <summary>
        /// 回复报文
        /// </summary>
        /// <param name="msgHead"></param>
        /// <param name="state"></param>
        public void replyInEvent(MessageHead msgHead, SubscriptionState state)
        {
            // The reply body is the state's ToString text.
            MessageHead messageHead = getReplyMessageHead(msgHead);
            //发送报文
            sendMsg(messageHead, state.ToString());
        }

        /// <summary>
        /// 回复心跳消息
        /// </summary>
        /// <param name="msgInfo"></param>
        private void replyHeartbeat(MessageInfo msgInfo)
        {
            // A heartbeat reply has an empty body, so it goes out as one 60-byte packet.
            MessageHead messageHead = getReplyMessageHead(msgInfo.MessageHead);
            sendMsg(messageHead, string.Empty);
        }

        /// <summary>
        /// 获取应答的报文头
        /// </summary>
        /// <param name="msgInfoHead"></param>
        /// <returns></returns>
        private MessageHead getReplyMessageHead(MessageHead msgInfoHead)
        {
            // Fills the session's single tempMessageHead instead of a new object, so each call
            // overwrites the previous reply header; callers serialise it at once through sendMsg.
            tempMessageHead.ProtocolMark = DataTCPUtil.ProtocolMark;
            tempMessageHead.Version = DataTCPUtil.Version;
            tempMessageHead.MessageType = DataTCPUtil.MessageType;
            // 101 maps to 201, 102 maps to 202, and heartbeat 401 stays 401; any other code leaves
            // CommandCode as the shared header last held it.
            if (msgInfoHead.CommandCode == DataTCPUtil.RequestOutEvent)
            {
                tempMessageHead.CommandCode = DataTCPUtil.ReplyOutEvent;
            }
            else if (msgInfoHead.CommandCode == DataTCPUtil.RequestInEvent)
            {
                tempMessageHead.CommandCode = DataTCPUtil.ReplyInEvent;
            }
            else if (msgInfoHead.CommandCode == DataTCPUtil.Heartbeat)
            {
                tempMessageHead.CommandCode = DataTCPUtil.Heartbeat;
            }

            // SubCommandCode echoes the request's command code and QueryNumber is copied from the
            // request; Parameter1 = 1 and Parameter2 = 0 describe a single packet, and sendMsg
            // overwrites them when it splits a body.
            tempMessageHead.SubCommandCode = msgInfoHead.CommandCode;
            tempMessageHead.Parameter1 = 1;
            tempMessageHead.Parameter2 = 0;
            tempMessageHead.QueryNumber = msgInfoHead.QueryNumber;
            tempMessageHead.CheckSum = 0;
            return tempMessageHead;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="msgInfoHead"></param>
        /// <param name="msgBody"></param>
        private void sendMsg(MessageHead msgInfoHead, string msgBody)
        {
            byte[] tempMsgBodyBytes = null;
            // Bodies are encoded with Tools.SendEncoding, initially Encoding.Default, while
            // received bodies are decoded with ReceiveEncoding.
            byte[] msgBodyBytes = Tools.SendEncoding.GetBytes(msgBody);
            // Chunk count. E.g. a 25000-byte body gives Ceiling(2.5) = 3 chunks of 10000, 10000
            // and 5000 bytes, sent with Parameter2 0, 1 and 2. Bodies of up to 10000 bytes, empty
            // ones included, give 0 or 1 and go as one packet with the header unchanged.
            int parameter1 = (int)Math.Ceiling((double)msgBodyBytes.Length / DataTCPUtil.MaxContentLength);
            //tsapi中是这样描述的：
            //If the packet is a big packet, the total number of packets in this resultset is stored in parameter1 and the offset of this packet in the resultset is stored in parameter2
            if (parameter1 > 1)
            {
                msgInfoHead.Parameter1 = (uint)parameter1;
                for (int i = 0; i < parameter1; i++)
                {
                    msgInfoHead.Parameter2 = (uint)i;
                    if (i == parameter1 - 1)
                    {
                        // The last chunk takes what remains: 25000 - 2 * 10000 = 5000 bytes.
                        tempMsgBodyBytes = new byte[msgBodyBytes.Length - i * DataTCPUtil.MaxContentLength];
                        Array.Copy(msgBodyBytes, i * DataTCPUtil.MaxContentLength, tempMsgBodyBytes, 0, tempMsgBodyBytes.Length);
                        sendSubMessage(msgInfoHead, tempMsgBodyBytes);
                    }
                    else
                    {
                        if (tempMsgMaxBodyBytes == null)
                        {
                            tempMsgMaxBodyBytes = new byte[DataTCPUtil.MaxContentLength];
                        }
                        Array.Copy(msgBodyBytes, i * DataTCPUtil.MaxContentLength, tempMsgMaxBodyBytes, 0, DataTCPUtil.MaxContentLength);
                        sendSubMessage(msgInfoHead, tempMsgMaxBodyBytes);
                    }
                }
            }
            else
            {
                sendSubMessage(msgInfoHead, msgBodyBytes);
            }
        }

        /// <summary>
        /// 发送子包
        /// </summary>
        /// <param name="msgInfoHead"></param>
        /// <param name="msgBodyBytes"></param>
        private void sendSubMessage(MessageHead msgInfoHead, byte[] msgBodyBytes)
        {
            // Sets ContentLength on the given header object, usually the shared tempMessageHead,
            // so each packet's header matches its own chunk length.
            msgInfoHead.ContentLength = (uint)msgBodyBytes.Length;

            tempMsgHeadBytes = Tools.MessageHeadToBytes(msgInfoHead);

            // The header and chunk are copied into a fresh array, so the queued packet does not
            // change when the caller reuses its chunk buffer or header.
            byte[] msgBytes = new byte[msgBodyBytes.Length + MessageHeadLength];
            Array.Copy(tempMsgHeadBytes, msgBytes, MessageHeadLength);
            Array.Copy(msgBodyBytes, 0, msgBytes, MessageHeadLength, msgBodyBytes.Length);
            // This is the same lock StartSending holds while it drains sendQueue.
            lock (sendLock)
            {
                sendQueue.Enqueue(msgBytes);
            }

            //发送事件
            if (SendMessage != null)
            {
                OnSendMessage(new SendMessageEventArgs(clientSocket, msgBytes));
            }
        }

        /// <summary>
        /// 发送错误信息
        /// </summary>
        /// <param name="queryID">请求ID</param>
        /// <param name="errorMessage">错误信息</param>
        public void SendErrorMessage(int queryID, String errorMessage)
        {
            // An unknown queryID is ignored and nothing is sent.
            if (queryInfoDic.ContainsKey(queryID))
            {
                SendErrorString(queryInfoDic[queryID].MessageHead, errorMessage);
            }
        }

        /// <summary>
        /// 发送错误信息
        /// </summary>
        /// <param name="queryID">请求ID</param>
        /// <param name="errorMessage">错误信息</param>
        public void SendErrorMessage(int queryID, ErrorMessage errorMessage)
        {
            if (queryInfoDic.ContainsKey(queryID))
            {
                // This overload sends the enum member's name itself; the MessageHead overload
                // sends the resource text instead.
                SendErrorString(queryInfoDic[queryID].MessageHead, errorMessage.ToString());
            }
        }

        /// <summary>
        /// 发送错误信息
        /// </summary>
        /// <param name="messageHead"></param>
        /// <param name="errorMessage"></param>
        public void SendErrorMessage(MessageHead messageHead, ErrorMessage errorMessage)
        {
            // The text is the Resources string whose name is the enum member's name.
            SendErrorString(messageHead, Resources.ResourceManager.GetString(errorMessage.ToString()));
        }

        private void SendErrorString(MessageHead msgInfoHead, String errorMessage)
        {
            // Builds an Error (400) header in the shared tempMessageHead; SubCommandCode carries
            // the failing request's command code and QueryNumber carries its query number.
            tempMessageHead.ProtocolMark = DataTCPUtil.ProtocolMark;
            tempMessageHead.Version = DataTCPUtil.Version;
            tempMessageHead.MessageType = DataTCPUtil.MessageType;
            tempMessageHead.CommandCode = DataTCPUtil.Error;
            tempMessageHead.SubCommandCode = msgInfoHead.CommandCode;
            tempMessageHead.Parameter1 = 1;
            tempMessageHead.Parameter2 = 0;
            tempMessageHead.QueryNumber = msgInfoHead.QueryNumber;
            tempMessageHead.CheckSum = 0;
            sendMsg(tempMessageHead, errorMessage);
        }

        private void OnSendMessage(SendMessageEventArgs e)
        {
            SendMessage(this, e);
        }

        #endregion

        public void ShutDown()
        {
            // A failed shutdown's catch, the idle timer or the send thread may call it again, also
            // while it runs: only the first call shuts the session down.
            lock (sendLock)
            {
                if (!running) return;
                running = false;
            }
            // Subscribers run before any teardown, while the socket is still open.
            if (ClientShutDown != null)
            {
                OnShutDown(new EventArgs());
            }

            if (receiveMsgThread != null && receiveMsgThread.IsAlive)
            {
                // Setting receiveDone releases the receive loop's WaitOne so that it can see
                // running is false; each join waits at most 100 ms.
                receiveState.receiveDone.Set();
                receiveMsgThread.Join(100);
                receiveMsgThread = null;
            }
            if (sendMsgThread != null && sendMsgThread.IsAlive)
            {
                sendMsgThread.Join(100);
                sendMsgThread = null;
            }
            // Timeout.Infinite (-1) for both values stops the timer before it is disposed.
            heartbeatTimer.Change(-1, -1);
            heartbeatTimer.Dispose();
            clientSocket.Close();
            // Each request ID still in queryInfoDic has its subscription cancelled in
            // MessageHandler before the dictionaries are cleared.
            foreach (int key in queryInfoDic.Keys)
            {
                MessageHandler.GetInstance().CancelSubscription(key);
            }
            sendQueue.Clear();
            sendQueueTemp.Clear();
            queryInfoDic.Clear();
            messageInfoDic.Clear();
        }

        private void OnShutDown(EventArgs eventArgs)
        {
            ClientShutDown(this, eventArgs);
        }
    }
}
