/*
 * Tests the static helpers of CallBackClass and CommonClass: value equality of the PSV key, the
 * give-up path of SSBaseMessage sends, request IDs kept per event name, listener registration and
 * dispatch, XML escaping of server text, and the password cipher round trip. SsStatusDic and the
 * listener table are static, so these tests use IDs and message types that no other test here
 * touches.
 */
using System.Collections.Generic;
using System.Xml;
using StrategyMonitor.Server;
using Xunit;

namespace LuaFrameWork.Tests
{
    public class CallBackClassTests
    {
        /// <summary>
        /// Builds the PSV value field by field. Two calls with the same three IDs give values that
        /// compare equal, and the dictionary test relies on that.
        /// </summary>
        private static CallBackClass.PSV Psv(string portfolioID, string strategyID, string versionID)
        {
            CallBackClass.PSV psv;
            psv.portfolioID = portfolioID;
            psv.strategyID = strategyID;
            psv.versionID = versionID;
            return psv;
        }

        [Fact]
        public void PsvIsOneDictionaryKeyForTheSameThreeIDs()
        {
            Dictionary<CallBackClass.PSV, int> status = new Dictionary<CallBackClass.PSV, int>();
            // The second write with the same three IDs replaces the value instead of adding a key.
            // Only the versionID change on the next line makes a second entry, so Count is 2 and
            // the first key holds 2.
            status[Psv("P1", "S1", "1")] = 1;
            status[Psv("P1", "S1", "1")] = 2;
            status[Psv("P1", "S1", "2")] = 3;

            Assert.Equal(2, status.Count);
            Assert.Equal(2, status[Psv("P1", "S1", "1")]);
            Assert.False(status.ContainsKey(Psv("P2", "S1", "1")));
        }

        [Fact]
        public void AMessageToAStrategyServerThatNeverAnswersGivesUp()
        {
            // Adds a fresh SSInfo under the same three IDs the message below carries, locking the
            // dictionary while it writes, so the send has a server entry to address.
            lock (CallBackClass.SsStatusDic)
            {
                CallBackClass.SsStatusDic[Psv("P9", "S9", "1")] = new StrategyMonitor.SMGui.SSInfo();
            }
            SSMessage.SSBaseMessage msg = new SSMessage.SSBaseMessage { SSPortfolioID = "P9", SSStrategyID = "S9", SSVersionID = "1" };
            bool sent = true, sentT = true;
            // Both sends run on a background thread, so a send that never returns can neither hold
            // the test nor keep the process alive. sent and sentT start true, so only a returned
            // false passes.
            System.Threading.Thread wait = new System.Threading.Thread(() => { sent = msg.InitMsg(); sentT = msg.InitMsg_T(); });
            wait.IsBackground = true;
            wait.Start();

            // Join bounds the wait at 10 s. A true result means InitMsg and then InitMsg_T both
            // came back on their own, and each must report failure.
            Assert.True(wait.Join(10000));
            Assert.False(sent);
            Assert.False(sentT);
        }

        [Fact]
        public void AnOutEventKeepsItsRequestIDAndOthersGetNewOnes()
        {
            // A named event keeps the ID it was first given, so the repeat call below returns the
            // same number. A different name and the call with no argument each get a distinct ID.
            int first = CallBackClass.GetRequestID("InvestorIDCheck");
            int other = CallBackClass.GetRequestID("PWDChangeEvent");
            int fresh = CallBackClass.GetRequestID();

            Assert.Equal(first, CallBackClass.GetRequestID("InvestorIDCheck"));
            Assert.NotEqual(first, other);
            Assert.NotEqual(first, fresh);
            Assert.NotEqual(other, fresh);
        }

        /// <summary>
        /// Records every general message it receives. SS container messages are ignored because
        /// these tests only dispatch IEventMessage values.
        /// </summary>
        private class Listener : IEventListener
        {
            public List<IEventMessage> Got = new List<IEventMessage>();

            public void OnEventMessage(IEventMessage msg)
            {
                Got.Add(msg);
            }

            public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
            {
            }
        }

        private class Reply : IEventMessage
        {
            public string MessageType { get; set; }

            public void SendMsg()
            {
            }

            public void GetMsg()
            {
            }
        }

        [Fact]
        public void AMessageReachesTheListenersOfItsTypeOnceEach()
        {
            Listener g20 = new Listener();
            Listener t02 = new Listener();
            CallBackClass.AddListener("G20", g20);
            // Registering the same listener twice under one type still counts once.
            // DispatchMessage returns the number of listeners reached, which is 1 here, and the
            // T02 listener is never called.
            CallBackClass.AddListener("G20", g20);
            CallBackClass.AddListener("T02", t02);
            Reply reply = new Reply { MessageType = "G20" };

            Assert.Equal(1, CallBackClass.DispatchMessage("G20", reply));
            // After removal no G20 listener is left, so the second dispatch reaches 0 and g20
            // holds only the first reply.
            CallBackClass.RemoveListener("G20", g20);
            Assert.Equal(0, CallBackClass.DispatchMessage("G20", reply));

            Assert.Equal(new IEventMessage[] { reply }, g20.Got);
            Assert.Empty(t02.Got);
        }

        [Fact]
        public void ServerTextWithBareAmpersandsLoadsAsXml()
        {
            // Bare ampersands are escaped, while &amp;, &#38; and &lt; stay as entities. LoadXml
            // therefore succeeds, and InnerText decodes all of them back to their characters.
            string text = CallBackClass.CheckXmlEncoding("<R><N>A&B &amp; C &#38; &lt;</N></R>");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);

            Assert.Equal("A&B & C & <", doc.SelectSingleNode("R/N").InnerText);
        }

        [Fact]
        public void ThePasswordCipherIsUndoneByItsDecryption()
        {
            // The cipher text must differ from the input and decrypt back to it exactly.
            string sent = CommonClass.EncryptPassward("trader2024");

            Assert.NotEqual("trader2024", sent);
            Assert.Equal("trader2024", CommonClass.DecryptPassword(sent));
        }
    }
}
