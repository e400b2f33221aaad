using System;

namespace SMTcpServer.Server
{
    /// <summary>
    /// 报文头
    /// </summary>
    public class MessageHead
    {
        /// <summary>
        /// 报文头标志
        /// </summary>
        private byte protocolMark;
        /// <summary>
        /// 报文体是否加密
        /// </summary>
        private byte encrypt;
        /// <summary>
        /// 报文体加密类型
        /// </summary>
        private byte encryptType;
        /// <summary>
        /// 报文类型
        /// </summary>
        private byte messageType;
        /// <summary>
        /// 协议版本
        /// </summary>
        private uint version;
        /// <summary>
        /// 报文码
        /// </summary>
        private uint commandCode;
        /// <summary>
        /// 子报文码
        /// </summary>
        private uint subCommandCode;
        /// <summary>
        /// 参数1
        /// </summary>
        private uint parameter1;
        /// <summary>
        /// 参数2
        /// </summary>
        private uint parameter2;
        /// <summary>
        /// 查询流水号
        /// </summary>
        private ulong queryNumber;
        /// <summary>
        /// 报文体长度
        /// </summary>
        private uint contentLength;
        /// <summary>
        /// 校验值
        /// </summary>
        private uint checkSum;
        /// <summary>
        /// 保留字段，程序暂不支持，不处理
        /// </summary>
        private char[] reserveString = new char[20];


        #region 属性

        /// <summary>
        /// Byte 0 of the encoded header; replies use 0xDE.
        /// </summary>
        public byte ProtocolMark
        {
            get { return protocolMark; }
            set { protocolMark = value; }
        }
        public byte Encrypt
        {
            get { return encrypt; }
            set { encrypt = value; }
        }
        public byte EncryptType
        {
            get { return encryptType; }
            set { encryptType = value; }
        }

        public byte MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }
        public uint Version
        {
            get { return version; }
            set { version = value; }
        }
        /// <summary>
        /// Bytes 8 to 11; requests 101 and 102 are answered with 201 and 202, and errors use 400.
        /// </summary>
        public uint CommandCode
        {
            get { return commandCode; }
            set { commandCode = value; }
        }
        public uint SubCommandCode
        {
            get { return subCommandCode; }
            set { subCommandCode = value; }
        }
        /// <summary>
        /// For a body in parts this holds the part count, otherwise 1.
        /// </summary>
        public uint Parameter1
        {
            get { return parameter1; }
            set { parameter1 = value; }
        }
        /// <summary>
        /// The zero-based index of this part.
        /// </summary>
        public uint Parameter2
        {
            get { return parameter2; }
            set { parameter2 = value; }
        }
        public ulong QueryNumber
        {
            get { return queryNumber; }
            set { queryNumber = value; }
        }
        /// <summary>
        /// Body byte count; the receive side rejects values over 10000.
        /// </summary>
        public uint ContentLength
        {
            get { return contentLength; }
            set { contentLength = value; }
        }
        public uint CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }
        /// <summary>
        /// Encoded as exactly 20 bytes at offset 40.
        /// </summary>
        public char[] ReserveString
        {
            get { return reserveString; }
            set { reserveString = value; }
        }

        #endregion

        /// <summary>
        /// Byte 1: whether the body is encrypted; this server takes plain bodies only.
        /// </summary>
        public enum EncryptStatus : byte
        {
            NoEncrypt = DataTCPUtil.Encrypt,
        }

        /// <summary>
        /// Byte 2: the body's encryption algorithm.
        /// </summary>
        public enum EncryptTypes : byte
        {
            MsgBodyNotEncrypt = DataTCPUtil.EncryptType,
        }

        /// <summary>
        /// Byte 3: a client's request; the server's own messages carry DataTCPUtil.MessageType.
        /// </summary>
        public enum MessageTypes : byte
        {
            Request = 0,
        }

        /// <summary>
        /// Bytes 4 to 7: the protocol version, 1.00 as 1001.
        /// </summary>
        public enum ProtocolVersion : uint
        {
            V1Double00 = DataTCPUtil.Version,
        }
    }
}
