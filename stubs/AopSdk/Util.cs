using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Aop.Api.Util
{
    /// <summary>Loads an RSA public key given as PEM (SubjectPublicKeyInfo) into the provider, through BouncyCastle.</summary>
    public static class RSACryptoServiceProviderExtension
    {
        public static void LoadPublicKeyPEM(RSACryptoServiceProvider provider, string pem)
        {
            string body = pem.Replace("-----BEGIN PUBLIC KEY-----", "").Replace("-----END PUBLIC KEY-----", "")
                .Replace("\r", "").Replace("\n", "").Trim();
            RsaKeyParameters key = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(body));
            provider.ImportParameters(new RSAParameters
            {
                Modulus = key.Modulus.ToByteArrayUnsigned(),
                Exponent = key.Exponent.ToByteArrayUnsigned()
            });
        }
    }
}
