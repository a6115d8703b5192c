/*
 * Static helpers: an HTTP call that unwraps a quoted JSON reply, DataContractJsonSerializer
 * wrappers, Base64 helpers, block-wise RSA with keys in XML form, host parsing from a connection
 * string, and WinForms focus and thread helpers. The JSON helpers treat dates differently.
 * ObjectToJsonString and JsonSerializer rewrite /Date(ms)/ tokens after serializing,
 * JsonDeserialize does so before reading, JsonDateChanged cleans text already received, and ToJson
 * and FromJson leave dates alone. WebRequestToJsonString feeds serialized text to RsaEncryptStr,
 * whose block layout RSADecrypt reverses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Net;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Runtime.Serialization.Json;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using EVMETOR.Middleware.Models.Sys;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// 共通方法
    /// </summary>
    public static class CommFunc
    {

        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        /// <summary>
        /// Sends argument as the body for any method except GET, which sends none. It returns the
        /// UTF-8 reply with its backslashes and one outer pair of quotes removed, so a JSON reply
        /// wrapped as a quoted, escaped string comes back as plain JSON.
        /// </summary>
        public static string InovkeQuery(string argument, string url, string method)
        {
            string args = argument;

            // 转换输入参数的编码类型，获取bytep[]数组
            byte[] MyData = System.Text.Encoding.UTF8.GetBytes(args);
            // 初始化HttpWebRequest对象

            string requestUrl = string.Format(url);

            // requestUrl came from string.Format with no arguments, so any brace in url must be
            // doubled or that call throws FormatException.
            HttpWebRequest Http = WebRequest.Create(requestUrl) as HttpWebRequest;
            // 设置HTTP请求使用的方法
            Http.Method = method;
            Http.KeepAlive = true;
            // This header is literally named ContentLength and is separate from the standard
            // Content-Length header.
            Http.Headers.Add("ContentLength", MyData.Length.ToString());

            if (method.ToLower() == "get")
            {
                Http.ContentType = "application/text";
            }
            else
            {
                Http.ContentType = "application/text";
                // 初始化写入流，准备发送参数
                Stream newStream = Http.GetRequestStream();
                // Disposing the writer closes the request stream before GetResponse is called; the
                // writer's default encoding is UTF-8, matching the byte count in MyData.
                using (StreamWriter sw = new StreamWriter(newStream))
                {
                    sw.Write(args);
                }
            }
            // 初始化HttpWebResponse对象,得到HTTP回复  
            HttpWebResponse response = Http.GetResponse() as HttpWebResponse;
            Stream s = response.GetResponseStream();
            string result = "";
            using (StreamReader sr = new StreamReader(s, Encoding.UTF8))
            {
                result = sr.ReadToEnd();
            }
            // Example: a reply of "{\"a\":1}" becomes "{"a":1}" once the backslashes are gone and
            // {"a":1} once the quotes are trimmed. Every backslash is removed, including those
            // inside string values.
            result = result.Replace("\\", "");
            if (result.StartsWith("\""))
            {
                result = result.Substring(1);
            }
            if (result.EndsWith("\""))
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }

        public static SysSettingModel.CashierSettingModel GetCashierSetting(string clientNo)
        {
            return SysSettingModel.CashierSettingModel.GetCashierSetting(clientNo);
        }

        public static SysSettingModel.OrderDishSettingModel GetOrderDishSetting(string clientNo)
        {
            return null;
        }

        public static SysSettingModel.BillSettingModel GetBillSetting(string clientNo)
        {
            return null;
        }

        /// <summary>
        /// Json字符串 转换为  实体对象
        /// </summary>
        /// <param name="jsonString">JSON字符串</param>
        /// <param name="obj">Json字符串 转换为  实体对象</param>
        /// <returns>Json字符串 转换为  实体对象</returns>
        public static object JsonToObject(string jsonString, object obj)
        {
            // obj only supplies the runtime type and must not be null; a new instance is
            // deserialized and returned, and obj itself is not filled in.
            System.Runtime.Serialization.Json.DataContractJsonSerializer serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(obj.GetType());
            MemoryStream mStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            return serializer.ReadObject(mStream);
        }



        /// <summary>
        /// 实体类DataContract JSON序列化成string
        /// </summary>
        public static string ObjectToJsonString(object obj)
        {
            if (obj == null) return "";
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                ms.Flush();
                string json = Encoding.UTF8.GetString(ms.ToArray(), 0, (int)ms.Length);

                // The serializer writes DateTime values as \/Date(ms)\/ tokens. This pattern
                // matches only the form without a time-zone offset, and the replacement stays
                // inside the existing quotes.
                MatchEvaluator datetimeConverter = new MatchEvaluator(GetDatetimeString2);
                string p = @"\\/Date\(\d+\)\\/";
                Regex reg = new Regex(p);

                json = reg.Replace(json, datetimeConverter);

                // Removing every backslash turns escaped slashes, including those in offset date
                // tokens the pattern skipped, into plain /, and it also strips escape backslashes
                // inside string values.
                json = json.Replace(@"\", "");
                return json;
            }
        }


        /// <summary>
        /// Turns a matched \/Date(ms)\/ into yyyy-MM-dd HH:mm:ss. The milliseconds are added to
        /// 1970-01-01 of unspecified kind, which ToUniversalTime treats as local time and shifts to
        /// UTC. If parsing fails, the token becomes an empty string.
        /// </summary>
        private static string GetDatetimeString2(Match m)
        {
            string result = "";
            try
            {
                string longStr = m.Groups[0].Value;
                longStr = longStr.Replace(@"\/Date(", "");
                longStr = longStr.Replace(@")\/", "");
                DateTime dt = new DateTime(1970, 1, 1);
                dt = dt.AddMilliseconds(long.Parse(longStr));
                dt = dt.ToUniversalTime();
                result = dt.ToString("yyyy-MM-dd HH:mm:ss");

            }
            catch { }
            return result;
        }

        /// <summary>
        /// JSON序列化
        /// </summary>
        public static string JsonSerializer<T>(T t)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream();
            ser.WriteObject(ms, t);
            string jsonString = Encoding.UTF8.GetString(ms.ToArray());
            ms.Close();
            // This pattern requires a +hhmm offset, so only offset tokens are rewritten. Tokens
            // with no offset or a negative offset stay as \/Date(...)\/, and other backslashes are
            // kept.
            string p = @"\\/Date\((\d+)\+\d+\)\\/";
            MatchEvaluator matchEvaluator = new MatchEvaluator(ConvertJsonDateToDateString);
            Regex reg = new Regex(p);
            jsonString = reg.Replace(jsonString, matchEvaluator);
            return jsonString;
        }
        /// <summary>
        /// JSON反序列化
        /// </summary>
        public static T JsonDeserialize<T>(string jsonString)
        {
            // Offset-free \/Date(ms)\/ tokens become a local yyyy-MM-dd string before the JSON is
            // read, so the time of day is dropped and the target member receives plain text
            // instead of a date token. Tokens with an offset pass through untouched.
            string p = @"\\/Date\((\d+)\)\\/";
            MatchEvaluator matchEvaluator = new MatchEvaluator(
                (Match match) =>
                {
                    DateTime dt = new DateTime(1970, 1, 1); //定义一个时间格式
                    dt = dt.AddMilliseconds(long.Parse(match.Groups[1].Value));
                    dt = dt.ToLocalTime();
                    return dt.ToString("yyyy-MM-dd");

                }
            );
            jsonString = Regex.Replace(jsonString, p, matchEvaluator);


            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            T obj = (T)ser.ReadObject(ms);
            return obj;
        }
        //正则替换 私有方法
        private static string ConvertJsonDateToDateString(Match m)
        {
            // Group 1 holds the millisecond count. The +hhmm offset in the match is ignored, and
            // the epoch time, which ToLocalTime treats as UTC because its kind is unspecified, is
            // shifted to local time.
            string result = string.Empty;
            DateTime dt = new DateTime(1970, 1, 1);
            dt = dt.AddMilliseconds(long.Parse(m.Groups[1].Value));
            dt = dt.ToLocalTime();
            result = dt.ToString("yyyy-MM-dd HH:mm:ss");
            return result;
        }

        private static string ConvertDateStringToJsonDate(Match m)
        {
            string result = string.Empty;
            DateTime dt = DateTime.Parse(m.Groups[0].Value);
            dt = dt.ToUniversalTime();
            TimeSpan ts = dt - DateTime.Parse("1970-01-01");
            result = string.Format("\\/Date({0}+0800)\\/", ts.TotalMilliseconds);
            return result;
        }

        /// <summary>
        /// Cleans JSON text that holds unescaped /Date(ms)/ or /Date(ms+hhmm)/ tokens and objects
        /// or arrays wrapped as strings. Dates become local yyyy-MM-dd HH:mm:ss, then any double
        /// quote directly before { or [ or directly after } or ] is removed. Example:
        /// {"a":"{"b":1}"} becomes {"a":{"b":1}}.
        /// </summary>
        public static string JsonDateChanged(string str)
        {
            int istart = 0;
            string original = str;
            if (str.Contains("/Date("))
            {
                while (istart != -1)
                {
                    istart = str.IndexOf("/Date(", istart);
                    if (istart == -1)
                    {
                        break;
                    }
                    // The closing slash is taken as the first / after the token start, so a
                    // backslash before it, as in \/Date(0)\/, leaves text that long.Parse rejects
                    // with FormatException.
                    int iend = str.IndexOf("/", istart + 1);
                    if (iend == -1)
                    {
                        break;
                    }
                    string oldValue = str.Substring(istart, iend - istart + 1);
                    // Split('+') drops a positive offset; a negative offset is not split off, so
                    // long.Parse throws.
                    long dt = long.Parse(oldValue.Replace("/Date(", "").Replace(")/", "").Split('+')[0]);
                    DateTime dtUtc = new DateTime(1970, 1, 1);
                    dtUtc = dtUtc.AddMilliseconds(dt);
                    string newValue = dtUtc.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                    // Replace swaps every copy of this exact token at once, and the scan restarts
                    // at 0 because the string has changed.
                    str = str.Replace(oldValue, newValue);
                    istart = 0;
                }

            }
            istart = 0;
            if (str.Contains("{"))
            {
                while (istart != -1)
                {
                    istart = str.IndexOf("{", istart);
                    // A quote just before the brace is removed and the scan restarts at 0.
                    // Position 0 is skipped because no character can precede it. The same rule
                    // also hits braces that sit inside string values.
                    if (istart > 0)
                    {
                        if (str[istart - 1] == '"')
                        {
                            str = str.Remove(istart - 1, 1);
                            istart = 0;
                        }
                    }
                    if (istart == -1)
                    {
                        break;
                    }
                    istart++;
                }
            }
            istart = 0;
            if (str.Contains("}"))
            {
                while (istart != -1)
                {
                    istart = str.IndexOf("}", istart);
                    // The last character is skipped because no quote can follow it, and reaching
                    // it ends the scan.
                    if (istart > 0 && istart != str.Length - 1)
                    {
                        if (str[istart + 1] == '"')
                        {
                            str = str.Remove(istart + 1, 1);
                            istart = 0;
                        }
                    }
                    if (istart == str.Length - 1 || istart == -1)
                    {
                        break;
                    }
                    istart++;
                }
            }
            istart = 0;
            if (str.Contains("["))
            {
                while (istart != -1)
                {
                    istart = str.IndexOf("[", istart);
                    if (istart > 0)
                    {
                        if (str[istart - 1] == '"')
                        {
                            str = str.Remove(istart - 1, 1);
                            istart = 0;
                        }
                    }
                    if (istart == -1)
                    {
                        break;
                    }
                    istart++;
                }
            }
            istart = 0;
            if (str.Contains("]"))
            {
                while (istart != -1)
                {
                    istart = str.IndexOf("]", istart);
                    if (istart > 0 && istart != str.Length - 1)
                    {
                        if (str[istart + 1] == '"')
                        {
                            str = str.Remove(istart + 1, 1);
                            istart = 0;
                        }
                    }
                    if (istart == str.Length - 1 || istart == -1)
                    {
                        break;
                    }
                    istart++;
                }
            }
            return str;
        }

        /// <summary>
        /// 获取闪付设置
        /// </summary>
        /// <returns></returns>
        public static SysSettingModel.MobilePaySettingModel GetMobilePaySetting(string serverAddress, string clientNo)
        {
            return null;
        }

        /// <summary>
        /// 清理缓存
        /// </summary>
        public static void ClearMemory()
        {
            // 做垃圾收集并等待它完成
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // 如果是运行的Win2k或WinXP，还要设置进程的工作集   
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // On NT-family Windows, -1 for both limits asks Windows to remove as many pages as
                // it can from the process working set. This lowers physical memory use only; it
                // frees no managed objects.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        /// <summary>
        /// True when DateTime.Parse, using the current culture, accepts the text; null, empty or
        /// unparseable text throws inside the try and yields false.
        /// </summary>
        public static bool IsDate(string strDate)
        {
            try
            {
                DateTime.Parse(strDate);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a Unix timestamp from the epoch start converted to local time: exactly 13
        /// characters are taken as milliseconds and any other length as seconds. A 10-digit string
        /// is therefore seconds. Non-numeric text throws from Convert.ToInt64, and a null string
        /// throws on Length.
        /// </summary>
        public static DateTime ToDateTime(this string timestamp)
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            return timestamp.Length == 13 ? start.AddMilliseconds(Convert.ToInt64(timestamp)) : start.AddSeconds(Convert.ToInt64(timestamp));
        }

        #region 自定义加解密
        public static string Base64Decode(System.Text.Encoding encodeType, string result)
        {
            string decode = string.Empty;
            //指定Base64解码格式    
            byte[] buffer = Convert.FromBase64String(result);
            // FromBase64String runs before the try, so invalid Base64 throws FormatException to
            // the caller; only a failure in decoding the bytes falls back to returning the input
            // unchanged.
            try
            {
                //根据传入的编码格式，把Base64码转成明文  
                decode = encodeType.GetString(buffer);
            }
            catch
            {
                decode = result;
            }

            return decode;
        }

        public static string Base64Encode(Encoding encodeType, string source)
        {
            string encode = string.Empty;
            //根据传入的编码格式，把字符串转成byte[]  
            byte[] bytes = encodeType.GetBytes(source);
            // GetBytes runs outside the try, so a null source throws; the catch covers only
            // Convert.ToBase64String, and on failure the source is returned unchanged.
            try
            {
                //获得64位编码  
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = source;
            }

            return encode;
        }
        

        /// <summary>
        /// Encrypts the UTF-8 text with the embedded public key using PKCS#1 v1.5 padding (fOAEP
        /// false). The block sizes assume a 1024-bit key, where each 128-byte ciphertext carries at
        /// most 117 plaintext bytes. The input is cut into 117-byte chunks, and the ciphertexts are
        /// laid end to end before Base64 encoding.
        /// </summary>
        public static string RsaEncryptStr(string str)
        {
            string PublicKey = @"<RSAKeyValue><Modulus>1C/cjfbf9uhE8Ms8X//sd7t1+0hVylIIGGjWbdjLqFCkjwfMTm7HhmH5Ez5pc9NxKEaENoRXuNif+z+eGfdrGAS7/492Xp5DNoutRelFhiW5GR71+Zx6jVn9RBRQCIuF1mmY2XaFWxnWSSUOOxx1BFmqw9Tz0BH8MZ2Fw00mgGU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            rsa.FromXmlString(PublicKey);

            byte[] data = Encoding.UTF8.GetBytes(str);
            // Example: 250 bytes give ((250+116)/117)*128 = 3*128 = 384 output bytes. Chunks 0 and
            // 1 copy 117 bytes each, and chunk 2 copies 250-234 = 16.
            int bufLen = ((data.Length + 117 - 1) / 117) * 128;
            byte[] bEncrypt = new byte[bufLen];
            Array.Clear(bEncrypt, 0, bEncrypt.Length);
            byte[] bByte;
            int i = 0;
            int iNeedCopyLength = 0;
            for (i = 0; i < bufLen / 128; i++)
            {
                // Each chunk is a fresh, zeroed 117-byte array, so the last chunk is encrypted
                // with trailing zero bytes that RSADecrypt later trims.
                bByte = new byte[117];
                Array.Clear(bByte, 0, bByte.Length);
                if ((117 * (1 + i)) > data.Length) iNeedCopyLength = data.Length - 117 * i;
                else iNeedCopyLength = 117;
                Array.Copy(data, 117 * i, bByte, 0, iNeedCopyLength);
                bByte = rsa.Encrypt(bByte, false);

                Array.Copy(bByte, 0, bEncrypt, 128 * i, bByte.Length);
            }
            return Convert.ToBase64String(bEncrypt);
        }

        /// <summary>
        /// Reverses RsaEncryptStr with the embedded private key. The Base64 input must be a whole
        /// number of 128-byte blocks, or an ApplicationException is thrown. Each block decrypts to
        /// at most 117 bytes, placed at offset 117*i.
        /// </summary>
        public static string RSADecrypt(string content)
        {
            string PrivateKey = @"<RSA_PRIVATE_KEY_XML_PLACEHOLDER>";
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            rsa.FromXmlString(PrivateKey);
            byte[] data = Convert.FromBase64String(content);
            if (data.Length % 128 != 0) throw new ApplicationException("#7789 数据错误!");
            int iBufferLen = data.Length / 128;
            byte[] buffer = new byte[iBufferLen * 117];
            byte[] dataToDecode = new byte[128];
            Array.Clear(buffer, 0, buffer.Length);
            byte[] bByte = null;
            for (int i = 0; i < iBufferLen; i++)
            {
                Array.Clear(dataToDecode, 0, dataToDecode.Length);
                Array.Copy(data, i * 128, dataToDecode, 0, 128);
                bByte = rsa.Decrypt(dataToDecode, false);
                Array.Copy(bByte, 0, buffer, i * 117, bByte.Length);
            }

            // Trailing NUL characters from the zero-padded last chunk are trimmed, and so are any
            // NULs that genuinely ended the original text.
            return Encoding.UTF8.GetString(buffer).TrimEnd('\0');

        }


        /// <summary>
        /// Creates a fresh random 1024-bit key pair on each call. Index 0 holds the XML with
        /// private parameters and index 1 the public part only, in the XML form that FromXmlString
        /// reads.
        /// </summary>
        public static string[] GenerateKeys()
        {
            string[] strout = new string[2];
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);

            strout[0] = rsa.ToXmlString(true);
            strout[1] = rsa.ToXmlString(false);
            return strout;
        }

        /// <summary>
        /// 前面要对密码进行加密
        /// </summary>
        /// <param name="hostIP"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string WebRequestToJsonString(string hostIP, object obj)
        {
            // Serializes obj without rewriting dates, prefixes hostIP in braces, and RSA-encrypts
            // the whole string. Example: hostIP h and JSON {"a":1} give {h}{"a":1}, so the
            // decrypted text is valid JSON only after the braced prefix is cut off. A null obj
            // throws.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                ms.Flush();
                string json = Encoding.UTF8.GetString(ms.ToArray(), 0, (int)ms.Length);
                //将客户端的机器的ip也序列化，服务器端要用
                json = "{" + hostIP + "}" + json;
                json = RsaEncryptStr(json);
                return json;
            }
        }


        /// <summary>
        /// JSON反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sJasonData"></param>
        /// <returns></returns>
        public static T FromJson<T>(this string sJasonData)
        {
            // Plain read with no date rewriting, the counterpart of ToJson; the string must be
            // valid JSON for type T.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(sJasonData)))
            {
                object result = serializer.ReadObject(ms);
                return (T)result;
            }
        }
        #endregion


        /// <summary>
        /// 从数据库连接字符串中取出IP
        /// </summary>
        /// <param name="connStr">数据库连接字符串</param>        
        /// <returns>正确的IP地址</returns>
        public static string GetHostIpFromAddress(string connStr)
        {
            string host = "";
            //从数据库连接字符串中取Ip地址
            if (string.IsNullOrEmpty(host))
            {
                try
                {
                    // Group 1 takes the text after Data Source= up to the first comma, semicolon
                    // or backslash, which drops a port or an instance name. A ';' must follow
                    // somewhere, and Data Source must match exactly in case. A failed match leaves
                    // group 1 empty, which falls through to 127.0.0.1.
                    Regex rg = new Regex("Data Source\\s*=([^,;\\\\]*)[\\S\\s]*;");
                    Match mh = rg.Match(connStr);
                    if (mh != null && mh.Groups.Count > 1)
                    {
                        host = mh.Groups[1].Value.Trim() == "." ? "127.0.0.1" : mh.Groups[1].Value;
                    }
                }
                catch
                { }
            }
            if (string.IsNullOrEmpty(host)) host = "127.0.0.1";

            IPAddress ipAddress;
            string strIP = host;
            // A host that is not an IP literal, such as db01 from Data Source=db01\SQLEXPRESS;, is
            // replaced by 127.0.0.1.
            if (!IPAddress.TryParse(strIP, out ipAddress))
            {
                host = "127.0.0.1";
            }
            return host;
        }


        /// <summary>
        /// JSON序列化(与FromJson同一序列化方式)
        /// </summary>
        public static string ToJson(this object obj)
        {
            // Unlike ObjectToJsonString, dates stay as \/Date(...)\/ tokens and backslashes are
            // kept, so FromJson can read the output back; a null obj throws.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// 窗体中当前有焦点的文本框,没有时为null
        /// </summary>
        public static System.Windows.Forms.TextBox GetFocusTextBox(System.Windows.Forms.Control parent)
        {
            // Depth-first search: a focused TextBox among the direct children wins; otherwise the
            // search descends only into children whose ContainsFocus is true. It returns null when
            // none is found.
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c is System.Windows.Forms.TextBox && c.Focused) return (System.Windows.Forms.TextBox)c;
                if (c.ContainsFocus)
                {
                    System.Windows.Forms.TextBox t = GetFocusTextBox(c);
                    if (t != null) return t;
                }
            }
            return null;
        }

        /// <summary>
        /// 在控件的界面线程上执行
        /// </summary>
        public static void MarshalInvoke(this System.Windows.Forms.Control control, Action action)
        {
            // Invoke runs the action synchronously on the UI thread and blocks the caller until it
            // finishes, passing exceptions back; when no marshaling is needed, the action runs
            // directly.
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
        /// <summary>
        /// 把一组元素加到列表末尾
        /// </summary>
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
        {
            // Items are appended one at a time in enumeration order; duplicates are kept, and the
            // list must allow Add.
            foreach (T item in items)
            {
                list.Add(item);
            }
        }
    }
}
