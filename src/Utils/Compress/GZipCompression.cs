/*
 * Wraps GZipStream to turn a whole byte array into gzip bytes and back, entirely in memory.
 * Compress writes through a compressing stream into a MemoryStream and returns what was written.
 * Decompress wraps the input in a MemoryStream and drains the decompressing stream with
 * ReadAllBytesFromStream, which accepts any readable stream. SingleFileArchiver uses Compress to
 * compress files.
 */
using System.IO;
using System.IO.Compression;


namespace Pridedor.Liger.Utils.Compress
{
    /// <summary>
    /// ,NETのGZipStreamコンプレッションのラッパークラスです。
    /// SigleFileArchiverはこのクラスのサブクラスです。
    /// </summary>
    public  class GZipCompression 
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GZipCompression()
        {
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~GZipCompression()
        {
        }

        /// <summary>
        /// Disposeはダミー処理です
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// パブリックメソッドCompress
        /// 圧縮の実行を行います
        /// </summary>
        /// <param name="stream">圧縮前ストリーム</param>
        /// <returns>圧縮後ストリーム</returns>
        public byte[] Compress(byte[] stream)
        {
            MemoryStream msWrite = new MemoryStream();
            GZipStream zipTo = new GZipStream(msWrite, CompressionMode.Compress);
            
            zipTo.Write(stream, 0, stream.Length);
            zipTo.Flush();
            // Closing the GZipStream writes the last compressed block and the gzip trailer, so the
            // bytes must be taken after this call and not before. MemoryStream.ToArray still works
            // after the underlying stream has been closed.
            zipTo.Close();
            return msWrite.ToArray();

        }

        /// <summary>
        /// パブリックメソッドDecompress
        /// 展開の実行を行います
        /// </summary>
        /// <param name="stream">展開前ストリーム</param>
        /// <returns>展開後ストリーム</returns>
        public byte[] Decompress(byte[] stream)
        {
            MemoryStream msRead = new MemoryStream(stream);
            GZipStream zipFrom = new GZipStream(msRead, CompressionMode.Decompress);
           return ReadAllBytesFromStream(zipFrom);
        }

        #region Swap

        public byte[] ReadAllBytesFromStream(System.IO.Stream stream)
		{
			int count = 0, totalCount = 0;
			int offset;
            
			System.IO.MemoryStream memStream = new System.IO.MemoryStream();

			byte[] buffer = new byte[100];
			while (true)
			{
                // Read returns up to 100 bytes and returns 0 only at end of stream, which ends the
                // loop. A short read is not taken as the end.
                offset = stream.Read(buffer, 0, 100);
				if (offset == 0)
				{
					break;
				}

                // Only the bytes actually read are copied, so a final partial chunk does not add
                // stale bytes left in the buffer from an earlier read.
                memStream.Write(buffer, 0, offset);
				count++;
				totalCount += offset;
			}
			
    
			return memStream.ToArray();
		}
        #endregion
    }
  
}
