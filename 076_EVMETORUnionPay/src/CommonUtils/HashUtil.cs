/*
 * HashUtil turns objects and dictionaries into key/value text and computes MD5 digests. ModelToDic
 * flattens an object's public scalar properties into a string dictionary. AsciiDictionary reorders
 * the keys by ordinal comparison, and BuildQueryString or DicToJson renders the pairs in
 * enumeration order. MD5_16 and MD5_Base64 hash the resulting text. None of the methods keep state
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;


namespace CommonUtils
{
    public static class HashUtil
    {

        /// <summary>
        /// 将对象的属性转换为字典类
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="cfgItem"></param>
        /// <returns></returns>
        public static IDictionary<string, string> ModelToDic<T1>(T1 cfgItem)
        {
            IDictionary<string, string> dic = new Dictionary<string, string>();
            var modelInfos = cfgItem.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (var model in modelInfos)
            {
                string name = model.Name;
                var value = model.GetValue(cfgItem, null);
                if (value != null)
                {
                    if (model.PropertyType.IsValueType || model.PropertyType.Name.StartsWith("String"))
                    {
                        if (!string.IsNullOrWhiteSpace(value.ToString()))
                        {
                            dic.Add(name, value.ToString());
                        }
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Applies the same filtering as the generic overload to an untyped object.
        /// </summary>
        public static IDictionary<string, string> ModelToDic(Object cfgItem)
        {
            IDictionary<string, string> dic = new Dictionary<string, string>();
            var modelInfos = cfgItem.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (var model in modelInfos)
            {
                string name = model.Name;
                var value = model.GetValue(cfgItem, null);
                if (value != null)
                {
                    if (model.PropertyType.IsValueType || model.PropertyType.Name.StartsWith("String"))
                    {
                        if (!string.IsNullOrWhiteSpace(value.ToString()))
                        {
                            dic.Add(name, value.ToString());
                        }
                    }
                }
            }
            return dic;
        }


        /// <summary>
        /// 将字典数据按键值对输出
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static string DicToJson(IDictionary<string, string> dic)
        {
            StringBuilder json = new StringBuilder();
            json.Append("{");
            foreach (var item in dic)
            {
                json.AppendFormat("\"{0}\":\"{1}\",", JsonEscape(item.Key), JsonEscape(item.Value));
            }
            var jsonString = json.ToString();
            // Each pair ends with a comma and each value ends with a quote, so trimming removes
            // exactly the one trailing separator.
            jsonString = jsonString.TrimEnd(',');
            jsonString += "}";
            return jsonString;
        }

        private static string JsonEscape(string s)
        {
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
        /// 进行字典排序
        /// </summary>
        /// <param name="sArray"></param>
        /// <returns></returns>
        public static IDictionary<string, string> AsciiDictionary(IDictionary<string, string> sArray)
        {
            IDictionary<string, string> ret = new Dictionary<string, string>();
            string[] arrKeys = sArray.Keys.ToArray();
            Array.Sort(arrKeys, string.CompareOrdinal);//排序需要引入System命名空间
            foreach (string key in arrKeys)
            {
                string value = sArray[key];
                ret.Add(key, value);
            }

            return ret;
        }

        /// <summary>
        /// 进行Md5加密，输出十六进制字符串
        /// </summary>
        /// <param name="encypStr"></param>
        /// <returns></returns>
        public static string MD5_16(string encypStr)
        {
            string retStr;
            MD5CryptoServiceProvider m5 = new MD5CryptoServiceProvider();

            byte[] inputBye;
            byte[] outputBye;

            //把字符串转化为字节数组．
            try
            {
                inputBye = Encoding.GetEncoding("UTF-8").GetBytes(encypStr);
            }
            catch (Exception ex)
            {
                inputBye = Encoding.GetEncoding("GB2312").GetBytes(encypStr);
                Console.WriteLine(ex);
            }
            outputBye = m5.ComputeHash(inputBye);
            retStr = BitConverter.ToString(outputBye);
            retStr = retStr.Replace("-", "");
            return retStr;
        }

        /// <summary>
        /// 键值对拼接为urlencode样式数据
        /// </summary>
        /// <param name="sArray"></param>
        /// <returns></returns>
        public static string BuildQueryString(IDictionary<string, string> sArray)
        {
            StringBuilder sbuff = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in sArray)
            {
                string k = kv.Key;
                string v = kv.Value;
                if (!string.IsNullOrWhiteSpace(v))
                {
                    sbuff.AppendFormat("{0}={1}&", k, v);
                }
            }
            var retStr = sbuff.ToString();
            retStr = retStr.TrimEnd('&');
            return retStr;
        }


        /// <summary>
        /// 将两个字典合并
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static IDictionary<string, string> MergeDictionary(IDictionary<string, string> first, IDictionary<string, string> second)
        {
            var ret = new Dictionary<string, string>();
            foreach (var item in first)
            {
                if (!ret.ContainsKey(item.Key))
                {
                    ret.Add(item.Key, item.Value);
                }
            }

            foreach (var item in second)
            {
                if (!ret.ContainsKey(item.Key))
                {
                    ret.Add(item.Key, item.Value);
                }
            }
            return ret;
        }

        /// <summary>
        /// 进行Md5加密，输出Base64编码的字符串
        /// </summary>
        /// <param name="encypStr"></param>
        /// <returns></returns>
        public static string MD5_Base64(string encypStr)
        {
            string retStr;
            MD5CryptoServiceProvider m5 = new MD5CryptoServiceProvider();

            byte[] inputBye;
            byte[] outputBye;

            //把字符串转化为字节数组．
            try
            {
                inputBye = Encoding.GetEncoding("UTF-8").GetBytes(encypStr);
            }
            catch (Exception ex)
            {
                inputBye = Encoding.GetEncoding("GB2312").GetBytes(encypStr);
                Console.WriteLine(ex);
            }
            outputBye = m5.ComputeHash(inputBye);
            retStr = Convert.ToBase64String(outputBye);
            return retStr;
        }
    }
}
