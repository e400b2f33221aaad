/*
 * Serializable holder for one login: user code, management code, password, physical address, IP
 * address and PC name. Each property is a plain get/set over its backing field with no checks, so
 * any value, including null, is kept exactly as given.
 */
using System;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// PCのログイン情報
    /// </summary>
    [Serializable]
    public class LoginUserInfo
    {
        /// <summary>
        /// ユーザーコード
        /// </summary>
        private string userCode;

        /// <summary>
        /// 管理コード
        /// </summary>
        private string clientID;

        /// <summary>
        /// PW
        /// </summary>
        private string password;

        /// <summary>
        /// 物理アドレス
        /// </summary>
        private string physicalAddress;

        /// <summary>
        /// インスタンスのIPアドレス
        /// </summary>
        private string ipAddress;

        /// <summary>
        /// クライアントのPC名
        /// </summary>
        private string clientPCName;

        /// <summary>
        /// ユーザーコードを取得・設定します。
        /// </summary>
        public string UserCode
        {
            get { return userCode; }
            set { userCode = value; }
        }

        /// <summary>
        /// 管理コードを取得・設定します。
        /// </summary>
        public string ClientID
        {
            get { return clientID; }
            set { clientID = value; }
        }

        /// <summary>
        /// The password is kept as a plain string. All fields take part in [Serializable]
        /// serialization, so the password is included whenever an instance is serialized.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Stored as given. Nothing in this class checks the format of the address.
        /// </summary>
        public string PhysicalAddress
        {
            get { return physicalAddress; }
            set { physicalAddress = value; }
        }

        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public string ClientPCName
        {
            get { return clientPCName; }
            set { clientPCName = value; }
        }
    }
}
