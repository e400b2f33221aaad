using System.IO;


namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    /// <summary>
    /// provide cache data serialization
    /// </summary>
    public class SerializeHelper
    {
        /// <summary>
        /// serialize data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompressed"></param>
        /// <returns></returns>
        public static byte[] Serialize(byte[] data, ref bool isCompressed)
        {
            // Same rule as the XML helper: the compressed form is used only when strictly shorter,
            // and isCompressed tells the reader which form it has; a null array throws.
            byte[] code = Compress(data);
            if (data.Length > code.Length)
            {
                data = code;
                isCompressed = true;
            }
            else
                isCompressed = false;
            return data;
        }

        /// <summary>
        /// deserialize data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompressed"></param>
        /// <returns></returns>
        public static byte[] Deserialize(byte[] data, bool isCompressed)
        {
            // With isCompressed false the same array is returned as is.
            if (isCompressed)
                data = DeCompress(data);
            return data;
        }

        /// <summary>
        /// Compress the content of the string inputBytes.
        /// </summary>
        /// <param name="inputBytes">the content to be compressed</param>
        /// <returns>the result of the compression</returns>
        private static byte[] Compress(byte[] inputBytes)
        {
            MemoryStream outStream = new MemoryStream();
            using (System.IO.Compression.GZipStream myGZipStream =
               new System.IO.Compression.GZipStream(outStream,
               System.IO.Compression.CompressionMode.Compress, true))
            {
                // Closing inside the using block writes the GZip footer before outStream is read.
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
            // Reads in 4096-byte chunks until Read returns 0, the end of the compressed data.
            byte[] writeData = new byte[4096];
            MemoryStream inStream = new MemoryStream(inputBytes);
            System.IO.Compression.GZipStream zipStream =
              new System.IO.Compression.GZipStream(inStream,
              System.IO.Compression.CompressionMode.Decompress, true);
            MemoryStream outStream = new MemoryStream();
            while (true)
            {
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
