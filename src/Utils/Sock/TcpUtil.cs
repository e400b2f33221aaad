/*
 * Static helpers for this machine's network details. They return the first IPv4-looking address
 * that DNS gives for the host name, the same address zero-padded to three digits per part, the
 * host name, and the hardware address of the last active interface that is neither loopback nor
 * tunnel, written as hyphen-separated hex pairs.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Text;

namespace Pridedor.Liger.Utils.Sock
{
    /// <summary>
    /// Tcpのユーティリティ
    /// </summary>
    static public class TcpUtil
    {
        /// <summary>
        /// IPv4を取得するメソッド
        /// ネットワークカードのIPアドレスが複数あった時の対策を行う
        /// </summary>
        /// <returns>IPアドレス</returns>
        static public string GetIpAddress()
        {
            return GetIpAddress(0);
        }
        /// <summary>
        /// IPアドレスを取得するメソッド
        /// ネットワークカードのIPアドレスが複数あった時の対策を行う
        /// </summary>
        /// <param name="cardNo">ネットワークインタフェース番号</param>
        /// <returns>IPアドレス</returns>
        static public string GetIpAddress(int cardNo)
        {
            //IPアドレスのチェック 000.000.000.000〜999.999.999.999の範囲でチェック
            Regex regex = new Regex(@"^([0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3})$");
            IPHostEntry objIPHostEntry = null;

            //ネットワークインタフェースに割り当てられたIPアドレスを取得
            try
            {
                // Resolving this machine's own host name lists every address DNS knows for it. Any
                // failure makes the method return null.
                objIPHostEntry = Dns.GetHostEntry(Dns.GetHostName());
            }
            catch (Exception)
            {
                //ネットワークカードを搭載していない場合
                return null;
            }

            // Addresses are checked in the order DNS returns them, and the first whose text
            // matches the dotted pattern is returned.
            foreach (IPAddress objIPAddress in objIPHostEntry.AddressList)
            {
                //IPv4 にマッチしている最初の物を返す
                if (regex.IsMatch(objIPAddress.ToString()))
                {
                    return objIPAddress.ToString();
                }
            }

            // Returns null when no address matches. GetFormattedIPAddress then fails in
            // IPAddress.Parse and wraps that error.
            return null;
        }
        /// <summary>
        /// フォーマットされたIPアドレスを取得します
        /// </summary>
        /// <returns>フォーマットされたIPアドレス【xxx.xxx.xxx.xxx】</returns>
        static public string GetFormattedIPAddress()
        {
            try
            {
                // Parse serves only as a validity check. Its result is discarded and the address
                // is looked up again below.
                IPAddress.Parse(GetIpAddress());

                //ピリオドで文字列を分割し各数字の３桁表記の文字列となるようにフォーマットして返す
                string[] computerIPAddress = GetIpAddress().Split('.');
                // Each part is converted to an int and padded to three digits, so 7 becomes 007
                // and 45 becomes 045.
                string formattedIPAddress = string
                    .Format("{0:000}.{1:000}.{2:000}.{3:000}", Convert.ToInt32(computerIPAddress[0]), Convert.ToInt32(computerIPAddress[1]), Convert.ToInt32(computerIPAddress[2]), Convert.ToInt32(computerIPAddress[3]));
                return formattedIPAddress;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("'{0}'は有効なIPAddressではありません", GetIpAddress()), e);
            }
        }

        /// <summary>
        /// ホスト名（コンピュータ名）を取得します。
        /// </summary>
        /// <returns></returns>
        static public string GetName()
        {
            return Dns.GetHostName();
        }


        /// <summary>
        /// PCが稼動しているネットワーク物理アドレスを取得します
        /// </summary>
        /// <returns>物理アドレス</returns>
        static public string GetPhysicalAddress()
        {
            //NetworkInterfaceの生成
            string target = "";
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            //ネットワークの全てのインタフェイスを処理
            foreach (NetworkInterface adapter in interfaces)
            {
                //稼動中でループバックでもTunnel型でもないインタフェイスのうち、
                //最後に見つかったアダプタのものを正とする
                if (adapter.OperationalStatus == OperationalStatus.Up
                    && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                {
                    // PhysicalAddress.ToString gives hex digits with no separators, so six bytes
                    // give twelve characters, which the loop splits into six pairs joined by
                    // hyphens.
                    char[] hexadecimal = adapter.GetPhysicalAddress().ToString().ToCharArray();
                    StringBuilder hex = new StringBuilder();

                    for (int i = 0; i < hexadecimal.Length; i = i + 2)
                    {
                        hex.Append(hexadecimal[i] + "" + hexadecimal[i + 1] + "-");
                    }
                    // An interface with an empty hardware address leaves hex empty, so target
                    // keeps its earlier value.
                    if (hex.Length > 0)
                    {
                        // Removes the trailing hyphen that the loop leaves after the last pair.
                        target = hex.ToString().Substring(0, hex.Length-1);
                    }
                }
                

            }
            // Returns an empty string, not null, when no interface qualifies.
            return target;
        }
    }
}
