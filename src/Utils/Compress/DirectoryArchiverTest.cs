/*
 * Manual test that packs a settings directory into a byte array with DirectoryArchiver, unpacks
 * the bytes into a second directory, and prints the file lists of both trees so they can be
 * compared by eye. Failures while packing or unpacking are only written to the console, and the
 * listing still runs afterwards.
 */
using System;
using System.IO;

namespace Pridedor.Liger.Utils.Compress
{
    /// <summary>
    /// ディレクトリ圧縮展開クラスのテスト
    /// </summary>
    public class DirectoryArchiverTest
    {
        /// <summary>
        /// ディレクトリ圧縮展開のテスト
        /// 指定したディレクトリを圧縮し
        /// 指定した届くとりに展開する
        /// （指定したディレクトリは削除後に展開する）
        /// </summary>
        public void DirectoryCompress_Test()
        {
            DirectoryArchiver DA = new DirectoryArchiver();
            string TestDirectory = @"C:\sample\TTS\ClientD\Settings\";
            string OutDirectory = @"C:\sample\TTS\ClientD2\Settings\";
             // The source list is taken before packing, so it shows the tree as it was when
             // compressed.
             string[] files = Directory.GetFiles(TestDirectory, "*.*", SearchOption.AllDirectories);
           byte[] CompDir;
            try  //例外処理
            {

                CompDir = DA.DirectoryCompress(TestDirectory);
                    try  //空のディレクトリを削除する処理  これがないと、OutDirectorに　削除してから展開するまでのタイムラグが入る
                    { 
                         // Without the recursive flag this removes only an empty directory. A
                         // missing or non-empty directory throws, the exception is ignored, and
                         // unpacking goes ahead either way.
                         Directory.Delete(OutDirectory);
                    }
                    catch(Exception )
                    {
                    }

                DA.DirectoryDecompress(OutDirectory, CompDir);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            // This call is outside the try block, so if the output directory does not exist here
            // the exception ends the test before anything is printed.
            string[] OutDirfiles = Directory.GetFiles(OutDirectory, "*.*", SearchOption.AllDirectories);
            Console.WriteLine("TestDirectoryのファイル名リスト");
            for (int i = 0; i < files.Length; i++)
            {
                Console.WriteLine(files[i]);
            }
            Console.WriteLine("OutDirectoryのファイル名リスト");
            for (int i = 0; i < OutDirfiles.Length; i++)
            {
                Console.WriteLine(OutDirfiles[i]);
            }
        }
    }
}
