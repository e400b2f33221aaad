using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// Zips a folder (strategy export packages) and unzips downloaded strategy packages.
    /// </summary>
    public class ZipHelper
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly ZipHelper instance = new ZipHelper();

        public static ZipHelper GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Zips the folder with its subfolders into zipFile (with the password, unless it is empty);
        /// false when that fails.
        /// </summary>
        public bool ZipFileDictory(string directory, string zipFile, string password)
        {
            try
            {
                FastZip zip = new FastZip();
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }
                zip.CreateZip(zipFile, directory, true, null);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("ZipFileDictory " + directory, ex);
                return false;
            }
        }

        /// <summary>
        /// Unzips zipFile into the folder subFolder of targetDirectory (into targetDirectory itself when
        /// subFolder is empty); false when that fails.
        /// </summary>
        public bool UnZip(string zipFile, string targetDirectory, string subFolder)
        {
            try
            {
                string target = string.IsNullOrEmpty(subFolder) ? targetDirectory : Path.Combine(targetDirectory, subFolder);
                Directory.CreateDirectory(target);
                new FastZip().ExtractZip(zipFile, target, null);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("UnZip " + zipFile, ex);
                return false;
            }
        }
    }
}
