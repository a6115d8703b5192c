/*
 * Encrypts strings to Base64 and back with Rijndael in CBC mode and PKCS7 padding. Both methods
 * use a caller-supplied key and one fixed IV, so Decrypt only recovers text that was encrypted
 * with the same key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace WelveRel
{
    public class AES
    {
        //AES256 CBC 128位 16个字节长度
        private static string _iv = "abcdefghABCDEFGH";

        /// <summary>
        /// AES 加密
        /// </summary>
        /// <param name="encryptStr"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Encrypt(string encryptStr, string key)
        {
            // The IV must encode to 16 bytes, which matches the default 128-bit block size;
            // otherwise the IV setter throws.
            byte[] _bKey = Encoding.UTF8.GetBytes(_iv);
            byte[] bKey = Encoding.UTF8.GetBytes(key);
            RijndaelManaged rDel = new RijndaelManaged();
            // The key's UTF-8 bytes must number 16, 24 or 32. For example, a 32-character ASCII
            // key gives AES-256, and any other byte length throws here.
            rDel.Key = bKey;
            rDel.IV = _bKey;
            rDel.Padding = PaddingMode.PKCS7;
            rDel.Mode = CipherMode.CBC;
            ICryptoTransform cTransform = rDel.CreateEncryptor(rDel.Key, rDel.IV);
            // PKCS7 always adds 1 to 16 bytes, so 5 input bytes become 16 ciphertext bytes, which
            // is 24 Base64 characters.
            byte[] _bEncrypt = cTransform.TransformFinalBlock(Encoding.UTF8.GetBytes(encryptStr), 0, Encoding.UTF8.GetBytes(encryptStr).Length);
            cTransform.Dispose();
            return Convert.ToBase64String(_bEncrypt);
        }
        /// <summary>
        /// AES 解密
        /// </summary>
        /// <param name="decryptStr"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Decrypt(string decryptStr, string key)
        {
            byte[] _bKey = Encoding.UTF8.GetBytes(_iv);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = Encoding.UTF8.GetBytes(key);
            rDel.IV = _bKey;
            rDel.Padding = PaddingMode.PKCS7;
            rDel.Mode = CipherMode.CBC;
            // Non-Base64 input throws FormatException here, before any decryption.
            byte[] inputByteArray = Convert.FromBase64String(decryptStr);
            ICryptoTransform cTransform = rDel.CreateDecryptor(rDel.Key, rDel.IV);
            // A wrong key or altered ciphertext usually fails the padding check and throws
            // CryptographicException.
            byte[] _bEncrypt = cTransform.TransformFinalBlock(inputByteArray, 0, inputByteArray.Length);
            cTransform.Dispose();
            return Encoding.UTF8.GetString(_bEncrypt);
        }
    }
}
