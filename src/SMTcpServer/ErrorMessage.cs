/*
 * Error kinds sent back to clients; ReplyOutEventError uses each member's name as a resource key
 * for its text.
 */
namespace SMTcpServer.Server {
    
    public enum ErrorMessage {
        
        CanNotResolveMessage,
        
        CanNotResolveProtocol,
        
        CanNotDiscernCommand,
        
        CanNotMatchingQueryNumber,
        
        CanNotResolvePSVE,
        
        DuplicateQueryNumber,
        
        StrategyShutDown,
        
        ContainedSameFieldName,
    }
}
