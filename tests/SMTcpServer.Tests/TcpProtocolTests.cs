/*
 * Tests AsynTcpServer and the MessageHandler singleton end to end: each test starts a server on a
 * free loopback port, registers a Listener, and talks to the server through Client. Command 101
 * subscribes an out-event, 102 sends an in-event, 300 cancels and 401 is a heartbeat; replies come
 * back as 201, 202 or 400, each carrying the request's command. The handler is shared, so the
 * constructor resets it and tests that add a second listener remove it in finally. WaitFor polls
 * for up to about five seconds for work the server does on its own threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using SMTcpServer;
using SMTcpServer.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SMTcpServer.Tests
{
    /// <summary>Records what the server hands to the monitor side.</summary>
    class Listener : ITcpMessageListener
    {
        /// <summary>
        /// Holds the last subscription seen and stays null until a 101 arrives, which is what
        /// WaitFor waits on.
        /// </summary>
        public SubscriptionInfo OutEvent;
        public SubscriptionInfo InEvent;
        /// <summary>
        /// -1 means no cancel has come yet; the test checks for &gt;= 0, since query IDs are not
        /// negative.
        /// </summary>
        public int Cancelled = -1;

        public void OnOutEvent(SubscriptionInfo subscriptionInfo) { OutEvent = subscriptionInfo; }
        /// <summary>
        /// Accepts only in-events whose event ID is Order; the server answers true with OK and
        /// false with Error, as the in-event test shows.
        /// </summary>
        public bool OnInEvent(SubscriptionInfo subscriptionInfo) { InEvent = subscriptionInfo; return subscriptionInfo.EventID == "Order"; }
        public void OnCancelOutEvent(int queryID) { Cancelled = queryID; }
    }

    public class TcpProtocolTests : IDisposable
    {
        readonly AsynTcpServer server;
        readonly Listener listener = new Listener();
        readonly int port;

        public TcpProtocolTests()
        {
            // Port 0 lets the OS pick a free port, which is read and then released so the server
            // can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Clears whatever an earlier test left in the singleton before this test's listener is
            // added.
            MessageHandler.GetInstance().Reset();
            MessageHandler.GetInstance().AddListener(listener);
            // Sets a two-second idle limit; the heartbeat test waits three seconds to see the
            // client dropped.
            server = new AsynTcpServer(port, TimeSpan.FromSeconds(2));
            server.Start();
            // Gives the server time to start listening before the first Client connects.
            System.Threading.Thread.Sleep(200);
        }

        public void Dispose()
        {
            MessageHandler.GetInstance().RemoveListener(listener);
            server.ShutDown();
        }

        [Fact]
        public void SubscribedOutEventReachesTheClientAndCancelEndsIt()
        {
            using (var client = new Client(port))
            {
                // The first line of the body is P.S.V.E and the next line lists the wanted fields
                // separated by |; 7 is the client's query number.
                client.Send(101, 7, "P1.S1.V1.Signal\nPrice|Volume");
                var reply = WaitFor(() => listener.OutEvent);
                Assert.Equal(new[] { "P1", "S1", "V1", "Signal" }, new[] { reply.PortfolioID, reply.StrategyID, reply.VersionID, reply.EventID });
                Assert.Equal(new[] { "Price", "Volume" }, reply.Fields);

                // The reply goes by the server's QueryID, not the client's 7, and the one field is
                // framed as name|value|type.
                MessageHandler.GetInstance().ReplyOutEvent(reply.QueryID, new Dictionary<string, FieldInformation>
                {
                    { "Price", new FieldInformation { FieldName = "Price", FieldValue = "10.5", FieldType = 2 } },
                });
                // The expected reply is command 201 answering 101, with the PSVE on the first line
                // and then Price|10.5|2, where 2 is the FieldType.
                Assert.Equal(Tuple.Create(201u, 101u, "P1.S1.V1.Signal\nPrice|10.5|2"), client.Receive());

                // The cancel carries the same query number 7 and an empty body; the listener must
                // receive the QueryID the server gave the subscription.
                client.Send(300, 7, "");
                // The int is boxed to object because WaitFor only takes reference types and waits
                // for a non-null value.
                Assert.Equal(reply.QueryID, WaitFor(() => listener.Cancelled >= 0 ? (object)listener.Cancelled : null));
            }
        }

        [Fact]
        public void InEventIsAnsweredOkErrorOrWithTheReasonItCannotBeRead()
        {
            using (var client = new Client(port))
            {
                // Each field line is name|value|type; here Code has type 1 and Qty type 0.
                client.Send(102, 1, "P1.S1.V1.Order\nCode|600000|1\nQty|100|0");
                Assert.Equal(Tuple.Create(202u, 102u, "OK"), client.Receive());
                Assert.Equal("600000", listener.InEvent.FieldInformationDic["Code"].FieldValue);

                client.Send(102, 2, "P1.S1.V1.Unknown\nCode|600000|1");
                Assert.Equal(Tuple.Create(202u, 102u, "Error"), client.Receive());

                // A field line with no type part cannot be parsed and is answered with 400 instead
                // of 202.
                client.Send(102, 3, "P1.S1.V1.Order\nCode|600000");
                Assert.Equal(Tuple.Create(400u, 102u, "Can not resolve message"), client.Receive());

                // Only three dot-separated parts come before the field lines, where the PSVE needs
                // four.
                client.Send(102, 4, "P1.S1.Order\nCode|600000|1");
                Assert.Equal(Tuple.Create(400u, 102u, "Can not resolve PSVE"), client.Receive());
            }
        }

        [Fact]
        public void HeartbeatIsEchoedAndAnIdleClientIsDropped()
        {
            using (var client = new Client(port))
            {
                client.Send(401, 9, "");
                Assert.Equal(401u, client.Receive().Item1);
                // This sleep is longer than the two-second idle limit with no traffic after the
                // heartbeat, so the server closes the session.
                System.Threading.Thread.Sleep(3000);
                Assert.True(client.Closed());
            }
        }

        /// <summary>The handler of a monitor window that has closed fails on the cancel of its
        /// client's subscription; the client's later disconnect still shuts its session once, and
        /// the server takes the next client.</summary>
        [Fact]
        public void AClientLeavingAfterItsMonitorClosedDoesNotStopTheServer()
        {
            // This listener's cancel handler throws, as the handler of a closed monitor window
            // does; the server must carry on anyway.
            var closedMonitor = new ClosedMonitor();
            MessageHandler.GetInstance().AddListener(closedMonitor);
            try
            {
                using (var client = new Client(port))
                {
                    client.Send(101, 7, "P1.S1.V1.Signal\nPrice");
                    WaitFor(() => listener.OutEvent);
                }
                // Leaving the using block closes the client, and that disconnect is what must lead
                // the server to cancel its subscription.
                WaitFor(() => closedMonitor.Cancels > 0 ? "" : null);
                // The extra wait gives a second, unwanted cancel time to arrive before Cancels is
                // checked.
                System.Threading.Thread.Sleep(500);
                Assert.Equal(1, closedMonitor.Cancels);
            }
            finally
            {
                MessageHandler.GetInstance().RemoveListener(closedMonitor);
            }
            // A new client on the same port must still get OK, which shows the exception did not
            // stop the server.
            using (var client = new Client(port))
            {
                client.Send(102, 1, "P1.S1.V1.Order\nCode|600000|1");
                Assert.Equal(Tuple.Create(202u, 102u, "OK"), client.Receive());
            }
        }

        class ClosedMonitor : ITcpMessageListener
        {
            public int Cancels;
            public void OnOutEvent(SubscriptionInfo subscriptionInfo) { }
            public bool OnInEvent(SubscriptionInfo subscriptionInfo) { return false; }
            /// <summary>
            /// The count goes up before the throw, so every call is recorded even though each one
            /// fails.
            /// </summary>
            public void OnCancelOutEvent(int queryID) { Cancels++; throw new NullReferenceException(); }
        }

        static T WaitFor<T>(Func<T> value) where T : class
        {
            // Polls up to 50 times at 100 ms each and returns null if the value never appears, so
            // the caller's assert fails.
            for (int i = 0; i < 50 && value() == null; i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            return value();
        }

        /// <summary>An in-event sent in two fragments is read as the whole message its fragments make.</summary>
        [Fact]
        public void AnInEventSentInFragmentsIsReadWhole()
        {
            using (var client = new Client(port))
            {
                // Both parts carry fragments 2, indices 0 and 1 and query number 5; the split
                // falls inside the value, so 600000 only appears once the two parts are joined.
                client.Send(102, 5, "P1.S1.V1.Order\nCode|6", 2, 0);
                client.Send(102, 5, "00000|1", 2, 1);
                Assert.Equal(Tuple.Create(202u, 102u, "OK"), client.Receive());
                Assert.Equal("600000", listener.InEvent.FieldInformationDic["Code"].FieldValue);
            }
        }

        /// <summary>With two monitors listening, an in-event that one of them answers is OK, whichever listens last.</summary>
        [Fact]
        public void AnInEventAnsweredByOneOfTwoMonitorsIsOk()
        {
            // ClosedMonitor answers false while the Listener, added first, answers true for Order,
            // so the reply must be OK even though the last listener says no.
            var closedMonitor = new ClosedMonitor();
            MessageHandler.GetInstance().AddListener(closedMonitor);
            try
            {
                using (var client = new Client(port))
                {
                    client.Send(102, 1, "P1.S1.V1.Order\nCode|600000|1");
                    Assert.Equal(Tuple.Create(202u, 102u, "OK"), client.Receive());
                }
            }
            finally
            {
                MessageHandler.GetInstance().RemoveListener(closedMonitor);
            }
        }

        /// <summary>A subscription that names no fields reaches the monitor.</summary>
        [Fact]
        public void AnOutEventWithoutFieldsIsSubscribed()
        {
            using (var client = new Client(port))
            {
                // There is no newline, so no field line follows the PSVE.
                client.Send(101, 8, "P1.S1.V1.Signal");
                Assert.Equal("Signal", WaitFor(() => listener.OutEvent).EventID);
            }
        }

        /// <summary>A client that closes its connection ends its session's receive thread.</summary>
        [Fact]
        public void AClientClosingItsConnectionEndsItsSessionsReceiveThread()
        {
            System.Threading.Thread receiving;
            using (var client = new Client(port))
            {
                client.Send(401, 9, "");
                client.Receive();
                // The only session is the one this client opened, since each test builds its own
                // server.
                ClientSession session = new List<ClientSession>(server.ClientSessionDic.Values)[0];
                // The private receive thread is read by reflection so that its end can be checked
                // after the client leaves.
                receiving = (System.Threading.Thread)typeof(ClientSession).GetField("receiveMsgThread",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(session);
            }
            // Join returns false if the thread is still running after five seconds.
            Assert.True(receiving.Join(5000));
        }

        /// <summary>A session shut down again while its shutdown runs (the idle timer with the
        /// send thread) tells the server once and does not fail.</summary>
        [Fact]
        public void ASessionShutDownTwiceAtOnceEndsOnce()
        {
            using (var client = new Client(port))
            {
                client.Send(401, 9, "");
                client.Receive();
                ClientSession session = new List<ClientSession>(server.ClientSessionDic.Values)[0];
                int raised = 0;
                // While the first ShutDown is still raising this event, the handler starts a
                // second ShutDown on another thread; only the first raise does this, so a second
                // raise would show up as 2.
                session.ClientShutDown += delegate
                {
                    if (++raised > 1) return;
                    var again = new System.Threading.Thread(session.ShutDown);
                    again.Start();
                    // Join limits the wait to five seconds, so a second shutdown that blocks on
                    // the first cannot hang the test.
                    again.Join(5000);
                };
                session.ShutDown();
                Assert.Equal(1, raised);
            }
        }

        /// <summary>A client that resets its connection while a reply is being sent ends its session's send thread.</summary>
        [Fact]
        public void AClientResettingItsConnectionDuringASendEndsItsSessionsSendThread()
        {
            System.Threading.Thread sending;
            using (var client = new Client(port))
            {
                client.Send(101, 7, "P1.S1.V1.Signal\nPrice");
                var reply = WaitFor(() => listener.OutEvent);
                ClientSession session = new List<ClientSession>(server.ClientSessionDic.Values)[0];
                sending = (System.Threading.Thread)typeof(ClientSession).GetField("sendMsgThread",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(session);
                // A 50-million-character value makes a reply of tens of megabytes that the client
                // never reads, so the server's write can still be pending when the connection is
                // reset.
                MessageHandler.GetInstance().ReplyOutEvent(reply.QueryID, new Dictionary<string, FieldInformation>
                {
                    { "Price", new FieldInformation { FieldName = "Price", FieldValue = new string('1', 50000000), FieldType = 2 } },
                });
                System.Threading.Thread.Sleep(500);
                var tcp = (TcpClient)typeof(Client).GetField("tcp",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(client);
                // Linger enabled with a zero timeout makes Close send a reset instead of an
                // orderly close.
                tcp.LingerState = new LingerOption(true, 0);
                tcp.Close();
            }
            Assert.True(sending.Join(5000));
        }

        /// <summary>An encoded header keeps its bytes when the next header is encoded.</summary>
        [Fact]
        public void AnEncodedHeaderKeepsItsBytesAfterTheNextOne()
        {
            // The first header's bytes are decoded after a second encode; if both encodes shared
            // one buffer, the decoded command would be 202.
            byte[] first = Tools.MessageHeadToBytes(new MessageHead { CommandCode = 201 });
            Tools.MessageHeadToBytes(new MessageHead { CommandCode = 202 });
            Assert.Equal(201u, Tools.GetMessageHead(first).CommandCode);
        }

        /// <summary>A header with an empty reserve string is encoded.</summary>
        [Fact]
        public void AHeaderWithAnEmptyReserveStringIsEncoded()
        {
            // An empty, not null, ReserveString must still encode to a header that decodes back to
            // the same command.
            byte[] head = Tools.MessageHeadToBytes(new MessageHead { CommandCode = 201, ReserveString = new char[0] });
            Assert.Equal(201u, Tools.GetMessageHead(head).CommandCode);
        }
    }
}
