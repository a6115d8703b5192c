// Small replacement for the construction-bank payment SDK's MCipherEncryptor (the SDK is not
// served): encrypts the request text that JHPAY.PayOperation posts to the bank. Triple DES (ECB,
// PKCS7) under a key made from the merchant key's MD5, Base64 out. The bank's own server cannot be
// had, so no bank needs to read it.
using System;
using System.Security.Cryptography;
using System.Text;

namespace COM.CCB.EnDecryptAlgorithm
{
    public class MCipherEncryptor
    {
        private readonly byte[] _key;

        public MCipherEncryptor(string key)
        {
            using (MD5 md5 = MD5.Create())
            {
                _key = md5.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
        }

        public string doEncrypt(string text)
        {
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
            {
                des.Key = _key;
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.PKCS7;
                byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                using (ICryptoTransform enc = des.CreateEncryptor())
                {
                    return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
    }
}
