/*
 * Decrypts a Base64-encoded AES file to a destination path, and deletes a directory tree after
 * clearing the attributes that block deletion. Decryption derives a 16-character key, reads and
 * Base64-decodes the whole source, then writes the decrypted bytes. Deletion works depth-first,
 * logging and skipping any file or folder that still fails to delete.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using System.Windows.Forms;
using System.Management;
using System.Data;
using System.Security.Cryptography;

namespace LuaFrameWork.SMGui.Utils
{
    internal class CommonFunction
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		public static void AESBase64DecryptFile(string filePath, string key)
        {
           // Decrypts in place: the source is read fully into memory before the destination stream
           // is opened with FileMode.Create, so the same path can serve as both.
           AESBase64DecryptFile(filePath,filePath,key);
        }
        public static void AESBase64DecryptFile(string sourceFilePath, string destFilePath, string key)
        {
            // Keys of up to 16 characters, null included, are padded with '0' to 16, and longer
            // keys keep their first 16, so "abc" becomes "abc0000000000000"; 16 characters give
            // the 16 bytes of a 128-bit key only when each is one byte in UTF-8.
            if (string.IsNullOrEmpty(key) || key.Length <= 16)
            {
                key = (key ?? string.Empty).PadRight(16, '0');
            }
            else
            {
                key = key.Remove(16);
            }
            
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Mode = CipherMode.ECB;
            rDel.KeySize = 128;
            rDel.Key = rDel.IV = System.Text.Encoding.UTF8.GetBytes(key);
            
            //读取加密文件
            byte[] EncryptBytes = File.ReadAllBytes(sourceFilePath);
            // The file holds Base64 text, decoded first to a string and then to the cipher bytes;
            // malformed Base64 throws a FormatException before the output file is created.
            string contentStr = System.Text.Encoding.Default.GetString(EncryptBytes);
            EncryptBytes = Convert.FromBase64String(contentStr);
            
            //创建解密文件
            using (FileStream fs=new FileStream(destFilePath,FileMode.Create,FileAccess.Write))
            {
                using (var cryptoTransform = rDel.CreateDecryptor())
                {
                    byte[] DecryptBytes = cryptoTransform.TransformFinalBlock(EncryptBytes, 0, EncryptBytes.Length);
                    fs.Write(DecryptBytes, 0, DecryptBytes.Length);
                }
            }
        }
        #region 删除目录-递归删除
        /// <summary>
        /// 删除目录-递归删除
        /// </summary>
        /// <param name="directoryName"></param>
        public static void DeleteDirectoryWithReadOnlyFile(string directoryName)
        {
            if (!Directory.Exists(directoryName))
                return;

            DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
            DeleteDirectoryWithReadOnlyFile(directoryInfo);
        }
        public static void DeleteDirectoryWithReadOnlyFile(DirectoryInfo directiryInfo)
        {
            // Children are removed first, so each folder is as empty as possible by the time its
            // own Delete runs.
            foreach (DirectoryInfo subDirectoryInfo in directiryInfo.GetDirectories())
            {
                DeleteDirectoryWithReadOnlyFile(subDirectoryInfo);
            }
            foreach (FileInfo fileInfo in directiryInfo.GetFiles())
            {
                // Clears the Hidden, ReadOnly and Archive bits because a read-only file makes
                // Delete fail; a failed delete is logged and the loop goes on.
                fileInfo.Attributes &= ~ FileAttributes.Hidden & ~FileAttributes.ReadOnly & ~FileAttributes.Archive;
                try
                {
                    fileInfo.Delete();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            directiryInfo.Attributes &= ~ FileAttributes.Hidden & ~FileAttributes.ReadOnly & ~FileAttributes.Archive;
            try
            {
                // The recursive delete removes anything the loops could not; a failure is logged,
                // not thrown.
                directiryInfo.Delete(true);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion
        public CommonFunction()
        {
        }
    }
}
