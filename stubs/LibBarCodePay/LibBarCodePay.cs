// Stand-in for the pay clients' crypto library: AES with the key and IV the caller passes, RSA with
// a key read from a setting. The pay server's public keys (V2RsaPublicKeys: one .NET key XML a
// line, the first used; V2RsaSignKey: the key that checks its replies), the key of the
// native RsaHelper (RsaHelperPublicKey) and the merchant-name AES key (GetMchNameAesKey/Iv) are
// appSettings of the exe that are empty here: no key is made up, so a call that needs one throws.
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace LibBarCodePay
{
    internal static class KeySetting
    {
        public static string Read(string name)
        {
            string value = ConfigurationManager.AppSettings[name];
            if (string.IsNullOrEmpty(value))
            {
                throw new CryptographicException("key setting " + name + " is empty");
            }
            return value;
        }

        public static string RsaEncrypt(string keyXml, string text)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(keyXml);
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
            }
        }
    }

    /// <summary>AES-CBC, PKCS7, UTF-8 text, Base64 cipher text; key and IV as UTF-8 text.</summary>
    public static class SPayApply_AES
    {
        public static string Encrypt(string text, string key, string iv)
        {
            using (Aes aes = Create(key, iv))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decrypt(string text, string key, string iv)
        {
            using (Aes aes = Create(key, iv))
            using (ICryptoTransform dec = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
        }

        internal static Aes Create(string key, string iv)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.IV = Encoding.UTF8.GetBytes(iv);
            return aes;
        }
    }

    /// <summary>The merchant-name request, AES under the key and IV of its settings.</summary>
    public static class GetMchName_AES
    {
        public static string Encrypt(string text)
        {
            return SPayApply_AES.Encrypt(text, KeySetting.Read("GetMchNameAesKey"), KeySetting.Read("GetMchNameAesIv"));
        }
    }

    /// <summary>The request's key part, RSA (PKCS#1 v1.5) under the pay server's public key.</summary>
    public static class V2RsaHelper
    {
        /// <summary>The key that checks the server's signature (empty here).</summary>
        public static string _pub_key = ConfigurationManager.AppSettings["V2RsaSignKey"] ?? "";

        private static string[] Keys()
        {
            return KeySetting.Read("V2RsaPublicKeys").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Which of the server's keys this request uses (the first); the server reads it back as req_rsa_index.</summary>
        public static string GetRsaIndex()
        {
            Keys();
            return "0";
        }

        public static string RSAEncrypt(string text)
        {
            return KeySetting.RsaEncrypt(Keys()[0], text);
        }
    }

    /// <summary>The native helper's calls: its version, and the request RSA-encrypted into the buffer.</summary>
    public static class RsaHelper
    {
        public static int GetVer(StringBuilder ver, int len)
        {
            ver.Clear().Append("1.0");
            return 0;
        }

        public static int GetEnc(string data, StringBuilder enc, int len)
        {
            enc.Clear().Append(KeySetting.RsaEncrypt(KeySetting.Read("RsaHelperPublicKey"), data));
            return 0;
        }
    }
}
