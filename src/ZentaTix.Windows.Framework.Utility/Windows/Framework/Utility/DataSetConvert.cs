/*
 * Turns a DataSet into XML bytes, gzip-compressed only when that makes them smaller, and turns
 * those bytes back into a DataSet. The isCompressed flag set by DataSetConvertToByte must travel
 * with the bytes and be passed to DataSetConvertFromByte, which decompresses first when it is
 * true. Compress and DeCompress are the gzip helpers behind both directions.
 */
using System.Data;
using System.Xml.Serialization;
using System.IO.Compression;
using System.IO;

namespace ZentaTix.Windows.Framework.Utility
{
    public class DataSetConvert
    {
        /// <summary>
        /// Pass isCompressed in as false, because it is only ever set to true here. It becomes true
        /// when the gzip output is strictly shorter than the raw XML: for example, 1000 XML bytes
        /// that gzip to 300 return the 300 and set the flag.
        /// </summary>
        public static byte[] DataSetConvertToByte(DataSet ds, ref bool isCompressed)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DataSet));
            MemoryStream mem = new MemoryStream();
            serializer.Serialize(mem, ds);
            byte[] dsBytes = mem.ToArray();
            byte[] compressedBytes = Compress(dsBytes);
            if (dsBytes.Length > compressedBytes.Length)
            {
                dsBytes = compressedBytes;
                isCompressed = true;
            }
            mem.Close();
            return dsBytes;
        }

        public static DataSet DataSetConvertFromByte(byte[] bData, bool isCompressed)
        {
            if (isCompressed)
                bData = DeCompress(bData);
            XmlSerializer serializer = new XmlSerializer(typeof(DataSet));
            MemoryStream mem = new MemoryStream(bData);
            DataSet ds = (DataSet)serializer.Deserialize(mem);
            mem.Close();
            return ds;
        }

        private static byte[] Compress(byte[] inputBytes)
        {
            MemoryStream mem = new MemoryStream();
            // leaveOpen is true so mem stays usable after the gzip stream closes. Closing gs
            // flushes the final gzip block, so it has to happen before mem.ToArray.
            using (GZipStream gs = new GZipStream(mem, CompressionMode.Compress, true))
            {
                gs.Write(inputBytes, 0, inputBytes.Length);
                gs.Close();
            }
            byte[] compressedStream = mem.ToArray();
            mem.Close();
            return compressedStream;
        }

        private static byte[] DeCompress(byte[] inputBytes)
        {
            byte[] bytes = new byte[4096];

            MemoryStream memStream = new MemoryStream(inputBytes);
            GZipStream gzStream = new GZipStream(memStream, CompressionMode.Decompress, true);
            MemoryStream rmem = new MemoryStream();
            int readSize;
            // Copies the data in 4096-byte chunks until Read returns 0 at the end of the gzip
            // data.
            while (true)
            {
                readSize = gzStream.Read(bytes, 0, bytes.Length);
                if (readSize > 0)
                {
                    rmem.Write(bytes, 0, readSize);
                }
                else { break; }
            }
            gzStream.Close();
            memStream.Close();
            byte[] outputBytes = rmem.ToArray();
            rmem.Close();
            
            return outputBytes;
        }
    }
}
