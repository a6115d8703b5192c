using Dapper.Contrib.Extensions;

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// One CurrentIndex per NumType and yyyyMMdd CreateDate; being an int, it cannot pass
    /// 2,147,483,647.
    /// </summary>
    public class BillNo
    {

        /// <summary>
        /// 编号类型
        /// </summary>
        public string NumType { get; set; }

        /// <summary>
        /// 日期：yyyyMMdd
        /// </summary>
        public string CreateDate { get; set; }

        /// <summary>
        /// 当前索引
        /// </summary>
        public int CurrentIndex { get; set; }
    }
}
