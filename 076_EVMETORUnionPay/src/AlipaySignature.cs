using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// RSA 密钥与加解密、签名串工具（接口402 解密银行下发的工作密钥；黔农云支付等网关的 token 与 sign）
    /// </summary>
    public class AlipaySignature
    {
        /// <summary>
        /// Java 格式（Base64 PKCS#8）的 RSA 私钥转为 .NET 的 XML 私钥
        /// </summary>
        public static string RSAPrivateKeyJava2DotNet(string privateKey)
        {
            RsaPrivateCrtKeyParameters key = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey));
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent><P>{2}</P><Q>{3}</Q><DP>{4}</DP><DQ>{5}</DQ><InverseQ>{6}</InverseQ><D>{7}</D></RSAKeyValue>",
                Convert.ToBase64String(key.Modulus.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.PublicExponent.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.P.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.Q.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.DP.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.DQ.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.QInv.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.Exponent.ToByteArrayUnsigned()));
        }

        /// <summary>
        /// 以 XML 私钥解密 Base64 密文（PKCS#1 v1.5，按密钥长度分段），返回 UTF-8 明文
        /// </summary>
        public static string RSADecrypt_new(string xmlPrivateKey, string content)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(xmlPrivateKey);
                byte[] data = Convert.FromBase64String(content);
                int block = rsa.KeySize / 8;
                List<byte> plain = new List<byte>();
                for (int i = 0; i < data.Length; i += block)
                {
                    byte[] part = new byte[Math.Min(block, data.Length - i)];
                    Array.Copy(data, i, part, 0, part.Length);
                    plain.AddRange(rsa.Decrypt(part, false));
                }
                return Encoding.UTF8.GetString(plain.ToArray());
            }
        }

        /// <summary>
        /// 参数串 "k=v&amp;k=v"：onlySignString 时为待签名串（按字段名排序，不含 sign），否则按原顺序；encode 时值经 URL 编码
        /// </summary>
        public static string CreateLinkString_new(IDictionary<string, string> data, bool onlySignString, bool encode, Encoding encoding)
        {
            IEnumerable<KeyValuePair<string, string>> items = data;
            if (onlySignString)
                items = data.Where(kv => kv.Key != "sign").OrderBy(kv => kv.Key, StringComparer.Ordinal);
            return string.Join("&", items.Select(kv => kv.Key + "=" + (encode ? HttpUtility.UrlEncode(kv.Value ?? "", encoding) : kv.Value)));
        }

        /// <summary>
        /// 以 Java 格式（Base64 X.509）公钥加密（PKCS#1 v1.5，按密钥长度分段），返回 Base64；charset 为空时用 UTF-8
        /// </summary>
        public static string RSAEncrypt_str(string content, string publicKey, string charset)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                RsaKeyParameters key = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
                rsa.ImportParameters(DotNetUtilities.ToRSAParameters(key));
                byte[] data = (string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset)).GetBytes(content);
                int block = rsa.KeySize / 8 - 11;
                List<byte> cipher = new List<byte>();
                for (int i = 0; i < data.Length; i += block)
                {
                    byte[] part = new byte[Math.Min(block, data.Length - i)];
                    Array.Copy(data, i, part, 0, part.Length);
                    cipher.AddRange(rsa.Encrypt(part, false));
                }
                return Convert.ToBase64String(cipher.ToArray());
            }
        }

        /// <summary>
        /// 以 XML 私钥对内容做 SHA1withRSA 签名（sign_type "RSA"），返回 Base64
        /// </summary>
        public static string Signaturersa(string content, string xmlPrivateKey, string charset)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(xmlPrivateKey);
                return Convert.ToBase64String(rsa.SignData(Encoding.GetEncoding(charset).GetBytes(content), "SHA1"));
            }
        }
    }
}
