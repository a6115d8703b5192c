using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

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
                rsa.ImportParameters(ReadPublicKey(Convert.FromBase64String(publicKey)));
                byte[] data = Encoding.GetEncoding(encoding).GetBytes(content);
                return Convert.ToBase64String(rsa.Encrypt(data, false));
            }
        }

        /// <summary>
        /// SEQUENCE { SEQUENCE { 算法 }, BIT STRING { SEQUENCE { INTEGER 模数, INTEGER 指数 } } }
        /// </summary>
        private static RSAParameters ReadPublicKey(byte[] der)
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(der)))
            {
                Expect(reader, 0x30); ReadLength(reader);
                Expect(reader, 0x30); reader.ReadBytes(ReadLength(reader));
                Expect(reader, 0x03); ReadLength(reader); reader.ReadByte();
                Expect(reader, 0x30); ReadLength(reader);
                return new RSAParameters() { Modulus = ReadInteger(reader), Exponent = ReadInteger(reader) };
            }
        }

        private static byte[] ReadInteger(BinaryReader reader)
        {
            Expect(reader, 0x02);
            byte[] value = reader.ReadBytes(ReadLength(reader));
            int skip = 0;
            while (skip < value.Length - 1 && value[skip] == 0)
                skip++;
            byte[] result = new byte[value.Length - skip];
            Array.Copy(value, skip, result, 0, result.Length);
            return result;
        }

        private static void Expect(BinaryReader reader, byte tag)
        {
            if (reader.ReadByte() != tag)
                throw new CryptographicException("公钥格式错误");
        }

        private static int ReadLength(BinaryReader reader)
        {
            int length = reader.ReadByte();
            if ((length & 0x80) == 0)
                return length;
            int count = length & 0x7F;
            length = 0;
            for (int i = 0; i < count; i++)
                length = (length << 8) | reader.ReadByte();
            return length;
        }
    }
}
