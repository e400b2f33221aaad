namespace Pridedor.Liger.Utils.Sock
{
    /// <summary>
    /// TcpClientの受信通知を受けるリスナです
    /// </summary>
    public interface ITcpClientListener
    {
        /// <summary>
        /// テレグラムを受信した
        /// </summary>
        /// <param name="sender">受信したTcpClient</param>
        /// <param name="data">受信データ</param>
        /// <param name="size">受信バイト数</param>
        void OnTcpReceive(object sender, byte[] data, int size);
    }
}
