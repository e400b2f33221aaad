/*
 * A test client for the monitor's TCP server. It connects to a loopback port, writes one 60-byte
 * header plus an ASCII body for each Send, and reads each reply as a header plus a body that it
 * decodes as UTF-8. Reads block for at most five seconds, so if the server never answers the test
 * fails with an IOException instead of hanging.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace SMTcpServer.Tests
{
    /// <summary>
    /// An outside program on this machine speaking the monitor's TCP protocol: a 60-byte header
    /// (mark 0xDE, plain body, request type 0, version 1001, command, fragments 1/0, query number,
    /// body length) and an ASCII body.
    /// </summary>
    sealed class Client : IDisposable
    {
        readonly TcpClient tcp;
        readonly NetworkStream stream;

        public Client(int port)
        {
            tcp = new TcpClient("127.0.0.1", port);
            stream = tcp.GetStream();
            stream.ReadTimeout = 5000;
        }

        public void Send(uint command, ulong queryNumber, string body, uint fragments = 1, uint fragment = 0)
        {
            byte[] content = Encoding.ASCII.GetBytes(body);
            var head = new byte[60];
            // Bytes 1 to 3 are left zero, which gives the plain body and request type 0;
            // BitConverter writes each following field in the machine's byte order.
            head[0] = 0xDE;
            BitConverter.GetBytes(1001u).CopyTo(head, 4);
            BitConverter.GetBytes(command).CopyTo(head, 8);
            BitConverter.GetBytes(fragments).CopyTo(head, 16);
            BitConverter.GetBytes(fragment).CopyTo(head, 20);
            BitConverter.GetBytes(queryNumber).CopyTo(head, 24);
            // The length is the byte count of the ASCII body, in which each character takes one
            // byte and any non-ASCII character becomes ?.
            BitConverter.GetBytes((uint)content.Length).CopyTo(head, 32);
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }

        byte[] Read(int count)
        {
            var buffer = new byte[count];
            // One Read may return fewer bytes than asked for, so the loop runs until count bytes
            // have arrived; a return of zero means the peer closed first, and that is raised as
            // EndOfStreamException.
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return buffer;
        }

        /// <summary>Reads one reply: its command, the request's command it answers, its body.</summary>
        public Tuple<uint, uint, string> Receive()
        {
            byte[] head = Read(60);
            Assert.Equal(0xDE, head[0]);
            // Bytes 32 to 35 hold the body length; the reply's command is at offset 8 and the
            // request command it answers is at offset 12, for example 201 answering 101.
            string body = Encoding.UTF8.GetString(Read((int)BitConverter.ToUInt32(head, 32)));
            return Tuple.Create(BitConverter.ToUInt32(head, 8), BitConverter.ToUInt32(head, 12), body);
        }

        public bool Closed()
        {
            try
            {
                // Reads one byte: zero means the server closed the connection in order; an
                // IOException, which a reset or the read timeout gives, also counts as closed.
                return stream.Read(new byte[1], 0, 1) == 0;
            }
            catch (IOException)
            {
                return true;
            }
        }

        public void Dispose()
        {
            tcp.Close();
        }
    }
}
