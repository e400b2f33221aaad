/*
 * Lifecycle flag that AsynTcpServer sets to Running in Start and to ShutDown in ShutDown.
 */
namespace SMTcpServer.Server {
    
    public enum ServerState {
        
        Running,
        
        ShutDown,
    }
}
