/*
 * Turns an AdminBaseLogic object into bytes and back with an XmlSerializer for T, gzip-compressing
 * the XML only when that makes it smaller. Serialize reports through isCompressed which form it
 * returned, and Deserialize must be given the same flag to undo it. Compress and DeCompress are
 * the gzip steps the two share.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService;
namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    /// <summary>
    /// provide data serialization
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SerializationHelper<T> where T : AdminBaseLogic
    {
        /// <summary>
        /// serialize data
        /// </summary>
        /// <param name="lb"></param>
        /// <param name="isCompressed"></param>
        /// <returns></returns>
        public static byte[] Serialize(AdminBaseLogic lb, ref bool isCompressed)
        {

            MemoryStream ms = new MemoryStream();
            try
            {
                // The serializer is built for T, so lb must be writable as T; another runtime type
                // makes Serialize throw InvalidOperationException.
                XmlSerializer xs = new XmlSerializer(typeof(T));
                xs.Serialize(ms, lb);
                byte[] inputBytes = ms.ToArray();
                byte[] code = Compress(inputBytes);

                // The compressed bytes are kept only when strictly shorter. A 2,000-byte XML that
                // gzips to 400 bytes comes back as 400 bytes with isCompressed true. A very short
                // document, where gzip's header and trailer outweigh the savings, comes back
                // unchanged with false, and equal lengths also keep the XML.
                if (inputBytes.Length > code.Length)
                {
                    inputBytes = code;
                    isCompressed = true;
                }
                else
                    isCompressed = false;

                return inputBytes;
            }
            catch (Exception)
            {

                // A bare throw keeps the original stack trace, and the finally block still
                // disposes the stream.
                throw;
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }
        /// <summary>
        /// deserialize data
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="isCompressed"></param>
        /// <returns></returns>
        public static T Deserialize(byte[] bData, bool isCompressed)
        {


            // Decompression happens before the stream is built, so a wrong flag hands gzip or XML
            // bytes to the wrong reader and the call throws.
            if (isCompressed)
                bData = DeCompress(bData);
            MemoryStream ms = new MemoryStream(bData);
            try
            {
                XmlSerializer xsDeserializer = new XmlSerializer(typeof(T));
                return (T)xsDeserializer.Deserialize(ms);
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }


        /// <summary>
        /// Compress the content of the string inputBytes.
        /// </summary>
        /// <param name="inputBytes">the content to be compressed</param>
        /// <returns>the result of the compression</returns>
        private static byte[] Compress(byte[] inputBytes)
        {
            MemoryStream outStream = new MemoryStream();
            // leaveOpen is true so outStream is still usable after the gzip stream closes. Closing
            // the gzip stream first flushes the final compressed block, which ToArray would
            // otherwise miss.
            using (System.IO.Compression.GZipStream myGZipStream =
               new System.IO.Compression.GZipStream(outStream,
               System.IO.Compression.CompressionMode.Compress, true))
            {
                myGZipStream.Write(inputBytes, 0, inputBytes.Length);
                myGZipStream.Close();
            }
            byte[] returnBytes = outStream.ToArray();
            outStream.Close();
            return returnBytes;
        }


        /// <summary>
        /// DeCompress a content.
        /// </summary>
        /// <param name="inputBytes">the content to be DeCompressed</param>
        /// <returns>the result of DeCompress</returns>
        private static byte[] DeCompress(byte[] inputBytes)
        {
            byte[] writeData = new byte[4096];
            MemoryStream inStream = new MemoryStream(inputBytes);
            System.IO.Compression.GZipStream zipStream =
              new System.IO.Compression.GZipStream(inStream,
              System.IO.Compression.CompressionMode.Decompress, true);
            MemoryStream outStream = new MemoryStream();
            while (true)
            {
                // Reads in 4096-byte chunks until Read returns 0, so output of any size is
                // collected; 10,000 decompressed bytes need at least three non-empty reads before
                // the final empty one.
                int size = zipStream.Read(writeData, 0, writeData.Length);
                if (size > 0)
                {
                    outStream.Write(writeData, 0, size);
                }
                else
                {
                    break;
                }
            }
            zipStream.Close();
            inStream.Close();
            byte[] outBytes = outStream.ToArray();
            outStream.Close();
            return outBytes;
        }
    }
}
