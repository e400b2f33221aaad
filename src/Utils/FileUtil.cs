///////////////////////////////////////////////////////////////////////////////
//	Filename	:FileUtil.cs
//	Create		:2009/Sep/14
//	Comment		:ファイルユーティリティクラス
///////////////////////////////////////////////////////////////////////////////

using System;
using System.IO;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// Static helpers that walk a directory tree recursively, one level per call, either to clear
    /// read-only flags or to copy every file and subdirectory.
    /// </summary>
    public class FileUtil
    {
        /// <summary>
        ///読み取り属性を削除
        /// </summary>
        /// <param name="dirInfo">
        ///ディレクトリ情報
        /// </param>
        public static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            //基のディレクトリの属性変更
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // Assigning Normal replaces every attribute, so a read-only directory or file also
                // loses flags such as Hidden or Archive, while items without ReadOnly keep theirs.
                dirInfo.Attributes = FileAttributes.Normal;
            }

            //ディレクトリ内のすべてのファイルとフォルダに対して、ReadOnly属性を削除
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    fileInfo.Attributes = FileAttributes.Normal;
            }
            // Subdirectories are handled after this level's files, each by a recursive call, so
            // the whole tree below dirInfo is covered.
            foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
            {
                RemoveReadonlyAttribute(subDirInfo);
            }
        }


        /// <summary>
        //コピー
        /// </summary>
        /// <param name="fromDirectory">コピー元パス(フルパス)</param>
        /// <param name="toDirectory">コピー先パス(フルパス)</param>
        /// <example>
        ///　FileUtil.CopyFiles(@"C:\TEMP\dir1", @"C:\TEMP\dir2")
        /// </example>
        public static void CopyFiles(string fromDirectory, string toDirectory)
        {
            //コピー先のディレクトリがなければ作成
            if (Directory.Exists(
                toDirectory) == false)
            {
                // CreateDirectory also creates any missing parent directories of toDirectory.
                Directory.CreateDirectory(
                    toDirectory);
            }

            //コピー元のフォルダの主フォルダ以外をコピー
            string[] files = Directory.GetFiles(fromDirectory);
            // Each destination path keeps the file name, taken from the last separator onward:
            // copying "C:\TEMP\dir1\a.txt" to "C:\TEMP\dir2" gives "C:\TEMP\dir2\a.txt". Existing
            // files are overwritten, and files found only in the destination are left alone.
            foreach (string file in files)
            {

                //コピー先のファイルのパスを作成
                string destFile = toDirectory + file.Substring(file.LastIndexOf(System.IO.Path.DirectorySeparatorChar));


                //ファイルをコピー（同名のファイルが存在していたら、常に上書きする）
                File.Copy(file, destFile, true);
            }

            //コピー元のディレクトリにあるフォルダコピー
            //再帰を使って、すべてのファイル・フォルダをコピー
            string[] subDirectories = Directory.GetDirectories(fromDirectory);
            foreach (string subDirectory in subDirectories)
            {
                // The same name rule builds the target subdirectory, which the recursive call
                // creates before copying into it.
                CopyFiles(subDirectory, toDirectory + subDirectory.Substring(subDirectory.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
            }
        }
    }
}
