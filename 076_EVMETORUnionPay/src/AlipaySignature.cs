using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// RSA 密钥与加解密工具（接口402 解密银行下发的工作密钥）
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
    }
}
