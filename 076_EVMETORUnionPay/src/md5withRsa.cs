/*
 * Signs text with RSA through BouncyCastle and verifies such signatures, taking keys and returning
 * signatures as Base64 strings. Sign and Verify use the static SignerSymbol algorithm, and every
 * method uses the static encoding. The two-argument constructor overwrites both for all later
 * calls in the process.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;

namespace EVMETOR.UnionPay
{
    public class md5withRsa
    {
        public md5withRsa()
        { }

        public md5withRsa(Encoding e, string s)
        {
            encoding = e;
            SignerSymbol = s;
        }

        /// <summary>
        /// A private key must decode to a PKCS#8 PrivateKeyInfo and a public key to a
        /// SubjectPublicKeyInfo; text that is not valid Base64 throws FormatException.
        /// </summary>
        private static AsymmetricKeyParameter CreateKEY(bool isPrivate, string key)
        {
            byte[] key_bytes = Convert.FromBase64String(key);
            if (isPrivate)
            {
                return PrivateKeyFactory.CreateKey(key_bytes);
            }
            else
            {
                return PublicKeyFactory.CreateKey(key_bytes);
            }
        }


        public static string Sign(string content, string privatekey)
        {
            ISigner signer = SignerUtilities.GetSigner(SignerSymbol);

            signer.Init(true, CreateKEY(true, privatekey)); //SIGN
            // The verifying side must encode the content with the same encoding, or the bytes
            // differ and Verify returns false.
            byte[] bytes = encoding.GetBytes(content);
            signer.BlockUpdate(bytes, 0, bytes.Length);

            byte[] result = signer.GenerateSignature();         // rsa 签名
            string sign = Convert.ToBase64String(result);
            return sign;
        }


        public static string SignSHA1WithRSA(string content, string privatekey)
        {
            // Always SHA-1, whatever SignerSymbol holds.
            string symbol = "SHA1WithRSA";
            ISigner signer = SignerUtilities.GetSigner(symbol);

            signer.Init(true, CreateKEY(true, privatekey)); //SIGN
            byte[] bytes = encoding.GetBytes(content);
            signer.BlockUpdate(bytes, 0, bytes.Length);

            byte[] result = signer.GenerateSignature();         // rsa 签名
            string sign = Convert.ToBase64String(result);
            return sign;
        }

        public static Boolean Verify(string content, string signData, string publickey)
        {
            ISigner signer = SignerUtilities.GetSigner(SignerSymbol);

            signer.Init(false, CreateKEY(false, publickey)); //VERIFY
            byte[] signature_bytes = Convert.FromBase64String(signData); //base64_decode
            byte[] bytes = encoding.GetBytes(content);
            signer.BlockUpdate(bytes, 0, bytes.Length);

            // Returns false for a signature that does not match, while a malformed Base64
            // signature or key throws instead.
            return signer.VerifySignature(signature_bytes);
        }






        public static Encoding encoding = Encoding.GetEncoding("UTF-8");


        public static string SignerSymbol = "MD5withRSA";

    }


}
