/*
 * Declares one callback that takes a remoting message as an untyped object.
 */
namespace Pridedor.Liger.Remoting
{
    public interface IRemotingListener
    {
        void OnRemotingMessage(object obj);
    }
}
