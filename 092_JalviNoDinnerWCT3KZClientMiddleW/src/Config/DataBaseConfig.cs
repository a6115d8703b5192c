/*
 * Database settings passed in by the caller, turned into a SQL Server connection string.
 */
using System;

namespace JalviNo.Dinner.WCT3.KZClientMiddleWare.Config
{
    /// <summary>
    /// 微店客传递过来的数据库配置
    /// </summary>
    [Serializable]
    public class DataBaseConfig
    {
        public string DataSource { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public string InitialCatalog { get; set; }
        /// <summary>
        /// 配置项变动,  原来是 02:gw(新  03: xn)
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 得到连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString()
        {
            // Values are inserted as given, with MARS on and at most 512 pooled connections.
            return string.Format("Data Source={0};Initial Catalog={1};MultipleActiveResultSets=True;User ID={2};Password={3};Pooling=true;Max Pool Size = 512;", DataSource, InitialCatalog , UserID , Password);
        }
    }
}
