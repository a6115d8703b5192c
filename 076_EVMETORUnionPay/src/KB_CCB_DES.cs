/*
 * Encrypts and decrypts strings with DES in ECB mode and PKCS7 padding, and carries the ciphertext
 * as Base64 text with '+' swapped for ','. EncryptString encodes the text as UTF-16BE and the key
 * as ISO-8859-1. DecryptString reverses each step in the opposite order, so both sides must use
 * the same key string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
namespace EVMETOR.UnionPay
{
    public class KB_CCB_DES
    {
        public static  string EncryptString(string pToEncrypt, string key)
        {
            Encoding ascii = Encoding.GetEncoding("ISO-8859-1");
            Encoding encoding = Encoding.GetEncoding("utf-16BE");
            // ISO-8859-1 maps each character to one byte, so the key must be exactly 8 characters
            // to give the 8-byte DES key; other lengths throw when Key is set.
            byte[] bKey = ascii.GetBytes(key);
            byte[] bSource = encoding.GetBytes(pToEncrypt);
            byte[] bEnstring = null;

            //DES加密
            DESCryptoServiceProvider desEncrypt = new DESCryptoServiceProvider();
            desEncrypt.Mode = CipherMode.ECB;
            desEncrypt.Padding = PaddingMode.PKCS7;
            desEncrypt.Key = bKey;
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, desEncrypt.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    // UTF-16BE uses 2 bytes per character: "AB" gives 4 bytes, PKCS7 pads them
                    // with four bytes of 0x04 to one 8-byte block, and Base64 turns that block
                    // into 12 characters ending in one '='.
                    csEncrypt.Write(bSource, 0, bSource.Length);
                    csEncrypt.FlushFinalBlock();
                    bEnstring = msEncrypt.ToArray();
                }
            }

            string strBase64 = Convert.ToBase64String(bEnstring);
            // '/' and '=' are left as they are, and DecryptString turns ',' back into '+' before
            // decoding.
            strBase64 = strBase64.Replace('+', ',');
            return strBase64;
        }

        public static string DecryptString(string pToEncrypt, string key)
        {
            pToEncrypt = pToEncrypt.Replace(',', '+');
            byte[] b64Byte = Convert.FromBase64String(pToEncrypt);
            Encoding encoding = Encoding.GetEncoding("utf-16BE");
            byte[] bKey = Encoding.GetEncoding("ISO-8859-1").GetBytes(key);
            byte[] bString = null;

            //DES解密
            DESCryptoServiceProvider desEncrypt = new DESCryptoServiceProvider();
            desEncrypt.Mode = CipherMode.ECB;
            desEncrypt.Padding = PaddingMode.PKCS7;
            desEncrypt.Key = bKey;
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, desEncrypt.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    csEncrypt.Write(b64Byte, 0, b64Byte.Length);
                    csEncrypt.FlushFinalBlock();
                    bString = msEncrypt.ToArray();
                }
            }
            
            string newString = "";
            // The decrypted bytes are read back as UTF-16BE, the encoding EncryptString used for
            // the plaintext.
            newString = encoding.GetString(bString);

           return newString;
        }
    }

}
