/*
 * Console-only checks of ConvertUtil's code page 932 conversions that assert nothing. One prints
 * the bytes of a fixed digit string; the other also decodes them back and prints the resulting
 * string.
 */
using System;

namespace Pridedor.Liger.Utils
{

    public class ConvertUtilTest
    {
        public void StringToByteArrayTest()
        {
            Console.WriteLine(@"--------------");
            string s1 = "123456789";
            byte[] bytes = ConvertUtil.StringToByteArray(s1);

            foreach (byte b in bytes)
            {
                // Bytes print as decimal numbers with no separator between them.
                Console.Write(b);
            }
            Console.WriteLine(@"--------------");

        }


        public void ByteArrayToString()
        {
            string s1 = "123456789";
            byte[] bytes = ConvertUtil.StringToByteArray(s1);
            var s2 = ConvertUtil.ByteArrayToString(bytes);
            Console.Write("Byte[]");
            foreach (byte b in bytes)
            {
                Console.Write(b);
            }
            Console.WriteLine("String:" + s2);
        }

    }
}
