using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace StrategyStudio.Common
{
    /// <summary>
    /// 策略目录的压缩与解压
    /// </summary>
    public class ZipHelper
    {
        /// <summary>
        /// 把目录(含子目录)压缩成zip文件: ZipClass's ZipFileDictory, the directory's name the zip's root folder
        /// </summary>
        public bool ZipFileDictory(string directory, string zipFile, string password)
        {
            return new ZipClass().Zip(directory, zipFile, password);
        }

        /// <summary>
        /// 解压到targetDirectory下的subDirectory目录(为空时直接解压到targetDirectory)
        /// </summary>
        public void UnZip(string zipFile, string targetDirectory, string subDirectory)
        {
            string target = string.IsNullOrEmpty(subDirectory) ? targetDirectory : Path.Combine(targetDirectory, subDirectory);
            Directory.CreateDirectory(target);
            new FastZip { CreateEmptyDirectories = true }.ExtractZip(zipFile, target, null);
        }
    }
}
