/*
 * Prepares request data for the host machine: an object is serialized to JSON, prefixed with the
 * host IP in braces, then RSA-encrypted in 117-byte chunks into Base64. RSADecrypt reverses that
 * chunking with a private key, so it expects exactly the layout RsaEncryptStr writes: 128 cipher
 * bytes per 117 plain bytes. GenerateKeys creates fresh key pairs in the XML form both methods
 * import. FromJson turns decrypted JSON back into a typed object.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.IO;
using EVMETOR.Food.Middleware.Utils;
using System.Data;

namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// 通讯解密帮助类
    /// </summary>
    public class LibWeb
    {

        /// <summary>
        /// Rsa 加密字符串
        /// </summary>
        /// <param name="str">明文字符串</param>
        /// <returns></returns>
        public static string RsaEncryptStr(string str)
        {

            string xmlKeys =
                   "<RSAKeyValue><Modulus>1C/cjfbf9uhE8Ms8X//sd7t1+0hVylIIGGjWbdjLqFCkjwfMTm7HhmH5Ez5pc9NxKEaENoRXuNif+z+eGfdrGAS7/492Xp5DNoutRelFhiW5GR71+Zx6jVn9RBRQCIuF1mmY2XaFWxnWSSUOOxx1BFmqw9Tz0BH8MZ2Fw00mgGU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            // A 1024-bit key yields 128-byte cipher blocks. PKCS#1 v1.5 padding (the false flag on
            // Encrypt) leaves at most 128 - 11 = 117 plaintext bytes per block, which is where the
            // 117 and 128 below come from.
            RSACryptoServiceProvider rsaCsp = new RSACryptoServiceProvider(1024);
            rsaCsp.FromXmlString(xmlKeys);
            byte[] cipherbytes = Encoding.UTF8.GetBytes(str);
            int nLenOrg = cipherbytes.Length;
            const int nLenEncryped = 128;
            // Ceiling division: 250 UTF-8 bytes give (250 + 116) / 117 = 3 blocks and 384 output
            // bytes, while an empty string gives 0 blocks and an empty Base64 result.
            int nBlockCount = (nLenOrg + 117 - 1) / 117;
            int nLenNew = nBlockCount * nLenEncryped;
            byte[] DataNew = new byte[nLenNew];
            Array.Clear(DataNew, 0, DataNew.Length);
            byte[] tmpData = null, tmpDataRtn = null;
            int j = 0, nDataLen = 0;
            for (j = 0; j < (nLenNew / nLenEncryped) ; j++)
            {
                tmpData = new byte[117];
                Array.Clear(tmpData, 0, tmpData.Length);
                // The last block is usually short: for 250 bytes and j = 2, 351 > 250, so only 16
                // bytes are copied and the other 101 stay zero, which is why RSADecrypt trims
                // trailing '\0'.
                if (117 * (1 + j) > nLenOrg) nDataLen = nLenOrg - 117 * (j);
                else nDataLen = 117;

                Array.Copy(cipherbytes, 117 * (j), tmpData, 0, nDataLen);

                tmpDataRtn = rsaCsp.Encrypt(tmpData, false);
                // Each cipher block lands at a fixed 128-byte offset, so block j fills bytes 128j
                // to 128j+127.
                Array.Copy(tmpDataRtn, 0, DataNew, 128 * j, tmpDataRtn.Length);
            }

            return Convert.ToBase64String(DataNew);
        }


        /// <summary>
        /// Input must Base64-decode to a whole number of 128-byte blocks, or an
        /// ApplicationException is thrown. Each block decrypts to up to 117 bytes written at offset
        /// 117i, and the zero fill of the last block is trimmed after UTF-8 decoding.
        /// </summary>
        public static string RSADecrypt(string content)
        {
            string xmlKeys =
              "RSA_PRIVATE_KEY_XML_PLACEHOLDER";
            RSACryptoServiceProvider rsaCsp = new RSACryptoServiceProvider(1024);
            rsaCsp.FromXmlString(xmlKeys);
            byte[] cipherbytes = Convert.FromBase64String(content);
            if (cipherbytes.Length % 128 != 0) throw new ApplicationException("#7789 数据错误!");
            int count = cipherbytes.Length / 128;
            byte[] tmpArray = new byte[count * 117];
            byte[] tmpData = new byte[128];
            byte[] tmpRtn = null;
            Array.Clear(tmpArray, 0, tmpArray.Length);
            for (int i = 0; i < count; i++)
            {
                Array.Clear(tmpData, 0, tmpData.Length);
                Array.Copy(cipherbytes, i * 128, tmpData, 0, 128);
                tmpRtn = rsaCsp.Decrypt(tmpData, false);
                Array.Copy(tmpRtn, 0, tmpArray, i * 117, tmpRtn.Length);
            }
            return Encoding.UTF8.GetString(tmpArray).TrimEnd('\0');
        }

        /// <summary>
        /// Each call creates a new random 1024-bit pair: index 0 holds the XML including private
        /// parameters, index 1 the public-only XML.
        /// </summary>
        public static string[] GenerateKeys()
        {
            string[] keys = new string[2];

            RSACryptoServiceProvider rsaCsp = new RSACryptoServiceProvider(1024);
            keys[0] = rsaCsp.ToXmlString(true);
            keys[1] = rsaCsp.ToXmlString(false);
            return keys;

        }

        /// <summary>
        /// 对提交到上位机进行Json序列化，
        /// 用于查询详细对象之前，必须添加
        /// </summary>
        /// <param name="hostIP">上位机IP</param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string WebRequestToJsonString(string hostIP, object obj)
        {
            // The serializer is built from the runtime type, so a null obj throws before anything
            // is written.
            var jsonSerializer = new DataContractJsonSerializer(obj.GetType());
            using (var ms = new MemoryStream())
            {
                jsonSerializer.WriteObject(ms, obj);
                ms.Flush();
                string jsonString = (string)Encoding.UTF8.GetString(ms.ToArray(), 0, (int)(ms.Length));
                // For hostIP h the text becomes "{h}" followed by the JSON, and that whole string
                // is what gets encrypted.
                jsonString = "{" + hostIP + "}" + jsonString;
                //使用Rsa加密后返回
                jsonString = RsaEncryptStr(jsonString);

                return jsonString;
            }
        }

        public static T FromJson<T>(string sJasonData)
        {
            // Reads the UTF-8 bytes of the given string as JSON for type T and casts the
            // deserialized result to T.
            var jsonSerializer = new DataContractJsonSerializer(typeof(T));
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(sJasonData)))
            {

                object oRetObject = jsonSerializer.ReadObject(ms);

                return (T)oRetObject;
            }
        }

    }
}
