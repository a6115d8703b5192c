/*
 * Offers two kinds of encryption. Plain strings are DES-encrypted to Base64 with a key string from
 * which both the key and the IV are derived. Member amounts are encrypted or decrypted by a route
 * picked from ClientContext.Current.ProductCode. The route is one of the native issWCT.dll via
 * TON6AppContext, SQL functions in the configured database, IWctConfigService from the service
 * container, or plain decimal text for two codes. Any failure in the amount methods is logged and
 * rethrown as a generic exception.
 */
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using JalviNo.Dinner.SocketMiddleware.Interface;
using System.Windows.Forms;

namespace JalviNo.Dinner.WCT3.ClientService
{
    public class DESHelper
    {

        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="originalValue"></param>
        /// <returns></returns>
        public static string DESEncrypt(string originalValue)
        {
            // Null or empty input returns an empty string without encrypting.
            if(string.IsNullOrEmpty(originalValue)) return "";
            return DESEncrypt(originalValue, "<AMOUNT_DES_KEY>");
        }

        /// <summary>
        /// 使用指定的key和iv的des加密解密方法，来加密传入的字符串
        /// </summary>
        /// <param name="originalValue">要加密的字符串</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DESEncrypt(string originalValue, string key)
        {
            try
            {
                // Pads the key with "12345678" and takes the first 8 characters for both key and
                // IV, so the two are identical. For example, key "abc" gives "abc12345" for both,
                // and a key of 8 or more characters is simply cut to its first 8.
                key = key + "12345678";
                String Initialization_Vector = key + "12345678";
                key = key.Substring(0, 8);
                Initialization_Vector = Initialization_Vector.Substring(0, 8);
                SymmetricAlgorithm Encryption_Provider = new DESCryptoServiceProvider();
                // DES needs exactly 8 key bytes. A key with non-ASCII characters yields more than
                // 8 UTF-8 bytes, the setter throws, and the catch returns an empty string.
                Encryption_Provider.Key = System.Text.Encoding.UTF8.GetBytes(key);
                Encryption_Provider.IV = System.Text.Encoding.UTF8.GetBytes(Initialization_Vector);
                ICryptoTransform Encryptor = Encryption_Provider.CreateEncryptor();
                byte[] Text_Byte_Array = System.Text.Encoding.UTF8.GetBytes(originalValue);
                MemoryStream Memory_Stream_Encrypted = new MemoryStream();
                CryptoStream Encryption_Stream = new CryptoStream(Memory_Stream_Encrypted, Encryptor, CryptoStreamMode.Write);
                Encryption_Stream.Write(Text_Byte_Array, 0, Text_Byte_Array.Length);
                // FlushFinalBlock writes the padded last block; reading the MemoryStream before it
                // would lose the tail of the ciphertext.
                Encryption_Stream.FlushFinalBlock();
                Encryption_Stream.Close();
                return System.Convert.ToBase64String(Memory_Stream_Encrypted.ToArray());
            }
            catch
            {
                // Any encryption failure becomes an empty string, the same value as for empty
                // input, so callers never see an exception from here.
                return "";
            }
        }

        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="encryptedValue"></param>
        /// <returns></returns>
        public static string DESDecrypt(string encryptedValue)
        {
            // Empty input short-circuits to an empty string before any Base64 parsing.
            if (string.IsNullOrEmpty(encryptedValue)) return "";
            return DESDecrypt(encryptedValue, "<AMOUNT_DES_KEY>");
        }

        /// <summary>
        /// 使用指定的key和iv的des加密解密方法，来解密传入的字符串
        /// </summary>
        /// <param name="encryptedValue"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DESDecrypt(string encryptedValue, string key)
        {
            try
            {
                // Key and IV are derived exactly as in DESEncrypt; if the key differs, the padding
                // check in FlushFinalBlock fails.
                key = key + "12345678";
                String Initialization_Vector = key + "12345678";
                key = key.Substring(0, 8);
                Initialization_Vector = Initialization_Vector.Substring(0, 8);
                SymmetricAlgorithm Encryption_Provider = new DESCryptoServiceProvider();
                Encryption_Provider.Key = System.Text.Encoding.UTF8.GetBytes(key);
                Encryption_Provider.IV = System.Text.Encoding.UTF8.GetBytes(Initialization_Vector);
                ICryptoTransform Encryptor = Encryption_Provider.CreateDecryptor();
                byte[] Byte_Array_To_Be_Encrypted = System.Convert.FromBase64String(encryptedValue);
                MemoryStream Memory_Stream_Encrypted = new MemoryStream();
                CryptoStream Encryption_Stream = new CryptoStream(Memory_Stream_Encrypted, Encryptor, CryptoStreamMode.Write);
                Encryption_Stream.Write(Byte_Array_To_Be_Encrypted, 0, Byte_Array_To_Be_Encrypted.Length);
                Encryption_Stream.FlushFinalBlock();
                Encryption_Stream.Close();
                return System.Text.Encoding.UTF8.GetString(Memory_Stream_Encrypted.ToArray());
            }
            catch
            {
                // Unlike encryption, a decryption failure from bad Base64, a wrong key or bad
                // padding is logged and rethrown unchanged.
                ClientService.ClientLogger.Error("DES解密失败");
                throw;
            }
        }

        /// <summary>
        /// 调用扣款机算法加密管理费
        /// </summary>
        /// <param name="inputAmt"></param>
        /// <returns></returns>
        public static string MemAmountEncrypt(decimal inputAmt)
        {
            try
            {
                // The product code is compared lower-cased, so its stored case does not matter; a
                // null code throws inside the try and is wrapped like any other failure.
                var prodCode = ClientContext.Current.ProductCode;
                if (prodCode.ToLower() == "issrestv6" || prodCode.ToLower() == "issrestv8")
                {
                    // The native routine writes its output into SBuffer, with size passed
                    // alongside as the buffer capacity.
                    const int size = 200;
                    StringBuilder SBuffer = new StringBuilder(size);
                    string source = inputAmt.ToString();
                    if (string.IsNullOrEmpty(source)) return "";
                    TON6AppContext.StringEncrypt(source, SBuffer, size);
                    string reulst = SBuffer.ToString();
                    return reulst;
                }
                else if (prodCode.ToLower() == "issfoodv6" || prodCode.ToLower() == "isskyv6" || prodCode.ToLower() == "issplazav5")// ISS中餐系统、西餐系统、ISS平台
                {
                    string connStr = ClientContext.Current.ConnectionString;
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        // Calls the scalar function dbo.f_m_encrypt on the configured connection
                        // with the amount's text as a parameter; Dapper opens the closed
                        // connection for the call, and the using block disposes it.
                        string sqlStr = "select dbo.f_m_encrypt(@value)";
                        Object obj = Dapper.SqlMapper.ExecuteScalar(conn, sqlStr, new { value = inputAmt.ToString() });

                        string result = obj.ToString();
                        return result;
                    }
                }
                else if (prodCode.ToLower() == "isscyms3" || prodCode.ToLower() == "isscymsbs3" || prodCode.ToLower() == "isshsk9")//chatms
                {
                    // Encryption is delegated to IWctConfigService.AmountEncrypt from the service
                    // container.
                    var t1 = Convert.ToDecimal(inputAmt);
                    var service = ClientServiceContainer.Instance.GetService<IWctConfigService>();
                    string target = service.AmountEncrypt(t1);

                    return target;
                }
                else if (prodCode.ToLower() == "okjkv13" || prodCode.ToLower() == "okcyv13")
                {
                    // For these two codes the amount is stored unencrypted, as the decimal's own
                    // text.
                    return inputAmt.ToString();
                }
                else
                {
                    ClientService.ClientLogger.Error("未支持的产品类型");
                    // Unknown codes throw, and the catch below wraps that, like every other
                    // failure, into "加解密失败" with the original as the inner exception.
                    throw new Exception("未支持的产品类型");
                }
            }
            catch (Exception ex)
            {
                ClientService.ClientLogger.Error("加解密失败", ex);
                throw new Exception("加解密失败", ex);
            }
        }

        /// <summary>
        /// 收银端对管理费解密(调用扣款机算法)
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        public static decimal MemAmountDecrypt(string inputStr)
        {
            try
            {

                var prodCode = ClientContext.Current.ProductCode;
                // Logs the lower-cased product code on every call; a null code throws here and
                // ends up in the outer catch.
                ClientLogger.Info("MemAmountDecrypt prodCode:" + prodCode.ToLower());
                if (prodCode.ToLower() == "issrestv6" || prodCode.ToLower() == "issrestv8")
                {
                    const int size = 200;
                    StringBuilder SBuffer = new StringBuilder(size);
                    // Null, empty or whitespace input decrypts to zero without calling the native
                    // library, and an empty native result is read as "0".
                    if (string.IsNullOrEmpty(inputStr))
                    {
                        return decimal.Zero;
                    }
                    if (inputStr.Trim() == "")
                    {
                        return decimal.Zero;
                    }
                    TON6AppContext.StringDecrypt(inputStr, SBuffer, size);
                    string result = SBuffer.ToString();
                    if (string.IsNullOrEmpty(result)) result = "0";
                    return Convert.ToDecimal(result);
                }
                else if (prodCode.ToLower() == "issfoodv6" || prodCode.ToLower() == "isskyv6" || prodCode.ToLower() == "issplazav5")// ISS中餐系统、西餐系统、ISS平台
                {
                    string connStr = ClientContext.Current.ConnectionString;
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        string sqlStr = "select dbo.f_m_dencrypt(@value)";
                        // Null input is sent to dbo.f_m_dencrypt as an empty string, and the
                        // function's result is converted to decimal through its text.
                        Object obj = Dapper.SqlMapper.ExecuteScalar(conn, sqlStr, new { value = inputStr ?? "" });
                        string result = obj.ToString();
                        return Convert.ToDecimal(result);
                    }
                }
                else if (prodCode.ToLower() == "isscyms3" || prodCode.ToLower() == "isscymsbs3" || prodCode.ToLower() == "isshsk9")//chatms
                {
                    ClientLogger.Info("AmountDecrypt:" + inputStr);

                    var service = ClientServiceContainer.Instance.GetService<IWctConfigService>();
                    decimal n = 0;
                    // Input that already parses as a decimal zero, such as "0" or "0.00", returns
                    // 0 without calling the service; any other text, including non-zero numbers,
                    // goes to AmountDecrypt.
                    if (decimal.TryParse(inputStr, out n))
                    {
                        if (n == 0) return 0;
                    }

                    decimal result = service.AmountDecrypt(inputStr);
                    ClientLogger.Info("AmountDecryptResult:" + result.ToString());
                    return result;
                }
                else if (prodCode.ToLower() == "okjkv13" || prodCode.ToLower() == "okcyv13")
                {
                    // Plain decimal text for these codes; Convert.ToDecimal turns null into 0 and
                    // throws on text that is not a number.
                    return Convert.ToDecimal(inputStr);
                }
                else
                {
                    ClientService.ClientLogger.Error("未支持的产品类型");
                    throw new Exception("未支持的产品类型");
                }
            }
            catch (Exception ex)
            {
                ClientService.ClientLogger.Error("加解密失败", ex);
                // Unlike MemAmountEncrypt, the rethrown exception carries no inner exception; the
                // original appears only in the log.
                throw new Exception("加解密失败");
            }
        }
    }
    /// <summary>
    /// P/Invoke declarations for issWCT.dll with ANSI string marshalling; each call takes the
    /// source text, a StringBuilder for output and its capacity, and returns a bool.
    /// </summary>
    public class TON6AppContext
    {
        [DllImport("issWCT.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern bool StringEncrypt(string source, StringBuilder sbBuffer, int size);

        [DllImport("issWCT.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern bool StringDecrypt(string source, StringBuilder sbBuffer, int size);
    }
}
