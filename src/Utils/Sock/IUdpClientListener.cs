namespace Pridedor.Liger.Utils.Sock
{
    /// <summary>
    /// UdpClientの受信通知を受けるリスナです
    /// </summary>
    public interface IUdpClientListener
    {
        /// <summary>
        /// データを受信した
        /// </summary>
        /// <param name="buffer">受信バッファ</param>
        /// <param name="size">受信バイト数</param>
        void OnReceive(byte[] buffer, int size);
    }
}
