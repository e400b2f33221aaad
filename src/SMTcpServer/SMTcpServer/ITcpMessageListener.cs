using SMTcpServer.Server;
using SMTcpServer.Server.Events;

namespace SMTcpServer
{
    public interface ITcpMessageListener
    {
        /// <summary>
        /// Fire when application request optional data, named outEvent
        /// </summary>
        /// <param name="subscriptionInfo"></param>
        void OnOutEvent(SubscriptionInfo subscriptionInfo);

        /// <summary>
        /// Fire when need send inEvent, means when other system request a service to us.inEventEq have two meanings,
        /// 1. impose strategy's method 2. user register some data to us.
        /// </summary>
        /// <param name="subscriptionInfo"></param>
        /// <returns></returns>
        bool OnInEvent(SubscriptionInfo subscriptionInfo);

        /// <summary>
        /// if client cancel subscription, trigger this function.
        /// </summary>
        /// <param name="queryID"></param>
        void OnCancelOutEvent(int queryID);

    }
}
