/*
 * Offers two separate ways to transform text. One is a reversible character shift that reverses
 * the text and offsets each character by an amount tied to its position; it has a string decoder
 * and a byte decoder that reads GB2312. The other is DES, whose output is Base64 text. Both DES
 * methods derive the key and IV from the same key string, so a value decrypts only with the key
 * used to encrypt it.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using System.IO;
namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// 加密处理类//
    /// </summary>
    public static class SIEncrypt
    {
        /// <summary>
        /// 加密字符串///
        /// </summary>
        /// <param name="strSource">待加密字符串////</param>
        /// <returns></returns>
        public static string Encrypt(string strSource)
        {
            // Empty input returns empty; a null input throws NullReferenceException when Length is
            // read.
            if (strSource.Length == 0)
                return "";
            char[] items = strSource.ToCharArray();
            int i;
            // Swaps each position in the first half with its mirror, which reverses the text; the
            // middle character of an odd length stays put.
            for (i = 0; i < items.Length; i++)
            {
                if (i <= items.Length / 2 - 1)
                {
                    char tempchar = items[i];
                    items[i] = items[items.Length - 1 - i];
                    items[items.Length - 1 - i] = tempchar;
                }
            }
            StringBuilder strOut = new StringBuilder();
            for (int q = 0; q < items.Length; q++)
            {
                // The offset for position q is (length - q - 3) * 2. For "abc", the reversed "cba"
                // gets 0, -2, -4, giving 'c', '`', ']'. The last two positions always shift down,
                // so a code below 2 or 4 there makes Convert.ToChar throw OverflowException.
                char tempchar = Convert.ToChar(Convert.ToInt32(items[q]) + (items.Length - (q + 1) - 2) * 2);
                strOut.Append(tempchar);
            }

            return strOut.ToString();
        }

        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="strSource">待解密字符串////</param>
        /// <returns></returns>
        public static string Decrypt(string strSource)
        {
             // Empty input or the text "0" returns "0", not empty, unlike Encrypt's empty result.
             if (strSource.Length == 0 || strSource.Equals("0"))
                return "0";
            char[] items = strSource.ToCharArray();
            int length = items.Length;
            StringBuilder strOut = new StringBuilder();

            for (int i = 0; i < length; i++)
            {
                // Subtracts the same offsets Encrypt added, and the loop below reverses the text
                // back: "c`]" gives "cba", then "abc".
                char tempchar = Convert.ToChar(Convert.ToInt32(items[i]) - (length - (i + 1) - 2) * 2);
                strOut.Append(tempchar);
            }
            items = strOut.ToString().ToCharArray();
            for (int i = 0; i < items.Length; i++)
            {
                if (i <= items.Length / 2 - 1)
                {
                    char tempchar = items[i];
                    items[i] = items[items.Length - 1 - i];
                    items[items.Length - 1 - i] = tempchar;
                }
            }
            return new string(items);
        }
        /// <summary>
        /// 解密字符串 针对汉字的解密
        /// </summary>
        /// <param name="strSource">待解密字符串////</param>
        /// <returns></returns>
        public static string Decrypt(Byte[] arrayTemp, int datalength)
        {
            // Decodes datalength bytes, not the whole array, so datalength must not exceed
            // arrayTemp.Length; the result is also written back into arrayTemp, overwriting the
            // caller's buffer.
            int length = datalength;
            byte[] byteout=new byte[length];

            for (int i = 0; i < length; i++)
            {
                // Applies the same position offsets as the string Decrypt to single bytes.
                Byte tempchar = (Byte)(arrayTemp[i] - (length - (i + 1) - 2) * 2);
                byteout[i] = tempchar;
            }
            for (int i = 0; i < length; i++)
            {
                Byte tempByte = byteout[length-1-i];
                // Reverses the byte order while keeping two-byte characters whole. When the byte
                // read from the end is 160 or more, it and the byte before it are copied as a pair
                // in their stored order: 0x41, 0xB0, 0xA1 becomes 0xB0, 0xA1, 0x41.
                if (tempByte >= 160)
                {
                    arrayTemp[i] = byteout[length - 2 - i];
                    arrayTemp[i + 1] = byteout[length - 1 - i];
                    i++;
                }
                else
                {
                    arrayTemp[i] = byteout[length - 1 - i];
                }
            }
            // Decodes exactly datalength bytes of the rearranged buffer as GB2312.
            return Encoding.GetEncoding("GB2312").GetString(arrayTemp, 0, length); 
        }

        public static string DESEncrypt(string originalValue, string key)
        {
            try
            {
                // Appends a fixed eight-character pad and keeps the first 8 characters, so "ab"
                // becomes "ab123456" and longer keys are cut. The IV is built from the already
                // padded key, so it always equals the key. Non-ASCII characters give more than 8
                // UTF-8 bytes, which the DES key setter rejects.
                key += "12345678";
                string sKeyIV = key + "12345678";
                key = key.Substring(0, 8);
                sKeyIV = sKeyIV.Substring(0, 8);

                // DESCryptoServiceProvider defaults to CBC with PKCS7 padding, so the cipher bytes
                // are the UTF-8 length rounded up to the next multiple of 8, a full extra block
                // when already aligned. For example, 5 bytes become 8, which is 12 Base64
                // characters.
                SymmetricAlgorithm des = new DESCryptoServiceProvider();
                des.Key = Encoding.UTF8.GetBytes(key);
                des.IV = Encoding.UTF8.GetBytes(sKeyIV);
                ICryptoTransform encryptor = des.CreateEncryptor();

                byte[] byt = Encoding.UTF8.GetBytes(originalValue);
                MemoryStream ms = new MemoryStream();
                CryptoStream CStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);

                CStream.Write(byt, 0, byt.Length);
                // FlushFinalBlock writes the padded last block; ms.ToArray still works after the
                // CryptoStream closes the MemoryStream.
                CStream.FlushFinalBlock();
                CStream.Close();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                // Rethrows unchanged, so any failure reaches the caller, including a null
                // originalValue or a rejected key.
                throw;
            }
        }

        public static string DESDecrypt(string encryptedValue, string key)
        {
            // Null or empty input returns empty without creating a DES object.
            if (string.IsNullOrEmpty(encryptedValue))
            {
                return "";
            }
            try
            {
                key += "12345678";
                string sKeyIV = key + "12345678";
                key = key.Substring(0, 8);
                sKeyIV = sKeyIV.Substring(0, 8);

                SymmetricAlgorithm des = new DESCryptoServiceProvider();
                des.Key = Encoding.UTF8.GetBytes(key);
                des.IV = Encoding.UTF8.GetBytes(sKeyIV);
                ICryptoTransform decryptor = des.CreateDecryptor();
                // Invalid Base64, a wrong key and bad padding all end in the empty catch, so the
                // method returns empty instead of throwing; a failure looks the same as an empty
                // plaintext.
                byte[] byt = Convert.FromBase64String(encryptedValue);
                MemoryStream ms = new MemoryStream();
                CryptoStream CStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);

                CStream .Write(byt, 0, byt.Length);
                CStream .FlushFinalBlock();
                CStream .Close();

                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
            }
            return "";
        }
    }
}
