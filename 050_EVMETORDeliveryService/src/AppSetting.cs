/*
 * Holds process-wide settings as static members and provides helpers for JSON conversion with
 * DataContractJsonSerializer, for reading and writing child elements of the root of the XML file
 * at ConfigFile, and for looking up a branch server port in a SQL Server table. SaveSetting and
 * GetSetting reload the file on every call, share ExistsConfig to find a root child by name, and
 * need ConfigFile set first. ObjectToJsonString passes serializer output through
 * GetDatetimeString2 to rewrite date literals. InitNORVANIXClientPort needs ConnectionString and
 * ProductName set before it runs.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using System.Data;
using EVMETOR.Core.Data;
using System.Text.RegularExpressions;


namespace EVMETOR.DeliveryService
{
    public static class AppSetting
    {
        public static Dictionary<string, string[]> DicProducts = new Dictionary<string, string[]>();

        /// <summary>
        /// Starts with the same value that InitNORVANIXClientPort returns as its fallback.
        /// </summary>
        public static string BranchServerPort = "8188";
        /// <summary>
        /// 客户端版本
        /// </summary>
        public static string ClientVersion { get; set; }

        public static String ClientId { get; set; }

        /// <summary>
        /// 应用环境 0:正式站点;1:外网站点;2:开发环境
        /// </summary>
        public static int ApplictionEnvironment { get; set; }

        /// <summary>
        /// 客户端包含的产品类型
        /// </summary>
        public static string BusinessTypeStr { get; set; }

        /// <summary>
        /// 配置文件所在位置
        /// </summary>
        public static string ConfigFile { get; set; }

        /// <summary>
        /// 数据连接配置
        /// </summary>
        public static string ConnectionString { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public static string ProductName { get; set; }

        /// <summary>
        /// 数据库服务器端口
        /// </summary>
        public static string DbServer { set; get; }
        /// <summary>
        /// 数据库
        /// </summary>
        public static string DbName { set; get; }
        /// <summary>
        /// 数据库用户名
        /// </summary>
        public static string DbUser { set; get; }
        /// <summary>
        /// 数据库密码
        /// </summary>
        public static string DbPass { set; get; }
        /// <summary>
        /// 服务端口
        /// </summary>
        public static int ServerPort { get; set; }
        /// <summary>
        /// 应用系统授权码
        /// </summary>
        public static string AppAuthToken { set; get; }
        /// <summary>
        /// 服务名称
        /// </summary>
        public static string WebServiceName { get; set; }
        /// <summary>
        /// 互联网外卖类型
        /// </summary>
        public static string TakeawayType { get; set; }
        /// <summary>
        /// 集成数据库类型 1为SYBASE 2为MySQL 0为SQLSERVER
        /// </summary>
        public static string DbType { get; set; }
        /// <summary>
        /// 门店客户端类型
        /// </summary>
        public static string MTType { get; set; }

        public static string DeveloperId { get; set; }

        public static string ePoiId { get; set; }

        public static string ELM_Consumer_Key { get; set; }

        public static string ELM_Consumer_Secret { get; set; }

        public static string ELM_Restaurant_Id { get; set; }

        public static string BD_Consumer_Key { get; set; }

        public static string BD_Consumer_Secret { get; set; }

        public static string SignKey = "YOUR_SIGN_KEY";
        /// <summary>
        /// 把集合转变为Json字符串
        /// </summary>
        public static string ObjectToJson(object obj)
        {

            // The serializer is built from the runtime type of obj, so obj must not be null and
            // its type must be serializable by DataContractJsonSerializer.
            System.Runtime.Serialization.Json.DataContractJsonSerializer serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(obj.GetType());
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                byte[] data = new byte[ms.Length];
                // Rewinding is required because WriteObject leaves the position at the end, and
                // reading from there would copy nothing into data.
                ms.Position = 0;
                ms.Read(data, 0, (int)ms.Length);
                return System.Text.Encoding.UTF8.GetString(data);
            }
        }


        /// <summary>
        /// Json字符串转为对象
        /// </summary>
        public static object JsonToObject(string jsonString, object obj)
        {
            //实例化DataContractJsonSerializer对象，需要待序列化的对象类型
            System.Runtime.Serialization.Json.DataContractJsonSerializer serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(obj.GetType());
            //把Json传入内存流中
            System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(jsonString));
            // 使用ReadObject方法反序列化成对象
            return serializer.ReadObject(ms);
        }


        /// <summary>
        /// Only direct children of the root are checked, so a nested element with the same name is
        /// not found.
        /// </summary>
        static bool ExistsConfig(string configName, System.Xml.Linq.XDocument xDoc)
        {
            System.Xml.Linq.XElement element = xDoc.Root.Element(configName);
            if (element == null) return false;
            return true;
        }

        /// <summary>
        /// 把对象序列为标准Json字符串
        /// </summary>
        public static string ObjectToJsonString(Object obj)
        {
            // A null input yields an empty string rather than the JSON literal null.
            if (obj == null)
            {
                return "";
            }

            System.Runtime.Serialization.Json.DataContractJsonSerializer ds = new System.Runtime.Serialization.Json.DataContractJsonSerializer(obj.GetType());
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                ds.WriteObject(stream, obj);
                stream.Flush();
                // ToArray returns the whole buffer whatever the current position, so no rewind is
                // needed here.
                string result = Encoding.UTF8.GetString(stream.ToArray(), 0, (int)stream.Length);

                MatchEvaluator me = new MatchEvaluator(GetDatetimeString2);
                // Matches the escaped form \/Date(ms)\/ with digits only, so a literal with a sign
                // or a time zone suffix such as +0800 is left unchanged.
                Regex regex = new Regex(@"\\/Date\(\d+\)\\/");

                result = regex.Replace(result, me);
                // Removes every remaining backslash anywhere in the text, not only in date
                // literals; for example an escaped \/ becomes /.
                result = result.Replace(@"\", "");


                return result;
            }
        }
        /// <summary>
        /// Strips the \/Date( and )\/ wrapper, parses the milliseconds, adds them to 1970-01-01 and
        /// formats the result. For example, 86400000 gives 1970-01-02 00:00, which ToUniversalTime
        /// then shifts by the machine's local offset. If parsing fails, an empty string replaces
        /// the match.
        /// </summary>
        private static string GetDatetimeString2(Match m)
        {
            string sss = "";
            try
            {
                string tt = "";
                tt = m.Groups[0].Value;
                tt = tt.Replace(@"\/Date(", "");
                tt = tt.Replace(@")\/", "");
                System.DateTime time = new System.DateTime(1970, 1, 1);
                time = time.AddMilliseconds(long.Parse(tt));
                time = time.ToUniversalTime();
                sss = time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch { }
            return sss;
        }


        /// <summary>
        /// 在默认配置文件中保存配置
        /// </summary>
        public static void SaveSetting(string configName, string value)
        {
            // Loads the whole file on each call, and throws if ConfigFile is missing or is not
            // well-formed XML.
            System.Xml.Linq.XDocument xDoc = System.Xml.Linq.XDocument.Load(ConfigFile);
            if (ExistsConfig(configName, xDoc))
            {
                // Only the first element with this name under the root is updated.
                xDoc.Root.Element(configName).SetValue(value);
            }
            else
            {
                // A new key is appended as the last child of the root.
                System.Xml.Linq.XElement element = new System.Xml.Linq.XElement(configName) { Value = value };
                xDoc.Root.Add(element);
            }
            // Writes the whole document back, replacing the file's previous contents.
            xDoc.Save(ConfigFile);
        }

        /// <summary>
        /// 读取配置文件中某一节点的数据
        /// </summary>
        public static string GetSetting(string configName)
        {
            // A null configName throws here, and a name of only whitespace returns empty without
            // loading the file.
            if (string.IsNullOrEmpty(configName.ToString().Trim()))
            {
                return string.Empty;
            }

            System.Xml.Linq.XDocument xDoc = System.Xml.Linq.XDocument.Load(ConfigFile);
            if (!ExistsConfig(configName, xDoc))
            {
                // A missing element and an empty element both give an empty string, so callers
                // cannot tell them apart.
                return string.Empty;
            }

            return xDoc.Root.Element(configName).Value;
        }

        /// <summary>
        /// 初始化清洗餐品门店端口
        /// </summary>
        public static string InitNORVANIXClientPort()
        {
            string strResult = "8188";
            try
            {
                MsSqlHelper msh = new MsSqlHelper(ConnectionString);

                // top 1 takes a single row, so only one value is read even if the parameter
                // appears more than once.
                string strSQL = @"select top 1 vch_value from selrofen_sys_parameter where vch_parameter='MobileManagerBranchServerPort'";

                // The query runs only when the lowercased product name contains a specific product
                // marker; otherwise the default port is returned.
                if (ProductName.ToLower().Contains("星食客"))
                {
                    object objValue = msh.ExecuteQueryAsSingle(strSQL, CommandType.Text, null);
                    // No matching row leaves the default in place.
                    if (objValue != null)
                    {
                        strResult = objValue.ToString();
                    }
                }
            }
            catch
            {
            }
            // Any exception, such as a null ProductName or a failed connection, is swallowed, and
            // the default "8188" is returned.
            return strResult;

        }

    }
}
