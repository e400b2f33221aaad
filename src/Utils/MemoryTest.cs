/*
 * Manual checks that print memory use, first directly and then after waiting for garbage
 * collection, and the first IPv4 address TcpUtil finds for this host.
 */
using System;
using Pridedor.Liger.Utils.Sock;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// MemoryTestクラスのテストメソッドです
    /// </summary>
    public class MemoryTest
    {
        /// <summary>
        /// MemoryTestクラスのテストメソッドです
        /// </summary>
        public void GetmemoryTest()
        {
            System.Console.WriteLine(Memory.GetUsedMemory());
            System.Console.WriteLine(Memory.GetUsedMemoryWaitGarbageCollection());
        }

        public void GetIP()
        {
            System.Console.WriteLine(TcpUtil.GetIpAddress());
        }
    }
}
