/*
 * Holds per-connection receive state: a fixed 60-byte header buffer and its temporary copy, body
 * buffers sized separately, and reset events for connect, send and receive.
 */
using System.Net.Sockets;
using System.Threading;

namespace SMTcpServer.Server
{
    public class StateObject
    {
        public MessageHead messageHead;
        public const int HeadBufferSize = 60;
        public byte[] tempheadBuffer = new byte[HeadBufferSize];
        public byte[] headBuffer = new byte[HeadBufferSize];
        public Socket workSocket;
        public int receivedBufferSize;
        public int bodyBufferSize;
        public byte[] bodyBuffer;
        public byte[] tempBodyBuffer;

        public ManualResetEvent connectDone;
        public ManualResetEvent sendDone;
        public ManualResetEvent receiveDone;

        public bool hasError;
    }
}
