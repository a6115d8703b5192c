using System;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Serialization;

namespace EVMETOR.DataImport
{
    /// <summary>
    /// 导入工具的设置:目标数据库的连接字符串和产品,保存在程序目录的 DataImport.xml
    /// </summary>
    public class Config
    {
        private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataImport.xml");

        /// <summary>
        /// 读取保存的设置(没有设置文件时为空)
        /// </summary>
        public Config()
        {
            if (File.Exists(FilePath))
            {
                using (var stream = File.OpenRead(FilePath))
                {
                    var saved = (ConfigFile)new XmlSerializer(typeof(ConfigFile)).Deserialize(stream);
                    DbConnectionString = saved.DbConnectionString;
                    ProductName = saved.ProductName;
                }
            }
        }

        public string DbConnectionString { get; set; }

        public string ProductName { get; set; }

        /// <summary>
        /// 能否用连接字符串连上数据库
        /// </summary>
        public bool CheckConnection(string connectionString)
        {
            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "");
                return false;
            }
        }

        /// <summary>
        /// 把设置写入设置文件
        /// </summary>
        public void SaveConfig()
        {
            using (var stream = File.Create(FilePath))
            {
                new XmlSerializer(typeof(ConfigFile)).Serialize(stream, new ConfigFile { DbConnectionString = DbConnectionString, ProductName = ProductName });
            }
        }

        public class ConfigFile
        {
            public string DbConnectionString { get; set; }

            public string ProductName { get; set; }
        }
    }
}
