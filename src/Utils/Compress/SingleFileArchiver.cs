/*
 * Reads a whole file into memory and gzips it with the inherited Compress. It returns the
 * compressed bytes, or null when opening, reading or compressing fails.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Pridedor.Liger.Utils.Compress
{
    /// <summary>
    /// GZipCompressionのサブクラス
    /// GZipCompressionが持たないファイル圧縮を実装。
    /// </summary>
    public class SingleFileArchiver : GZipCompression
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SingleFileArchiver()
        {
            
        }

       /// <summary>
       /// Disposeはダミー処理です
       /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// ファイルを圧縮する
        /// </summary>
        /// <param name="fileName">"圧縮ファイルをフルパスで指定"</param>
       public byte[] FileCompress(string fileName)
        {
            try
            {
                // FileShare.ReadWrite lets the file be opened even while another process has it
                // open for writing.
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] filebuf = new byte[fs.Length];
                    fs.Read(filebuf, 0, filebuf.Length);
                    return this.Compress(filebuf);
                }
            }
            catch (Exception)
            {
                
                // Every exception becomes a null result, so callers must check for null instead of
                // catching.
                return  null;
            }

        }

        
    }
}
