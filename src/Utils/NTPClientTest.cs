/*
 * Manual tests that connect an NTPClient to a fixed server and print the client's string form. The
 * method named as the error case does the same thing against a different host.
 */
using System;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// NTPClientクラスのテスト
    /// </summary>
    public class NTPClientTest
    {
        /// <summary>
        /// NTPClientのテスト
        /// </summary>
        public void TestNtpClient()
        {
            //LOCALのエラー
            NTPClient test = new NTPClient("192.168.180.105");
            //NTP接続
            test.Connect(true);

            System.Console.WriteLine(test);

        }
        /// <summary>
        /// NTPClientのテスト
        /// </summary>
        public void TestNtpClientError()
        {
            //192.168.180.101のエラー
            NTPClient test = new NTPClient("10.100.1.1");
            //NTP接続
            test.Connect(true);

            System.Console.WriteLine(test);

        }
    }
}
