/*
 * Static helpers that turn strings into other strings, either by a reversible character scramble
 * (Encrypt/Decrypt) or by DES and AES through .NET crypto providers. Each method builds its own
 * provider, so calls share no state apart from the public static IV and Key, which only
 * OnlineEncrypt reads. The DES helpers return uppercase hex and derive their 8-byte key and IV
 * from an MD5 digest of the given strings. The AES helpers use the UTF-8 bytes of the key and IV
 * strings directly and return Base64. Matching pairs round-trip only with the same key and IV.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace WebService
{
    /// <summary>
    /// 提供字符转化、加密解密函数
    /// </summary>
    public class SIEntrypt
    {

        /// <summary>
        /// 解密过程：先做偏移解密（偏移量基于当前位置两步两步往后移），然后做换位（双双对换）解密
        /// </summary>
        /// <param name="source">待解密字符串</param>
        /// <returns>已解密字符串</returns>
        public static string Decrypt(string source)
        {
            // Undoes Encrypt in reverse order: it removes the per-position shift first, then
            // reverses the characters. For example, "c`]" (length 3) has offsets 0, -2 and -4, so
            // subtracting gives "cba", and reversing that gives "abc".
            if (source.Length == 0) return "";
            char[] sourcet = source.ToCharArray();
            int n = sourcet.Length;
            StringBuilder sbl = new StringBuilder();
            for (int i = 0; i < n; i++)
            {
                // The offset (n - i - 3) * 2 depends only on length and position, and Encrypt
                // keeps the length, so it equals the offset Encrypt added at the same index.
                // Convert.ToInt16 throws OverflowException for chars above 32767, and
                // Convert.ToChar throws when the result falls outside 0 to 65535.
                char c = Convert.ToChar(Convert.ToInt16(sourcet[i]) - (n - (i + 1) - 2) * 2);
                sbl.Append(c);
            }
            sourcet = sbl.ToString().ToCharArray();
            for (int i = 0; i < sourcet.Length; i++)
            {
                 // Swapping each first-half index with its mirror reverses the whole array. For
                 // odd lengths the middle character stays put, and second-half indices are skipped
                 // so that no pair is swapped back.
                 if (i <= sourcet.Length / 2 - 1)
                {
                    char o1 = sourcet[i];
                    sourcet[i] = sourcet[sourcet.Length - 1 - i];
                    sourcet[sourcet.Length - 1 - i] = o1;
                }
            }

            return new string(sourcet);
        }

        /// <summary>
        /// 加密过程：先做换位（双双对换）加密，然后做逆序偏移（偏移量基于当前位置两步两步往后移）加密
        /// </summary>
        /// <param name="source">待加密字符串</param>
        /// <returns>已加密的字符串</returns>
        public static string Encrypt(string source)
        {
            // Reverses the string, then adds (length - i - 3) * 2 to each character code. For
            // example, "abc" becomes "cba" and then takes offsets 0, -2 and -4, giving "c`]". A
            // one-character string gets offset -4, so a character code below 4 makes
            // Convert.ToChar throw.
            if (source.Length == 0) return "";
            char[] sourcet = source.ToCharArray();
            for (int i = 0; i < sourcet.Length; i++)
            {
                    if (i <= sourcet.Length / 2 - 1)
                {
                    char o1 = sourcet[i];
                    sourcet[i] = sourcet[sourcet.Length - 1 - i];
                    sourcet[sourcet.Length - 1 - i] = o1;
                }
            }

            StringBuilder sbl = new StringBuilder();
            for (int i = 0; i < sourcet.Length; i++)
            {
                char c = Convert.ToChar(Convert.ToInt16(sourcet[i]) + (sourcet.Length - (i + 1) - 2) * 2);
                sbl.Append(c);
            }
            return sbl.ToString();
        }

        /// <summary>
        /// This is an 8-byte IV, matching the DES block size. Because the field is public and
        /// mutable, any change to it affects every later OnlineEncrypt call.
        /// </summary>
        public static byte[] IV = new byte[8] { 0x1, 0x23, 0x45, 0x67, 0x89, 0xab, 0xcd, 0xef };

        public static byte[] Key = Encoding.Default.GetBytes("CHANGEME");

        /// <summary>
        /// 对称加密字符串
        /// </summary>
        /// <param name="plain">被加密对象</param>
        /// <returns>返回加密后的数据</returns>
        public static string OnlineEncrypt(string plain)
        {
            // Encrypts with DES using the static Key and IV. The StreamWriter writes UTF-8 by
            // default, and the result is the Base64 of the cipher bytes.
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            cryptoProvider.IV = IV;
            cryptoProvider.Key = Key;
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoProvider.CreateEncryptor(), CryptoStreamMode.Write);
            StreamWriter sw = new StreamWriter(cryptoStream);

            sw.Write(plain);
            // Flush must come first so that the writer's buffered characters reach the crypto
            // stream before FlushFinalBlock pads and writes the last block. Otherwise that text
            // would be missing from the output.
            sw.Flush();
            cryptoStream.FlushFinalBlock();

            return Convert.ToBase64String(memoryStream.ToArray());
        }

        //云平台加解密函数
        //加密函数
        public static string YunPlatformEncrypt(string text, string key)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(text);
            // Takes the MD5 of the key's UTF-8 bytes as uppercase hex without dashes and keeps the
            // first 8 hex characters. Their ASCII bytes serve as both the DES key and the IV. For
            // a digest starting 1A 2B 3C 4D, the key bytes are those of the text "1A2B3C4D". The
            // output therefore equals DESEncrypt(text, key, key).
            string keyMD5 = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(key))).Replace("-", null);
            keyMD5 = keyMD5.Substring(0, 8);
            des.Key = Encoding.ASCII.GetBytes(keyMD5);
            des.IV = Encoding.ASCII.GetBytes(keyMD5);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }
        /// <summary>
        /// Uses AES in CBC mode with PKCS7 padding. The UTF-8 bytes of key must number 16, 24 or 32
        /// (a longer valid key overrides KeySize), and those of iv exactly 16, or the setters
        /// throw. DecodeAES reverses this with the same key and iv.
        /// </summary>
        public static string EncodeAES(string text, string key, string iv)
        {
            RijndaelManaged rij = new RijndaelManaged();
            rij.Mode = System.Security.Cryptography.CipherMode.CBC;
            rij.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rij.KeySize = 128;
            rij.BlockSize = 128;
            byte[] pwdBytes = System.Text.Encoding.UTF8.GetBytes(key);
            rij.Key = pwdBytes;
            rij.IV = System.Text.Encoding.UTF8.GetBytes(iv);
            ICryptoTransform trans = rij.CreateEncryptor();
            byte[] plainText = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(trans.TransformFinalBlock(plainText, 0, plainText.Length));
        }
        public static string DecodeAES(string text, string key, string iv)
        {
            RijndaelManaged rij = new RijndaelManaged();
            rij.Mode = System.Security.Cryptography.CipherMode.CBC;
            rij.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rij.KeySize = 128;
            rij.BlockSize = 128;
            // Invalid Base64 throws FormatException here. A wrong key, a wrong iv or altered text
            // usually fails at TransformFinalBlock with a padding error.
            byte[] encryptedData = Convert.FromBase64String(text);
            byte[] pwdBytes = Encoding.UTF8.GetBytes(key);

            rij.Key = pwdBytes;
            rij.IV = System.Text.Encoding.UTF8.GetBytes(iv);
            ICryptoTransform transform = rij.CreateDecryptor();
            byte[] plainText = transform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
            return System.Text.Encoding.UTF8.GetString(plainText);
        }

        /// <summary>
        /// DES加密字符串 
        /// </summary>
        /// <param name="Text">待加密字符串</param> 
        /// <param name="sKey">密钥</param> 
        /// <returns>加密后的字符串</returns>
        public static string DESEncrypt(string Text, string sKey, string siv)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Text is converted with Encoding.Default, and DESDecrypt uses the same encoding to
            // turn the result back. Non-ASCII text round-trips only when both sides have the same
            // default encoding.
            byte[] inputByteArray = Encoding.Default.GetBytes(Text);

            MD5 md5hash = MD5.Create();


            // Key and IV are derived separately, each from the ASCII bytes of the first 8 hex
            // characters of an MD5 digest. One MD5 instance serves both, since ComputeHash starts
            // fresh on each call.
            string datakey = BitConverter.ToString(md5hash.ComputeHash(Encoding.UTF8.GetBytes(sKey))).Replace("-", null);
            datakey = datakey.Substring(0, 8);
            des.Key = Encoding.ASCII.GetBytes(datakey);

            string dataiv = BitConverter.ToString(md5hash.ComputeHash(Encoding.UTF8.GetBytes(siv))).Replace("-", null);
            dataiv = dataiv.Substring(0, 8);
            des.IV = Encoding.ASCII.GetBytes(dataiv);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();


        }

        /// <summary>
        /// DES解密函数
        /// </summary>
        /// <param name="Text">待解密的字符串</param>
        /// <param name="sKey">密钥</param>
        /// <returns>解密后的字符串</returns>
        public static string DESDecrypt(string Text, string sKey, string siv)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Reads DESEncrypt's hex two digits per byte. With an odd length, integer division
            // drops the last digit, and a non-hex pair makes Convert.ToInt32 throw
            // FormatException.
            int length = Text.Length / 2;
            byte[] inputByteArray = new byte[length];
            int x, i;
            for (x = 0; x < length; x++)
            {
                i = Convert.ToInt32(Text.Substring(x * 2, 2), 16);
                inputByteArray[x] = (byte)i;
            }

            MD5 md5hash = MD5.Create();

            string datakey = BitConverter.ToString(md5hash.ComputeHash(Encoding.UTF8.GetBytes(sKey))).Replace("-", null);
            datakey = datakey.Substring(0, 8);
            des.Key = Encoding.ASCII.GetBytes(datakey);

            string dataiv = BitConverter.ToString(md5hash.ComputeHash(Encoding.UTF8.GetBytes(siv))).Replace("-", null);
            dataiv = dataiv.Substring(0, 8);
            des.IV = Encoding.ASCII.GetBytes(dataiv);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock checks and strips the padding. Input that is not a whole number of
            // 8-byte blocks, or that was made with another key or IV, typically throws
            // CryptographicException here.
            cs.FlushFinalBlock();
            return Encoding.Default.GetString(ms.ToArray());
        }

        /// <summary>
        /// ECB encrypts each 16-byte block on its own and ignores the IV. The IV setter still
        /// validates its length, so iv must still encode to 16 bytes, and key to 16, 24 or 32
        /// bytes.
        /// </summary>
        public static string EncryptAESByECB(string str, string key, string iv)
        {
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(str);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
            rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;         //  使用哪种填充方式 
            rDel.IV = System.Text.Encoding.UTF8.GetBytes(iv);                                                 //  偏移
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }
        /// <summary>
        /// Reverses EncryptAESByECB with the same key, under the same length rules for key and iv,
        /// and reads the result back as UTF-8.
        /// </summary>
        public static string DecryptAESByECB(string str, string key, string iv)
        {
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = Convert.FromBase64String(str);


            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
            rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;                  //  使用哪种填充方式 
            rDel.IV = System.Text.Encoding.UTF8.GetBytes(iv);
            ICryptoTransform cTransform = rDel.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return UTF8Encoding.UTF8.GetString(resultArray);
        }
    }
}
