namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 执行Sql语句命令
    /// </summary>
    public class ExecSqlCommandInfo
    {
        /// <summary>
        /// Sql语句
        /// </summary>
        public string Sql { get; set; }
        
        /// <summary>
        /// 操作类型
        /// </summary>
        public ExecSqlType Type { get; set; }
    }
}
