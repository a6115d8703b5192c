/*
 * Encrypts and decrypts strings with DES using a fixed IV and a key that is read once from
 * zmbal3.ini in the application startup folder. The static constructor reads section kezhi, key
 * crypt_kezhi_key. If that value is missing or empty, it uses a built-in default and writes that
 * default back to the file, so later runs read the same key. Encryption turns UTF-8 bytes into
 * Base64 text, and decryption reverses exactly those steps, so both sides must use the same key
 * file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using EVMETOR.Renbenor.Util;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Base.Model
{
    public static class CryptTools
    {

        /// <summary>
        /// Set only in the static constructor, and used by every call to both methods.
        /// </summary>
        private static readonly string _encryptKey;

        static CryptTools()
        {
            _encryptKey = "12345678";
            string configFilename = Path.Combine(Application.StartupPath, "zmbal3.ini");
            _encryptKey = SIIniFile.GetLocalSysParam("kezhi", "crypt_kezhi_key", "",configFilename);
            if (string.IsNullOrEmpty(_encryptKey))
            {
                _encryptKey = "12345678";
                SIIniFile.SetLocalSysParam("kezhi", "crypt_kezhi_key","12345678", configFilename);
            }
        }

        /// <summary>
        /// DES加密函数
        /// </summary>
        /// <param name="p_strInput">要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string DesEncryptFixKey(string p_strInput)
        {
            byte[] rgbKey = null;
            byte[] rgbIV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

            try
            {
                // Substring(0, 8) needs a key of at least eight characters, otherwise an
                // ArgumentOutOfRangeException propagates. DES needs an 8-byte key, so each of
                // those characters must encode to a single UTF-8 byte.
                rgbKey = Encoding.UTF8.GetBytes(_encryptKey.Substring(0, 8));

                var des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(p_strInput);
                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, des.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block. Without it the output would be cut
                // short and could not be decrypted.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        ///  DES解密数
        /// </summary>
        /// <param name="p_strInput">要解密的字符串</param>
        /// <returns>返回解密后的字符串</returns>
        public static string DesDecryptFixKey(string p_strInput)
        {
            byte[] rgbKey = null;
            byte[] rgbIV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
            // A null input throws NullReferenceException here, outside the try block. Text that is
            // not valid Base64 makes FromBase64String throw FormatException, and a wrong key or
            // damaged data can make the final block throw CryptographicException.
            byte[] inputByteArray = new byte[p_strInput.Length];
            try
            {
                rgbKey = Encoding.UTF8.GetBytes(_encryptKey.Substring(0, 8));
                var des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(p_strInput);
                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, des.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                Encoding encoding = new UTF8Encoding();
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
