namespace EVMETOR.Middleware
{
    /// <summary>
    /// 系统运行环境
    /// </summary>
    public class RuntimeEnviroument
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
             
        /// <summary>
        /// 数据目录
        /// </summary>
        public string DataDirectory { get; set; }

        /// <summary>
        /// 备份目录
        /// </summary>
        public string BackupDirectory { get; set; }

        /// <summary>
        /// 日志目录
        /// </summary>
        public string LogDirectory { get; set; }

        /// <summary>
        /// 数据库文件目录
        /// </summary>
        public string DBDirectory { get; set; }

        /// <summary>
        /// 配置文件，绝对路径
        /// </summary>
        public string ConfigFile { get; set; }

        /// <summary>
        /// 配置目录
        /// </summary>
        public string ConfigPath { get; set; }


        /// <summary>
        /// 数据更新文件目录
        /// </summary>
        public string UpdateDirectory { get; set; }


        /// <summary>
        /// 数据更新签名
        /// </summary>
        public string Sign { get; set; }

    }
}
