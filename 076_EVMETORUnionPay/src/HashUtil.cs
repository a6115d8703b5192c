/*
 * Turns objects and dictionaries into the strings used for request signing and bodies, and hashes
 * those strings. ModelToDic reads an object's public property values into a string dictionary.
 * AsciiDictionary orders its keys ordinally, and MergeDictionary combines two dictionaries.
 * BuildQueryString joins entries as key=value pairs with '&', and DicToJson joins them as a flat
 * JSON object. MD5_16, MD5_Base64 and SHA256Hash16 hash any string. All members are static and
 * share no state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 内部使用的Hash工具
    /// </summary>
    public static class HashUtil
    {
        /// <summary>
        /// 对象转字典
        /// </summary>
        public static IDictionary<string, string> ModelToDic<T1>(T1 cfgItem)
        {
            IDictionary<string, string> tmpdic = new Dictionary<string, string>();
            // Properties come from the runtime type via GetType, not from T1, so a derived
            // instance contributes its extra properties too.
            PropertyInfo[] properties = cfgItem.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (var item in properties)
            {
                string name = item.Name;
                object value = item.GetValue(cfgItem, null);
                if (value != null)
                {
                    // Only value-type properties (Nullable ones included) and those whose type
                    // name starts with "String" are kept; other class-typed properties are
                    // skipped. An int 0 becomes "0" and is kept, while a decimal goes through
                    // ToString in the current culture.
                    if (item.PropertyType.IsValueType || item.PropertyType.Name.StartsWith("String"))
                    {
                        // Null, empty and whitespace-only values are left out, so such properties
                        // never appear as keys.
                        if (!(string.IsNullOrWhiteSpace(value.ToString())))
                            tmpdic.Add(name, value.ToString());
                    }
                }

            }
            return tmpdic;
        }

        /// <summary>
        /// 对象转字典
        /// </summary>
        public static IDictionary<string, string> ModelToDic(object cfgItem)
        {
            IDictionary<string, string> tmpdic = new Dictionary<string, string>();
            // Same filtering and conversion as the generic overload; a call with a static type of
            // object binds here.
            PropertyInfo[] properties = cfgItem.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (var item in properties)
            {
                string name = item.Name;
                object value = item.GetValue(cfgItem, null);
                if (value != null)
                {
                    if (item.PropertyType.IsValueType || item.PropertyType.Name.StartsWith("String"))
                    {
                        if (!(string.IsNullOrWhiteSpace(value.ToString())))
                            tmpdic.Add(name, value.ToString());
                    }
                }

            }
            return tmpdic;
        }

        /// <summary>
        /// 字典转字符
        /// </summary>
        public static string DicToJson(IDictionary<string, string> dic)
        {
            // Every value is written as a JSON string. For example, {a:"1", b:"x\"y"} gives
            // {"a":"1","b":"x\\\"y"}, and an empty dictionary gives "{}".
            StringBuilder tmpJson = new StringBuilder();
            tmpJson.Append("{");
            foreach (var item in dic)
            {
                tmpJson.AppendFormat("\"{0}\":\"{1}\",", JsonEscape(item.Key), JsonEscape(item.Value));
            }
            string json = tmpJson.ToString();
            // Each pair ends with a quote and then one comma, so this drops only the separator
            // after the last pair.
            json = json.TrimEnd(',');
            json += "}";
            return json;
        }

        private static string JsonEscape(string s)
        {
            // A null value passes through as null, and AppendFormat then renders it as an empty
            // string, so the output shows "".
            if (s == null) return s;
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ') sb.AppendFormat("\\u{0:x4}", (int)c);
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 按照ASCII码从小到大排序
        /// </summary>
        public static IDictionary<string, string> AsciiDictionary(IDictionary<string, string> sArray)
        {
            IDictionary<string, string> result = new Dictionary<string, string>();

            string[] arrKeys = sArray.Keys.ToArray();
            // CompareOrdinal compares UTF-16 code units, so uppercase sorts before lowercase. For
            // example, "Z" comes before "a", and "amount" comes before "currency".
            System.Array.Sort(arrKeys, string.CompareOrdinal);


            // The sorted order survives only as the insertion order of the new Dictionary, which
            // its enumeration follows while no key is removed.
            foreach (string key in arrKeys)
            {
                string value = sArray[key];
                result.Add(key, value);
            }
            return result;
        }

        /// <summary>
        /// MD5加密（大写十六进制）
        /// </summary>
        public static string MD5_16(string encypStr)
        {
            string retStr;
            // Despite the 16 in its name, the full 16-byte digest is returned as 32 uppercase hex
            // characters.
            MD5CryptoServiceProvider m5 = new MD5CryptoServiceProvider();

            //UTF-8加码 
            byte[] inputBye;
            try
            {
                inputBye = Encoding.GetEncoding("UTF-8").GetBytes(encypStr);
            }
            catch (System.Exception ex)
            {
                // Reached only if the UTF-8 encoding or byte conversion throws; the exception is
                // printed and the string is re-encoded as GB2312.
                inputBye = Encoding.GetEncoding("GB2312").GetBytes(encypStr);
                System.Console.WriteLine(ex);
            }
            byte[] outputBye = m5.ComputeHash(inputBye);

            retStr = System.BitConverter.ToString(outputBye);

            // BitConverter yields pairs such as "AB-CD"; removing the dashes leaves plain
            // uppercase hex.
            retStr = retStr.Replace("-", "");

            return retStr;
        }

        /// <summary>
        /// 生成url参数 
        /// </summary>
        /// <param name="sArray">待排序字典</param>
        public static string BuildQueryString(IDictionary<string, string> sArray)
        {
            // Pairs are written in the dictionary's enumeration order and are not URL-encoded. For
            // example, {amount:"100", memo:" ", orderId:"A1"} gives "amount=100&orderId=A1", and
            // an empty input gives "".
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var item in sArray)
            {
                string key = item.Key;
                string value = item.Value;
                if (!(string.IsNullOrWhiteSpace(value)))
                {
                    stringBuilder.AppendFormat("{0}={1}&", key, value);
                }
            }

            string result = stringBuilder.ToString();
            result = result.TrimEnd('&');

            return result;
        }

        /// <summary>
        /// Dic合并
        /// </summary>
        public static IDictionary<string, string> MergeDictionary(IDictionary<string, string> first, IDictionary<string, string> second)
        {
            // The first dictionary wins on a shared key. For example, first {a:"1"} and second
            // {a:"2", b:"3"} give {a:"1", b:"3"}. The result is in insertion order, not ordinal
            // order.
            Dictionary<string, string> result = new Dictionary<string, string>();

            //数据合并
            foreach (var item in first)
            {
                if (!result.ContainsKey(item.Key))
                    result.Add(item.Key, item.Value);
            }

            foreach (var item in second)
            {
                if (!result.ContainsKey(item.Key))
                    result.Add(item.Key, item.Value);
            }

            return result;
        }

        public static string MD5_Base64(string encypStr)
        {
            string retStr;
            MD5CryptoServiceProvider m5 = new MD5CryptoServiceProvider();

            //UTF-8加码 
            byte[] inputBye;
            try
            {
                inputBye = Encoding.GetEncoding("UTF-8").GetBytes(encypStr);
            }
            catch (System.Exception ex)
            {
                inputBye = Encoding.GetEncoding("GB2312").GetBytes(encypStr);
                System.Console.WriteLine(ex);
            }
            byte[] outputBye = m5.ComputeHash(inputBye);

            // The same MD5 digest as MD5_16, but Base64-encoded: 16 bytes give 24 characters
            // ending in "==".
            retStr = System.Convert.ToBase64String(outputBye);

            return retStr;
        }

        /// <summary>
        /// SHA256加密
        /// </summary>
        public static string SHA256Hash16(string data)
        {
            // Always UTF-8 here, with no GB2312 fallback.
            byte[] byteArray = Encoding.UTF8.GetBytes(data);

            //create new instance of sha256
            SHA256 sha256 = new SHA256CryptoServiceProvider();
            byte[] hashValue = sha256.ComputeHash(byteArray);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashValue.Length; i++)
            {
                // "x2" writes two lowercase hex digits per byte, so the 32-byte digest gives 64
                // characters, unlike the uppercase output of MD5_16.
                sb.Append(hashValue[i].ToString("x2"));
            }
            return sb.ToString();
        }

        #region

        /// <summary>
        /// 生成url参数 
        /// </summary>
        /// <param name="sArray">待排序字典</param>
        /// <param name="skipField">跳过的字段</param>
        public static string BuildQueryString(IDictionary<string, string> sArray,HashSet<string> skipField)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var item in sArray)
            {
                string key = item.Key;
                // Keys listed in skipField are omitted before the value is checked. For example,
                // skipField {"hmac"} with {amount:"100", hmac:"x"} gives "amount=100".
                if (!skipField.Contains(key))
                {
                    string value = item.Value;
                    if (!(string.IsNullOrWhiteSpace(value)))
                    {
                        stringBuilder.AppendFormat("{0}={1}&", key, value);
                    }
                }
               
            }

            string result = stringBuilder.ToString();
            result = result.TrimEnd('&');

            return result;
        }
        /// <summary>
        /// 生成url参数 
        /// </summary>
        /// <param name="sArray">待排序字典</param>
        /// <param name="skipField">跳过的字段</param>
        public static string BuildQueryString(IDictionary<string, string> sArray, HashSet<string> skipField,bool emptyStrBuild)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var item in sArray)
            {
                string key = item.Key;
                if (!skipField.Contains(key))
                {
                    string value = item.Value;
                    // When true, only null values are skipped, so "" gives "key=" and " " gives
                    // "key= ". When false, this behaves like the two-argument overload.
                    if (emptyStrBuild)//包含空白字符
                    {
                        if (value != null)
                            stringBuilder.AppendFormat("{0}={1}&", key, value);
                    }
                    else
                    {
                        if (!(string.IsNullOrWhiteSpace(value)))
                        {
                            stringBuilder.AppendFormat("{0}={1}&", key, value);
                        }
                    }
                       

                }

            }

            string result = stringBuilder.ToString();
            result = result.TrimEnd('&');

            return result;
        }

        #endregion


    }

}
