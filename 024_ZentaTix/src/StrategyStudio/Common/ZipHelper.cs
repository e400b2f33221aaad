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
        /// 把目录(含子目录)压缩成zip文件
        /// </summary>
        public bool ZipFileDictory(string directory, string zipFile, string password)
        {
            FastZip zip = new FastZip();
            if (!string.IsNullOrEmpty(password)) zip.Password = password;
            zip.CreateZip(zipFile, directory, true, null);
            return File.Exists(zipFile);
        }

        /// <summary>
        /// 解压到targetDirectory下的subDirectory目录(为空时直接解压到targetDirectory)
        /// </summary>
        public void UnZip(string zipFile, string targetDirectory, string subDirectory)
        {
            string target = string.IsNullOrEmpty(subDirectory) ? targetDirectory : Path.Combine(targetDirectory, subDirectory);
            Directory.CreateDirectory(target);
            new FastZip().ExtractZip(zipFile, target, null);
        }
    }
}
