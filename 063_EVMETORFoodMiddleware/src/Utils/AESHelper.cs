/*
 * Encrypts and decrypts text with AES (Rijndael with 128-bit blocks) in CBC mode with PKCS7
 * padding, carrying ciphertext as Base64. Key and IV strings become cipher bytes through their
 * UTF-8 encoding. The static EncodeAES only encrypts. The instance pair Encrypt and Decrypt first
 * require a 32-character key and a 16-character IV, and text encrypted by one is recovered by the
 * other with the same key and IV.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// AES 加密算法.
    /// </summary>
    public class AESHelper
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="text">字符串</param>
        /// <param name="key">128已经支持的key长度也有192bit 和256bit的</param>
        /// <param name="iv">偏移量，必须16位</param>
        /// <returns></returns>
        public static string EncodeAES(string text, string key, string iv) //Encryption
        {
            using (RijndaelManaged rijndaelCipher = new RijndaelManaged())
            {
                rijndaelCipher.Mode = CipherMode.CBC;
                rijndaelCipher.Padding = PaddingMode.PKCS7;
                // With a 128-bit block, the IV must come to 16 bytes. Assigning Key below sets the
                // key size from the byte count, so the UTF-8 key must be 16, 24 or 32 bytes long.
                rijndaelCipher.KeySize = 128;
                rijndaelCipher.BlockSize = 128;
                byte[] pwdBytes = System.Text.Encoding.UTF8.GetBytes(key);
                rijndaelCipher.Key = pwdBytes;
                var tempIv = System.Text.Encoding.UTF8.GetBytes(iv);
                rijndaelCipher.IV = tempIv;
                using (ICryptoTransform transform = rijndaelCipher.CreateEncryptor())
                {
                    byte[] plainText = Encoding.UTF8.GetBytes(text);
                    // PKCS7 always adds padding, so output grows to the next whole block: 5 bytes
                    // of text give 16 bytes (24 Base64 characters), and 16 bytes give 32.
                    byte[] cipherBytes = transform.TransformFinalBlock(plainText, 0, plainText.Length);
                    return Convert.ToBase64String(cipherBytes);
                }
            }
        }

        /// <summary>
        /// AES（128/256 bit）加密方法。加密模式CBC，填充方式PKCS7
        /// </summary>
        /// <param name="str">要加密的字符串</param>
        /// <param name="key">密鑰（32位長度）</param>
        /// <param name="iv">向量（16位长度）</param>
        /// <returns></returns>
        public string Encrypt(string str, string key, string iv)
        {
            // These checks count characters, not bytes, and run before any conversion, so a wrong
            // length fails here rather than inside the cipher.
            if (iv.Length != 16)
            {
                throw new InvalidOperationException("请指定16位向量");
            }
            if (key.Length != 32)
            {
                throw new InvalidOperationException("请指定32位密钥长度");
            }
            // A 32-character ASCII key gives 32 bytes, which selects a 256-bit AES key.
            byte[] bKey = Encoding.UTF8.GetBytes(key);
            byte[] bText = Encoding.UTF8.GetBytes(str);
            using (var aesAlg = new RijndaelManaged())
            {
                aesAlg.Key = bKey;
                aesAlg.Mode = System.Security.Cryptography.CipherMode.CBC;
                aesAlg.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                aesAlg.IV = Encoding.UTF8.GetBytes(iv);
                using (ICryptoTransform trans = aesAlg.CreateEncryptor())
                {
                    // The whole input is encrypted in one final-block call, so no state carries
                    // over between calls.
                    byte[] result = trans.TransformFinalBlock(bText, 0, bText.Length);
                    string outstr = Convert.ToBase64String(result, 0, result.Length);
                    return outstr;
                }
            }
        }

        /// <summary>
        /// AES（128/256 bit）解密方法。加密模式CBC，填充方式PKCS7
        /// </summary>
        /// <param name="str">要解密的字符串</param>
        /// <param name="key">密鑰（32位長度）</param>
        /// <param name="iv">向量（16位长度）</param>
        /// <returns></returns>
        public string Decrypt(string str, string key, string iv)
        {
            if (iv.Length != 16)
            {
                throw new InvalidOperationException("请指定16位向量");
            }
            if (key.Length != 32)
            {
                throw new InvalidOperationException("请指定32位密钥长度");
            }
            byte[] bKey = Encoding.UTF8.GetBytes(key);
            // Input that is not valid Base64 throws here, before decryption starts.
            byte[] bText = Convert.FromBase64String(str);
            using (var aesAlg = new RijndaelManaged())
            {
                aesAlg.Key = bKey;
                aesAlg.Mode = System.Security.Cryptography.CipherMode.CBC;
                aesAlg.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                aesAlg.IV = Encoding.UTF8.GetBytes(iv);
                using (ICryptoTransform trans = aesAlg.CreateDecryptor())
                {
                    // A wrong key or IV, or damaged ciphertext, can make the padding check throw.
                    byte[] result = trans.TransformFinalBlock(bText, 0, bText.Length);
                    // The plaintext is read as UTF-8, matching how Encrypt turned it into bytes.
                    string outstr = Encoding.UTF8.GetString(result);
                    return outstr;
                }
            }
        }
    }   // class
} // namespace
