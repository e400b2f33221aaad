/*
 * Outcome passed to replyInEvent: OK when any listener's OnInEvent returned true, otherwise Error.
 */
namespace SMTcpServer.Server {
    
    public enum SubscriptionState {
        
        OK,
        
        Error,
    }
}
