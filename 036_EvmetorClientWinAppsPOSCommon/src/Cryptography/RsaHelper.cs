using System;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Evmetor.Client.WinApps.POS.Common.Cryptography
{
    /// <summary>
    /// RSA加密：公钥为Base64的X.509 SubjectPublicKeyInfo（DER），PKCS#1 v1.5填充，结果为Base64
    /// </summary>
    public class RsaHelper
    {
        public static string RSAEncrypt(string content, string publicKey, string encoding)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                RsaKeyParameters key = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
                rsa.ImportParameters(DotNetUtilities.ToRSAParameters(key));
                byte[] data = Encoding.GetEncoding(encoding).GetBytes(content);
                return Convert.ToBase64String(rsa.Encrypt(data, false));
            }
        }
    }
}
