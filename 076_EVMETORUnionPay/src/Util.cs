/*
 * Static helpers with no shared state. They pad or truncate text to fixed widths; some variants
 * reserve the last position for a '\0' terminator, and one measures width in encoded bytes. Others
 * read key=value settings from a file beside the application, find the host's first IPv4 address
 * and hex-encode bytes. The rest create objects and invoke methods by name through reflection, or
 * classify a payment code by its first two characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace EVMETOR.UnionPay
{
    public class Util
    {
        /// <summary>
        /// 字符串填充
        /// </summary>
        /// <param name="str">被填充的字符串</param>
        /// <param name="len">填充后的长度</param>
        /// <param name="ch">填充字符</param>
        /// <param name="isLeft">左侧填充</param>
        /// <returns></returns>
        public static string fun(string str, int len, char ch, Boolean isLeft=true)
        {
            // Left padding keeps the tail of overlong text and right padding keeps its head.
            // Either way the result is exactly len characters: fun("12345", 3, '0') gives "345",
            // and fun("7", 3, '0') gives "007".
            if (isLeft)
            {
                if (str.Length >= len)
                    return str.Substring(str.Length - len, len);
                return str.PadLeft(len, ch);
            }
            else
            {
                // Right mode: fun("12345", 3, '0', false) gives "123", and fun("7", 3, '0', false)
                // gives "700".
                if (str.Length >= len)
                    return str.Substring(0, len);
                return str.PadRight(len, ch);
            }
        }

        /// <summary>
        /// 字符串填充
        /// </summary>
        /// <param name="str">被填充的字符串</param>
        /// <param name="len">填充后的长度</param>
        /// <param name="ch">填充字符</param>
        /// <param name="isLeft">左侧填充</param>
        /// <returns></returns>
        public static char[] funChar(string str, int len,char ch, Boolean isLeft = true)
        {
            // The array always holds exactly len characters, because it is built from the
            // fixed-width string.
            return fun(str, len, ch, isLeft).ToCharArray();
        }

        /// <summary>
        /// 字符串填充
        /// </summary>
        /// <param name="str">被填充的字符串</param>
        /// <param name="len">填充后的长度</param>
        /// <param name="ch">填充字符</param>
        /// <param name="isLeft">左侧填充</param>
        /// <returns></returns>
        public static char[] funEOC(string str, int len, char ch = ' ', Boolean isLeft = true)
        {
            // Only len-1 characters carry text, and the last slot holds '\0'. With the default
            // space, funEOC("abc", 5) gives " abc\0" and funEOC("abcdef", 5) gives "cdef\0". A len
            // of 0 makes the Substring length negative and throws, so len must be at least 1.
            string tmp = "";
            if (isLeft)
            {
                if (str.Length >= len - 1)
                  tmp= str.Substring(str.Length - len+1, len-1);
                else
                    tmp= str.PadLeft(len-1, ch);
            }
            else
            {
                if (str.Length >= len-1)
                   tmp= str.Substring(0, len-1);
                else
                    tmp= str.PadRight(len-1, ch);
            }

            // Appending the terminator brings the array to exactly len characters.
            tmp = tmp + '\0';
            return tmp.ToCharArray();
        }

        /// <summary>
        /// 字符串填充
        /// </summary>
        /// <param name="str">被填充的字符串</param>
        /// <param name="len">填充后的长度</param>
        /// <param name="ch">填充字符</param>
        /// <param name="isLeft">左侧填充</param>
        /// <returns></returns>
        public static char[] funEOC_2(string str, int len, char ch = ' ', Boolean isLeft = true)
        {
            string tmp = "";
            // Width is counted in Encoding.Default bytes rather than characters, so multibyte text
            // takes more of the field. For example, with len 8 and two characters that encode to 4
            // bytes, i is 4 and the pad target is 8-1-4+2 = 5 characters. That gives three
            // single-byte pad characters plus the text, 7 bytes.
            int i = System.Text.Encoding.Default.GetBytes(str).Length;
            if (isLeft)
            {
                // Characters are dropped from the start until the text fits in len-1 bytes.
                if (i >= len - 1)
                {
                    tmp = str;
                    // When the byte count already equals len-1, the loop does not run and the text
                    // is kept whole.
                    while (System.Text.Encoding.Default.GetByteCount(tmp) > len - 1)
                        tmp = tmp.Substring(1);
                }
                else
                    tmp = str.PadLeft(len - 1 - i + str.Length, ch);
            }
            else
            {
                if (i >= len - 1)
                {
                    tmp = str;
                    // Removing a multibyte character can leave fewer than len-1 bytes, and no
                    // padding is added afterwards. The byte width can therefore come out short.
                    while (System.Text.Encoding.Default.GetByteCount(tmp) > len - 1)
                        tmp = tmp.Substring(0, tmp.Length - 1);
                }
                else
                    tmp = str.PadRight(len - 1 - i + str.Length, ch);
            }

            // The array length is the character count plus one, which equals len only when every
            // character encodes to one byte.
            tmp = tmp + '\0';
            return tmp.ToCharArray();
        }

        /// <summary>
        /// 字符串填充 此方法 末位是 重载方法 的符号位
        /// </summary>
        /// <param name="str">被填充的字符串</param>
        /// <param name="len">填充后的长度</param>
        /// <param name="ch">填充字符</param>
        /// <param name="isLeft">左侧填充</param>
        /// <returns></returns>
        public static string fun(int len, string str, char ch = ' ', Boolean isLeft = true)
        {
            // Swapping the first two parameters is what separates this overload from fun(string,
            // int, ...). It applies the same len-1 fitting as funEOC but returns a string, so
            // fun(4, "ab") gives " ab\0".
            string tmp = "";
            if (isLeft)
            {
                if (str.Length >= len - 1)
                    tmp = str.Substring(str.Length - len + 1, len - 1);
                else
                    tmp = str.PadLeft(len - 1, ch);
            }
            else
            {
                if (str.Length >= len - 1)
                    tmp = str.Substring(0, len - 1);
                else
                    tmp = str.PadRight(len - 1, ch);
            }
            // tmp always has len-1 characters here, so PadRight adds exactly one '\0'.
            return tmp.PadRight(len, '\0');
        }

        /// <summary>
        /// Builds the string one space at a time. A zero or negative count returns "".
        /// </summary>
        public static string Space(int count)
        {
            string space = "";
            for (int i = 0; i < count; i++)
            {
                space +=" ";
            }
            return space;
        }

        public static string Space2(int count)
        {
            // PadLeft throws for a negative count, so unlike Space this needs count of 0 or more.
            string tmp = string.Empty.PadLeft(count, ' ');
            return tmp;
        }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <param name="FileName">配置文件名</param> 
        /// <returns>返回读取的dictionary</returns>
        public static Dictionary<string, string> loadCfg(string FileName)
        {
            // GetDirectoryName drops everything after the last separator. With a base path that
            // ends in a separator, the file is looked up in the base directory itself.
            string AppPath = Path.GetDirectoryName(AppDomain.CurrentDomain.SetupInformation.ApplicationBase) + "\\" + FileName;

            Dictionary<string, string> dictionaryCfg = new Dictionary<string, string>();

            // A missing file is not caught here: the exception from opening the reader reaches the
            // caller.
            using (StreamReader reader = new StreamReader(AppPath))
            {
                while (reader.Peek() >= 0)
                {
                    string line = reader.ReadLine();
                    // Lines beginning with '#' are comments, and lines without '=' are skipped.
                    if (line.StartsWith("#") == false)
                    {
                        int indexOfEqual = line.IndexOf("=");
                        if (indexOfEqual < 0)
                            continue;
                        // The split is at the first '=', so values may contain '='. Neither part
                        // is trimmed: "a = b=c" gives key "a " and value " b=c".
                        string key = line.Substring(0, indexOfEqual);
                        string val = line.Substring(indexOfEqual + 1, line.Length - (indexOfEqual + 1));

                        // The first occurrence of a key wins, and keys with an empty value are
                        // left out, so callers find no entry for them.
                        if (!dictionaryCfg.ContainsKey(key) && !string.IsNullOrEmpty(val))
                            dictionaryCfg.Add(key, val);
                    }
                }
            }
            return dictionaryCfg;
        }

        /// <summary>
        /// 获取本机IP
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIP()
        {
            string myIP=string.Empty;
            try
            {
                string hostName = Dns.GetHostName();
                IPAddress[] ipAddress = Dns.GetHostAddresses(hostName);
                for (int i = 0; i < ipAddress.Length; i++)
                {
                    if (ipAddress[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        myIP = ipAddress[i].ToString();
                        break;
                    }
                }
            }
            catch
            { }
            if (!string.IsNullOrEmpty(myIP))
            {
                return myIP;
            }
            else
            {
                return "127.0.0.1";
            }
        }

        /// <summary>
        /// 把字节类型的数组转成字符串
        /// </summary>
        /// <param name="bytes">字节数组</param>
        public static string ToHexString(byte[] bytes)
        {
            string hexString = string.Empty;
            // Null input gives "". Each byte becomes two uppercase digits, so {0x0A, 0xFF} gives
            // "0AFF".
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();

                for (int i = 0; i < bytes.Length; i++)
                {
                    // 将字节数据转换为对应的十六进制字符
                    strB.Append(bytes[i].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }


        /// <summary>
        /// 将assemblyFile dll 文件中的对象转换成Object
        /// </summary>
        /// <param name="assemblyFile"> dll 路径</param>
        /// <param name="typeName">全路径名</param>
        /// <returns>Object也就是要转换的对象</returns>
        public static Object GetObjectByAssembly(string assemblyFile, string typeName)
        {
            // CreateInstance needs a public parameterless constructor and returns null when
            // typeName is not found in the loaded assembly.
            Assembly assObj = Assembly.LoadFrom(assemblyFile);
            Object obj = assObj.CreateInstance(typeName);
            return obj;
        }

        /// <summary>
        /// 通过type获得object
        /// </summary>
        /// <param name="fullName">类的全称，包括命名空间</param>
        /// <param name="assemblyName">程序集的名称</param>
        /// <returns>源对象</returns>
        public static Object GetObjectByType(string fullName, string assemblyName)
        {
            // Builds an assembly-qualified name such as "Namespace.Type,AssemblyName". Passing
            // true lets Activator use a non-public parameterless constructor. If the type cannot
            // be resolved, GetType yields null and CreateInstance throws.
            string namef = fullName + "," + assemblyName;
            Type type = Type.GetType(namef);
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// 调用方法
        /// </summary>
        /// <param name="ob">对象</param>
        /// <param name="MethodName">调取方法名</param>
        /// <param name="parameters">函数参数</param>
        /// <returns>返回调用的方法返回的对象</returns>
        public static Object Invoke(Object ob, string MethodName, Object[] parameters)
        {
            Type t = ob.GetType();
            // GetMethod by name only finds public methods. It throws when the name is overloaded,
            // and it yields null when no such method exists.
            MethodInfo methodInfo = t.GetMethod(MethodName);
            return methodInfo.Invoke(ob, parameters);
        }


        /// <summary>
        /// 获取程序集中某类型的调用方法
        /// </summary>
        /// <param name="assemblyFile">程序集文件</param>
        /// <param name="typeName">类型名称（命名空间全路径）</param>
        /// <param name="MethodName">方法名称</param>
        /// <param name="parameters">方法参数</param>
        /// <returns></returns>
        public static Object Invoke(string assemblyFile,string typeName,string MethodName, Object[] parameters)
        {
            // Every call loads the assembly and builds a fresh instance, so no object state
            // carries over between calls. A type name that is not found leaves ob null and the
            // next line throws.
            Assembly assObj = Assembly.LoadFrom(assemblyFile);
            Object ob = assObj.CreateInstance(typeName);
            Type t = ob.GetType();
            MethodInfo methodInfo = t.GetMethod(MethodName);
            return methodInfo.Invoke(ob, parameters);
        }

        /// <summary>
        /// 进行支付类型转换
        /// </summary>
        /// <param name="payCode"></param>
        /// <returns></returns>
        public static string confirmPayType(string payCode)
        {
            string convertStr = string.Empty;
            // Null or empty codes give "".
            if ((!string.IsNullOrEmpty(payCode))&&(!(payCode == "")))
            {
                // Classifies a payment code by its first two digits; a one-character code matches
                // no prefix. Prefixes 25–30, 10–19, 62 and 01 map to four schemes, and anything
                // else maps to an empty string.
                string prefix = payCode.Length < 2 ? payCode : payCode.Substring(0, 2);
                // For example, "134567" has prefix "13", misses this branch and returns "微信" from
                // the next one, while "6" alone is its own prefix and falls to the final else.
                if (prefix == "25" || prefix == "26" || prefix == "27" || prefix == "28" || prefix == "29" || prefix == "30")
                {
                    convertStr = "支付宝";
                }
                else if (prefix == "10" || prefix == "11" || prefix == "12" || prefix == "13" || prefix == "14" || prefix == "15" || prefix == "16" || prefix == "17" || prefix == "18" || prefix == "19")
                {
                    convertStr = "微信";
                }
                else if(prefix=="62")
                {
                    convertStr = "银联码";
                }
                else if(prefix=="01")
                {
                    convertStr = "数字人民币";
                }
                else
                {
                    convertStr = "";
                }
            }
            else
            {
                convertStr = "";
            }
            return convertStr;
        }
    }
}
