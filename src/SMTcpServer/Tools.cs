/*
 * Static helpers for the wire header and for binary conversion. GetMessageHead and
 * MessageHeadToBytes map a MessageHead to and from the fixed 60-byte header: four single bytes,
 * 32-bit fields at offsets 4, 8, 12, 16 and 20, the 64-bit query number at 24, content length at
 * 32, checksum at 36 and 20 reserve bytes at 40. Multi-byte values use BitConverter's machine byte
 * order. SendEncoding and ReceiveEncoding are shared static settings that ClientSession uses for
 * bodies, and SendEncoding also handles the reserve text. The other methods convert structs
 * through unmanaged memory and objects through BinaryFormatter.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using log4net;

namespace SMTcpServer.Server
{
    /// <summary>
    /// Tools类：提供多个常用的序列化、反序列化的方法。
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// 发送编码
        /// </summary>
        public static Encoding SendEncoding = Encoding.Default;

        /// <summary>
        /// 接收编码
        /// </summary>
        public static Encoding ReceiveEncoding = Encoding.ASCII;

        /// <summary>
        /// logHelper
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(
     MethodBase.GetCurrentMethod().DeclaringType);

        #region 序列化方法

        /// <summary>
        /// One formatter instance shared by ObjectToBytes and BytesToObject.
        /// </summary>
        private static BinaryFormatter binaryFormatter = new BinaryFormatter();

        /// <summary>
        /// 将结构体转化为字节数组
        /// </summary>
        /// <param name="structObj">结构体对象</param>
        /// <returns>字节数组</returns>
        public static byte[] StructToBytes(object structObj)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将结构体拷到分配好的内存空间
            try
            {
                // fDeleteOld is false because the freshly allocated block holds no earlier
                // structure to free.
                Marshal.StructureToPtr(structObj, structPtr, false);
                //从内存空间拷到byte数组
                byte[] bytes = new byte[size];
                // The result is exactly Marshal.SizeOf bytes, the marshalled layout size of the
                // structure.
                Marshal.Copy(structPtr, bytes, 0, size);
                return bytes;
            }
            finally
            {
                //释放内存空间
                Marshal.FreeHGlobal(structPtr);
            }
        }

        /// <summary>
        /// 将字节数组转化为结构体
        /// </summary>
        /// <param name="bytes">需要转化的字节数组</param>
        /// <param name="strcutType">结构体类型</param>
        /// <returns>结构体对象</returns>
        public static object BytesToStruct(byte[] bytes, Type strcutType)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(strcutType);
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            // bytes must hold at least the structure's size or Marshal.Copy throws; the finally
            // block frees the unmanaged block whether the copy succeeds or not.
            try
            {
                //将byte数组拷到分配好的内存空间
                Marshal.Copy(bytes, 0, structPtr, size);
                //将内存空间转换为目标结构体
                return Marshal.PtrToStructure(structPtr, strcutType);
            }
            finally
            {
                //释放内存空间
                Marshal.FreeHGlobal(structPtr);
            }

        }

        /// <summary>
        /// 将对象序列化为二进制数据
        /// </summary>
        /// <param name="msgObject">要序列化的对象</param>
        /// <returns>byte数组</returns>
        public static byte[] ObjectToBytes(Object msgObject)
        {
            // Serialize throws for types not marked serializable, and the finally block closes the
            // stream either way.
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                //序列化
                binaryFormatter.Serialize(memoryStream, msgObject);
                //返回
                return memoryStream.ToArray();
            }
            finally
            {
                memoryStream.Flush();
                memoryStream.Close();
            }
        }

        /// <summary>
        /// 反序列化二进制数据为一个对象
        /// </summary>
        /// <param name="bytes">要反序列化的数据</param>
        /// <returns>反序列化得到的对象</returns>
        public static Object BytesToObject(byte[] bytes)
        {
            // The input is copied into a new stream; an empty array leaves the stream empty and
            // Deserialize throws.
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                memoryStream.Write(bytes, 0, bytes.Length);
                // Deserialize reads from the current position, so it is moved back to the start
                // of the stream.
                memoryStream.Position = 0;
                return binaryFormatter.Deserialize(memoryStream);
            }
            finally
            {
                memoryStream.Flush();
                memoryStream.Close();
            }
        }

        /// <summary>
        /// 获取报文头
        /// </summary>
        /// <param name="msgHeadBytes">报文头字节数组</param>
        /// <returns>报文头</returns>
        public static MessageHead GetMessageHead(byte[] msgHeadBytes)
        {
            // Any array that is not exactly 60 bytes long gives null instead of a partial header.
            if (msgHeadBytes.Length != DataTCPUtil.HeadBufferSize)
            {
                return null;
            }
            try
            {
                MessageHead messageHead = new MessageHead();
                messageHead.ProtocolMark = msgHeadBytes[0];
                messageHead.Encrypt = msgHeadBytes[1];
                messageHead.EncryptType = msgHeadBytes[2];
                messageHead.MessageType = msgHeadBytes[3];
                // E.g. bytes E9 03 00 00 at offsets 4 to 7 read as Version 1001 on a little-endian
                // machine.
                messageHead.Version = BitConverter.ToUInt32(msgHeadBytes, 4);
                messageHead.CommandCode = BitConverter.ToUInt32(msgHeadBytes, 8);
                messageHead.SubCommandCode = BitConverter.ToUInt32(msgHeadBytes, 12);
                messageHead.Parameter1 = BitConverter.ToUInt32(msgHeadBytes, 16);
                messageHead.Parameter2 = BitConverter.ToUInt32(msgHeadBytes, 20);
                // The query number fills offsets 24 to 31, so the content length starts at 32.
                messageHead.QueryNumber = BitConverter.ToUInt64(msgHeadBytes, 24);
                messageHead.ContentLength = BitConverter.ToUInt32(msgHeadBytes, 32);
                messageHead.CheckSum = BitConverter.ToUInt32(msgHeadBytes, 36);
                // Reserve bytes are decoded with SendEncoding, not ReceiveEncoding.
                messageHead.ReserveString = SendEncoding.GetChars(msgHeadBytes, 40, 20);
                return messageHead;
            }
            catch (Exception ex)
            {
                // Parsing errors are logged and turned into a null result.
                Console.WriteLine("Exception!!" + ex.ToString());
                log.Debug("MessageHandler.GetMessageHead", ex);
                return null;
            }
        }

        /// <summary>
        /// 将报文头转化为字节数组
        /// </summary>
        /// <param name="messageHead">报文头</param>
        /// <returns>报文头字节数组</returns>
        public static byte[] MessageHeadToBytes(MessageHead messageHead)
        {
            // A null header gives null, and so does any failure below.
            if (messageHead == null)
            {
                return null;
            }
            try
            {
                // Each call makes a new zeroed array; ClientSession copies it into each packet.
                byte[] msgBytes = new byte[DataTCPUtil.HeadBufferSize];
                msgBytes[0] = messageHead.ProtocolMark;
                msgBytes[1] = messageHead.Encrypt;
                msgBytes[2] = messageHead.EncryptType;
                msgBytes[3] = messageHead.MessageType;
                Array.Copy(BitConverter.GetBytes(messageHead.Version), 0, msgBytes, 4, 4);
                Array.Copy(BitConverter.GetBytes(messageHead.CommandCode), 0, msgBytes, 8, 4);
                Array.Copy(BitConverter.GetBytes(messageHead.SubCommandCode), 0, msgBytes, 12, 4);
                Array.Copy(BitConverter.GetBytes(messageHead.Parameter1), 0, msgBytes, 16, 4);
                Array.Copy(BitConverter.GetBytes(messageHead.Parameter2), 0, msgBytes, 20, 4);
                Array.Copy(BitConverter.GetBytes(messageHead.QueryNumber), 0, msgBytes, 24, 8);
                Array.Copy(BitConverter.GetBytes(messageHead.ContentLength), 0, msgBytes, 32, 4);
                Array.Copy(BitConverter.GetBytes(messageHead.CheckSum), 0, msgBytes, 36, 4);
                // At most 20 bytes are copied; a shorter reserve string leaves the rest zero.
                byte[] reserveBytes = SendEncoding.GetBytes(messageHead.ReserveString);
                Array.Copy(reserveBytes, 0, msgBytes, 40, Math.Min(reserveBytes.Length, 20));
                return msgBytes;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception!!" + ex.ToString());
                log.Debug("MessageHandler.MessageHeadToByte", ex);
                return null;
            }
        }
        #endregion
    }
}
