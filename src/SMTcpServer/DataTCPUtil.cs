using System;

namespace SMTcpServer.Server
{
    /// <summary>
    /// TCP协议使用数据常量
    /// </summary>
    public class DataTCPUtil
    {
        /// <summary>
        /// 固定报文头长度
        /// </summary>
        public const int HeadBufferSize = 60;
        /// <summary>
        /// 最大报文体大小
        /// </summary>
        public const int MaxContentLength = 10000;
        /// <summary>
        /// 标志
        /// </summary>
        public const byte ProtocolMark = 0xDE;

        /// <summary>
        /// 请求返回事件
        /// </summary>
        public const int RequestOutEvent = 101;
        /// <summary>
        /// 返回返回事件
        /// </summary>
        public const int ReplyOutEvent = 201;
        /// <summary>
        /// 请求输入事件
        /// </summary>
        public const int RequestInEvent = 102;
        /// <summary>
        /// 回复输入事件
        /// </summary>
        public const int ReplyInEvent = 202;
        /// <summary>
        /// 停止输出事件
        /// </summary>
        public const int StopOutEvent = 300;
        /// <summary>
        /// 错误输出
        /// </summary>
        public const int Error = 400;
        /// <summary>
        /// 心跳命令码
        /// </summary>
        public const int Heartbeat = 401;


        /// <summary>
        /// 报文消息类型
        /// </summary>
        public const byte MessageType = 1;
        /// <summary>
        /// 报文体是否被加密
        /// </summary>
        public const byte Encrypt = 0;
        /// <summary>
        /// 加密算法
        /// </summary>
        public const byte EncryptType = 0;
        /// <summary>
        /// 协议版本
        /// </summary>
        public const uint Version = 1001;
        /// <summary>
        /// 校验和
        /// </summary>
        public const uint CheckSum = 0;
    }
}
