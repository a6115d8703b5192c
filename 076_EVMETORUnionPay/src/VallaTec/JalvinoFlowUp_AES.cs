/*
 * Encrypts and decrypts strings with AES in CBC mode with PKCS7 padding, using one fixed key and
 * IV taken as UTF-8 bytes, with Base64 text as the encrypted form. Decrypt mirrors Encrypt step by
 * step, so both must keep the same key, IV, mode and padding for a round trip to give back the
 * original string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace VallaTec
{
    public class JalvinoFlowUp_AES
    {
        /// <summary>
        /// 密钥
        /// </summary>
        private static string _key = "YOUR_AES_KEY_16B";

        /// <summary>
        /// 向量
        /// </summary>
        private static string _iv = "abcdefghABCDEFGH";


        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="encryptStr"></param>
        /// <returns></returns>
        public static string Encrypt(string encryptStr)
        {
            // The UTF-8 byte length of the key must be a valid AES size of 16, 24 or 32 bytes and
            // the IV must be 16 bytes, or setting them below throws.
            byte[] keyBytes = Encoding.UTF8.GetBytes(_key);
            byte[] keyIV = Encoding.UTF8.GetBytes(_iv);
            byte[] MyStr = Encoding.UTF8.GetBytes(encryptStr);

            RijndaelManaged aes = new RijndaelManaged();
            aes.Key = keyBytes;
            aes.IV = keyIV;
            aes.Padding = PaddingMode.PKCS7;
            aes.Mode = CipherMode.CBC;
            ICryptoTransform cryptoTransform = aes.CreateEncryptor(aes.Key, aes.IV);
            // TransformFinalBlock handles the whole input at once and adds PKCS7 padding, so the
            // output rounds up to the next multiple of 16: a 5-byte string gives 16 bytes, and a
            // 16-byte string gives 32.
            byte[] result = cryptoTransform.TransformFinalBlock(MyStr, 0, MyStr.Length);
            cryptoTransform.Dispose();

            return Convert.ToBase64String(result);

        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="decryptStr"></param>
        /// <returns></returns>
        public static string Decrypt(string decryptStr)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(_key);
            byte[] keyIV = Encoding.UTF8.GetBytes(_iv);

            RijndaelManaged aes = new RijndaelManaged();
            aes.Key = keyBytes;
            aes.IV = keyIV;
            aes.Padding = PaddingMode.PKCS7;
            aes.Mode = CipherMode.CBC;
            // Input that is not Base64 throws FormatException here, and a wrong key or damaged
            // data usually fails the padding check with CryptographicException; neither is caught
            // in this method.
            byte[] toEncryptArray = Convert.FromBase64String(decryptStr);
            ICryptoTransform cryptoTransform = aes.CreateDecryptor(aes.Key, aes.IV);
            byte[] result = cryptoTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            cryptoTransform.Dispose();

            return Encoding.UTF8.GetString(result);

        }
    }
}
