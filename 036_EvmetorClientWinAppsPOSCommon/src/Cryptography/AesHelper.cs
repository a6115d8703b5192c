/*
 * Encrypts and decrypts text with AES (Rijndael with its default 128-bit block) in CBC mode with
 * PKCS7 padding. Strings become bytes through UTF-8, and ciphertext travels as Base64. Text from
 * the two-argument AESEncrypt can be read back by AESDecrypt with the same key, because both use
 * the class's fixed IV. The overload that takes an IV has no matching decryptor in this class.
 * Each call builds its own cipher and transform, so calls share no state.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Evmetor.Client.WinApps.POS.Common.Cryptography
{
    public class AesHelper
    {
        /// <summary>
        /// Shared IV for the two-argument overloads. Its 16 ASCII characters give the 16 bytes the
        /// block size requires.
        /// </summary>
        private const string _iv = "abcdefghABCDEFGH";

        /// <summary>
        /// The key string must encode to 16, 24 or 32 UTF-8 bytes, or assigning Key throws a
        /// CryptographicException. A null plaintext throws when it is encoded.
        /// </summary>
        public static string AESEncrypt(string encryptStr, string key)
        {
            byte[] _ivByte = System.Text.Encoding.UTF8.GetBytes(_iv);
            byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
            System.Security.Cryptography.RijndaelManaged rijndaelCipher = new System.Security.Cryptography.RijndaelManaged();
            rijndaelCipher.Key = keyBytes;
            rijndaelCipher.IV = _ivByte;
            rijndaelCipher.Padding = PaddingMode.PKCS7;
            rijndaelCipher.Mode = CipherMode.CBC;
            System.Security.Cryptography.ICryptoTransform transform = rijndaelCipher.CreateEncryptor(rijndaelCipher.Key, rijndaelCipher.IV);

            byte[] cipherBytes = transform.TransformFinalBlock(System.Text.Encoding.UTF8.GetBytes(encryptStr), 0, System.Text.Encoding.UTF8.GetBytes(encryptStr).Length);
            transform.Dispose();

            return Convert.ToBase64String(cipherBytes);
        }

        /// <summary>
        /// The iv string must encode to exactly 16 UTF-8 bytes to match the block size. The key
        /// follows the same 16/24/32-byte rule as the other overload.
        /// </summary>
        public static string AESEncrypt(string encryptStr, string key,string iv)
        {
            byte[] _ivBytes = System.Text.Encoding.UTF8.GetBytes(iv);
            byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
            System.Security.Cryptography.RijndaelManaged rijndaelCipher = new System.Security.Cryptography.RijndaelManaged();
            rijndaelCipher.Key = keyBytes;
            rijndaelCipher.IV = _ivBytes;
            rijndaelCipher.Padding = PaddingMode.PKCS7;
            rijndaelCipher.Mode = CipherMode.CBC;
            System.Security.Cryptography.ICryptoTransform transform = rijndaelCipher.CreateEncryptor(rijndaelCipher.Key, rijndaelCipher.IV);

            byte[] cipherBytes = transform.TransformFinalBlock(System.Text.Encoding.UTF8.GetBytes(encryptStr), 0, System.Text.Encoding.UTF8.GetBytes(encryptStr).Length);
            transform.Dispose();

            return Convert.ToBase64String(cipherBytes);
        }

        public static string AESDecrypt(string decryptStr, string key)
        {
            byte[] _ivByte = System.Text.Encoding.UTF8.GetBytes(_iv);
            System.Security.Cryptography.RijndaelManaged rijndaelCipher = new System.Security.Cryptography.RijndaelManaged();
            rijndaelCipher.Key = System.Text.Encoding.UTF8.GetBytes(key);
            rijndaelCipher.IV = _ivByte;
            rijndaelCipher.Padding = PaddingMode.PKCS7;
            rijndaelCipher.Mode = CipherMode.CBC;

            // Input that is not valid Base64 throws a FormatException here, before any decryption
            // is attempted.
            byte[] encryptedData = Convert.FromBase64String(decryptStr);
            System.Security.Cryptography.ICryptoTransform transform = rijndaelCipher.CreateDecryptor(rijndaelCipher.Key, rijndaelCipher.IV);

            // A wrong key usually fails the PKCS7 padding check and throws a
            // CryptographicException. Ciphertext made with another IV decrypts with only its first
            // 16 bytes garbled, since CBC uses the IV for the first block alone.
            byte[] plainText = transform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
            transform.Dispose();

            return System.Text.Encoding.UTF8.GetString(plainText);
        }
    }
}
