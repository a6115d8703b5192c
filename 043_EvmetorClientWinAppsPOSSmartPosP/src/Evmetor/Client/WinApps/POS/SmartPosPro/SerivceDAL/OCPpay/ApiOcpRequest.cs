/*
 * Builds request signatures for API calls. ApiSecurity merges a request object's serialized
 * properties with extra parameters, drops null and blank values, sorts the keys ordinally and
 * joins them as key=value pairs separated by "&". It returns the uppercase MD5 hex of that
 * string's UTF-8 bytes, with EncryptHelper doing the hashing and hex encoding. ApiRequest and
 * ApiResponse are plain data models, and AutorizationtokenRequest is a request type whose security
 * property becomes part of the signature.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay
{
    /// <summary>
    /// API请求处理类
    /// </summary>
    public class ApiOCTRequest
    {
        /// <summary>
        /// 获取请求的ApiName
        /// </summary>
        /// <returns></returns>
        public virtual string GetApiName()
        {
            // Base requests have no API name. GetApiName is a method, so it never shows up among
            // the serialized properties that GetSign signs.
            return string.Empty;
        }
    }

    /// <summary>
    /// 请求处理模型
    /// </summary>
    public class ApiRequest
    {
        /// <summary>
        /// 应用名称
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// 应用版本号
        /// </summary>
        public string AppVersion { get; set; }

        /// <summary>
        /// 公钥版本
        /// </summary>
        public string PKV { get; set; }

        /// <summary>
        /// 租户代码
        /// </summary>
        public string TenantCode { get; set; }

        /// <summary>
        /// 用户标识
        /// </summary>
        public string SessionKey { get; set; }

        /// <summary>
        /// 机器码
        /// </summary>
        public string IdentificationCode { get; set; }
        public long PosId { get; set; }
    }

    /// <summary>
    /// 接口响应结果
    /// </summary>
    public class ApiResponse
    {
        public ApiResponse()
        {
            // A new response starts as a success (Code 1), with empty strings rather than null for
            // Message and ErrorCode.
            Code = 1;
            Message = string.Empty;
            ErrorCode = string.Empty;
        }

        /// <summary>
        /// 响应状态码，状态码为正值时，表示成功，返回成功状态码1；
        /// 为负值时，表示出错，返回错误状态码-1，信息提示在message中。
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 响应错误信息提示，调用成功时为空
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 响应错误码，调用成功时为空
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// 接口响应对象
        /// </summary>
        public object Data { get; set; }

        public DateTime ModifyTime { get; set; }
    }

    /// <summary>
    /// 接口安全类
    /// </summary>
    public class ApiSecurity
    {
        /// <summary>
        /// 合并请求对象与参数后获取签名信息
        /// </summary>
        /// <param name="keyValuePairs"></param>
        /// <param name="apiRequest"></param>
        /// <returns></returns>
        public static string GetSign(Dictionary<string, object> keyValuePairs, ApiOCTRequest apiRequest)
        {
            // The JSON round trip turns the public properties of the runtime request type, derived
            // properties included, into a key/value map. Decimal float parsing keeps fractional
            // numbers as decimal rather than double, and nested objects and arrays come back as
            // JObject and JArray. Indented formatting has no effect on the map, and a null request
            // deserializes to null and makes Concat throw.
            var beSignKeyValues = JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonConvert.SerializeObject(apiRequest, Formatting.Indented),
                new JsonSerializerSettings
                {
                    FloatParseHandling = FloatParseHandling.Decimal
                });
            var kvs = beSignKeyValues.Concat(keyValuePairs);
            // ToDictionary throws ArgumentException when a parameter key equals a request property
            // name. Keys that differ only in case are both kept, because the default comparer is
            // case-sensitive.
            return GetSign(kvs.ToDictionary(d => d.Key, d => d.Value));
        }

        /// <summary>
        /// 获取签名信息
        /// 1-排序
        /// 2-自然排序
        /// 3-拼接key_value
        /// 4-MD5加密
        /// 5-转大写
        /// </summary>
        /// <param name="dic"></param>
        /// <returns>返回MD5签名值</returns>
        public static string GetSign(Dictionary<string, object> dic)
        {
            // Ordinal sorting compares character codes, so uppercase keys come before lowercase
            // ones, e.g. "Zeta" sorts before "alpha".
            var keyValuePairs = new SortedDictionary<string, object>(dic, StringComparer.Ordinal);
            var builder = new StringBuilder();
            foreach (var key in keyValuePairs.Keys)
            {
                if (keyValuePairs[key] != null)
                {
                    var type = keyValuePairs[key].GetType();
                    // JArray, JObject and bool values are written as compact JSON, so bools become
                    // lowercase true/false instead of the True/False that ToString gives; all
                    // other values use ToString.
                    var value = type == typeof(JArray) || type == typeof(JObject) || type == typeof(bool) ? JsonConvert.SerializeObject(keyValuePairs[key]) : keyValuePairs[key].ToString();
                    // Empty and whitespace values are left out just like nulls, so a blank
                    // parameter yields the same signature as a missing one.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // Worked example: {b:"2", a:1, c:null, d:true, e:" "} builds
                        // a=1&b=2&d=true, and that string is what gets hashed.
                        if (builder.Length > 0)
                        {
                            builder.Append("&");
                        }
                        builder.Append(key + "=" + value);
                    }
                }
            }

            return GetSign(builder.ToString());
        }

        public static string GetSign(string str)
        {
            // The lowercase hex from MD5Encrypt is uppercased here, giving 32 characters drawn
            // from 0-9 and A-F.
            return EncryptHelper.MD5Encrypt(str).ToUpper();
        }
    }

    public class AutorizationtokenRequest : ApiOCTRequest
    {
        /// <summary>
        /// Serialized under the name security, so it is signed with the key "security".
        /// </summary>
        public string security { get; set; }
    }

    /// <summary>
    /// 加密助手类
    /// </summary>
    public sealed class EncryptHelper
    {
        /// <summary>
        /// 采用utf8编码MD5加密
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string MD5Encrypt(string input)
        {
            // Non-ASCII characters are hashed by their UTF-8 bytes. A null input makes GetBytes
            // throw.
            return MD5Encrypt(input, new UTF8Encoding());
        }

        /// <summary>
        /// 采用指定的编码格式进行MD5加密
        /// </summary>
        /// <param name="input"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static string MD5Encrypt(string input, Encoding encode)
        {
            //创建MD5CryptoServiceProvider对象
            byte[] hashBytes;
            // The provider is disposed right after the single hash; an MD5 hash is always 16
            // bytes.
            using (var md5 = new MD5CryptoServiceProvider())
            {
                //MD5计算的为字节数组，所以将字符传根据编码格式转为字节数组
                hashBytes = md5.ComputeHash(encode.GetBytes(input));
            }

            //创建字符串生成器对象
            StringBuilder builder = new StringBuilder(32);

            // Each byte becomes two lowercase hex digits, e.g. 0x0A gives "a", which is padded to
            // "0a", so the 16 bytes yield 32 characters.
            for (int i = 0; i < hashBytes.Length; i++)
            {
                //将hash数组中的值，转换为相应的16进制数
                //将原来转换为byte字节的值转换为int类型，并转换为相应的16进制码并且如果没有两位则在前面补充0                    
                builder.Append(hashBytes[i].ToString("x").PadLeft(2, '0'));
            }
            return builder.ToString();
        }
    }
}
