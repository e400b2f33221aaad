/*
 * Enumerates the message kinds that RemotingServer.BroadCastInfo passes, with a value, to every
 * subscriber.
 */
namespace Pridedor.Liger.Remoting
{
    public enum MessageType
    {
        OMXPlanAndFlexUsedNumber,   
        Upper,                            
        SymbolRegulation,             
        BaseColor,                    
        FLEXFormCount,
        AccessUserDic,
        Close
    }
}
