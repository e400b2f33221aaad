/*
 * Manual test that reads a fixed file once directly, then passes its path to
 * SingleFileArchiver.FileCompress and discards the compressed result.
 */
using System.IO;

namespace Pridedor.Liger.Utils.Compress
{
    /// <summary>
    /// 単一ファイル圧縮クラスのテスト
    /// </summary>
    public class SingleFileArchiverTest
    {
        /// <summary>
        /// ファイル圧縮のテスト
        /// 指定したファイルを読み込んでから圧縮する
        /// </summary>
        public void FileCompress_Test()
        {
            SingleFileArchiver archiver = new SingleFileArchiver();
            string fileName = @"C:\streamFile.dat";
            FileStream fs = new FileStream(fileName, FileMode.Open);
            byte[] filebuf = new byte[fs.Length];
            fs.Read(filebuf, 0, filebuf.Length);
            fs.Close();
            // A null result here would mean the file could not be read or compressed.
            archiver.FileCompress(fileName);
        }
    }
}
