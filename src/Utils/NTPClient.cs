/*
 * Queries a time server once over SNTP and derives this machine's clock error from it. Connect
 * sends a 48-byte client request stamped with the local send time, waits for the reply, and from
 * four timestamps computes round-trip delay and clock offset, optionally setting the system clock.
 * ReadTimestamp and WriteTimestamp convert between DateTime and the 64-bit big-endian wire format;
 * results stay in the properties for ToString.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// SNTPクライアント（UDPポート123）です。
    /// Connectでサーバ時刻を問い合わせ、ローカル時計とのずれを求めます。
    /// </summary>
    public class NTPClient
    {
        /// <summary>
        /// NTPのエポック(1900/1/1 UTC)
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 接続先ホスト
        /// </summary>
        private readonly string host;

        /// <summary>
        /// 応答の階層
        /// </summary>
        public int Stratum { get; private set; }

        /// <summary>
        /// サーバの送信時刻(UTC)
        /// </summary>
        public DateTime TransmitTimestamp { get; private set; }

        /// <summary>
        /// 往復遅延
        /// </summary>
        public TimeSpan RoundTripDelay { get; private set; }

        /// <summary>
        /// ローカル時計のずれ（サーバ時刻 - ローカル時刻）
        /// </summary>
        public TimeSpan LocalClockOffset { get; private set; }

        /// <summary>
        /// 接続先を指定してインスタンスを生成します
        /// </summary>
        /// <param name="host">NTPサーバのホスト名またはIPアドレス</param>
        public NTPClient(string host)
        {
            this.host = host;
        }

        /// <summary>
        /// NTPサーバへ問い合わせます
        /// </summary>
        /// <param name="updateSystemTime">trueの場合システム時刻を合わせる</param>
        public void Connect(bool updateSystemTime)
        {
            byte[] data = new byte[48];
            data[0] = 0x1B; // LI=0, VN=3, Mode=3(client)
            using (System.Net.Sockets.UdpClient udp = new System.Net.Sockets.UdpClient())
            {
                // With a 5000 ms receive timeout, Receive throws a SocketException when no reply
                // arrives within five seconds, and no properties are changed.
                udp.Client.ReceiveTimeout = 5000;
                udp.Connect(host, 123);
                DateTime sent = DateTime.UtcNow;
                // Offset 40 is the transmit timestamp field; the send time is taken immediately
                // before stamping so it matches what goes on the wire.
                WriteTimestamp(data, 40, sent);
                udp.Send(data, data.Length);
                IPEndPoint remote = null;
                data = udp.Receive(ref remote);
                DateTime received = DateTime.UtcNow;

                Stratum = data[1];
                // In the reply, offset 32 holds the time the server received the request and
                // offset 40 the time it sent the answer.
                DateTime serverReceive = ReadTimestamp(data, 32);
                TransmitTimestamp = ReadTimestamp(data, 40);
                RoundTripDelay = (received - sent) - (TransmitTimestamp - serverReceive);
                // Worked example: sent 0.000 and received 0.042 by the local clock, server receive
                // 0.120 and transmit 0.122 by the server clock. Delay = 0.042 - 0.002 = 0.040 s;
                // offset = (0.120 + 0.080) / 2 = 0.100 s, so the local clock is 100 ms behind. The
                // tick division truncates toward zero.
                LocalClockOffset = TimeSpan.FromTicks(((serverReceive - sent) + (TransmitTimestamp - received)).Ticks / 2);
            }
            if (updateSystemTime)
            {
                // The offset is added to the clock as read now, after the socket is closed, not to
                // the time of the reply.
                SetTime(DateTime.UtcNow + LocalClockOffset);
            }
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Host: {0}\r\n", host);
            sb.AppendFormat("Stratum: {0}\r\n", Stratum);
            sb.AppendFormat("Transmit timestamp: {0:yyyy/MM/dd HH:mm:ss.fff}\r\n", TransmitTimestamp.ToLocalTime());
            sb.AppendFormat("Round trip delay: {0}ms\r\n", RoundTripDelay.TotalMilliseconds);
            sb.AppendFormat("Local clock offset: {0}ms", LocalClockOffset.TotalMilliseconds);
            return sb.ToString();
        }

        /// <summary>
        /// 64bitタイムスタンプ（秒32bit + 小数32bit、ビッグエンディアン）を読む
        /// </summary>
        private static DateTime ReadTimestamp(byte[] data, int offset)
        {
            ulong seconds = 0, fraction = 0;
            for (int i = 0; i < 4; i++)
            {
                seconds = (seconds << 8) | data[offset + i];
                fraction = (fraction << 8) | data[offset + 4 + i];
            }
            // fraction is below 2^32 and TicksPerSecond is 10^7, so the product fits in 64 bits;
            // shifting right by 32 turns the binary fraction into ticks, e.g. 0x80000000 gives
            // 5,000,000 ticks, half a second.
            return Epoch.AddTicks((long)seconds * TimeSpan.TicksPerSecond + (long)((fraction * TimeSpan.TicksPerSecond) >> 32));
        }

        /// <summary>
        /// 64bitタイムスタンプを書く
        /// </summary>
        private static void WriteTimestamp(byte[] data, int offset, DateTime time)
        {
            long ticks = (time - Epoch).Ticks;
            ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
            // The inverse of the read: 5,000,000 leftover ticks become 2^31. Only the low 32 bits
            // of seconds are written.
            ulong fraction = ((ulong)(ticks % TimeSpan.TicksPerSecond) << 32) / TimeSpan.TicksPerSecond;
            for (int i = 3; i >= 0; i--)
            {
                data[offset + i] = (byte)seconds;
                data[offset + 4 + i] = (byte)fraction;
                seconds >>= 8;
                fraction >>= 8;
            }
        }

        /// <summary>
        /// Sequential layout of eight 16-bit fields matches the Win32 SYSTEMTIME structure passed
        /// to SetSystemTime.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public short Year, Month, DayOfWeek, Day, Hour, Minute, Second, Milliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetSystemTime(ref SYSTEMTIME time);

        /// <summary>
        /// システム時刻(UTC)を設定する
        /// </summary>
        private static void SetTime(DateTime utc)
        {
            SYSTEMTIME st = new SYSTEMTIME();
            st.Year = (short)utc.Year;
            st.Month = (short)utc.Month;
            st.DayOfWeek = (short)utc.DayOfWeek;
            st.Day = (short)utc.Day;
            st.Hour = (short)utc.Hour;
            st.Minute = (short)utc.Minute;
            st.Second = (short)utc.Second;
            st.Milliseconds = (short)utc.Millisecond;
            SetSystemTime(ref st);
        }
    }
}
