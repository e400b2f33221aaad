/*
 * Provides static AES (Rijndael) helpers for strings and files. Encrypt and Decrypt use a fixed
 * built-in key with ECB and PKCS7 and exchange Base64 text. AESBase64Encrypt and AESBase64Decrypt
 * do the same with a caller key forced to 16 characters. The DZH account-code pair uses CBC with
 * zero padding and a key built from the current UTC date, so both ends must run on the same UTC
 * date. IsAESEncryption and AESDecryptFile decrypt a whole file using a 16-character key as both
 * key and IV. GetPwdFromGuid derives a 16-character password from a GUID string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using log4net;

namespace LuaFrameWork.SystemFile
{
    public class AESHelper
    {
        protected static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Its UTF-8 byte length sets the AES key size for Encrypt and Decrypt, so it has to be 16,
        /// 24 or 32 bytes.
        /// </summary>
        private static string m_key = "PLACEHOLDER_AES_KEY_32_BYTES_XXX";

        /// <summary>
        /// AES算法加密字符串, 密钥为固定值
        /// </summary>
        /// <param name="toEncrypt"></param>
        /// <returns></returns>
        public static string Encrypt(string toEncrypt)
        {
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(m_key);
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="toDecrypt"></param>
        /// <returns></returns>
        public static string Decrypt(string toDecrypt)
        {
            // Any failure, including invalid Base64 or bad padding after decryption, yields an
            // empty string instead of an exception.
            try
            {
                byte[] keyArray = UTF8Encoding.UTF8.GetBytes(m_key);
                byte[] toDecryptArray = Convert.FromBase64String(toDecrypt);
                RijndaelManaged rDel = new RijndaelManaged();
                rDel.Key = keyArray;
                rDel.Mode = CipherMode.ECB;
                rDel.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = rDel.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

                return UTF8Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception)
            {
                return "";
            }
        }

        #region 大智慧账户加解密相关

        private static byte[] GenerateKey4DZH()
        {
            // Only the first eight bytes are replaced below. The other eight keep these initial
            // values, which gives a 16-byte (128-bit) key.
            byte[] key = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            DateTime greenwishTime = LocalTime2GreenwishTime();
            // Uses the eight digits of the UTC date, so the key changes at UTC midnight, not at
            // local midnight.
            string strTime = greenwishTime.ToString("yyyyMMdd");
            log.InfoFormat("Time for Get DZH Account is:{0}", greenwishTime.ToString("yyyyMMdd HH:mm:ss"));
            // Each digit encodes to one byte, which fills exactly key[0] to key[7].
            byte[] timeBytes = System.Text.Encoding.Default.GetBytes(strTime);
            for (int i = 0; i < 8; i++)
            {
                key[i] = timeBytes[i];
            }

            return key;
        }

        /// <summary>
        /// 当前系统时间转换为格林尼治时间
        /// </summary>
        public static DateTime LocalTime2GreenwishTime()
        {
            DateTime nowTime = DateTime.Now;               //原系统时间
            TimeZone localZone = TimeZone.CurrentTimeZone; //获取当前系统时区
            TimeSpan ts = localZone.GetUtcOffset(nowTime); //得到时间偏移
            // Subtracting the offset gives UTC. For example, 07:30 local time at UTC+8 becomes
            // 23:30 of the previous day, so GenerateKey4DZH then uses the previous day's date.
            DateTime greenwishTime = nowTime - ts;         //根据偏移量得到格林尼治时间
            return greenwishTime;
        }

        public static string EncryptDZHAccountCode(string toEncrypt)
        {
            byte[] keyArray = GenerateKey4DZH();
            byte[] toEncryptArray = System.Text.Encoding.Default.GetBytes(toEncrypt);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.KeySize = 128;
            rDel.Mode = CipherMode.CBC;
            // Zero padding fills the last block with zero bytes, and a plaintext that is already a
            // multiple of 16 bytes gets no extra block.
            rDel.Padding = PaddingMode.Zeros;
            rDel.Key = keyArray;
            // The IV is the same array as the key, so the decrypting side rebuilds both from the
            // date alone.
            rDel.IV = keyArray;

            ICryptoTransform cTransform = rDel.CreateEncryptor(rDel.Key, rDel.IV);
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            string result = Convert.ToBase64String(resultArray, 0, resultArray.Length);

            return result;
        }


        public static string DecryptDZHAccountCode(string toDecrypt)
        {
            byte[] keyArray = GenerateKey4DZH();
            byte[] toDecryptArray = Convert.FromBase64String(toDecrypt);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.KeySize = 128;
            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.Zeros;
            rDel.Key = keyArray;
            rDel.IV = keyArray;
            ICryptoTransform cTransform = rDel.CreateDecryptor(rDel.Key, rDel.IV);
            byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
            string plainAccond = System.Text.Encoding.Default.GetString(resultArray);

            // The decryptor does not remove zero padding, so NUL characters are stripped here.
            // Trim does not treat NUL as whitespace, so the Replace is what removes them,
            // including any inside the text.
            return plainAccond.Trim().Replace("\0", "");
        }

        #endregion

        /// <summary>
        /// 判断是否Aes加密
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool IsAESEncryption(string filePath, string key)
        {
            // Keys of up to 16 characters are right-padded with '0', so "abc" becomes
            // "abc0000000000000"; longer keys keep their first 16 characters. This yields a
            // 16-byte key only when every character is a single byte in UTF-8.
            if (string.IsNullOrEmpty(key) || key.Length <= 16)
                key = (key ?? string.Empty).PadRight(16, '0');
            else
                key = key.Remove(16);

            // Rijndael.Create defaults to CBC with PKCS7, so the check returns true whenever
            // decryption ends with valid PKCS7 padding.
            SymmetricAlgorithm algorithm = Rijndael.Create();
            algorithm.KeySize = 128;
            algorithm.Key = algorithm.IV = Encoding.UTF8.GetBytes(key);
            // The file is read outside the try, so a missing or unreadable file throws instead of
            // returning false.
            byte[] fileBytes = File.ReadAllBytes(filePath);
            try
            {
                algorithm.Key = algorithm.IV = Encoding.UTF8.GetBytes(key);
                ICryptoTransform transform = algorithm.CreateDecryptor();
                transform.TransformFinalBlock(fileBytes, 0, fileBytes.Length);
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 解密文件
        /// </summary>
        /// <param name="sourceFilePath">文件全路径</param>
        /// <param name="key"></param>
        /// <returns>返回文件内容或被加密</returns>
        public static string AESDecryptFile(string sourceFilePath, string key)
        {
            try
            {
                if (string.IsNullOrEmpty(key) || key.Length <= 16)
                    key = (key ?? string.Empty).PadRight(16, '0');//不足的地方用0 来填补
                else
                    key = key.Remove(16);//大于16的key值需要截取前16位作为key即可

                SymmetricAlgorithm algorithm = Rijndael.Create();
                algorithm.KeySize = 128;
                algorithm.Key = algorithm.IV = Encoding.UTF8.GetBytes(key);
                // Uses the same key rule, and the same key and IV setup, as IsAESEncryption.
                byte[] fileBytes = File.ReadAllBytes(sourceFilePath);
                ICryptoTransform transform = algorithm.CreateDecryptor();
                byte[] decryptedBytes = transform.TransformFinalBlock(fileBytes, 0, fileBytes.Length);
                log.InfoFormat("File {0} decryption is successful!", sourceFilePath);
                // The decrypted bytes are decoded with the system ANSI code page, not UTF-8.
                return System.Text.Encoding.Default.GetString(decryptedBytes);
            }
            catch (Exception)
            {
                // Every failure, from reading the file to bad padding, is logged as an unencrypted
                // file and returns an empty string, so callers cannot tell the cases apart.
                log.InfoFormat("File {0} is not encrypted!", sourceFilePath);
                return "";
            }
        }


        public static string AESBase64Encrypt(string stringToEncrypt, string key)
        {
            // Unlike the file helpers, this method does not handle a null key, so key.Length
            // throws.
            if (key.Length <= 16)
                key = key.PadRight(16, '0');//不足的地方用0 来填补
            else
                key = key.Remove(16);//大于16的key值需要截取前16位作为key即可

            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(stringToEncrypt);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            using (ICryptoTransform cTransform = rDel.CreateEncryptor())
            {
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
        }

        public static string AESBase64Decrypt(string stringToDecrypt, string key)
        {
            if (key.Length <= 16)
                key = key.PadRight(16, '0');//不足的地方用0 来填补
            else
                key = key.Remove(16);//大于16的key值需要截取前16位作为key即可

            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            // Base64 is decoded before the try, so malformed input throws. Only decryption
            // failures are logged and turned into an empty string.
            byte[] toDecryptArray = Convert.FromBase64String(stringToDecrypt);
            try
            {
                RijndaelManaged rDel = new RijndaelManaged();
                rDel.Key = keyArray;
                rDel.Mode = CipherMode.ECB;
                rDel.Padding = PaddingMode.PKCS7;

                using (ICryptoTransform cTransform = rDel.CreateDecryptor())
                {
                    byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

                    return UTF8Encoding.UTF8.GetString(resultArray);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                return string.Empty;
            }

        }

        /// <summary>
        /// 由guid派生密码字符串
        /// guid为空时返回默认密码
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static string GetPwdFromGuid(string guid)
        {
            string ret = "";
            if (!String.IsNullOrEmpty(guid))
            {
                string str = guid.PadRight(32, '0');
                // The GUID is padded with '0' to 32 characters, and five slices are joined into 16
                // characters. For "0123456789ABCDEFGHIJKLMNOPQRSTUV" this gives
                // "EFGH"+"STUV"+"0123"+"CD"+"IJ" = "EFGHSTUV0123CDIJ". Characters after position
                // 32 are never used.
                ret = str.Substring(14, 4) + str.Substring(28, 4) + str.Substring(0, 4) + str.Substring(12, 2) + str.Substring(18, 2);
            }
            else 
            {
                ret = "0000000000000000";
            }
                       
            return ret;
        }
    }
}
