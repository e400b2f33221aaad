/*
 * Exercises the DataProxy_CLIWrapper singleton through its request strings: a continuing quote
 * push that stops on CancelReq, a one-shot history request, failures for an unknown contract and
 * an invalid sub-proxy, and a message-queue put and get. Asynchronous answers arrive through the
 * ObjUpdated and ReqErrorOccur events. Each test collects them in a BlockingCollection, waits at
 * most Wait for each one, and removes its handler in finally.
 */
using System;
using System.Collections.Concurrent;
using MelriRia;
using Xunit;

namespace MelriRia.Tests
{
    /// <summary>MelriRia's DataProxy_CLIWrapper against the DataProxy stand-in and its shipped prices.</summary>
    public class DataProxyTests
    {
        /// <summary>
        /// Upper bound for each awaited callback; TryTake returns false once it runs out.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

        private static int Sub()
        {
            DataProxy_CLIWrapper proxy = DataProxy_CLIWrapper.GetInstance();
            // The root proxy is initialized once per process. Later calls see a positive
            // ProxyRootID and only create a new sub-proxy for the test.
            if (proxy.ProxyRootID <= 0)
            {
                proxy.Initialize("");
            }
            return proxy.ProxyCreateSub();
        }

        [Fact]
        public void QuotePushDeliversEachNextBarUntilCancelled()
        {
            DataProxy_CLIWrapper proxy = DataProxy_CLIWrapper.GetInstance();
            int sub = Sub();
            var got = new BlockingCollection<string[]>();
            // Each update arrives as the request sequence, the object list and the Lua table text.
            // They are stored as strings so a whole update can be compared at once.
            ObjUpdatedCallBack handler = (seq, objs, lua) => got.Add(new[] { seq.ToString(), objs, lua });
            proxy.ObjUpdated += handler;
            try
            {
                // response_times=-1 keeps the request pushing. The first update carries both
                // contracts, and the second starts with the next bar for IF2401.
                int req = proxy.AsyncReqData(sub, "service=quote&type=dyna&title=Date,Close&where=obj=IF2401,IF2402&response_times=-1");
                Assert.True(req > 0);
                string[] first, second, later;
                Assert.True(got.TryTake(out first, Wait));
                Assert.Equal(new[] { req.ToString(), "IF2401,IF2402",
                    "{[\"IF2401\"]={[\"Date\"]=\"20240102\",[\"Close\"]=3520.0},[\"IF2402\"]={[\"Date\"]=\"20240102\",[\"Close\"]=3540.0}}" }, first);
                Assert.True(got.TryTake(out second, Wait));
                Assert.StartsWith("{[\"IF2401\"]={[\"Date\"]=\"20240103\",[\"Close\"]=3534.6}", second[2]);

                Assert.Equal(0, proxy.CancelReq(req));
                // Updates already queued before the cancel are drained first. After that, no new
                // update may arrive within 1.5 s.
                while (got.TryTake(out later, TimeSpan.FromMilliseconds(200))) { }
                Assert.False(got.TryTake(out later, TimeSpan.FromMilliseconds(1500)));
            }
            finally
            {
                proxy.ObjUpdated -= handler;
            }
        }

        [Fact]
        public void HistoryRequestAnswersTheBarsOfTheRangeWithTheAskedFields()
        {
            string lt;
            // A history request with a time range answers in the out string, giving one array of
            // bars per contract that holds only the Date and Close fields asked for.
            int req = DataProxy_CLIWrapper.GetInstance().SyncReqData(Sub(),
                "service=quote&type=day&title=Date,Close&where=obj=IF2401;time>=20240104;time<=20240105&response_times=1", out lt);
            Assert.True(req > 0);
            Assert.Equal("{[\"IF2401\"]={{[\"Date\"]=\"20240104\",[\"Close\"]=3547.7},{[\"Date\"]=\"20240105\",[\"Close\"]=3558.2}}}", lt);
        }

        [Fact]
        public void UnknownContractsAndProxiesFail()
        {
            DataProxy_CLIWrapper proxy = DataProxy_CLIWrapper.GetInstance();
            int sub = Sub();
            string lt;
            // A synchronous request for an unknown contract returns -1 and puts the reason in lt.
            // Sub-proxy 0 makes the asynchronous call fail at once with -1.
            Assert.Equal(-1, proxy.SyncReqData(sub, "service=quote&type=dyna&where=obj=XX9999&response_times=1", out lt));
            Assert.Equal("no prices for XX9999", lt);
            Assert.Equal(-1, proxy.AsyncReqData(0, "service=quote&type=dyna&where=obj=IF2401&response_times=1"));

            var errors = new BlockingCollection<string>();
            ReqErrorCallBack handler = (seq, code, msg) => errors.Add(seq + ":" + code + ":" + msg);
            proxy.ReqErrorOccur += handler;
            try
            {
                // When only part of an asynchronous request is unknown, the request still gets its
                // ID. The failure comes later through ReqErrorOccur as the sequence, code 1 and
                // the message.
                int req = proxy.AsyncReqData(sub, "service=quote&type=dyna&where=obj=IF2401,XX9999&response_times=1");
                string error;
                Assert.True(errors.TryTake(out error, Wait));
                Assert.Equal(req + ":1:no prices for XX9999", error);
            }
            finally
            {
                proxy.ReqErrorOccur -= handler;
            }
        }

        [Fact]
        public void MessageQueueHandsAPutMessageToItsReader()
        {
            DataProxy_CLIWrapper proxy = DataProxy_CLIWrapper.GetInstance();
            int sub = Sub();
            var got = new BlockingCollection<string>();
            ObjUpdatedCallBack handler = (seq, objs, lua) => got.Add(objs + " " + lua);
            proxy.ObjUpdated += handler;
            try
            {
                // The reader subscribes to the DZH2DTS queue before the put, so the message put
                // afterwards is delivered to it.
                int reader = proxy.AsyncReqData(sub, "service=msgqueue&type=get&msg=DZH2DTS&response_times=-1&response_mode=0");
                string lt, message;
                Assert.True(proxy.SyncReqData(sub, "service=msgqueue&type=put&msg=DZH2DTS&param=MessageType%3dLOGIN&response_times=1&cache_timeout=0", out lt) > 0);
                Assert.True(got.TryTake(out message, Wait));
                // The PARAM value is handed back still URL-encoded, as %3d.
                Assert.Equal("DZH2DTS {[\"MSG\"]=\"DZH2DTS\",[\"PARAM\"]=MessageType%3dLOGIN}", message);
                proxy.CancelReq(reader);
            }
            finally
            {
                proxy.ObjUpdated -= handler;
            }
        }
    }
}
