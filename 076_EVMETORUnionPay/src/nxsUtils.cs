/*
 * Stateless helpers for a payment protocol: timestamps measured from the 1970 epoch, a parameter
 * signature built by sorting and hashing, and several AES variants in ECB mode with PKCS7 padding.
 * The methods are independent except createSign, which runs Sha1 and then GetMD5, and Decrypt,
 * which relies on Hex2Byte. Ciphertext formats differ by method: AESEncrypt and AesEncrypt return
 * Base64, while Encrypt returns uppercase hex. Each decrypt method must therefore be paired with
 * its own encrypt method and key rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;


namespace EVMETOR.UnionPay
{
    public class nxsUtils
    {
        public static string GetTimeStamp(System.DateTime time)
        {
            long ts = nxsUtils.ConvertDateTimeToInt(time);

            return ts.ToString();

        }

        /// <summary>  
        /// 将c# DateTime时间格式转换为Unix时间戳格式  
        /// </summary>  
        /// <param name="time">时间</param>  
        /// <returns>long</returns>  
        public static long ConvertDateTimeToInt(System.DateTime time)
        {
            // The epoch is converted to local time before the subtraction. Dividing ticks (100 ns
            // each) by 10000 gives milliseconds; for example, one second after the epoch is
            // 10,000,000 ticks and returns 1000.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            long t = (time.Ticks - startTime.Ticks) / 10000;            //除10000调整为13位      
            return t;
        }

        /// <summary>
        /// 获取Unix时间戳(11位)
        /// </summary>
        /// <returns></returns>
        public static uint UnixStamp()
        {
            // Uses the same local epoch but counts whole seconds from DateTime.Now.
            // Convert.ToUInt32 rounds the fractional seconds to the nearest integer.
            return Convert.ToUInt32((DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds);
        }

        /**
         * 生成签名信息
         * 
         * @param paramsMap
         *            参数列表
         * @return 签名
         */
        public static String createSign(Dictionary<String, String> paramsMap)
        {
            StringBuilder dataBf = new StringBuilder();
            // Keys are sorted with the default comparer before joining, so the signature does not
            // depend on the dictionary's order.
            ArrayList list = new ArrayList(paramsMap.Keys);
            list.Sort();
            foreach (string paramName in list)
            {
                String paramValue = paramsMap[paramName];
                // Null and empty values are left out entirely, name and all; for example, {b:"2",
                // a:"1", c:""} joins to "a=1&b=2".
                if (paramValue != null && "".CompareTo(paramValue) != 0)
                {
                    dataBf.Append(paramName + "=" + paramValue + "&");
                }
            }
            // TrimEnd removes every trailing '&', not just the separator appended last.
            String paramStr = dataBf.ToString().TrimEnd(new char[] { '&' });
                        
            // The joined string is hashed with SHA-1 into 40 lowercase hex characters. That hex
            // text, not the raw digest, is then MD5-hashed as UTF-8 into 32 lowercase hex
            // characters.
            String signStr = GetMD5(Sha1(paramStr.ToString()), "utf-8");

            return signStr;
        }

        /// <summary>
        /// Sha1加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static String Sha1(String str)
        {
            var buffer = Encoding.UTF8.GetBytes(str);
            var data = System.Security.Cryptography.SHA1.Create().ComputeHash(buffer);

            var sb = new StringBuilder();
            foreach (var t in data)
            {
                // Each byte becomes two lowercase hex digits, so the result is always 40
                // characters.
                sb.Append(t.ToString("X2").ToLower());
            }

            return sb.ToString();
        }


        /// <summary>
        /// 生成散列值的签名
        /// </summary>
        /// <param name="content">待签名字符串</param>
        /// <returns>签名</returns>
        public static String Sha1Sign(String content)
        {
            try
            {
                SHA1 sha1 = new SHA1CryptoServiceProvider();
                byte[] bytes_in = Encoding.UTF8.GetBytes(content);
                byte[] bytes_out = sha1.ComputeHash(bytes_in);
                // BitConverter yields uppercase pairs joined by '-', such as "0A-1B". Removing the
                // dashes leaves 40 uppercase hex characters, unlike the lowercase output of Sha1.
                string result = BitConverter.ToString(bytes_out);
                result = result.Replace("-", "");
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 对字符串进行MD5签名
        /// </summary>
        /// <param name="encypStr">待签名字符串</param>
        /// <param name="charset">字符编码</param>
        /// <returns>签名后的MD5字符串</returns>
        public static String GetMD5(String encypStr, String charset)
        {
            String retStr;
            System.Security.Cryptography.MD5CryptoServiceProvider m5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

            byte[] inputBye;
            byte[] outputBye;

            try
            {
                // Encoding.GetEncoding throws for an unknown charset name. The input is then
                // encoded as GB2312 instead, and the exception is only written to the console.
                inputBye = Encoding.GetEncoding(charset).GetBytes(encypStr);
            }
            catch (Exception ex)
            {
                inputBye = Encoding.GetEncoding("GB2312").GetBytes(encypStr);
                Console.WriteLine(ex);
            }
            outputBye = m5.ComputeHash(inputBye);

            retStr = System.BitConverter.ToString(outputBye);
            // The digest is returned as 32 lowercase hex characters with no separators.
            retStr = retStr.Replace("-", "").ToLower();


            return retStr;
        }


        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="Data">被加密的明文</param>        
        /// <param name="Key">密钥秘钥</param>
        /// <returns></returns>
        public static string AESEncrypt(string Data, string Key)
        {
            var stream = new MemoryStream();
            var aes = new RijndaelManaged();
            var plainTextBytes = Encoding.UTF8.GetBytes(Data);

            byte[] bytes = new byte[32];
            // The key is right-padded with spaces to 32 characters, and the first 32 bytes of its
            // UTF-8 form are used. Longer keys are cut off and shorter ones end in spaces;
            // AESDecrypt derives its key the same way.
            Array.Copy(Encoding.UTF8.GetBytes(Key.PadRight(bytes.Length)), bytes, bytes.Length);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.KeySize = 128;
            aes.Key = bytes;

            var cryptoStream = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write);
            try
            {
                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                cryptoStream.FlushFinalBlock();
                // The output is the Base64 form of the PKCS7-padded blocks; for example, 20
                // plaintext bytes pad to 32 and encode to 44 characters. An empty string still
                // produces one 16-byte block.
                return Convert.ToBase64String(stream.ToArray());
            }
            finally
            {
                cryptoStream.Close();
                stream.Close();
                aes.Clear();
            }
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="Data">被解密的密文</param>
        /// <param name="Key">密钥秘钥</param>
        /// <returns></returns>
        public static string AESDecrypt(string Data, string Key)
        {
            // Data must be Base64 text produced by AESEncrypt with the same key; otherwise
            // FromBase64String or the padding check throws.
            Byte[] encryptedBytes = Convert.FromBase64String(Data);
            Byte[] bytes = new byte[32];
            Array.Copy(Encoding.UTF8.GetBytes(Key.PadRight(bytes.Length)), bytes, bytes.Length);

            MemoryStream stream = new MemoryStream(encryptedBytes);
            RijndaelManaged aes = new RijndaelManaged();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.KeySize = 128;
            aes.Key = bytes;
            CryptoStream cryptoStream = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read);
            try
            {
                // The buffer is 32 bytes larger than the ciphertext. The length returned by Read,
                // with padding already removed, sizes the returned array.
                byte[] tmp = new byte[encryptedBytes.Length + 32];
                int len = cryptoStream.Read(tmp, 0, encryptedBytes.Length + 32);
                byte[] ret = new byte[len];
                Array.Copy(tmp, 0, ret, 0, len);
                return Encoding.UTF8.GetString(ret);
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                cryptoStream.Close();
                stream.Close();
                aes.Clear();
            }
        }
        /// <summary>
        /// AES_Encrypt(加密)
        /// </summary>
        /// <param name="encryptStr">待加密字符串</param>
        /// <param name="key">密钥</param>
        /// <returns></returns>
        public static string Encrypt(string encryptStr, string key)
        {
            string ivStr = "";
            //密钥
            byte[] keys = System.Text.Encoding.UTF8.GetBytes(key);
            byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(encryptStr);
            var rijndael = new System.Security.Cryptography.RijndaelManaged();
            // The UTF-8 key bytes are used as given, so the key must be 16, 24 or 32 bytes long,
            // or this assignment throws CryptographicException.
            rijndael.Key = keys;
            rijndael.Mode = System.Security.Cryptography.CipherMode.ECB;
            rijndael.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            System.Security.Cryptography.ICryptoTransform cTransform = rijndael.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(inputByteArray, 0,
                inputByteArray.Length);
            // The ciphertext is returned as uppercase hex without dashes, two characters per byte;
            // for example, one 16-byte block gives 32 characters.
            ivStr = BitConverter.ToString(resultArray);
            ivStr = ivStr.Replace("-", "");
            return ivStr;
        }

        /// <summary>
        /// AES_Decrypt(解密)
        /// </summary>
        /// <param name="decryptStr">待解密字符串</param>
        /// <param name="key">密钥</param>
        /// <returns></returns>
        public static string Decrypt(string decryptStr, string key)
        {
            // decryptStr must be the hex output of Encrypt. Hex2Byte turns it back into bytes, and
            // the same raw-key length rule as Encrypt applies.
            var resultArray = Hex2Byte(decryptStr);
            byte[] keys = System.Text.Encoding.UTF8.GetBytes(key);
            Convert.FromBase64String(decryptStr);
            var rijndael = new RijndaelManaged();
            rijndael.Key = keys;
            rijndael.Mode = CipherMode.ECB;
            rijndael.Padding = PaddingMode.PKCS7;

            var cTransform = rijndael.CreateDecryptor();
            byte[] resultArray1 = cTransform.TransformFinalBlock(resultArray, 0,
                resultArray.Length);

            return System.Text.Encoding.UTF8.GetString(resultArray1);

        }

        /// <summary>
        /// 由十六进制字符串转换成字节数组
        /// </summary>
        /// <param name="byteStr">被转换的字符串</param>
        /// <returns></returns>
        public static byte[] Hex2Byte(string byteStr)
        {
            string hex = byteStr.ToUpper().Replace(" ", "");
            // Spaces are removed and character pairs are parsed as base-16 bytes; for example, "0a
            // 1b" gives {0x0A, 0x1B}. An odd trailing character is ignored, and non-hex characters
            // throw FormatException.
            int num = hex.Length / 2;
            byte[] bytes = new byte[num];
            for (int i = 0; i < num; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>  
        /// AES加密  
        /// </summary>  
        /// <param name="str">明文（待加密）</param>  
        /// <param name="key">密钥</param>  
        /// <returns></returns>  
        public static string AesEncrypt(string str, string key)
        {

            // Null or empty input returns null rather than ciphertext.
            if (string.IsNullOrEmpty(str))
                return null;
            Byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);

            // Unlike AESEncrypt, this key is not padded: its UTF-8 bytes must be 16, 24 or 32
            // long.
            RijndaelManaged rm = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(key),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            ICryptoTransform cTransform = rm.CreateEncryptor();
            Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            // The output is Base64, so it pairs with AesDecrypt, not with the hex-based Decrypt.
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>  
        /// AES解密  
        /// </summary>  
        /// <param name="str">密文（待解密）</param>  
        /// <param name="key">密钥</param>  
        /// <returns></returns>  
        public static string AesDecrypt(string str, string key)
        {
            // Null or empty input returns null. Otherwise str must be Base64 produced by
            // AesEncrypt with the same key.
            if (string.IsNullOrEmpty(str))
                return null;
            Byte[] toEncryptArray = Convert.FromBase64String(str);

            RijndaelManaged rm = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(key),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            ICryptoTransform cTransform = rm.CreateDecryptor();
            Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return Encoding.UTF8.GetString(resultArray);
        }
    }
}
